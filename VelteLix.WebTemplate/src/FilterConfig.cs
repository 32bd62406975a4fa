/*
 * Holds the place where global MVC filters are registered. RegisterGlobalFilters adds none.
 */
namespace VelteLix.WebTemplate
{
    using System.Web.Mvc;

    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
        }
    }
}
