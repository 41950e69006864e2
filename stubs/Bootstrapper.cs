// Stand-in for Bootstrapper and its Ninject extension, which no registry here serves: only the members
// AutoTabber calls.
using Ninject;

namespace Bootstrap
{
    public static class Bootstrapper
    {
        public static BootstrapperExtensions With { get; } = new BootstrapperExtensions();

        /// <summary>
        /// The container made by the last Start(); null before it.
        /// </summary>
        public static object Container { get; internal set; }
    }

    public class BootstrapperExtensions
    {
    }
}

namespace Bootstrap.Ninject
{
    public static class NinjectExtensions
    {
        public static NinjectOptions Ninject(this BootstrapperExtensions extensions)
        {
            return new NinjectOptions();
        }
    }

    public class NinjectOptions
    {
        public void Start()
        {
            Bootstrapper.Container = new StandardKernel();
        }
    }
}
