/*
 * At start, builds a Ninject kernel, lets KernelCreated subscribers load bindings into it, hands
 * it to MVC as the dependency resolver, and then registers routes and bundles. Bundles come from
 * each concrete IBundleConfiguration in the referenced assemblies that themselves reference the
 * framework's assembly.
 */
namespace VelteLix.GIS.WebApi
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Web;
    using System.Web.Compilation;
    using System.Web.Mvc;
    using System.Web.Optimization;
    using System.Web.Routing;
    using Ninject;

    public abstract class CorApplication : HttpApplication
    {
        /// <summary>
        /// Raised at application start, before the kernel resolves anything, so that modules can be loaded.
        /// </summary>
        public event EventHandler<KernelCreatedEventArgs> KernelCreated;

        protected void Application_Start()
        {
            var kernel = new StandardKernel();

            if (KernelCreated != null)
            {
                KernelCreated(this, new KernelCreatedEventArgs(kernel));
            }

            // This runs after KernelCreated so that the subscribers' bindings exist before MVC
            // asks for anything. TryGet gives null for a service it cannot build, which MVC takes
            // as not provided.
            DependencyResolver.SetResolver(kernel.TryGet, kernel.GetAll);
            RegisterRoutes(RouteTable.Routes);
            RegisterBundles(BundleTable.Bundles);
        }

        protected virtual void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
        }

        protected virtual void RegisterBundles(BundleCollection bundles)
        {
            var framework = typeof(IBundleConfiguration).Assembly.GetName().Name;
            // Only assemblies that reference the framework are scanned. The framework's own
            // assembly does not reference itself, so it is skipped. Each match is built through
            // Activator.CreateInstance, which needs a public parameterless constructor.
            var configurations = from assembly in BuildManager.GetReferencedAssemblies().Cast<Assembly>()
                                 where assembly.GetReferencedAssemblies().Any(a => a.Name == framework)
                                 from type in assembly.GetTypes()
                                 where typeof(IBundleConfiguration).IsAssignableFrom(type) && !type.IsAbstract
                                 select (IBundleConfiguration)Activator.CreateInstance(type);

            foreach (var configuration in configurations)
            {
                configuration.RegisterBundles(bundles);
            }
        }
    }
}
