/*
 * Shows the report dialog for a sample case. A settings read fails and is rethrown as an
 * InvalidOperationException wrapping the IOException, and that becomes the main exception, unless
 * the argument "feedback" is given; in that case the dialog opens as a feedback report. The first
 * remaining argument is the POST address, and the rest are attached as files.
 */
using System;
using System.IO;
using System.Linq;
using Brimeto.SimpleExceptionReporter.WinForms;
using Brimeto.SimpleExceptionReporter.WinForms.Core.Config;

namespace Example
{
    /// <summary>
    /// Plays the application: it catches an exception and shows the report dialog for it.
    /// Arguments: [feedback] &lt;POST address&gt; [files to attach...]
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            bool feedback = args.Contains("feedback");
            // Removing "feedback" first lets it stand anywhere, so it is never taken as the POST
            // address or a file.
            args = args.Where(a => a != "feedback").ToArray();

            var report = new SimpleExceptionReport();
            try
            {
                try
                {
                    File.ReadAllText("settings-that-are-not-there.ini");
                }
                catch (IOException ex)
                {
                    throw new InvalidOperationException("The settings could not be loaded.", ex);
                }
            }
            catch (Exception ex)
            {
                if (!feedback)
                    report.Config.MainException = ex;
            }

            report.Config.POSTAddress = args.FirstOrDefault();
            foreach (var file in args.Skip(1))
                report.Config.FilesToAttach.Add(new FileAttachment("Named on the command line", file));
            report.Config.GUI.showDebugTab = true;
            report.Show();
        }
    }
}
