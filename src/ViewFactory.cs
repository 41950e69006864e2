using System.IO;
using System.Linq;

namespace AutoTabber
{
    public class ViewFactory : IViewFactory
    {
        public View Create(string filePath)
        {
            // Splits on either separator, so Windows and Unix paths give the same segments.
            var splitPath = filePath.Split('\\', '/');
            var fileName = GetFileName(filePath);
            var projectName = GetProjectName(splitPath);
            var entityName = GetEntityName(splitPath);

            return new View(filePath, fileName, projectName, entityName);
        }

        private string GetEntityName(string[] splitPath)
        {
            // Entity is read only for paths containing a Maintenance segment, taken from segment
            // 5.
            if (!splitPath.Contains("Maintenance")) return null;
            return splitPath.ElementAtOrDefault(5);
        }

        private string GetProjectName(string[] splitPath)
        {
            // Segment 3 of the path, e.g. C:\a\b\Proj\... gives Proj; shorter paths give null.
            return splitPath.ElementAtOrDefault(3);
        }

        private string GetFileName(string filePath)
        {
            return Path.GetFileNameWithoutExtension(filePath);
        }
    }
}
