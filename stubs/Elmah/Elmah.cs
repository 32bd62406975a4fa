// Stand-in for ELMAH: ErrorSignal records raised errors in memory, and ErrorLogPage, the handler that Web.config
// registers at elmah.axd, lists them, newest first.
namespace Elmah
{
    using System;
    using System.Collections.Generic;
    using System.Web;

    public class ErrorSignal
    {
        private static readonly List<Tuple<DateTime, Exception>> Errors = new List<Tuple<DateTime, Exception>>();

        /// <summary>
        /// This stub ignores the current context and returns a new signal that writes to one
        /// process-wide list, whereas ELMAH returns the signal of the current request's
        /// application.
        /// </summary>
        public static ErrorSignal FromCurrentContext()
        {
            return new ErrorSignal();
        }

        public void Raise(Exception exception)
        {
            lock (Errors)
            {
                Errors.Insert(0, Tuple.Create(DateTime.Now, exception));
            }
        }

        internal static Tuple<DateTime, Exception>[] All()
        {
            lock (Errors)
            {
                return Errors.ToArray();
            }
        }
    }

    public class ErrorLogPage : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            var response = context.Response;
            response.Write("<!DOCTYPE html><title>Error log</title><table><tr><th>Time</th><th>Type</th><th>Error</th></tr>");

            foreach (var error in ErrorSignal.All())
            {
                response.Write(string.Format(
                    "<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>",
                    error.Item1,
                    error.Item2.GetType().Name,
                    HttpUtility.HtmlEncode(error.Item2.Message)));
            }

            response.Write("</table>");
        }
    }
}
