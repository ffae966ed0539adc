/*
 * Checks that ModelInfo reads the model file, plain or AES-encrypted, into a model table, a
 * commercial boundary and per-controller SMART sections, and rejects files that break the layout.
 * Every load test writes model_text, or a variant, to a temp file and calls read_info.
 * check_loaded then asserts everything a correct load must give, for the plain and the encrypted
 * path alike. The last test drives DataForm against a loaded ModelInfo to check its controller
 * list after an edit and two list switches.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BrinoMex.Tests
{
    /// <summary>
    /// PN-2 has no Display column and ctlB has neither switch line, so the fixture also covers the
    /// optional column and the defaults.
    /// </summary>
    public class ModelInfoTests
    {
        // The layout DataForm.button_save_Click writes: version, [Model], header, rows (display
        // optional), [Commercial], then the controller sections.
        const string model_text =
            "version=7\n" +
            "[Model]\n" +
            "PN,Model,Controller,WAF,PE,FW,Display\n" +
            "PN-1,SIM A,ctlA,2,3000,A01,Show A\n" +
            "PN-2,SIM B,ctlB,3,3000,B01\n" +
            "[Commercial]\n" +
            "PN-3,SIM C,ctlA,2,1000,C01\n" +
            "[ctlA]\n" +
            "erase=on\n" +
            "performance=on\n" +
            "type=2\n" +
            "09,0,5,Power on hours\n" +
            "A5,0,5,Erase count\n" +
            "A5,5,4,Erase count max\n" +
            "[ctlB]\n" +
            "0C,0,5,Power cycles\n";

        /// <summary>
        /// All files go into one temp subfolder, made on demand; reusing a name overwrites the
        /// earlier file.
        /// </summary>
        static string temp_file(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "modelinfo_tests");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        /// <summary>
        /// Asserts the full result of loading model_text, for either reading path.
        /// </summary>
        static void check_loaded(ModelInfo info)
        {
            Assert.Equal("7", info.version);
            Assert.Equal(new[] { "PN", "Model", "Controller", "WAF", "PE", "FW", "Display" },
                         new[] { 0, 1, 2, 3, 4, 5, 6 }.Select(i => info.model_data.Tables[0].Columns[i].ColumnName));
            // Two rows before [Commercial] and one after it.
            Assert.Equal(3, info.model_data.Tables[0].Rows.Count);
            Assert.Equal("Show A", info.model_data.Tables[0].Rows[0][6]);
            // A row without the Display column reads as an empty string there.
            Assert.Equal("", info.model_data.Tables[0].Rows[1][6]);
            // commercial_index is the index of the first row after [Commercial], so rows 0 and 1
            // count as industrial and row 2 as commercial.
            Assert.Equal(2, info.commercial_index);
            Assert.False(info.isCommercial(1));
            Assert.True(info.isCommercial(2));
            Assert.Equal(new[] { "ctlA", "ctlB" }, info.controller_smart);
            // ctlB has no erase or performance lines, so both switches come out false and its type
            // comes out "0".
            Assert.Equal(new[] { true, false }, info.erase_switch);
            Assert.Equal(new[] { true, false }, info.speed_switch);
            Assert.Equal(new[] { "2", "0" }, info.smart_type);
            // A repeated ID stays a line of its own.
            Assert.Equal(new[] { "09,0,5,Power on hours", "A5,0,5,Erase count", "A5,5,4,Erase count max" }, info.smart_list[0]);
            Assert.Equal(new[] { "0C,0,5,Power cycles" }, info.smart_list[1]);
        }

        [Fact]
        public void text_file_loads_and_scan_model_finds_rows()
        {
            string file = temp_file("model.txt");
            // CRLF line ends, while the other tests keep LF, so both endings are exercised.
            File.WriteAllText(file, model_text.Replace("\n", "\r\n"));
            ModelInfo info = new ModelInfo();

            Assert.True(info.read_info(file, false));
            // A second read into the same object must not add rows; check_loaded still expects
            // exactly three.
            Assert.True(info.read_info(file, false));
            check_loaded(info);

            // scan_model matches the Model and FW columns and returns the row index; a wrong FW,
            // or a PN in place of the model, gives -1.
            Assert.Equal(2, info.scan_model("SIM C", "C01"));
            Assert.Equal(-1, info.scan_model("SIM C", "C02"));
            Assert.Equal(-1, info.scan_model("PN-3", "C01"));
        }

        [Fact]
        public void all_rows_are_industrial_without_the_marker()
        {
            string file = temp_file("industrial.txt");
            File.WriteAllText(file, model_text.Replace("[Commercial]\n", ""));
            ModelInfo info = new ModelInfo();

            Assert.True(info.read_info(file, false));
            // Without the marker, commercial_index equals the row count, 3, so no row is
            // commercial.
            Assert.Equal(3, info.commercial_index);
        }

        [Fact]
        public void encrypted_file_written_as_data_form_does_loads_back()
        {
            string file = temp_file("model.enc");
            // Laid out as DataForm saves it: an ASCII header, then the AES stream written into the
            // same FileStream.
            using (FileStream fs = File.Create(file))
            {
                string head = "NAME Encryption -AES-" + DateTime.Now.ToString("dd-MMM-yyyy", new DateTimeFormatInfo());
                byte[] head_data = Encoding.ASCII.GetBytes(head);
                fs.Write(head_data, 0, head_data.Length);
                byte[] data = Encoding.ASCII.GetBytes(model_text);
                SharpAESCrypt sharp_aes = new SharpAESCrypt("ENCRYPTION_PASSWORD_PLACEHOLDER", fs, OperationMode.Encrypt, true);
                sharp_aes.Write(data, 0, data.Length);
                // Writes the last block before the using block closes the file.
                sharp_aes.FlushFinalBlock();
            }
            ModelInfo info = new ModelInfo();

            Assert.True(info.read_info(file, true));
            check_loaded(info);
            // The plain text file is no encrypted file.
            File.WriteAllText(file, model_text);
            // Plain text given to the encrypted reader gives false instead of a load.
            Assert.False(info.read_info(file, true));
        }

        [Theory]
        [InlineData("[Model]\nPN,Model,Controller,WAF,PE,FW,Display\n")]             // no version line
        [InlineData("version=1\nPN,Model,Controller,WAF,PE,FW,Display\n")]           // no [Model]
        [InlineData("version=1\n[Model]\nPN,Model,Controller,WAF,PE,FW,Display\nPN-1,SIM A,ctlA,2\n")]  // short row
        public void malformed_file_returns_false(string text)
        {
            string file = temp_file("bad.txt");
            File.WriteAllText(file, text);

            Assert.False(new ModelInfo().read_info(file, false));
            // A file that does not exist also gives false.
            Assert.False(new ModelInfo().read_info(temp_file("missing.txt"), false));
        }

        [Fact]
        public void switching_lists_keeps_one_combo_item_per_controller()
        {
            string file = temp_file("model.txt");
            File.WriteAllText(file, model_text);
            ModelInfo info = new ModelInfo();
            Assert.True(info.read_info(file, false));

            using (DataForm form = new DataForm())
            {
                form.model_info = info;
                form.Show();
                Application.DoEvents();
                Func<string, object> field = name => typeof(DataForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                ComboBox combo = (ComboBox)field("comboBox_ctrl");
                // Index 1 selects ctlB.
                combo.SelectedIndex = 1;
                // Modify renames the selected controller in the model too, so the lists rebuilt
                // from it keep the new name.
                ((TextBox)field("textBox_smart")).Text = "[ctlZ]\r\n0C,0,5,Power cycles";
                // The click handler is invoked by reflection with a null sender, as if Modify had
                // been pressed.
                typeof(DataForm).GetMethod("button_smart_modify_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                ((RadioButton)field("radioButton_commercial")).Checked = true;
                ((RadioButton)field("radioButton_industrial")).Checked = true;

                // Both switches rebuilt the list, and each controller still appears once, with
                // ctlB now named ctlZ.
                Assert.Equal(new[] { "ctlA", "ctlZ" }, combo.Items.Cast<object>().Select(item => item.ToString()));
            }
        }
    }
}
