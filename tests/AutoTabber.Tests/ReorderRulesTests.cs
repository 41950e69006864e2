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
        public void NodeReadsRowAndColumnPastSpansAndNeedsBoth()
        {
            var node = new Node(new List<string>
                { "<Label Grid.RowSpan=\"4\"", "Grid.Row=\"2\"", "Grid.ColumnSpan=\"5\"", "Grid.Column=\"13\" />" });

            Assert.Equal(Tuple.Create(2, 13), node.RowColumnPair);
            Assert.Throws<ArgumentOutOfRangeException>(() => new Node(new List<string> { "<Label", "Grid.Row=\"1\" />" }));
        }

        [Fact]
        public void NodeBuilderGroupsMultiLineControlsByCellAndSkipsContainerLines()
        {
            var nodeBuilder = new NodeBuilder(new Runner(new Options(), new ViewFactory()));
            var content = new List<string>
            {
                "  <Grid>", "    <Grid.RowDefinitions>", "      <RowDefinition />", "    </Grid.RowDefinitions>",
                "    <Label Grid.Row=\"0\" Grid.Column=\"0\" />",
                "    <TextBox", "      Grid.Row=\"1\"", "      Grid.Column=\"0\" />", "  </Grid>"
            };

            var nodes = nodeBuilder.FindXamlNodes(content);

            Assert.Equal(content.GetRange(5, 3), Assert.Single(nodes, x => Equals(x.Key, Tuple.Create(1, 0))).Value);
            Assert.Single(nodes);
            content.InsertRange(8, content.GetRange(5, 3));
            Assert.Throws<ArgumentException>(() => nodeBuilder.FindXamlNodes(content));
        }

        [Fact]
        public void ContainerBuilderCapturesFromFirstOpenTagToLastClosingTag()
        {
            var content = new List<string>
            {
                "<UserControl>", "  <Grid>", "    <Grid Grid.Row=\"1\">", "    </Grid>", "  </Grid>", "</UserControl>"
            };

            var captured = new ContainerBuilder(new ContainerFinder()).GetContentOfMainContainer(content);

            Assert.Equal(content.GetRange(1, 4), captured);
        }

        [Fact]
        public void ViewFactoryReadsProjectFromEitherSeparatorAndThrowsOnShortPath()
        {
            var factory = new ViewFactory();

            Assert.Equal("Proj", factory.Create(@"C:\Src\Work\Proj\Views\CustomerView.xaml").ProjectName);
            var view = factory.Create("/src/work/Proj/Maintenance/Customer/CustomerView.xaml");
            Assert.Equal(("Proj", "Customer", "CustomerView"), (view.ProjectName, view.Entity, view.FileName));
            Assert.Throws<IndexOutOfRangeException>(() => factory.Create("/src/CustomerView.xaml"));
        }

        [Fact]
        public void ConvertToCloseTagClosesEachContainerAndThrowsOnOthers()
        {
            Assert.Equal("</Grid>", "<Grid>".ConvertToCloseTag());
            Assert.Equal("</StackPanel>", "    <StackPanel Orientation=\"Horizontal\">".ConvertToCloseTag());
            Assert.Equal("</DockPanel>", "<DockPanel>".ConvertToCloseTag());
            Assert.Equal("Container Does Not Exist",
                Assert.Throws<NullReferenceException>(() => "<Border>".ConvertToCloseTag()).Message);
        }
    }
}
