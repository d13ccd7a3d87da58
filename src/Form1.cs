/*
 * Builds a one-window installer. The constructor checks the OS description and the registry to
 * decide whether to offer the partner start-page app. A single install click then runs each ticked
 * step in a fixed order: free port 5000, install the partner app, write the bundled helper, then
 * the three package-manager installs. The two bool fields carry the constructor's decision into
 * the click handler, which clears them after a partner install so a second click skips it. Every
 * step runs synchronously on the UI thread, so the window does not respond until the last
 * waited-on child process exits.
 */
using Microsoft.Win32;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace SystemIconInstaller
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// True only when the OS description names Windows 10 or 11; together with estart_key it
        /// gates both the partner checkbox and the partner install.
        /// </summary>
        public bool os_ver = false;
        /// <summary>
        /// Starts true and becomes false only when none of the three registry keys checked in the
        /// constructor exists, so the partner app is taken as absent.
        /// </summary>
        public bool estart_key = true;
        public Form1()
        {
            InitializeComponent();

            string osDescription = RuntimeInformation.OSDescription;
            if (osDescription.Contains("Windows 11"))
            {
                os_ver = true;
            }
            else if (osDescription.Contains("Windows 10"))
            {
                os_ver = true;
            }

            string keyPath = @"CLSID\{B83FC273-3522-4CC6-92EC-75CC86678DA4}";
            // Any one of the three keys being found counts the app as present; a missing key opens
            // as null rather than throwing.
            bool key_check = false;
            using (RegistryKey aKey = Registry.ClassesRoot.OpenSubKey(keyPath))
            {
                if (aKey != null)
                {
                    key_check = true;
                }
            }
            keyPath = @"CLSID\{2ACECADE-0BC7-4c6f-95CF-A221CC161B52}";
            using (RegistryKey aKey = Registry.ClassesRoot.OpenSubKey(keyPath))
            {
                if (aKey != null)
                {
                    key_check = true;
                }
            }
            keyPath = @"SOFTWARE\GMO INSIGHT\E START App";
            using (RegistryKey aKey = Registry.CurrentUser.OpenSubKey(keyPath))
            {
                if (aKey != null)
                {
                    key_check = true;
                }
            }
            if (!key_check)
            {
                estart_key = false;
            }

            // Offer and pre-tick the partner install only on Windows 10/11 with no key found;
            // otherwise hide the checkbox together with its explanatory labels and links.
            if (os_ver && !estart_key)
            {
                estartCheck.Visible = true;
                estartCheck.Checked = true;
            }
            else
            {
                estartCheck.Visible = false;
                label1.Visible = false;
                label2.Visible = false;
                linkLabel1.Visible = false;
                linkLabel2.Visible = false;
            }
        }

        private void install_MouseClick(object sender, MouseEventArgs e)
        {
            //5000ポートプロセスキル
            if (portCheck.Checked)
            {
                // Only lines whose local address, the column after the protocol, ends in :5000 are
                // kept, so neither a connection to another machine's port 5000 nor a port such as
                // 50000 is taken.
                ProcessStartInfo psi_netstat = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = "/c netstat -ano | findstr /R /C:\"[TU][CD]P *[^ ]*:5000 \"",
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                };
                Process process_netstat = Process.Start(psi_netstat);
                // Output is read to the end before WaitForExit so a full pipe buffer cannot stall
                // the child while this code waits on it.
                string output_netstat = process_netstat.StandardOutput.ReadToEnd();
                // Each line of netstat -ano ends with the owning PID, so the trailing digit run
                // before a line break or the end of text is taken as the PID; a line ending in
                // 1234 yields the match "1234\r\n", which is trimmed to 1234 below.
                MatchCollection pid_array_value = Regex.Matches(output_netstat, "[0-9]{1,}(\\r\\n|\\r|\\n|$)");
                process_netstat.WaitForExit();
                // A PID that appears on several lines gets one taskkill per line, and the kill
                // processes are started without waiting for them.
                foreach (Match match in pid_array_value)
                {
                    string pid_value = Regex.Replace(match.Value, "\\r\\n|\\r|\\n", "");
                    ProcessStartInfo psi_kill = new ProcessStartInfo
                    {
                        FileName = "cmd.exe",
                        Arguments = "/c taskkill /PID " + pid_value + " /F",
                        UseShellExecute = false,
                        CreateNoWindow = true,
                    };
                    Process.Start(psi_kill);
                }
            }

            //E-START
            if (os_ver && !estart_key)
            {
                if (estartCheck.Checked)
                {
                    string saveDir = Path.GetTempPath();
                    // The embedded installer bytes are written to the temp folder, overwriting any
                    // earlier copy, and deleted again once the installer exits.
                    File.WriteAllBytes(Path.Combine(saveDir, "ESTARTsetup.exe"), Properties.Resources.ESTARTsetup);

                    ProcessStartInfo psi = new ProcessStartInfo
                    {
                        FileName = Path.Combine(saveDir, "ESTARTsetup.exe"),
                        Arguments = "/VERYSILENT /pc=PARTNER_CODE /tag=PARTNER_CODE__soft",
                        UseShellExecute = true,
                        WindowStyle = ProcessWindowStyle.Hidden
                    };
                    Process process = Process.Start(psi);
                    // Waiting is needed so the registry check below sees what the installer wrote.
                    process.WaitForExit();

                    File.Delete(Path.Combine(saveDir, "ESTARTsetup.exe"));
                    // Clearing the gate and hiding the checkbox makes a later click on the same
                    // window skip this block.
                    os_ver = false;
                    estart_key = true;
                    estartCheck.Visible = false;
                    estartCheck.Checked = false;

                    string temp_keyPath = "Software\\GMO INSIGHT\\E START App";
                    using (RegistryKey aKey = Registry.CurrentUser.OpenSubKey(temp_keyPath))
                    {
                        if (aKey == null)
                        {
                            Console.WriteLine("キーが存在しません");
                            endLabel.Text = "E START アプリのインストールにサポートが必要です。" + "\r\n";
                        }
                        else
                        {
                            // The installer records the codes it was given under the current
                            // user's hive, and they are read back here to confirm the install.
                            string source_code = aKey.GetValue("PartnerCode")?.ToString() ?? "";
                            string install_tag = aKey.GetValue("InstallTag")?.ToString() ?? "";
                            string seikai_code = Convert.ToBase64String(Encoding.UTF8.GetBytes(source_code));
                            string seikai_tag = Convert.ToBase64String(Encoding.UTF8.GetBytes(install_tag));
                            // Both values are compared in Base64 form against fixed encodings. A
                            // match replaces endLabel's text with the success message, any other
                            // values with the needs-support message, and the closing message is
                            // appended later.
                            if (seikai_code == "UEFSVE5FUl9DT0RF" && seikai_tag == "UEFSVE5FUl9DT0RFX19zb2Z0")
                            {
                                endLabel.Text = "E START アプリのインストールに成功しました。" + "\r\n";
                            }
                            else
                            {
                                endLabel.Text = "E START アプリのインストールにサポートが必要です。" + "\r\n";
                            }
                        }
                    }
                }
            }

            //SystemIcon
            if (systemIconCheck.Checked)
            {
                // Writes the bundled helper into the folder this executable runs from, replacing
                // any existing file of the same name.
                string saveDir = AppDomain.CurrentDomain.BaseDirectory;
                File.WriteAllBytes(Path.Combine(saveDir, "SystemIcon.exe"), Properties.Resources.SystemIcon);
            }

            //Php
            if (phpCheck.Checked)
            {
                ProcessStartInfo process_php = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = "/c winget install php",
                    RedirectStandardOutput = true,
                    RedirectStandardError = true, // エラー出力もリダイレクトする
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                Process p_php = Process.Start(process_php);

                // Both streams are drained before waiting, and their text is dropped, so a failed
                // install shows nothing on the form.
                p_php.StandardOutput.ReadToEnd();
                p_php.StandardError.ReadToEnd();
                p_php.WaitForExit();
            }

            //Python
            if (pythonCheck.Checked)
            {
                ProcessStartInfo process_python = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = "/c winget install python",
                    RedirectStandardOutput = true,
                    RedirectStandardError = true, // エラー出力もリダイレクトする
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                Process p_python = Process.Start(process_python);

                p_python.StandardOutput.ReadToEnd();
                p_python.StandardError.ReadToEnd();
                p_python.WaitForExit();
            }

            //Java
            if (javaCheck.Checked)
            {
                ProcessStartInfo process_java = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = "/c winget install java",
                    RedirectStandardOutput = true,
                    RedirectStandardError = true, // エラー出力もリダイレクトする
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                Process p_java = Process.Start(process_java);

                p_java.StandardOutput.ReadToEnd();
                p_java.StandardError.ReadToEnd();
                p_java.WaitForExit();
            }
            //終了メッセージ
            endLabel.Text += "全ての処理が終了しました。このウインドウを閉じてください。";
        }

        /// <summary>
        /// Opens the FAQ page in the default browser through shell execution.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessStartInfo process_linkLabel1 = new ProcessStartInfo
            {
                FileName = @"https://service.estart.jp/app/qa.html",
                UseShellExecute = true
            };
            Process.Start(process_linkLabel1);
        }

        /// <summary>
        /// Opens the terms page the same way.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessStartInfo process_linkLabel2 = new ProcessStartInfo
            {
                FileName = @"https://www.gmo-insight.jp/agreement",
                UseShellExecute = true
            };
            Process.Start(process_linkLabel2);
        }
    }
}
