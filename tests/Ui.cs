using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// One UI thread with a running message loop for all tests, as the programs have, and the
    /// means to work a window from a test: find its controls, answer its message boxes.
    /// </summary>
    static class Ui
    {
        private static Control marshal = start();

        private static Control start()
        {
            Control control = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return control;
        }

        public static T Run<T>(Func<T> f)
        {
            return (T)marshal.Invoke(f);
        }

        public static void Run(Action f)
        {
            marshal.Invoke(f);
        }

        /// <summary>
        /// Starts f on the UI thread without waiting, for an action that ends in a modal box.
        /// </summary>
        public static void Post(Action f)
        {
            marshal.BeginInvoke(f);
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Control form, string name)
        {
            Run(() => Find<Button>(form, name).PerformClick());
        }

        public static string Text(Control form, string name)
        {
            return Run(() => Find<Control>(form, name).Text);
        }

        public static void SetText(Control form, string name, string text)
        {
            Run(() => { Find<Control>(form, name).Text = text; });
        }

        /// <summary>
        /// Waits for the modal box with this title and presses one of its buttons.
        /// </summary>
        public static void Answer(string title, string button)
        {
            WaitFor(() => Run(() =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Text != title) { continue; }
                    foreach (Control c in f.Controls)
                    {
                        if (c is Button && c.Text.Replace("&", "") == button) { ((Button)c).PerformClick(); return true; }
                    }
                }
                return false;
            }), "box " + title);
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return Run(() => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args));
        }
    }

    /// <summary>
    /// The device stand-in of stubs/ (found on PATH), started as a user starts it.
    /// </summary>
    class Device : IDisposable
    {
        public readonly int Port = FreePort();
        private readonly Process process;
        private readonly List<string> lines = new List<string>();

        public Device()
        {
            process = Start("listen " + Port, true);
            process.OutputDataReceived += (s, e) => { lock (lines) { if (e.Data != null) lines.Add(e.Data); } };
            process.BeginOutputReadLine();
            Ui.WaitFor(() => Count > 0, "device on " + Port);
        }

        public int Count
        {
            get { lock (lines) { return lines.Count; } }
        }

        /// <summary>
        /// The line the device logged after the first 'before' ones.
        /// </summary>
        public string Line(int before)
        {
            Ui.WaitFor(() => Count > before, "device log");
            lock (lines) { return lines[before]; }
        }

        public void Dispose()
        {
            process.Kill();
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Pushes a document to a server on this machine, as a device pushes a report.
        /// </summary>
        public static bool Send(int port, string xml)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            Process p = Start("send 127.0.0.1 " + port + " " + file, false);
            p.WaitForExit();
            return p.ExitCode == 0;
        }

        private static Process Start(string arguments, bool redirect)
        {
            ProcessStartInfo info = new ProcessStartInfo("device", arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = redirect;
            return Process.Start(info);
        }
    }
}
