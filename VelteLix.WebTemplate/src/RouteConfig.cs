/*
 * Registers the single conventional MVC route.
 */
namespace VelteLix.WebTemplate
{
    using System.Web.Mvc;
    using System.Web.Routing;

    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // With these defaults, "/" reaches HomeController.Index, and "/home/list" reaches List
            // with no id.
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "home", action = "index", id = UrlParameter.Optional }
            );
        }
    }
}
