/*
 * Drives Form1 as Program opens it: its controls are reached by name and the install button's
 * MouseClick is raised as a click raises it. Each test starts with none of the partner keys present.
 */
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;
using Xunit;

namespace SystemIconInstaller.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so the constructor and
    /// Dispose bracket every test with a fresh Form1 and a registry cleared of the partner keys.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        const string ClosingLine = "全ての処理が終了しました。このウインドウを閉じてください。";
        /// <summary>
        /// The app key lies under this vendor key, and registry names ignore case, so deleting this
        /// tree also removes the app key.
        /// </summary>
        const string PartnerVendorKey = @"Software\GMO INSIGHT";
        const string PartnerAppKey = @"SOFTWARE\GMO INSIGHT\E START App";

        /// <summary>
        /// Runs once for the class, before any Form1 is built.
        /// </summary>
        static Form1Tests()
        {
            ApplicationConfiguration.Initialize();
        }

        readonly Form1 form;

        public Form1Tests()
        {
            // Passing false means a missing key raises no exception, so the first test on a clean
            // machine also passes here.
            Registry.CurrentUser.DeleteSubKeyTree(PartnerVendorKey, false);
            form = Open();
        }

        public void Dispose()
        {
            form.Dispose();
            // Removes any key that a test or the setup stub wrote, so the next test again starts
            // without the partner keys.
            Registry.CurrentUser.DeleteSubKeyTree(PartnerVendorKey, false);
        }

        static Form1 Open()
        {
            Form1 opened = new Form1();
            // Showing the form matters because Control.Visible reads false while a parent is
            // hidden; once the form is shown, Visible reflects each control's own setting.
            opened.Show();
            return opened;
        }

        T Get<T>(string name) where T : Control
        {
            // Controls[name] searches only the form's direct children by Name and returns null
            // when none matches.
            return (T)form.Controls[name];
        }

        void ClickInstall()
        {
            // OnMouseClick is protected, so it is reached by reflection; Button.PerformClick would
            // raise only Click, not the MouseClick handlers.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form.Controls["install"], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
        }

        [Fact]
        public void Start_HidesPartnerOfferOffWindows_AndTicksHelper()
        {
            Assert.False(form.os_ver);
            Assert.False(form.estart_key);
            foreach (string name in new[] { "estartCheck", "label1", "label2", "linkLabel1", "linkLabel2" })
            {
                Assert.False(form.Controls[name].Visible, name);
            }
            Assert.NotEmpty(Get<Label>("label1").Text);
            Assert.True(Get<CheckBox>("systemIconCheck").Checked);
            Assert.True(Get<CheckBox>("systemIconCheck").Visible);

            // Only forms opened after this line see the key, because the form under test was
            // opened in the constructor before the key existed.
            Registry.CurrentUser.CreateSubKey(PartnerAppKey).Dispose();
            using (Form1 withKey = Open())
            {
                Assert.True(withKey.estart_key);
            }
        }

        [Fact]
        public void Install_WritesHelperBesideProgram_AndEndsWithClosingLine()
        {
            string helper = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemIcon.exe");
            // The helper file is deleted first, so the comparison below can only pass if the click
            // wrote it.
            File.Delete(helper);

            ClickInstall();

            // The written file must match the embedded resource byte for byte.
            Assert.Equal(Properties.Resources.SystemIcon, File.ReadAllBytes(helper));
            Assert.EndsWith(ClosingLine, Get<Label>("endLabel").Text);
        }

        [Fact]
        public void Install_PartnerApp_ReadsCodesBackAndClearsGate()
        {
            // As the constructor leaves it on Windows 10/11 with no partner key.
            form.os_ver = true;
            form.estart_key = false;
            CheckBox estartCheck = Get<CheckBox>("estartCheck");
            estartCheck.Visible = true;
            estartCheck.Checked = true;

            ClickInstall();

            Assert.StartsWith("E START アプリのインストールに成功しました。\r\n", Get<Label>("endLabel").Text);
            Assert.EndsWith(ClosingLine, Get<Label>("endLabel").Text);
            // The setup copy placed in the temp folder must be gone after the install.
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "ESTARTsetup.exe")));
            Assert.False(form.os_ver);
            // The setup stub wrote the app key during the install, so the gate now reads as
            // present.
            Assert.True(form.estart_key);
            Assert.False(estartCheck.Visible);
            Assert.False(estartCheck.Checked);
        }

        [Fact]
        public void Install_FreesPort5000_ThroughNetstatAndTaskkill()
        {
            CheckBox portCheck = Get<CheckBox>("portCheck");
            portCheck.Checked = true;
            // Nothing listens yet: netstat finds no line and nothing is ended.
            ClickInstall();
            Assert.EndsWith(ClosingLine, Get<Label>("endLabel").Text);
            // The end text must not be drawn over the port checkbox.
            Assert.False(Get<Label>("endLabel").Bounds.IntersectsWith(portCheck.Bounds));

            // The bystander listens on port 50000 and is a client of port 5000: it holds no local
            // port 5000 and is left running.
            using (Process listener = Listen(5000, ""))
            using (Process bystander = Listen(50000, "c=socket.create_connection(('127.0.0.1',5000));"))
            {
                ClickInstall();

                // The listener owns local port 5000, so it is expected to be ended within ten
                // seconds.
                Assert.True(listener.WaitForExit(10000));
                // Still running after one second shows the bystander was spared; the test then
                // ends it itself.
                Assert.False(bystander.WaitForExit(1000));
                bystander.Kill();
            }
        }

        /// <summary>
        /// The method returns only after the child prints "ready", by which point the socket is
        /// bound and listening. The child sleeps 60 seconds to stay alive through the test, and
        /// SO_REUSEADDR lets it bind again soon after an earlier run.
        /// </summary>
        static Process Listen(int port, string then)
        {
            Process started = Process.Start(new ProcessStartInfo
            {
                FileName = "python3",
                Arguments = "-c \"import socket,time;s=socket.socket();s.setsockopt(socket.SOL_SOCKET,socket.SO_REUSEADDR,1);s.bind(('127.0.0.1'," + port + "));s.listen();" + then + "print('ready',flush=True);time.sleep(60)\"",
                RedirectStandardOutput = true,
                UseShellExecute = false,
            });
            Assert.Equal("ready", started.StandardOutput.ReadLine());
            return started;
        }

        [Fact]
        public void Install_Packages_AsksWingetForPhpPythonJavaInOrder()
        {
            string record = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".winget", "installed");
            // Existing lines are counted first, so only the lines added by this click are compared
            // below.
            int before = File.Exists(record) ? File.ReadAllLines(record).Length : 0;
            Get<CheckBox>("phpCheck").Checked = true;
            Get<CheckBox>("pythonCheck").Checked = true;
            Get<CheckBox>("javaCheck").Checked = true;

            ClickInstall();

            // One line is appended per package, and their order must follow the checkbox order:
            // php, python, java.
            Assert.Equal(new[] { "php", "python", "java" }, File.ReadAllLines(record).Skip(before));
        }
    }
}
