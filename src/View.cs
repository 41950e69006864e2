/*
 * Describes one view file: full path, name without extension, project segment and optional entity
 * segment, as ViewFactory derives them from the path.
 */
using System.Diagnostics;

namespace AutoTabber
{
    [DebuggerDisplay("{FileName}")]
    public class View
    {
        public string FilePath { get; }
        public string FileName { get; }
        public string ProjectName { get; }
        public string Entity { get; set; }

        public View(string filePath, string fileName, string projectName, string entity)
        {
            FilePath = filePath;
            FileName = fileName;
            ProjectName = projectName;
            Entity = entity;
        }

        /// <summary>
        /// Copies all four values; FixTabOrder returns such a copy.
        /// </summary>
        public View(View viewFile)
        {
            FilePath = viewFile.FilePath;
            FileName = viewFile.FileName;
            ProjectName = viewFile.ProjectName;
            Entity = viewFile.Entity;
        }
    }
}
