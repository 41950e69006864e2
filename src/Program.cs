/*
 * Starts the Ninject container, parses the command line into Options, then resolves and runs a
 * Runner; parse errors are printed and end the run with -1.
 */
using System;
using Bootstrap;
using Bootstrap.Ninject;
using CommandLine;
using Ninject;

namespace AutoTabber
{
    internal class Program
    {
        private static int Main(string[] args)
        {
            Bootstrapper.With.Ninject().Start();

            IKernel kernel = (IKernel) Bootstrapper.Container;
            // Runner's IViewFactory parameter resolves through this binding.
            kernel.Bind<IViewFactory>().To<ViewFactory>();

            return Parser.Default.ParseArguments<Options>(args)
                .MapResult(options =>
                    {
                        // Options must be bound before Runner is resolved, because Runner's
                        // constructor takes it.
                        kernel.Bind<Options>().ToConstant(options).InSingletonScope();
                        var runner = kernel.Get<Runner>();

                        runner.Run();

                        return 0;
                    },
                    errors =>
                    {
                        foreach (var error in errors)
                        {
                            Console.WriteLine(error.Tag);
                        }

                        // Main returns this code, so the process exits with it.
                        return -1;
                    });
        }
    }
}
