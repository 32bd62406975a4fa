/*
 * Maps Web API URLs like api/items/3, choosing the action by HTTP verb.
 */
using System.Web.Http;

namespace VelteLix.WebFramework
{
	public static class WebApiConfig
	{
		public static void Register(HttpConfiguration config)
		{
			config.Routes.MapHttpRoute(
					"DefaultApi",
					"api/{controller}/{id}",
					new {id = RouteParameter.Optional}
				);
		}
	}
}
