namespace BrinoMex
{
    public partial class WaittingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // MainForm disposes the form without closing it, so the dots stop here.
            if (disposing)
                backgroundWorker1.CancelAsync();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.pictureBox_mseeage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mseeage)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // pictureBox_mseeage
            // 
            this.pictureBox_mseeage.Location = new System.Drawing.Point(14, 14);
            this.pictureBox_mseeage.Name = "pictureBox_mseeage";
            this.pictureBox_mseeage.Size = new System.Drawing.Size(471, 51);
            this.pictureBox_mseeage.TabIndex = 3;
            this.pictureBox_mseeage.TabStop = false;
            // 
            // WaittingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 81);
            this.Controls.Add(this.pictureBox_mseeage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WaittingForm";
            this.Text = "WaittingForm";
            this.Load += new System.EventHandler(this.WaittingForm_Load);
            this.Shown += new System.EventHandler(this.WaittingForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mseeage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.PictureBox pictureBox_mseeage;
    }
}
