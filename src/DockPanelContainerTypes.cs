using System.Collections.Generic;

namespace AutoTabber
{
    /// <summary>
    /// Its open tag variants hold StackPanel strings, so DockPanel checks match StackPanel tags.
    /// </summary>
    public class DockPanelContainerTypes
    {
        private DockPanelContainerTypes(int id, string description)
        {
            Id = id;
            Description = description;
        }

        public int Id { get; set; }
        public string Description { get; set; }

        private static readonly DockPanelContainerTypes openTagOne = new DockPanelContainerTypes(1, "<StackPanel");
        private static readonly DockPanelContainerTypes openTagTwo = new DockPanelContainerTypes(2, "<StackPanel>");
        private static readonly DockPanelContainerTypes openTagThree = new DockPanelContainerTypes(3, "<StackPanel ");

        /// <summary>
        /// Read by ContainerFinder when matching DockPanel open tags.
        /// </summary>
        public static List<DockPanelContainerTypes> _openTagVariations = new List<DockPanelContainerTypes>
        {
            openTagOne,
            openTagTwo,
            openTagThree
        };
    }
}
