/*
 * Maps MVC URLs such as /Home/Delete/5 to controller, action and id, and / falls back to
 * Home/Index.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace VelteLix.WebFramework
{
  public class RouteConfig
  {
    public static void RegisterRoutes(RouteCollection routes)
    {
      routes.MapRoute(
          "Default",
          "{controller}/{action}/{id}",
          new {controller = "Home", action = "Index", id = UrlParameter.Optional}
          );
    }
  }
}
