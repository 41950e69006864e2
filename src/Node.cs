using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace AutoTabber
{
    /// <summary>
    /// Row and column come from the control's Grid attributes and form its sort key.
    /// </summary>
    [DebuggerDisplay("{RowColumnPair}, {ContentControl}")]
    public class Node
    {
        public Node(List<string> nodeContent)
        {
            NodeContent = nodeContent;
            Row = FindGridRow();
            Column = FindColumnRow();
            RowColumnPair = new Tuple<int, int>(Row, Column);
            // The first line is taken as the control's opening tag text.
            ContentControl = NodeContent[0].Trim();

            ChildNodes = new Collection<Node>();
        }

        public ICollection<Node> ChildNodes { get; set; }
        public string ContentControl { get; }

        [DebuggerDisplay("Node Content")]
        public List<string> NodeContent { get; }

        public int Row { get; }
        public int Column { get; }
        public Tuple<int, int> RowColumnPair { get; }


        #region Private Helpers

        private int FindColumnRow()
        {
            if (NodeContent == null) throw new NullReferenceException("Node is Empty.");

            // Span attributes are excluded so Grid.ColumnSpan="2" is not read as the column.
            var indexOfGridColumn =
                NodeContent.FindIndex(
                    x => x.Contains("Grid.Column") && !x.Contains("ColumnSpan"));

            // With no Grid.Column line FindIndex gives -1 and the indexer throws; a control must
            // carry both attributes.
            var lineGridColumn = NodeContent[indexOfGridColumn];
            // Takes the first run of digits, e.g. Grid.Column="3" gives 3; with two attributes on
            // one line it may take the other's number.
            var columnNumber = Regex.Match(lineGridColumn, @"\d+").Value;
            return int.Parse(columnNumber);
        }

        private int FindGridRow()
        {
            if (NodeContent == null) throw new NullReferenceException("Node is Empty.");

            var indexOfGridRow =
                NodeContent.FindIndex(x => x.Contains("Grid.Row") && !x.Contains("RowSpan"));

            var lineInRow = NodeContent[indexOfGridRow];
            var rowNumber = Regex.Match(lineInRow, @"\d+").Value;
            return int.Parse(rowNumber);
        }

        #endregion
    }
}
