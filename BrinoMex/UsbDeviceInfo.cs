using System.IO;

namespace BrinoMex
{
    /// <summary>What is known about the device on one USB hub port.</summary>
    internal class UsbDeviceInfo
    {
        public int HubId;
        public int PortId;          // 0-based; the USB connection index is PortId + 1
        public string UsbType;
        public string driverKey = "";
        public string instanceId;
        public string devicePath;
        public string PhysicalPath = "";    // disk number as text, "" when no disk is on the port
        public string VID;
        public string PID;
        public string VendorName;
        public string ProductName;
        public string SerialNumber;

        public string Letter;
        public DriveInfo info;
        public string Label;
        public string Format;
        public string UsedSpace;
        public string TotalSpace;
        public string FileNum;
        public int Type;            // 0: removable, 1: fixed
    }
}
