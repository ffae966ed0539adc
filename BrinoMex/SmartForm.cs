/*
 * Shows a device's SMART attribute table and, in rd_mode, writes a plain-text report about the
 * same device. update_info must run first: it stores the DeviceData in data_current, fills the
 * grid from data.smart and data.smart_info, and shows or hides the report button.
 * button_report_Click then reads data_current for the capacity, wear and block sections. It reads
 * the grid back for the SMART section, so the report's attribute lines are whatever the grid holds
 * at that moment. ulong_2_string formats byte counts for the capacity lines, and the Health button
 * hands control back to the owner through health_info.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrinoMex
{
	/// <summary>
	/// Borderless form whose controls and layout come from InitializeComponent; callers set the
	/// public fields before showing it.
	/// </summary>
	public class SmartForm : Form
	{
		public Library library;
		/// <summary>
		/// Invoked with no arguments by the Health button; when it is null the button does nothing.
		/// </summary>
		public display_health health_info;
		/// <summary>
		/// Read only at the end of update_info, so a change takes effect on the next update.
		/// </summary>
		public bool rd_mode;

		/// <summary>
		/// Lets the report handler reach the same device the grid was filled from; it is unset
		/// until update_info has run.
		/// </summary>
		private DeviceData data_current;

		public SmartForm()
		{
			InitializeComponent();
		}

		private void SmartForm_Shown(object sender, EventArgs e)
		{
			// Replaces the designer's 14.25 point Verdana title with Arial bold sized in pixels.
			label_smart.Font = new Font("Arial", 18.0f, FontStyle.Bold, GraphicsUnit.Pixel);
		}

		public void update_info(DeviceData data, Language language)
		{
			data_current = data;

			button_health.Text = language.readString("HEALTH");
			// Centres the button across the form's outer width and keeps its Y; with a 473-wide
			// form and a 90-wide button, X becomes 191.
			button_health.Location = new Point((Size.Width - button_health.Size.Width) / 2, button_health.Location.Y);

			dataGridView1.Columns[0].HeaderText = language.readString("Item");
			dataGridView1.Columns[1].HeaderText = language.readString("Content");
			dataGridView1.Columns[2].HeaderText = language.readString("Value");

			// Clearing first makes a second call replace the rows instead of appending to them.
			dataGridView1.Rows.Clear();
			if (data.smart != null)
			{
				System.Collections.Generic.List<string> seen_ids = new System.Collections.Generic.List<string>();

				for (int i = 0; i < data.smart.Count; i++)
				{
					// Each entry is a comma-separated record with at least four fields: field 0 is
					// the attribute ID and field 3 the text shown as content; fewer fields throw.
					string[] smart_value = data.smart[i].Split(',');

					string head = smart_value[0];
					// A repeated ID gets one '*' appended to form its smart_info key, so a second
					// "05" reads key "05*". A third "05" also reads "05*", because the search
					// stops at the first match and adds only one star.
					for (int j = 0; j < seen_ids.Count; j++)
					{
						if (smart_value[0] == seen_ids[j])
						{
							head += '*';
							break;
						}
					}
						
					// The grid shows the bare ID while the value comes from the starred key, so
					// smart_info must hold a value for every key formed this way.
					dataGridView1.Rows.Add(new object[] { smart_value[0], smart_value[3], data.smart_info[head] });
					seen_ids.Add(smart_value[0]);
				}
			}
			
			// The report button is visible only in rd_mode.
			button_report.Visible = rd_mode;
		}

		private void button_health_Click(object sender, EventArgs e)
		{
			if (health_info != null)
			{
				health_info();
			}
		}

		private void button_report_Click(object sender, EventArgs e)
		{
			// The whole report is built in memory before the save dialog opens, so cancelling the
			// dialog writes nothing.
			string data_report = "[Device Info]" + Environment.NewLine;
			data_report += string.Format("Model : {0}", data_current.model) + Environment.NewLine;
			data_report += string.Format("Serial Number : {0}", data_current.SN) + Environment.NewLine;
			data_report += string.Format("Firmware Version : {0}", data_current.FW) + Environment.NewLine;
			data_report += string.Format("Controller : {0}", data_current.controller) + Environment.NewLine;

			data_report += "[Capacity usage]" + Environment.NewLine;
			// With no partition the capacity lines read N/A and the partition total is left out;
			// the whole-device total below is written either way.
			if (data_current.iPartition > 0)
			{
				data_report += string.Format("Avaiable : {0}", ulong_2_string(data_current.FreeBytesAvailable, true)) + Environment.NewLine;
				data_report += string.Format("Used : {0}", ulong_2_string(data_current.usageBytes, true)) + Environment.NewLine;
				data_report += string.Format("Total : {0}", ulong_2_string(data_current.usageBytes + data_current.FreeBytesAvailable, true)) + Environment.NewLine;
			}
			else
			{
				data_report += "Available : N/A" + Environment.NewLine;
				data_report += "Used : N/A" + Environment.NewLine;
			}
			data_report += string.Format("Total(Devices) : {0}", ulong_2_string(data_current.TotalNumberOfBytes, true)) + Environment.NewLine;

			decimal pecentage = 0;
			// A zero device size skips the usage, host write and endurance lines entirely, so
			// every division inside sees a non-zero TotalNumberOfBytes.
			if (data_current.TotalNumberOfBytes != 0)
			{
				// Used share of the device from its total and free bytes: 1000 total with 500 free
				// gives 0.5, shown as "50.00 %", because "P" multiplies by 100.
				pecentage = (decimal)(data_current.TotalNumberOfBytes - data_current.TotalNumberOfFreeBytes) / (decimal)data_current.TotalNumberOfBytes;
				data_report += string.Format("Percentage : {0}", pecentage.ToString("P")) + Environment.NewLine;

				pecentage = data_current.SMART_TWB / (decimal)(1024 * 1024);
				data_report += string.Format("Host Write : {0} TB", pecentage.ToString("0.00")) + Environment.NewLine;

				// Endurance estimate: capacity times PE_Cycle, scaled down by 1024 four times,
				// then divided by WAF. The first three divisions run on ulong and truncate. For
				// 2^40 bytes, PE_Cycle 3000 and WAF 2 this gives 3072000, then 3000, then 1500.
				// WAF must be non-zero.
				pecentage = (decimal)((ulong)((long)data_current.TotalNumberOfBytes * data_current.PE_Cycle) / 1024 / 1024 / 1024) / 1024 / data_current.WAF;
				data_report += string.Format("TBW : {0} TB", pecentage.ToString("0.00")) + Environment.NewLine;

				// A zero estimate writes N/A instead of dividing by it.
				if (pecentage != 0)
				{
					// Host writes divided by the endurance estimate give the share of rated writes
					// already used.
					pecentage = (decimal)(data_current.SMART_TWB / 1024) / 1024 / pecentage;
					data_report += string.Format("Percentage : {0}", pecentage.ToString("P")) + Environment.NewLine;
				}
				else
				{
					data_report += "Percentage : N/A" + Environment.NewLine;
				}
			}

			if (data_current.SMART_Temperature != -1)
			{
				data_report += string.Format("Temperature : {0} ℃", data_current.SMART_Temperature) + Environment.NewLine;
			}
			else
			{
				data_report += "Temperature : N/A" + Environment.NewLine;
			}

			data_report += "[Health]" + Environment.NewLine;
			// SMART_RemainLife is on a 0–100 scale; -1 means it was not reported, and the value is
			// then derived from the erase counts.
			pecentage = data_current.SMART_RemainLife;
			if (pecentage == -1)
			{
				// An average at or above PE_Cycle clamps to 0 instead of going negative.
				if (data_current.SMART_AverageErase >= data_current.PE_Cycle)
				{
					pecentage = 0;
				}
				else
				{
					// An average of 300 with PE_Cycle 3000 gives (1 − 0.1) × 100 = 90.
					pecentage = (1 - ((decimal)data_current.SMART_AverageErase / (decimal)data_current.PE_Cycle)) * 100;
				}
			}

			data_report += string.Format("AverageErase : {0}", data_current.SMART_AverageErase) + Environment.NewLine;
			data_report += string.Format("PE_Cycle : {0}", data_current.PE_Cycle) + Environment.NewLine;
			// Dividing by 100 undoes the 0–100 scale because "P" multiplies by 100 again, so 90
			// prints as "90.00 %".
			data_report += string.Format("Percentage : {0}", (pecentage / 100).ToString("P")) + Environment.NewLine;

			data_report += "[WEAR OUT COUNT]" + Environment.NewLine;
			data_report += string.Format("Total LBA Read Count : {0}", data_current.SMART_TRB) + Environment.NewLine;
			data_report += string.Format("Total LBA Write Count : {0}", data_current.SMART_TWB) + Environment.NewLine;
			// A counter value of -1 means not reported and prints as N/A; the same rule applies to
			// the counters below.
			if (data_current.SMART_TotalErase != -1)
			{
				data_report += string.Format("Total Erase Count : {0}", data_current.SMART_TotalErase) + Environment.NewLine;
			}
			else
			{
				data_report += "Total Erase Count : N/A" + Environment.NewLine;
			}

			if (data_current.SMART_MinErase != -1)
			{
				data_report += string.Format("Minimum Erase Count : {0}", data_current.SMART_MinErase) + Environment.NewLine;
			}
			else
			{
				data_report += "Minimum Erase Count : N/A" + Environment.NewLine;
			}

			if (data_current.SMART_MaxErase != -1)
			{
				data_report += string.Format("Maximum Erase Count : {0}", data_current.SMART_MaxErase) + Environment.NewLine;
			}
			else
			{
				data_report += "Maximum Erase Count : N/A" + Environment.NewLine;
			}

			if (data_current.SMART_AverageErase != -1)
			{
				data_report += string.Format("Average Erase Count : {0}", data_current.SMART_AverageErase) + Environment.NewLine;
			}
			else
			{
				data_report += "Average Erase Count : N/A" + Environment.NewLine;
			}

			data_report += "[Block Info]" + Environment.NewLine;
			// With both counts zero the ratio shows 100 %; otherwise NOVSB 95 and RIBC 5 give
			// 0.95.
			if (data_current.SMART_NOVSB + data_current.SMART_RIBC == 0)
			{
				pecentage = 1;
			}
			else
			{
				pecentage = (decimal)(data_current.SMART_NOVSB) / ((decimal)data_current.SMART_NOVSB + (decimal)data_current.SMART_RIBC);
			}
			data_report += string.Format("Valid Spare Blocks : {0}", pecentage.ToString("P")) + Environment.NewLine;

			if (data_current.SMART_NOVSB != -1)
			{
				data_report += string.Format("Number of Valid Spare Blocks : {0}", data_current.SMART_NOVSB) + Environment.NewLine;
			}
			else
			{
				data_report += "Number of Valid Spare Blocks : N/A" + Environment.NewLine;
			}

			data_report += string.Format("Number of New Bad Blocks : {0}", data_current.SMART_RIBC) + Environment.NewLine;

			if (data_current.SMART_HER != -1)
			{
				data_report += string.Format("Hardware ECC Recoveries : {0}", data_current.SMART_HER) + Environment.NewLine;
			}
			else
			{
				data_report += "Hardware ECC Recoveries : N/A" + Environment.NewLine;
			}

			data_report += "[SMART]" + Environment.NewLine;

			for (int i = 0; i < dataGridView1.RowCount; i++)
			{
				// Cell 2 holds hex text taken from smart_info. A non-empty value is also written
				// in decimal, so "1A" adds " , 26". Text that is not hex makes Convert.ToUInt64
				// throw.
				string hex_value = dataGridView1.Rows[i].Cells[2].Value.ToString();
				data_report += dataGridView1.Rows[i].Cells[0].Value.ToString() + "," + dataGridView1.Rows[i].Cells[1].Value.ToString()+
										" : " + hex_value;
				if (hex_value != "")
				{
					data_report +=" , " + Convert.ToUInt64(hex_value, 16).ToString();
				}
				data_report += Environment.NewLine;
			}

			SaveFileDialog sf = new SaveFileDialog();
			sf.Title = "Save Report File";
			sf.Filter = "Report|*.txt";
			if (sf.ShowDialog() == DialogResult.OK)
			{
				// Any exception from the write shows "Failed" instead of propagating.
				try
				{
					System.IO.File.WriteAllText(sf.FileName, data_report);
					MessageBox.Show("OK");
				}
				catch
				{
					MessageBox.Show("Failed");
				}
			}
		}

		/// <summary>
		/// Picks the largest unit the value strictly exceeds, so exactly 1024 prints "1024 B". Only
		/// the GB branch honours dot: 1610612736 gives "1.50 GB" with it and "1 GB" without. MB and
		/// KB always truncate, so 5000000 gives "4 MB".
		/// </summary>
		private string ulong_2_string(ulong value, bool dot)
		{
			string new_value = "";

			if (value > (1024 * 1024 * 1024))
			{
				if (dot)
				{
					new_value = ((decimal)value / (1024 * 1024 * 1024)).ToString("0.00") + " GB";
				}
				else
				{
					ulong gb = value / (1024 * 1024 * 1024);
					new_value = gb.ToString() + " GB";
				}
			}
			else if (value > (1024 * 1024))
			{
				ulong mb = value / (1024 * 1024);
				new_value = mb.ToString() + " MB";
			}
			else if (value > (1024))
			{
				new_value = (value / 1024).ToString() + " KB";
			}
			else
			{
				new_value = value.ToString() + " B";
			}

			return new_value;
		}
		
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so this check skips it and
			// base.Dispose releases the child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this.button_health = new System.Windows.Forms.Button();
			this.label_smart = new System.Windows.Forms.Label();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.button_report = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// button_health
			// 
			this.button_health.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_health.Location = new System.Drawing.Point(203, 392);
			this.button_health.Margin = new System.Windows.Forms.Padding(2);
			this.button_health.Name = "button_health";
			this.button_health.Size = new System.Drawing.Size(90, 30);
			this.button_health.TabIndex = 14;
			this.button_health.Text = "Health";
			this.button_health.UseVisualStyleBackColor = true;
			this.button_health.Click += new System.EventHandler(this.button_health_Click);
			// 
			// label_smart
			// 
			this.label_smart.AutoSize = true;
			this.label_smart.BackColor = System.Drawing.Color.Transparent;
			this.label_smart.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_smart.Location = new System.Drawing.Point(10, 7);
			this.label_smart.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label_smart.Name = "label_smart";
			this.label_smart.Size = new System.Drawing.Size(165, 23);
			this.label_smart.TabIndex = 15;
			this.label_smart.Text = "S.M.A.R.T Info";
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.ColumnHeadersHeight = 25;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView1.Location = new System.Drawing.Point(5, 37);
			this.dataGridView1.Margin = new System.Windows.Forms.Padding(2);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 24;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(465, 345);
			this.dataGridView1.TabIndex = 16;
			// 
			// Column1
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
			this.Column1.HeaderText = "ID";
			this.Column1.Name = "Column1";
			this.Column1.Width = 40;
			// 
			// Column2
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
			this.Column2.HeaderText = "Content";
			this.Column2.Name = "Column2";
			this.Column2.Width = 280;
			// 
			// Column3
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Column3.DefaultCellStyle = dataGridViewCellStyle5;
			this.Column3.HeaderText = "Value";
			this.Column3.Name = "Column3";
			this.Column3.Width = 125;
			// 
			// button_report
			// 
			this.button_report.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_report.Location = new System.Drawing.Point(380, 392);
			this.button_report.Margin = new System.Windows.Forms.Padding(2);
			this.button_report.Name = "button_report";
			this.button_report.Size = new System.Drawing.Size(90, 30);
			this.button_report.TabIndex = 17;
			this.button_report.Text = "Report";
			this.button_report.UseVisualStyleBackColor = true;
			this.button_report.Visible = false;
			this.button_report.Click += new System.EventHandler(this.button_report_Click);
			// 
			// SmartForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::BrinoMex.Properties.Resources.Conversation1;
			this.ClientSize = new System.Drawing.Size(473, 433);
			this.Controls.Add(this.button_report);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.label_smart);
			this.Controls.Add(this.button_health);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.Name = "SmartForm";
			this.Text = "SmartForm";
			this.Shown += new System.EventHandler(this.SmartForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_smart;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.Button button_health;
		private System.Windows.Forms.Button button_report;

		#endregion
	}
}
