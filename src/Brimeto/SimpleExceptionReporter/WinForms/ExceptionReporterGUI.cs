/*
 * Shows a report dialog for an exception or, when the config has no main exception, for user
 * feedback, and sends it with SimpleExceptionPostSender. The constructor fills the form from the
 * report's config, localizes it and lists the configured attachments. The send button then toggles
 * between starting a send and cancelling it, tracked by the working flag and a fresh
 * CancellationTokenSource for each send. Before each send, do_send_exception copies the email, the
 * description and the checked attachments back into the config. The outcome is handled by finished
 * on the UI thread, which falls back to manualReport to save the report to a file. Closing an
 * error report while no send is running first sends it anonymously and holds the close until that
 * send ends.
 */
using Brimeto.SimpleExceptionReporter.WinForms.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brimeto.SimpleExceptionReporter.WinForms
{
    public partial class ExceptionReporterGUI : Form
    {
        /// <summary>
        /// Shared with the sender and the formatter; do_send_exception overwrites parts of its
        /// Config before each send.
        /// </summary>
        private SimpleExceptionReport _report;
        /// <summary>
        /// Set on the first close attempt of an error report, so only one automatic send starts
        /// however often FormClosing fires.
        /// </summary>
        private bool closingAfterSend = false;
        public delegate void GUIDelegate();
        /// <summary>
        /// Kept as delegates so that continuations running off the UI thread can pass them to
        /// Invoke.
        /// </summary>
        public GUIDelegate CloseDelegate;
        public GUIDelegate NotWorkingDelegate;
        /// <summary>
        /// Becomes true once the automatic send on close has ended, whatever its result; until then
        /// FormClosing cancels each close.
        /// </summary>
        private bool reportSent = false;
        /// <summary>
        /// True while a send started from the send button runs; FormClosing then lets the form
        /// close without an automatic send.
        /// </summary>
        private bool working = false;
        /// <summary>
        /// _sendText and _cancelText hold the localized captions that gui_set_working swaps on the
        /// send button.
        /// </summary>
        private string _sendText;
        private string _cancelText;
        /// <summary>
        /// Culture for message box strings; it follows input language changes made after
        /// construction.
        /// </summary>
        private CultureInfo _culture;

        /// <summary>
        /// Replaced on every send; the send continuation compares against it to ignore sends that a
        /// newer one has superseded.
        /// </summary>
        CancellationTokenSource tokenSource = new CancellationTokenSource();
        public ExceptionReporterGUI(SimpleExceptionReport report)
        {
            InitializeComponent();
            _report = report;

            TopMost = report.Config.GUI.TopMost;
            BackColor = report.Config.GUI.BackgroundColor;
            tBoxDescription.Font = report.Config.GUI.UserExplanationFont;

            // Shows the report as it stands before the user adds anything; do_send_exception
            // refreshes this box.
            debugBox.Text = new SimpleExceptionFormatter().FormatReport(_report).ToString();

            CloseDelegate = new GUIDelegate(Close);
            NotWorkingDelegate = new GUIDelegate(() => gui_set_working(false));
            
            if (report.Config.MainException != null)
                tBoxException.Text = $"Error in: '{report.Config.AppName}' (version: {report.Config.AppVersion}){Environment.NewLine}{report.Config.MainException.Message}";
            else
            {
                // Feedback mode: with the exception box gone, the title row sizes to its label and
                // the tab row takes all remaining height instead of the designer's 40/60 split.
                reportTitleContainer.Controls.Remove(tBoxException);
                outerContainer.RowStyles[0].SizeType = SizeType.AutoSize;
                outerContainer.RowStyles[1].SizeType = SizeType.Percent;
                outerContainer.RowStyles[1].Height = 100;
            }

            lCompanyName.Text = report.Config.Company.Name;
            lCompanyEmail.Text = report.Config.Company.ContactEmail;
            lCompanyWeb.Text = report.Config.Company.WebUrl;
            tBoxCompanyPhone.Text = report.Config.Company.Phone;
            tBoxCompanyFax.Text = report.Config.Company.Fax;

            _culture = report.Config.Culture;
            // Must run before gui_set_working below, which copies _sendText onto the send button.
            localizeDialog(report.Config.Culture);

            InputLanguageChanged += languageChanged;

            gui_set_working(false);

            if (!report.Config.GUI.showContactTab)
                tabContainer.TabPages.Remove(ContactTab);

            if (!report.Config.GUI.showAttachmentsTab)
                tabContainer.TabPages.Remove(AttachmentsTab);

            if (!report.Config.GUI.showDebugTab)
                tabContainer.TabPages.Remove(DebugTab);

            foreach (Core.Config.FileAttachment f in report.Config.FilesToAttach)
            {
                addFileRow(f);
            }
        }

        private void ExceptionReporterGUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Feedback reports, and closes during a manual send, close at once without an
            // automatic send.
            if (_report.Config.MainException == null || working)
                return;

            if (!closingAfterSend)
            {
                closingAfterSend = true;
                // The continuation ignores the send's outcome: it marks the report sent and calls
                // Close again, which then passes the check below.
                do_send_exception(true).ContinueWith(x => { reportSent = true; Invoke(CloseDelegate); });
            }
            if (!reportSent)
                e.Cancel = true;
        }

        private void languageChanged(object sender, InputLanguageChangedEventArgs e)
        {
            _culture = e.Culture;
            localizeDialog(e.Culture);
        }

        /// <summary>
        /// Sets every caption from the config's strings for the culture; the title and prompts use
        /// the Feedback keys when there is no main exception.
        /// </summary>
        private void localizeDialog(CultureInfo culture)
        {
            var gui = _report.Config.GUI;

            attachFileButton.Text = gui.GetString("AttachButton", culture);
            AttachmentsTab.Text = gui.GetString("AttachmentsTab", culture);
            _cancelText = gui.GetString("Cancel", culture);
            lContactTop.Text = gui.GetString("ContactMessageTop", culture);
            ContactTab.Text = gui.GetString("ContactTab", culture);
            FileDir.HeaderText = gui.GetString("Directory", culture);
            labelCompanyEmail.Text = gui.GetString("EmailLabel", culture);
            labelFax.Text = gui.GetString("FaxLabel", culture);
            Filename.HeaderText = gui.GetString("FileName", culture);
            labelPhone.Text = gui.GetString("PhoneLabel", culture);
            Reason.HeaderText = gui.GetString("ReasonAdded", culture);
            ReportTab.Text = gui.GetString("ReportTab", culture);
            _sendText = gui.GetString("Send", culture);
            doSend.HeaderText = _sendText;
            lProcess.Text = gui.GetString("SendingProgress", culture);
            labelWeb.Text = gui.GetString("WebLabel", culture);

            if (_report.Config.MainException != null)
            {
                Text = $"{gui.GetString("TitleText", culture)} ({_report.Config.AppName})";
                lTitle.Text = gui.GetString("CustomMessage", culture);
                lUserExplanation.Text = gui.GetString("UserExplanationLabel", culture);
                lUserEmail.Text = gui.GetString("UserEmailLabel", culture);
            }
            else
            {
                Text = $"{gui.GetString("FeedbackTitle", culture)} ({_report.Config.AppName})";
                lTitle.Text = gui.GetString("CustomMessageFeedback", culture);
                lUserExplanation.Text = gui.GetString("UserExplanationLabelFeedback", culture);
                lUserEmail.Text = gui.GetString("UserEmailLabelFeedback", culture);
            }
        }

        private void addFileRow(string fn, string reason)
        {
            addFileRow(new Core.Config.FileAttachment(reason, fn));
        }
        private void addFileRow(Core.Config.FileAttachment f)
        {
            DataGridViewRow row = null;
            // A file already listed, matched by joining the row's directory and name back into a
            // path, is updated in place rather than added twice; picking the same file twice in
            // attach_Click leaves one row.
            foreach (DataGridViewRow r in AttachmentsGV.Rows)
            {
                if (Path.Combine((string)r.Cells["FileDir"].Value, (string)r.Cells["Filename"].Value).Equals(f.path))
                {
                    row = r;
                    break;
                }
            }
            if (row == null)
            {
                row = AttachmentsGV.Rows[AttachmentsGV.Rows.Add()];
            }
            // The row keeps its attachment, so that a stream is sent as the stream it was given as.
            row.Tag = f;
            // Every added or updated row starts checked, so re-adding a file the user had
            // unchecked checks it again.
            row.Cells["doSend"].Value = true;
            row.Cells["Filename"].Value = f.filename;
            row.Cells["FileDir"].Value = Path.GetDirectoryName(f.path);
            row.Cells["Reason"].Value = f.reason;
        }

        private void finished(Task<bool> task, bool automatic_send)
        {
            // Automatic sends on close report nothing here; FormClosing closes the form itself.
            if (automatic_send)
                return;

            var gui = _report.Config.GUI;

            var prefix = (_report.Config.MainException != null) ? "Error" : "Feedback";

            if (!task.IsCanceled && !task.IsFaulted && task.Result == true)
            {
                MessageBox.Show(
                    gui.GetString($"{prefix}ReportSent", _culture),
                    gui.GetString($"{prefix}ReportSentTitle", _culture), MessageBoxButtons.OK);
                Invoke(CloseDelegate);
            }
            else
            {
                // On failure, manualReport is offered only if the send was not cancelled. The form
                // stays open with its controls re-enabled if the send was cancelled or nothing was
                // saved; otherwise it closes.
                if (task.IsCanceled || !manualReport())
                {
                    MessageBox.Show(
                        gui.GetString($"{prefix}ReportCancelled", _culture),
                        gui.GetString($"{prefix}ReportCancelledTitle", _culture),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Cleared here because send_Click only toggles working on clicks, and this
                    // path ends a send without one.
                    working = false;
                    Invoke(NotWorkingDelegate);
                }
                else
                {
                    Invoke(CloseDelegate);
                }
            }
        }

        /// <summary>
        /// If the posting of the error was cancelled, or has failed, we could as well attempt to
        /// write it out to a location manually.
        /// </summary>
        /// <returns>false if the user actually cancelled</returns>
        private bool manualReport()
        {
            try
            {
                var gui = _report.Config.GUI;
                TSASaveFileDialog dia = new TSASaveFileDialog();
                dia.OnComplete =
                    (object obj, EventArgs args) =>
                    {
                        // The report is written only when the dialog reports success, to the file
                        // name carried in the event args.
                        var ev = args as TSAFileDialogEventArgs;
                        if (dia.Success)
                        {
                            using (var s = new StreamWriter(new FileStream(ev.FileName, FileMode.Create, FileAccess.Write)))
                            {
                                s.Write(new SimpleExceptionFormatter().FormatReport(_report));
                            }
                            MessageBox.Show(
                                gui.GetString("SendManually", _culture),
                                gui.GetString("SendManuallyTitle",_culture),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    };
                dia.ShowDialog(Text, _report.Config.AppName);
                return dia.Success;
            }
            catch
            {

            }

            // An exception while saving counts as not saved, so the form stays open with the report.
            return false;
        }

        private void gui_set_working(bool mode)
        {
            // Resets the progress bar and shows it only while sending; the input fields and the
            // attach button stay locked meanwhile.
            pBar.Value = pBar.Minimum;
            processContainer.Visible = mode;
            attachFileButton.Enabled = !mode;
            tBoxDescription.Enabled = !mode;
            tBoxEmail.Enabled = !mode;

            if (mode)
                sendButton.Text = _cancelText;
            else
                sendButton.Text = _sendText;

            pBar.Value = pBar.Minimum;
            processContainer.Visible = mode;
        }

        private void send_Click(object sender, EventArgs e)
        {
            // A click while sending cancels. The UI is reset at once, and finished later shows the
            // cancelled message for the cancelled task.
            if (working)
            {
                gui_set_working(false);
                tokenSource.Cancel();
            }
            else
            {
                // An empty or whitespace email blocks sending only when the config requires one;
                // returning here skips the toggle at the end, so working stays false.
                if (String.IsNullOrWhiteSpace(tBoxEmail.Text) && _report.Config.GUI.requireUserEmail)
                {
                    MessageBox.Show(
                        _report.Config.GUI.GetString((_report.Config.MainException != null) ? "EmailRequired" : "EmailRequiredFeedback", _culture),
                        _report.Config.GUI.GetString("EmailRequiredTitle", _culture),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    tabContainer.SelectedTab = ReportTab;
                    return;
                }
                gui_set_working(true);

                do_send_exception(false);
            }

            // Becomes true after a send starts, or false after a cancel.
            working = !working;
        }

        private Task do_send_exception(bool automatic_send)
        {
            // A send from the close path is marked anonymous; one from the button is not.
            _report.Config.AnonymousReport = automatic_send;
            _report.Config.UserEmail = tBoxEmail.Text;
            _report.Config.UserExplanation = tBoxDescription.Text;
            // The attachment list is rebuilt from the grid's checked rows, so files the user
            // unchecked are dropped from the config.
            _report.Config.FilesToAttach.Clear();

            foreach (DataGridViewRow r in AttachmentsGV.Rows)
            {
                if ((bool)r.Cells["doSend"].Value)
                {
                    _report.Config.FilesToAttach.Add((Core.Config.FileAttachment)r.Tag);
                }
            }

            // Refreshed so the debug tab shows the report as it is about to be sent.
            debugBox.Text = new SimpleExceptionFormatter().FormatReport(_report).ToString();

            // A new token source is needed for each send, because one that has been cancelled
            // stays cancelled. The outcome is handled on the UI thread: Mono's WinForms breaks
            // when message boxes and dialogs run on other threads beside it.
            // A send that a newer one has replaced reports nothing.
            var source = tokenSource = new CancellationTokenSource();

            // The returned task is the continuation, so the continuation added in FormClosing runs
            // only after this one has finished. FromCurrentSynchronizationContext requires this
            // method to be called on the UI thread.
            return new SimpleExceptionPostSender().SendReport(_report, new SimpleExceptionFormatter(), source.Token)
                .ContinueWith(task => { if (source == tokenSource) finished(task, automatic_send); }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void attach_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // Only existing files can be picked, several at once; each gets the localized
            // AddedByUser reason.
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Multiselect = true;
            var res = openFileDialog1.ShowDialog();

            if (res == DialogResult.OK)
            {
                foreach (string target in openFileDialog1.FileNames)
                {
                    addFileRow(target, _report.Config.GUI.GetString("AddedByUser", _culture));
                }
            }
        }
    }
}
