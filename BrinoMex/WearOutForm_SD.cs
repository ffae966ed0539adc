/*
 * Fills a fixed panel of wear-out and block labels for one of two device families, translating
 * each caption through Language.readString. update_info and update_info_hy write the same labels
 * but differ in how remaining life is derived and in which rows they show. Each therefore sets
 * Visible on the rows it toggles, so one form can switch between the two on later calls. The Shown
 * handler swaps the designer fonts once the form appears, and most designer Text values are
 * overwritten when an update method runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace BrinoMex
{
    public partial class WearOutForm_SD : Form
    {
        public Library library;
        public WearOutForm_SD()
        {
            // Must run before either update method, since both write to the labels created here.
            InitializeComponent();
        }

        /// <summary>
        /// Fonts are set on Shown and replace the Verdana point-size fonts from
        /// InitializeComponent. GraphicsUnit.Pixel gives sizes in pixels, not points.
        /// </summary>
        private void WearOutForm_SD_Shown(object sender, EventArgs e)
        {
            // Two Font objects are each shared by several labels rather than created per label.
            Font font14 = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fontBold18 = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);

            label_wearout.Font = fontBold18;
            label_blockinfo.Font = fontBold18;
            label_power_cycle.Font = fontBold18;

            label_remain_life.Font = font14;
            label_total_erase_count.Font = font14;
            label_average_erase_count.Font = font14;
            label_good_block_rate.Font = font14;
            label_spare_block_count.Font = font14;
            label_later_bad_block.Font = font14;
            label_total_available_block.Font = font14;
            label_abnormal_power.Font = font14;
        }

        /// <summary>
        /// Fills the panel for the family that reports average erase and abnormal power loss. The
        /// total-blocks row is hidden and the power-cycle rows are shown.
        /// </summary>
        public void update_info(DeviceData data, Language language)
        {
            // The three headings are translated on every call, so changing the Language and
            // updating again relabels the panel.
            label_wearout.Text = language.readString("WEAR OUT COUNT");
            label_blockinfo.Text = language.readString("BLOCK INFO");
            label_power_cycle.Text = language.readString("POWER CYCLE COUNT");
            // Must Show
            label_power_cycle.Visible = true;

            // Est. Life Remaining
            decimal tmp = 1 - (decimal)data.SMART_AverageErase / (decimal)data.PE_Cycle;
            // Multiplying by 100 here and dividing by 100 below cancel out, because "P" itself
            // multiplies by 100. Average 300 with PE_Cycle 3000 gives 0.9, shown as "90.00 %".
            // PE_Cycle must be non-zero, since decimal division by zero throws. An average above
            // PE_Cycle shows a negative percentage.
            tmp = tmp * 100;
            label_remain_life.Text = string.Format("{0}  :  {1}", language.readString("Est. Life Remaining"), (tmp / 100).ToString("P"));
            // Total Erase
            label_total_erase_count.Text = string.Format("{0}  :  {1}", language.readString("Total Erase Count"), data.SMART_TotalErase);
            // Average Erase
            label_average_erase_count.Text = string.Format("{0}  :  {1}", language.readString("Average Erase Count"), data.SMART_AverageErase);
            // Remaining Block
            if (data.SMART_NOVSB == -1 || data.SMART_RIBC == -1 || data.SMART_NOVSB + data.SMART_RIBC == 0)
            {
                // -1 in either count means the value is unavailable, and the ratio needs both
                // counts; with no blocks at all there is no ratio either.
                label_good_block_rate.Text = string.Format("{0}  :  N/A", language.readString("Good Block Ratio"));
            }
            else
            {
                // NOVSB 95 and RIBC 5 give 95/100 = 0.95, shown as "95.00 %".
                tmp = (decimal)data.SMART_NOVSB / ((decimal)data.SMART_NOVSB + (decimal)data.SMART_RIBC);
                tmp = tmp * 100;
                label_good_block_rate.Text = string.Format("{0}  :  {1}", language.readString("Good Block Ratio"), (tmp / 100).ToString("P"));
            }
            // Each count is checked on its own, so one can show while the other reads N/A.
            if (data.SMART_NOVSB == -1)
            {
                label_spare_block_count.Text = string.Format("{0}  :  N/A", language.readString("Spare Blocks Count"));
            }
            else
            {
                label_spare_block_count.Text = string.Format("{0}  :  {1}", language.readString("Spare Blocks Count"), data.SMART_NOVSB);
            }
            if (data.SMART_RIBC == -1)
            {
                label_later_bad_block.Text = string.Format("{0}  :  N/A", language.readString("Later Bad Blocks"));
            }
            else
            {
                label_later_bad_block.Text = string.Format("{0}  :  {1}", language.readString("Later Bad Blocks"), data.SMART_RIBC);
            }
            // Total Available
            label_total_available_block.Visible = false;

            // Visible is set explicitly in both update paths, because a label keeps whatever the
            // other path last set.
            label_abnormal_power.Text = string.Format("{0}  :  {1}", language.readString("Abnormal Power Cycle Count"), data.SMART_AbnormalSutdown);
            // Must Show
            label_abnormal_power.Visible = true;
        }

        /// <summary>
        /// Fills the panel for the other family. Life comes from total erase over total capacity,
        /// the average row shows the rated PE_Cycle instead, total blocks are shown and the power
        /// rows are hidden.
        /// </summary>
        public void update_info_hy(DeviceData data, Language language)
        {
            // Only two headings are translated here, so label_power_cycle keeps its previous text
            // while hidden.
            label_wearout.Text = language.readString("WEAR OUT COUNT");
            label_blockinfo.Text = language.readString("BLOCK INFO");
            // The heading text is not set because the row stays hidden in this path.
            label_power_cycle.Visible = false;


            // Total 300000, PE_Cycle 3000 and 1000 blocks give 100 - 0.1*100 = 90, then 90/100 =
            // 0.9, shown as "90.00 %". PE_Cycle times SMART_TotalBlock must be non-zero.
            decimal tmp = 100 - (decimal)data.SMART_TotalErase / ((decimal)data.PE_Cycle * (decimal)data.SMART_TotalBlock) * 100;
            label_remain_life.Text = string.Format("{0}  :  {1}", language.readString("Est. Life Remaining"), (tmp / 100).ToString("P"));
            // Total Erase
            label_total_erase_count.Text = string.Format("{0}  :  {1}", language.readString("Total Erase Count"), data.SMART_TotalErase);
            // Average Erase
            label_average_erase_count.Text = string.Format("{0}  :  {1}", language.readString("PE Cycles in Spec. Per Block"), data.PE_Cycle);
            // Remaining Block
            if (data.SMART_NOVSB == -1 || data.SMART_RIBC == -1 || data.SMART_NOVSB + data.SMART_RIBC == 0)
            {
                label_good_block_rate.Text = string.Format("{0}  :  N/A", language.readString("Good Block Ratio"));
            }
            else
            {
                tmp = (decimal)data.SMART_NOVSB / ((decimal)data.SMART_NOVSB + (decimal)data.SMART_RIBC);
                tmp = tmp * 100;
                label_good_block_rate.Text = string.Format("{0}  :  {1}", language.readString("Good Block Ratio"), (tmp / 100).ToString("P"));
            }
            if (data.SMART_NOVSB == -1)
            {
                label_spare_block_count.Text = string.Format("{0}  :  N/A", language.readString("Spare Blocks Count"));
            }
            else
            {
                label_spare_block_count.Text = string.Format("{0}  :  {1}", language.readString("Spare Blocks Count"), data.SMART_NOVSB);
            }
            if (data.SMART_RIBC == -1)
            {
                label_later_bad_block.Text = string.Format("{0}  :  N/A", language.readString("Later Bad Blocks"));
            }
            else
            {
                label_later_bad_block.Text = string.Format("{0}  :  {1}", language.readString("Later Bad Blocks"), data.SMART_RIBC);
            }
            // Total Available
            label_total_available_block.Text = string.Format("{0}  :  {1}", language.readString("Total Blocks"), data.SMART_TotalBlock);
            // The total-blocks row is shown only in this path; update_info hides it, and its
            // designer text is replaced by the "Total Blocks" caption here.
            label_total_available_block.Visible = true;

            // Hidden without touching its text, so it keeps whatever update_info last wrote until
            // that method shows it again.
            label_abnormal_power.Visible = false;
        }

        #region
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds every label and carries its own background image on top of the form's.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private Label label_total_available_block;
        private Label label_later_bad_block;
        private Label label_spare_block_count;
        private Label label_good_block_rate;
        private Label label_average_erase_count;
        private Label label_total_erase_count;
        private Label label_remain_life;
        private Label label_blockinfo;
        private Label label_wearout;
        private Label label_abnormal_power;
        /// <summary>
        /// The power-cycle heading and the abnormal-power row are shown and hidden together by the
        /// two update paths.
        /// </summary>
        private Label label_power_cycle;
        /// <summary>
        /// Disposes components when present, then the base form, which also releases the panel and
        /// its labels.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places every label at a fixed point inside panel1 with AutoSize on. Hiding a row leaves
        /// an empty gap, because nothing reflows: the power rows at y 313 and 346 stay where they
        /// are. The form's Shown event is wired here, which is what lets WearOutForm_SD_Shown
        /// replace these fonts.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_total_available_block = new System.Windows.Forms.Label();
            this.label_later_bad_block = new System.Windows.Forms.Label();
            this.label_spare_block_count = new System.Windows.Forms.Label();
            this.label_good_block_rate = new System.Windows.Forms.Label();
            this.label_average_erase_count = new System.Windows.Forms.Label();
            this.label_total_erase_count = new System.Windows.Forms.Label();
            this.label_remain_life = new System.Windows.Forms.Label();
            this.label_blockinfo = new System.Windows.Forms.Label();
            this.label_wearout = new System.Windows.Forms.Label();
            this.label_power_cycle = new System.Windows.Forms.Label();
            this.label_abnormal_power = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::BrinoMex.Properties.Resources.SP_SSD_Lifeguard_Conversation_2_1;
            this.panel1.Controls.Add(this.label_abnormal_power);
            this.panel1.Controls.Add(this.label_power_cycle);
            this.panel1.Controls.Add(this.label_total_available_block);
            this.panel1.Controls.Add(this.label_later_bad_block);
            this.panel1.Controls.Add(this.label_spare_block_count);
            this.panel1.Controls.Add(this.label_good_block_rate);
            this.panel1.Controls.Add(this.label_average_erase_count);
            this.panel1.Controls.Add(this.label_total_erase_count);
            this.panel1.Controls.Add(this.label_remain_life);
            this.panel1.Controls.Add(this.label_blockinfo);
            this.panel1.Controls.Add(this.label_wearout);
            this.panel1.Location = new System.Drawing.Point(13, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 403);
            this.panel1.TabIndex = 1;
            // 
            // label_total_available_block
            // 
            this.label_total_available_block.AutoSize = true;
            this.label_total_available_block.BackColor = System.Drawing.Color.Transparent;
            this.label_total_available_block.Location = new System.Drawing.Point(31, 262);
            this.label_total_available_block.Name = "label_total_available_block";
            this.label_total_available_block.Size = new System.Drawing.Size(189, 18);
            this.label_total_available_block.TabIndex = 16;
            this.label_total_available_block.Text = "Total Available Blocks";
            // 
            // label_later_bad_block
            // 
            this.label_later_bad_block.AutoSize = true;
            this.label_later_bad_block.BackColor = System.Drawing.Color.Transparent;
            this.label_later_bad_block.Location = new System.Drawing.Point(31, 239);
            this.label_later_bad_block.Name = "label_later_bad_block";
            this.label_later_bad_block.Size = new System.Drawing.Size(145, 18);
            this.label_later_bad_block.TabIndex = 15;
            this.label_later_bad_block.Text = "Later Bad Blocks";
            // 
            // label_spare_block_count
            // 
            this.label_spare_block_count.AutoSize = true;
            this.label_spare_block_count.BackColor = System.Drawing.Color.Transparent;
            this.label_spare_block_count.Location = new System.Drawing.Point(31, 216);
            this.label_spare_block_count.Name = "label_spare_block_count";
            this.label_spare_block_count.Size = new System.Drawing.Size(166, 18);
            this.label_spare_block_count.TabIndex = 14;
            this.label_spare_block_count.Text = "Spare Blocks Count";
            // 
            // label_good_block_rate
            // 
            this.label_good_block_rate.AutoSize = true;
            this.label_good_block_rate.BackColor = System.Drawing.Color.Transparent;
            this.label_good_block_rate.Location = new System.Drawing.Point(31, 193);
            this.label_good_block_rate.Name = "label_good_block_rate";
            this.label_good_block_rate.Size = new System.Drawing.Size(148, 18);
            this.label_good_block_rate.TabIndex = 13;
            this.label_good_block_rate.Text = "Good Block Ratio";
            // 
            // label_average_erase_count
            // 
            this.label_average_erase_count.AutoSize = true;
            this.label_average_erase_count.BackColor = System.Drawing.Color.Transparent;
            this.label_average_erase_count.Location = new System.Drawing.Point(31, 109);
            this.label_average_erase_count.Name = "label_average_erase_count";
            this.label_average_erase_count.Size = new System.Drawing.Size(179, 18);
            this.label_average_erase_count.TabIndex = 11;
            this.label_average_erase_count.Text = "Average Erase Count";
            // 
            // label_total_erase_count
            // 
            this.label_total_erase_count.AutoSize = true;
            this.label_total_erase_count.BackColor = System.Drawing.Color.Transparent;
            this.label_total_erase_count.Location = new System.Drawing.Point(31, 86);
            this.label_total_erase_count.Name = "label_total_erase_count";
            this.label_total_erase_count.Size = new System.Drawing.Size(155, 18);
            this.label_total_erase_count.TabIndex = 9;
            this.label_total_erase_count.Text = "Total Erase Count";
            // 
            // label_remain_life
            // 
            this.label_remain_life.AutoSize = true;
            this.label_remain_life.BackColor = System.Drawing.Color.Transparent;
            this.label_remain_life.Location = new System.Drawing.Point(31, 63);
            this.label_remain_life.Name = "label_remain_life";
            this.label_remain_life.Size = new System.Drawing.Size(168, 18);
            this.label_remain_life.TabIndex = 7;
            this.label_remain_life.Text = "Est. Life Remaining";
            // 
            // label_blockinfo
            // 
            this.label_blockinfo.AutoSize = true;
            this.label_blockinfo.BackColor = System.Drawing.Color.Transparent;
            this.label_blockinfo.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_blockinfo.Location = new System.Drawing.Point(30, 160);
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
            // label_power_cycle
            // 
            this.label_power_cycle.AutoSize = true;
            this.label_power_cycle.BackColor = System.Drawing.Color.Transparent;
            this.label_power_cycle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_power_cycle.Location = new System.Drawing.Point(30, 313);
            this.label_power_cycle.Name = "label_power_cycle";
            this.label_power_cycle.Size = new System.Drawing.Size(244, 23);
            this.label_power_cycle.TabIndex = 17;
            this.label_power_cycle.Text = "POWER CYCLE COUNT";
            // 
            // label_abnormal_power
            // 
            this.label_abnormal_power.AutoSize = true;
            this.label_abnormal_power.BackColor = System.Drawing.Color.Transparent;
            this.label_abnormal_power.Location = new System.Drawing.Point(31, 346);
            this.label_abnormal_power.Name = "label_abnormal_power";
            this.label_abnormal_power.Size = new System.Drawing.Size(243, 18);
            this.label_abnormal_power.TabIndex = 18;
            this.label_abnormal_power.Text = "Abnormal Power Cycle Count";
            // 
            // WearOutForm_SD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::BrinoMex.Properties.Resources.Conversation1;
            this.ClientSize = new System.Drawing.Size(473, 433);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "WearOutForm_SD";
            this.Text = "WearOutForm_SD";
            this.Shown += new System.EventHandler(this.WearOutForm_SD_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
