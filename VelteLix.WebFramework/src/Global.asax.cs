/*
 * Hooks this site into CorApplication, loading its Ninject modules and adding its bundles and
 * routes after the base ones.
 */
using System.Reflection;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Optimization;
using System.Web.Routing;
using VelteLix.GIS.WebApi;

namespace VelteLix.WebFramework
{
  public class MvcApplication : CorApplication
  {
    public MvcApplication()
    {
      KernelCreated += (s, e) =>
                          {
                            // Loading the executing assembly picks up NinjectConfig.
                            e.Kernel.Load(new[] {Assembly.GetExecutingAssembly()});
                          };
    }

    protected override void RegisterBundles(BundleCollection bundles)
    {
      base.RegisterBundles(bundles);

      BundleConfig.RegisterBundles(bundles);
    }

    protected override void RegisterRoutes(RouteCollection routes)
    {
      base.RegisterRoutes(routes);

      // Web API routes go in first because routes match in the order they are added, so api/ URLs
      // aren't taken by Default.
      WebApiConfig.Register(GlobalConfiguration.Configuration);
      RouteConfig.RegisterRoutes(routes);
    }
  }
}
