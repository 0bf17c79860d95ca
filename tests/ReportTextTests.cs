/*
 * Checks the plain-text report that SimpleExceptionFormatter builds and the pieces it draws on. It
 * covers section order, what an anonymous report drops, and how a sender error and several
 * exceptions are laid out. It also covers Config fallbacks and screenshots, plus
 * SysInfoResult.Filter and SysInfoResultMapper output. Text checks go through InOrder, which only
 * demands that the given fragments appear in sequence, so any other text may sit between them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brimeto.SimpleExceptionReporter.WinForms;
using Brimeto.SimpleExceptionReporter.WinForms.Core.Config;
using ExceptionReporting.SystemInfo;
using Xunit;

namespace SimpleExceptionReporter.Tests
{
    public class ReportTextTests
    {
        private static string Format(SimpleExceptionReport report) => new SimpleExceptionFormatter().FormatReport(report).ToString();

        /// <summary>
        /// Each part is searched ordinally from just past the end of the previous match. For
        /// "ab-cd", the parts "ab" then "cd" pass: "ab" is found at 0, the search moves to 2, and
        /// "cd" is found at 3. Asking for "cd" then "ab" fails, because no "ab" follows position 5.
        /// </summary>
        private static void InOrder(string text, params string[] parts)
        {
            var at = 0;
            foreach (var part in parts)
            {
                var next = text.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(next >= 0, $"'{part}' is missing or out of order in:\n{text}");
                at = next + part.Length;
            }
        }

        [Fact]
        public void ReportTextHoldsEachSectionInOrderWithThisMachinesFacts()
        {
            var report = Ui.NewReport();
            report.Config.UserExplanation = "I pressed load";
            report.Config.UserEmail = "me@example.com";

            var text = Format(report);

            var nl = Environment.NewLine;
            // The explanation is headed "<user name> (<e-mail>) said", with the text on the next
            // line.
            InOrder(text, "[User Explanation]", $"{report.Config.UserName} (me@example.com) said{nl}I pressed load",
                "[General Info]", "Application: App", "Version: 1.2.3", "Machine: " + Environment.MachineName,
                "[Exceptions]", "[Exception Info 1]", "Top-level Exception", "Message:     load failed",
                "Inner Exception 1", "Message:     disk gone",
                "[Referenced Assemblies]", "[AppDomain loaded Assemblies]", "xunit.core",
                // System info comes from WMI (here its stand-in), filtered to the named properties.
                "[System Info]", "Operating System", "--OSArchitecture = ", "Machine", "-" + Environment.MachineName, "--TotalPhysicalMemory = ");
            // Caption is among the operating-system values that the System.Management classes used
            // here supply, yet it must not show, so the filter really dropped it.
            Assert.DoesNotContain("--Caption = ", text);
            // With no SenderException set, the report has no sender section.
            Assert.DoesNotContain("[Sender Exception]", text);
        }

        [Fact]
        public void AnonymousReportLeavesOutWhatIdentifiesTheSender()
        {
            var report = Ui.NewReport();
            report.Config.UserExplanation = "my secret note";
            report.Config.AnonymousReport = true;

            var text = Format(report);

            // An anonymous report names AnonymousUser in place of the user, but keeps the
            // application and exception sections.
            InOrder(text, "AnonymousUser said", "Application: App", "[Exception Info 1]");
            // The explanation text and every section that identifies the machine or user are
            // dropped.
            foreach (var left in new[] { "my secret note", "Region: ", "Machine: ", "User: ", "[Assembly Info]", "[System Info]" })
                Assert.DoesNotContain(left, text);
        }

        [Fact]
        public void SenderErrorHeadsTheReportAndEachExceptionIsNumbered()
        {
            var report = Ui.NewReport();
            // The second exception is never thrown and so has no stack trace, yet it still gets
            // its own numbered section.
            report.Config.SetExceptions(new[] { Ui.Thrown("first"), new Exception("second, never thrown") });
            report.Config.SenderException = new Exception("endpoint refused");

            var text = Format(report);

            // The sender's own error comes before everything else, even the user's explanation.
            Assert.StartsWith("[Sender Exception]", text);
            InOrder(text, "Message:     endpoint refused", "[User Explanation]", "[Exception Info 1]", "Message:     first",
                "[Exception Info 2]", "Message:     second, never thrown", "[Assembly Info]");
            // MainException reads back the first exception of the list given to SetExceptions.
            Assert.Equal("first", report.Config.MainException.Message);
        }

        [Fact]
        public void ConfigFallsBackToTheAssemblyAndMainExceptionReplacesTheList()
        {
            var assembly = typeof(SimpleExceptionReport).Assembly;
            // An empty AppName and a null AppVersion both fall back to the given assembly's name
            // and version.
            var config = new Config(assembly) { AppName = "", AppVersion = null };
            Assert.Equal(assembly.GetName().Name, config.AppName);
            Assert.Equal(assembly.GetName().Version.ToString(), config.AppVersion);

            config.SetExceptions(new[] { new Exception("a"), new Exception("b") });
            config.MainException = new Exception("c");
            // Setting MainException replaces the whole list with that one exception rather than
            // adding to it.
            Assert.Equal("c", config.Exceptions.Single().Message);
        }

        [Fact]
        public void TakeScreenshotCapturesAllScreensAndDisposeReleasesIt()
        {
            Ui.OnUiThread(() =>
            {
                var config = new Config(Assembly.GetExecutingAssembly());
                config.TakeScreenshot();
                // The expected size is the union of all screen bounds; two 1920x1080 screens side
                // by side give 3840x1080.
                var bounds = Screen.AllScreens.Select(s => s.Bounds).Aggregate(Rectangle.Union);
                Assert.Equal(bounds.Size, config.ScreenshotImage.Size);

                config.Dispose();
                // Dispose releases the screenshot bitmap, and System.Drawing throws
                // ArgumentException when a disposed image's properties are read.
                Assert.Throws<ArgumentException>(() => config.ScreenshotImage.Width);
            });
        }

        /// <summary>
        /// Builds the shape the retriever produces: a node for one object, and a child result whose
        /// nodes read "Property = Value".
        /// </summary>
        private static SysInfoResult Result()
        {
            var result = new SysInfoResult("Operating System");
            result.AddNode("Linux");
            var child = new SysInfoResult("Properties");
            child.AddNode("Caption = Linux");
            child.AddNode("Version = 6.1");
            child.AddNode("BuildVersion = 7");
            result.AddChildren(new[] { child });
            return result;
        }

        [Fact]
        public void FilterKeepsTheFirstChildsNamedProperties()
        {
            var result = Result();
            // Filter changes the result in place and returns it. "BuildVersion = 7" survives a
            // filter on Version because it contains "Version = ".
            Assert.Same(result, result.Filter("Version", "Caption"));
            // The match is on "<name> = " anywhere in the node.
            Assert.Equal(new[] { "Caption = Linux", "Version = 6.1", "BuildVersion = 7" }, result.ChildResults[0].Nodes);

            // A second filter narrows the nodes left by the first, so filtering on Caption alone
            // removes both version lines.
            result.Filter("Caption");
            Assert.Equal(new[] { "Caption = Linux" }, result.ChildResults[0].Nodes);
        }

        [Fact]
        public void MapperWritesLinesAndTreeNodes()
        {
            var nl = Environment.NewLine;
            // Writes the result name, then each node with "-", its child result's nodes with "--",
            // and a blank line after each result.
            Assert.Equal($"Operating System{nl}-Linux{nl}--Caption = Linux{nl}--Version = 6.1{nl}--BuildVersion = 7{nl}{nl}",
                SysInfoResultMapper.CreateStringList(new[] { Result() }));

            var parent = new TreeNode("System");
            SysInfoResultMapper.AddTreeViewNode(parent, Result());
            var node = parent.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Operating System", node.Text);
            Assert.Equal("Linux", node.Nodes[0].Text);
            // The property nodes hang under the object's node "Linux", which hangs under a node
            // named after the result.
            Assert.Equal(new[] { "Caption = Linux", "Version = 6.1", "BuildVersion = 7" }, node.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }
    }
}
