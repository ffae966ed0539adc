using System;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrinoMex.Tests
{
    // Shares the simulated machine's letter folders with the other drive tests.
    [Collection("drive tools")]
    public class SpeedTests
    {
        bool running;
        int state_calls;

        public SpeedTests()
        {
            // The WMI stand-in makes the letter folders of machine.txt on its first query.
            using (ManagementClass mc = new ManagementClass("Win32_LogicalDisk"))
                mc.GetInstances();
        }

        static T field<T>(SPeedForm page, string name)
        {
            return (T)typeof(SPeedForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        // Opens the page on the drive, presses Start and pumps messages until change_state(false).
        SPeedForm run(DeviceData data)
        {
            SPeedForm page = new SPeedForm();
            page.library = new Library();
            page.language = new Language(0);
            page.change_state = state => { running = state; state_calls++; };
            page.Show();
            page.initial(data);
            field<Button>(page, "button_start").PerformClick();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (running && DateTime.Now < end)
                Application.DoEvents();
            return page;
        }

        // Drives of machine.txt: 8 is an SD card with an empty 8 MB M:, 5 has no partition and 2 has
        // 0.2 MB free on E:.
        [Fact]
        public void start_shows_four_figures_and_leaves_no_file()
        {
                        using (SPeedForm page = run(new DeviceData { name = "8 M:", iPartition = 1 }))
            {
                Assert.Equal(2, state_calls);
                foreach (Label value in field<Label[]>(page, "label_values"))
                {
                    Assert.EndsWith(" MB/s", value.Text);
                    Assert.True(double.Parse(value.Text.Split(' ')[0]) > 0);
                }
                Assert.Equal("Finished", field<Label>(page, "label_state").Text);
                Assert.Empty(Directory.GetFiles("M:"));
            }
        }

        [Fact]
        public void refuses_without_partition_or_space()
        {
            string[] before = Directory.GetFiles("E:");
            using (SPeedForm page = run(new DeviceData { name = "5", iPartition = 0 }))
                Assert.Equal("No defined partiiton", field<Label>(page, "label_state").Text);
            using (SPeedForm page = run(new DeviceData { name = "2 E:", iPartition = 1 }))
                Assert.Equal("Not enough storage", field<Label>(page, "label_state").Text);
            Assert.Equal(0, state_calls);
            Assert.Equal(before, Directory.GetFiles("E:"));
        }
    }
}
