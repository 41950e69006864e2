namespace AutoTabber
{
    public static class Extensions
    {
        /// <summary>
        /// Returns the closing tag of the container the open tag names; an unknown tag throws.
        /// </summary>
        public static string ConvertToCloseTag(this string s)
        {
            var containerType = ContainerTypes.DetermineContainerType(s);
            return ContainerTypes.GetCloseTagFromOpenTag(containerType);
        }
    }
}
