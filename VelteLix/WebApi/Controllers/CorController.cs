/*
 * Base MVC controller that answers an exception as a plain-text status response and renders a
 * partial view into a string.
 */
namespace VelteLix.GIS.WebApi.Controllers
{
    using System;
    using System.IO;
    using System.Web.Mvc;
    using VelteLix.GIS.WebApi.ActionResults;

    public abstract class CorController : Controller
    {
        /// <summary>
        /// Answers with the status code and the exception's message as the body.
        /// </summary>
        protected ActionResult HttpStatusCode(System.Net.HttpStatusCode statusCode, Exception exception)
        {
            return new HttpStatusCodeMessageResult(statusCode, exception.Message);
        }

        /// <summary>
        /// Setting ViewData.Model leaves this model in the controller's view data after the call.
        /// The partial view is found through every registered view engine and written into one
        /// StringWriter, so the returned string is the view's whole output.
        /// </summary>
        protected string RenderPartialViewToString(string viewName, object model)
        {
            ViewData.Model = model;

            using (var writer = new StringWriter())
            {
                var view = ViewEngines.Engines.FindPartialView(ControllerContext, viewName).View;
                view.Render(new ViewContext(ControllerContext, view, ViewData, TempData, writer), writer);

                return writer.ToString();
            }
        }
    }
}
