using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Forms and the simulated drives are shared, so the test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrinoMex.Tests
{
    /// <summary>
    /// Answers the modal dialogs that a click on a page opens, as a user does: a file dialog
    /// gets the file name and Save, a message is closed.
    /// </summary>
    internal static class Dialogs
    {
        public static Timer answer(Form page, string file)
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in new ArrayList(Application.OpenForms))
                {
                    if (dialog == page)
                        continue;
                    Button save = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                    if (save == null)
                    {
                        dialog.Close();
                        continue;
                    }
                    dialog.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = file;
                    save.PerformClick();
                }
            };
            timer.Start();
            return timer;
        }
    }

    public class MainWindowTests
    {
        static List<string> L(params string[] items)
        {
            return new List<string>(items);
        }

        [Fact]
        public void UpdateNames_ReturnsHowTheSelectionChanged()
        {
            using (DeviceForm devices = new DeviceForm())
            {
                // First fill: the first drive is selected by its model and serial.
                Assert.Equal(1, devices.updateNames(L("M1", "M2"), L("D1", "D2"), L("S1", "S2")));
                Assert.Equal("M1", devices.current);
                Assert.Equal("S1", devices.sn);

                Assert.Equal(2, devices.updateNames(L("M1", "M2"), L("D1", "D2"), L("S1", "S2")));

                // The list changes but still holds the selected drive, now second.
                Assert.Equal(0, devices.updateNames(L("M3", "M1"), L("D3", "D1"), L("S3", "S1")));
                Assert.Equal("M1", devices.current);

                // Same model with another serial is another drive: the selected one is gone.
                Assert.Equal(1, devices.updateNames(L("M3", "M1"), L("D3", "D1"), L("S3", "S9")));
                Assert.Equal("M3", devices.current);
                Assert.Equal("S3", devices.sn);
            }
        }

        [Fact]
        public void UpdateNames_EmptyListsClearTheSelection()
        {
            using (DeviceForm devices = new DeviceForm())
            {
                devices.updateNames(L("M1"), L("D1"), L("S1"));
                List<string> empty = new List<string>();
                devices.updateNames(empty, empty, empty);
                Assert.Equal("", devices.current);
                Assert.Equal("", devices.sn);

                // The same drive coming back is a new selection again.
                Assert.Equal(1, devices.updateNames(L("M1"), L("D1"), L("S1")));
            }
        }

        // The scan's waiting form: its worker hands each frame of dots to the UI thread, so
        // they keep coming where a control may only be touched from its own thread.
        [Fact]
        public void WaitingForm_DrawsItsDotsOnTheUiThread()
        {
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                using (WaittingForm form = new WaittingForm())
                {
                    form.displayStr = "Scanning";
                    form.Show();
                    PictureBox box = (PictureBox)typeof(WaittingForm).GetField("pictureBox_mseeage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    List<Image> frames = new List<Image>();
                    Stopwatch watch = Stopwatch.StartNew();
                    while (watch.ElapsedMilliseconds < 1800)
                    {
                        Application.DoEvents();
                        if (box.Image != null && !frames.Contains(box.Image))
                            frames.Add(box.Image);
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.True(frames.Count >= 3, frames.Count + " frames");
                }
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }
        }

        [Fact]
        public void FunctionButton_DisabledClickIsIgnored()
        {
            using (MainForm main = new MainForm())
            {
                PictureBoxClass button = new PictureBoxClass();
                button.isEnable = false;
                MethodInfo click = typeof(MainForm).GetMethod("funs_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                click.Invoke(main, new object[] { button, EventArgs.Empty });
                Assert.False(button.isSelect);
            }
        }
    }
}
