/*
 * Holds StackPanel's three open tag variants and its closing tag; ContainerFinder checks lines
 * against each Description. "<StackPanel" and "<StackPanel>" catch bare tags, and "<StackPanel "
 * starts tags with attributes.
 */
using System.Collections.Generic;

namespace AutoTabber
{
    public class StackPanelContainerTypes
    {
        private StackPanelContainerTypes(int id, string description)
        {
            Id = id;
            Description = description;
        }

        public int Id { get; set; }
        public string Description { get; set; }

        public static readonly StackPanelContainerTypes openTagOne = new StackPanelContainerTypes(1, "<StackPanel");
        public static readonly StackPanelContainerTypes openTagTwo = new StackPanelContainerTypes(2, "<StackPanel>");
        public static readonly StackPanelContainerTypes openTagThree = new StackPanelContainerTypes(3, "<StackPanel ");
        public static readonly StackPanelContainerTypes closingTag = new StackPanelContainerTypes(4, "</StackPanel>");

        /// <summary>
        /// Must follow the three tags it lists, because static initializers run top to bottom.
        /// </summary>
        public static List<StackPanelContainerTypes> _openTagVariations = new List<StackPanelContainerTypes>
        {
            openTagOne,
            openTagTwo,
            openTagThree
        };
    }
}
