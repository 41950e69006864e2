using System.Linq;

namespace AutoTabber
{
    public class ContainerFinder
    {
        /// <summary>
        /// True when the line is a substring of any Grid, StackPanel or DockPanel open tag variant,
        /// or starts with the variant that ends in a space, so "&lt;Grid" and "&lt;Grid Margin=..."
        /// both match.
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
            return openTags.Any(x => MatchesOpenTag(x, line));
        }

        private static bool CheckAgainstStackPanelContainerOpenTagVariations(string line)
        {
            var openTags = StackPanelContainerTypes._openTagVariations.Select(x => x.Description).ToList();
            return openTags.Any(x => MatchesOpenTag(x, line));
        }

        private static bool CheckAgainstGridContainerOpenTagVariations(string line)
        {
            var openTags = GridContainerTypes._openTagVariations.Select(x => x.Description).ToList();
            return openTags.Any(x => MatchesOpenTag(x, line));
        }

        /// <summary>
        /// True when the line is a substring of the variant, or starts with a variant that ends in
        /// a space.
        /// </summary>
        private static bool MatchesOpenTag(string openTag, string line)
        {
            return openTag.Contains(line) || openTag.EndsWith(" ") && line.StartsWith(openTag);
        }

        /// <summary>
        /// True when the line holds a Grid, StackPanel or DockPanel closing tag.
        /// </summary>
        public bool LineIsClosingTag(string line)
        {
            return line.Contains(GridContainerTypes.closingTag.Description) ||
                   line.Contains(StackPanelContainerTypes.closingTag.Description) ||
                   line.Contains(DockPanelContainerTypes.closingTag.Description);
        }
    }
}
