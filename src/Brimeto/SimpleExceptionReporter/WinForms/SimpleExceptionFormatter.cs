/*
 * Builds the plain-text body of a report as a StringBuilder, in a fixed order of sections: the
 * sender error (if any), the user's explanation, general info, each exception with its chain of
 * inner exceptions, then assembly and system details. When AnonymousReport is set, the user name,
 * email, explanation, region and machine are left out, and the assembly and system sections are
 * dropped entirely. Each exception chain is rendered by ExceptionHierarchyToString, which follows
 * InnerException links. Assembly lists and system info come from the report's caching getters, so
 * formatting the same report twice does not query them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ExceptionReporting.SystemInfo;
using Brimeto.SimpleExceptionReporter.WinForms.Core;
using Brimeto.SimpleExceptionReporter.WinForms.Core.Config;
using System.Globalization;

namespace Brimeto.SimpleExceptionReporter.WinForms {
    
    internal class SimpleExceptionFormatter: IExceptionFormatter {
        public StringBuilder FormatReport(SimpleExceptionReport report) {
            StringBuilder sb = new StringBuilder();

            Config config = report.Config;

            // An error stored by an earlier send attempt is listed before everything else.
            if (config.SenderException != null)
            {
                sb.AppendLine("[Sender Exception]")
                    .AppendLine()
                    .AppendLine(ExceptionHierarchyToString(config.SenderException))
                    .AppendLine()
                    .AppendLine("------------------------------")
                    .AppendLine();
            }

            // These defaults apply to anonymous reports. A non-anonymous report shows <UserName>
            // (<UserEmail>), or just <UserName> when the email is blank or only whitespace.
            string user = "AnonymousUser";
            string explanation = "";
            if (!config.AnonymousReport)
            {
                user = config.UserName + (String.IsNullOrWhiteSpace(config.UserEmail) ? "" : " (" + config.UserEmail + ")");
                explanation = config.UserExplanation;
            }

            // Sections are separated by a 30-dash line, and individual exceptions by a 20-dash
            // line.
            sb.AppendLine("[User Explanation]")
                .AppendLine()
                .AppendLine(user + " said")
                .AppendLine(explanation)
                .AppendLine()
                .AppendLine("------------------------------")
                .AppendLine();
            
            //Insert general info providing important context for the exception
            sb.AppendLine("[General Info]")
                .AppendLine()
                .AppendLine("Datetime: " + config.ExceptionDate.ToString(DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern))
                .AppendLine("Application: " + config.AppName)
                .AppendLine("Version: " + config.AppVersion);
            if (!config.AnonymousReport)
            {
                sb
                .AppendLine("Region: " + config.RegionInfo)
                .AppendLine("Machine: " + config.MachineName)
                .AppendLine("User: " + config.UserName);
            }
            sb.AppendLine()
                .AppendLine("------------------------------")
                .AppendLine();

                sb.AppendLine("[Exceptions]");

                // Exceptions are numbered from 1, so the second entry gets the heading [Exception
                // Info 2]. An empty list leaves only the [Exceptions] header.
                for (int i = 0; i < config.Exceptions.Count; i++)
                {
                    Exception ex = config.Exceptions[i];

                    sb.AppendLine()
                        .AppendLine("--------------------")
                        .AppendLine();

                    //Insert some data about all the exceptions this report represents
                    sb.AppendLine(String.Format("[Exception Info {0}]", i + 1))
                        .AppendLine()
                        .AppendLine(ExceptionHierarchyToString(ex));

                }

                sb.AppendLine()
                    .AppendLine("------------------------------")
                    .AppendLine();

            
            // Anonymous reports end after the exceptions section, so no assembly list or system
            // details are included.
            if (!config.AnonymousReport)
            {
                //Append Assembly binding information
                sb.AppendLine("[Assembly Info]");

                sb.AppendLine()
                    .AppendLine("--------------------")
                    .AppendLine();

                sb.AppendLine("[Referenced Assemblies]").AppendLine();

                //Get list of assemblies from report
                var assemblies = report.GetReferencedAssemblies();

                // The key is the assembly's full name, which already contains a Version= part.
                // Each line therefore shows the version twice.
                foreach (string name in assemblies.Keys)
                {
                    //List assembly info with version
                    sb.AppendLine(String.Format("{0}, Version={1}",
                        name,
                        assemblies[name]));
                }

                sb.AppendLine()
                    .AppendLine("--------------------")
                    .AppendLine();

                sb.AppendLine("[AppDomain loaded Assemblies]").AppendLine();

                //Get list of assemblies from report
                assemblies = report.GetLoadedAssemblies();

                foreach (string name in assemblies.Keys)
                {
                    //List assembly info with version
                    sb.AppendLine(String.Format("{0}, Version={1}",
                        name,
                        assemblies[name]));
                }

                sb.AppendLine()
                    .AppendLine("------------------------------")
                    .AppendLine();

                sb.AppendLine("[System Info]").AppendLine();
                // The report fetches the system info on the first call and returns the cached
                // results after that.
                sb.Append(SysInfoResultMapper.CreateStringList(report.GetOrFetchSysInfoResults()));
                
                sb.AppendLine()
                    .AppendLine("------------------------------")
                    .AppendLine();
            }
            return sb;
        }

        /// <summary>
        /// Follows the InnerException chain from the given exception. The first entry is labelled
        /// Top-level Exception, and the rest are Inner Exception 1, Inner Exception 2 and so on.
        /// Because level is incremented after the test, it is 2 on the second pass, and level - 1
        /// gives 1.
        /// </summary>
        private static string ExceptionHierarchyToString(Exception exception) {
            Exception ex = exception;

            StringBuilder sb = new StringBuilder();
            int level = 0;

            while (ex != null)
            {
                if (level++ == 0)
                    sb.AppendLine("Top-level Exception");
                else
                    sb.AppendLine("Inner Exception " + (level - 1));

                sb.AppendLine("Type:        " + ex.GetType())
                    .AppendLine("Message:     " + ex.Message)
                    .AppendLine("Source:      " + ex.Source);

                // StackTrace is null for an exception that was never thrown, so the line is left
                // out in that case.
                if (ex.StackTrace != null)
                    sb.AppendLine("Stack Trace: " + ex.StackTrace.Trim());

                sb.AppendLine();

                //Get the next InnerException to append to the report
                ex = ex.InnerException;
            }

            //Remove the trailing new lines
            // Drops the blank line after the last entry so the caller controls the spacing.
            return sb.ToString().TrimEnd();
        }
    }
}
