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
        public HttpStatusCodeMessageResult(HttpStatusCode statusCode, string message)
        {
            StatusCode = statusCode;
            Message = message;
        }

        public HttpStatusCode StatusCode { get; private set; }

        public string Message { get; private set; }

        public override void ExecuteResult(ControllerContext context)
        {
            var response = context.HttpContext.Response;
            response.StatusCode = (int)StatusCode;
            response.TrySkipIisCustomErrors = true;
            response.ContentType = "text/plain";
            response.Write(Message);
        }
    }
}
