using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrinoMex.Tests
{
    public class SpeedTests
    {
        bool running;
        int state_calls;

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

        [Fact]
        public void start_shows_four_figures_and_leaves_no_file()
        {
            Directory.CreateDirectory("W:");
            using (SPeedForm page = run(new DeviceData { name = "9 W:", iPartition = 1, FreeBytesAvailable = 20 * 1048576 }))
            {
                Assert.Equal(2, state_calls);
                foreach (Label value in field<Label[]>(page, "label_values"))
                {
                    Assert.EndsWith(" MB/s", value.Text);
                    Assert.True(double.Parse(value.Text.Split(' ')[0]) > 0);
                }
                Assert.Equal("Finished", field<Label>(page, "label_state").Text);
                Assert.Empty(Directory.GetFiles("W:"));
            }
        }

        [Fact]
        public void refuses_without_partition_or_space()
        {
            Directory.CreateDirectory("R:");
            using (SPeedForm page = run(new DeviceData { name = "9", iPartition = 0, FreeBytesAvailable = 20 * 1048576 }))
                Assert.Equal("No defined partiiton", field<Label>(page, "label_state").Text);
            // Half of 1.5 MB is under the 1 MB the file needs.
            using (SPeedForm page = run(new DeviceData { name = "9 R:", iPartition = 1, FreeBytesAvailable = 1572864 }))
                Assert.Equal("Not enough storage", field<Label>(page, "label_state").Text);
            Assert.Equal(0, state_calls);
            Assert.Empty(Directory.GetFiles("R:"));
        }
    }
}
