namespace AutoTabber
{
    public static class Extensions
    {
        /// <summary>
        /// Returns null for every input, since GetCloseTagFromOpenTag returns null; an unknown tag
        /// throws first.
        /// </summary>
        public static string ConvertToCloseTag(this string s)
        {
            var containerType = ContainerTypes.DetermineContainerType(s);
            return ContainerTypes.GetCloseTagFromOpenTag(containerType);
        }
    }
}
