namespace BrinoMex
{
    partial class WearOutForm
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_hardware_ecc_recovery = new System.Windows.Forms.Label();
            this.label_number_bad_block = new System.Windows.Forms.Label();
            this.label_number_valid_block = new System.Windows.Forms.Label();
            this.label_valid_spare_block = new System.Windows.Forms.Label();
            this.label_maximum_erase_count = new System.Windows.Forms.Label();
            this.label_average_erase_count = new System.Windows.Forms.Label();
            this.label_minimum_erase_count = new System.Windows.Forms.Label();
            this.label_total_erase_count = new System.Windows.Forms.Label();
            this.label_total_lba_write = new System.Windows.Forms.Label();
            this.label_total_lba_read = new System.Windows.Forms.Label();
            this.label_blockinfo = new System.Windows.Forms.Label();
            this.label_wearout = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::BrinoMex.Properties.Resources.SP_SSD_Lifeguard_Conversation_2_1;
            this.panel1.Controls.Add(this.label_hardware_ecc_recovery);
            this.panel1.Controls.Add(this.label_number_bad_block);
            this.panel1.Controls.Add(this.label_number_valid_block);
            this.panel1.Controls.Add(this.label_valid_spare_block);
            this.panel1.Controls.Add(this.label_maximum_erase_count);
            this.panel1.Controls.Add(this.label_average_erase_count);
            this.panel1.Controls.Add(this.label_minimum_erase_count);
            this.panel1.Controls.Add(this.label_total_erase_count);
            this.panel1.Controls.Add(this.label_total_lba_write);
            this.panel1.Controls.Add(this.label_total_lba_read);
            this.panel1.Controls.Add(this.label_blockinfo);
            this.panel1.Controls.Add(this.label_wearout);
            this.panel1.Location = new System.Drawing.Point(13, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 403);
            this.panel1.TabIndex = 0;
            // 
            // label_hardware_ecc_recovery
            // 
            this.label_hardware_ecc_recovery.AutoSize = true;
            this.label_hardware_ecc_recovery.BackColor = System.Drawing.Color.Transparent;
            this.label_hardware_ecc_recovery.Location = new System.Drawing.Point(31, 322);
            this.label_hardware_ecc_recovery.Name = "label_hardware_ecc_recovery";
            this.label_hardware_ecc_recovery.Size = new System.Drawing.Size(217, 18);
            this.label_hardware_ecc_recovery.TabIndex = 16;
            this.label_hardware_ecc_recovery.Text = "Hardware ECC Recoveries";
            // 
            // label_number_bad_block
            // 
            this.label_number_bad_block.AutoSize = true;
            this.label_number_bad_block.BackColor = System.Drawing.Color.Transparent;
            this.label_number_bad_block.Location = new System.Drawing.Point(31, 299);
            this.label_number_bad_block.Name = "label_number_bad_block";
            this.label_number_bad_block.Size = new System.Drawing.Size(229, 18);
            this.label_number_bad_block.TabIndex = 15;
            this.label_number_bad_block.Text = "Number of New Bad Blocks";
            // 
            // label_number_valid_block
            // 
            this.label_number_valid_block.AutoSize = true;
            this.label_number_valid_block.BackColor = System.Drawing.Color.Transparent;
            this.label_number_valid_block.Location = new System.Drawing.Point(31, 276);
            this.label_number_valid_block.Name = "label_number_valid_block";
            this.label_number_valid_block.Size = new System.Drawing.Size(250, 18);
            this.label_number_valid_block.TabIndex = 14;
            this.label_number_valid_block.Text = "Number of Valid Spare Blocks";
            // 
            // label_valid_spare_block
            // 
            this.label_valid_spare_block.AutoSize = true;
            this.label_valid_spare_block.BackColor = System.Drawing.Color.Transparent;
            this.label_valid_spare_block.Location = new System.Drawing.Point(31, 253);
            this.label_valid_spare_block.Name = "label_valid_spare_block";
            this.label_valid_spare_block.Size = new System.Drawing.Size(159, 18);
            this.label_valid_spare_block.TabIndex = 13;
            this.label_valid_spare_block.Text = "Valid Spare Blocks";
            // 
            // label_maximum_erase_count
            // 
            this.label_maximum_erase_count.AutoSize = true;
            this.label_maximum_erase_count.BackColor = System.Drawing.Color.Transparent;
            this.label_maximum_erase_count.Location = new System.Drawing.Point(31, 178);
            this.label_maximum_erase_count.Name = "label_maximum_erase_count";
            this.label_maximum_erase_count.Size = new System.Drawing.Size(190, 18);
            this.label_maximum_erase_count.TabIndex = 12;
            this.label_maximum_erase_count.Text = "Maximum Erase Count";
            // 
            // label_average_erase_count
            // 
            this.label_average_erase_count.AutoSize = true;
            this.label_average_erase_count.BackColor = System.Drawing.Color.Transparent;
            this.label_average_erase_count.Location = new System.Drawing.Point(31, 155);
            this.label_average_erase_count.Name = "label_average_erase_count";
            this.label_average_erase_count.Size = new System.Drawing.Size(179, 18);
            this.label_average_erase_count.TabIndex = 11;
            this.label_average_erase_count.Text = "Average Erase Count";
            // 
            // label_minimum_erase_count
            // 
            this.label_minimum_erase_count.AutoSize = true;
            this.label_minimum_erase_count.BackColor = System.Drawing.Color.Transparent;
            this.label_minimum_erase_count.Location = new System.Drawing.Point(31, 132);
            this.label_minimum_erase_count.Name = "label_minimum_erase_count";
            this.label_minimum_erase_count.Size = new System.Drawing.Size(186, 18);
            this.label_minimum_erase_count.TabIndex = 10;
            this.label_minimum_erase_count.Text = "Minimum Erase Count";
            // 
            // label_total_erase_count
            // 
            this.label_total_erase_count.AutoSize = true;
            this.label_total_erase_count.BackColor = System.Drawing.Color.Transparent;
            this.label_total_erase_count.Location = new System.Drawing.Point(31, 109);
            this.label_total_erase_count.Name = "label_total_erase_count";
            this.label_total_erase_count.Size = new System.Drawing.Size(155, 18);
            this.label_total_erase_count.TabIndex = 9;
            this.label_total_erase_count.Text = "Total Erase Count";
            // 
            // label_total_lba_write
            // 
            this.label_total_lba_write.AutoSize = true;
            this.label_total_lba_write.BackColor = System.Drawing.Color.Transparent;
            this.label_total_lba_write.Location = new System.Drawing.Point(31, 86);
            this.label_total_lba_write.Name = "label_total_lba_write";
            this.label_total_lba_write.Size = new System.Drawing.Size(192, 18);
            this.label_total_lba_write.TabIndex = 8;
            this.label_total_lba_write.Text = "Total LBA Write Count";
            // 
            // label_total_lba_read
            // 
            this.label_total_lba_read.AutoSize = true;
            this.label_total_lba_read.BackColor = System.Drawing.Color.Transparent;
            this.label_total_lba_read.Location = new System.Drawing.Point(31, 63);
            this.label_total_lba_read.Name = "label_total_lba_read";
            this.label_total_lba_read.Size = new System.Drawing.Size(188, 18);
            this.label_total_lba_read.TabIndex = 7;
            this.label_total_lba_read.Text = "Total LBA Read Count";
            // 
            // label_blockinfo
            // 
            this.label_blockinfo.AutoSize = true;
            this.label_blockinfo.BackColor = System.Drawing.Color.Transparent;
            this.label_blockinfo.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_blockinfo.Location = new System.Drawing.Point(30, 220);
            this.label_blockinfo.Name = "label_blockinfo";
            this.label_blockinfo.Size = new System.Drawing.Size(142, 23);
            this.label_blockinfo.TabIndex = 3;
            this.label_blockinfo.Text = "BLOCK INFO";
            // 
            // label_wearout
            // 
            this.label_wearout.AutoSize = true;
            this.label_wearout.BackColor = System.Drawing.Color.Transparent;
            this.label_wearout.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_wearout.Location = new System.Drawing.Point(30, 30);
            this.label_wearout.Name = "label_wearout";
            this.label_wearout.Size = new System.Drawing.Size(206, 23);
            this.label_wearout.TabIndex = 2;
            this.label_wearout.Text = "WEAR OUT COUNT";
            // 
            // WearOutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::BrinoMex.Properties.Resources.Conversation1;
            this.ClientSize = new System.Drawing.Size(473, 433);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "WearOutForm";
            this.Text = "WearOutForm";
            this.Shown += new System.EventHandler(this.WearOutForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_wearout;
        private System.Windows.Forms.Label label_blockinfo;
        private System.Windows.Forms.Label label_hardware_ecc_recovery;
        private System.Windows.Forms.Label label_number_bad_block;
        private System.Windows.Forms.Label label_number_valid_block;
        private System.Windows.Forms.Label label_valid_spare_block;
        private System.Windows.Forms.Label label_maximum_erase_count;
        private System.Windows.Forms.Label label_average_erase_count;
        private System.Windows.Forms.Label label_minimum_erase_count;
        private System.Windows.Forms.Label label_total_erase_count;
        private System.Windows.Forms.Label label_total_lba_write;
        private System.Windows.Forms.Label label_total_lba_read;

    }
}
