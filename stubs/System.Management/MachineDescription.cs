// Stand-in for WMI: reads the machine description (machine.txt in the current directory) into the instances that the WMI stand-in serves.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace System.Management
{
    /// <summary>
    /// Builds Win32_DiskDrive (with its related Win32_DiskPartition), Win32_LogicalDisk and Win32_OperatingSystem
    /// from machine.txt, fresh on every query, so files written into a letter's folder show in
    /// its FreeSpace. A missing letter folder is created here, with its described fill file,
    /// except for an unformatted disk. The format is in stubs/README.md.
    /// </summary>
    internal static class MachineDescription
    {
        const string file_name = "machine.txt";

        public static List<ManagementObject> instances(string class_name)
        {
            List<ManagementObject> result = new List<ManagementObject>();
            if (!File.Exists(file_name))
                return result;

            ManagementObject drive = null;
            int index = -1;
            int partitions = 0;
            foreach (string raw in File.ReadAllLines(file_name))
            {
                string line = raw;
                if (line.IndexOf('#') != -1)
                    line = line.Substring(0, line.IndexOf('#'));
                line = line.Trim();
                if (line == "")
                    continue;

                if (line.StartsWith("[drive "))
                {
                    index = int.Parse(line.Substring(7, line.Length - 8));
                    partitions = 0;
                    drive = new ManagementObject();
                    drive.properties["DeviceID"] = "\\\\.\\PHYSICALDRIVE" + index;
                    drive.properties["Partitions"] = 0u;
                    if (string.Compare(class_name, "Win32_DiskDrive", true) == 0)
                        result.Add(drive);
                    continue;
                }

                int eq = line.IndexOf('=');
                string key = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();

                if (drive == null)
                {
                    if (key == "os" && string.Compare(class_name, "Win32_OperatingSystem", true) == 0)
                    {
                        ManagementObject os = new ManagementObject();
                        os.properties["Caption"] = value;
                        result.Add(os);
                    }
                    continue;
                }

                switch (key)
                {
                    case "model":
                        // wmi_model, when given, overrides the model that WMI shows
                        if (drive["Model"] == null)
                            drive.properties["Model"] = value;
                        break;
                    case "wmi_model":
                        drive.properties["Model"] = value;
                        break;
                    case "interface":
                        drive.properties["InterfaceType"] = value;
                        break;
                    case "media":
                        drive.properties["MediaType"] = value;
                        break;
                    case "capacity":
                        drive.properties["TotalSectors"] = (ulong)(decimal.Parse(value, CultureInfo.InvariantCulture) * 2048);
                        break;
                    case "disk":
                        ManagementObject partition = new ManagementObject();
                        partition.properties["DeviceID"] = string.Format("Disk #{0}, Partition #{1}", index, partitions);
                        partition.related["Win32_LogicalDisk"] = new List<ManagementObject>() { logical_disk(value) };
                        if (string.Compare(class_name, "Win32_LogicalDisk", true) == 0)
                            result.Add(partition.related["Win32_LogicalDisk"][0]);
                        drive.related["Win32_DiskPartition"].Add(partition);
                        partitions++;
                        drive.properties["Partitions"] = (uint)partitions;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// "E: 8" is letter E: of 8 MB; a third field is either the MB of files to put there when
        /// the folder is made, or "unformatted" (no folder, Size and FreeSpace null as for a RAW
        /// volume).
        /// </summary>
        static ManagementObject logical_disk(string value)
        {
            string[] fields = value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            ManagementObject disk = new ManagementObject();
            disk.properties["Name"] = fields[0];
            if (fields.Length > 2 && fields[2] == "unformatted")
                return disk;

            ulong size = (ulong)(decimal.Parse(fields[1], CultureInfo.InvariantCulture) * 1048576);
            if (!Directory.Exists(fields[0]))
            {
                Directory.CreateDirectory(fields[0]);
                if (fields.Length > 2)
                    File.WriteAllBytes(Path.Combine(fields[0], "fill.bin"),
                        new byte[(long)(decimal.Parse(fields[2], CultureInfo.InvariantCulture) * 1048576)]);
            }

            ulong used = 0;
            foreach (string file in Directory.GetFiles(fields[0], "*", SearchOption.AllDirectories))
                used += (ulong)new FileInfo(file).Length;
            disk.properties["Size"] = size;
            disk.properties["FreeSpace"] = used < size ? size - used : 0UL;
            return disk;
        }
    }
}
