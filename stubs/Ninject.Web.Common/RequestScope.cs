// Stand-in for Ninject.Web.Common: InRequestScope, one instance per web request.
namespace Ninject.Web.Common
{
    using System.Web;

    public static class RequestScope
    {
        public static Binding InRequestScope(this Binding binding)
        {
            return binding.InScope(() => HttpContext.Current);
        }
    }
}
