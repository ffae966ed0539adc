/*
 * Drives DiagnosticForm through its real buttons on the simulated machine, then checks the result
 * labels and what a scan leaves in the letter folder. Each test opens a page with open_page, which
 * routes the page's change_state calls into running and state_calls. It then pumps the message
 * loop with wait until the scan reports that it has stopped. Private controls are reached by
 * reflection through field, so the tests depend on the form's field names.
 */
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
    public class DiagnosticTests
    {
        /// <summary>
        /// Set by the page through change_state; wait keeps pumping only while it is true.
        /// </summary>
        bool running;
        /// <summary>
        /// Counts every change_state call, so a refused start can be shown never to have reported a
        /// state change.
        /// </summary>
        int state_calls;

        /// <summary>
        /// xUnit builds a new instance for each test, so the query below runs before every test.
        /// </summary>
        public DiagnosticTests()
        {
            // The WMI stand-in makes the letter folders of machine.txt on its first query.
            using (ManagementClass mc = new ManagementClass("Win32_LogicalDisk"))
                mc.GetInstances();
        }

        /// <summary>
        /// Reads a non-public instance field by name; if the field is renamed, GetField returns
        /// null and the test fails with a NullReferenceException.
        /// </summary>
        static T field<T>(DiagnosticForm page, string name)
        {
            return (T)typeof(DiagnosticForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        /// <summary>
        /// Sets up the page as its host would: library, language and the state callback first, then
        /// Show, then initial with the drive under test.
        /// </summary>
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
            // The 60-second cap stops a scan that never ends from hanging the run; the asserts
            // after wait then fail instead.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (running && !until() && DateTime.Now < end)
                Application.DoEvents();
        }

        // Drives of machine.txt: 7 is an SD card with an empty 8 MB L:, 5 has no partition, 4 is
        // unformatted (no I: folder) and 2 has 0.2 MB free on E:.
        [Fact]
        public void full_scan_ends_good_and_leaves_no_file()
        {
                        using (DiagnosticForm page = open_page(new DeviceData { name = "7 L:", iPartition = 1 }))
            {
                field<RadioButton>(page, "radioButton_full").Checked = true;
                field<Button>(page, "button_start").PerformClick();
                Assert.True(running);
                // With until always false, this returns only when change_state(false) arrives or
                // the cap runs out.
                wait(() => false);

                Assert.False(running);
                Assert.Equal("Result : Good", field<Label>(page, "label_result").Text);
                Assert.Equal("Finished", field<Label>(page, "label_state").Text);
                // The full scan writes test data to L:, so an empty folder afterwards shows that
                // it removed its own files.
                Assert.Empty(Directory.GetFiles("L:"));
            }
        }

        [Fact]
        public void stop_ends_a_running_scan_and_removes_its_files()
        {
                        using (DiagnosticForm page = open_page(new DeviceData { name = "7 L:", iPartition = 1 }))
            {
                field<RadioButton>(page, "radioButton_full").Checked = true;
                Button start = field<Button>(page, "button_start");
                start.PerformClick();
                // The first block written moves the percentage; Stop is pressed then.
                wait(() => field<Label>(page, "label_state").Text != "Inspecting 0%");
                Assert.True(running);
                // A second click on the same button, while running is still true, is the Stop
                // request.
                start.PerformClick();
                wait(() => false);

                Assert.False(running);
                Assert.Equal("Result : Stop", field<Label>(page, "label_result").Text);
                Assert.Empty(Directory.GetFiles("L:"));
            }
        }

        [Fact]
        public void refuses_without_partition_format_or_space()
        {
            string[] before = Directory.GetFiles("E:");
            DeviceData[] drives =
            {
                new DeviceData { name = "5", iPartition = 0 },
                new DeviceData { name = "4 I:", iPartition = 1 },
                new DeviceData { name = "2 E:", iPartition = 1 },
            };
            // refusals[i] is the state text expected for drives[i]: no partition, no format, too
            // little space.
            string[] refusals = { "No defined partiiton", "Need to Format this disk", "Not enough storage" };
            for (int i = 0; i < drives.Length; i++)
            {
                using (DiagnosticForm page = open_page(drives[i]))
                {
                    field<Button>(page, "button_start").PerformClick();
                    Assert.Equal(refusals[i], field<Label>(page, "label_state").Text);
                }
            }
            // No refused start reached change_state, so no scan began.
            Assert.Equal(0, state_calls);
            // E: keeps exactly the files it had, so the space check refused before anything was
            // written.
            Assert.Equal(before, Directory.GetFiles("E:"));
        }
    }
}
