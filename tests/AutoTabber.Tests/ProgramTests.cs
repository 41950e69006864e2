using AutoTabber;
using Xunit;

namespace AutoTabber.Tests
{
    /// <summary>
    /// Runs the program's own entry point, as the command line does, and reads what it prints.
    /// </summary>
    public class ProgramTests
    {
        private static string RunMain(params string[] args)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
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
            var lines = RunMain().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(new[] { "MissingRequiredOptionError", "MissingRequiredOptionError" }, lines);
        }
    }
}
