using System.Management;

namespace ExceptionReporting.SystemInfo
{
    /// <summary>
    /// Runs a WMI query and shapes its answer for SysInfoResult.Filter and SysInfoResultMapper:
    /// one node per management object, labelled by the query's display field, and one child
    /// result per object whose nodes read "Property = Value".
    /// </summary>
    internal class SysInfoRetriever
    {
        public SysInfoResult Retrieve(SysInfoQuery query)
        {
            var result = new SysInfoResult(query.Name);
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM " + query.QueryText))
            {
                foreach (ManagementBaseObject managementObject in searcher.Get())
                {
                    result.AddNode(managementObject.GetPropertyValue(query.DisplayField)?.ToString().Trim());
                    var childResult = new SysInfoResult(query.Name);
                    foreach (PropertyData propertyData in managementObject.Properties)
                    {
                        childResult.AddNode(propertyData.Name + " = " + propertyData.Value);
                    }
                    result.AddChildren(new[] { childResult });
                }
            }
            return result;
        }
    }
}
