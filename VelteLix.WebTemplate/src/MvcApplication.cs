/*
 * Application class for the site, built on CorApplication. The constructor hooks KernelCreated, so
 * Ninject loads every module in this assembly, NinjectConfig included, once the kernel exists.
 */
namespace VelteLix.WebTemplate
{
    using System.Reflection;
    using System.Web.Mvc;
    using System.Web.Routing;

    using System.Web.Http;

    using VelteLix.GIS.WebApi;

    public class MvcApplication : CorApplication
    {
        public MvcApplication()
        {
            KernelCreated += (s, e) => e.Kernel.Load(new[] { Assembly.GetExecutingAssembly() });
        }

        protected override void RegisterRoutes(RouteCollection routes)
        {
            base.RegisterRoutes(routes);

            // Web API routes are added before the MVC default route. Otherwise
            // "{controller}/{action}/{id}" would also match "api/..." URLs first.
            WebApiConfig.Register(GlobalConfiguration.Configuration);
            RouteConfig.RegisterRoutes(routes);
        }
    }
}
