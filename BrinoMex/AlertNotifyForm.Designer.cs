namespace BrinoMex
{
    partial class AlertNotifyForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label_model = new System.Windows.Forms.Label();
            this.label_SN = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox_temperature = new System.Windows.Forms.CheckBox();
            this.panel_temperature = new System.Windows.Forms.Panel();
            this.label_below = new System.Windows.Forms.Label();
            this.textBox_below = new System.Windows.Forms.TextBox();
            this.textBox_above = new System.Windows.Forms.TextBox();
            this.label_above = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBox_erase = new System.Windows.Forms.CheckBox();
            this.panel_erase = new System.Windows.Forms.Panel();
            this.label_count = new System.Windows.Forms.Label();
            this.textBox_erase = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkBox_health = new System.Windows.Forms.CheckBox();
            this.panel_health = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.nud_health = new System.Windows.Forms.NumericUpDown();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel_capacity = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_capacity = new System.Windows.Forms.TextBox();
            this.checkBox_capacity = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel_mail = new System.Windows.Forms.Panel();
            this.button_send = new System.Windows.Forms.Button();
            this.textBox_host = new System.Windows.Forms.TextBox();
            this.label_password = new System.Windows.Forms.Label();
            this.label_host = new System.Windows.Forms.Label();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.textBox_from = new System.Windows.Forms.TextBox();
            this.label_id = new System.Windows.Forms.Label();
            this.textBox_to = new System.Windows.Forms.TextBox();
            this.textBox_id = new System.Windows.Forms.TextBox();
            this.label_from = new System.Windows.Forms.Label();
            this.checkBox_ssl = new System.Windows.Forms.CheckBox();
            this.label_to = new System.Windows.Forms.Label();
            this.label_port = new System.Windows.Forms.Label();
            this.textBox_port = new System.Windows.Forms.TextBox();
            this.checkBox_mail = new System.Windows.Forms.CheckBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.checkBox_smart = new System.Windows.Forms.CheckBox();
            this.checkBox_log = new System.Windows.Forms.CheckBox();
            this.button_save = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.textBox_refresh = new System.Windows.Forms.TextBox();
            this.label_refresh = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel_temperature.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel_erase.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel_health.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_health)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel_capacity.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel_mail.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_model
            // 
            this.label_model.AutoSize = true;
            this.label_model.BackColor = System.Drawing.Color.Transparent;
            this.label_model.Location = new System.Drawing.Point(10, 10);
            this.label_model.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_model.Name = "label_model";
            this.label_model.Size = new System.Drawing.Size(69, 18);
            this.label_model.TabIndex = 1;
            this.label_model.Text = "Model :";
            // 
            // label_SN
            // 
            this.label_SN.AutoSize = true;
            this.label_SN.BackColor = System.Drawing.Color.Transparent;
            this.label_SN.Location = new System.Drawing.Point(10, 35);
            this.label_SN.Name = "label_SN";
            this.label_SN.Size = new System.Drawing.Size(136, 18);
            this.label_SN.TabIndex = 2;
            this.label_SN.Text = "Serial Number :";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.checkBox_temperature);
            this.panel1.Controls.Add(this.panel_temperature);
            this.panel1.Location = new System.Drawing.Point(13, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(435, 80);
            this.panel1.TabIndex = 3;
            // 
            // checkBox_temperature
            // 
            this.checkBox_temperature.AutoSize = true;
            this.checkBox_temperature.Location = new System.Drawing.Point(14, 10);
            this.checkBox_temperature.Name = "checkBox_temperature";
            this.checkBox_temperature.Size = new System.Drawing.Size(173, 22);
            this.checkBox_temperature.TabIndex = 0;
            this.checkBox_temperature.Text = "Temperature ( ℃)";
            this.checkBox_temperature.UseVisualStyleBackColor = true;
            this.checkBox_temperature.CheckedChanged += new System.EventHandler(this.checkBox_temperature_CheckedChanged);
            // 
            // panel_temperature
            // 
            this.panel_temperature.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel_temperature.Controls.Add(this.label_below);
            this.panel_temperature.Controls.Add(this.textBox_below);
            this.panel_temperature.Controls.Add(this.textBox_above);
            this.panel_temperature.Controls.Add(this.label_above);
            this.panel_temperature.Enabled = false;
            this.panel_temperature.Location = new System.Drawing.Point(30, 30);
            this.panel_temperature.Name = "panel_temperature";
            this.panel_temperature.Size = new System.Drawing.Size(380, 40);
            this.panel_temperature.TabIndex = 14;
            // 
            // label_below
            // 
            this.label_below.AutoSize = true;
            this.label_below.Location = new System.Drawing.Point(231, 11);
            this.label_below.Name = "label_below";
            this.label_below.Size = new System.Drawing.Size(57, 18);
            this.label_below.TabIndex = 3;
            this.label_below.Text = "Below";
            // 
            // textBox_below
            // 
            this.textBox_below.Location = new System.Drawing.Point(294, 8);
            this.textBox_below.Name = "textBox_below";
            this.textBox_below.Size = new System.Drawing.Size(74, 27);
            this.textBox_below.TabIndex = 11;
            this.textBox_below.Text = "10";
            this.textBox_below.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_below.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_below_KeyPress);
            // 
            // textBox_above
            // 
            this.textBox_above.Location = new System.Drawing.Point(67, 8);
            this.textBox_above.Name = "textBox_above";
            this.textBox_above.Size = new System.Drawing.Size(74, 27);
            this.textBox_above.TabIndex = 10;
            this.textBox_above.Text = "70";
            this.textBox_above.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_above.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_above_KeyPress);
            // 
            // label_above
            // 
            this.label_above.AutoSize = true;
            this.label_above.Location = new System.Drawing.Point(3, 11);
            this.label_above.Name = "label_above";
            this.label_above.Size = new System.Drawing.Size(58, 18);
            this.label_above.TabIndex = 1;
            this.label_above.Text = "Above";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.checkBox_erase);
            this.panel2.Controls.Add(this.panel_erase);
            this.panel2.Location = new System.Drawing.Point(13, 155);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(210, 80);
            this.panel2.TabIndex = 4;
            // 
            // checkBox_erase
            // 
            this.checkBox_erase.AutoSize = true;
            this.checkBox_erase.Location = new System.Drawing.Point(14, 10);
            this.checkBox_erase.Name = "checkBox_erase";
            this.checkBox_erase.Size = new System.Drawing.Size(172, 22);
            this.checkBox_erase.TabIndex = 1;
            this.checkBox_erase.Text = "AVG. Erase Count";
            this.checkBox_erase.UseVisualStyleBackColor = true;
            this.checkBox_erase.CheckedChanged += new System.EventHandler(this.checkBox_erase_CheckedChanged);
            // 
            // panel_erase
            // 
            this.panel_erase.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel_erase.Controls.Add(this.label_count);
            this.panel_erase.Controls.Add(this.textBox_erase);
            this.panel_erase.Enabled = false;
            this.panel_erase.Location = new System.Drawing.Point(30, 30);
            this.panel_erase.Name = "panel_erase";
            this.panel_erase.Size = new System.Drawing.Size(157, 40);
            this.panel_erase.TabIndex = 15;
            // 
            // label_count
            // 
            this.label_count.AutoSize = true;
            this.label_count.Location = new System.Drawing.Point(83, 11);
            this.label_count.Name = "label_count";
            this.label_count.Size = new System.Drawing.Size(56, 18);
            this.label_count.TabIndex = 4;
            this.label_count.Text = "Count";
            // 
            // textBox_erase
            // 
            this.textBox_erase.Location = new System.Drawing.Point(3, 8);
            this.textBox_erase.Name = "textBox_erase";
            this.textBox_erase.Size = new System.Drawing.Size(74, 27);
            this.textBox_erase.TabIndex = 11;
            this.textBox_erase.Text = "100";
            this.textBox_erase.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_erase.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_erase_KeyPress);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.checkBox_health);
            this.panel3.Controls.Add(this.panel_health);
            this.panel3.Location = new System.Drawing.Point(238, 155);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(210, 80);
            this.panel3.TabIndex = 5;
            // 
            // checkBox_health
            // 
            this.checkBox_health.AutoSize = true;
            this.checkBox_health.Location = new System.Drawing.Point(14, 10);
            this.checkBox_health.Name = "checkBox_health";
            this.checkBox_health.Size = new System.Drawing.Size(81, 22);
            this.checkBox_health.TabIndex = 1;
            this.checkBox_health.Text = "Health";
            this.checkBox_health.UseVisualStyleBackColor = true;
            this.checkBox_health.CheckedChanged += new System.EventHandler(this.checkBox_health_CheckedChanged);
            // 
            // panel_health
            // 
            this.panel_health.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel_health.Controls.Add(this.label5);
            this.panel_health.Controls.Add(this.nud_health);
            this.panel_health.Enabled = false;
            this.panel_health.Location = new System.Drawing.Point(29, 30);
            this.panel_health.Name = "panel_health";
            this.panel_health.Size = new System.Drawing.Size(156, 40);
            this.panel_health.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(83, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 18);
            this.label5.TabIndex = 5;
            this.label5.Text = "%";
            // 
            // nud_health
            // 
            this.nud_health.Location = new System.Drawing.Point(3, 8);
            this.nud_health.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.nud_health.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nud_health.Name = "nud_health";
            this.nud_health.Size = new System.Drawing.Size(74, 27);
            this.nud_health.TabIndex = 4;
            this.nud_health.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_health.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.panel_capacity);
            this.panel4.Controls.Add(this.checkBox_capacity);
            this.panel4.Location = new System.Drawing.Point(13, 245);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(210, 80);
            this.panel4.TabIndex = 6;
            // 
            // panel_capacity
            // 
            this.panel_capacity.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel_capacity.Controls.Add(this.label4);
            this.panel_capacity.Controls.Add(this.textBox_capacity);
            this.panel_capacity.Enabled = false;
            this.panel_capacity.Location = new System.Drawing.Point(30, 30);
            this.panel_capacity.Name = "panel_capacity";
            this.panel_capacity.Size = new System.Drawing.Size(150, 40);
            this.panel_capacity.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(83, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 18);
            this.label4.TabIndex = 5;
            this.label4.Text = "GB";
            // 
            // textBox_capacity
            // 
            this.textBox_capacity.Location = new System.Drawing.Point(3, 8);
            this.textBox_capacity.Name = "textBox_capacity";
            this.textBox_capacity.Size = new System.Drawing.Size(74, 27);
            this.textBox_capacity.TabIndex = 12;
            this.textBox_capacity.Text = "100";
            this.textBox_capacity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_capacity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_capacity_KeyPress);
            // 
            // checkBox_capacity
            // 
            this.checkBox_capacity.AutoSize = true;
            this.checkBox_capacity.Location = new System.Drawing.Point(14, 10);
            this.checkBox_capacity.Name = "checkBox_capacity";
            this.checkBox_capacity.Size = new System.Drawing.Size(97, 22);
            this.checkBox_capacity.TabIndex = 1;
            this.checkBox_capacity.Text = "Capacity";
            this.checkBox_capacity.UseVisualStyleBackColor = true;
            this.checkBox_capacity.CheckedChanged += new System.EventHandler(this.checkBox_capacity_CheckedChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.panel_mail);
            this.panel5.Controls.Add(this.checkBox_mail);
            this.panel5.Location = new System.Drawing.Point(13, 335);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(435, 290);
            this.panel5.TabIndex = 7;
            // 
            // panel_mail
            // 
            this.panel_mail.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panel_mail.Controls.Add(this.button_send);
            this.panel_mail.Controls.Add(this.textBox_host);
            this.panel_mail.Controls.Add(this.label_password);
            this.panel_mail.Controls.Add(this.label_host);
            this.panel_mail.Controls.Add(this.textBox_password);
            this.panel_mail.Controls.Add(this.textBox_from);
            this.panel_mail.Controls.Add(this.label_id);
            this.panel_mail.Controls.Add(this.textBox_to);
            this.panel_mail.Controls.Add(this.textBox_id);
            this.panel_mail.Controls.Add(this.label_from);
            this.panel_mail.Controls.Add(this.checkBox_ssl);
            this.panel_mail.Controls.Add(this.label_to);
            this.panel_mail.Controls.Add(this.label_port);
            this.panel_mail.Controls.Add(this.textBox_port);
            this.panel_mail.Enabled = false;
            this.panel_mail.Location = new System.Drawing.Point(14, 30);
            this.panel_mail.Name = "panel_mail";
            this.panel_mail.Size = new System.Drawing.Size(409, 255);
            this.panel_mail.TabIndex = 14;
            // 
            // button_send
            // 
            this.button_send.Location = new System.Drawing.Point(283, 210);
            this.button_send.Name = "button_send";
            this.button_send.Size = new System.Drawing.Size(113, 35);
            this.button_send.TabIndex = 16;
            this.button_send.Text = "Test Mail";
            this.button_send.UseVisualStyleBackColor = true;
            this.button_send.Click += new System.EventHandler(this.button_send_Click);
            // 
            // textBox_host
            // 
            this.textBox_host.Location = new System.Drawing.Point(109, 12);
            this.textBox_host.Name = "textBox_host";
            this.textBox_host.Size = new System.Drawing.Size(287, 27);
            this.textBox_host.TabIndex = 4;
            // 
            // label_password
            // 
            this.label_password.AutoSize = true;
            this.label_password.Location = new System.Drawing.Point(18, 180);
            this.label_password.Name = "label_password";
            this.label_password.Size = new System.Drawing.Size(85, 18);
            this.label_password.TabIndex = 15;
            this.label_password.Text = "Password";
            // 
            // label_host
            // 
            this.label_host.AutoSize = true;
            this.label_host.Location = new System.Drawing.Point(18, 15);
            this.label_host.Name = "label_host";
            this.label_host.Size = new System.Drawing.Size(46, 18);
            this.label_host.TabIndex = 3;
            this.label_host.Text = "Host";
            // 
            // textBox_password
            // 
            this.textBox_password.Location = new System.Drawing.Point(109, 177);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.Size = new System.Drawing.Size(287, 27);
            this.textBox_password.TabIndex = 14;
            // 
            // textBox_from
            // 
            this.textBox_from.Location = new System.Drawing.Point(109, 45);
            this.textBox_from.Name = "textBox_from";
            this.textBox_from.Size = new System.Drawing.Size(287, 27);
            this.textBox_from.TabIndex = 6;
            // 
            // label_id
            // 
            this.label_id.AutoSize = true;
            this.label_id.Location = new System.Drawing.Point(19, 147);
            this.label_id.Name = "label_id";
            this.label_id.Size = new System.Drawing.Size(27, 18);
            this.label_id.TabIndex = 13;
            this.label_id.Text = "ID";
            // 
            // textBox_to
            // 
            this.textBox_to.Location = new System.Drawing.Point(109, 78);
            this.textBox_to.Name = "textBox_to";
            this.textBox_to.Size = new System.Drawing.Size(287, 27);
            this.textBox_to.TabIndex = 7;
            // 
            // textBox_id
            // 
            this.textBox_id.Location = new System.Drawing.Point(109, 144);
            this.textBox_id.Name = "textBox_id";
            this.textBox_id.Size = new System.Drawing.Size(287, 27);
            this.textBox_id.TabIndex = 12;
            // 
            // label_from
            // 
            this.label_from.AutoSize = true;
            this.label_from.Location = new System.Drawing.Point(18, 48);
            this.label_from.Name = "label_from";
            this.label_from.Size = new System.Drawing.Size(48, 18);
            this.label_from.TabIndex = 5;
            this.label_from.Text = "From";
            // 
            // checkBox_ssl
            // 
            this.checkBox_ssl.AutoSize = true;
            this.checkBox_ssl.Location = new System.Drawing.Point(226, 113);
            this.checkBox_ssl.Name = "checkBox_ssl";
            this.checkBox_ssl.Size = new System.Drawing.Size(116, 22);
            this.checkBox_ssl.TabIndex = 11;
            this.checkBox_ssl.Text = "SMTPS/SSL";
            this.checkBox_ssl.UseVisualStyleBackColor = true;
            // 
            // label_to
            // 
            this.label_to.AutoSize = true;
            this.label_to.Location = new System.Drawing.Point(18, 81);
            this.label_to.Name = "label_to";
            this.label_to.Size = new System.Drawing.Size(28, 18);
            this.label_to.TabIndex = 8;
            this.label_to.Text = "To";
            // 
            // label_port
            // 
            this.label_port.AutoSize = true;
            this.label_port.Location = new System.Drawing.Point(18, 114);
            this.label_port.Name = "label_port";
            this.label_port.Size = new System.Drawing.Size(41, 18);
            this.label_port.TabIndex = 10;
            this.label_port.Text = "Port";
            // 
            // textBox_port
            // 
            this.textBox_port.Location = new System.Drawing.Point(109, 111);
            this.textBox_port.Name = "textBox_port";
            this.textBox_port.Size = new System.Drawing.Size(94, 27);
            this.textBox_port.TabIndex = 9;
            this.textBox_port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_port_KeyPress);
            // 
            // checkBox_mail
            // 
            this.checkBox_mail.AutoSize = true;
            this.checkBox_mail.Location = new System.Drawing.Point(14, 10);
            this.checkBox_mail.Name = "checkBox_mail";
            this.checkBox_mail.Size = new System.Drawing.Size(115, 22);
            this.checkBox_mail.TabIndex = 2;
            this.checkBox_mail.Text = "EMail Alert";
            this.checkBox_mail.UseVisualStyleBackColor = true;
            this.checkBox_mail.CheckedChanged += new System.EventHandler(this.checkBox_mail_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.checkBox_smart);
            this.panel6.Location = new System.Drawing.Point(238, 245);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(210, 80);
            this.panel6.TabIndex = 7;
            // 
            // checkBox_smart
            // 
            this.checkBox_smart.AutoSize = true;
            this.checkBox_smart.Location = new System.Drawing.Point(14, 10);
            this.checkBox_smart.Name = "checkBox_smart";
            this.checkBox_smart.Size = new System.Drawing.Size(121, 22);
            this.checkBox_smart.TabIndex = 1;
            this.checkBox_smart.Text = "SMART Info";
            this.checkBox_smart.UseVisualStyleBackColor = true;
            // 
            // checkBox_log
            // 
            this.checkBox_log.AutoSize = true;
            this.checkBox_log.Location = new System.Drawing.Point(15, 635);
            this.checkBox_log.Name = "checkBox_log";
            this.checkBox_log.Size = new System.Drawing.Size(135, 22);
            this.checkBox_log.TabIndex = 8;
            this.checkBox_log.Text = "Auto Log File";
            this.checkBox_log.UseVisualStyleBackColor = true;
            // 
            // button_save
            // 
            this.button_save.Location = new System.Drawing.Point(348, 695);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(100, 35);
            this.button_save.TabIndex = 11;
            this.button_save.Text = "Save";
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(238, 695);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(100, 35);
            this.button_cancel.TabIndex = 12;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // textBox_refresh
            // 
            this.textBox_refresh.Location = new System.Drawing.Point(240, 658);
            this.textBox_refresh.Name = "textBox_refresh";
            this.textBox_refresh.Size = new System.Drawing.Size(85, 27);
            this.textBox_refresh.TabIndex = 13;
            this.textBox_refresh.Text = "5";
            this.textBox_refresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_refresh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_refresh_KeyPress);
            // 
            // label_refresh
            // 
            this.label_refresh.AutoSize = true;
            this.label_refresh.Location = new System.Drawing.Point(16, 661);
            this.label_refresh.Name = "label_refresh";
            this.label_refresh.Size = new System.Drawing.Size(213, 18);
            this.label_refresh.TabIndex = 14;
            this.label_refresh.Text = "Refresh Timer (minitues)";
            // 
            // AlertNotifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 740);
            this.Controls.Add(this.label_refresh);
            this.Controls.Add(this.textBox_refresh);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.checkBox_log);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label_SN);
            this.Controls.Add(this.label_model);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "AlertNotifyForm";
            this.Text = "AlertNotifyForm";
            this.Shown += new System.EventHandler(this.AlertNotifyForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel_temperature.ResumeLayout(false);
            this.panel_temperature.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel_erase.ResumeLayout(false);
            this.panel_erase.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel_health.ResumeLayout(false);
            this.panel_health.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_health)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel_capacity.ResumeLayout(false);
            this.panel_capacity.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel_mail.ResumeLayout(false);
            this.panel_mail.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_model;
        private System.Windows.Forms.Label label_SN;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_below;
        private System.Windows.Forms.Label label_above;
        private System.Windows.Forms.CheckBox checkBox_temperature;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label_count;
        private System.Windows.Forms.CheckBox checkBox_erase;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nud_health;
        private System.Windows.Forms.CheckBox checkBox_health;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBox_capacity;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label_password;
        private System.Windows.Forms.TextBox textBox_password;
        private System.Windows.Forms.Label label_id;
        private System.Windows.Forms.TextBox textBox_id;
        private System.Windows.Forms.CheckBox checkBox_ssl;
        private System.Windows.Forms.Label label_port;
        private System.Windows.Forms.TextBox textBox_port;
        private System.Windows.Forms.Label label_to;
        private System.Windows.Forms.TextBox textBox_to;
        private System.Windows.Forms.TextBox textBox_from;
        private System.Windows.Forms.Label label_from;
        private System.Windows.Forms.TextBox textBox_host;
        private System.Windows.Forms.Label label_host;
        private System.Windows.Forms.CheckBox checkBox_mail;
        private System.Windows.Forms.Button button_send;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.CheckBox checkBox_smart;
        private System.Windows.Forms.CheckBox checkBox_log;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.TextBox textBox_above;
        private System.Windows.Forms.TextBox textBox_below;
        private System.Windows.Forms.TextBox textBox_erase;
        private System.Windows.Forms.TextBox textBox_capacity;
        private System.Windows.Forms.TextBox textBox_refresh;
        private System.Windows.Forms.Panel panel_mail;
        private System.Windows.Forms.Panel panel_temperature;
        private System.Windows.Forms.Panel panel_erase;
        private System.Windows.Forms.Panel panel_health;
        private System.Windows.Forms.Panel panel_capacity;
        private System.Windows.Forms.Label label_refresh;
    }
}
