/*
 * Holds Grid's three open tag variants and its closing tag as fixed instances that ContainerFinder
 * matches lines against.
 */
using System.Collections.Generic;

namespace AutoTabber
{
    public class GridContainerTypes
    {
        private GridContainerTypes(int id, string description)
        {
            Id = id;
            Description = description;
        }

        public int Id { get; set; }
        public string Description { get; set; }

        public static readonly GridContainerTypes openTagOne = new GridContainerTypes(1, "<Grid");
        public static readonly GridContainerTypes openTagTwo = new GridContainerTypes(2, "<Grid>");
        public static readonly GridContainerTypes openTagThree = new GridContainerTypes(3, "<Grid ");
        /// <summary>
        /// Its Description is what LineIsClosingTag looks for in a line.
        /// </summary>
        public static readonly GridContainerTypes closingTag  = new GridContainerTypes(4, "</Grid>");

        /// <summary>
        /// Declared after the tags it lists, since static fields initialize in textual order and an
        /// earlier placement would capture nulls.
        /// </summary>
        public static List<GridContainerTypes> _openTagVariations = new List<GridContainerTypes>
        {
            openTagOne,
            openTagTwo,
            openTagThree
        };
    }
}
