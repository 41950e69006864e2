/*
 * Holds a container's type, parent flag, source lines, closing-line index and child nodes;
 * ContainerBuilder fills in the type and closing index while it scans a file.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AutoTabber
{
    public class Container
    {
        public Container(string containerType, bool isParent, IEnumerable<string> content)
        {
            ContainerType = containerType;
            IsParent = isParent;
            Content = content;
        }

        public string ContainerType { get; set; }
        public bool IsParent { get; set; }
        public IEnumerable<string> Content { get; set; }
        public int EndTagIndex { get; set; }
        public Collection<Node> Nodes { get; set; }
    }
}
