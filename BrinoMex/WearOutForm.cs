/*
 * Shows SSD wear and block statistics from a DeviceData instance as localized caption-and-value
 * labels. initial fills in the captions only. update_info rewrites every label, captions included,
 * so calling it again also picks up a new language. Values are formatted as "caption  :  value".
 * For the erase, spare-block, bad-block and ECC counters, -1 is treated as unavailable and shown
 * as N/A.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BrinoMex
{
    public partial class WearOutForm : Form
    {
        public Library library;

        public WearOutForm()
        {
            InitializeComponent();
        }
        private void WearOutForm_Shown(object sender, EventArgs e)
        {      
            // Both fonts use pixel units, so the sizes are fixed pixels rather than the designer's
            // point-sized Verdana. One font object is shared by all ten value labels.
            Font _font = new Font("Arial",14.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            Font _font_bold = new Font("Arial", 18.0f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label_wearout.Font = _font_bold;
            this.label_blockinfo.Font = _font_bold;
            
            this.label_total_lba_read.Font= _font;
            this.label_total_lba_write.Font= _font;
            this.label_total_erase_count.Font= _font;
            this.label_minimum_erase_count.Font= _font;
            this.label_average_erase_count.Font= _font;
            this.label_maximum_erase_count.Font= _font;
            this.label_valid_spare_block.Font= _font;
            this.label_number_valid_block.Font= _font;
            this.label_number_bad_block.Font= _font;
            this.label_hardware_ecc_recovery.Font= _font;
        }

        /// <summary>
        /// Each caption is looked up by its English text, the same text the designer sets as the
        /// default.
        /// </summary>
        public void initial(Language language)
        {
            //init language
            this.label_wearout.Text = language.readString("WEAR OUT COUNT");
            this.label_blockinfo.Text =  language.readString("BLOCK INFO");
            this.label_total_lba_read.Text = language.readString("Total LBA Read Count");
            this.label_total_lba_write.Text = language.readString("Total LBA Write Count");
            this.label_total_erase_count.Text = language.readString("Total Erase Count");
            this.label_minimum_erase_count.Text= language.readString("Minimum Erase Count");
            this.label_average_erase_count.Text= language.readString("Average Erase Count");
            this.label_maximum_erase_count.Text= language.readString("Maximum Erase Count");
            this.label_valid_spare_block.Text= language.readString("Valid Spare Blocks");
            this.label_number_valid_block.Text= language.readString("Number of Valid Spare Blocks");
            this.label_number_bad_block.Text= language.readString("Number of New Bad Blocks");
            this.label_hardware_ecc_recovery.Text = language.readString("Hardware ECC Recoveries");
        }

        /// <summary>
        /// Call again whenever the data or the language changes; no value is cached on the form.
        /// </summary>
        public void update_info( DeviceData data, Language language)
        {

           //re language
           this.label_wearout.Text = language.readString("WEAR OUT COUNT");
           this.label_blockinfo.Text = language.readString("BLOCK INFO");
           // The read and write totals get an MB suffix and no N/A substitution.
           this.label_total_lba_read.Text = String.Format("{0}  :  {1} MB", language.readString("Total LBA Read Count"), data.SMART_TRB);
           this.label_total_lba_write.Text = String.Format("{0}  :  {1} MB", language.readString("Total LBA Write Count"), data.SMART_TWB);
           // Concatenating with "" turns the number into a string, so both branches of the
           // conditional have the same type.
           this.label_total_erase_count.Text = String.Format("{0}  :  {1}", language.readString("Total Erase Count"), (data.SMART_TotalErase==-1)?"N/A":""+data.SMART_TotalErase);
           this.label_minimum_erase_count.Text = String.Format("{0}  :  {1}", language.readString("Minimum Erase Count"), (data.SMART_MinErase == -1) ? "N/A" : "" + data.SMART_MinErase);
           this.label_average_erase_count.Text = String.Format("{0}  :  {1}", language.readString("Average Erase Count"), (data.SMART_AverageErase == -1) ? "N/A" : "" + data.SMART_AverageErase);
           this.label_maximum_erase_count.Text = String.Format("{0}  :  {1}", language.readString("Maximum Erase Count"), (data.SMART_MaxErase == -1) ? "N/A" : "" + data.SMART_MaxErase);
           // The percentage needs both counts, so either one missing, or no valid spare blocks
           // to divide by, makes it N/A.
           if (data.SMART_NOVSB == -1 || data.SMART_RIBC == -1 || data.SMART_NOVSB == 0)
           {
               this.label_valid_spare_block.Text = String.Format("{0}  :  N/A", language.readString("Valid Spare Blocks"));
           }
           else 
           {
               // Multiplying before dividing keeps integer precision. For example, 200 spare
               // blocks and 30 new bad blocks give 170*100/200 = 85%, while 3 and 1 give 200/3 =
               // 66 because the division truncates.
               int valid_percent = (data.SMART_NOVSB - data.SMART_RIBC) * 100 / data.SMART_NOVSB;
               this.label_valid_spare_block.Text = String.Format("{0}  :  {1}%", language.readString("Valid Spare Blocks"), valid_percent);
           }
           // The same -1 check as the percentage, applied to each count on its own.
           this.label_number_valid_block.Text = String.Format("{0}  :  {1}", language.readString("Number of Valid Spare Blocks"), (data.SMART_NOVSB == -1) ? "N/A" : "" + data.SMART_NOVSB);
           this.label_number_bad_block.Text = String.Format("{0}  :  {1}", language.readString("Number of New Bad Blocks"), (data.SMART_RIBC == -1) ? "N/A" : "" + data.SMART_RIBC);
           this.label_hardware_ecc_recovery.Text = String.Format("{0}  :  {1}", language.readString("Hardware ECC Recoveries"), (data.SMART_HER == -1) ? "N/A" : "" + data.SMART_HER);

        }


    }
}
