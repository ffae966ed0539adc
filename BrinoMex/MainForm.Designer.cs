namespace BrinoMex
{
	partial class MainForm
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
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pictureBox_Close = new System.Windows.Forms.PictureBox();
            this.pictureBox_Info = new System.Windows.Forms.PictureBox();
            this.label_version = new System.Windows.Forms.Label();
            this.pictureBox_display = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon_active = new System.Windows.Forms.NotifyIcon(this.components);
            this.pictureBox_hide = new System.Windows.Forms.PictureBox();
            this.pictureBox_refresh = new System.Windows.Forms.PictureBox();
            this.vScrollBar_alert = new System.Windows.Forms.VScrollBar();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox_alert = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Info)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_display)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_hide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_refresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_alert)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_Close
            // 
            this.pictureBox_Close.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Close.Image = global::BrinoMex.Properties.Resources.Close_button;
            this.pictureBox_Close.InitialImage = null;
            this.pictureBox_Close.Location = new System.Drawing.Point(760, 10);
            this.pictureBox_Close.Name = "pictureBox_Close";
            this.pictureBox_Close.Size = new System.Drawing.Size(25, 24);
            this.pictureBox_Close.TabIndex = 0;
            this.pictureBox_Close.TabStop = false;
            this.pictureBox_Close.Click += new System.EventHandler(this.pictureBox_Close_Click);
            this.pictureBox_Close.MouseEnter += new System.EventHandler(this.pictureBox_Close_MouseEnter);
            this.pictureBox_Close.MouseLeave += new System.EventHandler(this.pictureBox_Close_MouseLeave);
            // 
            // pictureBox_Info
            // 
            this.pictureBox_Info.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Info.Image = global::BrinoMex.Properties.Resources.info_button;
            this.pictureBox_Info.InitialImage = null;
            this.pictureBox_Info.Location = new System.Drawing.Point(690, 10);
            this.pictureBox_Info.Name = "pictureBox_Info";
            this.pictureBox_Info.Size = new System.Drawing.Size(25, 24);
            this.pictureBox_Info.TabIndex = 1;
            this.pictureBox_Info.TabStop = false;
            this.pictureBox_Info.Click += new System.EventHandler(this.pictureBox_Info_Click);
            this.pictureBox_Info.MouseEnter += new System.EventHandler(this.pictureBox_Info_MouseEnter);
            this.pictureBox_Info.MouseLeave += new System.EventHandler(this.pictureBox_Info_MouseLeave);
            // 
            // label_version
            // 
            this.label_version.AutoSize = true;
            this.label_version.BackColor = System.Drawing.Color.Transparent;
            this.label_version.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label_version.Location = new System.Drawing.Point(330, 71);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(19, 18);
            this.label_version.TabIndex = 3;
            this.label_version.Text = "V";
            // 
            // pictureBox_display
            // 
            this.pictureBox_display.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_display.BackgroundImage = global::BrinoMex.Properties.Resources.Conversation;
            this.pictureBox_display.Location = new System.Drawing.Point(296, 138);
            this.pictureBox_display.Name = "pictureBox_display";
            this.pictureBox_display.Size = new System.Drawing.Size(489, 443);
            this.pictureBox_display.TabIndex = 4;
            this.pictureBox_display.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // notifyIcon_active
            // 
            this.notifyIcon_active.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon_active.Icon")));
            this.notifyIcon_active.Text = "JALVAVEL Toolbox";
            this.notifyIcon_active.Visible = true;
            this.notifyIcon_active.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_active_MouseClick);
            // 
            // pictureBox_hide
            // 
            this.pictureBox_hide.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_hide.Image = global::BrinoMex.Properties.Resources.Hide_button;
            this.pictureBox_hide.InitialImage = null;
            this.pictureBox_hide.Location = new System.Drawing.Point(725, 10);
            this.pictureBox_hide.Name = "pictureBox_hide";
            this.pictureBox_hide.Size = new System.Drawing.Size(25, 24);
            this.pictureBox_hide.TabIndex = 5;
            this.pictureBox_hide.TabStop = false;
            this.pictureBox_hide.Click += new System.EventHandler(this.pictureBox_hide_Click);
            this.pictureBox_hide.MouseEnter += new System.EventHandler(this.pictureBox_hide_MouseEnter);
            this.pictureBox_hide.MouseLeave += new System.EventHandler(this.pictureBox_hide_MouseLeave);
            // 
            // pictureBox_refresh
            // 
            this.pictureBox_refresh.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_refresh.BackgroundImage = global::BrinoMex.Properties.Resources.SP_SSD_Scan;
            this.pictureBox_refresh.InitialImage = null;
            this.pictureBox_refresh.Location = new System.Drawing.Point(268, 145);
            this.pictureBox_refresh.Name = "pictureBox_refresh";
            this.pictureBox_refresh.Size = new System.Drawing.Size(25, 25);
            this.pictureBox_refresh.TabIndex = 6;
            this.pictureBox_refresh.TabStop = false;
            this.pictureBox_refresh.Click += new System.EventHandler(this.pictureBox_refresh_Click);
            this.pictureBox_refresh.MouseEnter += new System.EventHandler(this.pictureBox_refresh_MouseEnter);
            this.pictureBox_refresh.MouseLeave += new System.EventHandler(this.pictureBox_refresh_MouseLeave);
            // 
            // vScrollBar_alert
            // 
            this.vScrollBar_alert.Location = new System.Drawing.Point(760, 145);
            this.vScrollBar_alert.Name = "vScrollBar_alert";
            this.vScrollBar_alert.Size = new System.Drawing.Size(17, 419);
            this.vScrollBar_alert.SmallChange = 10;
            this.vScrollBar_alert.TabIndex = 7;
            this.vScrollBar_alert.Visible = false;
            this.vScrollBar_alert.ValueChanged += new System.EventHandler(this.vScrollBar_alert_ValueChanged);
            // 
            // timer2
            // 
            this.timer2.Interval = 60000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // pictureBox_alert
            // 
            this.pictureBox_alert.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_alert.BackgroundImage = global::BrinoMex.Properties.Resources.Alert_gray;
            this.pictureBox_alert.Location = new System.Drawing.Point(760, 87);
            this.pictureBox_alert.Name = "pictureBox_alert";
            this.pictureBox_alert.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_alert.TabIndex = 8;
            this.pictureBox_alert.TabStop = false;
            this.pictureBox_alert.MouseEnter += new System.EventHandler(this.pictureBox_alert_MouseEnter);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::BrinoMex.Properties.Resources.Background;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.pictureBox_alert);
            this.Controls.Add(this.vScrollBar_alert);
            this.Controls.Add(this.pictureBox_refresh);
            this.Controls.Add(this.pictureBox_hide);
            this.Controls.Add(this.pictureBox_display);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.pictureBox_Info);
            this.Controls.Add(this.pictureBox_Close);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JALVAVEL Toolbox";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Info)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_display)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_hide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_refresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_alert)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox pictureBox_Close;
		private System.Windows.Forms.PictureBox pictureBox_Info;
        private System.Windows.Forms.Label label_version;
		private System.Windows.Forms.PictureBox pictureBox_display;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.NotifyIcon notifyIcon_active;
        private System.Windows.Forms.PictureBox pictureBox_hide;
        private System.Windows.Forms.PictureBox pictureBox_refresh;
        private System.Windows.Forms.VScrollBar vScrollBar_alert;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.PictureBox pictureBox_alert;
	}
}
