/*
 * Tests sending reports to an HTTP endpoint, both through the dialog's send button and through
 * SimpleExceptionPostSender directly. It covers what arrives (subject, message, extra fields and
 * checked files), the required e-mail check, and cancelling a send in progress. It also covers the
 * save-by-hand path after a failure, closing without sending, a missing attachment, endpoints that
 * fail and a token that is already cancelled. Dialog tests answer message boxes and file dialogs
 * in the order the dialog raises them, so changing that order breaks them.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brimeto.SimpleExceptionReporter.WinForms;
using Brimeto.SimpleExceptionReporter.WinForms.Core.Config;
using Xunit;

namespace SimpleExceptionReporter.Tests
{
    public class SendTests
    {
        private static string Text(Control gui, string name) => Ui.On(gui, () => Ui.Find<Control>(gui, name).Text);

        /// <summary>
        /// A default token is never cancelled, so only the last test can stop a send this way.
        /// </summary>
        private static Task<bool> Send(SimpleExceptionReport report, CancellationToken token = default) =>
            new SimpleExceptionPostSender().SendReport(report, new SimpleExceptionFormatter(), token);

        [Fact]
        public void SendButtonDeliversTheReportItsFieldsAndTheCheckedFiles()
        {
            using (var endpoint = new Endpoint())
            {
                var report = Ui.NewReport();
                report.Config.POSTAddress = endpoint.Address;
                // Each SendArgs entry arrives as its own form field, here stored as customer.txt.
                report.Config.SendArgs["customer"] = "42";
                var log = Ui.TempFile("app.log", "from a path");
                report.Config.FilesToAttach.Add(new FileAttachment("Log", log));
                report.Config.FilesToAttach.Add(new FileAttachment("State", "state.txt", new MemoryStream(Encoding.ASCII.GetBytes("from a stream"))));
                report.Config.FilesToAttach.Add(new FileAttachment("Unwanted", Ui.TempFile("unchecked.log", "not sent")));
                // The application's logger still holds its log open for writing.
                var logger = new FileStream(log, FileMode.Append, FileAccess.Write, FileShare.Read);

                var shown = Ui.Show(report);
                var gui = Ui.WaitForDialog();
                Ui.On(gui, () =>
                {
                    // Row 2 is the third attachment, "Unwanted"; clearing its doSend cell keeps
                    // the file out of the upload.
                    Ui.Find<DataGridView>(gui, "AttachmentsGV").Rows[2].Cells["doSend"].Value = false;
                    Ui.Find<TextBox>(gui, "tBoxDescription").Text = "I pressed load";
                    Ui.Find<TextBox>(gui, "tBoxEmail").Text = "me@example.com";
                });
                Ui.Press(gui, "sendButton");

                Assert.Equal("Error report sent: The error report has been sent. Thank you!", Ui.AnswerMessageBox());
                Ui.Closed(shown);
                // The logger is released only after the dialog has closed, so the log stayed open
                // for writing during the whole send.
                logger.Dispose();
                var received = endpoint.Report();
                // The subject is built as "Error Report: <application> v<version>".
                Assert.Equal("Error Report: App v1.2.3", received["subject.txt"]);
                Assert.Contains($"(me@example.com) said{Environment.NewLine}I pressed load", received["message.txt"]);
                Assert.Equal("42", received["customer.txt"]);
                Assert.Equal("from a stream", received["state.txt"]);
                // The stored name of a path attachment is matched by its ending, so anything that
                // comes before the file name does not matter.
                Assert.Equal("from a path", received.Single(f => f.Key.EndsWith("app.log")).Value);
                Assert.DoesNotContain(received.Keys, f => f.EndsWith("unchecked.log"));
            }
        }

        [Fact]
        public void RequiredEmailStopsTheSendAndGoesBackToTheReportTab()
        {
            using (var endpoint = new Endpoint())
            {
                var report = Ui.NewReport(error: false);
                report.Config.POSTAddress = endpoint.Address;
                report.Config.GUI.requireUserEmail = true;

                var shown = Ui.Show(report);
                var gui = Ui.WaitForDialog();
                var tabs = Ui.Find<TabControl>(gui, "tabContainer");
                Ui.On(gui, () =>
                {
                    // With requireUserEmail set, an address made only of spaces counts as missing.
                    Ui.Find<TextBox>(gui, "tBoxEmail").Text = "  ";
                    // Moving to the Contact tab first lets the test see the dialog switch back to
                    // the Report tab.
                    tabs.SelectedTab = tabs.TabPages["ContactTab"];
                });
                Ui.Press(gui, "sendButton");

                Assert.Equal("E-mail required: Please enter your e-mail address, so that we can answer your feedback.", Ui.AnswerMessageBox());
                Assert.True(Ui.Eventually(() => Ui.On(gui, () => tabs.SelectedTab.Name) == "ReportTab"));
                // The button still reads Send, so no send started, and the endpoint received
                // nothing.
                Assert.Equal("Send", Text(gui, "sendButton"));
                Assert.Empty(endpoint.Reports);
                Ui.On(gui, gui.Close);
                Ui.Closed(shown);
            }
        }

        [Fact]
        public async Task CancelWhileSendingStopsItAndTheDialogReturnsToIdle()
        {
            // An endpoint that takes the challenge request and never answers it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint to
            // build the address.
            listener.Start();
            var challenge = listener.AcceptTcpClientAsync();
            var report = Ui.NewReport(error: false);
            report.Config.POSTAddress = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/report/";

            var shown = Ui.Show(report);
            var gui = Ui.WaitForDialog();
            Ui.Press(gui, "sendButton");
            // WhenAny returns the accept task only if the sender connected within 30 seconds;
            // otherwise the delay wins and the assertion fails.
            Assert.Same(challenge, await Task.WhenAny(challenge, Task.Delay(30000)));
            using (var client = await challenge)
            {
                var reader = new StreamReader(client.GetStream());
                // Reading up to the blank line consumes the request head, so the sender has sent
                // its request and now waits for a reply that is never written.
                while (reader.ReadLine() != "") { }
                // While it waits, the send button becomes Cancel and the progress container is
                // visible.
                Assert.Equal("Cancel", Text(gui, "sendButton"));
                Assert.Equal("Sending...", Text(gui, "lProcess"));
                Assert.True(Ui.On(gui, () => Ui.Find<Control>(gui, "processContainer").Visible));

                Ui.Press(gui, "sendButton");
                Assert.True(Ui.Eventually(() => Text(gui, "sendButton") == "Send"));
                Assert.Equal("Feedback cancelled: Your feedback was not sent.", Ui.AnswerMessageBox());
            }
            listener.Stop();
            // A cancelled send leaves the dialog open, with the progress container hidden again.
            Assert.False(shown.IsCompleted);
            Assert.False(Ui.On(gui, () => Ui.Find<Control>(gui, "processContainer").Visible));
            Ui.On(gui, gui.Close);
            Ui.Closed(shown);
        }

        [Fact]
        public void FailedSendOffersToSaveTheReportByHand()
        {
            var report = Ui.NewReport();
            report.Config.POSTAddress = Ui.ClosedAddress();
            // The file already holds 100000 'x' characters; the final check for "xxx" shows that
            // saving replaced the whole content, not just its start.
            var saved = Ui.TempFile("App.cmlreport", new string('x', 100000));

            var shown = Ui.Show(report);
            var gui = Ui.WaitForDialog();
            Ui.Press(gui, "sendButton");
            // Declining the save dialog gives the cancel message and returns the dialog to idle
            // without closing it.
            Ui.AnswerFileDialog(null, "Save");
            Assert.Equal("Error report cancelled: The error report was not sent.", Ui.AnswerMessageBox());
            Assert.True(Ui.Eventually(() => Text(gui, "sendButton") == "Send"));
            Assert.False(shown.IsCompleted);

            // Another send fails the same way; this time the existing file is chosen, and the
            // overwrite question must be confirmed before the save goes ahead.
            Ui.Press(gui, "sendButton");
            Ui.AnswerFileDialog(saved, "Save");
            Assert.Contains("already exists", Ui.AnswerMessageBox("OK"));
            Assert.Equal("Report saved: The report has been saved. Please send the file to us by e-mail.", Ui.AnswerMessageBox());
            // After a successful save, the dialog closes.
            Ui.Closed(shown);
            var text = File.ReadAllText(saved);
            // The failed send recorded the sender's error, so the saved report starts with it.
            Assert.StartsWith("[Sender Exception]", text);
            Assert.Contains("Message:     load failed", text);
            Assert.DoesNotContain("xxx", text);
        }

        [Fact]
        public void ClosingAnErrorReportSendsItAnonymouslyAndAFeedbackDialogClosesAtOnce()
        {
            using (var endpoint = new Endpoint())
            {
                var report = Ui.NewReport();
                report.Config.POSTAddress = endpoint.Address;
                report.Config.FilesToAttach.Add(new FileAttachment("State", "state.txt", new MemoryStream(Encoding.ASCII.GetBytes("from a stream"))));
                var shown = Ui.Show(report);
                var gui = Ui.WaitForDialog();
                Ui.On(gui, () => Ui.Find<TextBox>(gui, "tBoxDescription").Text = "my secret note");
                // Closing an error report without pressing Send still sends it, but anonymously,
                // so the typed explanation is dropped while the attachment still goes.
                Ui.On(gui, gui.Close);
                Ui.Closed(shown);

                var received = endpoint.Report();
                Assert.Contains("AnonymousUser said", received["message.txt"]);
                foreach (var left in new[] { "my secret note", "Machine: ", "[System Info]" })
                    Assert.DoesNotContain(left, received["message.txt"]);
                Assert.Equal("from a stream", received["state.txt"]);

                // A feedback dialog closed the same way sends nothing, so the endpoint still holds
                // only the first report.
                var feedback = Ui.NewReport(error: false);
                feedback.Config.POSTAddress = endpoint.Address;
                shown = Ui.Show(feedback);
                gui = Ui.WaitForDialog();
                Ui.On(gui, gui.Close);
                Ui.Closed(shown);
                Assert.Single(endpoint.Reports);
            }
        }

        [Fact]
        public async Task AFileThatCannotBeOpenedIsSkippedAndTheRestGoes()
        {
            using (var endpoint = new Endpoint())
            {
                var report = Ui.NewReport();
                report.Config.POSTAddress = endpoint.Address;
                // The folder does not exist, so this file cannot be opened; the send still
                // succeeds and carries the other attachment.
                report.Config.FilesToAttach.Add(new FileAttachment("Gone", "/no/such/dir/gone.log"));
                report.Config.FilesToAttach.Add(new FileAttachment("Log", Ui.TempFile("app.log", "from a path")));

                Assert.True(await Send(report));

                var received = endpoint.Report();
                Assert.Contains(received.Keys, f => f.EndsWith("app.log"));
                Assert.DoesNotContain("gone.log", received.Keys);
            }
        }

        [Fact]
        public async Task AnEndpointThatCannotBeReachedOrDoesNotServeGivesFalseAndHeadsTheReport()
        {
            using (var endpoint = new Endpoint())
            {
                // One address cannot be reached, and the other reaches the endpoint under a path
                // it does not serve. Both make SendReport return false and record SenderException,
                // which then heads the report text.
                foreach (var address in new[] { Ui.ClosedAddress(), endpoint.Address.Replace("/report/", "/elsewhere/") })
                {
                    var report = Ui.NewReport();
                    report.Config.POSTAddress = address;

                    Assert.False(await Send(report));

                    Assert.NotNull(report.Config.SenderException);
                    Assert.StartsWith("[Sender Exception]", new SimpleExceptionFormatter().FormatReport(report).ToString());
                }
                Assert.Empty(endpoint.Reports);
            }
        }

        [Fact]
        public async Task ACancelledSendThrowsOperationCanceled()
        {
            var report = Ui.NewReport();
            report.Config.POSTAddress = Ui.ClosedAddress();
            // An already-cancelled token makes SendReport throw rather than return false.
            // ThrowsAnyAsync also accepts subclasses such as TaskCanceledException.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Send(report, new CancellationToken(true)));
            // A cancelled send is not treated as a failure, so no sender exception is recorded.
            Assert.Null(report.Config.SenderException);
        }
    }
}
