/*
 * Tests the drive alert feature end to end, using temporary files and a mail listener on the
 * loopback address. The first test stores a settings line with alert_add and waits for scan_check
 * to come due. It then has process_alert write the per-serial log and send one mail to a listener
 * thread, checks that both carry the same warnings, and checks that alert_cancel survives a
 * reload. The second test fills the alert page's private controls through reflection and presses
 * its save button. The third reloads saved settings from their file and counts scan_check calls
 * until the drive comes due.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BrinoMex.Tests
{
    public class AlertTests
    {
        // A one-message SMTP listener on 127.0.0.1; returns the message text it received.
        static Thread listen(TcpListener server, StringBuilder received)
        {
            Thread thread = new Thread(() =>
            {
                using (TcpClient client = server.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // The greeting goes first because an SMTP client waits for the 220 line; every
                    // command other than DATA and QUIT gets 250, so EHLO, MAIL FROM and RCPT TO
                    // all pass unchecked.
                    writer.WriteLine("220 localhost");
                    string line;
                    bool data = false;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (data)
                        {
                            // A lone dot ends the DATA part; QUIT then breaks the loop, so the
                            // thread ends and the test's Join returns with the whole message in
                            // received.
                            if (line == ".") { data = false; writer.WriteLine("250 OK"); }
                            else received.AppendLine(line);
                        }
                        else if (line.StartsWith("DATA")) { data = true; writer.WriteLine("354 go on"); }
                        else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 OK");
                    }
                }
            });
            thread.Start();
            return thread;
        }

        static string body(string message)
        {
            // Splits the headers from the body at the first blank line; if the headers mention
            // base64, the body lines are joined and decoded as UTF-8, so the assertions see plain
            // text.
            string[] parts = message.Replace("\r", "").Split(new[] { "\n\n" }, 2, StringSplitOptions.None);
            return parts[0].Contains("base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(parts[1].Replace("\n", ""))) : parts[1];
        }

        [Fact]
        public void process_alert_logs_and_mails_each_crossed_limit()
        {
            string folder = Path.Combine(Path.GetTempPath(), "alert_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Port 0 lets the system pick a free port, which is read back and written into the
            // settings line as the mail port.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            StringBuilder received = new StringBuilder();
            Thread thread = listen(server, received);

            AlertInfo alert = new AlertInfo();
            alert.language = new Language(0);
            alert.log_folder = folder;
            alert.alert_scan(Path.Combine(folder, "alert.txt"));
            // The limits are set so the data below crosses each one: 45 is above 40, an average
            // erase of 350 is above 100, 5 MB is under 100, and the expected health of 65 % (100 −
            // 350 × 100 / 1000) is under 70.
            alert.alert_add("SN1", "Temperature,40,20,Erase,100,Health,70,Capacity,100,Smart,Mail,127.0.0.1,a@b.test,c@d.test," + port + ",OFF,id,pw,Log,Refresh,1");

            DeviceData data = new DeviceData();
            data.SN = "SN1";
            data.model = "M1";
            data.SMART_Temperature = 45;
            data.SMART_AverageErase = 350;
            data.PE_Cycle = 1000;
            data.SMART_RemainLife = -1;
            data.iPartition = 1;
            data.FreeBytesAvailable = 5UL * 1024 * 1024;
            // The expected log line pairs the "Temperature Worst" entry with the value stored
            // under "C2*", not with the one under "C2".
            data.smart = new List<string> { "C2,0,0,Temperature", "C2,0,1,Temperature Worst" };
            data.smart_info["C2"] = "2D";
            data.smart_info["C2*"] = "37";

            // The scheduled check comes due and is processed as the scan does.
            Assert.True(alert.scan_check());
            alert.process_alert(data);
            // The wait is capped at 10 s, so a mail that never arrives fails the mail assertions
            // instead of hanging the test.
            thread.Join(10000);
            server.Stop();

            string log = File.ReadAllText(Path.Combine(folder, "SN1.txt"));
            string mail = body(received.ToString());
            foreach (string text in new[] { log, mail })
            {
                // Each warning must read the same in the log file and in the decoded mail body.
                Assert.Contains(alert.language.readString("temp above") + " 45 ℃.", text);
                Assert.Contains(alert.language.readString("erase warring") + " 350", text);
                Assert.Contains(alert.language.readString("health warring") + " 65 %", text);
                Assert.Contains(alert.language.readString("capacity warring") + " 5 MB", text);
                Assert.Contains("C2,Temperature Worst=37", text);
            }
            Assert.Contains("Serial Number : SN1", mail);

            // Cancel removes the drive's settings from the file.
            alert.alert_cancel("SN1");
            // A fresh AlertInfo rereads the file, which shows the cancel was saved; a drive with
            // no settings compares as an empty string.
            AlertInfo reloaded = new AlertInfo();
            reloaded.log_folder = folder;
            reloaded.alert_scan(Path.Combine(folder, "alert.txt"));
            Assert.Equal("", reloaded.alert_compare(data));
            Directory.Delete(folder, true);
        }

        // As a user saves on the ALERT NOTIFY page: an empty temperature box gets the range
        // message and saves nothing; filled in, the settings are saved.
        [Fact]
        public void page_saves_the_ticked_settings()
        {
            string file = Path.GetTempFileName();
            AlertNotifyForm page = new AlertNotifyForm();
            page.language = new Language(0);
            page.alert_info = new AlertInfo();
            page.alert_info.log_folder = Path.GetTempPath();
            page.alert_info.alert_scan(file);
            page.update_call = (add, sn) => { };
            DeviceData data = new DeviceData();
            data.SN = "SN3";
            data.SMART_Temperature = 40;
            data.smart = new List<string>();
            page.update_info(data);
            page.Show();
            // A private control is reached by its field name; if the field is renamed, GetField
            // returns null and the test throws.
            Func<string, Control> control = name => (Control)typeof(AlertNotifyForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            ((CheckBox)control("checkBox_temperature")).Checked = true;

            using (Dialogs.answer(page, null))
            {
                control("textBox_above").Text = "";
                ((Button)control("button_save")).PerformClick();
                Assert.Equal("", page.alert_info.alert_compare(data));

                control("textBox_above").Text = "70";
                ((Button)control("button_save")).PerformClick();
                // Only the ticked temperature check is saved, with the page's default lower limit
                // of 20 and refresh of 5.
                Assert.Equal("Temperature,70,20,Refresh,5", page.alert_info.alert_compare(data));
            }
            page.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void saved_settings_reload_and_come_due_every_refresh_minutes()
        {
            string file = Path.GetTempFileName();
            AlertInfo alert = new AlertInfo();
            alert.log_folder = Path.GetTempPath();
            alert.alert_scan(file);
            alert.alert_add("SN2", "Health,30,Refresh,2");

            AlertInfo reloaded = new AlertInfo();
            reloaded.log_folder = Path.GetTempPath();
            reloaded.alert_scan(file);
            DeviceData data = new DeviceData();
            data.SN = "SN2";
            Assert.Equal("Health,30,Refresh,2", reloaded.alert_compare(data));
            // With Refresh,2 the test expects the first call after loading not to be due and the
            // second to be, and SN2 to be listed as active after it.
            Assert.False(reloaded.scan_check());
            Assert.True(reloaded.scan_check());
            Assert.Equal(new List<string> { "SN2" }, reloaded.active_list);
            File.Delete(file);
        }
    }
}
