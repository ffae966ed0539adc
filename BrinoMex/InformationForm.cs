/*
 * An about box that fills its two labels with the application's product name and version when it
 * loads, sets pixel-sized fonts once it is shown, and closes from a picture-box button that swaps
 * its image on hover.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrinoMex
{
    /// <summary>
    /// The about box: the program's name and version, closed by its close button.
    /// </summary>
    public class InformationForm : Form
    {
        public Language languag;

        private IContainer components;
        private Label label_name;
        private Label label_version;
        private PictureBox pictureBox_Close;

        public InformationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The values come from the application's assembly information, and the version is prefixed
        /// with "V".
        /// </summary>
        private void InformationForm_Load(object sender, EventArgs e)
        {
            label_name.Text = Application.ProductName;
            label_version.Text = "V" + Application.ProductVersion;
        }

        private void InformationForm_Shown(object sender, EventArgs e)
        {
            label_name.Font = new Font("Arial", 18f, FontStyle.Bold, GraphicsUnit.Pixel);
            label_version.Font = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        private void pictureBox_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the hover image while the pointer is over the close button.
        /// </summary>
        private void pictureBox_Close_MouseEnter(object sender, EventArgs e)
        {
            pictureBox_Close.Image = Properties.Resources.close_button1;
        }

        /// <summary>
        /// Restores the normal image, the same one the designer sets.
        /// </summary>
        private void pictureBox_Close_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_Close.Image = Properties.Resources.Close_button;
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
            this.label_name = new System.Windows.Forms.Label();
            this.label_version = new System.Windows.Forms.Label();
            this.pictureBox_Close = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Close)).BeginInit();
            this.SuspendLayout();
            // 
            // label_name
            // 
            this.label_name.BackColor = System.Drawing.Color.Transparent;
            this.label_name.Location = new System.Drawing.Point(0, 55);
            this.label_name.Name = "label_name";
            this.label_name.Size = new System.Drawing.Size(452, 30);
            this.label_name.TabIndex = 0;
            this.label_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_version
            // 
            this.label_version.BackColor = System.Drawing.Color.Transparent;
            this.label_version.Location = new System.Drawing.Point(0, 95);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(452, 24);
            this.label_version.TabIndex = 1;
            this.label_version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox_Close
            // 
            this.pictureBox_Close.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Close.Image = global::BrinoMex.Properties.Resources.Close_button;
            this.pictureBox_Close.Location = new System.Drawing.Point(417, 10);
            this.pictureBox_Close.Name = "pictureBox_Close";
            this.pictureBox_Close.Size = new System.Drawing.Size(25, 24);
            this.pictureBox_Close.TabIndex = 2;
            this.pictureBox_Close.TabStop = false;
            this.pictureBox_Close.Click += new System.EventHandler(this.pictureBox_Close_Click);
            this.pictureBox_Close.MouseEnter += new System.EventHandler(this.pictureBox_Close_MouseEnter);
            this.pictureBox_Close.MouseLeave += new System.EventHandler(this.pictureBox_Close_MouseLeave);
            // 
            // InformationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::BrinoMex.Properties.Resources.conversation2;
            this.ClientSize = new System.Drawing.Size(452, 182);
            this.Controls.Add(this.pictureBox_Close);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.label_name);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "InformationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InformationForm";
            this.Load += new System.EventHandler(this.InformationForm_Load);
            this.Shown += new System.EventHandler(this.InformationForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Close)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
