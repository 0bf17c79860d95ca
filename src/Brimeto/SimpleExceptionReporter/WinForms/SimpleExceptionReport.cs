/*
 * Wraps a Config and collects, on first use, the diagnostic data the formatter prints: the
 * assemblies referenced by the app assembly, the assemblies loaded in the current AppDomain, and
 * selected system info. Each getter fills its cache only while the cache is empty, so later calls
 * return the same instance. Show opens the reporter window for this report and blocks until it
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Brimeto.SimpleExceptionReporter.WinForms.Core.Config;
using ExceptionReporting.SystemInfo;

namespace Brimeto.SimpleExceptionReporter.WinForms {
    public class SimpleExceptionReport {
        public readonly Config Config;

        private Dictionary<string, string> _assemblies = new Dictionary<string, string>();
        private Dictionary<string, string> _domainAssemblies = new Dictionary<string, string>();
        private readonly List<SysInfoResult> _sysInfoResults = new List<SysInfoResult>();

        public SimpleExceptionReport() {
            // GetEntryAssembly returns null when the process was started from unmanaged code, so
            // the calling assembly is used in that case.
            Config = new Config(Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly());
        }

        private SimpleExceptionReport(Assembly assembly) {
            Config = new Config(assembly);
        }

        private SimpleExceptionReport(Assembly assembly, Config config) {
            Config = config;
        }

        public Dictionary<string, string> GetReferencedAssemblies() {
            // The cache counts as empty while Count is 0, so an assembly with no references is
            // enumerated again on every call and still yields an empty map.
            if (_assemblies.Count == 0) {
                //Get assemblies used by the AppAssembly
                foreach (AssemblyName name in Config.AppAssembly.GetReferencedAssemblies()) {
                    //Load assembly name for key and version for value
                    _assemblies.Add(name.FullName, name.Version.ToString());
                }
            }

            return _assemblies;
        }

        public Dictionary<string, string> GetLoadedAssemblies() {
            if (_domainAssemblies.Count == 0) {
                //Get assemblies loaded in the AppDomain - Possible assemblies not referenced by the AppAssembly so useful
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
                    AssemblyName name = assembly.GetName();
                    // Two loaded assemblies can share a full name, so duplicates are skipped
                    // instead of letting Add throw.
                    if (!_domainAssemblies.ContainsKey(name.FullName))
                        _domainAssemblies.Add(name.FullName, name.Version.ToString());
                }
            }

            return _domainAssemblies;
        }

        public IList<SysInfoResult> GetOrFetchSysInfoResults() {
            if (_sysInfoResults.Count == 0)
                _sysInfoResults.AddRange(CreateSysInfoResults());

            return _sysInfoResults.AsReadOnly();
        }

        /// <summary>
        /// Queries the operating-system and machine sources and keeps only the listed properties
        /// from each, which gives two results.
        /// </summary>
        private static IEnumerable<SysInfoResult> CreateSysInfoResults() {
            var infoRetriever = new SysInfoRetriever();

            return new List<SysInfoResult> {
                    infoRetriever.Retrieve(SysInfoQueries.OperatingSystem).Filter("CodeSet", "CurrentTimeZone", "FreePhysicalMemory", "OSArchitecture", "OSLanguage", "Version"),
                    infoRetriever.Retrieve(SysInfoQueries.Machine).Filter("Machine", "UserName", "TotalPhysicalMemory", "Manufacturer", "Model")
            };
        }

        public void Show() {
			// The window is modal and is disposed once it closes.
			using (ExceptionReporterGUI gui = new ExceptionReporterGUI(this))
				gui.ShowDialog();
		}
    }
}
