/*
 * Runs the program end to end through its entry point and checks what it prints and what it writes
 * to disk. Console output is caught by swapping Console.Out for a StringWriter and putting the old
 * writer back afterwards. One test runs with no arguments and expects two missing-option tags. The
 * other builds a temporary project with two views and an App.xaml, runs with -p and -d, and checks
 * the backup folder and each rewritten view.
 */
using AutoTabber;
using Xunit;

namespace AutoTabber.Tests
{
    /// <summary>
    /// Runs the program's own entry point, as the command line does, and reads what it prints.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Console.Out is shared by the whole process, so the finally puts the old writer back even
        /// when the entry point throws.
        /// </summary>
        private static string RunMain(params string[] args)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                // The args array is wrapped in an object[] so reflection passes it as the one
                // string[] parameter instead of spreading it into separate arguments.
                typeof(Runner).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }

            return output.ToString();
        }

        [Fact]
        public void MissingOptionsPrintEachErrorTag()
        {
            // RemoveEmptyEntries drops the empty piece after the last newline, so only the printed
            // tags are compared.
            var lines = RunMain().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(new[] { "MissingRequiredOptionError", "MissingRequiredOptionError" }, lines);
        }

        [Fact]
        public void RunBacksUpEachViewAndWritesItAgainWithItsControlsDownEachColumn()
        {
            // A random folder keeps runs apart, and the ".." segment puts backup beside Project
            // rather than inside it.
            var project = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Project");
            var backup = Path.Combine(project, "..", "backup");
            string[] Control(string name, int row, int column) =>
                new[] { $"        <TextBox x:Name=\"{name}\"", $"                 Grid.Row=\"{row}\"", $"                 Grid.Column=\"{column}\" />" };
            var head = new[] { "<UserControl x:Class=\"Demo.CustomerView\"", "             xmlns=\"x\">", "    <Grid>",
                "        <Grid.RowDefinitions>", "            <RowDefinition Height=\"Auto\" />", "        </Grid.RowDefinitions>" };
            var tail = new[] { "    </Grid>", "</UserControl>" };
            // The controls are written City (0,1), Surname (1,0), FirstName (0,0) after a blank
            // line; the expected result is FirstName, Surname, City, sorted by column and then by
            // row, with the blank line gone.
            var original = head.Append("").Concat(Control("City", 0, 1)).Concat(Control("Surname", 1, 0))
                .Concat(Control("FirstName", 0, 0)).Concat(tail).ToArray();
            Directory.CreateDirectory(Path.Combine(project, "Views"));
            File.WriteAllLines(Path.Combine(project, "Views", "CustomerView.xaml"), original);
            // App.xaml gets the same lines, but the backup assertion expects it to be left out.
            File.WriteAllLines(Path.Combine(project, "App.xaml"), original);
            // A view whose own attribute line stands again in a control.
            var order = new[] { "<UserControl x:Class=\"Demo.OrderView\"", "IsEnabled=\"True\"", "xmlns=\"x\">", "<Grid>",
                "<CheckBox x:Name=\"Paid\"", "IsEnabled=\"True\"", "Grid.Row=\"1\" />", "<TextBox x:Name=\"Number\"",
                "Grid.Row=\"0\" />", "</Grid>", "</UserControl>" };
            Directory.CreateDirectory(Path.Combine(project, "Orders"));
            File.WriteAllLines(Path.Combine(project, "Orders", "OrderView.xaml"), order);

            RunMain("-p", project, "-d", backup);

            Assert.Equal(original, File.ReadAllLines(Path.Combine(backup, "CustomerView.Original.xaml")));
            Assert.Equal(new[] { "CustomerView.Original.xaml", "OrderView.Original.xaml" },
                Directory.GetFiles(backup).Select(Path.GetFileName).Order());
            var ordered = head.Concat(Control("FirstName", 0, 0)).Concat(Control("Surname", 1, 0))
                .Concat(Control("City", 0, 1)).Concat(tail);
            Assert.Equal(ordered, File.ReadAllLines(Path.Combine(project, "Views", "CustomerView.xaml")));
            // The expected OrderView keeps its first four lines, which include the view's own
            // IsEnabled line. Number (row 0) then moves ahead of Paid (row 1), which keeps its own
            // IsEnabled line, and the closing tags stay last.
            Assert.Equal(order.Take(4).Concat(order.Skip(7).Take(2)).Concat(order.Skip(4).Take(3)).Concat(order.Skip(9)),
                File.ReadAllLines(Path.Combine(project, "Orders", "OrderView.xaml")));
        }
    }
}
