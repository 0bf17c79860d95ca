using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brimeto.SimpleExceptionReporter.WinForms;
using Xunit;

// The dialogs share one display and one set of open forms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimpleExceptionReporter.Tests
{
    /// <summary>
    /// Drives the dialog as a user would, under Mono's WinForms, where a message box and a file
    /// dialog are forms of their own in Application.OpenForms.
    /// </summary>
    static class Ui
    {
        public static SimpleExceptionReport NewReport(bool error = true)
        {
            var report = new SimpleExceptionReport();
            report.Config.AppName = "App";
            report.Config.AppVersion = "1.2.3";
            if (error)
                report.Config.MainException = Thrown("load failed");
            return report;
        }

        /// <summary>A thrown exception with a thrown inner one.</summary>
        public static Exception Thrown(string message)
        {
            try
            {
                try { throw new IOException("disk gone"); }
                catch (IOException ex) { throw new InvalidOperationException(message, ex); }
            }
            catch (Exception ex) { return ex; }
        }

        /// <summary>
        /// The application's UI thread, running a message loop. Every dialog is made on it, since
        /// Mono's WinForms posts all async continuations to the first thread that runs one.
        /// </summary>
        private static readonly Control UiThread = StartUiThread();

        private static Control StartUiThread()
        {
            var started = new TaskCompletionSource<Control>();
            var thread = new Thread(() =>
            {
                try
                {
                    var control = new Control();
                    control.CreateControl();
                    started.SetResult(control);
                }
                catch (Exception ex)
                {
                    started.SetException(ex);
                    return;
                }
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!started.Task.Wait(30000))
                throw new TimeoutException("The UI thread did not start");
            return started.Task.Result;
        }

        /// <summary>Calls Show() on the UI thread; the task ends when Show() returns.</summary>
        public static Task Show(SimpleExceptionReport report)
        {
            var shown = new TaskCompletionSource<bool>();
            UiThread.BeginInvoke(new Action(() =>
            {
                try { report.Show(); shown.SetResult(true); }
                catch (Exception ex) { shown.SetException(ex); }
            }));
            return shown.Task;
        }

        /// <summary>Runs on the UI thread, since Mono's drawing libraries take one thread at a time.</summary>
        public static T OnUiThread<T>(Func<T> read) => On(UiThread, read);

        public static void OnUiThread(Action act) => On(UiThread, act);

        /// <summary>Makes the dialog for a report on the UI thread and checks it there, without showing it.</summary>
        public static void WithDialog(SimpleExceptionReport report, Action<ExceptionReporterGUI> check) =>
            OnUiThread(() =>
            {
                using (var gui = new ExceptionReporterGUI(report))
                    check(gui);
            });

        /// <summary>Waits up to 30 seconds for the condition and tells whether it came true.</summary>
        public static bool Eventually(Func<bool> condition)
        {
            for (var until = DateTime.Now.AddSeconds(30); DateTime.Now < until; Thread.Sleep(50))
            {
                try
                {
                    if (condition())
                        return true;
                }
                catch (InvalidOperationException) { } // the open forms changed while they were read
            }
            return false;
        }

        public static Form WaitForForm(Func<Form, bool> match)
        {
            Form form = null;
            if (!Eventually(() => (form = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.Visible && match(f))) != null))
                throw new TimeoutException("No such form was shown");
            return form;
        }

        public static ExceptionReporterGUI WaitForDialog() => (ExceptionReporterGUI)WaitForForm(f => f is ExceptionReporterGUI);

        public static void Closed(Task shown) => Assert.True(shown.Wait(30000), "the dialog did not close");

        /// <summary>Presses a message box's button and returns "title: message".</summary>
        public static string AnswerMessageBox(string button = "OK")
        {
            var box = WaitForForm(f => f.GetType().Name == "MessageBoxForm");
            var text = box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Press(box, button);
            Assert.True(Eventually(() => !box.Visible), "the message box stayed: " + text);
            return text;
        }

        /// <summary>Answers the open or save file dialog with a path, or cancels it when there is none.</summary>
        public static void AnswerFileDialog(string path, string button)
        {
            var dialog = WaitForForm(f => f.GetType().Name == "DialogForm");
            if (path != null)
                On(dialog, () => All<ComboBox>(dialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path);
            Press(dialog, path == null ? "Cancel" : button);
        }

        /// <summary>
        /// Clicks once the button can take it (a click on a button not yet shown is lost), without
        /// waiting for the click, since it may open a modal window.
        /// </summary>
        public static void Press(Control form, string buttonNameOrText)
        {
            var button = On(form, () => All<Button>(form).First(b => b.Name == buttonNameOrText || b.Text.Replace("&", "") == buttonNameOrText));
            Assert.True(Eventually(() => On(form, () => button.CanSelect)), buttonNameOrText + " can't be pressed");
            form.BeginInvoke(new Action(button.PerformClick));
        }

        /// <summary>Runs on the control's thread, failing rather than hanging when that thread is stuck.</summary>
        public static T On<T>(Control control, Func<T> read)
        {
            var call = control.BeginInvoke(read);
            if (!call.AsyncWaitHandle.WaitOne(30000))
                throw new TimeoutException("The UI thread is stuck");
            return (T)control.EndInvoke(call);
        }

        public static void On(Control control, Action act) => On(control, () => { act(); return 0; });

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        public static IEnumerable<T> All<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));

        public static string TempFile(string name, string text)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "-" + name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>An address on loopback where nothing listens.</summary>
        public static string ClosedAddress()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://127.0.0.1:{port}/report/";
        }
    }

    /// <summary>The report endpoint stand-in, started in-process on a free loopback port with a store of its own.</summary>
    sealed class Endpoint : IDisposable
    {
        public readonly string Address = Ui.ClosedAddress();
        private readonly string _store = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Stubs.ReportEndpoint _endpoint;

        public Endpoint()
        {
            _endpoint = new Stubs.ReportEndpoint(Address, _store);
            _endpoint.Start();
        }

        public string[] Reports => Directory.GetDirectories(_store);

        /// <summary>The files of the one report that arrived, by name.</summary>
        public Dictionary<string, string> Report() =>
            Directory.GetFiles(Reports.Single()).ToDictionary(Path.GetFileName, File.ReadAllText);

        public void Dispose()
        {
            _endpoint.Dispose();
            Directory.Delete(_store, true);
        }
    }
}
