using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrinoMex.Tests
{
    public class DiagnosticTests
    {
        bool running;
        int state_calls;

        static T field<T>(DiagnosticForm page, string name)
        {
            return (T)typeof(DiagnosticForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        DiagnosticForm open_page(DeviceData data)
        {
            DiagnosticForm page = new DiagnosticForm();
            page.library = new Library();
            page.language = new Language(0);
            page.change_state = state => { running = state; state_calls++; };
            page.Show();
            page.initial(data);
            return page;
        }

        // Pumps messages until the page calls change_state(false), or until until() holds.
        void wait(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (running && !until() && DateTime.Now < end)
                Application.DoEvents();
        }

        [Fact]
        public void full_scan_ends_good_and_leaves_no_file()
        {
            Directory.CreateDirectory("V:");
            DeviceData data = new DeviceData { name = "9 V:", iPartition = 1, FreeBytesAvailable = 8 * 1048576 };
            using (DiagnosticForm page = open_page(data))
            {
                field<RadioButton>(page, "radioButton_full").Checked = true;
                field<Button>(page, "button_start").PerformClick();
                Assert.True(running);
                wait(() => false);

                Assert.False(running);
                Assert.Equal("Result : Good", field<Label>(page, "label_result").Text);
                Assert.Equal("Finished", field<Label>(page, "label_state").Text);
                Assert.Empty(Directory.GetFiles("V:"));
            }
        }

        [Fact]
        public void stop_ends_a_running_scan_and_removes_its_files()
        {
            Directory.CreateDirectory("X:");
            DeviceData data = new DeviceData { name = "9 X:", iPartition = 1, FreeBytesAvailable = 400 * 1048576UL };
            using (DiagnosticForm page = open_page(data))
            {
                field<RadioButton>(page, "radioButton_full").Checked = true;
                Button start = field<Button>(page, "button_start");
                start.PerformClick();
                wait(() => field<Label>(page, "label_state").Text != "Inspecting 0%");
                Assert.True(running);
                start.PerformClick();
                wait(() => false);

                Assert.False(running);
                Assert.Equal("Result : Stop", field<Label>(page, "label_result").Text);
                Assert.Empty(Directory.GetFiles("X:"));
            }
        }

        [Fact]
        public void refuses_without_partition_format_or_space()
        {
            Directory.CreateDirectory("Y:");
            if (Directory.Exists("Z:"))
                Directory.Delete("Z:", true);
            DeviceData[] drives =
            {
                new DeviceData { name = "9", iPartition = 0, FreeBytesAvailable = 8 * 1048576 },
                new DeviceData { name = "9 Z:", iPartition = 1, FreeBytesAvailable = 8 * 1048576 },
                new DeviceData { name = "9 Y:", iPartition = 1, FreeBytesAvailable = 1048576 },
            };
            string[] refusals = { "No defined partiiton", "Need to Format this disk", "Not enough storage" };
            for (int i = 0; i < drives.Length; i++)
            {
                using (DiagnosticForm page = open_page(drives[i]))
                {
                    field<Button>(page, "button_start").PerformClick();
                    Assert.Equal(refusals[i], field<Label>(page, "label_state").Text);
                }
            }
            Assert.Equal(0, state_calls);
            Assert.Empty(Directory.GetFiles("Y:"));
        }
    }
}
