/*
 * Edits the model table and the per-controller SMART settings held in a ModelInfo, then writes
 * both back out as one text file or one encrypted file. The single model table keeps industrial
 * rows first and commercial rows from commercial_index onward. The radio buttons choose which of
 * those two slices fills the list view, and index holds the list position of the selected row,
 * which the handlers convert back to a table row. The SMART tab works on five parallel lists
 * (controller_smart, smart_list, smart_type, erase_switch, speed_switch), all addressed by the
 * combo box position, so every add and delete must touch all five at the same index. model_info
 * must be assigned before the form is shown, because the first list fill reads it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

namespace BrinoMex
{
    public partial class DataForm : Form
    {
        /// <summary>
        /// List position of the selected row in listView1, not a table row index, and -1 means
        /// nothing is selected. It is reset to -1 whenever the list is rebuilt or a row is deleted,
        /// because the old position would then point at a different item or at no item.
        /// </summary>
        private int index = -1 ;

        /// <summary>
        /// Edited in place: every handler writes straight into this object's table and lists, and
        /// the Save button only serialises what is already there.
        /// </summary>
        public ModelInfo model_info ;

        public DataForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Selecting the industrial radio button checks it, and its CheckedChanged handler then
        /// fills the list, so the first view is the industrial slice. Selecting rdb_text makes
        /// plain text the default save format.
        /// </summary>
        private void DataForm_Shown(object sender, EventArgs e)
        {
            radioButton_industrial.Select();
            rdb_text.Select();
        }

        /// <summary>
        /// Shows table rows 0 to commercial_index - 1 in table order, so for this slice a list
        /// position equals the table row index. It also rebuilds the controller combo, which the
        /// commercial path leaves as it was.
        /// </summary>
        private void list_industrial()
        {
            listView1.Items.Clear();
            for (int i = 0; i < model_info.model_data.Tables[0].Rows.Count; i++)
            {
                // With commercial_index = 3 and 5 rows, rows 0, 1 and 2 are listed and rows 3 and
                // 4 are skipped.
                if (i < model_info.commercial_index)
                {
                    ListViewItem row_item = new ListViewItem();
                    // Cells are added as PN, Model, Controller, WAF, PE, FW, Display, which
                    // matches the seven column headers and the SubItems indexes 0 to 6 that the
                    // selection and modify handlers rely on.
                    row_item.Text = model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.PN].ToString();
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Model].ToString());
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Controller].ToString());
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.WAF].ToString());
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.PE].ToString());
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.FW].ToString());
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Display].ToString());

                    listView1.Items.Add(row_item);
                }
            }

            // Combo items follow controller_smart order, so a combo index addresses the same slot
            // in smart_list, smart_type and the switch lists. This runs on every switch to the
            // industrial list, so the old items go first.
            comboBox_ctrl.Items.Clear();
            for (int i = 0; i < model_info.controller_smart.Count; i++)
            {
                comboBox_ctrl.Items.Add(model_info.controller_smart[i]);
            }
        }

        /// <summary>
        /// Shows table rows from commercial_index to the end, so list position p maps to table row
        /// p + commercial_index; with commercial_index = 3, list item 0 is table row 3.
        /// </summary>
        private void list_commerical()
        {
            listView1.Items.Clear();
            for (int i = 0; i < model_info.model_data.Tables[0].Rows.Count; i++)
            {
                if (i >= model_info.commercial_index)
                {
                    ListViewItem row_item = new ListViewItem();
                    row_item.Text = model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.PN].ToString();
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Model].ToString());
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Controller].ToString());
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.WAF].ToString());
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.PE].ToString());
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.FW].ToString());
                    row_item.SubItems.Add(model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Display].ToString());

                    listView1.Items.Add(row_item);
                    // With this false, each subitem keeps its own BackColor, which lets
                    // modify_row_color highlight the cells instead of the item style overriding
                    // them.
                    listView1.Items[listView1.Items.Count - 1].UseItemStyleForSubItems = false;
                }
            }
        }

        /// <summary>
        /// Clearing index first keeps it from pointing into the list that is about to be replaced.
        /// The edit boxes are emptied so values from the old slice are not applied to a row of the
        /// new one.
        /// </summary>
        private void radioButton_industrial_CheckedChanged(object sender, EventArgs e)
        {
            index = -1;
            list_industrial();
            clean_input_field();
        }

        private void radioButton_commercial_CheckedChanged(object sender, EventArgs e)
        {
            index = -1;
            list_commerical();
            clean_input_field();
        }

        /// <summary>
        /// Runs for both selection and deselection; a deselection leaves SelectedItems empty, so
        /// only a new selection changes anything. The previous highlight is reset to white before
        /// index moves to the new row.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                if (index != -1)
                {
                    modify_row_color(index, Color.White);
                }
                index = listView1.SelectedItems[0].Index;

                // The seven cells are copied into the edit boxes, where Modify and Add read them
                // back.
                textBox_pn.Text = listView1.Items[index].SubItems[0].Text;
                textBox_model.Text = listView1.Items[index].SubItems[1].Text;
                textBox_ctrl.Text = listView1.Items[index].SubItems[2].Text;
                textBox_waf.Text = listView1.Items[index].SubItems[3].Text;
                textBox_pe.Text = listView1.Items[index].SubItems[4].Text;
                textBox_fw.Text = listView1.Items[index].SubItems[5].Text;
                textBox_display.Text = listView1.Items[index].SubItems[6].Text;

                modify_row_color(index, Color.LightBlue);
            }
        }

        /// <summary>
        /// Sets the background of every cell in one list row; row is a list position and must lie
        /// within listView1.Items.
        /// </summary>
        private void modify_row_color(int row, Color color)
        {
            for (int i = 0; i < listView1.Items[row].SubItems.Count; i++)
            {
                listView1.Items[row].SubItems[i].BackColor = color;
            }
        }

        /// <summary>
        /// Writes the edit boxes into both the selected list item and its table row, so list and
        /// table stay in step without a rebuild. Nothing happens without a selection, and
        /// check_input_field shows its own message for a missing field.
        /// </summary>
        private void button_model_modify_Click(object sender, EventArgs e)
        {
            if (index != -1)
            {
                if (check_input_field())
                {
                    listView1.Items[index].SubItems[0].Text = textBox_pn.Text;
                    listView1.Items[index].SubItems[1].Text = textBox_model.Text;
                    listView1.Items[index].SubItems[2].Text = textBox_ctrl.Text;
                    listView1.Items[index].SubItems[3].Text = textBox_waf.Text;
                    listView1.Items[index].SubItems[4].Text = textBox_pe.Text;
                    listView1.Items[index].SubItems[5].Text = textBox_fw.Text;
                    listView1.Items[index].SubItems[6].Text = textBox_display.Text;

                    // Converts the list position to a table row: industrial positions equal table
                    // rows, commercial ones are offset by commercial_index. Example:
                    // commercial_index = 3 and selected commercial item 1 writes table row 4.
                    int i = index + (radioButton_industrial.Checked ? 0 : model_info.commercial_index);
                    model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.PN] = textBox_pn.Text;
                    model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Model] = textBox_model.Text;
                    model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Controller] = textBox_ctrl.Text;
                    model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.WAF] = textBox_waf.Text;
                    model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.PE] = textBox_pe.Text;
                    model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.FW] = textBox_fw.Text;
                    model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Display] = textBox_display.Text;
                }
                else
                    System.Windows.Forms.MessageBox.Show(@"FW have been define");
            }
        }

        /// <summary>
        /// Appends a row built from the edit boxes to both the list and the table; it runs only
        /// while a row is selected and the fields pass validation.
        /// </summary>
        private void button_model_add_Click(object sender, EventArgs e)
        {
            if (index != -1)
            {
                if (check_input_field())
                {
                    string[] row_fields = new string[7];
                    row_fields[0] = textBox_pn.Text;
                    row_fields[1] = textBox_model.Text;
                    row_fields[2] = textBox_ctrl.Text;
                    row_fields[3] = textBox_waf.Text;
                    row_fields[4] = textBox_pe.Text;
                    row_fields[5] = textBox_fw.Text;
                    row_fields[6] = textBox_display.Text;

                    ListViewItem row_item = new ListViewItem();
                    row_item.Text = textBox_pn.Text;
                    // row_fields[0] is already the item text, so only the six remaining fields are
                    // added as subitems, in column order.
                    for (int i = 0; i < 6; i++)
                    {
                        row_item.SubItems.Add(row_fields[i + 1]);
                    }

                    listView1.Items.Add(row_item);
                    listView1.Items[listView1.Items.Count - 1].UseItemStyleForSubItems = false;

                    // NewRow gives a detached row with the table's columns; it joins the table
                    // only through InsertAt below.
                    DataRow new_row = model_info.model_data.Tables[0].NewRow();
                    new_row[(int)ColumnsValue.PN] = textBox_pn.Text;
                    new_row[(int)ColumnsValue.Model] = textBox_model.Text;
                    new_row[(int)ColumnsValue.Controller] = textBox_ctrl.Text;
                    new_row[(int)ColumnsValue.WAF] = textBox_waf.Text;
                    new_row[(int)ColumnsValue.PE] = textBox_pe.Text;
                    new_row[(int)ColumnsValue.FW] = textBox_fw.Text;
                    new_row[(int)ColumnsValue.Display] = textBox_display.Text;

                    if (radioButton_industrial.Checked)
                    {
                        // Inserting at commercial_index puts the row at the end of the industrial
                        // slice, and incrementing keeps the commercial slice starting right after
                        // it; e.g. commercial_index 3 inserts at row 3 and becomes 4.
                        model_info.model_data.Tables[0].Rows.InsertAt(new_row, model_info.commercial_index);
                        model_info.commercial_index++;
                    }
                    else
                    {
                        // A commercial row belongs at the end of the table, which is also the end
                        // of its slice. Rows.Add with an array fills columns in the table's own
                        // column order, so row_fields must match that order.
                        model_info.model_data.Tables[0].Rows.Add(row_fields);
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show(@"FW have been define");
            }
        }

        /// <summary>
        /// Removes the selected row from the table and the list after a Yes/No confirmation.
        /// </summary>
        private void button_model_delete_Click(object sender, EventArgs e)
        {
            if (index != -1)
            {
                DialogResult dialog_ret;
                dialog_ret = MessageBox.Show("Delete data (Y/N)", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialog_ret == DialogResult.Yes)
                {
                    int i = 0;
                    if (radioButton_industrial.Checked)
                    {
                        // An industrial row shrinks the industrial slice, so the commercial slice
                        // now starts one row earlier.
                        i = index;
                        model_info.commercial_index--;
                    }
                    else
                    {
                        // Same list-to-table offset as in modify.
                        i = index + model_info.commercial_index;
                    }
                    model_info.model_data.Tables[0].Rows[i].Delete();
                    // The list item is removed after the table row so index is still the position
                    // used above; index is then reset because no row stays selected.
                    listView1.Items.RemoveAt(index);
                    clean_input_field();
                    index = -1;
                }
            }
        }

        /// <summary>
        /// Empties all seven edit boxes so a later Modify or Add cannot reuse values from a row
        /// that is gone or no longer shown.
        /// </summary>
        private void clean_input_field()
        {
            textBox_pn.Text = "";
            textBox_model.Text = "";
            textBox_ctrl.Text = "";
            textBox_waf.Text = "";
            textBox_pe.Text = "";
            textBox_fw.Text = "";
            textBox_display.Text = "";
        }

        /// <summary>
        /// Returns true only when PN or Model is filled and Control, WAF, PE and FW are all
        /// non-empty; Display may stay empty. Checks stop at the first missing field and show one
        /// message for it. Contents are not parsed, so any non-empty text passes.
        /// </summary>
        private bool check_input_field()
        {
            bool answer = false;
            if (textBox_pn.Text == "" && textBox_model.Text == "")
            {
                MessageBox.Show("Pn or Model field can't be empty");
            }
            else if (textBox_ctrl.Text == "")
            {
                MessageBox.Show("Control field can't be empty");
            }
            else if (textBox_waf.Text == "")
            {
                MessageBox.Show("WAF field can't be empty");
            }
            else if (textBox_pe.Text == "")
            {
                MessageBox.Show("PE cycle field can't be empty");
            }
            else if (textBox_fw.Text == "")
            {
                MessageBox.Show("FW field can't be empty");
            }
            else
            {
                answer = true;
            }

            return answer;
        }

        /// <summary>
        /// Replaces the selected controller's SMART entry with the text box contents. The first
        /// line must be the bracketed controller name, and that name may match only its own combo
        /// slot, so a rename cannot duplicate another controller. Lines containing erase=on,
        /// performance=on or type= set the flags and the type; every other non-empty line becomes
        /// an entry of the new smart list.
        /// </summary>
        private void button_smart_modify_Click(object sender, EventArgs e)
        {
            if (comboBox_ctrl.Text != "")
            {
                //ex: [b16n]
                string[] smart_line = textBox_smart.Text.Replace("\r", "").Split('\n');
                // "[b16n]" passes and yields the name b16n; "b16n" without brackets is rejected.
                if (smart_line[0].StartsWith("[") && smart_line[0].EndsWith("]"))
                {
                    // Replace strips every bracket, not only the outer pair, so "[a[b]]" becomes
                    // "ab".
                    string new_controller = smart_line[0].Replace("[", "").Replace("]", "");

                    bool name_unique = true;
                    for (int i = 0; i < comboBox_ctrl.Items.Count; i++)
                    {
                        if (i != comboBox_ctrl.SelectedIndex)
                        {
                            if (new_controller == comboBox_ctrl.Items[i].ToString())
                            {
                                name_unique = false;
                                break;
                            }
                        }
                    }

                    if (name_unique)
                    {
                        // Flags and type are reset before parsing, so a key missing from the text
                        // turns its flag off and the type returns to "0".
                        model_info.erase_switch[comboBox_ctrl.SelectedIndex] = false;
                        model_info.speed_switch[comboBox_ctrl.SelectedIndex] = false;
                        model_info.smart_type[comboBox_ctrl.SelectedIndex] = "0";
                        List<string> new_list = new List<string>();

                        for (int i = 1; i < smart_line.Length; i++)
                        {
                            if (smart_line[i] != "")
                            {
                                // Matching is by substring and the first match wins, so a line
                                // such as "erase=on type=2" only sets the erase flag.
                                if (smart_line[i].IndexOf("erase=on") != -1)
                                {
                                    model_info.erase_switch[comboBox_ctrl.SelectedIndex] = true;
                                }
                                else if (smart_line[i].IndexOf("performance=on") != -1)
                                {
                                    model_info.speed_switch[comboBox_ctrl.SelectedIndex] = true;
                                }
                                else if (smart_line[i].IndexOf("type=") != -1)
                                {
                                    string[] buf = smart_line[i].Split('=');
                                    // Only a line with exactly one '=' is used: "type=5" stores
                                    // "5", while "type=a=b" is ignored.
                                    if (buf.Length == 2)
                                    {
                                        model_info.smart_type[comboBox_ctrl.SelectedIndex] = buf[1];
                                    }
                                }
                                else
                                {
                                    new_list.Add(smart_line[i]);
                                }
                            }
                        }
                        if (new_list.Count > 0)
                        {
                            // The list, the stored name and the combo item are updated together at
                            // the same index, and only when at least one plain line was given.
                            model_info.smart_list[comboBox_ctrl.SelectedIndex] = new_list;
                            model_info.controller_smart[comboBox_ctrl.SelectedIndex] = new_controller;
                            comboBox_ctrl.Items[comboBox_ctrl.SelectedIndex] = new_controller;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(@"content empty error");
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(@"Controller define error");
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(@"First line format error");
                }
            }
        }

        /// <summary>
        /// Adds a controller parsed from the text box in the same format as modify, but its name
        /// must differ from every existing one, and no combo selection is needed. On success one
        /// value is appended to each of the five parallel lists so they keep equal lengths, and the
        /// combo gains the name at the matching position.
        /// </summary>
        private void button_smart_add_Click(object sender, EventArgs e)
        {
            string[] smart_line = textBox_smart.Text.Replace("\r", "").Split('\n');
            if (smart_line[0].StartsWith("[") && smart_line[0].EndsWith("]"))
            {
                string new_controller = smart_line[0].Replace("[", "").Replace("]", "");
                bool name_unique = true;

                for (int i = 0; i < comboBox_ctrl.Items.Count; i++)
                {
                    if (new_controller == comboBox_ctrl.Items[i].ToString())
                    {
                        name_unique = false;
                        break;
                    }
                }

                if (name_unique)
                {
                    bool new_erase_switch = false;
                    bool new_speed_switch = false;
                    string new_type = "0";
                    List<string> new_list = new List<string>();

                    for (int i = 1; i < smart_line.Length; i++)
                    {
                        if (smart_line[i] != "")
                        {
                            if (smart_line[i].IndexOf("erase=on") != -1)
                            {
                                new_erase_switch = true;
                            }
                            else if (smart_line[i].IndexOf("performance=on") != -1)
                            {
                                new_speed_switch = true;
                            }
                            else if (smart_line[i].IndexOf("type=") != -1)
                            {
                                string[] buf = smart_line[i].Split('=');
                                if (buf.Length == 2)
                                {
                                    new_type = buf[1];
                                }
                            }
                            else
                            {
                                new_list.Add(smart_line[i]);
                            }
                        }
                    }

                    if (new_list.Count > 0)
                    {
                        model_info.smart_list.Add(new_list);
                        model_info.smart_type.Add(new_type);
                        model_info.erase_switch.Add(new_erase_switch);
                        model_info.speed_switch.Add(new_speed_switch);
                        model_info.controller_smart.Add(new_controller);

                        comboBox_ctrl.Items.Add(new_controller);
                        // Selecting the new item raises SelectedIndexChanged, which rewrites the
                        // text box from the stored lists in normalised form.
                        comboBox_ctrl.SelectedIndex = comboBox_ctrl.Items.Count - 1;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(@"content empty error");
                    }
                }
                else
                {
                   System. Windows.Forms.MessageBox.Show(@"Controller repeat error");
                }
            }
        }

        /// <summary>
        /// Removes the selected controller from all five parallel lists and from the combo at one
        /// index. The combo item is removed last because each RemoveAt reads
        /// comboBox_ctrl.SelectedIndex, which changes once the item is gone.
        /// </summary>
        private void button_smart_delete_Click(object sender, EventArgs e)
        {
            if (comboBox_ctrl.Text != "")
            {
                DialogResult dialog_ret;
                dialog_ret = MessageBox.Show("Delete data (Y/N)", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialog_ret == DialogResult.Yes)
                {
                    model_info.smart_list.RemoveAt(comboBox_ctrl.SelectedIndex);
                    model_info.erase_switch.RemoveAt(comboBox_ctrl.SelectedIndex);
                    model_info.speed_switch.RemoveAt(comboBox_ctrl.SelectedIndex);
                    model_info.smart_type.RemoveAt(comboBox_ctrl.SelectedIndex);
                    model_info.controller_smart.RemoveAt(comboBox_ctrl.SelectedIndex);
                    comboBox_ctrl.Items.RemoveAt(comboBox_ctrl.SelectedIndex);
                    textBox_smart.Text = "";
                }
            }
        }

        /// <summary>
        /// Rebuilds the text box in the same layout the parser reads back: the bracketed name, then
        /// the flags and any type other than "0", then the list lines.
        /// </summary>
        private void comboBox_ctrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = comboBox_ctrl.SelectedIndex;
            // Mono raises the event with -1 when the delete handler removes the selected item.
            if (i == -1)
                return;
            List<string> buf = model_info.smart_list[i];

            textBox_smart.Text = string.Format("[{0}]", comboBox_ctrl.Text) + Environment.NewLine;
            if (model_info.erase_switch[i])
            {
                textBox_smart.AppendText("erase=on" + Environment.NewLine);
            }

            if (model_info.speed_switch[i])
            {
                textBox_smart.AppendText("performance=on" + Environment.NewLine);
            }

            if (model_info.smart_type[i] != "0")
            {
                textBox_smart.AppendText(string.Format("type={0}", model_info.smart_type[i]) + Environment.NewLine);
            }

            for (int j = 0; j < buf.Count; j++)
            {
                textBox_smart.AppendText(buf[j] + Environment.NewLine);
            }
        }

        /// <summary>
        /// Builds the whole file as one string: a version line, the [Model] header with the table's
        /// column names, the model rows with a [Commercial] marker before the first commercial row,
        /// then one bracketed block per controller in the SMART tab's layout. The data is written
        /// to a temp file first and moved over the final file only after the write succeeds.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            bool success = true;
            string save_data = string.Format("version={0}", Convert.ToUInt64(model_info.version)) + Environment.NewLine; //version

            //Model
            save_data +=  "[Model]" + Environment.NewLine;
            // Column names are joined with commas, and the last one ends the line instead.
            for (int i = 0; i < model_info.model_data.Tables[0].Columns.Count; i++)
            {
                if (i == model_info.model_data.Tables[0].Columns.Count - 1)
                {
                    save_data += model_info.model_data.Tables[0].Columns[i].ToString() + Environment.NewLine;
                }
                else
                {
                    save_data += model_info.model_data.Tables[0].Columns[i].ToString() + ",";
                }
            }

            string commercial = "[Commercial]" + Environment.NewLine;
            for (int i = 0; i < model_info.model_data.Tables[0].Rows.Count; i++)
            {
                // commercial is emptied after its first use, so the marker appears once; if
                // commercial_index equals the row count, it is never written.
                if ((i >= model_info.commercial_index) && (commercial != ""))
                {
                    save_data += commercial;
                    commercial = "";
                }

                // Six fields are always written and Display is appended only when non-empty.
                // Example: A, B, C, 2, 3000, F1 with an empty Display gives "A,B,C,2,3000,F1".
                string str_buf = string.Format("{0},{1},{2},{3},{4},{5}", model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.PN].ToString(),
                                                                  model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Model].ToString(),
                                                                  model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Controller].ToString(),
                                                                  model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.WAF].ToString(),
                                                                  model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.PE].ToString(),
                                                                  model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.FW].ToString());
                if (model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Display].ToString() != "")
                {
                    str_buf = str_buf + ',' + model_info.model_data.Tables[0].Rows[i][(int)ColumnsValue.Display].ToString();
                }

                save_data += str_buf + Environment.NewLine;
            }


            //SMART info
            for (int i = 0; i < model_info.controller_smart.Count; i++)
            {
                save_data += string.Format("[{0}]", model_info.controller_smart[i]) + Environment.NewLine;
                if (model_info.erase_switch[i])
                {
                    save_data += "erase=on" + Environment.NewLine;
                }
                if (model_info.speed_switch[i])
                {
                    save_data += "performance=on" + Environment.NewLine;
                }
                if (model_info.smart_type[i] != "0")
                {
                    save_data += string.Format("type={0}", model_info.smart_type[i]) + Environment.NewLine;
                }

                List<string> buf = model_info.smart_list[i];
                for (int j = 0; j < buf.Count; j++)
                {
                    save_data += buf[j] + Environment.NewLine;
                }
            }


            //text or encryption
            if (rdb_text.Checked)
            {
                // Both save paths write into the Info folder under the application's startup
                // directory.
                string file_name = Path.Combine(Path.Combine(Application.StartupPath, "Info"), @"model_temp.txt");
                try
                {
                    File.WriteAllText(file_name, save_data);
                    if (success && File.Exists(file_name))
                    {
                        string final_file_name = Path.Combine(Path.Combine(Application.StartupPath, "Info"), @"model.txt");
                        if (File.Exists(final_file_name))
                        {
                            // File.Move does not replace an existing target, so the old model.txt
                            // is deleted first; the catch reports a failure in the write, the
                            // delete or the move.
                            File.Delete(final_file_name);
                        }
                        File.Move(file_name, final_file_name);
                        System.Windows.Forms.MessageBox.Show("OK");
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Save File Failed");
                }
            }
            else
            {
                string local_file_name = Path.Combine(Path.Combine(Application.StartupPath, "Info"), @"model_temp.enc");
                FileStream fs = null;

                try
                {
                    // File.Create truncates any temp file left from an earlier save.
                    fs = File.Create(local_file_name);
                    DateTime date_now = DateTime.Now;
                    // A new DateTimeFormatInfo is culture-independent, so the month abbreviation
                    // in the header does not depend on the machine's locale.
                    DateTimeFormatInfo date_info = new DateTimeFormatInfo();
                    string encryption_ver = date_now.ToString("dd-MMM-yyyy", date_info);
                    string space_head = "JALVAVEL Encryption -AES-" + encryption_ver;
                    byte[] head_data = System.Text.Encoding.ASCII.GetBytes(space_head);
                    // The header goes to fs directly, before the encrypting stream wraps the same
                    // FileStream, so it stays plain ASCII ahead of the encrypted content.
                    fs.Write(head_data, 0, head_data.Length);

                    // Encoding.ASCII turns any non-ASCII character in the data into '?'.
                    byte[] data = System.Text.Encoding.ASCII.GetBytes(save_data);
                    SharpAESCrypt sharp_aes = new SharpAESCrypt("ENCRYPTION_PASSWORD_PLACEHOLDER", fs, OperationMode.Encrypt, true);

                    sharp_aes.Write(data, 0, data.Length);
                    // The final block is flushed while fs is still open, since the encrypting
                    // stream writes into it.
                    sharp_aes.FlushFinalBlock();
                    fs.Close();
                }
                catch
                {
                    // A partial temp file is closed and deleted, and clearing success skips the
                    // move below, so any existing model.enc stays as it was.
                    if (fs != null)
                    {
                        fs.Close();
                        File.Delete(local_file_name);
                    }

                    success = false;
                    System.Windows.Forms.MessageBox.Show(@"Write error");
                }

                if (success && File.Exists(local_file_name))
                {
                    string file_name = Path.Combine(Path.Combine(Application.StartupPath, "Info"), @"model.enc");
                    // As in the text path, the old file is deleted first because File.Move does
                    // not overwrite.
                    if (File.Exists(file_name))
                    {
                        File.Delete(file_name);
                    }
                    File.Move(local_file_name, file_name);
                    System.Windows.Forms.MessageBox.Show("OK");
                }
            }
        }
    }
}
