/*
 * Checks the report dialog that SimpleExceptionReport shows. It covers the titles, texts and tabs
 * of an error report against a feedback report, and how company details, tab switches and look
 * settings in Config.GUI reach the controls. It also covers how GUI.GetString picks a text, how
 * the dialog relocalizes, and how the attachments grid and attach button behave. Most tests set up
 * Config first and then read controls by their designer names while the dialog is open, so
 * renaming a control or changing a resource text breaks them.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Brimeto.SimpleExceptionReporter.WinForms;
using Brimeto.SimpleExceptionReporter.WinForms.Core.Config;
using Xunit;

namespace SimpleExceptionReporter.Tests
{
    public class DialogTests
    {
        private static string Text(Control gui, string name) => Ui.Find<Control>(gui, name).Text;

        /// <summary>
        /// Gives the captions of tabContainer's pages in display order, which is the order the tab
        /// assertions compare.
        /// </summary>
        private static string[] Tabs(Control gui) => Ui.Find<TabControl>(gui, "tabContainer").TabPages.Cast<TabPage>().Select(t => t.Text).ToArray();

        [Fact]
        public void ErrorDialogShowsTheExceptionAndItsTexts()
        {
            Ui.WithDialog(Ui.NewReport(), gui =>
            {
                Assert.Equal("Error report (App)", gui.Text);
                // The exception box opens with a header naming the application and its version,
                // and the exception message follows on the next line; Environment.NewLine keeps
                // the expectation right on each platform.
                Assert.Equal($"Error in: 'App' (version: 1.2.3){Environment.NewLine}load failed", Text(gui, "tBoxException"));
                Assert.Equal("An unexpected error occurred", Text(gui, "lTitle"));
                Assert.Equal("What were you doing when the error occurred?", Text(gui, "lUserExplanation"));
                // The progress label already holds its sending text before any send; SendTests
                // checks that its container is visible while sending and hidden after a cancel.
                Assert.Equal("Sending...", Text(gui, "lProcess"));
                Assert.Equal("Send", Text(gui, "sendButton"));
                // No debug tab appears here; it shows up only after showDebugTab is set, as the
                // second half of the contact test shows.
                Assert.Equal(new[] { "Report", "Attachments", "Contact" }, Tabs(gui));
            });
        }

        [Fact]
        public void FeedbackDialogHasNoExceptionBoxAndFeedbackTexts()
        {
            Ui.WithDialog(Ui.NewReport(error: false), gui =>
            {
                // Controls.Find with searchAllChildren also finds hidden controls, so an empty
                // result means a feedback dialog has no exception box at all, not just an
                // invisible one.
                Assert.Empty(gui.Controls.Find("tBoxException", true));
                Assert.Equal("Feedback (App)", gui.Text);
                Assert.Equal("Tell us what you think", Text(gui, "lTitle"));
                Assert.Equal("Your feedback:", Text(gui, "lUserExplanation"));
            });
        }

        [Fact]
        public void ContactTabTabFlagsAndLookTakeEffect()
        {
            var report = Ui.NewReport();
            var company = report.Config.Company;
            company.Name = "Initech"; company.ContactEmail = "help@initech.example"; company.WebUrl = "http://initech.example";
            company.Phone = "555 0100"; company.Fax = "555 0101";
            var font = Ui.OnUiThread(() => new Font(FontFamily.GenericMonospace, 14));
            report.Config.GUI.TopMost = true;
            report.Config.GUI.BackgroundColor = Color.LightBlue;
            report.Config.GUI.UserExplanationFont = font;

            Ui.WithDialog(report, gui =>
            {
                // Select keeps the control order, so a value that lands in the wrong control fails
                // the comparison.
                Assert.Equal(new[] { "Initech", "help@initech.example", "http://initech.example", "555 0100", "555 0101" },
                    new[] { "lCompanyName", "lCompanyEmail", "lCompanyWeb", "tBoxCompanyPhone", "tBoxCompanyFax" }.Select(n => Text(gui, n)));
                Assert.Equal("E-mail:", Text(gui, "labelCompanyEmail"));
                Assert.NotNull(Ui.Find<Label>(gui, "lCompanyLogo").Image);
                Assert.True(gui.TopMost);
                Assert.Equal(Color.LightBlue, gui.BackColor);
                // Assert.Same requires the configured Font instance itself on the description box,
                // not an equal copy.
                Assert.Same(font, Ui.Find<TextBox>(gui, "tBoxDescription").Font);
            });

            // The same report is shown again after its flags change, so the dialog must read these
            // flags on each Show and not only the first time.
            report.Config.GUI.showContactTab = false;
            report.Config.GUI.showAttachmentsTab = false;
            report.Config.GUI.showDebugTab = true;
            Ui.WithDialog(report, gui =>
            {
                // With contact and attachments off and debug on, only Report and a tab captioned
                // "debug", in lower case, remain.
                Assert.Equal(new[] { "Report", "debug" }, Tabs(gui));
                // The debug box carries a [System Info] section like the one in the report text.
                Assert.Contains("[System Info]", Text(gui, "debugBox"));
            });
        }

        /// <summary>Answers "key@culture" for every key, or throws for the key "broken".</summary>
        private class CultureEcho : ResourceManager
        {
            /// <summary>
            /// A null name throws as well, which lets the test reach GetString's last fallback.
            /// </summary>
            public override string GetString(string name, CultureInfo culture) =>
                name == "broken" || name == null ? throw new MissingManifestResourceException() : name + "@" + culture.Name;
        }

        [Fact]
        public void TextsComeFromTheCustomManagerThenTheMessagesElseQuestionMarks()
        {
            var gui = new GUI();
            // Without a custom manager, texts come from the built-in messages: "Send" resolves,
            // and an unknown key gives null rather than an exception.
            Assert.Equal("Send", gui.GetString("Send"));
            Assert.Null(gui.GetString("NoSuchKey"));

            gui.CustomResourceManager = new CultureEcho();
            // The custom manager's answer wins, and without an explicit culture GetString passes
            // the current culture to it.
            Assert.Equal("Send@" + CultureInfo.CurrentCulture.Name, gui.GetString("Send"));
            Assert.Equal("Send@de-DE", gui.GetString("Send", new CultureInfo("de-DE")));
            // A custom manager that throws does not make GetString throw; for this key the result
            // is null.
            Assert.Null(gui.GetString("broken"));
            // A null key gives "???" instead of null.
            Assert.Equal("???", gui.GetString(null));
        }

        [Fact]
        public void DialogLocalizesToTheConfiguredCultureAndOnAnInputLanguageChange()
        {
            var report = Ui.NewReport(error: false);
            report.Config.GUI.CustomResourceManager = new CultureEcho();
            // Config.Culture decides the culture handed to the resource manager, so texts read
            // "key@de-DE" rather than the current culture.
            report.Config.Culture = new CultureInfo("de-DE");

            Ui.WithDialog(report, gui =>
            {
                Assert.Equal("FeedbackTitle@de-DE (App)", gui.Text);
                Assert.Equal("SendingProgress@de-DE", Text(gui, "lProcess"));

                // Form.OnInputLanguageChanged is protected, so reflection raises it as a switch of
                // input language would; the dialog then re-reads its texts with the new language's
                // culture, here fr-FR, instead of Config.Culture.
                typeof(Form).GetMethod("OnInputLanguageChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(gui, new object[] { new InputLanguageChangedEventArgs(new CultureInfo("fr-FR"), 0) });
                Assert.Equal("FeedbackTitle@fr-FR (App)", gui.Text);
                Assert.Equal("SendingProgress@fr-FR", Text(gui, "lProcess"));
            });
        }

        [Fact]
        public void AttachmentsAreListedAndTheAttachButtonAddsEachFileOnce()
        {
            var log = Ui.TempFile("app.log", "log");
            var other = Ui.TempFile("other.txt", "other");
            var report = Ui.NewReport(error: false);
            report.Config.FilesToAttach.Add(new FileAttachment("Log", log));
            // An attachment given as a stream shows only the name passed here, since there is no
            // path.
            report.Config.FilesToAttach.Add(new FileAttachment("Memory", "state.bin", new System.IO.MemoryStream(new byte[] { 1 })));

            var shown = Ui.Show(report);
            var gui = Ui.WaitForDialog();
            var grid = Ui.Find<DataGridView>(gui, "AttachmentsGV");
            Func<string[]> rows = () => Ui.On(gui, () => grid.Rows.Cast<DataGridViewRow>()
                .Select(r => $"{r.Cells["doSend"].Value} {r.Cells["Filename"].Value} {r.Cells["Reason"].Value}").ToArray());
            // Each row reads "doSend Filename Reason". Both attachments start checked, and one
            // given by path shows just its file name.
            Assert.Equal(new[] { $"True {System.IO.Path.GetFileName(log)} Log", "True state.bin Memory" }, rows());

            var tabs = Ui.Find<TabControl>(gui, "tabContainer");
            Ui.On(gui, () => tabs.SelectedTab = tabs.TabPages["AttachmentsTab"]);
            Ui.Press(gui, "attachFileButton");
            Ui.AnswerFileDialog(log, "Open");
            // Attaching a file already in the list adds no row; the existing row keeps its place,
            // and its reason becomes "Added by user".
            Assert.True(Ui.Eventually(() => rows()[0].EndsWith("Added by user")));
            Ui.Press(gui, "attachFileButton");
            Ui.AnswerFileDialog(other, "Open");
            // A file not yet listed is appended as a new last row.
            Assert.True(Ui.Eventually(() => rows().Length == 3));
            Assert.Equal(new[] { $"True {System.IO.Path.GetFileName(log)} Added by user", "True state.bin Memory",
                $"True {System.IO.Path.GetFileName(other)} Added by user" }, rows());

            Ui.On(gui, gui.Close);
            Ui.Closed(shown);
        }
    }
}
