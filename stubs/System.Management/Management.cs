// Stand-in for System.Management (WMI), which these machines lack and which Mono leaves
// unimplemented. It holds only the types and members that SysInfoRetriever calls, and answers
// Win32_OperatingSystem and Win32_ComputerSystem from this machine's own facts; any other class
// gives no objects.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : Component
    {
        private readonly string _className;

        /// <summary>
        /// Only the last space-separated word is kept as the class name, so a column list or a
        /// WHERE clause is ignored, unlike System.Management, which parses the whole WQL query.
        /// </summary>
        public ManagementObjectSearcher(string queryString)
        {
            // "SELECT * FROM Win32_OperatingSystem" names the class last.
            _className = queryString.Split(' ').Last();
        }

        public ManagementObjectCollection Get()
        {
            var objects = new List<ManagementBaseObject>();
            if (_className.Equals("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase))
                objects.Add(new ManagementBaseObject(new Dictionary<string, object> {
                    { "Caption", Environment.OSVersion.VersionString },
                    { "CodeSet", CultureInfo.CurrentCulture.TextInfo.ANSICodePage.ToString() },
                    { "CurrentTimeZone", (short)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes },
                    { "FreePhysicalMemory", MemInfoKilobytes("MemAvailable") },
                    { "OSArchitecture", Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit" },
                    { "OSLanguage", (uint)CultureInfo.InstalledUICulture.LCID },
                    { "Version", Environment.OSVersion.Version.ToString() },
                }));
            else if (_className.Equals("Win32_ComputerSystem", StringComparison.OrdinalIgnoreCase))
                objects.Add(new ManagementBaseObject(new Dictionary<string, object> {
                    { "Name", Environment.MachineName },
                    { "UserName", Environment.UserDomainName + "\\" + Environment.UserName },
                    { "TotalPhysicalMemory", MemInfoKilobytes("MemTotal") * 1024 },
                    { "Manufacturer", DmiValue("sys_vendor") },
                    { "Model", DmiValue("product_name") },
                }));
            return new ManagementObjectCollection(objects);
        }

        private static ulong MemInfoKilobytes(string key)
        {
            // Lines read "MemTotal:       24683716 kB".
            foreach (var line in File.ReadAllLines("/proc/meminfo"))
            {
                var parts = line.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts[0] == key)
                    return ulong.Parse(parts[1]);
            }
            return 0;
        }

        private static string DmiValue(string file)
        {
            var path = Path.Combine("/sys/class/dmi/id", file);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }
    }

    /// <summary>
    /// Unlike the library's collection, this one implements neither ICollection nor IDisposable and
    /// offers only GetEnumerator, which foreach needs.
    /// </summary>
    public class ManagementObjectCollection
    {
        private readonly List<ManagementBaseObject> _objects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            _objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(_objects.GetEnumerator());
        }

        public class ManagementObjectEnumerator : IDisposable
        {
            private List<ManagementBaseObject>.Enumerator _inner;

            internal ManagementObjectEnumerator(List<ManagementBaseObject>.Enumerator inner)
            {
                _inner = inner;
            }

            public ManagementBaseObject Current => _inner.Current;

            public bool MoveNext() => _inner.MoveNext();

            public void Dispose() { }
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> _values;

        internal ManagementBaseObject(Dictionary<string, object> values)
        {
            _values = values;
        }

        /// <summary>
        /// An unknown property throws KeyNotFoundException here, whereas System.Management throws
        /// ManagementException.
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            return _values[propertyName];
        }

        public PropertyDataCollection Properties => new PropertyDataCollection(_values);
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> _values;

        internal PropertyDataCollection(Dictionary<string, object> values)
        {
            _values = values;
        }

        public PropertyDataEnumerator GetEnumerator()
        {
            return new PropertyDataEnumerator(_values.GetEnumerator());
        }

        public class PropertyDataEnumerator
        {
            private Dictionary<string, object>.Enumerator _inner;

            internal PropertyDataEnumerator(Dictionary<string, object>.Enumerator inner)
            {
                _inner = inner;
            }

            public PropertyData Current => new PropertyData(_inner.Current.Key, _inner.Current.Value);

            public bool MoveNext() => _inner.MoveNext();
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
