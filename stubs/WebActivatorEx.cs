// Stand-in for WebActivatorEx, which is not served here: runs this assembly's start methods first and its shutdown methods at unload.
using System;
using System.Linq;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            Method = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public MethodInfo Method { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            // This stub reads the attributes of this one assembly only, whereas WebActivatorEx
            // gathers them from every assembly in the application's bin folder.
            var attributes = typeof(ActivationManager).Assembly.GetCustomAttributes<PreApplicationStartMethodAttribute>().ToList();
            foreach (var start in attributes.Where(a => !(a is ApplicationShutdownMethodAttribute)))
                start.Method.Invoke(null, null);
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                foreach (var stop in attributes.OfType<ApplicationShutdownMethodAttribute>())
                    stop.Method.Invoke(null, null);
            };
        }
    }
}
