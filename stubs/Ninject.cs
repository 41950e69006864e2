// Stand-in for Ninject, which no registry here serves: a kernel with only the members AutoTabber calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ninject
{
    public interface IKernel
    {
        BindingSyntax<T> Bind<T>();
        T Get<T>();
    }

    /// <summary>
    /// Builds a bound type through its binding, and any other class through its widest constructor,
    /// resolving each parameter in turn.
    /// </summary>
    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Func<object>> _bindings = new Dictionary<Type, Func<object>>();

        public BindingSyntax<T> Bind<T>()
        {
            return new BindingSyntax<T>(this);
        }

        public T Get<T>()
        {
            return (T) Get(typeof(T));
        }

        internal void SetBinding(Type service, Func<object> factory)
        {
            _bindings[service] = factory;
        }

        internal Func<object> GetBinding(Type service)
        {
            return _bindings[service];
        }

        internal object Get(Type service)
        {
            if (_bindings.TryGetValue(service, out var factory)) return factory();

            if (service.IsAbstract || service.IsInterface)
                throw new InvalidOperationException($"No binding for {service.FullName}.");

            var constructor = service.GetConstructors().OrderByDescending(x => x.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(x => Get(x.ParameterType)).ToArray();
            return constructor.Invoke(arguments);
        }
    }

    public class BindingSyntax<T>
    {
        private readonly StandardKernel _kernel;

        internal BindingSyntax(StandardKernel kernel)
        {
            _kernel = kernel;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            _kernel.SetBinding(typeof(T), () => _kernel.Get(typeof(TImplementation)));
        }

        public BindingSyntax<T> ToConstant(T value)
        {
            _kernel.SetBinding(typeof(T), () => value);
            return this;
        }

        /// <summary>
        /// Keeps the first instance the binding gives and hands out that one from then on.
        /// </summary>
        public void InSingletonScope()
        {
            var instance = new Lazy<object>(_kernel.GetBinding(typeof(T)));
            _kernel.SetBinding(typeof(T), () => instance.Value);
        }
    }
}
