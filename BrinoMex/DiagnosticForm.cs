/*
 * Runs a write-and-read-back check of a drive's free space. Start checks the selected device's
 * first drive letter and its free space, then hands a block count to a background thread. That
 * thread fills temporary files with numbered 1 MB blocks, forces them to disk, reads them back and
 * compares them, and posts progress to the UI through Invoke. The UI thread and the worker share
 * scan_stop, scan_error and scan_percent, and scan_thread is set for the whole run. The scan ends
 * in scan_finish, which always runs on the UI thread and restores the controls. library and
 * language must be assigned before initial is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace BrinoMex
{
    public class DiagnosticForm : Form
    {
        public Library library;
        public Language language;
        /// <summary>
        /// Called with true just before the worker starts and with false in scan_finish.
        /// </summary>
        public change_main_state change_state;

        /// <summary>
        /// Test blocks are 1 MB, at most 1024 to a file, so no file passes FAT32's 4 GB limit.
        /// One block of the free space is left unused as a margin.
        /// </summary>
        private const int block_size = 1048576;
        /// <summary>
        /// For example, 2500 blocks make three files of 1024, 1024 and 452 blocks.
        /// </summary>
        private const int file_blocks = 1024;
        // Share of the free space, in percent, that a quick scan covers.
        private const int quick_percent = 10;

        /// <summary>
        /// Set by initial; Start dereferences it, which is why Start is enabled only when it is not
        /// null.
        /// </summary>
        DeviceData data = null;
        /// <summary>
        /// Not null exactly while a scan runs, so Start can tell a start click from a stop click;
        /// scan_finish clears it on the UI thread.
        /// </summary>
        Thread scan_thread = null;
        /// <summary>
        /// Volatile so that the worker sees the UI thread's stop request at its next loop check.
        /// </summary>
        volatile bool scan_stop = false;
        /// <summary>
        /// Written by the worker and read in scan_finish, after the worker's final Invoke.
        /// </summary>
        bool scan_error = false;
        /// <summary>
        /// Last whole percent sent to the UI; reset to 0 before each run so the first report starts
        /// from 0.
        /// </summary>
        int scan_percent = 0;
        /// <summary>
        /// Restarted at each Start; timer1_Tick reads it every second to show elapsed time.
        /// </summary>
        Stopwatch scan_time = new Stopwatch();

        private IContainer components;
        private Label label_title;
        private RadioButton radioButton_quick;
        private RadioButton radioButton_full;
        private Button button_start;
        private Panel panel1;
        private Label label_state;
        private PictureBox pictureBox_progress;
        private Label label_notice;
        private Label label_scan;
        private Label label_time;
        private Label label_result;
        private System.Windows.Forms.Timer timer1;

        public DiagnosticForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Swaps the designer's point-sized fonts for Arial sized in pixels.
        /// </summary>
        private void DiagnosticForm_Shown(object sender, EventArgs e)
        {
            Font font14 = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            Font font18 = new Font("Arial", 18f, FontStyle.Bold, GraphicsUnit.Pixel);
            label_title.Font = font18;
            label_scan.Font = font18;
            radioButton_quick.Font = font14;
            radioButton_full.Font = font14;
            button_start.Font = font14;
            label_state.Font = font14;
            label_notice.Font = font14;
            label_time.Font = font14;
            label_result.Font = font14;
        }

        /// <summary>
        /// Called each time the page opens; data is null when no drive is selected, which leaves
        /// Start disabled.
        /// </summary>
        public void initial(DeviceData data)
        {
            this.data = data;
            label_title.Text = language.readString("DIAGNOSTICS SCAN");
            radioButton_quick.Text = language.readString("Quick scan");
            radioButton_full.Text = language.readString("Full scan");
            button_start.Text = language.readString("Start");
            button_start.Enabled = data != null;
            label_state.Text = "";
            label_notice.Text = "";
            // An empty bar drawn in style 2, the same style the Health page uses for a good state.
            pictureBox_progress.Image = library.drawBarLife(0, 2);
            label_scan.Text = language.readString("Scan Result :");
            label_time.Text = string.Format("{0} :", language.readString("Time"));
            label_result.Text = string.Format("{0} :", language.readString("Result"));
        }

        /// <summary>
        /// Start checks the drive's first letter and its free space, then scans on a thread. A
        /// click while a scan runs stops it; the thread then removes its files and ends the scan.
        /// </summary>
        private void button_start_Click(object sender, EventArgs e)
        {
            // A second click only raises the stop flag; the button stays disabled until
            // scan_finish enables it again.
            if (scan_thread != null)
            {
                scan_stop = true;
                button_start.Enabled = false;
                return;
            }

            // Clears the previous run's state and result labels before the checks below.
            initial(data);
            // name is "<iIndex> E: F:"; the scan uses the first letter.
            string[] letters = data.name.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Rejects a device with no partition, or a name that has no letter after the index.
            if (data.iPartition == 0 || letters.Length < 2)
            {
                label_state.Text = language.readString("No defined partiiton");
                return;
            }
            // The separator char makes "E:\" on Windows and the folder "E:/" under Mono.
            string folder = letters[1] + Path.DirectorySeparatorChar;
            if (!Directory.Exists(folder))
            {
                label_state.Text = language.readString("Need to Format this disk");
                return;
            }
            // The quotient is truncated to whole blocks and one block is kept back; for example,
            // 5,000,000,000 bytes free gives 4768 − 1 = 4767 blocks, and less than 2 MB free gives
            // fewer than one.
            long blocks = (long)(DeviceData.letter_free_space(letters[1]) / block_size) - 1;
            if (blocks < 1)
            {
                label_state.Text = language.readString("Not enough storage");
                return;
            }
            // For example, 4767 blocks become 476 in a quick scan; Max keeps at least one block
            // when 10 % rounds down to 0, as it does with 5 blocks.
            if (radioButton_quick.Checked)
                blocks = Math.Max(1, blocks * quick_percent / 100);

            change_state(true);
            scan_stop = false;
            scan_error = false;
            scan_percent = 0;
            radioButton_quick.Enabled = false;
            radioButton_full.Enabled = false;
            button_start.Text = language.readString("Stop");
            label_state.Text = string.Format("{0} 0%", language.readString("Inspecting"));
            label_notice.Text = language.readString("Please do not remove your device");
            scan_time.Restart();
            // A direct call shows 00:00:00 at once instead of after the first one-second tick.
            timer1_Tick(null, null);
            timer1.Start();
            scan_thread = new Thread(() => scan_work(folder, blocks));
            // A background thread does not keep the process alive when the application exits.
            scan_thread.IsBackground = true;
            scan_thread.Start();
        }

        /// <summary>
        /// Writes the blocks file by file, flushes each file to the disk, reads it back and
        /// compares every block. A mismatch, short read or I/O error marks the scan as an error.
        /// All files are deleted at the end, also after a stop.
        /// </summary>
        private void scan_work(string folder, long blocks)
        {
            // buffer holds the expected block and check holds the bytes read back; both are
            // exactly one block long.
            byte[] buffer = new byte[block_size];
            byte[] check = new byte[block_size];
            List<string> files = new List<string>();
            long done = 0;
            try
            {
                // One pass of this loop writes and then verifies one file; a stop is seen here and
                // inside both block loops.
                for (long first = 0; first < blocks && !scan_stop; first += file_blocks)
                {
                    // Files are numbered in order: diagnostic_0.tmp, diagnostic_1.tmp and so on,
                    // in the drive's root.
                    string file = Path.Combine(folder, string.Format("diagnostic_{0}.tmp", files.Count));
                    long count = Math.Min(file_blocks, blocks - first);
                    // Recorded before the file is created, so the cleanup below deletes it even
                    // when creating or writing it throws.
                    files.Add(file);
                    using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.None, block_size, FileOptions.WriteThrough))
                    {
                        for (long i = 0; i < count && !scan_stop; i++)
                        {
                            fill_block(buffer, first + i);
                            fs.Write(buffer, 0, block_size);
                            scan_progress(++done, blocks);
                        }
                        // Flush(true) pushes the data through the operating system's buffers to
                        // the disk before the read-back starts.
                        fs.Flush(true);
                    }
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None, block_size))
                    {
                        for (long i = 0; i < count && !scan_stop; i++)
                        {
                            // The expected block is rebuilt from its number rather than stored, so
                            // only one block of memory is needed.
                            fill_block(buffer, first + i);
                            // A bad block sets the error flag but does not end the scan; the
                            // remaining blocks are still checked.
                            if (fs.Read(check, 0, block_size) != block_size || !same_block(buffer, check))
                                scan_error = true;
                            scan_progress(++done, blocks);
                        }
                    }
                }
            }
            catch (IOException)
            {
                // An I/O failure leaves both loops, but control still reaches the deletion and
                // scan_finish below.
                scan_error = true;
            }
            foreach (string file in files)
                File.Delete(file);
            // Invoke waits until scan_finish has run on the UI thread.
            Invoke(new MethodInvoker(scan_finish));
        }

        /// <summary>
        /// The block number leads each block and the rest is a pattern shifted by it, so a block
        /// read back from the wrong place does not compare equal.
        /// </summary>
        private void fill_block(byte[] buffer, long block)
        {
            // For block 3, byte i holds (3 + i) modulo 256, so from index 8 on the bytes run 11,
            // 12, 13 and wrap from 255 to 0.
            for (int i = 0; i < buffer.Length; i++)
                buffer[i] = (byte)(block + i);
            // Overwrites the first 8 bytes with the block number in the machine's byte order.
            Array.Copy(BitConverter.GetBytes(block), buffer, 8);
        }

        /// <summary>
        /// Compares over the length of a; both callers pass arrays of block_size bytes.
        /// </summary>
        private bool same_block(byte[] a, byte[] b)
        {
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        /// <summary>
        /// Each block counts once written and once read, so done runs to 2 × blocks. The page is
        /// updated only when the whole percent changes.
        /// </summary>
        private void scan_progress(long done, long blocks)
        {
            // Multiplying before dividing keeps whole-percent accuracy; with 4767 blocks, done =
            // 95 gives 9500 / 9534 = 0 and done = 96 gives 1.
            int percent = (int)(done * 100 / (blocks * 2));
            if (percent != scan_percent)
            {
                scan_percent = percent;
                // percent is captured by the delegate, and Invoke blocks the worker until the
                // labels are updated.
                Invoke(new MethodInvoker(delegate
                {
                    label_state.Text = string.Format("{0} {1}%", language.readString("Inspecting"), percent);
                    pictureBox_progress.Image = library.drawBarLife(percent, 2);
                }));
            }
        }

        private void scan_finish()
        {
            timer1.Stop();
            // A final tick shows the total elapsed time, because the timer stops before its next
            // second.
            timer1_Tick(null, null);
            scan_thread = null;
            label_notice.Text = "";
            // A stopped scan reports Stop even when it had already found a bad block.
            if (scan_stop)
            {
                label_state.Text = "";
                label_result.Text = string.Format("{0} : {1}", language.readString("Result"), language.readString("Stop"));
            }
            else
            {
                label_state.Text = language.readString("Finished");
                label_result.Text = string.Format("{0} : {1}", language.readString("Result"), language.readString(scan_error ? "Error Block Found" : "Good"));
            }
            radioButton_quick.Enabled = true;
            radioButton_full.Enabled = true;
            button_start.Text = language.readString("Start");
            button_start.Enabled = true;
            // Runs last, after the controls have been restored.
            change_state(false);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            label_time.Text = string.Format("{0} : {1}", language.readString("Time"), scan_time.Elapsed.ToString(@"hh\:mm\:ss"));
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
        /// The panel holds the state label, the progress bar and the notice; timer1 is owned by
        /// components, so Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_title = new System.Windows.Forms.Label();
            this.radioButton_quick = new System.Windows.Forms.RadioButton();
            this.radioButton_full = new System.Windows.Forms.RadioButton();
            this.button_start = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_state = new System.Windows.Forms.Label();
            this.pictureBox_progress = new System.Windows.Forms.PictureBox();
            this.label_notice = new System.Windows.Forms.Label();
            this.label_scan = new System.Windows.Forms.Label();
            this.label_time = new System.Windows.Forms.Label();
            this.label_result = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_progress)).BeginInit();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.BackColor = System.Drawing.Color.Transparent;
            this.label_title.Location = new System.Drawing.Point(29, 25);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(170, 18);
            this.label_title.TabIndex = 0;
            this.label_title.Text = "DIAGNOSTICS SCAN";
            // 
            // radioButton_quick
            // 
            this.radioButton_quick.AutoSize = true;
            this.radioButton_quick.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_quick.Checked = true;
            this.radioButton_quick.Location = new System.Drawing.Point(33, 70);
            this.radioButton_quick.Name = "radioButton_quick";
            this.radioButton_quick.Size = new System.Drawing.Size(120, 22);
            this.radioButton_quick.TabIndex = 1;
            this.radioButton_quick.TabStop = true;
            this.radioButton_quick.Text = "Quick scan";
            this.radioButton_quick.UseVisualStyleBackColor = false;
            // 
            // radioButton_full
            // 
            this.radioButton_full.AutoSize = true;
            this.radioButton_full.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_full.Location = new System.Drawing.Point(180, 70);
            this.radioButton_full.Name = "radioButton_full";
            this.radioButton_full.Size = new System.Drawing.Size(105, 22);
            this.radioButton_full.TabIndex = 2;
            this.radioButton_full.Text = "Full scan";
            this.radioButton_full.UseVisualStyleBackColor = false;
            // 
            // button_start
            // 
            this.button_start.Location = new System.Drawing.Point(348, 64);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(100, 35);
            this.button_start.TabIndex = 3;
            this.button_start.Text = "Start";
            this.button_start.UseVisualStyleBackColor = true;
            this.button_start.Click += new System.EventHandler(this.button_start_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::BrinoMex.Properties.Resources.conversation2;
            this.panel1.Controls.Add(this.label_notice);
            this.panel1.Controls.Add(this.pictureBox_progress);
            this.panel1.Controls.Add(this.label_state);
            this.panel1.Location = new System.Drawing.Point(12, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 182);
            this.panel1.TabIndex = 4;
            // 
            // label_state
            // 
            this.label_state.BackColor = System.Drawing.Color.Transparent;
            this.label_state.Location = new System.Drawing.Point(30, 30);
            this.label_state.Name = "label_state";
            this.label_state.Size = new System.Drawing.Size(390, 18);
            this.label_state.TabIndex = 0;
            // 
            // pictureBox_progress
            // 
            this.pictureBox_progress.BackgroundImage = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_L;
            this.pictureBox_progress.Location = new System.Drawing.Point(30, 70);
            this.pictureBox_progress.Name = "pictureBox_progress";
            this.pictureBox_progress.Size = new System.Drawing.Size(391, 31);
            this.pictureBox_progress.TabIndex = 1;
            this.pictureBox_progress.TabStop = false;
            // 
            // label_notice
            // 
            this.label_notice.BackColor = System.Drawing.Color.Transparent;
            this.label_notice.Location = new System.Drawing.Point(30, 125);
            this.label_notice.Name = "label_notice";
            this.label_notice.Size = new System.Drawing.Size(390, 18);
            this.label_notice.TabIndex = 2;
            // 
            // label_scan
            // 
            this.label_scan.AutoSize = true;
            this.label_scan.BackColor = System.Drawing.Color.Transparent;
            this.label_scan.Location = new System.Drawing.Point(29, 320);
            this.label_scan.Name = "label_scan";
            this.label_scan.Size = new System.Drawing.Size(125, 18);
            this.label_scan.TabIndex = 5;
            this.label_scan.Text = "Scan Result :";
            // 
            // label_time
            // 
            this.label_time.BackColor = System.Drawing.Color.Transparent;
            this.label_time.Location = new System.Drawing.Point(29, 355);
            this.label_time.Name = "label_time";
            this.label_time.Size = new System.Drawing.Size(400, 18);
            this.label_time.TabIndex = 6;
            this.label_time.Text = "Time :";
            // 
            // label_result
            // 
            this.label_result.BackColor = System.Drawing.Color.Transparent;
            this.label_result.Location = new System.Drawing.Point(29, 385);
            this.label_result.Name = "label_result";
            this.label_result.Size = new System.Drawing.Size(400, 18);
            this.label_result.TabIndex = 7;
            this.label_result.Text = "Result :";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DiagnosticForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::BrinoMex.Properties.Resources.Conversation1;
            this.ClientSize = new System.Drawing.Size(479, 433);
            this.Controls.Add(this.label_result);
            this.Controls.Add(this.label_time);
            this.Controls.Add(this.label_scan);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button_start);
            this.Controls.Add(this.radioButton_full);
            this.Controls.Add(this.radioButton_quick);
            this.Controls.Add(this.label_title);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "DiagnosticForm";
            this.Text = "DiagnosticForm";
            this.Shown += new System.EventHandler(this.DiagnosticForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_progress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
