// Stand-in for Ninject.Web.Common and its MVC joint (Ninject.Web.Mvc), which are not served here:
// the Bootstrapper keeps one kernel for the application and hands MVC's DependencyResolver to it,
// so controllers get their constructor arguments from the kernel's bindings.
using System;
using System.Web;
using System.Web.Mvc;

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel { get { return kernel; } }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernel = createKernelCallback();
            DependencyResolver.SetResolver(t => kernel.TryGet(t), t => kernel.GetAll(t));
        }

        public void ShutDown()
        {
            if (kernel != null)
                kernel.Dispose();
            kernel = null;
        }
    }

    // Starts, for each HttpApplication, the IHttpModules bound in the kernel.
    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            foreach (IHttpModule module in new Bootstrapper().Kernel.GetAll(typeof(IHttpModule)))
                module.Init(context);
        }

        public void Dispose() { }
    }

    // Nothing here is scoped to a request, so there is nothing to release at its end.
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }

        public void Dispose() { }
    }

    // The application class takes no injected members, so there is nothing to inject into it.
    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }

        public void Dispose() { }
    }
}
