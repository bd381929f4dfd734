// Stand-in for Ninject.Web.Common and Ninject.Web.Mvc, which are not served here: MVC's DependencyResolver asks the kernel.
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

    // Starts the IHttpModules bound in the kernel.
    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            foreach (IHttpModule module in new Bootstrapper().Kernel.GetAll(typeof(IHttpModule)))
                module.Init(context);
        }

        public void Dispose() { }
    }

    // Nothing is scoped to a request.
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }

        public void Dispose() { }
    }

    // Nothing is injected into the application class.
    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }

        public void Dispose() { }
    }
}
