namespace BrinoMex
{
    partial class DataForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button_model_delete = new System.Windows.Forms.Button();
            this.button_model_add = new System.Windows.Forms.Button();
            this.button_model_modify = new System.Windows.Forms.Button();
            this.textBox_fw = new System.Windows.Forms.TextBox();
            this.textBox_pe = new System.Windows.Forms.TextBox();
            this.textBox_waf = new System.Windows.Forms.TextBox();
            this.textBox_ctrl = new System.Windows.Forms.TextBox();
            this.textBox_model = new System.Windows.Forms.TextBox();
            this.textBox_pn = new System.Windows.Forms.TextBox();
            this.radioButton_commercial = new System.Windows.Forms.RadioButton();
            this.radioButton_industrial = new System.Windows.Forms.RadioButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button_smart_delete = new System.Windows.Forms.Button();
            this.button_smart_add = new System.Windows.Forms.Button();
            this.button_smart_modify = new System.Windows.Forms.Button();
            this.textBox_smart = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_ctrl = new System.Windows.Forms.ComboBox();
            this.button_save = new System.Windows.Forms.Button();
            this.rdb_encryption = new System.Windows.Forms.RadioButton();
            this.rdb_text = new System.Windows.Forms.RadioButton();
            this.textBox_display = new System.Windows.Forms.TextBox();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(883, 500);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textBox_display);
            this.tabPage1.Controls.Add(this.button_model_delete);
            this.tabPage1.Controls.Add(this.button_model_add);
            this.tabPage1.Controls.Add(this.button_model_modify);
            this.tabPage1.Controls.Add(this.textBox_fw);
            this.tabPage1.Controls.Add(this.textBox_pe);
            this.tabPage1.Controls.Add(this.textBox_waf);
            this.tabPage1.Controls.Add(this.textBox_ctrl);
            this.tabPage1.Controls.Add(this.textBox_model);
            this.tabPage1.Controls.Add(this.textBox_pn);
            this.tabPage1.Controls.Add(this.radioButton_commercial);
            this.tabPage1.Controls.Add(this.radioButton_industrial);
            this.tabPage1.Controls.Add(this.listView1);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(875, 473);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Model Info";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button_model_delete
            // 
            this.button_model_delete.Location = new System.Drawing.Point(227, 430);
            this.button_model_delete.Name = "button_model_delete";
            this.button_model_delete.Size = new System.Drawing.Size(100, 30);
            this.button_model_delete.TabIndex = 11;
            this.button_model_delete.Text = "Delete";
            this.button_model_delete.UseVisualStyleBackColor = true;
            this.button_model_delete.Click += new System.EventHandler(this.button_model_delete_Click);
            // 
            // button_model_add
            // 
            this.button_model_add.Location = new System.Drawing.Point(121, 430);
            this.button_model_add.Name = "button_model_add";
            this.button_model_add.Size = new System.Drawing.Size(100, 30);
            this.button_model_add.TabIndex = 10;
            this.button_model_add.Text = "Add";
            this.button_model_add.UseVisualStyleBackColor = true;
            this.button_model_add.Click += new System.EventHandler(this.button_model_add_Click);
            // 
            // button_model_modify
            // 
            this.button_model_modify.Location = new System.Drawing.Point(15, 430);
            this.button_model_modify.Name = "button_model_modify";
            this.button_model_modify.Size = new System.Drawing.Size(100, 30);
            this.button_model_modify.TabIndex = 9;
            this.button_model_modify.Text = "Modify";
            this.button_model_modify.UseVisualStyleBackColor = true;
            this.button_model_modify.Click += new System.EventHandler(this.button_model_modify_Click);
            // 
            // textBox_fw
            // 
            this.textBox_fw.Location = new System.Drawing.Point(617, 385);
            this.textBox_fw.Name = "textBox_fw";
            this.textBox_fw.Size = new System.Drawing.Size(95, 22);
            this.textBox_fw.TabIndex = 8;
            // 
            // textBox_pe
            // 
            this.textBox_pe.Location = new System.Drawing.Point(518, 385);
            this.textBox_pe.Name = "textBox_pe";
            this.textBox_pe.Size = new System.Drawing.Size(95, 22);
            this.textBox_pe.TabIndex = 7;
            // 
            // textBox_waf
            // 
            this.textBox_waf.Location = new System.Drawing.Point(457, 385);
            this.textBox_waf.Name = "textBox_waf";
            this.textBox_waf.Size = new System.Drawing.Size(57, 22);
            this.textBox_waf.TabIndex = 6;
            // 
            // textBox_ctrl
            // 
            this.textBox_ctrl.Location = new System.Drawing.Point(358, 385);
            this.textBox_ctrl.Name = "textBox_ctrl";
            this.textBox_ctrl.Size = new System.Drawing.Size(95, 22);
            this.textBox_ctrl.TabIndex = 5;
            // 
            // textBox_model
            // 
            this.textBox_model.Location = new System.Drawing.Point(188, 385);
            this.textBox_model.Name = "textBox_model";
            this.textBox_model.Size = new System.Drawing.Size(165, 22);
            this.textBox_model.TabIndex = 4;
            // 
            // textBox_pn
            // 
            this.textBox_pn.Location = new System.Drawing.Point(15, 385);
            this.textBox_pn.Name = "textBox_pn";
            this.textBox_pn.Size = new System.Drawing.Size(167, 22);
            this.textBox_pn.TabIndex = 3;
            // 
            // radioButton_commercial
            // 
            this.radioButton_commercial.AutoSize = true;
            this.radioButton_commercial.Location = new System.Drawing.Point(132, 15);
            this.radioButton_commercial.Name = "radioButton_commercial";
            this.radioButton_commercial.Size = new System.Drawing.Size(97, 18);
            this.radioButton_commercial.TabIndex = 2;
            this.radioButton_commercial.TabStop = true;
            this.radioButton_commercial.Text = "Commercial";
            this.radioButton_commercial.UseVisualStyleBackColor = true;
            this.radioButton_commercial.CheckedChanged += new System.EventHandler(this.radioButton_commercial_CheckedChanged);
            // 
            // radioButton_industrial
            // 
            this.radioButton_industrial.AutoSize = true;
            this.radioButton_industrial.Location = new System.Drawing.Point(15, 15);
            this.radioButton_industrial.Name = "radioButton_industrial";
            this.radioButton_industrial.Size = new System.Drawing.Size(85, 18);
            this.radioButton_industrial.TabIndex = 1;
            this.radioButton_industrial.TabStop = true;
            this.radioButton_industrial.Text = "Industrial";
            this.radioButton_industrial.UseVisualStyleBackColor = true;
            this.radioButton_industrial.CheckedChanged += new System.EventHandler(this.radioButton_industrial_CheckedChanged);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(15, 45);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(850, 330);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "PN";
            this.columnHeader1.Width = 170;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Model";
            this.columnHeader2.Width = 170;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Control";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "WAF";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "PE Cycle";
            this.columnHeader5.Width = 100;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Firmware";
            this.columnHeader6.Width = 100;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button_smart_delete);
            this.tabPage2.Controls.Add(this.button_smart_add);
            this.tabPage2.Controls.Add(this.button_smart_modify);
            this.tabPage2.Controls.Add(this.textBox_smart);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.comboBox_ctrl);
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(752, 473);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "SMART Info";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button_smart_delete
            // 
            this.button_smart_delete.Location = new System.Drawing.Point(640, 132);
            this.button_smart_delete.Name = "button_smart_delete";
            this.button_smart_delete.Size = new System.Drawing.Size(100, 30);
            this.button_smart_delete.TabIndex = 12;
            this.button_smart_delete.Text = "Delete";
            this.button_smart_delete.UseVisualStyleBackColor = true;
            this.button_smart_delete.Click += new System.EventHandler(this.button_smart_delete_Click);
            // 
            // button_smart_add
            // 
            this.button_smart_add.Location = new System.Drawing.Point(640, 96);
            this.button_smart_add.Name = "button_smart_add";
            this.button_smart_add.Size = new System.Drawing.Size(100, 30);
            this.button_smart_add.TabIndex = 11;
            this.button_smart_add.Text = "Add";
            this.button_smart_add.UseVisualStyleBackColor = true;
            this.button_smart_add.Click += new System.EventHandler(this.button_smart_add_Click);
            // 
            // button_smart_modify
            // 
            this.button_smart_modify.Location = new System.Drawing.Point(640, 60);
            this.button_smart_modify.Name = "button_smart_modify";
            this.button_smart_modify.Size = new System.Drawing.Size(100, 30);
            this.button_smart_modify.TabIndex = 10;
            this.button_smart_modify.Text = "Modify";
            this.button_smart_modify.UseVisualStyleBackColor = true;
            this.button_smart_modify.Click += new System.EventHandler(this.button_smart_modify_Click);
            // 
            // textBox_smart
            // 
            this.textBox_smart.Location = new System.Drawing.Point(25, 60);
            this.textBox_smart.Multiline = true;
            this.textBox_smart.Name = "textBox_smart";
            this.textBox_smart.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_smart.Size = new System.Drawing.Size(605, 400);
            this.textBox_smart.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Controller";
            // 
            // comboBox_ctrl
            // 
            this.comboBox_ctrl.FormattingEnabled = true;
            this.comboBox_ctrl.Location = new System.Drawing.Point(97, 21);
            this.comboBox_ctrl.Name = "comboBox_ctrl";
            this.comboBox_ctrl.Size = new System.Drawing.Size(149, 22);
            this.comboBox_ctrl.TabIndex = 0;
            this.comboBox_ctrl.SelectedIndexChanged += new System.EventHandler(this.comboBox_ctrl_SelectedIndexChanged);
            // 
            // button_save
            // 
            this.button_save.Location = new System.Drawing.Point(672, 520);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(100, 30);
            this.button_save.TabIndex = 12;
            this.button_save.Text = "Save";
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // rdb_encryption
            // 
            this.rdb_encryption.AutoSize = true;
            this.rdb_encryption.Location = new System.Drawing.Point(12, 526);
            this.rdb_encryption.Name = "rdb_encryption";
            this.rdb_encryption.Size = new System.Drawing.Size(145, 18);
            this.rdb_encryption.TabIndex = 13;
            this.rdb_encryption.TabStop = true;
            this.rdb_encryption.Text = "Save as encryption";
            this.rdb_encryption.UseVisualStyleBackColor = true;
            // 
            // rdb_text
            // 
            this.rdb_text.AutoSize = true;
            this.rdb_text.Location = new System.Drawing.Point(178, 526);
            this.rdb_text.Name = "rdb_text";
            this.rdb_text.Size = new System.Drawing.Size(104, 18);
            this.rdb_text.TabIndex = 14;
            this.rdb_text.TabStop = true;
            this.rdb_text.Text = "Save as text";
            this.rdb_text.UseVisualStyleBackColor = true;
            // 
            // textBox_display
            // 
            this.textBox_display.Location = new System.Drawing.Point(718, 385);
            this.textBox_display.Name = "textBox_display";
            this.textBox_display.Size = new System.Drawing.Size(125, 22);
            this.textBox_display.TabIndex = 12;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Display";
            this.columnHeader7.Width = 130;
            // 
            // DataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(907, 562);
            this.Controls.Add(this.rdb_text);
            this.Controls.Add(this.rdb_encryption);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DataForm";
            this.Shown += new System.EventHandler(this.DataForm_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RadioButton radioButton_commercial;
        private System.Windows.Forms.RadioButton radioButton_industrial;
        private System.Windows.Forms.TextBox textBox_fw;
        private System.Windows.Forms.TextBox textBox_pe;
        private System.Windows.Forms.TextBox textBox_waf;
        private System.Windows.Forms.TextBox textBox_ctrl;
        private System.Windows.Forms.TextBox textBox_model;
        private System.Windows.Forms.TextBox textBox_pn;
        private System.Windows.Forms.Button button_model_modify;
        private System.Windows.Forms.Button button_model_add;
        private System.Windows.Forms.Button button_smart_modify;
        private System.Windows.Forms.TextBox textBox_smart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_ctrl;
        private System.Windows.Forms.Button button_smart_add;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Button button_model_delete;
        private System.Windows.Forms.Button button_smart_delete;
        private System.Windows.Forms.RadioButton rdb_encryption;
        private System.Windows.Forms.RadioButton rdb_text;
        private System.Windows.Forms.TextBox textBox_display;
        private System.Windows.Forms.ColumnHeader columnHeader7;
    }
}
