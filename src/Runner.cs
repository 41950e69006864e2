/*
 * Rewrites every view XAML file under the project folder so its main container's controls appear
 * in tab order: down each grid column, then across. For each file it backs up the original and
 * reads the non-blank lines. It then cuts out the main container with ContainerBuilder, groups its
 * controls by cell through NodeBuilder and sorts them. The file is written back with the reordered
 * container after the file's other lines and before a final </UserControl>. RemoveOldContainer and
 * InsertOrderedContainer both change the lists passed to them, so the order of steps in
 * ReplaceUnorderedCodeInExistingFile matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AutoTabber
{
    public class Runner
    {
        private readonly ContainerBuilder _containerBuilder;
        public readonly ContainerFinder _containerFinder;
        private readonly NodeBuilder _nodeBuilder;
        private readonly Options _options;
        private readonly IViewFactory _viewFactory;

        public Runner(Options options, IViewFactory viewFactory)
        {
            _options = options;
            _viewFactory = viewFactory;
            _containerFinder = new ContainerFinder();
            _containerBuilder = new ContainerBuilder(_containerFinder);
            // NodeBuilder gets this Runner while its constructor is still running.
            _nodeBuilder = new NodeBuilder(this);
        }

        public void Run()
        {
            // The backup folder is created only when no folder or file already has that path.
            if (!Directory.Exists(_options.OriginalFileDump) && !File.Exists(_options.OriginalFileDump))
                Directory.CreateDirectory(_options.OriginalFileDump);


            var viewFiles = new List<View>();
            var unorderedViewFiles = ExtractXamlFiles();

            foreach (var file in unorderedViewFiles)
            {
                // Backed up before rewriting, so the copy holds the untouched file.
                CopyOriginal(file);

                var orderedFile = FixTabOrder(file);
                viewFiles.Add(orderedFile);
            }
        }

        private View FixTabOrder(View viewFile)
        {
            // Blank lines are dropped here and never written back.
            var unorderedXamlContents = ReadAllLinesInFile(viewFile);
            var xmlDocumentContainer = _containerBuilder.GetContentOfMainContainer(unorderedXamlContents).ToList();


            var orderedXaml = ReorderTabOrder(xmlDocumentContainer);
            ReplaceUnorderedCodeInExistingFile(unorderedXamlContents, xmlDocumentContainer, orderedXaml,
                viewFile);

            return new View(viewFile);
        }

        public void ReplaceUnorderedCodeInExistingFile(List<string> originalContent, List<string> unorderedXaml,
            List<List<string>> orderedXaml, View viewFile)
        {
            var orderedContent = ConcatOrderedXaml(orderedXaml);

            // The container's lines of no control stay: all before the ordered controls but its
            // closing line, which follows them.
            var containerLines = new List<string>(unorderedXaml);
            // Remove takes out one equal line per call, so repeated lines such as closing tags
            // lose one copy for each control line that matches.
            orderedContent.ForEach(line => containerLines.Remove(line));
            orderedContent.InsertRange(0, containerLines.SkipLast(1));
            orderedContent.AddRange(containerLines.TakeLast(1));

            var strippedXaml = RemoveOldContainer(originalContent, unorderedXaml);
            var insertedContainerCode = InsertOrderedContainer(strippedXaml, orderedContent);

            // The view is written again in place; its original is kept in the backup folder.
            File.WriteAllLines(viewFile.FilePath, insertedContainerCode);
        }

        private static List<string> ConcatOrderedXaml(List<List<string>> orderedXaml)
        {
            var orderedContent = new List<string>();

            foreach (var list in orderedXaml)
            {
                foreach (var contentControls in list)
                {
                    orderedContent.Add(contentControls);
                }
            }

            return orderedContent;
        }

        private List<string> InsertOrderedContainer(List<string> strippedXaml, List<string> orderedXaml)
        {
            // Reverse works in place. Walking the reversed lines and inserting each at index 0
            // puts them back in their original order ahead of the ordered container. Every line
            // equal to the file's last line is skipped and a single </UserControl> is appended,
            // e.g. [<UserControl>, <Res/>, </UserControl>] plus [A] gives [<UserControl>, <Res/>,
            // A, </UserControl>]. An empty list makes First throw.
            strippedXaml.Reverse();
            var lastLine = strippedXaml.First();
            foreach (var line in strippedXaml)
            {
                if (object.Equals(line, lastLine))
                {
                }
                else orderedXaml.Insert(0, line);
            }

            orderedXaml.Add("</UserControl>");


            return orderedXaml;
        }

        private List<string> RemoveOldContainer(List<string> originalContent, List<string> unorderedXaml)
        {
            // The container's lines stand together from its open tag on, so each is removed from
            // there and an equal line elsewhere in the file stays.
            var containerStart = originalContent.IndexOf(unorderedXaml.FirstOrDefault());
            // An empty container leaves the loop with nothing to remove; the caller's list is
            // changed and a copy is returned.
            foreach (var line in unorderedXaml)
            {
                originalContent.RemoveAt(originalContent.IndexOf(line, containerStart));
            }

            return new List<string>(originalContent);
        }

        private static List<string> ReadAllLinesInFile(View viewFile)
        {
            var fileContents = File.ReadAllLines(viewFile.FilePath).ToList();
            fileContents = fileContents.Where(s => !string.IsNullOrWhiteSpace(s)).ToList();

            return fileContents;
        }

        private List<List<string>> ReorderTabOrder(IEnumerable<string> sourceContainerContent)
        {
            var xamlDictionary = _nodeBuilder.FindXamlNodes(sourceContainerContent);

            // Item2 is the column and Item1 the row, so keys (0,1), (1,0), (0,0) sort to (0,0),
            // (1,0), (0,1).
            var orderedContainers =
                xamlDictionary.Keys.OrderBy(x => x.Item2).ThenBy(x => x.Item1);

            return OrderContent(orderedContainers, xamlDictionary);
        }

        private static List<List<string>> OrderContent(IOrderedEnumerable<Tuple<int, int>> orderedKeys,
            Dictionary<Tuple<int, int>, List<string>> xamlNodes)
        {
            var orderedNodeContent = new List<List<string>>();
            foreach (var content in orderedKeys)
            {
                List<string> nodeContent;
                // Keys come from the same dictionary, so each lookup succeeds.
                xamlNodes.TryGetValue(content, out nodeContent);
                orderedNodeContent.Add(nodeContent);
            }

            return orderedNodeContent;
        }


        private void CopyOriginal(View viewFile)
        {
            // An existing backup with that name is overwritten.
            var writeFile = Path.Combine(_options.OriginalFileDump, $"{viewFile.FileName}.Original.xaml");
            var originalContents = File.ReadAllLines(viewFile.FilePath);

            File.WriteAllLines(writeFile, originalContents);
        }

        private IEnumerable<View> ExtractXamlFiles()
        {
            if (!Directory.Exists(_options.ProjectDirectory))
                throw new InvalidOperationException("File Location Does Not Exist.");

            var xamlFiles = Directory.GetFiles(_options.ProjectDirectory, "*.xaml", SearchOption.AllDirectories);
            var viewFiles = new List<View>();

            // Only names ending in View.xaml count, compared case-sensitively; other XAML files in
            // the tree are left alone.
            foreach (var xamlFile in xamlFiles)
                if (xamlFile.EndsWith("View.xaml"))
                    viewFiles.Add(_viewFactory.Create(xamlFile));

            return viewFiles;
        }
    }
}
