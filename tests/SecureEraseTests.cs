/*
 * Runs SecurityEraseForm's erase worker straight on the simulated machine and checks its message
 * and the letter folders it leaves, then checks the refusals that keep Start disabled. open_page
 * wires change_state to state_calls, and erase sets the full or quick mode before calling
 * erase_work on the test thread. Dispose deletes the letter folders these tests fill once each
 * test ends.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrinoMex.Tests
{
    /// <summary>
    /// The test output folder is the run folder: the drive tool finds machine.txt and the letter
    /// folders in the current directory. The Yes/No confirmation is left to trying it by hand:
    /// these tests run the erase worker that Start hands a confirmed erase to.
    /// </summary>
    [Collection("drive tools")]
    public class SecureEraseTests : IDisposable
    {
        /// <summary>
        /// Runs for each test instance; the returned folder is the base of the Plugin root that the
        /// full erase is given.
        /// </summary>
        string folder = RunFolder.lay_out(Environment.CurrentDirectory);
        int state_calls;

        // Emptied letter folders go, so the drive tool makes them again as described.
        public void Dispose()
        {
            // Only S:, T:, G: and H: are filled by these tests, so only they are removed.
            foreach (string letter in new string[] { "S:", "T:", "G:", "H:" })
                if (Directory.Exists(letter))
                    Directory.Delete(letter, true);
        }

        static T field<T>(SecurityEraseForm page, string name)
        {
            return (T)typeof(SecurityEraseForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        SecurityEraseForm open_page(DeviceData data)
        {
            SecurityEraseForm page = new SecurityEraseForm();
            page.library = new Library();
            page.language = new Language(0);
            // Only counts the calls; the state value is ignored.
            page.change_state = state => state_calls++;
            page.Show();
            page.initial(data);
            return page;
        }

        // As Start does after Yes, without the thread: the worker erases and shows the result.
        string erase(DeviceData data, bool full)
        {
            using (SecurityEraseForm page = open_page(data))
            {
                // Sets the private flag that chooses full over quick erase, then runs erase_work
                // synchronously, so the label is final when Invoke returns.
                typeof(SecurityEraseForm).GetField("full_erase", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, full);
                typeof(SecurityEraseForm).GetMethod("erase_work", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, null);
                return field<Label>(page, "label_message").Text;
            }
        }

        [Fact]
        public void quick_erase_empties_every_letter_folder()
        {
            Directory.CreateDirectory("S:/sub");
            File.WriteAllText("S:/a.txt", "a");
            File.WriteAllText("S:/sub/b.txt", "b");
            Directory.CreateDirectory("T:");
            File.WriteAllText("T:/c.txt", "c");

            // Type 1 is the quick path; the letters after index 9 in name are S: and T:, and both
            // are emptied, subfolder included.
            string message = erase(new DeviceData { type = 1, iIndex = 9, name = "9 S: T:", security_erase = true }, false);

            Assert.Equal("Security Erase is successful.", message);
            Assert.Empty(Directory.GetFileSystemEntries("S:"));
            Assert.Empty(Directory.GetFileSystemEntries("T:"));
        }

        [Fact]
        public void full_erase_goes_through_the_drive_tool()
        {
            // machine.txt: drive 1 is NVMe on F: and G:, drive 3 a JMicron bridge on H: whose
            // erase fails.
            Directory.CreateDirectory("G:");
            File.WriteAllText("G:/a.txt", "a");
            Directory.CreateDirectory("H:");
            File.WriteAllText("H:/b.txt", "b");
            string root = folder + "\\Plugin";

            // Full erase of drive 1 goes through the tool under root; success also asks for a
            // replug.
            string message = erase(new DeviceData { type = 2, iIndex = 1, name = "1 F: G:", root = root, security_erase = true }, true);
            Assert.Equal("Security Erase is successful." + Environment.NewLine + "Please replug your device", message);
            Assert.Empty(Directory.GetFileSystemEntries("G:"));

            message = erase(new DeviceData { type = 7, iIndex = 3, name = "3 H:", root = root, security_erase = true }, true);
            Assert.Equal("Unable to perform/run Secure Erase.", message);
            // The failed erase leaves H: untouched.
            Assert.True(File.Exists("H:/b.txt"));
            // The two erases together made two change_state calls.
            Assert.Equal(2, state_calls);
        }

        [Fact]
        public void refusals_leave_start_disabled()
        {
            // With SystemDrive set to C:, the drive named "0 C:" counts as the system disk.
            Environment.SetEnvironmentVariable("SystemDrive", "C:");
            DeviceData[] drives =
            {
                null,
                new DeviceData { name = "0 C:", security_erase = true },
                new DeviceData { name = "5", pATA = true, security_erase = true },
                new DeviceData { name = "1 F: G:", security_erase = false },
                new DeviceData { name = "1 F: G:", security_erase = true },
            };
            string[] messages =
            {
                "",
                "This device is a System Disk",
                "Security erase cannot be performed through IDE connection. Please change your connection, if problem persists please contact our customer service.",
                "This device does not support secure erase.",
                "The function will erase all of the data from this device.",
            };
            // Only the last drive, supported, not the system disk and not on IDE, enables Start; a
            // null drive leaves the message empty.
            for (int i = 0; i < drives.Length; i++)
            {
                using (SecurityEraseForm page = open_page(drives[i]))
                {
                    Assert.Equal(messages[i], field<Label>(page, "label_message").Text);
                    Assert.Equal(i == drives.Length - 1, field<Button>(page, "button_start").Enabled);
                }
            }
        }
    }
}
