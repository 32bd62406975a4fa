/*
 * Concrete controller for SampleModel, built on DataController. Its Create override fills TypeId
 * and TypeDescription from the chosen enum before inserting. Create and Delete report failures
 * through HttpStatusCode results instead of JSON with success false: 500 for an exception and 400
 * for invalid input. Edit, Index and List are inherited unchanged. LogError lets client code send
 * a message to ELMAH.
 */
namespace VelteLix.WebTemplate.Controllers
{
    // Glob/framwork
    using System;
    using System.Linq;
    using System.Net;
    using System.Web.Mvc;

    // Models
    using Models;
    using VelteLix.GIS.WebApi.ActionResults;

    public class HomeController : DataController<SampleModel>
    {
        [ValidateAntiForgeryToken]
        [HttpPost]
        public override ActionResult Create(SampleModel model)
        {
            if (ModelState.IsValid)
            {
                try
                {
                    // because kendoUI has trouble fetching a foriegn key value, straightup assign the type when
                    // it's type id is updated

                    model.TypeId = (int)model.Type;

                    // Each of the three members gets a fixed description. Any other value leaves
                    // TypeDescription as it was posted.
                    switch (model.Type)
                    {
                        case ModelType.CSharp:
                            model.TypeDescription = "CSharp is my favorite, too.";

                            break;

                        case ModelType.VisualBasic:
                            model.TypeDescription = "Seriously, it's time to learn a new language.";

                            break;

                        case ModelType.JavaScript:
                            model.TypeDescription = "Hey, I heard HTML 5.1 is on it's way.";

                            break;
                    }

                    Repository.Insert(model);
                    Repository.Save();

                    return Json(new
                    {
                        success = true,
                        message = "Yay, I'm a success message. Something great must have happened.",
                        html = RenderPartialViewToString("list", Repository.All<SampleModel>())
                    });
                }
                catch (Exception ex)
                {
                    // Any failure in the try block becomes a 500 result that carries the
                    // exception.
                    return HttpStatusCode(System.Net.HttpStatusCode.InternalServerError, ex);
                }
            }
            else
            {
                // The validation messages are joined with "; " and wrapped in an
                // InvalidOperationException to make a 400 result.
                return HttpStatusCode(
                    System.Net.HttpStatusCode.BadRequest,
                    new InvalidOperationException(
                        String.Join("; ", ModelState.Values.SelectMany(x => x.Errors.Select(e => e.ErrorMessage)))));
            }
        }

        [ValidateAntiForgeryToken]
        [HttpDelete]
        public override ActionResult Delete(int id)
        {
            try
            {
                // Deletes straight by id. The id is echoed in the JSON so the client can drop that
                // row.
                Repository.Delete<SampleModel>(id);
                Repository.Save();

                return Json(new { success = true, message = "Successfully deleted.", id = id });
            }
            catch (Exception ex)
            {
                return HttpStatusCode(System.Net.HttpStatusCode.InternalServerError, ex);
            }
        }

        /// <summary>
        /// Raises an InvalidOperationException through ELMAH's error signal for the current
        /// request, using "Empty error message" when message is null or empty.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult LogError(string message)
        {
            // reracing the exception and allow the the elmah module to handle it.
            Elmah.ErrorSignal.FromCurrentContext().Raise(new InvalidOperationException(String.IsNullOrEmpty(message) ? "Empty error message" : message));

            // After logging, sends the caller to the elmah.axd page at the application root.
            return this.Redirect(Url.Content("~/elmah.axd"));
        }
    }
}
