// Stand-in for Ninject, which is not served here: a small kernel with only the members that
// App_Start/NinjectWebCommon.cs and the other stand-ins call. Bind<T>().To<TImpl>() or ToMethod(...)
// registers a binding; a concrete class that has no binding is built from its widest constructor
// whose parameters the kernel can build; anything else answers null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ninject
{
    public interface IContext
    {
        IKernel Kernel { get; }
    }

    public interface IBindingToSyntax<T>
    {
        void To<TImplementation>() where TImplementation : T;
        void ToMethod(Func<IContext, T> method);
    }

    public interface IKernel : IDisposable
    {
        IBindingToSyntax<T> Bind<T>();
        object TryGet(Type service);
        IEnumerable<object> GetAll(Type service);
    }

    public class StandardKernel : IKernel, IContext
    {
        private readonly Dictionary<Type, List<Func<object>>> bindings = new Dictionary<Type, List<Func<object>>>();

        public IKernel Kernel { get { return this; } }

        public IBindingToSyntax<T> Bind<T>()
        {
            return new Binding<T>(this);
        }

        public object TryGet(Type service)
        {
            List<Func<object>> found;
            if (bindings.TryGetValue(service, out found))
                return found[0]();
            return Build(service);
        }

        public IEnumerable<object> GetAll(Type service)
        {
            List<Func<object>> found;
            if (bindings.TryGetValue(service, out found))
                return found.Select(f => f()).ToList();
            return new object[0];
        }

        public void Dispose()
        {
            bindings.Clear();
        }

        private object Build(Type type)
        {
            if (!type.IsClass || type.IsAbstract || type.ContainsGenericParameters || type == typeof(string))
                return null;
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var arguments = constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray();
                if (arguments.All(a => a != null))
                    return constructor.Invoke(arguments);
            }
            return null;
        }

        private class Binding<T> : IBindingToSyntax<T>
        {
            private readonly StandardKernel kernel;

            public Binding(StandardKernel kernel)
            {
                this.kernel = kernel;
            }

            public void To<TImplementation>() where TImplementation : T
            {
                Add(() => kernel.Build(typeof(TImplementation)));
            }

            public void ToMethod(Func<IContext, T> method)
            {
                Add(() => method(kernel));
            }

            private void Add(Func<object> create)
            {
                List<Func<object>> list;
                if (!kernel.bindings.TryGetValue(typeof(T), out list))
                    kernel.bindings[typeof(T)] = list = new List<Func<object>>();
                list.Add(create);
            }
        }
    }
}
