/*
 * Measures a drive's throughput with four timed tests on a scratch file and shows each figure as
 * text and as a bar. initial resets the page for a drive; Start checks the partition and free
 * space, sizes the file, then hands the work to a background thread so the window stays
 * responsive. That thread runs measure for each test in order, because the sequential write
 * creates the file the other three open, and sends every new best figure back to the UI thread
 * through Invoke. change_state is called with true before the thread starts and with false in
 * speed_finish, after the file is deleted.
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
    public class SPeedForm : Form
    {
        /// <summary>
        /// library draws the bars in initial and show_figure, and language translates every label;
        /// both must be set before initial is called.
        /// </summary>
        public Library library;
        public Language language;
        /// <summary>
        /// The only calls are true in button_start_Click and false in speed_finish, so each run is
        /// bracketed by one such pair.
        /// </summary>
        public change_main_state change_state;
        /// <summary>
        /// Set by MainForm when a file named cdm is in the run folder: five passes instead of one,
        /// showing the best figure of each test.
        /// </summary>
        public bool cdm;

        /// <summary>
        /// Sequential tests move 1 MB per call; the file size is rounded down to a multiple of
        /// this, so the write loop ends exactly at size.
        /// </summary>
        private const int block_size = 1048576;
        /// <summary>
        /// Random tests move one 4 KB page at page-aligned offsets; size is a whole number of MB,
        /// so it always splits into whole pages, 256 per MB.
        /// </summary>
        private const int page_size = 4096;
        /// <summary>
        /// The test file is half the free space in whole MB, at most 8 MB; below 1 MB the drive
        /// has not enough storage.
        /// </summary>
        private const long file_max = 8 * 1048576L;
        // Bars are drawn against 1000 MB/s; faster figures fill the bar.
        private const double bar_scale = 1000;

        /// <summary>
        /// The drive last given to initial; button_start_Click reads it, and it is non-null
        /// whenever Start is enabled.
        /// </summary>
        DeviceData data = null;
        /// <summary>
        /// The index is the test number that measure switches on, and it matches the order of the
        /// three control arrays.
        /// </summary>
        string[] test_name = { "Sequential Write", "Sequential Read", "4K Random Write", "4K Random Read" };
        Label[] label_names;
        Label[] label_values;
        PictureBox[] pictureBox_bars;

        private IContainer components;
        private Label label_title;
        private Button button_start;
        private Panel panel1;
        private Label label_seq_write;
        private Label label_seq_read;
        private Label label_4k_write;
        private Label label_4k_read;
        private PictureBox pictureBox_seq_write;
        private PictureBox pictureBox_seq_read;
        private PictureBox pictureBox_4k_write;
        private PictureBox pictureBox_4k_read;
        private Label label_seq_write_value;
        private Label label_seq_read_value;
        private Label label_4k_write_value;
        private Label label_4k_read_value;
        private Label label_state;

        public SPeedForm()
        {
            // InitializeComponent must run first: the arrays below copy the control fields, which
            // stay null until it creates them.
            InitializeComponent();
            label_names = new Label[] { label_seq_write, label_seq_read, label_4k_write, label_4k_read };
            label_values = new Label[] { label_seq_write_value, label_seq_read_value, label_4k_write_value, label_4k_read_value };
            pictureBox_bars = new PictureBox[] { pictureBox_seq_write, pictureBox_seq_read, pictureBox_4k_write, pictureBox_4k_read };
        }

        private void SPeedForm_Shown(object sender, EventArgs e)
        {
            // Sizes are in pixels and replace the Verdana point font set in InitializeComponent;
            // one Font object is shared by every control that gets it.
            Font font14 = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            Font font18 = new Font("Arial", 18f, FontStyle.Bold, GraphicsUnit.Pixel);
            label_title.Font = font18;
            button_start.Font = font14;
            label_state.Font = font14;
            for (int i = 0; i < label_names.Length; i++)
            {
                label_names[i].Font = font14;
                label_values[i].Font = font14;
            }
        }

        /// <summary>
        /// Called each time the page opens; data is null when no drive is selected, which leaves
        /// Start disabled.
        /// </summary>
        public void initial(DeviceData data)
        {
            this.data = data;
            label_title.Text = language.readString("PERFORMANCE TEST");
            button_start.Text = language.readString("Start");
            button_start.Enabled = data != null;
            label_state.Text = "";
            for (int i = 0; i < label_names.Length; i++)
            {
                label_names[i].Text = language.readString(test_name[i]);
                label_values[i].Text = "";
                // Each bar is redrawn at 0, the same call that show_figure makes with a run's
                // percentage.
                pictureBox_bars[i].Image = library.drawBarS(0);
            }
        }

        private void button_start_Click(object sender, EventArgs e)
        {
            // Clears the figures and state text of the previous run before anything is measured;
            // data is the same object, so the drive does not change.
            initial(data);
            // name is "<iIndex> E: F:"; the test file goes on the first letter.
            string[] letters = data.name.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // letters[0] is the index, so fewer than two entries leaves no drive letter to hold
            // the file.
            if (data.iPartition == 0 || letters.Length < 2)
            {
                label_state.Text = language.readString("No defined partiiton");
                return;
            }
            // Example: 20 MB free gives half, 10 MB, capped to 8 MB; 3.5 MB free gives 1.75 MB,
            // rounded down to 1 MB; 1.5 MB free gives 0.75 MB, rounded down to 0 and refused
            // below.
            long size = Math.Min(file_max, (long)(DeviceData.letter_free_space(letters[1]) / 2)) / block_size * block_size;
            if (size < block_size)
            {
                label_state.Text = language.readString("Not enough storage");
                return;
            }
            // The separator char makes "E:\" on Windows and the folder "E:/" under Mono.
            string file = Path.Combine(letters[1] + Path.DirectorySeparatorChar, "performance.tmp");
            int passes = cdm ? 5 : 1;

            // The controls are locked before the thread starts, so a second click cannot begin
            // another run on the same file.
            change_state(true);
            button_start.Enabled = false;
            label_state.Text = language.readString("Please do not remove your device");
            Thread speed_thread = new Thread(() => speed_work(file, size, passes));
            // As a background thread it does not keep the process alive if the window closes
            // mid-test.
            speed_thread.IsBackground = true;
            speed_thread.Start();
        }

        /// <summary>
        /// Runs the four tests once per pass, in order, and shows a figure whenever it beats the
        /// best so far. The file is deleted at the end.
        /// </summary>
        private void speed_work(string file, long size, int passes)
        {
            byte[] buffer = new byte[block_size];
            // One random 1 MB buffer is filled once and reused by every test and pass; reads
            // overwrite it with the file's bytes, which are these same bytes.
            new Random().NextBytes(buffer);
            // Starts at zero, so the first figure of each test is always shown; in later passes a
            // figure is shown only when it is faster.
            double[] best = new double[test_name.Length];
            for (int pass = 0; pass < passes; pass++)
            {
                for (int test = 0; test < test_name.Length; test++)
                {
                    double speed = measure(test, file, size, buffer);
                    if (speed > best[test])
                    {
                        best[test] = speed;
                        // A per-iteration copy for the delegate to capture, because the for
                        // variable test is one variable shared by all iterations.
                        int index = test;
                        // Invoke runs show_figure on the UI thread, which owns the controls, and
                        // waits for it before the next test begins.
                        Invoke(new MethodInvoker(delegate { show_figure(index, speed); }));
                    }
                }
            }
            // Runs only after the last pass; within a run each pass's sequential write recreates
            // the file with FileMode.Create.
            File.Delete(file);
            Invoke(new MethodInvoker(speed_finish));
        }

        /// <summary>
        /// Returns MB/s for test 0 sequential write (1 MB blocks, which creates the file), 1
        /// sequential read, 2 4K random write and 3 4K random read. The 4K tests touch as many
        /// random 4 KB pages as the file holds, so every test moves size bytes. Writes go through
        /// to the disk and are flushed before the clock stops.
        /// </summary>
        private double measure(int test, string file, long size, byte[] buffer)
        {
            Random random = new Random();
            // For 8 MB: 8388608 / 4096 = 2048 pages, so each 4K test makes 2048 single-page moves.
            int pages = (int)(size / page_size);
            // The clock also covers opening and closing the file and, for writes, the final flush.
            Stopwatch watch = Stopwatch.StartNew();
            switch (test)
            {
                case 0:
                    // FileMode.Create truncates any earlier file, so every pass starts with a
                    // fresh write.
                    using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.None, block_size, FileOptions.WriteThrough))
                    {
                        for (long done = 0; done < size; done += block_size)
                            fs.Write(buffer, 0, block_size);
                        fs.Flush(true);
                    }
                    break;
                case 1:
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None, block_size))
                    {
                        // Read returns 0 only at end of file, so the loop reads the whole file of
                        // size bytes.
                        while (fs.Read(buffer, 0, block_size) > 0)
                        {
                        }
                    }
                    break;
                case 2:
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Write, FileShare.None, page_size, FileOptions.WriteThrough))
                    {
                        for (int i = 0; i < pages; i++)
                        {
                            // Next(pages) gives 0 to pages-1, so every offset lies inside the file
                            // and the writes never grow it; the product is computed in long.
                            fs.Position = (long)random.Next(pages) * page_size;
                            fs.Write(buffer, 0, page_size);
                        }
                        fs.Flush(true);
                    }
                    break;
                case 3:
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None, page_size))
                    {
                        for (int i = 0; i < pages; i++)
                        {
                            fs.Position = (long)random.Next(pages) * page_size;
                            fs.Read(buffer, 0, page_size);
                        }
                    }
                    break;
            }
            watch.Stop();
            // Example: 8 MB read in 0.04 s gives 8 / 0.04 = 200 MB/s.
            return size / 1048576.0 / watch.Elapsed.TotalSeconds;
        }

        private void show_figure(int test, double speed)
        {
            // One decimal place, e.g. 123.456 is shown as 123.5 MB/s.
            label_values[test].Text = string.Format("{0:0.0} MB/s", speed);
            // 200 MB/s gives 200 / 1000 * 100 = 20 percent; 1500 MB/s would give 150 and is capped
            // at 100.
            pictureBox_bars[test].Image = library.drawBarS((decimal)Math.Min(100, speed / bar_scale * 100));
        }

        /// <summary>
        /// Runs on the UI thread through Invoke after the file is deleted, ending the run begun in
        /// button_start_Click.
        /// </summary>
        private void speed_finish()
        {
            label_state.Text = language.readString("Finished");
            button_start.Enabled = true;
            change_state(false);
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
        /// Designer layout: positions, sizes, and the Click and Shown handlers; each bar row sits
        /// 40 pixels below the one before.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_title = new System.Windows.Forms.Label();
            this.button_start = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_seq_write = new System.Windows.Forms.Label();
            this.label_seq_read = new System.Windows.Forms.Label();
            this.label_4k_write = new System.Windows.Forms.Label();
            this.label_4k_read = new System.Windows.Forms.Label();
            this.pictureBox_seq_write = new System.Windows.Forms.PictureBox();
            this.pictureBox_seq_read = new System.Windows.Forms.PictureBox();
            this.pictureBox_4k_write = new System.Windows.Forms.PictureBox();
            this.pictureBox_4k_read = new System.Windows.Forms.PictureBox();
            this.label_seq_write_value = new System.Windows.Forms.Label();
            this.label_seq_read_value = new System.Windows.Forms.Label();
            this.label_4k_write_value = new System.Windows.Forms.Label();
            this.label_4k_read_value = new System.Windows.Forms.Label();
            this.label_state = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_seq_write)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_seq_read)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_4k_write)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_4k_read)).BeginInit();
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
            this.label_title.Text = "PERFORMANCE TEST";
            // 
            // button_start
            // 
            this.button_start.Location = new System.Drawing.Point(348, 64);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(100, 35);
            this.button_start.TabIndex = 1;
            this.button_start.Text = "Start";
            this.button_start.UseVisualStyleBackColor = true;
            this.button_start.Click += new System.EventHandler(this.button_start_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::BrinoMex.Properties.Resources.conversation2;
            this.panel1.Controls.Add(this.label_4k_read_value);
            this.panel1.Controls.Add(this.label_4k_write_value);
            this.panel1.Controls.Add(this.label_seq_read_value);
            this.panel1.Controls.Add(this.label_seq_write_value);
            this.panel1.Controls.Add(this.pictureBox_4k_read);
            this.panel1.Controls.Add(this.pictureBox_4k_write);
            this.panel1.Controls.Add(this.pictureBox_seq_read);
            this.panel1.Controls.Add(this.pictureBox_seq_write);
            this.panel1.Controls.Add(this.label_4k_read);
            this.panel1.Controls.Add(this.label_4k_write);
            this.panel1.Controls.Add(this.label_seq_read);
            this.panel1.Controls.Add(this.label_seq_write);
            this.panel1.Location = new System.Drawing.Point(12, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 182);
            this.panel1.TabIndex = 2;
            // 
            // label_seq_write
            // 
            this.label_seq_write.AutoSize = true;
            this.label_seq_write.BackColor = System.Drawing.Color.Transparent;
            this.label_seq_write.Location = new System.Drawing.Point(15, 20);
            this.label_seq_write.Name = "label_seq_write";
            this.label_seq_write.Size = new System.Drawing.Size(150, 18);
            this.label_seq_write.TabIndex = 0;
            this.label_seq_write.Text = "Sequential Write";
            // 
            // label_seq_read
            // 
            this.label_seq_read.AutoSize = true;
            this.label_seq_read.BackColor = System.Drawing.Color.Transparent;
            this.label_seq_read.Location = new System.Drawing.Point(15, 60);
            this.label_seq_read.Name = "label_seq_read";
            this.label_seq_read.Size = new System.Drawing.Size(150, 18);
            this.label_seq_read.TabIndex = 1;
            this.label_seq_read.Text = "Sequential Read";
            // 
            // label_4k_write
            // 
            this.label_4k_write.AutoSize = true;
            this.label_4k_write.BackColor = System.Drawing.Color.Transparent;
            this.label_4k_write.Location = new System.Drawing.Point(15, 100);
            this.label_4k_write.Name = "label_4k_write";
            this.label_4k_write.Size = new System.Drawing.Size(150, 18);
            this.label_4k_write.TabIndex = 2;
            this.label_4k_write.Text = "4K Random Write";
            // 
            // label_4k_read
            // 
            this.label_4k_read.AutoSize = true;
            this.label_4k_read.BackColor = System.Drawing.Color.Transparent;
            this.label_4k_read.Location = new System.Drawing.Point(15, 140);
            this.label_4k_read.Name = "label_4k_read";
            this.label_4k_read.Size = new System.Drawing.Size(150, 18);
            this.label_4k_read.TabIndex = 3;
            this.label_4k_read.Text = "4K Random Read";
            // 
            // pictureBox_seq_write
            // 
            this.pictureBox_seq_write.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_seq_write.BackgroundImage = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_s;
            this.pictureBox_seq_write.Location = new System.Drawing.Point(170, 15);
            this.pictureBox_seq_write.Name = "pictureBox_seq_write";
            this.pictureBox_seq_write.Size = new System.Drawing.Size(168, 29);
            this.pictureBox_seq_write.TabIndex = 4;
            this.pictureBox_seq_write.TabStop = false;
            // 
            // pictureBox_seq_read
            // 
            this.pictureBox_seq_read.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_seq_read.BackgroundImage = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_s;
            this.pictureBox_seq_read.Location = new System.Drawing.Point(170, 55);
            this.pictureBox_seq_read.Name = "pictureBox_seq_read";
            this.pictureBox_seq_read.Size = new System.Drawing.Size(168, 29);
            this.pictureBox_seq_read.TabIndex = 5;
            this.pictureBox_seq_read.TabStop = false;
            // 
            // pictureBox_4k_write
            // 
            this.pictureBox_4k_write.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_4k_write.BackgroundImage = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_s;
            this.pictureBox_4k_write.Location = new System.Drawing.Point(170, 95);
            this.pictureBox_4k_write.Name = "pictureBox_4k_write";
            this.pictureBox_4k_write.Size = new System.Drawing.Size(168, 29);
            this.pictureBox_4k_write.TabIndex = 6;
            this.pictureBox_4k_write.TabStop = false;
            // 
            // pictureBox_4k_read
            // 
            this.pictureBox_4k_read.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_4k_read.BackgroundImage = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_s;
            this.pictureBox_4k_read.Location = new System.Drawing.Point(170, 135);
            this.pictureBox_4k_read.Name = "pictureBox_4k_read";
            this.pictureBox_4k_read.Size = new System.Drawing.Size(168, 29);
            this.pictureBox_4k_read.TabIndex = 7;
            this.pictureBox_4k_read.TabStop = false;
            // 
            // label_seq_write_value
            // 
            this.label_seq_write_value.BackColor = System.Drawing.Color.Transparent;
            this.label_seq_write_value.Location = new System.Drawing.Point(345, 20);
            this.label_seq_write_value.Name = "label_seq_write_value";
            this.label_seq_write_value.Size = new System.Drawing.Size(100, 18);
            this.label_seq_write_value.TabIndex = 8;
            // 
            // label_seq_read_value
            // 
            this.label_seq_read_value.BackColor = System.Drawing.Color.Transparent;
            this.label_seq_read_value.Location = new System.Drawing.Point(345, 60);
            this.label_seq_read_value.Name = "label_seq_read_value";
            this.label_seq_read_value.Size = new System.Drawing.Size(100, 18);
            this.label_seq_read_value.TabIndex = 9;
            // 
            // label_4k_write_value
            // 
            this.label_4k_write_value.BackColor = System.Drawing.Color.Transparent;
            this.label_4k_write_value.Location = new System.Drawing.Point(345, 100);
            this.label_4k_write_value.Name = "label_4k_write_value";
            this.label_4k_write_value.Size = new System.Drawing.Size(100, 18);
            this.label_4k_write_value.TabIndex = 10;
            // 
            // label_4k_read_value
            // 
            this.label_4k_read_value.BackColor = System.Drawing.Color.Transparent;
            this.label_4k_read_value.Location = new System.Drawing.Point(345, 140);
            this.label_4k_read_value.Name = "label_4k_read_value";
            this.label_4k_read_value.Size = new System.Drawing.Size(100, 18);
            this.label_4k_read_value.TabIndex = 11;
            // 
            // label_state
            // 
            this.label_state.BackColor = System.Drawing.Color.Transparent;
            this.label_state.Location = new System.Drawing.Point(29, 320);
            this.label_state.Name = "label_state";
            this.label_state.Size = new System.Drawing.Size(400, 18);
            this.label_state.TabIndex = 3;
            // 
            // SPeedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::BrinoMex.Properties.Resources.Conversation1;
            this.ClientSize = new System.Drawing.Size(479, 433);
            this.Controls.Add(this.label_state);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button_start);
            this.Controls.Add(this.label_title);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "SPeedForm";
            this.Text = "SPeedForm";
            this.Shown += new System.EventHandler(this.SPeedForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_seq_write)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_seq_read)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_4k_write)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_4k_read)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
