/*
 * Edits the alert settings for one storage device and can send a test mail. update_info takes a
 * DeviceData, builds a text summary of model, serial number and SMART attributes, resets every
 * control through clean_para, then asks alert_info for the device's stored setting string and
 * fills the controls from it. button_save_Click writes the controls back into the same
 * comma-separated tag format and passes it to alert_info.alert_add, and button_cancel_Click
 * removes it with alert_cancel; both then report through update_call. language must be assigned
 * before the form is shown, and update_info must run before Save, Cancel or Test Mail have a
 * device to act on.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrinoMex
{
    public partial class AlertNotifyForm : Form
    {
        #region public variable
        public Library library;

        public display_smart smart_info;

        /// <summary>
        /// Source of every visible string; read in the Shown handler, in update_info and for each
        /// message box, so a null value throws on first use.
        /// </summary>
        public Language language;

        /// <summary>
        /// Store of the per-device settings: alert_compare returns the stored string for a device,
        /// while alert_add and alert_cancel report success as a bool.
        /// </summary>
        public AlertInfo alert_info;
        /// <summary>
        /// Called with true and the serial number after a successful save, and with false after a
        /// successful cancel.
        /// </summary>
        public alert_update update_call;
        #endregion

        #region private variable
        /// <summary>
        /// Last device given to update_info with a non-null SMART list; clean_para reads its
        /// temperature and erase values to decide which checkboxes stay usable.
        /// </summary>
        DeviceData keep_data;
        /// <summary>
        /// Mail body for Test Mail; stays empty until update_info runs, and button_send_Click
        /// refuses to send while it is empty.
        /// </summary>
        string smart_string = "";
        /// <summary>
        /// Serial number used as the key into alert_info; empty means no device has been loaded,
        /// and Cancel then does nothing.
        /// </summary>
        string sn = "";
        #endregion

        #region constructor
        public AlertNotifyForm()
        {
            InitializeComponent();
        }//AlertNotifyForm
        #endregion

        #region local method
        /// <summary>
        /// Replaces the designer's captions with translated ones once the form first appears; the
        /// model and serial labels are not set here because update_info fills them with device
        /// values.
        /// </summary>
        private void AlertNotifyForm_Shown(object sender, EventArgs e)
        {
            checkBox_temperature.Text = language.readString("Temperature");
            label_above.Text = language.readString("Above");
            label_below.Text = language.readString("Below");
            checkBox_erase.Text = language.readString("AVG. Erase Count");
            label_count.Text = language.readString("Count");
            checkBox_health.Text = language.readString("Health");
            checkBox_capacity.Text = language.readString("Capacity");
            checkBox_smart.Text = language.readString("SMART Info");
            checkBox_mail.Text = language.readString("EMail Alert");
            label_host.Text = language.readString("Host");
            label_from.Text = language.readString("From");
            label_to.Text = language.readString("To");
            label_port.Text = language.readString("Port");
            label_id.Text = language.readString("ID");
            label_password.Text = language.readString("Password");
            button_send.Text = language.readString("Test Mail");
            checkBox_log.Text = language.readString("Auto Log File");
            label_refresh.Text = language.readString("Refresh Timer (minitues)");
            button_save.Text = language.readString("Save");
            button_cancel.Text = language.readString("Cancel");
        }//AlertNotifyForm_Shown

        /// <summary>
        /// Does nothing when data.smart is null, so the form keeps showing the previous device and
        /// its settings.
        /// </summary>
        public void update_info(DeviceData data)
        {
            if (data.smart != null)
            {
                keep_data = data;
                sn = data.SN;

                label_model.Text = string.Format("{0} : {1}", language.readString("Model"), data.model);
                label_SN.Text = string.Format("{0} : {1}", language.readString("Serial Number"), data.SN);
                // The summary starts with the two label lines, so the mail body begins with model
                // and serial number in the current language.
                smart_string = label_model.Text + Environment.NewLine + label_SN.Text + Environment.NewLine;

                // Tracks IDs already written so a repeated ID reads its value from smart_info
                // under the ID with one "*" appended; e.g. two entries with ID "05" use keys "05"
                // and "05*", and a third would also use "05*" because only one star is ever added.
                List<string> seen_ids = new List<string>();

                for (int i = 0; i < data.smart.Count; i++)
                {
                    // Each entry must have at least four comma-separated fields; the first is the
                    // ID and the fourth is written before the "=" in the summary line, as in
                    // "id,field4=value".
                    string[] sm = data.smart[i].Split(',');

                    string key = sm[0];
                    for (int j = 0; j < seen_ids.Count; j++)
                    {
                        if (sm[0] == seen_ids[j])
                        {
                            key += "*";
                            break;
                        }//if
                    }//for j
                    smart_string += String.Format("{0},{1}={2}", sm[0], sm[3], data.smart_info[key]) + Environment.NewLine;
                    seen_ids.Add(sm[0]);
                }//for

                // Resetting first makes every item missing from the stored string fall back to its
                // default instead of keeping the previous device's value.
                clean_para();

                // An empty string means nothing is stored for this device, so the defaults from
                // clean_para stay.
                string alert_setting = alert_info.alert_compare(data);
                if (alert_setting != "")
                {
                    // The string is a run of tags, each followed by a fixed number of values that
                    // the loop skips with i; e.g. "Temperature,70,20,Health,50,Refresh,5" reads 70
                    // and 20 at i=0, jumps to i=3 for Health, then to i=5 for Refresh. Tokens
                    // matching no tag, such as a trailing empty one, are passed over.
                    string[] parameter = alert_setting.Split(',');

                    for (int i = 0; i < parameter.Length; i++)
                    {
                        // Seven positional values follow: host, from, to, port, SSL flag, ID and
                        // password, in the order button_save_Click writes them.
                        if (parameter[i] == "Mail")
                        {
                            checkBox_mail.Checked = true;
                            textBox_host.Text = parameter[i + 1];
                            textBox_from.Text = parameter[i + 2];
                            textBox_to.Text = parameter[i + 3];
                            textBox_port.Text = parameter[i + 4];
                            // Only the exact text "ON" turns SSL on; any other value leaves it
                            // off.
                            checkBox_ssl.Checked = (parameter[i + 5] == "ON") ? true : false;
                            textBox_id.Text = parameter[i + 6];
                            textBox_password.Text = parameter[i + 7];
                            i += 7;
                        }//if Mail
                        else if (parameter[i] == "Temperature")
                        {
                            // Setting Checked raises CheckedChanged, which enables the matching
                            // inner panel so the loaded values can be edited.
                            checkBox_temperature.Checked = true;
                            textBox_above.Text = parameter[i + 1];
                            textBox_below.Text = parameter[i + 2];
                            i += 2;
                        }//if temperature
                        else if (parameter[i] == "Erase")
                        {
                            checkBox_erase.Checked = true;
                            textBox_erase.Text = parameter[i + 1];
                            i++;
                        }//if erase
                        else if (parameter[i] == "Health")
                        {
                            checkBox_health.Checked = true;
                            // NumericUpDown rejects values outside its Minimum and Maximum (5 to
                            // 95 in the designer) with an exception, so the stored health value
                            // must lie in that range.
                            nud_health.Value = Convert.ToInt32(parameter[i + 1]);
                            i++;
                        }//if health
                        else if (parameter[i] == "Capacity")
                        {
                            checkBox_capacity.Checked = true;
                            textBox_capacity.Text = parameter[i + 1];
                            i++;
                        }//if capacity
                        else if (parameter[i] == "Smart")
                        {
                            checkBox_smart.Checked = true;
                        }//if Smart
                        else if (parameter[i] == "Log")
                        {
                            checkBox_log.Checked = true;
                        }//if log
                        else if (parameter[i] == "Refresh")
                        {
                            textBox_refresh.Text = parameter[i + 1];
                            i++;
                        }//if refresh
                    }//for i
                }//if alert_setting != ""
            }//if smart != null
        }//update_info

        /// <summary>
        /// Restores the default values and clears every checkbox; a checkbox that changes to
        /// unchecked also disables its inner panel through its CheckedChanged handler.
        /// </summary>
        private void clean_para()
        {
            checkBox_mail.Checked = false;
            textBox_host.Text = "";
            textBox_from.Text = "";
            textBox_to.Text = "";
            textBox_port.Text = "";
            checkBox_ssl.Checked = false;
            textBox_id.Text = "";
            textBox_password.Text = "";

            checkBox_temperature.Checked = false;
            textBox_above.Text = "70";
            textBox_below.Text = "20";
            // A device reporting -1 for temperature gets its temperature checkbox disabled, so the
            // alert cannot be turned on by hand; the same rule applies to the erase count below,
            // while health and capacity stay as they are.
            checkBox_temperature.Enabled = (keep_data.SMART_Temperature == -1) ? false : true;

            checkBox_erase.Checked = false;
            textBox_erase.Text = "100";
            checkBox_erase.Enabled = (keep_data.SMART_AverageErase == -1) ? false : true;

            checkBox_health.Checked = false;
            nud_health.Value = 50;

            checkBox_capacity.Checked = false;
            textBox_capacity.Text = "100";

            checkBox_smart.Checked = false;
            checkBox_log.Checked = false;
            textBox_refresh.Text = "5";
        }//clean_para
        #endregion

        #region operation event
        /// <summary>
        /// Sends smart_string with subject "smart" through the SMTP server typed in the mail panel,
        /// after check_mail_parameter confirms that no field is empty.
        /// </summary>
        private void button_send_Click(object sender, EventArgs e)
        {
            if (check_mail_parameter())
            {
                if (smart_string != "")
                {
                    try
                    {
                        // Convert.ToInt32 throws for a port too large for an int, e.g.
                        // "99999999999"; that happens inside the try, so the error text is shown
                        // like any mail failure. The using block disposes the client after Send.
                        using (SmtpClient smtp = new SmtpClient(textBox_host.Text, Convert.ToInt32(textBox_port.Text)))
                        {
                            smtp.Credentials = new NetworkCredential(textBox_id.Text, textBox_password.Text);
                            smtp.EnableSsl = checkBox_ssl.Checked;
                            smtp.Send(textBox_from.Text, textBox_to.Text, "smart", smart_string);
                        }
                        MessageBox.Show(language.readString("Finished"));
                    }
                    catch (Exception mail_err)
                    {
                        MessageBox.Show(mail_err.Message);
                    }
                }//if smart_string != ""
                else
                {
                    MessageBox.Show(language.readString("No Smart Info"));
                }//else
            }//check_mail_parameter
        }//button_send_Click

        /// <summary>
        /// Builds the setting string that update_info parses, with tags in a fixed order; e.g.
        /// temperature 70/20, health 50 and Auto Log with refresh 5 give
        /// "Temperature,70,20,Health,50,Log,Refresh,5".
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            string parameter = "";
            // The above limit must not be lower than the below limit. Equal values pass, e.g. 40
            // and 40. The boxes accept only digits and control keys; an empty box gets the same
            // message.
            int above, below;
            if (checkBox_temperature.Checked && (!int.TryParse(textBox_above.Text, out above) || !int.TryParse(textBox_below.Text, out below) || above < below))
            {
                MessageBox.Show(language.readString("temp range"));
                return;
            }//if temperature above and down

            if (checkBox_temperature.Checked)
            {
                parameter += "Temperature," + textBox_above.Text + "," + textBox_below.Text + ",";
            }//if temperature
            // A checked erase box with empty text is left out of the string, so after reloading
            // the checkbox comes back unchecked; capacity below works the same way.
            if (checkBox_erase.Checked && textBox_erase.Text != "")
            {
                parameter += "Erase," + textBox_erase.Text + ",";
            }//if erase

            if (checkBox_health.Checked)
            {
                parameter += "Health," + nud_health.Value.ToString() + ",";
            }//if health

            if (checkBox_capacity.Checked && textBox_capacity.Text != "")
            {
                parameter += "Capacity," + textBox_capacity.Text + ",";
            }//if capacity

            if (checkBox_smart.Checked)
            {
                parameter += "Smart,";
            }//if smart

            // When a mail field is empty, check_mail_parameter shows its message but the save
            // still goes on, just without the mail settings.
            if (checkBox_mail.Checked && check_mail_parameter())
            {
                parameter += String.Format("Mail,{0},{1},{2},{3},{4},{5},{6},",
                                           textBox_host.Text,
                                           textBox_from.Text,
                                           textBox_to.Text,
                                           textBox_port.Text,
                                           (checkBox_ssl.Checked) ? "ON" : "OFF",
                                           textBox_id.Text,
                                           textBox_password.Text);
            }//if mail

            if (checkBox_log.Checked)
            {
                parameter += "Log,";
            }//if auto log

            // Refresh is always appended last with no trailing comma, even when the box is empty;
            // "Refresh," then reloads as an empty refresh box.
            parameter += "Refresh," + textBox_refresh.Text;

            if (parameter != "")
            {
                // The form is notified and the success message shown only when the store accepts
                // the string.
                if (alert_info.alert_add(sn, parameter))
                {
                    update_call(true, sn);
                    MessageBox.Show(language.readString("Finished"));
                }//if OK
                else
                {
                    MessageBox.Show(language.readString("Failed"));
                }//else
            }//if parameter != ""
        }//button_save_Click

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // Without a loaded device there is nothing to remove; with one, the controls are reset
            // before the removal is attempted, whatever its result.
            if (sn != "")
            {
                clean_para();
                if (alert_info.alert_cancel(sn))
                {
                    update_call(false, sn);
                    MessageBox.Show(language.readString("Finished"));
                }//if OK
                else
                {
                    MessageBox.Show(language.readString("Failed"));
                }//else
            }//if sn != ""
        }//button_cancel_Click

        /// <summary>
        /// Checks host, from, to, port, ID and password in that order and reports only the first
        /// empty one; only emptiness is checked, not format.
        /// </summary>
        private bool check_mail_parameter()
        {
            bool OK = false;

            if (textBox_host.Text != "")
            {
                if (textBox_from.Text != "")
                {
                    if (textBox_to.Text != "")
                    {
                        if (textBox_port.Text != "")
                        {
                            if (textBox_id.Text != "")
                            {
                                if (textBox_password.Text != "")
                                {
                                    OK = true;
                                }//if
                                else
                                {
                                    MessageBox.Show(language.readString("Password content is empty"));
                                }//else
                            }//if
                            else
                            {
                                MessageBox.Show(language.readString("ID content is empty"));
                            }//else
                        }//if
                        else
                        {
                            MessageBox.Show(language.readString("Port content is empty"));
                        }//else
                    }//if
                    else
                    {
                        MessageBox.Show(language.readString("To address content is empty"));
                    }//else
                }//if
                else
                {
                    MessageBox.Show(language.readString("From address content is empty"));
                }//else
            }//if
            else
            {
                MessageBox.Show(language.readString("Host content is empty"));
            }//else

            return OK;
        }//check_mail_parameter

        /// <summary>
        /// Setting Handled discards the key, so only digits and control keys such as Backspace
        /// reach the box; the five handlers below apply the same filter to their own boxes.
        /// </summary>
        private void textBox_above_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }//if
        }//textBox_above_KeyPress

        private void textBox_below_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }//if
        }//textBox_below_KeyPress

        private void textBox_erase_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }//if
        }//textBox_erase_KeyPress

        private void textBox_capacity_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }//if
        }//textBox_capacity_KeyPress

        private void textBox_port_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }//if
        }//textBox_port_KeyPress

        private void textBox_refresh_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }//if
        }//textBox_refresh_KeyPress

        /// <summary>
        /// These handlers keep each inner panel usable only while its checkbox is checked; they
        /// also run when update_info or clean_para change Checked in code.
        /// </summary>
        private void checkBox_mail_CheckedChanged(object sender, EventArgs e)
        {
            panel_mail.Enabled = checkBox_mail.Checked;
        }//checkBox_mail_CheckedChanged

        private void checkBox_temperature_CheckedChanged(object sender, EventArgs e)
        {
            panel_temperature.Enabled = checkBox_temperature.Checked;
        }//checkBox_temperature_CheckedChanged

        private void checkBox_erase_CheckedChanged(object sender, EventArgs e)
        {
            panel_erase.Enabled = checkBox_erase.Checked;
        }//checkBox_erase_CheckedChanged

        private void checkBox_health_CheckedChanged(object sender, EventArgs e)
        {
            panel_health.Enabled = checkBox_health.Checked;
        }//checkBox_health_CheckedChanged

        private void checkBox_capacity_CheckedChanged(object sender, EventArgs e)
        {
            panel_capacity.Enabled = checkBox_capacity.Checked;
        }//checkBox_capacity_CheckedChanged
        #endregion
    }//AlertNotifyForm
}//BrinoMex
