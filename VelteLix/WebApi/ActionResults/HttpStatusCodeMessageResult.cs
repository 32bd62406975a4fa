namespace VelteLix.GIS.WebApi.ActionResults
{
    using System.Net;
    using System.Web.Mvc;

    /// <summary>
    /// Sets the status code and writes the message as the body, where MVC's HttpStatusCodeResult puts it in the
    /// status line alone.
    /// </summary>
    public class HttpStatusCodeMessageResult : ActionResult
    {
        private readonly HttpStatusCode statusCode;
        private readonly string message;

        public HttpStatusCodeMessageResult(HttpStatusCode statusCode, string message)
        {
            this.statusCode = statusCode;
            this.message = message;
        }

        public override void ExecuteResult(ControllerContext context)
        {
            var response = context.HttpContext.Response;
            response.StatusCode = (int)statusCode;
            response.TrySkipIisCustomErrors = true;
            response.ContentType = "text/plain";
            response.Write(message);
        }
    }
}
