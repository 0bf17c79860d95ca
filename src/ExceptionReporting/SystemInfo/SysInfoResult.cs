/*
 * Describes system-information queries and a tree of named results, then renders those results as
 * a WinForms tree branch or as indented text. Each result holds its own node strings plus child
 * results. Both mappers repeat every child's nodes under each of the parent's nodes, so children
 * are not tied to one node. Filter narrows the first child's nodes in place and is meant to run
 * before mapping.
 */
using System.Collections.Generic;

using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ExceptionReporting.SystemInfo
{
    internal static class SysInfoQueries
    {
        /// <summary>
        /// The third argument picks the display field: Machine uses "Name" and OperatingSystem uses
        /// "Caption".
        /// </summary>
        public static readonly SysInfoQuery OperatingSystem = new SysInfoQuery("Operating System", "Win32_OperatingSystem", false);
        public static readonly SysInfoQuery Machine = new SysInfoQuery("Machine", "Win32_ComputerSystem", true);
    }

    internal class SysInfoQuery
    {
        private readonly string _name;
        private readonly bool _useNameAsDisplayField;
        private readonly string _queryText;

        public SysInfoQuery(string name, string query, bool useNameAsDisplayField)
        {
            _name = name;
            _useNameAsDisplayField = useNameAsDisplayField;
            _queryText = query;
        }

        public string QueryText => _queryText;

        /// <summary>
        /// Returns "Name" when the flag is true, otherwise "Caption".
        /// </summary>
        public string DisplayField => _useNameAsDisplayField ? "Name" : "Caption";

        public string Name => _name;
    }

    public class SysInfoResult
    {
        private readonly string _name;
        private readonly List<string> _nodes = new List<string>();
        private readonly List<SysInfoResult> _childResults = new List<SysInfoResult>();

        public SysInfoResult(string name)
        {
            _name = name;
        }

        public void AddNode(string node)
        {
            _nodes.Add(node);
        }

        public void AddChildren(IEnumerable<SysInfoResult> children)
        {
            // Appends to the existing children, so calling this twice keeps both sets, including
            // duplicates.
            ChildResults.AddRange(children);
        }

        public List<string> Nodes => _nodes;

        private void Clear()
        {
            _nodes.Clear();
        }

        private void AddRange(IEnumerable<string> nodes)
        {
            _nodes.AddRange(nodes);
        }

        public string Name => _name;

        public List<SysInfoResult> ChildResults => _childResults;

        /// <summary>
        /// Keeps only the first child's nodes that contain a filter followed by " = ". For example,
        /// filter "Version" keeps "Version = 10.0" and also "OSVersion = 1", but not "Version: 1".
        /// A node matching two filters is kept twice. There must be at least one child. Returns
        /// this same instance, so calls can be chained.
        /// </summary>
        public SysInfoResult Filter(params string[] filterStrings)
        {
            var matchingNodes = ChildResults[0].Nodes
                .SelectMany(node => filterStrings, (node, filter) =>
                    new { node, filter })
                .Where(e => e.node.Contains(e.filter + " = "))
                .Select(e => e.node)
                .ToList();
            // The matches were copied to a list first, so clearing here does not empty the data
            // still being read.
            ChildResults[0].Clear();
            ChildResults[0].AddRange(matchingNodes);
            return this;
        }
    }

    public static class SysInfoResultMapper
    {
        public static void AddTreeViewNode(TreeNode parentNode, SysInfoResult result)
        {
            var node = new TreeNode(result.Name);
            result.Nodes.ForEach(nodeText =>
            {
                var treeNode = new TreeNode(nodeText);
                node.Nodes.Add(treeNode);
                // A result with 2 nodes and one child of 3 nodes yields 6 grandchild tree nodes.
                result.ChildResults.ForEach(child =>
                {
                    child.Nodes.ForEach(subNode =>
                        treeNode.Nodes.Add(new TreeNode(subNode))
                    );
                });
            });
            // The branch is attached only after it has been fully built.
            parentNode.Nodes.Add(node);
        }

        public static string CreateStringList(IEnumerable<SysInfoResult> results)
        {
            var sb = new StringBuilder();
            foreach (var result in results)
            {
                sb.AppendLine(result.Name);
                result.Nodes.ForEach(node =>
                {
                    // Depth is shown by prefix: "-" marks a result's nodes and "--" marks child
                    // nodes, and a blank line follows each result.
                    sb.AppendLine("-" + node);
                    result.ChildResults.ForEach(child =>
                        child.Nodes.ForEach(subNode =>
                            sb.AppendLine("--" + subNode)
                        )
                    );
                });
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}
