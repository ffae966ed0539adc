/*
 * Erases a selected drive in one of two ways: quick erase deletes the files under each of its
 * drive letters, and full erase runs the drive type's command-line tool with -erase. initial
 * checks the drive and enables Start only when every check passes. A click asks for confirmation,
 * records the chosen mode, locks the controls and starts erase_work on a background thread. That
 * thread calls erase and hands the result back to the UI thread through Invoke, which reports it
 * and unlocks the controls. data_active and full_erase are set on the UI thread before the thread
 * starts and are only read by it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace BrinoMex
{
    public class SecurityEraseForm : Form
    {
        public Library library;
        public Language language;
        public change_main_state change_state;

        /// <summary>
        /// The drive given to the last initial call; the worker thread reads it.
        /// </summary>
        DeviceData data_active = null;
        /// <summary>
        /// Copied from the Full radio button at click time, so the worker and the result text use
        /// the mode chosen then rather than the current checked state.
        /// </summary>
        bool full_erase = false;
        Thread erase_thread = null;

        private IContainer components;
        private Label label_title;
        private Panel panel1;
        private RadioButton radioButton_quick;
        private RadioButton radioButton_full;
        private Button button_start;
        private Label label_message;
        private Label label_result;

        public SecurityEraseForm()
        {
            InitializeComponent();
        }

        private void SecurityEraseForm_Shown(object sender, EventArgs e)
        {
            // Pixel-sized fonts replace the Verdana point font set by InitializeComponent.
            Font font14 = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            Font font18 = new Font("Arial", 18f, FontStyle.Bold, GraphicsUnit.Pixel);
            label_title.Font = font18;
            radioButton_quick.Font = font14;
            radioButton_full.Font = font14;
            button_start.Font = font14;
            label_message.Font = font14;
            label_result.Font = font14;
        }

        /// <summary>
        /// data is null when there is no drive. A system disk, an IDE connection or a controller
        /// without erase=on shows its refusal and leaves Start disabled.
        /// </summary>
        public void initial(DeviceData data)
        {
            data_active = data;
            label_title.Text = language.readString("SECURE ERASE");
            radioButton_quick.Text = language.readString("Quick erase");
            radioButton_full.Text = language.readString("Full erase");
            button_start.Text = language.readString("Start");
            label_result.Text = language.readString("Erase Result :");
            // The radio buttons are re-enabled on every call, even when Start stays disabled.
            radioButton_quick.Enabled = true;
            radioButton_full.Enabled = true;

            // Start stays disabled without a drive or when a refusal is shown.
            bool allowed = false;
            // Checks run in order and the first match wins: null is tested first so the later
            // checks can read data, and a system disk is refused before its connection or erase
            // support is examined.
            if (data == null)
                label_message.Text = "";
            else if (is_system_disk(data))
                label_message.Text = language.readString("This device is a System Disk");
            else if (data.pATA)
                label_message.Text = language.readString("Security erase cannot be performed through IDE connection. Please change your connection, if problem persists please contact our customer service.");
            else if (!data.security_erase)
                label_message.Text = language.readString("This device does not support secure erase.");
            else
            {
                label_message.Text = language.readString("The function will erase all of the data from this device");
                allowed = true;
            }
            button_start.Enabled = allowed;
        }

        /// <summary>
        /// name is "&lt;index&gt; E: F:"; the drive is the system disk when one of its letters is
        /// the SystemDrive letter, e.g. "C:".
        /// </summary>
        private bool is_system_disk(DeviceData data)
        {
            // SystemDrive holds a letter with a colon, e.g. C:, the same form as the entries in
            // name.
            string system_drive = Environment.GetEnvironmentVariable("SystemDrive");
            string[] names = data.name.Split(new Char[] { ' ' });
            // Starts at 1 to skip the index; the comparison ignores case, so c: matches C:.
            for (int i = 1; i < names.Length; i++)
                if (string.Compare(names[i], system_drive, true) == 0)
                    return true;
            return false;
        }

        private void button_start_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes, including closing the box, returns and leaves everything
            // unchanged.
            if (MessageBox.Show(language.readString("Are you sure you want to permanently erase these files?"), "",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            full_erase = radioButton_full.Checked;
            change_state(true);
            button_start.Enabled = false;
            radioButton_quick.Enabled = false;
            radioButton_full.Enabled = false;
            label_message.Text = language.readString("Security Erase is in progress.");
            // During a quick erase the result line shows Deleting files; a full erase keeps the
            // plain result heading.
            label_result.Text = full_erase ? language.readString("Erase Result :") : language.readString("Deleting files");
            // Processes pending window messages so the disabled controls and new texts paint
            // before the thread starts.
            Application.DoEvents();

            // The erase runs on a background thread; its result comes back through Invoke.
            erase_thread = new Thread(erase_work);
            erase_thread.IsBackground = true;
            erase_thread.Start();
        }

        private void erase_work()
        {
            bool status = erase(data_active, full_erase);
            // Invoke blocks the worker until the UI thread has run this block; status is captured
            // from the worker.
            this.Invoke(new Action(() =>
            {
                if (status)
                {
                    label_message.Text = language.readString("Security Erase is successful.");
                    // Only the drive's own erase needs the drive to be plugged in again.
                    if (full_erase)
                        label_message.Text += Environment.NewLine + language.readString("Please replug your device");
                }
                else
                    label_message.Text = language.readString("Unable to perform/run Secure Erase.");
                // E.g. Erase Result : Finished, or Erase Result : Failed, each in translation.
                label_result.Text = string.Format("{0} {1}", language.readString("Erase Result :"),
                                                  status ? language.readString("Finished") : language.readString("Failed"));
                radioButton_quick.Enabled = true;
                radioButton_full.Enabled = true;
                button_start.Enabled = true;
                // Pairs with change_state(true) in button_start_Click, on success and failure
                // alike.
                change_state(false);
            }));
        }

        /// <summary>
        /// true selects the drive's own erase through an external tool, and false selects file
        /// deletion.
        /// </summary>
        private bool erase(DeviceData data, bool full)
        {
            if (full)
                return secure_erase(data);
            return delete_files(data);
        }

        /// <summary>
        /// Quick erase: deletes every file and folder under each drive letter in name. Folders
        /// marked System (System Volume Information, $RECYCLE.BIN) are left, as Windows refuses
        /// them. Any other failure ends the erase as failed.
        /// </summary>
        private bool delete_files(DeviceData data)
        {
            string[] names = data.name.Split(new Char[] { ' ' });
            try
            {
                // Starts at 1 to skip the index; if name holds only the index, nothing is deleted
                // and the result is true.
                for (int i = 1; i < names.Length; i++)
                {
                    // An entry such as E: becomes the root E:\, because E: alone names the drive's
                    // current folder.
                    DirectoryInfo drive = new DirectoryInfo(names[i] + "\\");
                    // Only root files are listed here; deeper files go with their folders through
                    // the recursive Delete(true).
                    foreach (FileInfo file in drive.GetFiles())
                        file.Delete();
                    foreach (DirectoryInfo dir in drive.GetDirectories())
                        if ((dir.Attributes & FileAttributes.System) == 0)
                            dir.Delete(true);
                }
            }
            catch
            {
                // Files deleted before the failure stay deleted, and later drive letters are not
                // touched.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Full erase: the tool that probed the drive's type, in the drive's Plugin folder (root),
        /// sends the security erase. As with the probes, empty output or a line with "error" is a
        /// failure.
        /// </summary>
        private bool secure_erase(DeviceData data)
        {
            string tool;
            // Unknown types return false before any process starts, so the erase is reported as
            // failed.
            switch (data.type)
            {
                case (int)TypeDef.USB:
                case (int)TypeDef.NVME_JM:
                case (int)TypeDef.NVME_ASMedia:
                    tool = "SCSICmd.exe";
                    break;
                case (int)TypeDef.ATA:
                    tool = "ATATest.exe";
                    break;
                case (int)TypeDef.NVME:
                    tool = "PCIECMD.exe";
                    break;
                default:
                    return false;
            }

            Process process = new Process();
            // root is the folder the tool is run from; e.g. with iIndex 2 the arguments are -dsk 2
            // -erase.
            process.StartInfo.FileName = data.root + "\\" + tool;
            process.StartInfo.Arguments = "-dsk " + data.iIndex + " -erase";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.Verb = "runas";
            process.Start();
            // The output is read to its end before WaitForExit, so the tool never blocks on a full
            // output pipe while this thread waits for it to exit.
            string read = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Close();
            // The match is a substring search over the whole output, so error anywhere fails the
            // erase even if other lines report success.
            if (read != "" && read.IndexOf("error") == -1)
                return true;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: Quick starts checked, and the two radio buttons share panel1, so only
        /// one of them can be checked at a time.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_title = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton_quick = new System.Windows.Forms.RadioButton();
            this.radioButton_full = new System.Windows.Forms.RadioButton();
            this.button_start = new System.Windows.Forms.Button();
            this.label_message = new System.Windows.Forms.Label();
            this.label_result = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.BackColor = System.Drawing.Color.Transparent;
            this.label_title.Location = new System.Drawing.Point(29, 25);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(140, 18);
            this.label_title.TabIndex = 0;
            this.label_title.Text = "SECURE ERASE";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::BrinoMex.Properties.Resources.conversation2;
            this.panel1.Controls.Add(this.button_start);
            this.panel1.Controls.Add(this.radioButton_full);
            this.panel1.Controls.Add(this.radioButton_quick);
            this.panel1.Location = new System.Drawing.Point(12, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 182);
            this.panel1.TabIndex = 1;
            // 
            // radioButton_quick
            // 
            this.radioButton_quick.AutoSize = true;
            this.radioButton_quick.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_quick.Checked = true;
            this.radioButton_quick.Location = new System.Drawing.Point(30, 30);
            this.radioButton_quick.Name = "radioButton_quick";
            this.radioButton_quick.Size = new System.Drawing.Size(130, 22);
            this.radioButton_quick.TabIndex = 0;
            this.radioButton_quick.TabStop = true;
            this.radioButton_quick.Text = "Quick erase";
            this.radioButton_quick.UseVisualStyleBackColor = false;
            // 
            // radioButton_full
            // 
            this.radioButton_full.AutoSize = true;
            this.radioButton_full.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_full.Location = new System.Drawing.Point(30, 70);
            this.radioButton_full.Name = "radioButton_full";
            this.radioButton_full.Size = new System.Drawing.Size(115, 22);
            this.radioButton_full.TabIndex = 1;
            this.radioButton_full.Text = "Full erase";
            this.radioButton_full.UseVisualStyleBackColor = false;
            // 
            // button_start
            // 
            this.button_start.Location = new System.Drawing.Point(320, 125);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(100, 35);
            this.button_start.TabIndex = 2;
            this.button_start.Text = "Start";
            this.button_start.UseVisualStyleBackColor = true;
            this.button_start.Click += new System.EventHandler(this.button_start_Click);
            // 
            // label_message
            // 
            this.label_message.BackColor = System.Drawing.Color.Transparent;
            this.label_message.Location = new System.Drawing.Point(29, 260);
            this.label_message.Name = "label_message";
            this.label_message.Size = new System.Drawing.Size(420, 100);
            this.label_message.TabIndex = 2;
            // 
            // label_result
            // 
            this.label_result.BackColor = System.Drawing.Color.Transparent;
            this.label_result.Location = new System.Drawing.Point(29, 375);
            this.label_result.Name = "label_result";
            this.label_result.Size = new System.Drawing.Size(420, 22);
            this.label_result.TabIndex = 3;
            this.label_result.Text = "Erase Result :";
            // 
            // SecurityEraseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::BrinoMex.Properties.Resources.Conversation1;
            this.ClientSize = new System.Drawing.Size(479, 433);
            this.Controls.Add(this.label_result);
            this.Controls.Add(this.label_message);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label_title);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "SecurityEraseForm";
            this.Text = "SecurityEraseForm";
            this.Shown += new System.EventHandler(this.SecurityEraseForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
