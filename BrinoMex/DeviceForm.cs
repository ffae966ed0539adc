using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrinoMex
{
    /// <summary>
    /// The drive selector. It shows the selected drive by its display name, and a click opens the
    /// list of all drives over the function buttons.
    /// </summary>
    public class DeviceForm : Form
    {
        public changeDevice change_device;
        public changeState change_state;
        public scanDeviceManual scan_manual;
        /// <summary>
        /// Model string and serial of the selected drive, the pair that MainForm.changeDevice
        /// looks up.
        /// </summary>
        public string current = "";
        public string sn = "";

        List<string> device_models = new List<string>();
        List<string> device_displays = new List<string>();
        List<string> device_sns = new List<string>();
        int select_index = -1;
        bool expand = false;

        private IContainer components;
        private Label label_device;
        private ListBox listBox_devices;

        public DeviceForm()
        {
            InitializeComponent();
        }

        private void DeviceForm_Shown(object sender, EventArgs e)
        {
            label_device.Font = new Font("Arial", 16f, FontStyle.Bold, GraphicsUnit.Pixel);
            listBox_devices.Font = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Closes the list of drives and enables the function buttons again. Nothing happens while
        /// the list is closed.
        /// </summary>
        public void close_Expand()
        {
            if (expand)
            {
                expand = false;
                listBox_devices.Visible = false;
                this.Height = label_device.Height;
                change_state(true);
            }
        }

        /// <summary>
        /// Called from the scan thread, so it runs itself on the UI thread. Returns 2 when the
        /// list is unchanged, 1 when the first drive is selected (first fill, or the selected
        /// drive is gone) and 0 when the list changed but the selected drive is still in it.
        /// Empty lists clear the selector and return 0.
        /// </summary>
        public int updateNames(List<string> models, List<string> displays, List<string> sns)
        {
            if (this.InvokeRequired)
                return (int)this.Invoke(new Func<List<string>, List<string>, List<string>, int>(updateNames), models, displays, sns);

            if (same_list(device_models, models) && same_list(device_displays, displays) && same_list(device_sns, sns))
                return 2;

            close_Expand();
            // Copies, because MainForm.initial_screen passes one list for all three.
            device_models = new List<string>(models);
            device_displays = new List<string>(displays);
            device_sns = new List<string>(sns);

            int status = 0;
            int index = -1;
            // A drive is the same one when both its model and its serial match.
            if (select_index != -1)
                for (int i = 0; i < device_models.Count; i++)
                    if (device_models[i] == current && device_sns[i] == sn)
                    {
                        index = i;
                        break;
                    }

            if (device_models.Count == 0)
            {
                current = "";
                sn = "";
            }
            else if (index == -1)
            {
                index = 0;
                current = device_models[0];
                sn = device_sns[0];
                status = 1;
            }
            select_index = index;
            label_device.Text = (index == -1) ? "" : device_displays[index];
            label_device.Invalidate();
            return status;
        }

        private bool same_list(List<string> a, List<string> b)
        {
            if (a.Count != b.Count)
                return false;
            for (int i = 0; i < a.Count; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        /// <summary>
        /// Opens the list below the name, over the function buttons, which are disabled until
        /// close_Expand. A second click closes it.
        /// </summary>
        private void label_device_Click(object sender, EventArgs e)
        {
            if (expand)
                close_Expand();
            else if (device_models.Count > 0)
            {
                expand = true;
                listBox_devices.Items.Clear();
                listBox_devices.Items.AddRange(device_displays.ToArray());
                listBox_devices.Height = listBox_devices.ItemHeight * device_displays.Count + 4;
                listBox_devices.SelectedIndex = select_index;
                listBox_devices.Visible = true;
                this.Height = label_device.Height + listBox_devices.Height;
                this.BringToFront();
                change_state(false);
            }
        }

        /// <summary>
        /// Picking another drive switches to it; picking the selected one rescans it.
        /// </summary>
        private void listBox_devices_MouseClick(object sender, MouseEventArgs e)
        {
            int index = listBox_devices.IndexFromPoint(e.Location);
            if (index == ListBox.NoMatches)
                return;

            close_Expand();
            if (index == select_index)
                scan_manual();
            else
            {
                select_index = index;
                current = device_models[index];
                sn = device_sns[index];
                label_device.Text = device_displays[index];
                change_device(current, sn, true);
            }
        }

        /// <summary>
        /// Draws the small arrow at the right end that marks the name as a list.
        /// </summary>
        private void label_device_Paint(object sender, PaintEventArgs e)
        {
            if (device_models.Count == 0)
                return;
            int x = label_device.Width - 22;
            int y = label_device.Height / 2;
            Point[] arrow = expand ?
                new Point[] { new Point(x, y + 4), new Point(x + 12, y + 4), new Point(x + 6, y - 4) } :
                new Point[] { new Point(x, y - 4), new Point(x + 12, y - 4), new Point(x + 6, y + 4) };
            e.Graphics.FillPolygon(Brushes.White, arrow);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_device = new System.Windows.Forms.Label();
            this.listBox_devices = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // label_device
            // 
            this.label_device.AutoEllipsis = true;
            this.label_device.BackColor = System.Drawing.Color.FromArgb(39, 170, 225);
            this.label_device.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_device.ForeColor = System.Drawing.Color.White;
            this.label_device.Location = new System.Drawing.Point(0, 0);
            this.label_device.Name = "label_device";
            this.label_device.Padding = new System.Windows.Forms.Padding(6, 0, 28, 0);
            this.label_device.Size = new System.Drawing.Size(230, 36);
            this.label_device.TabIndex = 0;
            this.label_device.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_device.Click += new System.EventHandler(this.label_device_Click);
            this.label_device.Paint += new System.Windows.Forms.PaintEventHandler(this.label_device_Paint);
            // 
            // listBox_devices
            // 
            this.listBox_devices.BackColor = System.Drawing.Color.LightGray;
            this.listBox_devices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox_devices.IntegralHeight = false;
            this.listBox_devices.Location = new System.Drawing.Point(0, 36);
            this.listBox_devices.Name = "listBox_devices";
            this.listBox_devices.Size = new System.Drawing.Size(230, 24);
            this.listBox_devices.TabIndex = 1;
            this.listBox_devices.Visible = false;
            this.listBox_devices.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBox_devices_MouseClick);
            // 
            // DeviceForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(230, 36);
            this.Controls.Add(this.listBox_devices);
            this.Controls.Add(this.label_device);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "DeviceForm";
            this.ShowInTaskbar = false;
            this.Text = "DeviceForm";
            this.Shown += new System.EventHandler(this.DeviceForm_Shown);
            this.ResumeLayout(false);

        }
    }
}
