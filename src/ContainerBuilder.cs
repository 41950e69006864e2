/*
 * Cuts the lines of a file's main container out of the file's full list of lines, using
 * ContainerFinder to spot open and closing tags. Lines before the first matched open tag are
 * dropped. From that tag on, every line is collected until the line at the recorded closing index.
 * After that, collection pauses until another open tag appears.
 */
using System.Collections.Generic;

namespace AutoTabber
{
    public class ContainerBuilder
    {
        private readonly ContainerFinder _containerFinder;

        public ContainerBuilder(ContainerFinder containerFinder)
        {
            _containerFinder = containerFinder;
        }

        public IEnumerable<string> GetContentOfMainContainer(List<string> content)
        {
            var foundSourceContainer = false;

            var sourceContainerContent = new List<string>();
            var sourceContainer = new Container(ContainerTypes.None, true, content);
            // Counts the lines as they pass, so a repeated closing line is told by its place.
            var lineIndexNumber = -1;

            foreach (var line in content)
            {
                lineIndexNumber++;
                if (!foundSourceContainer)
                {
                    var trimmedLine = line.Trim();
                    if (_containerFinder.LineIsOpenTag(trimmedLine))
                    {
                        sourceContainerContent.Add(line);
                        sourceContainer.ContainerType = ContainerTypes.DetermineContainerType(line);
                        sourceContainer.EndTagIndex =
                            content.FindLastIndex(
                                x => x.Contains(ContainerTypes.GetCloseTagFromOpenTag(sourceContainer.ContainerType)));
                        foundSourceContainer = true;
                    }
                }

                else if (foundSourceContainer)
                {
                    // A nested open tag is added here, and the add below is skipped so it appears once.
                    if (_containerFinder.LineIsOpenTag(line))
                    {
                        sourceContainerContent.Add(line);
                        continue;
                    }

                    // Only the closing line at that recorded index stops collection.
                    if (_containerFinder.LineIsClosingTag(line) && sourceContainer.EndTagIndex == lineIndexNumber)
                    {
                        sourceContainerContent.Add(line);
                        foundSourceContainer = false;

                        continue;
                    }

                    sourceContainerContent.Add(line);
                }
            }

            return sourceContainerContent;
        }
    }
}
