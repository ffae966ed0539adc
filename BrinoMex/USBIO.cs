/*
 * Maps removable disks on Windows back to the USB hub and port they are attached to, by chaining
 * Win32 SetupDi, configuration manager and DeviceIoControl calls. EnumUsbHub rebuilds the hub
 * array and gives each connected non-hub port its driver key. EnumUsbDevice then uses that key to
 * attach a device instance ID. EnumUsbStorageDevice matches each disk's parent device ID to that
 * instance ID and fills in the physical drive number, VID, PID, vendor, product and serial. The
 * three must run in that order, because each step matches on the field the one before it wrote,
 * and the public Device methods run them before joining drive letters or disk numbers to ports
 * through PhysicalPath.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Management;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace BrinoMex
{
    /// <summary>
    /// Apart from hub_open_count this class holds no state. Every public scan replaces the hub
    /// array passed by reference, so entries from an earlier array are not updated by a later scan.
    /// </summary>
    internal class USBIO
    {
        /// <summary>
        /// Counts every hub handle EnumUsbHub opened, across all calls and all instances. Nothing
        /// here resets it, so three scans of two hubs leave it at 6.
        /// </summary>
        public static uint hub_open_count = 0;

        /// <summary>
        /// Returns the storage device number Windows assigns to a volume or disk, or -1 when the
        /// handle can't be opened or the IOCTL fails. EnumUsbStorageDevice passes a full interface
        /// path, while the Device methods pass a two-character drive spec.
        /// </summary>
        private static int GetDiskNumber(string devPath)//取得裝置代號
        {
            int iDisk = -1;
            string fileName = "";

            // A bare drive spec such as "E:" becomes the volume path \\.\E:. Any other length is
            // used unchanged as a full device path.
            if (devPath.Length == 2)
                fileName = "\\\\.\\" + devPath;
            else
                fileName = devPath;

            IntPtr hHandle = WindowAPI.CreateFile(fileName,
                  WindowAPI.GENERIC_WRITE,
                  WindowAPI.FILE_SHARE_WRITE,
                  IntPtr.Zero,
                  WindowAPI.OPEN_EXISTING,
                  0,
                  IntPtr.Zero);

            // -1 is INVALID_HANDLE_VALUE. On that path nothing is allocated and -1 is returned.
            if (hHandle.ToInt64() != -1)
            {
                WindowAPI.STORAGE_DEVICE_NUMBER sdn = new WindowAPI.STORAGE_DEVICE_NUMBER();
                int nBytes = Marshal.SizeOf(sdn);
                IntPtr ptrSdn = Marshal.AllocHGlobal(nBytes);
                // The unmanaged buffer receives the IOCTL output. It is copied back into sdn only
                // when DeviceIoControl succeeds, so a failed call leaves iDisk at -1.
                Marshal.StructureToPtr(sdn, ptrSdn, true);
                int dwOutBytes = 0;
                // No input buffer is needed; the device number comes from the handle itself.
                if (WindowAPI.DeviceIoControl(hHandle, WindowAPI.IOCTL_STORAGE_GET_DEVICE_NUMBER,
                    IntPtr.Zero,
                    0,
                    ptrSdn,
                    nBytes,
                    out dwOutBytes,
                    IntPtr.Zero
                    ))
                {
                    sdn = (WindowAPI.STORAGE_DEVICE_NUMBER)Marshal.PtrToStructure(ptrSdn, typeof(WindowAPI.STORAGE_DEVICE_NUMBER));
                    iDisk = sdn.DeviceNumber;
                }

                // The handle and the buffer are both released whether the IOCTL succeeded or not.
                WindowAPI.CloseHandle(hHandle);
                Marshal.FreeHGlobal(ptrSdn);
            }

            return iDisk;
        }

        /// <summary>
        /// Asks a physical drive for its length in bytes. It returns 0 when the drive can't be
        /// opened or the query fails, so 0 here means unknown, not empty.
        /// </summary>
        private static long GetDriveSpace(int iNumber)//取得裝置空間
        {
            long dSpace = 0;
            ulong diskLength = 0;
            uint retByte;
            string driveName;

            // For iNumber 2 this yields \\.\PhysicalDrive2.
            driveName = string.Format(@"\\.\PhysicalDrive{0}", iNumber);

            IntPtr hHandle = WindowAPI.CreateFile(driveName,
                3,
                1, // FILE_SHARE_READ
                IntPtr.Zero,
                WindowAPI.OPEN_EXISTING, 0, IntPtr.Zero);

            // diskLength serves as both the zero-length input and the 8-byte output buffer.
            if (hHandle.ToInt64() != -1)
            {
                // 0x0007405C: IOCTL_DISK_GET_LENGTH_INFO
                bool result =
                    WindowAPI.DeviceIoControl(
                        hHandle,
                        0x0007405C,
                        ref diskLength,
                        0,
                        ref diskLength,
                        (uint)Marshal.SizeOf(diskLength),
                        out retByte,
                        IntPtr.Zero);

                // The signed result is set only when the call succeeds; otherwise 0 is returned.
                if (result)
                    dSpace = (long)diskLength;

                WindowAPI.CloseHandle(hHandle);
            }

            return dSpace;
        }

        /// <summary>
        /// EU USB裝置
        /// </summary>
        /// <param name="hub_infos"></param>
        /// <param name="iNumber"></param>
        /// <returns></returns>
        public string DeviceList(ref usb_hub_info[] hub_infos, int iNumber)//EU USB裝置
        {
            // Runs the full hub, device and storage scan, then collects the VID and PID of every
            // port whose PhysicalPath equals iNumber as text. For example, iNumber 3 matches a
            // port whose PhysicalPath is "3" and yields "1234,ABCD" when VID is 1234 and PID is
            // ABCD. With no match the result is the empty string.
            string disk_Info = "";

            EnumUsbHub(ref hub_infos);//搜尋USB HUB資料
            EnumUsbDevice(ref hub_infos);//搜尋USB裝置資料
            EnumUsbStorageDevice(ref hub_infos);//搜尋USB 硬碟資料


            for (int i = 0; i < hub_infos.Length; i++)
            {
                // Only the first port_num entries of Devices are scanned, which is the range
                // EnumUsbHub fills.
                for (int j = 0; j < hub_infos[i].port_num; j++)
                {
                    // Ports that EnumUsbStorageDevice never tied to a disk carry no disk number to
                    // compare.
                    if (hub_infos[i].Devices[j].PhysicalPath != "")
                    {
                        if (hub_infos[i].Devices[j].PhysicalPath == iNumber.ToString())
                        {
                            disk_Info += hub_infos[i].Devices[j].VID;
                            disk_Info += "," + hub_infos[i].Devices[j].PID;
                        }
                    }
                }
            }

            return disk_Info;
        }



        //////2014.12.01修改
        /////
        ///
        /// <summary>
        /// 加警示區功能後有修改
        /// </summary>
        /// <param name="hub_infos"></param>
        /// <param name="mapping"></param>
        /// <param name="mapping_remove"></param>
        /// <returns></returns>
        public int DeviceChange(ref usb_hub_info[] hub_infos, List<string> mapping, List<string> mapping_remove, List<string> diskPool)//防毒軟體-搜尋存放區裝置
        {
            // Fills drive details only for drives in diskPool that Windows reports as removable,
            // and only on ports listed in mapping and absent from mapping_remove. Entries are
            // keyed as "hubId,portId", using the HubId and PortId from EnumUsbHub. For example,
            // "0,2" is the third port of the first opened hub.
            int preemptionSwitch = 0;

            EnumUsbHub(ref hub_infos);   //抓USB HUB 
            EnumUsbDevice(ref hub_infos); //抓USB裝置資訊
            EnumUsbStorageDevice(ref hub_infos);//抓HUB USB
            
            foreach (string diskName in diskPool)
            {
                // A drive name that DriveInfo rejects throws ArgumentException, which is not
                // caught here.
                DriveInfo driveInfo = new DriveInfo(diskName);
                if (driveInfo.DriveType == DriveType.Removable)
                {
                    long dSpace = 0;
                    // Name carries the root, as in "E:\", so Substring(0, 2) gives the "E:" form
                    // that GetDiskNumber turns into a volume path.
                    int iNumber = GetDiskNumber(driveInfo.Name.Substring(0, 2));

                    for (int i = 0; i < hub_infos.Length; i++)
                    {
                        for (int j = 0; j < hub_infos[i].port_num; j++)
                        {
                            //比對硬碟號碼
                            if (hub_infos[i].Devices[j].PhysicalPath != "")
                            {
                                // PhysicalPath holds the disk number written by
                                // EnumUsbStorageDevice as text, so the number is compared as a
                                // string.
                                if (hub_infos[i].Devices[j].PhysicalPath == iNumber.ToString())
                                {
                                    string index = hub_infos[i].Devices[j].HubId + "," + hub_infos[i].Devices[j].PortId;
                                    int matchCount = 0;
                                    // This is a linear search. matchCount ends equal to
                                    // mapping.Count when the index is absent.
                                    for (; matchCount < mapping.Count; matchCount++)
                                    {
                                        if (index == mapping[matchCount]) //比對mapping
                                            break;
                                    }

                                    if (matchCount != mapping.Count)
                                    {

                                        //比對mapping_remove
                                        matchCount = 0;
                                        // Having passed the mapping test, the port must also be
                                        // missing from mapping_remove; matchCount equal to the
                                        // list's count means it was not found.
                                        for (; matchCount < mapping_remove.Count; matchCount++)
                                        {
                                            if (index == mapping_remove[matchCount])
                                                break;
                                        }

                                        if (matchCount == mapping_remove.Count)
                                        {
                                            if (iNumber != -1)
                                            {
                                                // GetDriveSpace is skipped when the disk number is
                                                // unknown, which leaves dSpace at 0.
                                                dSpace = GetDriveSpace(iNumber);
                                            }

                                            hub_infos[i].Devices[j].Letter = driveInfo.Name.Substring(0, 1);
                                            hub_infos[i].Devices[j].info = driveInfo;
                                            // TotalSpace first holds the raw byte count. The try
                                            // block below replaces it with a formatted size, so
                                            // the raw value survives only if reading the volume
                                            // fails.
                                            hub_infos[i].Devices[j].TotalSpace = dSpace.ToString();


                                            // VolumeLabel, DriveFormat, the size properties and
                                            // the root listing throw when the volume has no
                                            // readable file system or no media. Any such failure
                                            // is swallowed after a console message; fields
                                            // assigned before the throw keep their new values and
                                            // later ones keep their prior values.
                                            try
                                            {
                                                hub_infos[i].Devices[j].Label = driveInfo.VolumeLabel;
                                                hub_infos[i].Devices[j].Format = driveInfo.DriveFormat;
                                                hub_infos[i].Devices[j].UsedSpace = getSizeString(driveInfo.TotalSize - driveInfo.AvailableFreeSpace);
                                                hub_infos[i].Devices[j].TotalSpace = getSizeString(driveInfo.TotalSize);

                                                DirectoryInfo dirInfo = new DirectoryInfo(hub_infos[i].Devices[j].Letter + @":\");
                                                // FileNum counts only the top-level files and
                                                // folders of the drive root, not their contents.
                                                hub_infos[i].Devices[j].FileNum = (dirInfo.GetFiles().Length + dirInfo.GetDirectories().Length).ToString();
                                            }
                                            catch
                                            {
                                                Console.Write("這隻碟沒格式\nThis Disk no Pratition");
                                            }


                                            hub_infos[i].Devices[j].Type = 0;   //宣告UDisk種類(0:移動碟, 1:硬碟)

                                            // Stops scanning this hub's ports once the drive is
                                            // placed; the remaining hubs are still scanned.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return preemptionSwitch;
        }

        /// <summary>
        /// 裝置,磁區長度判斷
        /// </summary>
        /// <param name="hub_infos"></param>
        /// <returns></returns>
        public int DeviceChange1(ref usb_hub_info[] hub_infos)//主動型-搜尋存放區裝置
        {
            // Uses the same port matching as DeviceChange, but covers every drive
            // DriveInfo.GetDrives reports as removable. It applies no mapping filter and reads the
            // drive length before any port is compared.
            int preemptionSwitch = 0;

            EnumUsbHub(ref hub_infos);   //抓USB HUB 
            EnumUsbDevice(ref hub_infos); //抓USB裝置資訊
            EnumUsbStorageDevice(ref hub_infos);//抓HUB USB

            // GetDrives returns all logical drives; only removable ones are handled below.
            DriveInfo[] drives = DriveInfo.GetDrives();//抓系統下的所有硬碟


            for (int i = 0; i < drives.Length; i++)
            {
                if (drives[i].DriveType == DriveType.Removable)
                {
                    long dSpace = 0;

                    // The drive's disk number is looked up once per drive and reused for every
                    // port comparison.
                    int iNumber = GetDiskNumber(drives[i].Name.Substring(0, 2));

                    if (iNumber != -1)
                    {
                        dSpace = GetDriveSpace(iNumber);
                    }

                    for (int j = 0; j < hub_infos.Length; j++)
                    {
                        for (int k = 0; k < hub_infos[j].port_num; k++)
                        {
                            //比對硬碟號碼
                            if (hub_infos[j].Devices[k].PhysicalPath != "")
                            {
                                if (hub_infos[j].Devices[k].PhysicalPath == iNumber.ToString())
                                {
                                    // A port whose PhysicalPath matches the drive's disk number
                                    // takes the letter, the DriveInfo and the raw length. The try
                                    // block then refines these as in DeviceChange.
                                    hub_infos[j].Devices[k].Letter = drives[i].Name.Substring(0, 1);
                                    hub_infos[j].Devices[k].info = drives[i];
                                    hub_infos[j].Devices[k].TotalSpace = dSpace.ToString();

                                    try
                                    {
                                        hub_infos[j].Devices[k].Label = drives[i].VolumeLabel;
                                        hub_infos[j].Devices[k].Format = drives[i].DriveFormat;
                                        hub_infos[j].Devices[k].UsedSpace = getSizeString(drives[i].TotalSize - drives[i].AvailableFreeSpace);
                                        hub_infos[j].Devices[k].TotalSpace = getSizeString(drives[i].TotalSize);

                                        DirectoryInfo dirInfo = new DirectoryInfo(hub_infos[j].Devices[k].Letter + @":\");
                                        hub_infos[j].Devices[k].FileNum = (dirInfo.GetFiles().Length + dirInfo.GetDirectories().Length).ToString();
                                    }
                                    catch
                                    {
                                        Console.Write("這隻碟沒格式\nThis Disk no Pratition");
                                    }

                                    if (drives[i].DriveType == DriveType.Removable)
                                        hub_infos[j].Devices[k].Type = 0;   //宣告UDisk種類(0:移動碟, 1:硬碟)
                                    else if (drives[i].DriveType == DriveType.Fixed)
                                        hub_infos[j].Devices[k].Type = 1;   //宣告UDisk種類(0:移動碟, 1:硬碟)

                                    // Ends the port loop for this hub only; remaining hubs are
                                    // still compared.
                                    break;

                                }
                            }
                        }
                    }
                }
            }

            return preemptionSwitch;
        }




        /// <summary>
        /// 	GUID_CLASS_USB_HUB：Hub Driver 
        /// 	GUID_CLASS_USB_DEVICE：Composite USB device Driver 
        /// 	GUID_CLASS_USB_STORAGE：USB Storage Device Driver 
        /// 	
        /// </summary>
        /// <param name="hub_infos"></param>

        #region 列舉USB HUB

        public static void EnumUsbHub(ref usb_hub_info[] hub_infos)
        {
            // Replaces hub_infos with a fresh array holding one entry per hub interface that could
            // be opened, in enumeration order. Hubs whose handle fails to open are left out and
            // don't use up an id.
            List<usb_hub_info> hubList = new List<usb_hub_info>();

            // The same GUID must be passed to SetupDiEnumDeviceInterfaces below, because the
            // member index i is counted within this interface class.
            Guid guid = new Guid("f18a0e88-c30c-11d0-8815-00a0c906bed8");

            IntPtr hUsbDevInfo = WindowAPI.SetupDiGetClassDevs(
                ref guid,
                0,
                IntPtr.Zero,
                WindowAPI.DIGCF_PRESENT | WindowAPI.DIGCF_DEVICEINTERFACE); //DIGCF_DEVICeINTERFACE 获取并列出处于活动状态 并且为设备安装了软件的设备接口


            // count is the next hub id. It advances only for opened hubs, so ids run densely from
            // 0 and match the hub's position in the returned array.
            int count = 0;

            List<string> devicePathOnly = new List<string>(); /* deviceName Only in this method*/

            if (hUsbDevInfo.ToInt64() != -1)
            {
                bool bResult;
                int i = 0;

                // Member index i runs from 0 until SetupDiEnumDeviceInterfaces returns false,
                // which ends the do-while after the last interface.
                do
                {
                    WindowAPI.SP_DEVICE_INTERFACE_DATA interfaceData = new WindowAPI.SP_DEVICE_INTERFACE_DATA();
                    interfaceData.cbSize = Marshal.SizeOf(interfaceData);

                    // A false result ends the loop; i is still incremented once more, but that
                    // index is never used.
                    bResult = WindowAPI.SetupDiEnumDeviceInterfaces(hUsbDevInfo, IntPtr.Zero, ref guid, i, ref interfaceData);

                    if (bResult)
                    {
                        WindowAPI.SP_DEVINFO_DATA devdata = new WindowAPI.SP_DEVINFO_DATA();
                        devdata.cbSize = Marshal.SizeOf(devdata);

                        WindowAPI.SP_DEVICE_INTERFACE_DETAIL_DATA devDetail = new WindowAPI.SP_DEVICE_INTERFACE_DETAIL_DATA();
                        // cbSize must be the size of the structure's fixed part, not of the
                        // managed struct. That is 4 plus one character on 32-bit, and 8 on 64-bit,
                        // where alignment pads it.
                        devDetail.cbSize = (IntPtr.Size == 4) ? (4 + Marshal.SystemDefaultCharSize) : 8;

                        int nRequiredSize = 0;
                        int nBytes = 2048;
                        if (WindowAPI.SetupDiGetDeviceInterfaceDetail(hUsbDevInfo, ref interfaceData, ref devDetail, nBytes, ref nRequiredSize, ref devdata))
                        {
                            usb_hub_info hub = new usb_hub_info();

                            IntPtr hubHandle = WindowAPI.CreateFile(devDetail.DevicePath, WindowAPI.GENERIC_WRITE,
                                                                        WindowAPI.FILE_SHARE_WRITE,
                                                                        IntPtr.Zero,
                                                                        WindowAPI.OPEN_EXISTING,
                                                                        0,
                                                                        IntPtr.Zero);

                            // Only hubs that can be opened are queried and added to the list.
                            if (hubHandle.ToInt64() != -1)
                            {
                                WindowAPI.USB_NODE_INFORMATION NodeInfo = new WindowAPI.USB_NODE_INFORMATION();
                                NodeInfo.NodeType = 0x0;
                                nBytes = Marshal.SizeOf(NodeInfo);

                                IntPtr ptrNodeInfo = Marshal.AllocHGlobal(nBytes);
                                Marshal.StructureToPtr(NodeInfo, ptrNodeInfo, true);


                                hub.devicePath = devDetail.DevicePath;

                                devicePathOnly.Add(devDetail.DevicePath);

                                hub.hub_id = count;


                                /* an reasonable increment*/
                                hub_open_count++;


                                // root_hub20 is tested before root_hub because the shorter prefix
                                // also matches USB 2.0 root hub paths. Any path matching none of
                                // the three prefixes counts as an external hub.
                                if (devDetail.DevicePath.StartsWith("\\\\?\\usb#root_hub20"))
                                    hub.hub_type = 2;                            // USB 2.0 Root Hub
                                else if (devDetail.DevicePath.StartsWith("\\\\?\\usb#root_hub"))
                                    hub.hub_type = 1;                            // USB 1.0 Root Hub
                                else if (devDetail.DevicePath.StartsWith("\\\\?\\nusb3#root_hub"))//抓win8 USB 3.0 Root Hub
                                    hub.hub_type = 3;                            // USB 3.0 Root Hub
                                else
                                    hub.hub_type = 4;                            // External Hub


                                int lpBytesReturned;
                                // The same buffer serves as input and output. On failure, port_num
                                // and is_bus_power keep the values usb_hub_info starts with.
                                if (WindowAPI.DeviceIoControl(hubHandle, WindowAPI.IOCTL_USB_GET_NODE_INFORMATION,
                                    ptrNodeInfo,
                                    nBytes,
                                    ptrNodeInfo,                                                                                                                         
                                    nBytes,
                                    out lpBytesReturned,
                                    IntPtr.Zero))
                                {
                                    // Port count and power mode are read from the hub descriptor
                                    // that the IOCTL wrote into the buffer.
                                    NodeInfo = (WindowAPI.USB_NODE_INFORMATION)Marshal.PtrToStructure(ptrNodeInfo, typeof(WindowAPI.USB_NODE_INFORMATION));

                                    hub.is_bus_power = Convert.ToBoolean(NodeInfo.HubInformation.HubIsBusPowered);

                                    hub.port_num = NodeInfo.HubInformation.HubDescriptor.bNumberOfPorts;
                                }
                                Marshal.FreeHGlobal(ptrNodeInfo);
                                // initPort runs after port_num is known and before Devices is
                                // indexed below.
                                hub.initPort(); //初始化port

                                // PortId is zero-based here. EnumUsbDeviceKey adds 1 because hub
                                // connection indexes start at 1.
                                for (int j = 0; j < hub.port_num; j++)
                                {
                                    hub.Devices[j].HubId = count; // hub 號碼
                                    hub.Devices[j].PortId = j;  //  port號碼
                                }

                                //得到port連接的使用者資訊
                                foreach (UsbDeviceInfo device in hub.Devices)
                                {
                                    // UsbDeviceInfo must be a reference type, since its fields are
                                    // assigned through foreach variables elsewhere. This call
                                    // therefore fills the entry held in hub.Devices.
                                    EnumUsbDeviceKey(hubHandle, device);
                                }

                                count++;

                                hubList.Add(hub);
                            }

                            // The hub handle is closed here, so every per-port query has to finish
                            // inside this block.
                            WindowAPI.CloseHandle(hubHandle);
                        }
                    }
                    i++;
                } while (bResult == true);

                // The device information set is destroyed only when it was created.
                WindowAPI.SetupDiDestroyDeviceInfoList(hUsbDevInfo);
            }
            hub_infos = hubList.ToArray();
        }
        #endregion




        #region driverKEY等資訊  (DeviceDetector用)
        /// <summary>
        /// Queries one hub port, using ConnectionIndex = PortId + 1. Only when a non-hub device is
        /// connected does it store the bcdUSB version as hex text and the device's driver key name.
        /// Ports that are empty, hold a hub, or fail either IOCTL keep driverKey and UsbType
        /// unchanged.
        /// </summary>
        private static void EnumUsbDeviceKey(IntPtr hubHandle, UsbDeviceInfo uDevInfo)
        {
            int nBytes;

            WindowAPI.USB_NODE_CONNECTION_INFORMATION_EX ConInfo = new WindowAPI.USB_NODE_CONNECTION_INFORMATION_EX();
            nBytes = Marshal.SizeOf(typeof(WindowAPI.USB_NODE_CONNECTION_INFORMATION_EX));
            IntPtr ptrC = Marshal.AllocHGlobal(nBytes);
            // The connection index goes into the buffer before the call; the driver returns its
            // data in the same buffer.
            ConInfo.ConnectionIndex = uDevInfo.PortId + 1;

            Marshal.StructureToPtr(ConInfo, ptrC, true);

            int lpBytesReturned;
            if (WindowAPI.DeviceIoControl(hubHandle,
                WindowAPI.IOCTL_USB_GET_NODE_CONNECTION_INFORMATION_EX,
                ptrC,
                nBytes,
                ptrC,
                nBytes,
                out lpBytesReturned,
                IntPtr.Zero))
            {
                ConInfo = (WindowAPI.USB_NODE_CONNECTION_INFORMATION_EX)Marshal.PtrToStructure(ptrC, typeof(WindowAPI.USB_NODE_CONNECTION_INFORMATION_EX));

                // bcdUSB 0x0200 formats as "0x200", because X drops leading zeros.
                string usbType = "0x" + string.Format("{0:X}", ConInfo.DeviceDescriptor.bcdUSB);

                bool deviceIsHub = Convert.ToBoolean(ConInfo.DeviceIsHub);
                // ConnectionStatus 1 is the only value treated as connected.
                bool connectStatus = ConInfo.ConnectionStatus == 1 ? true : false;

                if (deviceIsHub == false)
                {
                    if (connectStatus == true)
                    {
                        // 取得使用者資訊台
                        WindowAPI.USB_NODE_CONNECTION_DRIVERKEY_NAME dkn = new WindowAPI.USB_NODE_CONNECTION_DRIVERKEY_NAME();
                        dkn.ConnectionIndex = uDevInfo.PortId + 1;
                        nBytes = Marshal.SizeOf(dkn);

                        IntPtr ptrDkn = Marshal.AllocHGlobal(nBytes);
                        Marshal.StructureToPtr(dkn, ptrDkn, true);

                        if (WindowAPI.DeviceIoControl(hubHandle, WindowAPI.IOCTL_USB_GET_NODE_CONNECTION_DRIVERKEY_NAME,
                            ptrDkn,
                            nBytes,
                            ptrDkn,
                            nBytes,
                            out lpBytesReturned,
                            IntPtr.Zero))
                        {
                            // UsbType is stored only together with the driver key, so a port that
                            // has a type always has a key.
                            uDevInfo.UsbType = usbType;

                            dkn = (WindowAPI.USB_NODE_CONNECTION_DRIVERKEY_NAME)Marshal.PtrToStructure(ptrDkn, typeof(WindowAPI.USB_NODE_CONNECTION_DRIVERKEY_NAME));
                            // This driver key is what EnumUsbDevice compares against each USB
                            // device's SPDRP_DRIVER property.
                            uDevInfo.driverKey = dkn.DriverKeyName;
                        }
                        Marshal.FreeHGlobal(ptrDkn);
                    }
                }
            }

            Marshal.FreeHGlobal(ptrC);
        }
        #endregion

        #region 列舉USB裝置 
        /// <summary>
        /// Walks the present USB device interfaces, reads each device's driver key, and copies the
        /// device instance ID to the port whose driverKey matches. It needs hub_infos from
        /// EnumUsbHub, and ports without a match keep their instanceId.
        /// </summary>
        public static void EnumUsbDevice(ref usb_hub_info[] hub_infos)
        {
            
            Guid guid = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");

            IntPtr hUsbDevInfo = WindowAPI.SetupDiGetClassDevs(
                ref guid,
                0,
                IntPtr.Zero,
                WindowAPI.DIGCF_PRESENT | WindowAPI.DIGCF_DEVICEINTERFACE);

            if (hUsbDevInfo.ToInt64() != -1)
            {
                // One 2048-byte buffer is reused for every registry read and freed after the loop.
                IntPtr ptrBuf = Marshal.AllocHGlobal(2048);

                bool bResult;
                int i = 0;
                do
                {
                    WindowAPI.SP_DEVICE_INTERFACE_DATA interfaceData = new WindowAPI.SP_DEVICE_INTERFACE_DATA();
                    interfaceData.cbSize = Marshal.SizeOf(interfaceData);
                    bResult = WindowAPI.SetupDiEnumDeviceInterfaces(hUsbDevInfo, IntPtr.Zero, ref guid, i, ref interfaceData);

                    if (bResult)
                    {
                        WindowAPI.SP_DEVINFO_DATA devdata = new WindowAPI.SP_DEVINFO_DATA();
                        devdata.cbSize = Marshal.SizeOf(devdata);

                        WindowAPI.SP_DEVICE_INTERFACE_DETAIL_DATA devDetail = new WindowAPI.SP_DEVICE_INTERFACE_DETAIL_DATA();
                        devDetail.cbSize = (IntPtr.Size == 4) ? (4 + Marshal.SystemDefaultCharSize) : 8;

                        int nRequiredSize = 0;
                        int nBytes = 2048;
                        if (WindowAPI.SetupDiGetDeviceInterfaceDetail(hUsbDevInfo, ref interfaceData, ref devDetail, nBytes, ref nRequiredSize, ref devdata))
                        {
                            int dataT = 0;
                            int buflen = 2048;

                            int datatype = 0x1;
                            // The driver property is read into ptrBuf; a failed read skips this
                            // device without touching any port.
                            if (WindowAPI.SetupDiGetDeviceRegistryProperty(hUsbDevInfo, ref devdata, WindowAPI.SPDRP_DRIVER, ref datatype, ptrBuf, buflen, ref dataT))
                            {
                                string driver = Marshal.PtrToStringAuto(ptrBuf);

                                for (int j = 0; j < hub_infos.Length; j++)
                                {
                                    for (int k = 0; k < hub_infos[j].port_num; k++)
                                    {
                                        // The driver != "" check keeps a device without a driver
                                        // key from matching ports whose key is empty.
                                        if (hub_infos[j].Devices[k].driverKey == driver && driver != "")
                                        {
                                            int instanceIdLen = 2048;

                                            StringBuilder instanceIdBuf = new StringBuilder(instanceIdLen);

                                            // On success the instance ID becomes the key that
                                            // EnumUsbStorageDevice matches disks against.
                                            if (WindowAPI.SetupDiGetDeviceInstanceId(hUsbDevInfo, ref devdata, instanceIdBuf, instanceIdLen, out dataT))
                                            {
                                                hub_infos[j].Devices[k].instanceId = instanceIdBuf.ToString();
                                                // Leaves only this hub's port loop; other hubs are
                                                // still compared, which matters only if two ports
                                                // share a key.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    i++;
                } while (bResult == true);

                Marshal.FreeHGlobal(ptrBuf);
                WindowAPI.SetupDiDestroyDeviceInfoList(hUsbDevInfo);
            }
        }
        #endregion


        #region 列舉USB裝置
        /// <summary>
        /// For each present disk interface, finds its parent device node and matches the parent's
        /// device ID to a port's instanceId. It then records the disk's interface path, its
        /// physical drive number, and identifiers parsed from both strings. It needs instanceId
        /// values from EnumUsbDevice.
        /// </summary>
        public static void EnumUsbStorageDevice(ref usb_hub_info[] hub_infos)
        {
            Guid guid = new Guid("53f56307-b6bf-11d0-94f2-00a0c91efb8b");

            IntPtr hUsbDevInfo = WindowAPI.SetupDiGetClassDevs(
                ref guid,
                0,
                IntPtr.Zero,
                WindowAPI.DIGCF_PRESENT | WindowAPI.DIGCF_DEVICEINTERFACE);

            if (hUsbDevInfo.ToInt64() != -1)
            {
                IntPtr ptrBuf = Marshal.AllocHGlobal(2048);

                bool bResult;
                int i = 0;
                do
                {
                    WindowAPI.SP_DEVICE_INTERFACE_DATA interfaceData = new WindowAPI.SP_DEVICE_INTERFACE_DATA();
                    interfaceData.cbSize = Marshal.SizeOf(interfaceData);
                    bResult = WindowAPI.SetupDiEnumDeviceInterfaces(hUsbDevInfo, IntPtr.Zero, ref guid, i, ref interfaceData);

                    if (bResult)
                    {
                        WindowAPI.SP_DEVINFO_DATA devdata = new WindowAPI.SP_DEVINFO_DATA();
                        devdata.cbSize = Marshal.SizeOf(devdata);

                        WindowAPI.SP_DEVICE_INTERFACE_DETAIL_DATA devDetail = new WindowAPI.SP_DEVICE_INTERFACE_DETAIL_DATA();
                        devDetail.cbSize = (IntPtr.Size == 4) ? (4 + Marshal.SystemDefaultCharSize) : 8;

                        int nRequiredSize = 0;
                        int nBytes = 2048;

                        if (WindowAPI.SetupDiGetDeviceInterfaceDetail(hUsbDevInfo, ref interfaceData, ref devDetail, nBytes, ref nRequiredSize, ref devdata))
                        {
                            IntPtr dnDevInst;
                            // The disk node's parent is the USB device, whose ID has the same form
                            // as the instance IDs EnumUsbDevice stored. The return codes of both
                            // CM calls are not checked.
                            WindowAPI.CM_Get_Parent(out dnDevInst, devdata.DevInst, 0);

                            IntPtr pBuffer = Marshal.AllocHGlobal(nBytes);
                            // The parent's ID is written into pBuffer and read back as a string
                            // for each port compared.
                            WindowAPI.CM_Get_Device_ID(dnDevInst, pBuffer, nBytes, 0);


                            bool checkDevice = false;

                            foreach (usb_hub_info hub in hub_infos)
                            {
                                foreach (UsbDeviceInfo device in hub.Devices)
                                {
                                    if (device.instanceId == Marshal.PtrToStringAuto(pBuffer))
                                    {
                                        int dNumber = GetDiskNumber(devDetail.DevicePath);
                                        // A disk whose first sector can't be read is skipped for
                                        // this hub. checkDevice stays false, so later hubs are
                                        // still searched.
                                        if (ReadSector_zero("\\\\.\\PhysicalDrive" + dNumber.ToString()) == false) // 讀不到長度，不屬於目標
                                            break;

                                        device.devicePath = devDetail.DevicePath;
                                        // The disk number is stored as text; the Device methods
                                        // compare it against GetDiskNumber results converted with
                                        // ToString.
                                        device.PhysicalPath = dNumber.ToString();

                                        //將硬碟資訊讀出來

                                        string[] IDString = device.instanceId.Trim().Split(new char[] { '\\' });
                                        // For instance ID USB\VID_1234&PID_ABCD\SN01, IDString[1]
                                        // is VID_1234&PID_ABCD. Splitting it on '_' gives VID,
                                        // 1234&PID and ABCD, so VID takes the first four
                                        // characters, 1234, and PID is ABCD. An ID with fewer
                                        // parts throws IndexOutOfRangeException, which nothing
                                        // here catches.
                                        string[] VPDString = IDString[1].Trim().Split(new char[] { '_' });

                                        device.VID = VPDString[1].Substring(0, 4);
                                        device.PID = VPDString[2];


                                        // Vendor and product are the text after ven_ and prod_ in
                                        // the disk path, up to the next '&', upper-cased. A path
                                        // lacking either marker throws IndexOutOfRangeException.
                                        device.VendorName = devDetail.DevicePath.Split(new string[] { "ven_" }, StringSplitOptions.None)[1].Split(new string[] { "&" }, StringSplitOptions.None)[0].ToUpper();
                                        device.ProductName = devDetail.DevicePath.Split(new string[] { "prod_" }, StringSplitOptions.None)[1].Split(new string[] { "&" }, StringSplitOptions.None)[0].ToUpper();

                                        //UDisk signature
                                        string IDString2 = devDetail.DevicePath.Split(new char[] { '#' })[2];
                                        // The third '#' field of the disk path is split on '&' and
                                        // the next-to-last piece is kept: abc123&0 yields ABC123.
                                        // A field with no '&' gives an empty serial.
                                        string[] VPDString2 = IDString2.Split(new char[] { '&' });

                                        if (VPDString2.Length >= 2)
                                            device.SerialNumber = VPDString2[VPDString2.Length - 2].ToUpper();
                                        else
                                            device.SerialNumber = "";

                                        // checkDevice lets the hub loop stop as soon as one port
                                        // has taken this disk.
                                        checkDevice = true;
                                        break;
                                    }
                                }

                                if (checkDevice)
                                    break;
                            }

                            // pBuffer is allocated and freed once per interface whose detail call
                            // succeeded.
                            Marshal.FreeHGlobal(pBuffer);
                        }
                    }

                    i++;
                } while (bResult == true);

                Marshal.FreeHGlobal(ptrBuf);
                WindowAPI.SetupDiDestroyDeviceInfoList(hUsbDevInfo);
            }
        }
        #endregion





        /// <summary>
        /// Returns true when at least one byte of the first 512 can be read from the given device
        /// path through DeviceStream. Any exception, including a failed open, yields false.
        /// </summary>
        public static bool ReadSector_zero(string sPhysicalPath)
        {
            bool bRc = false;
            BinaryReader br = null;
            try
            {
                int kSectorSize = 512;
                // The reader wraps the device stream, so closing the reader also closes the
                // stream.
                br = new BinaryReader(new DeviceStream(sPhysicalPath));
                Byte[] FileContent = new Byte[kSectorSize];
                int bytesRead = br.Read(FileContent, 0, kSectorSize);
                br.Close();
                if (bytesRead > 0)
                {
                    bRc = true;
                }
            }
            catch
            {
            }
            finally
            {
                // A failed read still lets the device go.
                if (br != null)
                    br.Close();
            }
            return bRc;
        }

        /// <summary>
        /// Reads the first sector and returns the text "True" if any of the four primary partition
        /// entries is in use and has a type listed in RVType. It returns "False" if none does, and
        /// "No media" if opening or reading throws.
        /// </summary>
        public static string CheckMBR(string sPhysicalPath)
        {
            // These are the accepted partition type bytes, compared against byte 4 of each
            // partition entry; the comments below name them.
            Byte[] RVType = { 0x00, 0x06, 0x0C, 0x0E, 0x07, 0x0B, 0x83, 0x17, 0x82, 0x1C, 0x1E, 0x04 };

            //   00-->No Mount/Unusable Partition.
            //   06-->Big DOS partition.
            //   0C-->FAT32 partition with CHS mode.
            //   0E-->FAT16 partition with CHS mode.
            //   07-->NTFS/exFat partition.
            //   0B-->FAT32.
            //   83-->Linux native partition.
            //   17-->Hidden version of 0x07.
            //   82-->Linux swap/Solaris partition.
            //   1C-->Hidden version of 0x0C.
            //   1E-->Hidden version of 0x0E.
            //   04-->FAT16  <32MB.


            string strResult = "False";
            BinaryReader br = null;

            try
            {
                //用WinAPI讀MBR
                byte RPartitionState;
                byte RPartitionType;
                int kSectorSize = 512;

                br = new BinaryReader(new DeviceStream(sPhysicalPath));
                Byte[] FileContent = new Byte[kSectorSize];

                // The loop body runs at most once because of the break below. An empty first read
                // skips it and leaves "False".
                while (br.Read(FileContent, 0, kSectorSize) > 0)
                {
                    // The partition table starts at 0x1BE, with each entry 16 bytes after the
                    // previous one. Entry 2 therefore begins at 0x1DE, with its type at 0x1E2,
                    // start sector at 0x1E6 and sector count at 0x1EA.
                    int pos = 0x1BE;
                    for (int i = 0; i < 4; i++)
                    {
                        RPartitionState = FileContent[pos + 0x10 * i];
                        RPartitionType = FileContent[pos + 0x10 * i + 0x04];

                        // BitConverter reads these fields in host byte order, which matches the
                        // little-endian on-disk layout on little-endian machines.
                        uint iStart = BitConverter.ToUInt32(FileContent, pos + 0x10 * i + 0x08);
                        uint iSize = BitConverter.ToUInt32(FileContent, pos + 0x10 * i + 0x0C);

                        // An entry counts as used when its status byte, start or size is nonzero.
                        // Because RVType contains 0x00, a used entry of type 0 also yields "True".
                        if (RPartitionState != 0x00 ||
                            iStart != 0x00000000 ||
                            iSize != 0x00000000)
                        {
                            for (int j = 0; j < RVType.Length; j++)
                            {
                                // Once any entry matches, the result stays "True"; later entries
                                // can't reset it.
                                if (RPartitionType == RVType[j])
                                    strResult = "True";
                            }
                        }
                    }

                    break;
                }
                br.Close();
            }
            catch
            {
                // Any failure to open or read the device is reported as this text rather than as
                // an exception.
                strResult = "No media";
            }
            finally
            {
                if (br != null)
                    br.Close();
            }

            return strResult;

        }

        #region 檔案大小單位轉換
        /// <summary>
        /// Formats a byte count in 1024-based steps with at most two decimals. For example, 512
        /// gives "512 B", 1536 gives "1.5 KB" and 1048576 gives "1 MB". Anything from 1 GiB up
        /// stays in GB, so 2 TiB prints "2048 GB".
        /// </summary>
        public static string getSizeString(long filesize)
        {
            string result = null;
            if (filesize < 1024)
            {
                // Zero is handled separately because the #### pattern prints nothing for 0.
                if (filesize == 0)
                {
                    result = "0 B";
                }
                else
                {
                    result = String.Format("{0:####}", filesize) + " B";
                }
            }
            else if (filesize < 1048576)
            {
                // Division by a double keeps the fraction, and the .## part drops trailing zeros,
                // so 2048 prints "2 KB".
                result = String.Format("{0:####.##}", filesize / (double)1024) + " KB";
            }
            else if (filesize < 1073741824)
            {
                result = String.Format("{0:####.##}", filesize / (double)1048576) + " MB";
            }
            else
            {
                result = String.Format("{0:####.##}", filesize / (double)1073741824) + " GB";
            }
            return result;
        }
        #endregion
    }
}
