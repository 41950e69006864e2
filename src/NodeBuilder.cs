using System;
using System.Collections.Generic;

namespace AutoTabber
{
    public class NodeBuilder
    {
        private Runner _runner;

        public NodeBuilder(Runner runner)
        {
            _runner = runner;
        }

        /// <summary>
        /// Groups each child control's lines by its (row, column) pair; two controls in the same
        /// cell make Add throw.
        /// </summary>
        public Dictionary<Tuple<int, int>, List<string>> FindXamlNodes(IEnumerable<string> sourceContainerContent)
        {
            var tempNodeHolder = false;

            var nodeContent = new List<string>();
            var xamlDictionary = new Dictionary<Tuple<int, int>, List<string>>();

            foreach (var line in sourceContainerContent)
            {
                if (!tempNodeHolder)
                    if (IsContentControlOpenTag(line))
                    {
                        nodeContent.Add(line);
                        tempNodeHolder = true;

                        continue;
                    }

                if (tempNodeHolder)
                {
                    nodeContent.Add(line);
                    var trimmedLine = line.Trim();

                    // A node ends at its first line starting with "</" or ending "/>", so a
                    // control with nested children is cut at the first child's end.
                    if (trimmedLine.StartsWith("</") || trimmedLine.EndsWith("/>"))
                    {
                        // Copied because nodeContent is cleared and reused for the next control.
                        var nodeEntry = new List<string>(nodeContent);
                        var node = new Node(nodeEntry);

                        xamlDictionary.Add(node.RowColumnPair, node.NodeContent);

                        nodeContent.Clear();
                        tempNodeHolder = false;
                    }
                }
            }

            return xamlDictionary;
        }

        private bool IsContentControlOpenTag(string line)
        {
            // Rejects any line with a slash, so a self-closing control on one line is never
            // collected; the container's own open tag is not a control.
            return line.TrimStart().StartsWith("<") && !IsGridOrRowDefinition(line) && !line.Contains("/") &&
                   !_runner._containerFinder.LineIsOpenTag(line.Trim());
        }

        private bool IsGridOrRowDefinition(string line)
        {
            return line.Contains("RowDefinitions") || line.Contains("ColumnDefinitions") ||
                   line.Contains("ColumnDefinition") || line.Contains("RowDefinition");
        }
    }
}
