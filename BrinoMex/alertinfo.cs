/*
 * Keeps alert settings per drive serial number and stores them in a text file. The file's first
 * line is "Alert_setup", followed by one "serial;settings" line per drive. alert_scan loads that
 * file, while alert_add and alert_cancel change one entry in memory and then rewrite the whole
 * file. alert_data.check_para parses each settings string into flags, limits and a refresh
 * countdown. scan_check ticks every countdown and queues due serials in active_list, and
 * process_alert compares one drive's readings to its limits and mails or logs a report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Mail;

namespace BrinoMex
{
    public class AlertInfo
    {
        /// <summary>
        /// Raw settings string per serial, kept so the file can be written back exactly as it was
        /// given.
        /// </summary>
        Dictionary<string, string> alert = new Dictionary<string, string>();
        /// <summary>
        /// Parsed form of the same strings. alert_scan, alert_add and alert_cancel each update both
        /// dictionaries together, so their keys stay the same.
        /// </summary>
        Dictionary<string, alert_data> alert_content = new Dictionary<string, alert_data>();
        /// <summary>
        /// Taken by alert_add, alert_cancel, alert_compare and scan_check around dictionary access.
        /// alert_scan and process_alert read the dictionaries without it.
        /// </summary>
        private object locker = new object();
        /// <summary>
        /// Set by alert_scan even when the file does not exist yet, so the first alert_add creates
        /// the file at that path.
        /// </summary>
        private string alert_file;

        /// <summary>
        /// Serials whose refresh period has elapsed, filled by scan_check without duplicates.
        /// Nothing in this class removes entries.
        /// </summary>
        public List<string> active_list = new List<string>();

        /// <summary>
        /// Supplies the label text for every report line in process_alert.
        /// </summary>
        public Language language;
        /// <summary>
        /// Folder for per-drive "&lt;serial&gt;.txt" logs. It is read while a Log option is parsed,
        /// so it needs a value before alert_scan or alert_add.
        /// </summary>
        public string log_folder;
        public void alert_scan(string file)
        {
            alert_file = file;
            if (File.Exists(file))
            {
                string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                // The file loads only if its first line is exactly "Alert_setup" and at least one
                // more line follows; otherwise nothing is loaded.
                if (lines.Length > 1 && lines[0] == "Alert_setup")
                {
                    for (int i = 1; i < lines.Length; i++)
                    {
                        if (lines[i] != "")
                        {
                            // A line must split into exactly two parts on ';', so a line without a
                            // ';' or a settings string containing one is skipped. For example,
                            // "S123;Temperature,60,0,Refresh,5" is stored under key "S123".
                            string[] vars = lines[i].Split(';');
                            if (vars.Length == 2)
                            {
                                // For a repeated serial, the last line wins. The existing
                                // alert_data is reparsed, which also restarts its countdown.
                                if (alert.ContainsKey(vars[0]))
                                {
                                    alert[vars[0]] = vars[1];
                                    alert_data data = alert_content[vars[0]];
                                    data.check_para(vars[0], vars[1], log_folder);
                                    alert_content[vars[0]] = data;
                                }
                                else
                                {
                                    alert.Add(vars[0], vars[1]);
                                    alert_data data = new alert_data();
                                    data.check_para(vars[0], vars[1], log_folder);
                                    alert_content.Add(vars[0], data);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds or replaces one serial's settings, then saves every entry. Returns false only when
        /// the file write fails; the in-memory change is kept either way.
        /// </summary>
        public Boolean alert_add(string sn, string content)
        {
            Boolean result = true;
            lock (locker)
            {

                if (alert.ContainsKey(sn))
                {
                    alert[sn] = content;
                    alert_data data = alert_content[sn];
                    data.check_para(sn, content, log_folder);
                    alert_content[sn] = data;
                }
                else
                {
                    alert.Add(sn, content);
                    alert_data data = new alert_data();
                    data.check_para(sn, content, log_folder);
                    alert_content.Add(sn, data);
                }
            }
            // The whole file is regenerated from alert in dictionary order, header first, in the
            // format alert_scan expects.
            string all=  "Alert_setup" + Environment.NewLine;
            foreach (KeyValuePair<string, string> d in alert)
            {
                all += string.Format("{0};{1}", d.Key, d.Value)+Environment.NewLine;

            }
            try
            {
                File.WriteAllText(alert_file, all, Encoding.UTF8);
            }
            catch
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Removes the serial if present and rewrites the file even when nothing was removed.
        /// Returns false only when the write fails.
        /// </summary>
        public Boolean alert_cancel(string sn)
        {
            Boolean result = true;
            lock (locker)
            {
                if (alert.ContainsKey(sn))
                {
                    alert.Remove(sn);
                    alert_content.Remove(sn) ;
                }
            }
            string all = "Alert_setup" + Environment.NewLine;
            foreach (KeyValuePair<string, string> d in alert)
            {
                all += string.Format("{0};{1}", d.Key, d.Value) + Environment.NewLine;

            }
            try
            {
                File.WriteAllText(alert_file, all, Encoding.UTF8);
            }
            catch
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns the raw settings string for the drive's serial, or "" when that serial has no
        /// settings.
        /// </summary>
        public string alert_compare(DeviceData data)
        {
            string result = "";
            lock (locker)
            {
                if (alert.ContainsKey(data.SN))
                {
                    result = alert[data.SN];
                }
            }
            return result;
        }

        /// <summary>
        /// Each call moves every entry's countdown one step and appends any serial that came due to
        /// active_list. Returns true while active_list holds anything, including serials queued by
        /// earlier calls.
        /// </summary>
        public Boolean scan_check()
        {
            lock (locker)
            {
                foreach (KeyValuePair<string, alert_data> d in alert_content)
                {
                    alert_data data=d.Value;
                    if (data.active_scan())
                    {
                        // Linear search so that a serial is queued at most once.
                        int j = 0;
                        for (; j < active_list.Count; j++)
                        {
                            if (active_list[j] == d.Key)
                            {
                                break;
                            }
                        }
                        if (j == active_list.Count)
                        {
                            active_list.Add(d.Key);
                        }
                    }
                }

            }

            return !(active_list.Count == 0);

        }
        /// <summary>
        /// Builds a report for one drive from the enabled checks, then mails it and/or appends it
        /// to the drive's log. The serial must already have settings, because the alert_content
        /// lookup throws otherwise. Nothing is sent when no check fires.
        /// </summary>
        public void process_alert(DeviceData data)
        {
            Boolean event_check = false;
            alert_data alert_data = alert_content[data.SN];

            string check_warning = language.readString("Time") + " : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm") +Environment.NewLine;
            // Two reports are built in parallel: mail_text for mail, which adds model and serial, and
            // check_warning for the log.
            string mail_text = check_warning;
            mail_text += language.readString("Model") + " : " + data.model + Environment.NewLine;
            mail_text += language.readString("Serial Number") + " : " + data.SN + Environment.NewLine;
            if (alert_data.temperature)
            {
                // -1 means the drive reported no temperature. The upper limit is tested first, so
                // with limits 60 and 0 a reading of 65 reports only "temp above".
                if (data.SMART_Temperature != -1 && data.SMART_Temperature > alert_data.temp_above)
                {
                    check_warning += string.Format("{0} {1} ℃.", language.readString("temp above"), data.SMART_Temperature) + Environment.NewLine;
                    mail_text += string.Format("{0} {1} ℃.", language.readString("temp above"), data.SMART_Temperature) + Environment.NewLine;
                    event_check = true;
                }
                else if (data.SMART_Temperature != -1 && data.SMART_Temperature < alert_data.temp_below)
                {
                    check_warning += string.Format("{0} {1} ℃.", language.readString("temp below"), data.SMART_Temperature) + Environment.NewLine;
                    mail_text += string.Format("{0} {1} ℃.", language.readString("temp below"), data.SMART_Temperature) + Environment.NewLine;
                    event_check = true;
                }
            }
            if (alert_data.erase)
            {
                // Fires when the average erase count exceeds erase_count. -1 means the value was
                // not reported.
                if (data.SMART_AverageErase != -1 && data.SMART_AverageErase > alert_data.erase_count)
                {
                    check_warning += string.Format("{0} {1}", language.readString("erase warring"), data.SMART_AverageErase) + Environment.NewLine;
                    mail_text += string.Format("{0} {1}", language.readString("erase warring"), data.SMART_AverageErase) + Environment.NewLine;
                    event_check = true;
                }
            }
            if (alert_data.health)
            {
                decimal remain = remain_life(data);

                // remain is truncated before the comparison, so 79.9% against a limit of 80 is
                // compared as 79 and warns.
                if (remain!=-1 && (int)remain < alert_data.health_count)
                {
                    check_warning += string.Format("{0} {1} %", language.readString("health warring"), (int)remain) + Environment.NewLine;
                    mail_text += string.Format("{0} {1} %", language.readString("health warring"), (int)remain) + Environment.NewLine;
                    event_check = true;
                }
            }
            // Free space is checked only for drives with at least one partition.
            if (alert_data.capacity && data.iPartition > 0)
            {
                Boolean low_space = false;
                // Free space is formatted with two decimals. Any unit other than GB means 1 GiB or
                // less, which always counts as low. For example, 5,368,709,120 bytes gives "5.00
                // GB", so a limit of 10 warns.
                string cap = ulong_2_string(data.FreeBytesAvailable, true);
                string[] cap_vars = cap.Split(' ');
                if (cap_vars[1] == "GB")
                {
                    // The number is formatted and parsed under the same current culture, so the
                    // decimal separator matches.
                    if (Convert.ToDecimal(cap_vars[0]) < alert_data.capacity_count)
                    {
                        low_space = true;
                    }
                }
                else
                    low_space = true;
                
                if (low_space)
                {
                    check_warning += string.Format("{0} {1}", language.readString("capacity warring"), cap) + Environment.NewLine;
                    mail_text += string.Format("{0} {1}", language.readString("capacity warring"), cap) + Environment.NewLine;
                    event_check = true;
                }
            }
            // With Smart enabled, every attribute is listed and an event is always marked. Such
            // drives are therefore reported on every call, even when the attribute list is empty.
            if (alert_data.smart)
            {
                List<string> seen_ids = new List<string>();
                for (int i = 0; i < data.smart.Count; i++)
                {
                    string[] vars = data.smart[i].Split(',');
                    // Each entry is comma-separated, with the id in field 0. A repeated id is
                    // looked up in smart_info under the id plus "*", and every later repeat uses
                    // that same single-star key.
                    string key = vars[0];
                    for (int j = 0; j < seen_ids.Count; j++)
                    {
                        if (vars[0] == seen_ids[j])
                        {
                            key +="*";
                            break;
                        }
                    }
                    
                    mail_text += string.Format("{0},{1}={2}", vars[0], vars[3], data.smart_info[key]) + Environment.NewLine;
                    check_warning += string.Format("{0},{1}={2}", vars[0], vars[3], data.smart_info[key]) + Environment.NewLine;
                    seen_ids.Add(vars[0]);
                }
                event_check = true;
            }

            if (event_check)
            {
                // Mail and log are handled independently. A failure in either is swallowed and
                // does not stop the other.
                if (alert_data.mail || alert_data.log!="")
                {
                    if (alert_data.mail)
                    {
                        try
                        {
                            // The port is parsed inside the try, so a non-numeric port only skips
                            // the mail. The subject is always "smart" and the body is mail_text.
                            using (SmtpClient client = new SmtpClient(alert_data.host, Convert.ToInt32(alert_data.port)))
                            {
                                client.Credentials = new NetworkCredential(alert_data.id, alert_data.password);
                                client.EnableSsl = alert_data.ssl;
                                client.Send(alert_data.from, alert_data.to, "smart", mail_text);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (alert_data.log != "")
                    {
                        // A trailing blank line separates successive reports in the appended log.
                        check_warning += Environment.NewLine ;                       
                        try
                        {
                            File.AppendAllText(alert_data.log, check_warning, Encoding.UTF8);

                        }
                        catch
                        {
                        }
                    }

                }


            }

        }
        /// <summary>
        /// Remaining life in %: the drive's own figure, else from the average erase count, else
        /// from the bytes written. The HEALTH page shows the same figure.
        /// </summary>
        public static decimal remain_life(DeviceData data)
        {
            decimal remain = data.SMART_RemainLife;
            if (remain == -1)
            {
                if (data.SMART_AverageErase != -1)
                {
                    // Erase counts at or past the rated cycles give 0 rather than a negative life.
                    if (data.SMART_AverageErase >= data.PE_Cycle)
                    {
                        remain = 0;
                    }
                    else
                    {
                        // For example, an average erase count of 300 with PE_Cycle 3000 gives (1 -
                        // 0.1) * 100 = 90.
                        remain = (1 - ((decimal)data.SMART_AverageErase / data.PE_Cycle)) * 100;
                    }
                }
                else
                {
                    // With no remaining-life or erase-count attribute, remaining life is
                    // estimated from total bytes written against rated endurance: capacity
                    // times PE_Cycle, in GiB, divided by WAF. The used percentage is capped at
                    // 100 and then inverted, so heavy writing gives 0, never a negative value.
                    // Under 1 GiB of rated writes truncates to none, which counts as used up.
                    decimal rated = (decimal)((ulong)((long)data.TotalNumberOfBytes * data.PE_Cycle) / 1024 / 1024 / 1024) / data.WAF;
                    // For example, 256 GiB capacity with PE_Cycle 3000 and WAF 2 gives rated =
                    // 384000. If SMART_TWB / 1024 is 38400, that is 10% used, so 90 is returned.
                    remain = (rated == 0) ? 100 : (decimal)(data.SMART_TWB / 1024) / rated * 100;
                    if (remain > 100)
                    {
                        remain = 100;
                    }
                    remain = 100 - remain;

                }
            }
            return remain;
        }
        /// <summary>
        /// Picks the largest unit the value strictly exceeds, so exactly 1 GiB prints as "1024 MB"
        /// and 1024 bytes as "1024 B". Only the GB branch uses dot; MB and KB are whole numbers
        /// from integer division.
        /// </summary>
        string ulong_2_string(ulong value, Boolean dot)
        {
            String result = "";
            if (value > 1024 * 1024 * 1024)
            {
                if (dot)
                {
                    result = ((decimal)value / (1024 * 1024 * 1024)).ToString("0.00") + " GB";
                }
                else
                {
                    ulong gb = value / (1024 * 1024 * 1024);
                    result = gb.ToString() + " GB";
                }
            }
            else if (value > 1024 * 1024)
            {
                ulong mb = value / (1024 * 1024);
                result = mb.ToString() + " MB";
            }
            else if (value > 1024)
            {
                result = (value / 1024).ToString() + " KB";
            }
            else
            {
                result = value.ToString() + " B";
            }
            return result;
        }
        }
    /// <summary>
    /// Parsed settings for one serial: which checks run, their limits, the mail and log targets,
    /// and a countdown that sets how often the drive comes due.
    /// </summary>
    public class alert_data
    {
        public Boolean temperature = false;
        public Boolean erase = false;
        public Boolean health = false;
        public Boolean capacity = false;
        public Boolean smart = false;

        public Boolean mail = false;
        public string log = "";
        public string host = "";
        public string from = "";
        public string to = "";
        public string port = "";
        public Boolean ssl = false;
        public string id = "";
        public string password = "";

        /// <summary>
        /// Number of scan_check calls between scans; 0 means the drive never comes due.
        /// </summary>
        public int refresh = 0;

        public int temp_above = 0;
        public int temp_below = 0;

        public int erase_count = 0;

        public int health_count = 0;

        public int capacity_count = 0;

        /// <summary>
        /// Countdown toward the next scan, restarted from refresh each time it reaches zero.
        /// </summary>
        private int count = 0;
    
        private string devce_sn = "";

        /// <summary>
        /// All flags, the log path, refresh and its countdown are reset before parsing, so options
        /// missing from the new line are turned off. Mail server fields and limits keep their old
        /// values but only matter when their flag is set.
        /// </summary>
        public void check_para(string sn, string content , string log_folder)
        {
            // Settings are comma-separated tokens, each followed by its own values. Mail takes
            // host, from, to, port, ON for SSL, user and password. Temperature takes upper and
            // lower limits. Erase, Health, Capacity and Refresh take one number each, while Smart
            // and Log take none. Unknown tokens are skipped.
            devce_sn = sn;
            mail = false;
            temperature = false;
            erase = false;
            health = false;
            capacity = false;
            smart = false;
            log = "";
            refresh = 0;
            count = 0;
            // For example, "Temperature,60,0,Refresh,5,Log" enables the temperature check with
            // limits 60 and 0, comes due every fifth call and logs to <log_folder>/<serial>.txt. A
            // token missing its values throws IndexOutOfRangeException, and a non-number throws
            // FormatException.
            string[] vars = content.Split(',');
            for (int i = 0; i < vars.Length; i++)
            {
                if (vars[i] == "Mail")
                {
                    mail = true;
                    host = vars[i + 1];
                    from = vars[i + 2];
                    to = vars[i + 3];
                    port = vars[i + 4];
                    ssl = (vars[i + 5] == "ON");
                    id = vars[i + 6];
                    password = vars[i + 7];
                    i += 7;
                }
                else if (vars[i] == "Temperature")
                {
                    temperature = true;
                    temp_above = Convert.ToInt32(vars[i + 1]);
                    temp_below = Convert.ToInt32(vars[i + 2]);
                    i += 2;
                }
                else if (vars[i] == "Erase")
                {
                    erase = true;
                    erase_count = Convert.ToInt32(vars[i + 1]);
                    i++;
                }
                else if (vars[i] == "Health")
                {
                    health = true;
                    health_count = Convert.ToInt32(vars[i + 1]);
                    i++;
                }
                else if (vars[i] == "Capacity")
                {
                    capacity = true;
                    capacity_count = Convert.ToInt32(vars[i + 1]);
                    i++;
                }
                else if (vars[i] == "Smart")
                {
                    smart = true;
                }
                else if (vars[i] == "Log")
                {
                    log = System.IO.Path.Combine(log_folder, sn + ".txt");
                }
                else if (vars[i] == "Refresh")
                {
                    // Starting count at refresh means the first scan comes refresh calls later,
                    // not at once.
                    refresh = Convert.ToInt32(vars[i + 1]);
                    count = refresh;
                    i++;
                }

            }
        }
        /// <summary>
        /// Moves the countdown one step; when it reaches zero, it restarts the countdown and
        /// returns true. With refresh 3, successive calls return false, false, true and then
        /// repeat. With refresh 0, count stays 0, so it never fires.
        /// </summary>
        public Boolean active_scan()
        {
            Boolean result = false;
            if (count != 0)
            {
                count--;
                if (count == 0)
                {
                    count = refresh;
                    result = true;
                }
            }
            return result;
        }



    }
}
