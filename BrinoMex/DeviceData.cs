using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Management;
using System.Text;

namespace BrinoMex
{
    /// <summary>
    /// What one drive reports: its identity from the drive tool's files, its capacity and free
    /// space from WMI, and its SMART values read through the model database.
    /// </summary>
    public class DeviceData
    {
        public int type = -1;
        public int iIndex;
        public int iPartition;
        public string name = "";
        public string root = "";
        public string identify_OSVersions = "";
        public bool check;
        public bool id_get;
        public bool pATA;
        public ModelInfo model_info;
        public int model_index = -1;

        public string model = "";
        public string SN = "";
        public string FW = "";
        public string display = "";
        public string controller = "";

        public decimal dTotalBytes;
        public ulong TotalNumberOfBytes;
        public ulong FreeBytesAvailable;
        public ulong TotalNumberOfFreeBytes;
        public ulong usageBytes;

        public int PE_Cycle = 3000;
        public decimal WAF = 1;
        public bool security_erase;
        public bool speed_test;

        public List<string> smart = null;
        public Dictionary<string, string> smart_info = new Dictionary<string, string>();

        public long SMART_TWB = -1;
        public long SMART_TRB = -1;
        public int SMART_Temperature = -1;
        public long SMART_TotalErase = -1;
        public int SMART_MinErase = -1;
        public int SMART_MaxErase = -1;
        public int SMART_AverageErase = -1;
        public int SMART_NOVSB = -1;
        public int SMART_RIBC = -1;
        public long SMART_HER = -1;
        public int SMART_RemainLife = -1;
        public int SMART_AbnormalSutdown = -1;
        public long SMART_TotalBlock = -1;

        /// <summary>
        /// Model, serial, firmware and capacity from the identify data that the drive's tool
        /// wrote into root: ATA IDENTIFY DEVICE (types 0, 1), NVMe Identify Controller (2, 7, 8),
        /// the SD identify block (3: N.id, 5: N.bin) or the SD report text (4: N.txt or N-i.txt,
        /// 6: N_smart.txt). Free and used space come from Win32_LogicalDisk over the letters in
        /// name. id_get stays false while the tool's file is missing, so the next scan reads again.
        /// </summary>
        public void getInfo()
        {
            string file_id = Path.Combine(root, iIndex + ".id");
            switch (type)
            {
                case (int)TypeDef.USB:
                case (int)TypeDef.ATA:
                    if (!File.Exists(file_id))
                        return;
                    byte[] ata = File.ReadAllBytes(file_id);
                    // Words 10-19, 23-26 and 27-46; LBA48 sectors in words 100-103, else 60-61.
                    SN = ascii(ata, 20, 20, true);
                    FW = ascii(ata, 46, 8, true);
                    model = ascii(ata, 54, 40, true);
                    ulong sectors = little(ata, 200, 8);
                    if (sectors == 0)
                        sectors = little(ata, 120, 4);
                    TotalNumberOfBytes = sectors * 512;
                    break;
                case (int)TypeDef.NVME:
                case (int)TypeDef.NVME_JM:
                case (int)TypeDef.NVME_ASMedia:
                    if (!File.Exists(file_id))
                        return;
                    byte[] nvme = File.ReadAllBytes(file_id);
                    SN = ascii(nvme, 4, 20, false);
                    model = ascii(nvme, 24, 40, false);
                    FW = ascii(nvme, 64, 8, false);
                    TotalNumberOfBytes = little(nvme, 280, 8);
                    break;
                case (int)TypeDef.SD:
                case (int)TypeDef.HYSD:
                    string file_sd = (type == (int)TypeDef.SD) ? file_id : Path.Combine(root, iIndex + ".bin");
                    if (!File.Exists(file_sd))
                        return;
                    byte[] sd = File.ReadAllBytes(file_sd);
                    model = ascii(sd, 0, 40, false);
                    SN = ascii(sd, 40, 20, false);
                    FW = ascii(sd, 60, 8, false);
                    controller = ascii(sd, 68, 16, false);
                    TotalNumberOfBytes = (ulong)dTotalBytes;
                    break;
                case (int)TypeDef.ESD:
                case (int)TypeDef.PhisonSD:
                    Dictionary<string, string> report = read_report();
                    if (report == null)
                        return;
                    report.TryGetValue("Model", out model);
                    report.TryGetValue("Serial", out SN);
                    report.TryGetValue("FW", out FW);
                    report.TryGetValue("Controller", out controller);
                    TotalNumberOfBytes = (ulong)dTotalBytes;
                    break;
            }

            List<string> letters = new List<string>(name.Split(' '));
            letters.RemoveAt(0);
            FreeBytesAvailable = 0;
            usageBytes = 0;
            using (ManagementClass mc = new ManagementClass("Win32_LogicalDisk"))
            {
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    if (letters.Contains(mo["Name"].ToString()))
                    {
                        // An unformatted volume has neither Size nor FreeSpace; null converts to 0.
                        ulong size = Convert.ToUInt64(mo["Size"]);
                        ulong free = Convert.ToUInt64(mo["FreeSpace"]);
                        FreeBytesAvailable += free;
                        usageBytes += size - free;
                    }
                }
            }
            TotalNumberOfFreeBytes = FreeBytesAvailable;

            using (ManagementClass mc = new ManagementClass("Win32_DiskDrive"))
            {
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    if (mo["DeviceId"].ToString() == "\\\\.\\PHYSICALDRIVE" + iIndex)
                        pATA = (mo["InterfaceType"].ToString() == "IDE");
                }
            }
            id_get = true;
        }

        /// <summary>
        /// FreeSpace of one letter, asked from WMI now: the diagnostic and performance pages ask
        /// it when Start is pressed, since FreeBytesAvailable sums all of the drive's letters and
        /// dates from the drive scan. A letter WMI doesn't list, or an unformatted one, has 0.
        /// </summary>
        public static ulong letter_free_space(string letter)
        {
            ulong free = 0;
            using (ManagementClass mc = new ManagementClass("Win32_LogicalDisk"))
            {
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    if (mo["Name"].ToString() == letter)
                        free = Convert.ToUInt64(mo["FreeSpace"]);
                }
            }
            return free;
        }

        /// <summary>
        /// Controller section item lines are "ID,a,b,Content". The section's type tells where a
        /// and b point in the drive's SMART data:
        ///   type 0, ATA SMART attribute table (N.bin of types 0, 1): a is the attribute id
        ///     (decimal), b picks 0 the raw value, 1 the current value, 2 the worst value;
        ///   type 1, NVMe SMART/Health log (N.bin of types 2, 7, 8) and type 2, SD lifetime block
        ///     (types 3 to 6): a is the byte offset, b the length (little-endian, the low 8 bytes).
        /// smart_info holds each value as hex text, "" when the data has no such value. The SMART_
        /// fields come from the first item with the ID that the type gives them (see set_field);
        /// the rest stay -1.
        /// PE_Cycle and WAF come from the model row; a drive without one (types 3, 4, 6) takes
        /// its controller and PE_Cycle from its own report. When the tool's file is gone (a rescan
        /// deletes them) the values read before stay.
        /// </summary>
        public void getSmart(ModelInfo model_info)
        {
            if (model_index != -1)
            {
                DataRow row = model_info.model_data.Tables[0].Rows[model_index];
                controller = row[(int)ColumnsValue.Controller].ToString();
                WAF = decimal.Parse(row[(int)ColumnsValue.WAF].ToString(), CultureInfo.InvariantCulture);
                PE_Cycle = int.Parse(row[(int)ColumnsValue.PE].ToString());
            }
            int section = model_info.controller_smart.IndexOf(controller);
            if (section == -1)
                return;
            security_erase = model_info.erase_switch[section];
            speed_test = model_info.speed_switch[section];
            string smart_type = model_info.smart_type[section];

            byte[] data = smart_data();
            if (data == null)
                return;

            smart = model_info.smart_list[section];
            smart_info = new Dictionary<string, string>();
            SMART_TWB = SMART_TRB = SMART_TotalErase = SMART_HER = SMART_TotalBlock = -1;
            SMART_Temperature = SMART_MinErase = SMART_MaxErase = SMART_AverageErase = -1;
            SMART_NOVSB = SMART_RIBC = SMART_RemainLife = SMART_AbnormalSutdown = -1;

            for (int i = 0; i < smart.Count; i++)
            {
                string[] item = smart[i].Split(',');
                int a = int.Parse(item[1]);
                int b = int.Parse(item[2]);
                long value = -1;
                if (smart_type == "0")
                {
                    // 30 entries of 12 bytes after the 2-byte version: id, flags(2), current,
                    // worst, raw(6), reserved.
                    for (int entry = 2; entry + 12 <= 362; entry += 12)
                        if (data[entry] == a && a != 0)
                            value = (b == 0) ? (long)little(data, entry + 5, 6) : data[entry + 2 + b];
                }
                else if (a + b <= data.Length)
                    value = (long)little(data, a, Math.Min(b, 8));

                if (smart_info.ContainsKey(item[0]))
                {
                    smart_info[item[0] + "*"] = (value == -1) ? "" : value.ToString("X");
                }
                else
                {
                    smart_info[item[0]] = (value == -1) ? "" : value.ToString("X");
                    if (value != -1)
                        set_field(smart_type, item[0], value);
                }
            }
        }

        /// <summary>
        /// Which ID gives which SMART_ field, per controller type.
        /// type 0 (ATA): A1 spare blocks, A4/A5/A6/A7 total/max/min/average erase, A9 remaining
        ///   life, C0 unsafe shutdowns, C2 temperature, C3 ECC recoveries, C4 new bad blocks,
        ///   F1/F2 LBAs written/read (512 bytes each).
        /// type 1 (NVMe): 02 composite temperature (Kelvin), 05 percentage used, 06/07 data units
        ///   read/written (1000 * 512 bytes each), 0D unsafe shutdowns.
        /// type 2 (SD): 01/02/03/04 total/average/max/min erase, 05 spare blocks, 06 later bad
        ///   blocks, 07 abnormal power cycles, 08 total blocks, 09 rated PE cycles, 0A remaining life.
        /// </summary>
        private void set_field(string smart_type, string id, long value)
        {
            switch (smart_type + ":" + id)
            {
                case "0:A1": SMART_NOVSB = (int)value; break;
                case "0:A4": SMART_TotalErase = value; break;
                case "0:A5": SMART_MaxErase = (int)value; break;
                case "0:A6": SMART_MinErase = (int)value; break;
                case "0:A7": SMART_AverageErase = (int)value; break;
                case "0:A9": SMART_RemainLife = (int)value; break;
                case "0:C0": SMART_AbnormalSutdown = (int)value; break;
                case "0:C2": SMART_Temperature = (int)(value & 0xFF); break;
                case "0:C3": SMART_HER = value; break;
                case "0:C4": SMART_RIBC = (int)value; break;
                case "0:F1": SMART_TWB = value * 512 / 1048576; break;
                case "0:F2": SMART_TRB = value * 512 / 1048576; break;
                case "1:02": SMART_Temperature = (int)value - 273; break;
                case "1:05": SMART_RemainLife = Math.Max(0, 100 - (int)value); break;
                case "1:06": SMART_TRB = value * 512000 / 1048576; break;
                case "1:07": SMART_TWB = value * 512000 / 1048576; break;
                case "1:0D": SMART_AbnormalSutdown = (int)value; break;
                case "2:01": SMART_TotalErase = value; break;
                case "2:02": SMART_AverageErase = (int)value; break;
                case "2:03": SMART_MaxErase = (int)value; break;
                case "2:04": SMART_MinErase = (int)value; break;
                case "2:05": SMART_NOVSB = (int)value; break;
                case "2:06": SMART_RIBC = (int)value; break;
                case "2:07": SMART_AbnormalSutdown = (int)value; break;
                case "2:08": SMART_TotalBlock = value; break;
                case "2:09":
                    if (model_index == -1 && value > 0)
                        PE_Cycle = (int)value;
                    break;
                case "2:0A": SMART_RemainLife = (int)value; break;
            }
        }

        /// <summary>
        /// The drive's SMART bytes: N.bin (types 0, 1, 2, 3, 7, 8), N_smart.bin (5), or the hex
        /// after "SMART:" in the report text (4, 6); null when the file is missing.
        /// </summary>
        private byte[] smart_data()
        {
            if (type == (int)TypeDef.ESD || type == (int)TypeDef.PhisonSD)
            {
                Dictionary<string, string> report = read_report();
                if (report == null || !report.ContainsKey("SMART"))
                    return null;
                string[] hex = report["SMART"].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                byte[] data = new byte[hex.Length];
                for (int i = 0; i < hex.Length; i++)
                    data[i] = Convert.ToByte(hex[i], 16);
                return data;
            }
            string file = Path.Combine(root, (type == (int)TypeDef.HYSD) ? iIndex + "_smart.bin" : iIndex + ".bin");
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        /// <summary>
        /// "Key: value" lines of the SD report: N.txt or N-i.txt (type 4), N_smart.txt (type 6).
        /// </summary>
        private Dictionary<string, string> read_report()
        {
            string file = Path.Combine(root, (type == (int)TypeDef.PhisonSD) ? iIndex + "_smart.txt" : iIndex + ".txt");
            if (type == (int)TypeDef.ESD && !File.Exists(file))
                file = Path.Combine(root, iIndex + "-i.txt");
            if (!File.Exists(file))
                return null;
            Dictionary<string, string> report = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(file))
            {
                int colon = line.IndexOf(':');
                if (colon != -1)
                    report[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            return report;
        }

        /// <summary>
        /// ASCII text, space padded; ATA strings (swap) hold the first character in the high byte.
        /// </summary>
        private static string ascii(byte[] data, int offset, int length, bool swap)
        {
            byte[] text = new byte[length];
            for (int i = 0; i < length; i++)
                text[i] = data[offset + (swap ? (i ^ 1) : i)];
            return Encoding.ASCII.GetString(text).Trim(' ', '\0');
        }

        private static ulong little(byte[] data, int offset, int length)
        {
            ulong value = 0;
            for (int i = length - 1; i >= 0; i--)
                value = (value << 8) | data[offset + i];
            return value;
        }
    }
}
