using System.Linq;

namespace AutoTabber
{
    public class ContainerFinder
    {
        /// <summary>
        /// True when the line is a substring of any Grid, StackPanel or DockPanel open tag variant,
        /// so a line such as "&lt;Grid" matches but "&lt;Grid Margin=..." does not.
        /// </summary>
        public bool LineIsOpenTag(string line)
        {
            var isGridTag = CheckAgainstGridContainerOpenTagVariations(line);
            var isStackPanelTag = CheckAgainstStackPanelContainerOpenTagVariations(line);
            var isDockPanelTag = CheckAgainstDockPanelContainerOpenTagVariations(line);

            // An empty or lone ">" line is a substring of every variant, so it is excluded here.
            if (string.Equals(line, string.Empty) || string.Equals(line, ">")) return false;

            return isGridTag | isStackPanelTag | isDockPanelTag;
        }

        private static bool CheckAgainstDockPanelContainerOpenTagVariations(string line)
        {
            var openTags = DockPanelContainerTypes._openTagVariations.Select(x => x.Description).ToList();
            return openTags.Any(x => x.Contains(line));
        }

        private static bool CheckAgainstStackPanelContainerOpenTagVariations(string line)
        {
            var openTags = StackPanelContainerTypes._openTagVariations.Select(x => x.Description).ToList();
            return openTags.Any(x => x.Contains(line));
        }

        private static bool CheckAgainstGridContainerOpenTagVariations(string line)
        {
            var openTags = GridContainerTypes._openTagVariations.Select(x => x.Description).ToList();
            return openTags.Any(x => x.Contains(line));
        }

        /// <summary>
        /// Only the Grid closing tag is recognised; StackPanel and DockPanel close lines never
        /// count as closing.
        /// </summary>
        public bool LineIsClosingTag(string line)
        {
            return line.Contains(GridContainerTypes.closingTag.Description);
        }
    }
}
