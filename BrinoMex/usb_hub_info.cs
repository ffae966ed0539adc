namespace BrinoMex
{
    /// <summary>One USB hub found by USBIO.EnumUsbHub, with a UsbDeviceInfo per port.</summary>
    internal class usb_hub_info
    {
        public string devicePath;
        public int hub_id;
        public int hub_type;        // 1: USB 1.x root, 2: USB 2.0 root, 3: USB 3.0 root, 4: external
        public bool is_bus_power;
        public int port_num;
        public UsbDeviceInfo[] Devices = new UsbDeviceInfo[0];

        // Builds one empty entry per port; port_num must be set first.
        public void initPort()
        {
            Devices = new UsbDeviceInfo[port_num];
            for (int i = 0; i < port_num; i++)
                Devices[i] = new UsbDeviceInfo();
        }
    }
}
