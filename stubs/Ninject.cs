// Stand-in for Ninject, which is not served here: a small kernel with the members that are called.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ninject
{
    public interface IContext
    {
        IKernel Kernel { get; }
    }

    public interface IKernel : IDisposable
    {
        BindingSyntax<T> Bind<T>();
        object TryGet(Type service);
        IEnumerable<object> GetAll(Type service);
    }

    public class BindingSyntax<T>
    {
        private readonly List<Func<object>> targets;
        private readonly StandardKernel kernel;

        internal BindingSyntax(StandardKernel kernel, List<Func<object>> targets)
        {
            this.kernel = kernel;
            this.targets = targets;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            targets.Add(() => kernel.Build(typeof(TImplementation)));
        }

        public void ToMethod(Func<IContext, T> method)
        {
            targets.Add(() => method(kernel));
        }
    }

    public class StandardKernel : IKernel, IContext
    {
        private readonly Dictionary<Type, List<Func<object>>> bindings = new Dictionary<Type, List<Func<object>>>();

        public IKernel Kernel { get { return this; } }

        public BindingSyntax<T> Bind<T>()
        {
            if (!bindings.ContainsKey(typeof(T)))
                bindings[typeof(T)] = new List<Func<object>>();
            return new BindingSyntax<T>(this, bindings[typeof(T)]);
        }

        public object TryGet(Type service)
        {
            return bindings.ContainsKey(service) ? bindings[service][0]() : Build(service);
        }

        public IEnumerable<object> GetAll(Type service)
        {
            return bindings.ContainsKey(service) ? bindings[service].Select(f => f()).ToList() : new List<object>();
        }

        /// <summary>
        /// This stub only forgets the bindings, whereas disposing a Ninject kernel also disposes
        /// its components and the scoped instances it keeps.
        /// </summary>
        public void Dispose()
        {
            bindings.Clear();
        }

        internal object Build(Type type)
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
    }
}
