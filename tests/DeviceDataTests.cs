using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BrinoMex.Tests
{
    /// <summary>
    /// Lays a folder out like the run folder: machine.txt, Info\model.txt, DriveCheck.exe (each
    /// when missing) and the drive-tool stand-in under each tool's name in Plugin\.
    /// </summary>
    internal static class RunFolder
    {
        public static string lay_out(string folder)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string config = new DirectoryInfo(bin).Parent.Name;
            string repo = Path.GetFullPath(Path.Combine(bin, "../../../.."));
            Directory.CreateDirectory(Path.Combine(folder, "Info"));
            Directory.CreateDirectory(Path.Combine(folder, "Plugin", "IT1232"));
            copy(Path.Combine(repo, "stubs", "machine.txt"), Path.Combine(folder, "machine.txt"));
            copy(Path.Combine(repo, "BrinoMex", "Info", "model.txt"), Path.Combine(folder, "Info", "model.txt"));
            copy(Path.Combine(bin, "DriveCheck.exe"), Path.Combine(folder, "DriveCheck.exe"));
            string tool = Path.Combine(repo, "stubs", "DriveTool", "bin", config, "net48", "DriveTool.exe");
            foreach (string name in new string[] { "SCSICmd", "ATATest", "PCIECMD", "EmbestorSD", "IT1232/EmbestorIT1232", "Phison_Smart", "hyLifeTimeInfo" })
                File.Copy(tool, Path.Combine(folder, "Plugin", name + ".exe"), true);
            return folder;
        }

        static void copy(string from, string to)
        {
            if (!File.Exists(to))
                File.Copy(from, to);
        }

        /// <summary>
        /// Starts a program of the folder with the folder as current directory, as MainForm does
        /// from the run folder; returns its standard output.
        /// </summary>
        public static string run(string folder, string file, string arguments)
        {
            Process process = new Process();
            process.StartInfo.FileName = Path.Combine(folder, file);
            process.StartInfo.Arguments = arguments;
            process.StartInfo.WorkingDirectory = folder;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.Start();
            string read = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return read;
        }
    }

    /// <summary>
    /// The drive tool writes the drive's files, getInfo and getSmart read them with the shipped
    /// model.txt. The WMI stand-in reads machine.txt from the current directory, the test
    /// output folder, which these tests use as their run folder.
    /// </summary>
    [Collection("drive tools")]
    public class DeviceDataTests
    {
        string folder = RunFolder.lay_out(Environment.CurrentDirectory);
        ModelInfo model_info = new ModelInfo();

        public DeviceDataTests()
        {
            model_info.read_info(Path.Combine(folder, "Info", "model.txt"), false);
            // As scan_Devices' deleteBinFile: no tool output is left from an earlier run.
            foreach (string file in Directory.GetFiles(Path.Combine(folder, "Plugin")))
                if (!file.EndsWith(".exe"))
                    File.Delete(file);
        }

        /// <summary>
        /// As scan_Devices builds the drive: getInfo, then the model lookup (not for types 3, 4,
        /// 6), then getSmart.
        /// </summary>
        DeviceData scan(int index, int type, string name)
        {
            DeviceData data = new DeviceData();
            data.type = type;
            data.iIndex = index;
            data.name = name;
            data.iPartition = name.Split(' ').Length - 1;
            data.root = Path.Combine(folder, "Plugin");
            data.dTotalBytes = 8 * 1048576m;
            data.model_info = model_info;
            data.getInfo();
            if (type != 3 && type != 4 && type != 6)
                data.model_index = model_info.scan_model(data.model, data.FW);
            data.getSmart(model_info);
            return data;
        }

        [Fact]
        public void Ata_drive_reads_identify_smart_space_and_ide()
        {
            RunFolder.run(folder, "Plugin/ATATest.exe", "-dsk 0 -smart");
            DeviceData data = scan(0, 1, "0 C:");

            Assert.Equal(new string[] { "SIM SATA S1 16M", "SIMS1A000001", "S1A0100" }, new string[] { data.model, data.SN, data.FW });
            Assert.Equal(16UL * 1048576, data.TotalNumberOfBytes);
            Assert.Equal(14UL * 1048576, data.FreeBytesAvailable);
            Assert.Equal(2UL * 1048576, data.usageBytes);
            Assert.False(data.pATA);
            Assert.Equal(2m, data.WAF);
            Assert.True(data.security_erase);
            Assert.Equal(15360, data.SMART_TWB);
            Assert.Equal(38, data.SMART_Temperature);
            Assert.Equal(88, data.SMART_RemainLife);
            Assert.Equal("37", data.smart_info["C2*"]);

            RunFolder.run(folder, "Plugin/ATATest.exe", "-dsk 5 -smart");
            DeviceData ide = scan(5, 1, "5");
            Assert.True(ide.pATA);
            Assert.True(model_info.isCommercial(ide.model_index));
        }

        [Fact]
        public void Nvme_drive_reads_identify_health_log_over_two_letters()
        {
            RunFolder.run(folder, "Plugin/PCIECMD.exe", "-dsk 1 -getsmart -getid");
            DeviceData data = scan(1, 2, "1 F: G:");

            Assert.Equal("SIM NVMe N1 16M", data.model);
            Assert.Equal(16UL * 1048576, data.TotalNumberOfBytes);
            Assert.Equal(15UL * 1048576, data.FreeBytesAvailable);
            Assert.Equal(41, data.SMART_Temperature);
            Assert.Equal(20000L * 512000 / 1048576, data.SMART_TWB);
            Assert.Equal(95, data.SMART_RemainLife);
            Assert.Equal(2, data.SMART_AbnormalSutdown);
            Assert.Equal("28", data.smart_info["0B"]);
        }

        [Theory]
        [InlineData(6, 3, "Plugin/SCSICmd.exe", "-dsk 6 -SD", null, "SIM SD C1 8M", 400, 3000)]
        [InlineData(7, 4, "Plugin/EmbestorSD.exe", "L: -c", "7.txt", "SIM SD C2 8M", 200, 2000)]
        [InlineData(8, 4, "Plugin/IT1232/EmbestorIT1232.exe", "M: -c", "8-i.txt", "SIM SD C3 8M", 500, 2000)]
        [InlineData(9, 5, "DriveCheck.exe", "Drive=9", null, "SIM SD C4 8M", 300, 3000)]
        public void Sd_drive_reads_its_family_files(int index, int type, string tool, string arguments, string saved_as, string model, int average, int pe)
        {
            string read = RunFolder.run(folder, tool, arguments);
            // EmbestorSD's output is saved by MainForm.IsEmbestorSD.
            if (saved_as != null)
                File.WriteAllText(Path.Combine(folder, "Plugin", saved_as), read);
            DeviceData data = scan(index, type, index + " " + "KLMN"[index - 6] + ":");

            Assert.Equal(model, data.model);
            Assert.Equal(average, data.SMART_AverageErase);
            Assert.Equal(pe, data.PE_Cycle);
        }

        [Fact]
        public void Value_the_drive_does_not_report_is_minus_one()
        {
            // SIMSA2 lists A9 (remaining life) and A7 (average erase), which drive 2 lacks, and no
            // C3; NVMe has no erase counts.
            RunFolder.run(folder, "Plugin/SCSICmd.exe", "-dsk 2 -smart");
            DeviceData ata = scan(2, 0, "2 E:");
            Assert.Equal("", ata.smart_info["A9"]);
            Assert.Equal(-1, ata.SMART_RemainLife);
            Assert.Equal(-1, ata.SMART_HER);
            Assert.Equal(-1, ata.SMART_AverageErase);

            RunFolder.run(folder, "Plugin/SCSICmd.exe", "-dsk 3 -pcieJMicron");
            DeviceData nvme = scan(3, 7, "3 H:");
            Assert.Equal(-1, nvme.SMART_AverageErase);
            Assert.Equal(-1, nvme.SMART_NOVSB);
        }

        [Fact]
        public void Sd_drive_reporting_no_pe_cycle_keeps_a_nonzero_one()
        {
            // Drive 10 reports no rated PE cycles and, being type 6, has no model row.
            RunFolder.run(folder, "Plugin/Phison_Smart.exe", "-disk=O -device=10");
            DeviceData data = scan(10, 6, "10 O:");

            Assert.Equal("SIM SD C5 8M", data.model);
            Assert.Equal(100, data.SMART_AverageErase);
            Assert.Equal("0", data.smart_info["09"]);
            Assert.NotEqual(0, data.PE_Cycle);
        }
    }
}
