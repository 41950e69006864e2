/*
 * Command-line options: the folder scanned for views and the folder for copies of originals, both
 * required.
 */
using CommandLine;

namespace AutoTabber
{
    public class Options
    {
        [Option('p', "directory", HelpText = "Project Directory", Required = true)]
        public string ProjectDirectory { get; set; }

        [Option('d', "originalFileDump", HelpText = "Original Files", Required = true)]
        public string OriginalFileDump { get; set; }
    }
}
