/*
 * Checks a drive by running the hyLifeTimeInfo.exe helper from a Plugin folder beside this
 * executable, and prints "Smart OK" or "Smart Fail". It expects one argument of the form
 * Drive=<value>, and the value becomes the tool's -device and part of its output file names. The
 * tool runs twice in order: first for lifetime info, then, only if that output shows no failure
 * text, for the firmware version.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace DriveCheck
{
    class Program
    {
        static void Main(string[] args)
        {
            // No argument, or no value after "Drive", is a failed check like any other.
            string s = (args.Length > 0) ? args[0] : "";

            // For example, "Drive=C:" splits into "Drive" and "C:", and "Drive=a=b" uses only "a".
            string[] strSplit = s.Split('=');

            if (strSplit[0] == "Drive" && strSplit.Length > 1)
            {
                // The value is pasted unquoted into the argument string, so a space, tab or quote
                // fails here before any process starts.
                if (strSplit[1].IndexOfAny(new char[] { ' ', '\t', '"' }) != -1)
                {
                    System.Console.WriteLine("Smart Fail");
                    return;
                }

                string strPluginFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Plugin";
                Process cmd1 = new Process();

                cmd1.StartInfo.FileName = strPluginFolder + "\\" + "hyLifeTimeInfo.exe";

                // The lifetime data is written to "<drive>_smart.bin" under the Plugin folder beside
                // this executable, where BrinoMex looks for it.
                cmd1.StartInfo.Arguments = "-device=" + strSplit[1] +" -cmd=lifeTimeInfo -file=\"" + strPluginFolder + "\\" + strSplit[1] + "_smart.bin\" -b";

                cmd1.StartInfo.UseShellExecute = false;

                cmd1.StartInfo.CreateNoWindow = true;        // 不创建新窗口 
                cmd1.StartInfo.RedirectStandardOutput = true;
                cmd1.StartInfo.Verb = "runas";
                cmd1.Start();

                // Reading all output before WaitForExit keeps the child from blocking on a full
                // output pipe.
                string output = cmd1.StandardOutput.ReadToEnd();
                cmd1.WaitForExit();
                cmd1.Close();

                // Either marker counts as failure, and the firmware run is then skipped.
                if (output.IndexOf("failed to open") != -1 || output.IndexOf("Runtime Version") != -1)
                {
                    System.Console.WriteLine("Smart Fail");
                }
                else
                {
                    Process cmd2 = new Process();

                    cmd2.StartInfo.FileName = strPluginFolder + "\\" + "hyLifeTimeInfo.exe";

                    // The firmware result goes to "<value>.bin", apart from the "_smart.bin"
                    // lifetime file.
                    cmd2.StartInfo.Arguments = "-device=" + strSplit[1] + " -cmd=firmwareVersion -file=\"" + strPluginFolder + "\\" + strSplit[1] + ".bin\" -b";

                    cmd2.StartInfo.UseShellExecute = false;

                    cmd2.StartInfo.CreateNoWindow = true;        // 不创建新窗口 
                    cmd2.StartInfo.RedirectStandardOutput = true;
                    cmd2.StartInfo.Verb = "runas";
                    cmd2.Start();

                    string output2 = cmd2.StandardOutput.ReadToEnd();
                    cmd2.WaitForExit();
                    cmd2.Close();

                    // This second check matches any "failed to" text, not only "failed to open".
                    if (output2.IndexOf("failed to") == -1)
                    {
                        System.Console.WriteLine("Smart OK");
                    }
                    else
                    {
                        System.Console.WriteLine("Smart Fail");
                    }
                }
            }
            else
            {
                // Reached when the argument lacks the "Drive" key or any "=".
                System.Console.WriteLine("Smart Fail");
            }
        }
    }
}
