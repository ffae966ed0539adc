// Stand-in for the vendor's drive tools (SCSICmd, ATATest, PCIECMD, EmbestorSD, IT1232\EmbestorIT1232, Phison_Smart, hyLifeTimeInfo): answers each call for the drive it names, from machine.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace DriveTool
{
    /// <summary>
    /// One program copied under each tool's name; the name decides which calls it answers. It
    /// writes the drive's files under .\Plugin (relative to the current directory) and prints
    /// what the caller tests for. Layouts and description format: stubs/README.md.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string tool = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
            Dictionary<string, string> arg = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-dsk" && i + 1 < args.Length)
                    arg["dsk"] = args[++i];
                else if (args[i].StartsWith("-") && args[i].IndexOf('=') != -1)
                    arg[args[i].Substring(1, args[i].IndexOf('=') - 1)] = args[i].Substring(args[i].IndexOf('=') + 1);
                else if (args[i].StartsWith("-"))
                    arg[args[i].Substring(1)] = "";
                else
                    arg["letter"] = args[i];
            }

            List<Drive> drives = Drive.read_machine("machine.txt");
            Drive drive = null;
            foreach (Drive d in drives)
            {
                if ((arg.ContainsKey("dsk") && arg["dsk"] == d.index.ToString()) ||
                    (arg.ContainsKey("device") && !arg.ContainsKey("disk") && arg["device"] == d.index.ToString()) ||
                    (arg.ContainsKey("letter") && d.letters.Contains(arg["letter"].ToUpper())) ||
                    (arg.ContainsKey("disk") && d.letters.Contains(arg["disk"].ToUpper() + ":")))
                    drive = d;
            }

            switch (tool)
            {
                case "SCSICmd":
                    if (arg.ContainsKey("erase"))
                        erase(drive, "ata-usb", "jmicron", "asmedia");
                    else if (arg.ContainsKey("SD"))
                        answer(drive, "sm333", "error: no SM333 card at disk " + arg["dsk"]);
                    else if (arg.ContainsKey("smart"))
                        answer(drive, "ata-usb", "error: no ATA drive behind a USB bridge at disk " + arg["dsk"]);
                    else if (arg.ContainsKey("pcieJMicron"))
                        answer(drive, "jmicron", "error: no JMicron NVMe bridge at disk " + arg["dsk"]);
                    else if (arg.ContainsKey("pcieASMedia"))
                        answer(drive, "asmedia", "error: no ASMedia NVMe bridge at disk " + arg["dsk"]);
                    break;
                case "ATATest":
                    if (arg.ContainsKey("erase"))
                        erase(drive, "ata");
                    else
                        answer(drive, "ata", "HDD ID failed");
                    break;
                case "PCIECMD":
                    if (arg.ContainsKey("erase"))
                        erase(drive, "nvme");
                    else
                        answer(drive, "nvme", "DeviceIoControl failed, GetLastError = 1");
                    break;
                case "EmbestorSD":
                    if (drive != null && drive.family == "embestor")
                        Console.Write(drive.report());
                    else
                        Console.WriteLine("Error Message: no Embestor card at " + arg["letter"]);
                    break;
                case "EmbestorIT1232":
                    if (drive != null && drive.family == "it1232")
                        Console.Write("MP tool: IT1232" + Environment.NewLine + drive.report());
                    else
                        Console.WriteLine("Error Message: no IT1232 card at " + arg["letter"]);
                    break;
                case "Phison_Smart":
                    if (drive != null && drive.family == "phison")
                        write(string.Format(".\\Plugin\\{0}_smart.txt", arg["device"]), Encoding.ASCII.GetBytes(drive.report()));
                    else
                        Console.WriteLine("Phison_Smart: no Phison card at " + arg["disk"]);
                    break;
                case "hyLifeTimeInfo":
                    if (drive == null || drive.family != "hyper")
                        Console.WriteLine("failed to open device " + arg["device"]);
                    else if (arg["cmd"] == "lifeTimeInfo")
                    {
                        write(arg["file"], drive.sd_smart());
                        Console.WriteLine("lifeTimeInfo written to " + arg["file"]);
                    }
                    else
                    {
                        write(arg["file"], drive.sd_identify());
                        Console.WriteLine("firmwareVersion " + drive.get("firmware"));
                    }
                    break;
            }
        }

        /// <summary>
        /// The -smart / -SD / -pcie* / -getsmart -getid calls: the drive's identify data to
        /// Plugin\N.id and its SMART data to Plugin\N.bin.
        /// </summary>
        static void answer(Drive drive, string family, string failure)
        {
            if (drive == null || drive.family != family)
            {
                Console.WriteLine(failure);
                return;
            }
            string id = string.Format(".\\Plugin\\{0}.id", drive.index);
            string bin = string.Format(".\\Plugin\\{0}.bin", drive.index);
            if (family == "ata" || family == "ata-usb")
            {
                write(id, drive.ata_identify());
                write(bin, drive.ata_smart());
            }
            else if (family == "sm333")
            {
                write(id, drive.sd_identify());
                write(bin, drive.sd_smart());
            }
            else
            {
                write(id, drive.nvme_identify());
                write(bin, drive.nvme_health());
            }
            Console.WriteLine("Model: " + drive.get("model"));
            Console.WriteLine("Serial: " + drive.get("serial"));
            Console.WriteLine("Firmware: " + drive.get("firmware"));
        }

        /// <summary>
        /// -dsk N -erase: empties every letter folder of the drive.
        /// </summary>
        static void erase(Drive drive, params string[] families)
        {
            if (drive == null || Array.IndexOf(families, drive.family) == -1)
            {
                Console.WriteLine("Secure erase error: no such drive for this tool");
                return;
            }
            if (drive.get("erase") == "fail")
            {
                Console.WriteLine("Secure erase error: the drive aborted the command");
                return;
            }
            foreach (string letter in drive.letters)
            {
                if (!Directory.Exists(letter))
                    continue;
                foreach (string file in Directory.GetFiles(letter))
                    File.Delete(file);
                foreach (string dir in Directory.GetDirectories(letter))
                    Directory.Delete(dir, true);
            }
            Console.WriteLine("Secure erase completed");
        }

        static void write(string file, byte[] data)
        {
            file = file.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllBytes(file, data);
        }
    }

    /// <summary>
    /// One [drive N] block of the description and the data it builds for each layout.
    /// </summary>
    class Drive
    {
        public int index;
        public string family = "none";
        public List<string> letters = new List<string>();
        List<string> attrs = new List<string>();
        Dictionary<string, string> keys = new Dictionary<string, string>();

        public string get(string key)
        {
            return keys.ContainsKey(key) ? keys[key] : "";
        }

        ulong number(string key)
        {
            return keys.ContainsKey(key) ? ulong.Parse(keys[key]) : 0;
        }

        ulong sectors()
        {
            return (ulong)(decimal.Parse(get("capacity") == "" ? "0" : get("capacity"), CultureInfo.InvariantCulture) * 2048);
        }

        /// <summary>
        /// Reads the description. The letter folders are the WMI stand-in's, which the program
        /// queries before any tool runs.
        /// </summary>
        public static List<Drive> read_machine(string file)
        {
            List<Drive> drives = new List<Drive>();
            if (!File.Exists(file))
                return drives;
            Drive drive = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.IndexOf('#') == -1 ? raw : raw.Substring(0, raw.IndexOf('#'));
                line = line.Trim();
                if (line.StartsWith("[drive "))
                {
                    drive = new Drive();
                    drive.index = int.Parse(line.Substring(7, line.Length - 8));
                    drives.Add(drive);
                }
                else if (drive != null && line.IndexOf('=') != -1)
                {
                    string key = line.Substring(0, line.IndexOf('=')).Trim();
                    string value = line.Substring(line.IndexOf('=') + 1).Trim();
                    if (key == "attr")
                        drive.attrs.Add(value);
                    else if (key == "disk")
                        drive.letters.Add(value.Split(' ')[0].ToUpper());
                    else if (key == "family")
                        drive.family = value;
                    else
                        drive.keys[key] = value;
                }
            }
            return drives;
        }

        static void ascii(byte[] data, int offset, int length, string text)
        {
            for (int i = 0; i < length; i++)
                data[offset + i] = (byte)(i < text.Length ? text[i] : ' ');
        }

        static void little(byte[] data, int offset, int length, ulong value)
        {
            for (int i = 0; i < length && i < 8; i++)
                data[offset + i] = (byte)(value >> (8 * i));
        }

        /// <summary>
        /// ATA strings hold two characters per word, the first in the high byte.
        /// </summary>
        static void ata_string(byte[] data, int word, int words, string text)
        {
            ascii(data, word * 2, words * 2, text);
            for (int i = word * 2; i < (word + words) * 2; i += 2)
            {
                byte b = data[i];
                data[i] = data[i + 1];
                data[i + 1] = b;
            }
        }

        /// <summary>
        /// Byte 511 makes the sum of all 512 bytes zero (the checksum of both ATA structures).
        /// </summary>
        static void checksum(byte[] data)
        {
            byte sum = 0;
            for (int i = 0; i < 511; i++)
                sum += data[i];
            data[511] = (byte)(256 - sum);
        }

        public byte[] ata_identify()
        {
            // Only the words set below are filled; all other identify words stay zero, such as the
            // major ATA version in word 80, which a real device reports.
            byte[] data = new byte[512];
            little(data, 0, 2, 0x0040);                                         // word 0: fixed device
            ata_string(data, 10, 10, get("serial"));
            ata_string(data, 23, 4, get("firmware"));
            ata_string(data, 27, 20, get("model"));
            little(data, 49 * 2, 2, 0x0200);                                    // LBA supported
            little(data, 60 * 2, 4, Math.Min(sectors(), 0x0FFFFFFF));           // LBA28 sectors
            little(data, 83 * 2, 2, 0x0400);                                    // 48-bit supported
            little(data, 100 * 2, 8, sectors());                                // LBA48 sectors
            data[510] = 0xA5;
            checksum(data);
            return data;
        }

        public byte[] ata_smart()
        {
            byte[] data = new byte[512];
            little(data, 0, 2, 0x0010);
            for (int i = 0; i < attrs.Count && i < 30; i++)
            {
                string[] f = attrs[i].Split(',');
                // Entries follow the usual 12-byte ATA SMART attribute layout from offset 2: id,
                // two flag bytes, current value, worst value, six raw bytes and a reserved byte;
                // the flag bytes stay zero here, and no threshold table is built.
                int entry = 2 + i * 12;
                data[entry] = Convert.ToByte(f[0], 16);
                data[entry + 3] = byte.Parse(f[1]);
                data[entry + 4] = byte.Parse(f[2]);
                little(data, entry + 5, 6, ulong.Parse(f[3]));
            }
            checksum(data);
            return data;
        }

        public byte[] nvme_identify()
        {
            // Fills only serial, model, firmware and total capacity; unlike a real NVMe
            // controller, other identify fields stay zero, such as the PCI vendor ID in the first
            // two bytes.
            byte[] data = new byte[4096];
            ascii(data, 4, 20, get("serial"));
            ascii(data, 24, 40, get("model"));
            ascii(data, 64, 8, get("firmware"));
            little(data, 280, 8, sectors() * 512);                              // tnvmcap
            return data;
        }

        public byte[] nvme_health()
        {
            // In the NVMe health log the counters from byte 32 on are 16 bytes wide; only their
            // low 8 bytes are written here, and the host command counts and busy time at bytes 64
            // to 111 stay zero.
            byte[] data = new byte[512];
            data[0] = (byte)number("critical_warning");
            little(data, 1, 2, number("temperature") + 273);                   // Kelvin
            data[3] = (byte)number("available_spare");
            data[4] = (byte)number("spare_threshold");
            data[5] = (byte)number("percentage_used");
            little(data, 32, 8, number("data_units_read"));
            little(data, 48, 8, number("data_units_written"));
            little(data, 112, 8, number("power_cycles"));
            little(data, 128, 8, number("power_on_hours"));
            little(data, 144, 8, number("unsafe_shutdowns"));
            little(data, 160, 8, number("media_errors"));
            return data;
        }

        public byte[] sd_identify()
        {
            byte[] data = new byte[128];
            ascii(data, 0, 40, get("model"));
            ascii(data, 40, 20, get("serial"));
            ascii(data, 60, 8, get("firmware"));
            ascii(data, 68, 16, get("controller"));
            return data;
        }

        public byte[] sd_smart()
        {
            string[] fields = { "total_erase", "average_erase", "max_erase", "min_erase", "spare_blocks",
                                "bad_blocks", "abnormal_power", "total_blocks", "pe_cycle", "remain_life" };
            byte[] data = new byte[64];
            for (int i = 0; i < fields.Length; i++)
                little(data, i * 4, 4, number(fields[i]));
            return data;
        }

        /// <summary>
        /// The SD report text of EmbestorSD, EmbestorIT1232 and Phison_Smart.
        /// </summary>
        public string report()
        {
            string text = "Model: " + get("model") + Environment.NewLine;
            text += "Serial: " + get("serial") + Environment.NewLine;
            text += "FW: " + get("firmware") + Environment.NewLine;
            text += "Controller: " + get("controller") + Environment.NewLine;
            text += "SMART: " + BitConverter.ToString(sd_smart()).Replace('-', ' ') + Environment.NewLine;
            return text;
        }
    }
}
