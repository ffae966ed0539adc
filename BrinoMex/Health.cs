/*
 * Shows a device's estimated remaining life as a coloured bar, a state word and a percentage, all
 * derived from AlertInfo.remain_life. initial draws the empty state and update_info fills it from
 * device data. Both rebuild their texts through the language passed in each time. The Smart button
 * only forwards to the smart_info callback.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrinoMex
{
    public class Health : Form
    {
        /// <summary>
        /// Must be set before initial or update_info, which draw the bar through it.
        /// </summary>
        public Library library;
        /// <summary>
        /// Invoked by the Smart button when assigned; a click does nothing while it is null.
        /// </summary>
        public display_smart smart_info;

        private IContainer components;
        private Panel panel1;
        private Label label_life;
        private Label label_state;
        private PictureBox pictureBox_life;
        private Label label_percent;
        private Button button_smart;

        public Health()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fonts are replaced here in pixel units, overriding the designer's point fonts.
        /// </summary>
        private void Health_Shown(object sender, EventArgs e)
        {
            Font font14 = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            Font font18 = new Font("Arial", 18f, FontStyle.Bold, GraphicsUnit.Pixel);
            label_life.Font = font18;
            label_state.Font = font18;
            label_percent.Font = font14;
        }

        /// <summary>
        /// Sets the empty state before any device data: the title and an empty bar, no figure.
        /// Calls library, so library must be assigned first.
        /// </summary>
        public void initial(Language language)
        {
            label_life.Text = language.readString("ESTIMATED LIFE REMAINING");
            label_state.Text = "";
            label_percent.Text = "";
            pictureBox_life.Image = library.drawBarLife(0, 2);
            button_smart.Text = language.readString("Smart");
        }

        /// <summary>
        /// Sets the title texts again on each call, so a change of language takes effect on the
        /// next update.
        /// </summary>
        public void update_info(DeviceData data, Language language)
        {
            label_life.Text = language.readString("ESTIMATED LIFE REMAINING");
            button_smart.Text = language.readString("Smart");

            // Remaining life as the alert check finds it.
            decimal remain = AlertInfo.remain_life(data);

            // Good from 50 %, the health limit that ALERT NOTIFY starts with (below it the alert
            // warns); Critical at 10 % or less; Warning in between.
            if (remain >= 50)
            {
                label_state.Text = language.readString("Good");
                // The last argument picks the bar's style: 2 for Good, 0 for Warning, 1 for
                // Critical.
                pictureBox_life.Image = library.drawBarLife(remain, 2);
            }
            else if (remain > 10)
            {
                label_state.Text = language.readString("Warning");
                pictureBox_life.Image = library.drawBarLife(remain, 0);
            }
            else
            {
                label_state.Text = language.readString("Critical");
                pictureBox_life.Image = library.drawBarLife(remain, 1);
            }

            // Same figure as the report's Percentage line, e.g. 90 shows "90.00 %".
            label_percent.Text = (remain / 100).ToString("P");
            // Right-aligns the figure under the bar's right edge. AutoSize sets the label width
            // from its text, so this must run after Text is assigned.
            label_percent.Location = new Point(pictureBox_life.Size.Width - label_percent.Size.Width + pictureBox_life.Location.X, label_percent.Location.Y);
        }

        private void button_smart_Click(object sender, EventArgs e)
        {
            if (smart_info != null)
            {
                smart_info();
            }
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
        /// label_percent is AutoSize, which update_info relies on to right-align the figure.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_percent = new System.Windows.Forms.Label();
            this.pictureBox_life = new System.Windows.Forms.PictureBox();
            this.label_state = new System.Windows.Forms.Label();
            this.label_life = new System.Windows.Forms.Label();
            this.button_smart = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_life)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::BrinoMex.Properties.Resources.conversation2;
            this.panel1.Controls.Add(this.label_percent);
            this.panel1.Controls.Add(this.pictureBox_life);
            this.panel1.Controls.Add(this.label_state);
            this.panel1.Controls.Add(this.label_life);
            this.panel1.Location = new System.Drawing.Point(12, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 182);
            this.panel1.TabIndex = 0;
            // 
            // label_percent
            // 
            this.label_percent.AutoSize = true;
            this.label_percent.BackColor = System.Drawing.Color.Transparent;
            this.label_percent.Location = new System.Drawing.Point(380, 130);
            this.label_percent.Name = "label_percent";
            this.label_percent.Size = new System.Drawing.Size(0, 18);
            this.label_percent.TabIndex = 3;
            // 
            // pictureBox_life
            // 
            this.pictureBox_life.BackgroundImage = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_L;
            this.pictureBox_life.Location = new System.Drawing.Point(30, 95);
            this.pictureBox_life.Name = "pictureBox_life";
            this.pictureBox_life.Size = new System.Drawing.Size(391, 31);
            this.pictureBox_life.TabIndex = 2;
            this.pictureBox_life.TabStop = false;
            // 
            // label_state
            // 
            this.label_state.AutoSize = true;
            this.label_state.BackColor = System.Drawing.Color.Transparent;
            this.label_state.Location = new System.Drawing.Point(30, 55);
            this.label_state.Name = "label_state";
            this.label_state.Size = new System.Drawing.Size(0, 18);
            this.label_state.TabIndex = 1;
            // 
            // label_life
            // 
            this.label_life.AutoSize = true;
            this.label_life.BackColor = System.Drawing.Color.Transparent;
            this.label_life.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_life.Location = new System.Drawing.Point(30, 14);
            this.label_life.Name = "label_life";
            this.label_life.Size = new System.Drawing.Size(330, 23);
            this.label_life.TabIndex = 0;
            this.label_life.Text = "ESTIMATED LIFE REMAINING";
            // 
            // button_smart
            // 
            this.button_smart.Location = new System.Drawing.Point(194, 392);
            this.button_smart.Margin = new System.Windows.Forms.Padding(2);
            this.button_smart.Name = "button_smart";
            this.button_smart.Size = new System.Drawing.Size(90, 30);
            this.button_smart.TabIndex = 1;
            this.button_smart.Text = "Smart";
            this.button_smart.UseVisualStyleBackColor = true;
            this.button_smart.Click += new System.EventHandler(this.button_smart_Click);
            // 
            // Health
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::BrinoMex.Properties.Resources.Conversation1;
            this.ClientSize = new System.Drawing.Size(479, 433);
            this.Controls.Add(this.button_smart);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "Health";
            this.Text = "Health";
            this.Shown += new System.EventHandler(this.Health_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_life)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
