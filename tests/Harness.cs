// Drives the add-in as a user would: the host stand-in on its own UI thread, the service
// stand-in in its own process, ribbon clicks, and dialogs answered by the test.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PowerPointHost;
using Xunit;
using System.Collections.Generic;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Ui
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../"));
        public static readonly string AddinDir = Root + "src/bin/Debug/net48/";
        public static HostWindow Host;
        private static Form invoker;
        private static Process service;
        private static int pending;

        /// <summary>The UI thread and the service, once for the run (not in a static constructor: the UI thread sets these fields).</summary>
        private static void Init()
        {
            if (invoker != null) return;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                invoker = new Form();
                invoker.CreateControl();
                IntPtr handle = invoker.Handle;
                ready.Set();
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
            service = Process.Start(new ProcessStartInfo("mono", "\"" + Root + "stubs/Service/bin/Debug/net48/Service.exe\"") { UseShellExecute = false, RedirectStandardOutput = true });
            service.OutputDataReceived += (s, e) => { if (e.Data != null) lock (serviceLog) serviceLog.Add(e.Data); };
            service.BeginOutputReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                service.Kill();
                Run(() => { if (Host != null) Host.Close(); Application.ExitThread(); });
                ui.Join(5000);
            };
            for (int i = 0; i < 100 && !Listening(8080); i++) Thread.Sleep(100);
        }

        private static readonly List<string> serviceLog = new List<string>();

        /// <summary>The service's lines so far, copied under the lock its output thread adds them with.</summary>
        public static string[] ServiceLog { get { lock (serviceLog) return serviceLog.ToArray(); } }

        private static bool Listening(int port)
        {
            try { new TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; }
        }

        /// <summary>Runs f on the UI thread and waits for it.</summary>
        public static T Run<T>(Func<T> f) { return (T)invoker.Invoke(f); }
        public static void Run(Action a) { invoker.Invoke(a); }

        /// <summary>Starts a on the UI thread without waiting: for clicks that open modal dialogs.</summary>
        public static void Post(Action a)
        {
            Interlocked.Increment(ref pending);
            invoker.BeginInvoke((Action)(() => { try { a(); } finally { Interlocked.Decrement(ref pending); } }));
        }

        public static void WaitIdle()
        {
            for (int i = 0; i < 600 && pending > 0; i++) Thread.Sleep(50);
            Assert.Equal(0, pending);
            Run(() => { });
        }

        /// <summary>A fresh host on the sample deck, with the shipped ini files changed by the given "key=value" lines.</summary>
        public static HostWindow Start(string[] uiSetting = null, string[] setting = null, bool keepIni = false)
        {
            Init();
            if (Host != null) Run(() => Host.Close());
            if (!keepIni)
            {
                WriteIni("UISetting.ini", uiSetting);
                WriteIni("Setting.ini", setting);
            }
            Host = Run(() => HostWindow.Start(AddinDir + "PriviNia.dll", Root + "stubs/SampleDeck.json"));
            return Host;
        }

        private static void WriteIni(string name, string[] changes)
        {
            var lines = File.ReadAllLines(Root + "src/" + name).ToList();
            foreach (string change in changes ?? new string[0])
            {
                string key = change.Substring(0, change.IndexOf('=') + 1);
                int i = lines.FindIndex(l => l.StartsWith(key));
                if (i >= 0) lines[i] = change; else lines.Add(change);
            }
            File.WriteAllLines(AddinDir + name, lines);
        }

        public static string Ini(string name, string key)
        {
            string line = File.ReadAllLines(AddinDir + name).FirstOrDefault(l => l.StartsWith(key + "="));
            return line == null ? null : line.Substring(key.Length + 1);
        }

        public static void Click(string ribbonControl) { Run(() => Host.Click(ribbonControl)); }
        public static void ClickLater(string ribbonControl) { Post(() => Host.Click(ribbonControl)); }

        /// <summary>Waits for an open form of that class name (MessageBoxForm for a message box).</summary>
        public static Form WaitForm(string typeName)
        {
            for (int i = 0; i < 400; i++)
            {
                Form f = Run(() => Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().Name == typeName && x.Visible));
                if (f != null) return f;
                Thread.Sleep(50);
            }
            throw new TimeoutException("no " + typeName);
        }

        public static bool IsOpen(string typeName)
        {
            return Run(() => Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == typeName && x.Visible));
        }

        public static T Get<T>(Control form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }
        public static void Type(Control form, string name, string text) { Run(() => Get<Control>(form, name).Text = text); }

        /// <summary>Clicks a form's button; one that closes a modal dialog is posted.</summary>
        public static void Press(Control form, string button) { Post(() => Get<Button>(form, button).PerformClick()); Thread.Sleep(100); }

        /// <summary>Answers the open message box and returns its text.</summary>
        public static string Answer(DialogResult result = DialogResult.OK)
        {
            Form box = WaitForm("MessageBoxForm");
            string text = Run(() => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            Post(() => box.DialogResult = result);
            for (int i = 0; i < 100 && Run(() => box.Visible); i++) Thread.Sleep(50);
            return text;
        }

        public static readonly string[] Addresses = { "loginpath=http://127.0.0.1:8080", "dicpath=http://127.0.0.1:8080", "correctpath1=http://127.0.0.1:8020", "correctpath2=http://127.0.0.1:8020" };

        /// <summary>A fresh host with the service's address set, signed in.</summary>
        public static HostWindow StartSignedIn(string[] uiSetting = null, string user = "test")
        {
            Start(uiSetting, Addresses);
            SignIn(user, user == "test" ? "123456" : "654321");
            return Host;
        }

        /// <summary>Every mark on the deck, by slide and then by position.</summary>
        public static List<PowerPoint.Shape> Marks()
        {
            return Run(() => Host.Application.ActivePresentation.Slides.SelectMany(s => s.Shapes).Where(s => s.Tags["selrivikcorrect"] != "").OrderBy(s => s.Parent.SlideIndex).ThenBy(s => s.Top).ThenBy(s => s.Left).ToList());
        }

        /// <summary>Clicks a proofreading button and waits for its run: returns the result form's count text.</summary>
        public static string Proofread(string button)
        {
            ClickLater(button);
            Form done = WaitForm("AddMarkProgressForm");
            string count = Run(() => Get<Label>(done, "label2").Text);
            Press(done, "button1");
            WaitIdle();
            return count;
        }

        /// <summary>Signs in through 登录 and LoginFrm, giving the server address first when asked.</summary>
        public static void SignIn(string user = "test", string pwd = "123456")
        {
            ClickLater("button22");
            Form f = WaitForm(IsOpen("IPConfigForm") ? "IPConfigForm" : "LoginFrm");
            if (f.GetType().Name == "IPConfigForm")
            {
                Type(f, "textBox1", "127.0.0.1");
                Press(f, "button1");
                f = WaitForm("LoginFrm");
            }
            Type(f, "textBox1", user);
            Type(f, "textBox2", pwd);
            Press(f, "button1");
            WaitIdle();
        }
    }
}
