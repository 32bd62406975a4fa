/*
 * Registers no global filters, because the method body is empty.
 */
using System.Web;
using System.Web.Mvc;

namespace VelteLix.WebFramework
{
  public class FilterConfig
  {
    public static void RegisterGlobalFilters(GlobalFilterCollection filters)
    {}
  }
}
