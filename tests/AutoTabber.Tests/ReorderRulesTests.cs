/*
 * Tests each rule of the reorder job on small inputs: cell numbers read from attributes, lines
 * grouped per cell, the main container cut from a view, parts taken from a view path, and close
 * tags built from open tags.
 */
using AutoTabber;
using Xunit;

namespace AutoTabber.Tests
{
    /// <summary>
    /// The rules the reorder job rests on: reading a control's cell, grouping controls, capturing the
    /// main container and reading a view's path.
    /// </summary>
    public class ReorderRulesTests
    {
        [Fact]
        public void NodeReadsEachAttributesOwnNumberPastSpansAndDefaultsToZero()
        {
            // Grid.RowSpan and Grid.ColumnSpan begin with Grid.Row and Grid.Column, so the reader
            // must take each attribute's own value: 2 and 13 here, not 4 or 5.
            var node = new Node(new List<string>
                { "<Label Grid.RowSpan=\"4\"", "Grid.Row=\"2\"", "Grid.ColumnSpan=\"5\"", "Grid.Column=\"13\" />" });
            var oneLine = new Node(new List<string> { "<TextBox Grid.Column=\"1\" Grid.ColumnSpan=\"3\" Grid.Row=\"2\"", "/>" });

            Assert.Equal(Tuple.Create(2, 13), node.RowColumnPair);
            Assert.Equal(Tuple.Create(2, 1), oneLine.RowColumnPair);
            // With no Grid.Row the row falls back to 0, which gives (0,1).
            Assert.Equal(Tuple.Create(0, 1), new Node(new List<string> { "<Label", "Grid.Column=\"1\" />" }).RowColumnPair);
        }

        [Fact]
        public void NodeBuilderGroupsWholeControlsByCellAndSkipsContainerLines()
        {
            // NodeBuilder is built on a Runner with default Options.
            var nodeBuilder = new NodeBuilder(new Runner(new Options(), new ViewFactory()));
            var content = new List<string>
            {
                "  <Grid>", "    <Grid.RowDefinitions>", "      <!-- Rows -->", "      <RowDefinition />", "    </Grid.RowDefinitions>",
                "    <Label Grid.Row=\"0\" Grid.Column=\"0\" />",
                "    <TextBox", "      Grid.Row=\"1\"", "      Grid.Column=\"0\" />",
                "    <StackPanel Grid.Row=\"1\" Grid.Column=\"0\">", "      <CheckBox />", "    </StackPanel>",
                "  </Grid>"
            };

            var nodes = nodeBuilder.FindXamlNodes(content);

            // GetRange(6, 6) covers the three-line TextBox and the whole StackPanel with its
            // child. Both sit in cell (1,0) and share one entry, while the one-line Label at (0,0)
            // and the Grid and row definition lines make no entry.
            Assert.Equal(content.GetRange(6, 6), Assert.Single(nodes, x => Equals(x.Key, Tuple.Create(1, 0))).Value);
            Assert.Single(nodes);
        }

        [Fact]
        public void ContainerBuilderCapturesFromFirstOpenTagToLastClosingTag()
        {
            var content = new List<string>
            {
                "<UserControl>", "  <Grid>", "    <Grid Grid.Row=\"1\">", "    </Grid>", "  </Grid>", "</UserControl>"
            };

            // The capture starts at the first container tag rather than at UserControl and ends at
            // its matching close, so the nested Grid stays inside (indices 1 to 4).
            var captured = new ContainerBuilder(new ContainerFinder()).GetContentOfMainContainer(content);

            Assert.Equal(content.GetRange(1, 4), captured);
            // A DockPanel that opens with attributes and holds another DockPanel must still end at
            // the outer close tag.
            var dockPanel = new List<string>
            {
                "<UserControl>", "<DockPanel LastChildFill=\"True\">", "<DockPanel>", "</DockPanel>", "</DockPanel>",
                "</UserControl>"
            };
            Assert.Equal(dockPanel.GetRange(1, 4),
                new ContainerBuilder(new ContainerFinder()).GetContentOfMainContainer(dockPanel));
        }

        [Fact]
        public void ViewFactoryReadsProjectFromEitherSeparatorAndNoneFromShortPath()
        {
            var factory = new ViewFactory();

            // In both paths Proj is the fourth piece after splitting on either separator, counting
            // the drive or the empty root. A path too short for that yields a null project.
            Assert.Equal("Proj", factory.Create(@"C:\Src\Work\Proj\Views\CustomerView.xaml").ProjectName);
            var view = factory.Create("/src/work/Proj/Maintenance/Customer/CustomerView.xaml");
            Assert.Equal(("Proj", "Customer", "CustomerView"), (view.ProjectName, view.Entity, view.FileName));
            Assert.Null(factory.Create("/src/CustomerView.xaml").ProjectName);
        }

        [Fact]
        public void ConvertToCloseTagClosesEachContainerAndThrowsOnOthers()
        {
            // Only the tag name is kept, so indentation and attributes are dropped. Any tag other
            // than the known containers throws with the message shown.
            Assert.Equal("</Grid>", "<Grid>".ConvertToCloseTag());
            Assert.Equal("</StackPanel>", "    <StackPanel Orientation=\"Horizontal\">".ConvertToCloseTag());
            Assert.Equal("</DockPanel>", "<DockPanel>".ConvertToCloseTag());
            Assert.Equal("Container Does Not Exist",
                Assert.Throws<NullReferenceException>(() => "<Border>".ConvertToCloseTag()).Message);
        }
    }
}
