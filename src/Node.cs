/*
 * Wraps one control's lines and reads its Grid.Row and Grid.Column attributes, defaulting each to
 * 0. The two values form a row-column pair that NodeBuilder uses to group controls and Runner
 * sorts for tab order. The trimmed first line is kept as the control's tag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace AutoTabber
{
    [DebuggerDisplay("{RowColumnPair}, {ContentControl}")]
    public class Node
    {
        /// <summary>
        /// NodeContent is set first because both finders read it; an empty list throws when the
        /// first line is read.
        /// </summary>
        public Node(List<string> nodeContent)
        {
            NodeContent = nodeContent;
            Row = FindGridRow();
            Column = FindGridColumn();
            // Tuple compares by value, so two controls in the same cell give equal dictionary
            // keys.
            RowColumnPair = new Tuple<int, int>(Row, Column);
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

        private int FindGridColumn()
        {
            if (NodeContent == null) throw new NullReferenceException("Node is Empty.");

            // Only Grid.Column itself matches, so Grid.ColumnSpan="2" is not read as the column.
            var gridColumn = new Regex(@"Grid\.Column\W+(\d+)");
            var indexOfGridColumn =
                NodeContent.FindIndex(
                    x => gridColumn.IsMatch(x));

            // With no Grid.Column line the control stands in column 0, as WPF places it.
            if (indexOfGridColumn < 0) return 0;
            var lineGridColumn = NodeContent[indexOfGridColumn];
            // Takes the attribute's own number, e.g. Grid.Column="3" gives 3, whatever else stands
            // on the line.
            var columnNumber = gridColumn.Match(lineGridColumn).Groups[1].Value;
            return int.Parse(columnNumber);
        }

        private int FindGridRow()
        {
            if (NodeContent == null) throw new NullReferenceException("Node is Empty.");

            // Needs a non-word character after Row, so Grid.RowSpan is skipped; Grid.Row="2"
            // matches with group 1 = 2.
            var gridRow = new Regex(@"Grid\.Row\W+(\d+)");
            var indexOfGridRow =
                NodeContent.FindIndex(x => gridRow.IsMatch(x));

            if (indexOfGridRow < 0) return 0;
            var lineInRow = NodeContent[indexOfGridRow];
            // Only the first matching line is read; a number too large for int makes int.Parse
            // throw.
            var rowNumber = gridRow.Match(lineInRow).Groups[1].Value;
            return int.Parse(rowNumber);
        }

        #endregion
    }
}
