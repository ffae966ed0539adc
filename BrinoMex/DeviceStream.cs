using System;
using System.IO;
using Microsoft.Win32.SafeHandles;

namespace BrinoMex
{
    /// <summary>
    /// Read-only stream over a raw device path such as \\.\PhysicalDrive3, opened through
    /// CreateFile. Reads must be whole sectors, as USBIO does.
    /// </summary>
    internal class DeviceStream : FileStream
    {
        public DeviceStream(string device)
            : base(open_device(device), FileAccess.Read)
        {
        }

        private static SafeFileHandle open_device(string device)
        {
            // GENERIC_READ with read and write sharing, so a disk in use can still be read.
            IntPtr handle = WindowAPI.CreateFile(device, 0x80000000, 0x00000001 | WindowAPI.FILE_SHARE_WRITE,
                                                 IntPtr.Zero, WindowAPI.OPEN_EXISTING, 0, IntPtr.Zero);
            SafeFileHandle safe_handle = new SafeFileHandle(handle, true);
            if (safe_handle.IsInvalid)
                throw new IOException("Unable to open " + device);
            return safe_handle;
        }
    }
}
