/*
 * Shows a storage device's model, serial and firmware, a capacity bar, and, for internal drives, a
 * bytes-written bar and a temperature bar. The caller assigns library, calls initial to write
 * localized captions and empty bars, then calls update_info or update_info_esd with a DeviceData.
 * Both update paths go through comm_info, which fills the capacity section and formats sizes with
 * ulong_2_string. Text comes from Language.readString, and bar images come from library. Value
 * labels are moved after their text is set, so their AutoSize widths can align them to the bars.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoMex.Properties;

namespace BrinoMex
{
    /// <summary>
    /// The form has no border and uses resource background images. Every public method overwrites
    /// label text and replaces bar images, so each call fully replaces what the previous one
    /// showed.
    /// </summary>
    public class DeviceInfo : Form
    {
        /// <summary>
        /// Must be set before initial or update_info, which draw bars through it.
        /// </summary>
        public Library library;

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null unless set elsewhere in
        /// this class, and Dispose then skips it.
        /// </summary>
        private IContainer components;
        private Label label_model;
        private Label label_SN;
        private Label label_FW;
        private Panel panel1;
        private Label label_usage;
        private Label label_available;
        private PictureBox pictureBox_space;
        private Label label_total;
        private Label label_used;
        private PictureBox pictureBox_twb;
        private PictureBox pictureBox_temp;
        private Label label_writen;
        private Label label_temperature;
        /// <summary>
        /// label_zero, label_mid and label_max form the scale under the capacity bar: 0, half the
        /// total, and the total.
        /// </summary>
        private Label label_mid;
        private Label label_max;
        private Label label_zero;
        /// <summary>
        /// label_twb and label_temp hold the values shown under the two small bars, right-aligned
        /// to each bar's right edge.
        /// </summary>
        private Label label_twb;
        private Label label_temp;

        public DeviceInfo()
        {
            // This builds every control and wires Shown to DeviceInfo_Shown. It must run before
            // any public method touches a label.
            InitializeComponent();
        }

        /// <summary>
        /// Fonts are replaced here in pixel units, overriding the designer's point fonts.
        /// </summary>
        private void DeviceInfo_Shown(object sender, EventArgs e)
        {
            // Pixel units fix the text height in pixels at any screen DPI, unlike the designer's
            // Verdana point sizes.
            Font font14 = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            Font font18 = new Font("Arial", 18f, FontStyle.Bold, GraphicsUnit.Pixel);
            label_model.Font = font14;
            label_SN.Font = font14;
            label_FW.Font = font14;
            // Only the capacity heading gets the bold 18-pixel font.
            label_usage.Font = font18;
            label_available.Font = font14;
            label_used.Font = font14;
            label_total.Font = font14;
            label_writen.Font = font14;
            label_temperature.Font = font14;
            label_zero.Font = font14;
            label_mid.Font = font14;
            label_max.Font = font14;
            label_twb.Font = font14;
            label_temp.Font = font14;
        }

        /// <summary>
        /// Sets the empty state before any device data. Calls library, so library must be assigned
        /// first.
        /// </summary>
        public void initial(Language language)
        {
            // The captions end in " :" with no value yet. update_info later writes the same
            // caption followed by the value.
            label_model.Text = string.Format("{0} :", language.readString("Model"));            
            label_SN.Text = string.Format("{0} :", language.readString("Serial Number"));
            label_FW.Text = string.Format("{0} :", language.readString("Firmware Version"));
            label_FW.Visible = true;

            label_usage.Text = language.readString("CAPACITY USAGE");
            label_total.Text = string.Format("{0} :", language.readString("Total space"));
            label_available.Text = string.Format("{0} :", language.readString("Available space"));
            label_used.Text = string.Format("{0} :", language.readString("Usage space"));

            // An empty capacity bar. The second argument 2 matches the one comm_info passes.
            this.pictureBox_space.Image = library.drawBarLife(0, 2);

            label_writen.Text = language.readString("Total Bytes Written");
            label_temperature.Text = language.readString("Current Temperature");

            // The value labels are hidden but the bars are shown empty, so captions and bars
            // appear before any data arrives.
            label_twb.Visible = false;
            pictureBox_twb.Image = library.drawBarS(0);
            pictureBox_twb.Visible = true;
            label_temp.Visible = false;
            pictureBox_temp.Image = library.drawBarS(0);
            pictureBox_temp.Visible = true;

            // The scale labels are cleared here; comm_info fills them in.
            label_max.Text = "";
            label_mid.Text = "";
            label_zero.Text = "";
        }

        /// <summary>
        /// Full view. It fills the identity lines and the capacity section, then the written and
        /// temperature bars. It also makes every control visible again, undoing what
        /// update_info_esd hides.
        /// </summary>
        public void update_info(DeviceData data, Language language)
        {
            // A null or empty display falls back to data.model.
            if ((data.display != null) && (data.display != ""))
            {
                label_model.Text = string.Format("{0} : {1}", language.readString("Model"), data.display);
            }
            else
            {
                label_model.Text = string.Format("{0} : {1}", language.readString("Model"), data.model);
            }
            
            label_SN.Text = string.Format("{0} : {1}", language.readString("Serial Number"), data.SN);
            label_FW.Text = string.Format("{0} : {1}", language.readString("Firmware Version"), data.FW);
            label_FW.Visible = true;

            // This rewrites the heading, the space labels, the scale and the capacity bar.
            comm_info(data, language);


            // p is reused in turn for the written bar and the temperature bar.
            Decimal p = 100;
            // The captions are set and shown again because update_info_esd hides them.
            label_writen.Text = language.readString("Total Bytes Written");
            label_writen.Visible = true;
            label_temperature.Text = language.readString("Current Temperature");
            label_temperature.Visible = true;

            // SMART_TWB / 1048576 is shown as TB, e.g. 2097152 shows "2.00 TB".
            Decimal twb_capacity = Convert.ToDecimal(data.SMART_TWB) / 1048576;
            label_twb.Text = twb_capacity.ToString("0.00") + " TB";
            label_twb.Visible = true;
            // Right-aligns the value under the bar's right edge. AutoSize sets the label width
            // from its text, so this must run after Text is assigned.
            label_twb.Location = new Point(pictureBox_twb.Size.Width - label_twb.Size.Width + pictureBox_twb.Location.X, label_twb.Location.Y);

            // A zero capacity shows a full bar instead of dividing by zero.
            if (data.TotalNumberOfBytes > 0)
            {
                // Percent of rated endurance used. Writes are taken in GB (SMART_TWB / 1024) and
                // compared with the drive's rated host writes in GB: capacity × PE_Cycle / 1024³ /
                // WAF. For example, 512 GiB × 3000 cycles is 1,536,000 GB; with WAF 2 that is
                // 768,000 GB, so 76,800,000 in SMART_TWB gives 75,000 GB, about 9.77%.
                p = Convert.ToDecimal(data.SMART_TWB / 1024) / ((Convert.ToDecimal(unchecked((ulong)((long)data.TotalNumberOfBytes * data.PE_Cycle)) / 1024UL / 1024UL / 1024UL)) / data.WAF) * 100;
            }
            else
            {
                p = 100;
            }

            // Writes past the rated endurance still draw a full bar, never more.
            if (p > 100)
            {
                p = 100;
            }

            // drawBarS gets a percent clamped above at 100.
            pictureBox_twb.Image = library.drawBarS(p);
            pictureBox_twb.Visible = true;
            

            // -1 means no temperature reading: the text shows N/A and the bar is empty.
            if (data.SMART_Temperature == -1)
            {
                // The unit sign is added only to a real reading.
                label_temp.Text = "N/A";
            }
            else
            {
                label_temp.Text = string.Format("{0} ℃", data.SMART_Temperature);
            }
            label_temp.Visible = true;
            label_temp.Location = new Point(pictureBox_temp.Size.Width - label_temp.Size.Width + pictureBox_temp.Location.X, label_temp.Location.Y);

            // The same -1 test as above now picks the bar value instead of the text.
            if (data.SMART_Temperature == -1)
            {
                p = 0;
            }
            else
            {
                // 85 ℃ fills the bar, e.g. 42 ℃ gives about 49%.
                p = Convert.ToDecimal(((data.SMART_Temperature) * 100) / 85);
            }
            pictureBox_temp.Image = library.drawBarS(p);
            pictureBox_temp.Visible = true;
        }

        /// <summary>
        /// Reduced view for external storage: the written and temperature bars and their labels are
        /// hidden.
        /// </summary>
        public void update_info_esd(DeviceData data, Language language)
        {
            // Here the raw model is always used; display is ignored.
            label_model.Text = string.Format("{0} : {1}", language.readString("Model"), data.model);
            // Type 3 shows serial and firmware. Other external devices show firmware on the serial
            // line and hide the firmware line.
            if (data.type == (int)TypeDef.SD)
            {
                label_SN.Text = string.Format("{0} : {1}", language.readString("Serial Number"), data.SN);
                label_FW.Text = string.Format("{0} : {1}", language.readString("Firmware Version"), data.FW);
                label_FW.Visible = true;
            }
            else
            {
                label_SN.Text = string.Format("{0} : {1}", language.readString("Firmware Version"), data.FW);
                label_FW.Visible = false;
            }

            // The capacity section is built the same way as in the full view.
            comm_info(data, language);
            label_writen.Visible = false;
            label_temperature.Visible = false;

            // initial brings back the bars only. update_info brings back the bars and their value
            // labels.
            label_twb.Visible = false;
            label_temp.Visible = false;
            pictureBox_twb.Visible = false;
            pictureBox_temp.Visible = false;
        }

        /// <summary>
        /// Shared by both update paths. It derives the total and used sizes, writes the space
        /// labels, places the scale and draws the capacity bar. For example, 300 GiB used and 212
        /// GiB free give a total of 512 GiB. The labels then read "300.00 GB" and "512.00 GB", the
        /// scale reads "256 GB" and "512 GB", and the bar is at 58.59%.
        /// </summary>
        private void comm_info(DeviceData data, Language language)
        {
            label_usage.Text = language.readString("CAPACITY USAGE");

            ulong total_capacity;
            ulong usage_capacity = 0;

            // With a partition, the total is used plus free space rather than the raw capacity.
            // Without one, the raw capacity is shown, used and available read N/A, and the bar
            // stays at 0.
            if (data.iPartition > 0)
            {
                label_available.Text = string.Format("{0} : {1}", language.readString("Available space"), ulong_2_string(data.FreeBytesAvailable, true));

                usage_capacity = data.usageBytes;
                // With a partition, the total comes from used plus free space, not from
                // TotalNumberOfBytes.
                total_capacity = usage_capacity + data.FreeBytesAvailable;

                label_used.Text = string.Format("{0} : {1}", language.readString("Usage space"), ulong_2_string(usage_capacity, true));
            }
            else
            {
                label_available.Text = string.Format("{0} : N/A", language.readString("Available space"));
                label_used.Text = string.Format("{0} : N/A", language.readString("Usage space"));

                total_capacity = data.TotalNumberOfBytes;
            }

            label_total.Text = string.Format("{0} : {1}", language.readString("Total space"), ulong_2_string(total_capacity, true));

            // The scale's left end is always the fixed text "0".
            label_zero.Text = "0";
            label_max.Text = ulong_2_string(total_capacity, false);
            // The max label sits at the bar's right end and the mid label at its centre. Both
            // positions use widths set by the new text.
            label_max.Location = new Point(pictureBox_space.Size.Width - label_max.Size.Width + pictureBox_space.Location.X, label_max.Location.Y);
            label_mid.Text = ulong_2_string((total_capacity / 2), false);
            label_mid.Location = new Point((pictureBox_space.Size.Width - label_mid.Size.Width) / 2 + pictureBox_space.Location.X, label_mid.Location.Y);

            Decimal p = 100;
            // A zero total draws a full bar.
            if (total_capacity > 0)
            {
                // Converting to decimal before dividing keeps the fraction. Without it, ulong
                // division would give 0 for any partial use.
                p = Convert.ToDecimal(usage_capacity) / total_capacity * 100;
            }
            // The bar gets a percent from 0 to 100, or 100 when the total is zero.
            pictureBox_space.Image = library.drawBarLife(p, 2);            
        }


        /// <summary>
        /// Formats bytes in 1024-based units. The tests are strictly greater, so exactly 1073741824
        /// shows "1024 MB". With dot, 1610612736 shows "1.50 GB"; without it, "1 GB". Only the GB
        /// range has decimals.
        /// </summary>
        private string ulong_2_string(ulong value, bool dot)
        {
            string str = "";
            ulong tmp_variable;
            decimal tmp_decimal;
            // The strict > means exactly 1 GiB falls to the MB branch.
            if (value > 1073741824L)
            {
              if (dot)
              {
                tmp_decimal = value / (Decimal) 1073741824L;
                str = tmp_decimal.ToString("0.00") + " GB";
              }
              else
              {
                // Integer division truncates, so 1.9 GiB shows "1 GB" on the scale labels.
                tmp_variable = value / 1073741824L;
                str = tmp_variable.ToString() + " GB";
              }
            }
            else if (value > 1048576L)
            {
                // This also truncates; 5.5 MiB shows "5 MB".
                tmp_variable = value / 1048576L;
                str = tmp_variable.ToString() + " MB";
            }
            else if (value > 1024L)
            {
                tmp_variable = value / 1024L;
                str = tmp_variable.ToString() + " KB";
            }
            else
            {
                // Values of 1024 or less are shown as plain bytes, for example "1024 B".
                str = value.ToString() + " B";
            }

            return str;
        }


        /// <summary>
        /// Disposes the component container, when present, only on an explicit dispose, then lets
        /// the base Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The positions here are only starting points. The code later moves label_max, label_mid,
        /// label_twb and label_temp sideways, keeping their Y. Placeholder texts such as "zero" are
        /// overwritten by initial or the update methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_model = new System.Windows.Forms.Label();
            this.label_SN = new System.Windows.Forms.Label();
            this.label_FW = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_mid = new System.Windows.Forms.Label();
            this.label_max = new System.Windows.Forms.Label();
            this.label_zero = new System.Windows.Forms.Label();
            this.label_total = new System.Windows.Forms.Label();
            this.label_used = new System.Windows.Forms.Label();
            this.pictureBox_space = new System.Windows.Forms.PictureBox();
            this.label_available = new System.Windows.Forms.Label();
            this.label_usage = new System.Windows.Forms.Label();
            this.pictureBox_twb = new System.Windows.Forms.PictureBox();
            this.pictureBox_temp = new System.Windows.Forms.PictureBox();
            this.label_writen = new System.Windows.Forms.Label();
            this.label_temperature = new System.Windows.Forms.Label();
            this.label_twb = new System.Windows.Forms.Label();
            this.label_temp = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_space)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_twb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_temp)).BeginInit();
            this.SuspendLayout();
            // 
            // label_model
            // 
            this.label_model.AutoSize = true;
            this.label_model.BackColor = System.Drawing.Color.Transparent;
            this.label_model.Location = new System.Drawing.Point(29, 25);
            this.label_model.Name = "label_model";
            this.label_model.Size = new System.Drawing.Size(69, 18);
            this.label_model.TabIndex = 0;
            this.label_model.Text = "Model :";
            // 
            // label_SN
            // 
            this.label_SN.AutoSize = true;
            this.label_SN.BackColor = System.Drawing.Color.Transparent;
            this.label_SN.Location = new System.Drawing.Point(29, 50);
            this.label_SN.Name = "label_SN";
            this.label_SN.Size = new System.Drawing.Size(136, 18);
            this.label_SN.TabIndex = 1;
            this.label_SN.Text = "Serial Number :";
            // 
            // label_FW
            // 
            this.label_FW.AutoSize = true;
            this.label_FW.BackColor = System.Drawing.Color.Transparent;
            this.label_FW.Location = new System.Drawing.Point(29, 75);
            this.label_FW.Name = "label_FW";
            this.label_FW.Size = new System.Drawing.Size(162, 18);
            this.label_FW.TabIndex = 2;
            this.label_FW.Text = "Firmware Version :";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::BrinoMex.Properties.Resources.conversation2;
            this.panel1.Controls.Add(this.label_mid);
            this.panel1.Controls.Add(this.label_max);
            this.panel1.Controls.Add(this.label_zero);
            this.panel1.Controls.Add(this.label_total);
            this.panel1.Controls.Add(this.label_used);
            this.panel1.Controls.Add(this.pictureBox_space);
            this.panel1.Controls.Add(this.label_available);
            this.panel1.Controls.Add(this.label_usage);
            this.panel1.Location = new System.Drawing.Point(12, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 182);
            this.panel1.TabIndex = 3;
            // 
            // label_mid
            // 
            this.label_mid.AutoSize = true;
            this.label_mid.BackColor = System.Drawing.Color.Transparent;
            this.label_mid.Location = new System.Drawing.Point(203, 159);
            this.label_mid.Name = "label_mid";
            this.label_mid.Size = new System.Drawing.Size(43, 18);
            this.label_mid.TabIndex = 8;
            this.label_mid.Text = "zero";
            // 
            // label_max
            // 
            this.label_max.AutoSize = true;
            this.label_max.BackColor = System.Drawing.Color.Transparent;
            this.label_max.Location = new System.Drawing.Point(380, 159);
            this.label_max.Name = "label_max";
            this.label_max.Size = new System.Drawing.Size(43, 18);
            this.label_max.TabIndex = 7;
            this.label_max.Text = "zero";
            // 
            // label_zero
            // 
            this.label_zero.AutoSize = true;
            this.label_zero.BackColor = System.Drawing.Color.Transparent;
            this.label_zero.Location = new System.Drawing.Point(30, 159);
            this.label_zero.Name = "label_zero";
            this.label_zero.Size = new System.Drawing.Size(18, 18);
            this.label_zero.TabIndex = 6;
            this.label_zero.Text = "0";
            // 
            // label_total
            // 
            this.label_total.AutoSize = true;
            this.label_total.BackColor = System.Drawing.Color.Transparent;
            this.label_total.Location = new System.Drawing.Point(30, 100);
            this.label_total.Name = "label_total";
            this.label_total.Size = new System.Drawing.Size(63, 18);
            this.label_total.TabIndex = 5;
            this.label_total.Text = "Total :";
            // 
            // label_used
            // 
            this.label_used.AutoSize = true;
            this.label_used.BackColor = System.Drawing.Color.Transparent;
            this.label_used.Location = new System.Drawing.Point(30, 75);
            this.label_used.Name = "label_used";
            this.label_used.Size = new System.Drawing.Size(62, 18);
            this.label_used.TabIndex = 4;
            this.label_used.Text = "Used :";
            // 
            // pictureBox_space
            // 
            this.pictureBox_space.BackgroundImage = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_L;
            this.pictureBox_space.Location = new System.Drawing.Point(30, 125);
            this.pictureBox_space.Name = "pictureBox_space";
            this.pictureBox_space.Size = new System.Drawing.Size(391, 31);
            this.pictureBox_space.TabIndex = 3;
            this.pictureBox_space.TabStop = false;
            // 
            // label_available
            // 
            this.label_available.AutoSize = true;
            this.label_available.BackColor = System.Drawing.Color.Transparent;
            this.label_available.Location = new System.Drawing.Point(30, 50);
            this.label_available.Name = "label_available";
            this.label_available.Size = new System.Drawing.Size(96, 18);
            this.label_available.TabIndex = 2;
            this.label_available.Text = "Available :";
            // 
            // label_usage
            // 
            this.label_usage.AutoSize = true;
            this.label_usage.BackColor = System.Drawing.Color.Transparent;
            this.label_usage.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_usage.Location = new System.Drawing.Point(30, 14);
            this.label_usage.Name = "label_usage";
            this.label_usage.Size = new System.Drawing.Size(198, 23);
            this.label_usage.TabIndex = 1;
            this.label_usage.Text = "CAPACITY USAGE";
            // 
            // pictureBox_twb
            // 
            this.pictureBox_twb.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_twb.BackgroundImage = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_s;
            this.pictureBox_twb.Location = new System.Drawing.Point(33, 365);
            this.pictureBox_twb.Name = "pictureBox_twb";
            this.pictureBox_twb.Size = new System.Drawing.Size(168, 29);
            this.pictureBox_twb.TabIndex = 4;
            this.pictureBox_twb.TabStop = false;
            // 
            // pictureBox_temp
            // 
            this.pictureBox_temp.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_temp.BackgroundImage = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_s;
            this.pictureBox_temp.Location = new System.Drawing.Point(267, 365);
            this.pictureBox_temp.Name = "pictureBox_temp";
            this.pictureBox_temp.Size = new System.Drawing.Size(168, 29);
            this.pictureBox_temp.TabIndex = 5;
            this.pictureBox_temp.TabStop = false;
            // 
            // label_writen
            // 
            this.label_writen.AutoSize = true;
            this.label_writen.BackColor = System.Drawing.Color.Transparent;
            this.label_writen.Location = new System.Drawing.Point(30, 335);
            this.label_writen.Name = "label_writen";
            this.label_writen.Size = new System.Drawing.Size(170, 18);
            this.label_writen.TabIndex = 6;
            this.label_writen.Text = "Total Bytes Writted";
            // 
            // label_temperature
            // 
            this.label_temperature.AutoSize = true;
            this.label_temperature.BackColor = System.Drawing.Color.Transparent;
            this.label_temperature.Location = new System.Drawing.Point(264, 335);
            this.label_temperature.Name = "label_temperature";
            this.label_temperature.Size = new System.Drawing.Size(178, 18);
            this.label_temperature.TabIndex = 7;
            this.label_temperature.Text = "Current Temperature";
            // 
            // label_twb
            // 
            this.label_twb.AutoSize = true;
            this.label_twb.BackColor = System.Drawing.Color.Transparent;
            this.label_twb.Location = new System.Drawing.Point(183, 400);
            this.label_twb.Name = "label_twb";
            this.label_twb.Size = new System.Drawing.Size(18, 18);
            this.label_twb.TabIndex = 9;
            this.label_twb.Text = "0";
            // 
            // label_temp
            // 
            this.label_temp.AutoSize = true;
            this.label_temp.BackColor = System.Drawing.Color.Transparent;
            this.label_temp.Location = new System.Drawing.Point(417, 400);
            this.label_temp.Name = "label_temp";
            this.label_temp.Size = new System.Drawing.Size(18, 18);
            this.label_temp.TabIndex = 10;
            this.label_temp.Text = "0";
            // 
            // DeviceInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::BrinoMex.Properties.Resources.Conversation1;
            this.ClientSize = new System.Drawing.Size(479, 433);
            this.Controls.Add(this.label_temp);
            this.Controls.Add(this.label_twb);
            this.Controls.Add(this.label_temperature);
            this.Controls.Add(this.label_writen);
            this.Controls.Add(this.pictureBox_temp);
            this.Controls.Add(this.pictureBox_twb);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label_FW);
            this.Controls.Add(this.label_SN);
            this.Controls.Add(this.label_model);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "DeviceInfo";
            this.Text = "DeviceInfo";
            this.Shown += new System.EventHandler(this.DeviceInfo_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_space)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_twb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_temp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
