using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace BrinoMex
{
    /// <summary>
    /// The model database: the model table and the SMART sections of each controller.
    /// </summary>
    public class ModelInfo
    {
        public string version = "0";
        public DataSet model_data = new DataSet();
        public int commercial_index;
        public List<string> controller_smart = new List<string>();
        public List<List<string>> smart_list = new List<List<string>>();
        public List<string> smart_type = new List<string>();
        public List<bool> erase_switch = new List<bool>();
        public List<bool> speed_switch = new List<bool>();

        /// <summary>
        /// Reads the file that DataForm.button_save_Click writes, as text or as model.enc (plain
        /// header, then the SharpAESCrypt stream). The fields are replaced only when the whole
        /// file parses; a missing, unreadable or malformed file returns false.
        /// </summary>
        public bool read_info(string file, bool encrypted)
        {
            string text;
            try
            {
                if (encrypted)
                    text = read_encrypted(file);
                else
                    text = File.ReadAllText(file);
            }
            catch
            {
                return false;
            }
            if (text == null)
                return false;

            string[] lines = text.Replace("\r", "").Split('\n');
            // Line 0 is version=N, line 1 [Model], line 2 the column names.
            if (lines.Length < 3 || !lines[0].StartsWith("version=") || lines[1] != "[Model]")
                return false;
            string new_version = lines[0].Substring("version=".Length);
            ulong version_number;
            if (!ulong.TryParse(new_version, out version_number))
                return false;

            DataTable table = new DataTable();
            foreach (string name in Enum.GetNames(typeof(ColumnsValue)))
            {
                table.Columns.Add(name);
            }
            int new_commercial_index = -1;
            List<string> new_controller = new List<string>();
            List<List<string>> new_smart_list = new List<List<string>>();
            List<string> new_type = new List<string>();
            List<bool> new_erase = new List<bool>();
            List<bool> new_speed = new List<bool>();

            int i = 3;
            // Model rows, up to the first controller section. No [Commercial] marker means every
            // row is industrial.
            for (; i < lines.Length; i++)
            {
                string line = lines[i];
                if (line == "")
                    continue;
                if (line == "[Commercial]")
                {
                    new_commercial_index = table.Rows.Count;
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                    break;

                string[] fields = line.Split(',');
                // The display field is written only when non-empty.
                if (fields.Length != 6 && fields.Length != 7)
                    return false;
                DataRow row = table.NewRow();
                for (int j = 0; j < 7; j++)
                {
                    row[j] = (j < fields.Length) ? fields[j] : "";
                }
                table.Rows.Add(row);
            }
            if (new_commercial_index == -1)
                new_commercial_index = table.Rows.Count;

            // Controller sections, parsed in the order DataForm's smart handlers test the lines.
            for (; i < lines.Length; i++)
            {
                string line = lines[i];
                if (line == "")
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    new_controller.Add(line.Substring(1, line.Length - 2));
                    new_smart_list.Add(new List<string>());
                    new_type.Add("0");
                    new_erase.Add(false);
                    new_speed.Add(false);
                    continue;
                }

                int k = new_controller.Count - 1;
                if (line.IndexOf("erase=on") != -1)
                {
                    new_erase[k] = true;
                }
                else if (line.IndexOf("performance=on") != -1)
                {
                    new_speed[k] = true;
                }
                else if (line.IndexOf("type=") != -1)
                {
                    string[] buf = line.Split('=');
                    if (buf.Length == 2)
                    {
                        new_type[k] = buf[1];
                    }
                }
                else
                {
                    new_smart_list[k].Add(line);
                }
            }

            // Rows stay in the Added state: DataForm's Rows[i].Delete() then removes them at once.
            DataSet new_data = new DataSet();
            new_data.Tables.Add(table);

            version = new_version;
            model_data = new_data;
            commercial_index = new_commercial_index;
            controller_smart = new_controller;
            smart_list = new_smart_list;
            smart_type = new_type;
            erase_switch = new_erase;
            speed_switch = new_speed;
            return true;
        }

        /// <summary>
        /// Skips the plain header "&lt;name&gt; Encryption -AES-dd-MMM-yyyy" (the date is 11
        /// characters) and decrypts the rest with the password DataForm uses.
        /// </summary>
        private string read_encrypted(string file)
        {
            using (FileStream fs = File.OpenRead(file))
            {
                byte[] head = new byte[64];
                int length = fs.Read(head, 0, head.Length);
                string head_text = Encoding.ASCII.GetString(head, 0, length);
                int mark = head_text.IndexOf("-AES-");
                if (mark == -1 || mark + 5 + 11 > length)
                    return null;
                fs.Position = mark + 5 + 11;

                SharpAESCrypt sharp_aes = new SharpAESCrypt("ENCRYPTION_PASSWORD_PLACEHOLDER", fs, OperationMode.Decrypt, true);
                MemoryStream data = new MemoryStream();
                byte[] buffer = new byte[4096];
                int n;
                while ((n = sharp_aes.Read(buffer, 0, buffer.Length)) > 0)
                {
                    data.Write(buffer, 0, n);
                }
                return Encoding.ASCII.GetString(data.ToArray());
            }
        }

        /// <summary>
        /// First row whose Model and FW both equal the drive's, industrial and commercial alike;
        /// -1 when none does. FW is a required field of every row, so it is matched exactly.
        /// </summary>
        public int scan_model(string model, string fw)
        {
            DataTable table = model_data.Tables[0];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (table.Rows[i][(int)ColumnsValue.Model].ToString() == model &&
                    table.Rows[i][(int)ColumnsValue.FW].ToString() == fw)
                {
                    return i;
                }
            }
            return -1;
        }

        public bool isCommercial(int index)
        {
            return index >= commercial_index;
        }
    }
}
