/*
 * Registers the Web API route under the "api" prefix.
 */
namespace VelteLix.WebTemplate
{
    using System.Web.Http;

    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // For example, "api/items/5" goes to the items controller with id 5. The HTTP method
            // picks the action, and the id may be left out.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
