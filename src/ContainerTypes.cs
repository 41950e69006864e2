/*
 * Maps a line to the container type it names and builds the matching closing tag; ContainerBuilder
 * uses these to find where its container ends.
 */
namespace AutoTabber
{
    public static class ContainerTypes
    {
        public static string DetermineContainerType(string container)
        {
            if (container.Contains("Grid"))
            {
                return GridContainer;
            }

            if (container.Contains("StackPanel"))
            {
                return StackPanelContainer;
            }

            if (container.Contains("DockPanel"))
            {
                return DockPanelContainer;
            }

            // A line naming none of the three types throws here.
            throw new System.NullReferenceException("Container Does Not Exist");
        }

        public static bool IsContainerType(string line)
        {
            return line.Contains(GridContainer) || line.Contains(StackPanelContainer) ||
                   line.Contains(DockPanelContainer);
        }

        public static string GetCloseTagFromOpenTag(string openTag)
        {
            // Running DetermineContainerType again lets either a tag line or a type string be
            // passed, and Trim drops the trailing space, so "StackPanel " gives "</StackPanel>".
            return string.Format("</{0}>", DetermineContainerType(openTag).Trim());
        }

        #region Container Strings

        public static string GridContainer => "Grid";
        public static string StackPanelContainer => "StackPanel ";
        public static string DockPanelContainer => "DockPanel ";
        public static string None => string.Empty;

        #endregion
    }
}
