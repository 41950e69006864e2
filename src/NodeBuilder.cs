using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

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
        /// Groups each child control's lines by its (row, column) pair; controls in the same cell
        /// are kept together in the file's order.
        /// </summary>
        public Dictionary<Tuple<int, int>, List<string>> FindXamlNodes(IEnumerable<string> sourceContainerContent)
        {
            var collectingNode = false;
            var openTags = 0;

            var nodeContent = new List<string>();
            var xamlDictionary = new Dictionary<Tuple<int, int>, List<string>>();

            // The first line is the container's own open tag, which is not a control.
            foreach (var line in sourceContainerContent.Skip(1))
            {
                if (!collectingNode)
                    if (IsContentControlOpenTag(line))
                    {
                        nodeContent.Add(line);
                        openTags = CountOpenedLessClosedTags(line);
                        collectingNode = true;

                        continue;
                    }

                if (collectingNode)
                {
                    nodeContent.Add(line);
                    openTags += CountOpenedLessClosedTags(line);

                    // A node ends where the tags it opened are all closed, so a control keeps its
                    // nested children.
                    if (openTags == 0)
                    {
                        // Copied because nodeContent is cleared and reused for the next control.
                        var nodeEntry = new List<string>(nodeContent);
                        var node = new Node(nodeEntry);

                        if (xamlDictionary.ContainsKey(node.RowColumnPair))
                            xamlDictionary[node.RowColumnPair].AddRange(node.NodeContent);
                        else
                            xamlDictionary.Add(node.RowColumnPair, node.NodeContent);

                        nodeContent.Clear();
                        collectingNode = false;
                    }
                }
            }

            return xamlDictionary;
        }

        private bool IsContentControlOpenTag(string line)
        {
            // Rejects any line with a slash, so a self-closing control on one line is never
            // collected; a comment is not a control.
            return line.TrimStart().StartsWith("<") && !IsGridOrRowDefinition(line) && !line.Contains("/") &&
                   !line.TrimStart().StartsWith("<!--");
        }

        private static int CountOpenedLessClosedTags(string line)
        {
            return Regex.Matches(line, "<[^/!]").Count - Regex.Matches(line, "</|/>").Count;
        }

        private bool IsGridOrRowDefinition(string line)
        {
            return line.Contains("RowDefinitions") || line.Contains("ColumnDefinitions") ||
                   line.Contains("ColumnDefinition") || line.Contains("RowDefinition");
        }
    }
}
