/*
 * Gives ContainerFinder the DockPanel tag strings; unlike the Grid and StackPanel sets, only the
 * closing tag and the variant list are public here.
 */
using System.Collections.Generic;

namespace AutoTabber
{
    /// <summary>
    /// Fixed set of DockPanel tag strings; the three open variants are matched by ContainerFinder.
    /// </summary>
    public class DockPanelContainerTypes
    {
        /// <summary>
        /// Private, so the static fields below are the only instances.
        /// </summary>
        private DockPanelContainerTypes(int id, string description)
        {
            Id = id;
            Description = description;
        }

        public int Id { get; set; }
        public string Description { get; set; }

        private static readonly DockPanelContainerTypes openTagOne = new DockPanelContainerTypes(1, "<DockPanel");
        private static readonly DockPanelContainerTypes openTagTwo = new DockPanelContainerTypes(2, "<DockPanel>");
        private static readonly DockPanelContainerTypes openTagThree = new DockPanelContainerTypes(3, "<DockPanel ");
        public static readonly DockPanelContainerTypes closingTag = new DockPanelContainerTypes(4, "</DockPanel>");

        /// <summary>
        /// Static initializers run in textual order, so this list must come after the three tags it
        /// holds or it would capture nulls.
        /// </summary>
        public static List<DockPanelContainerTypes> _openTagVariations = new List<DockPanelContainerTypes>
        {
            openTagOne,
            openTagTwo,
            openTagThree
        };
    }
}
