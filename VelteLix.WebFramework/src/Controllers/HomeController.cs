/*
 * Serves the sample page and its AJAX calls: it lists, creates and deletes SampleModel rows
 * through the injected repository, and logs client errors to ELMAH. Create and Delete answer with
 * JSON on success and with an error status otherwise.
 */
using System;
using System.Linq;
using System.Net;
using System.Web.Mvc;
using Elmah;
using VelteLix.Contracts;
using VelteLix.GIS.Infrastructure;
using VelteLix.GIS.WebApi.Controllers;
using VelteLix.WebFramework.Models;

namespace VelteLix.WebFramework.Controllers
{
  public class HomeController : CorController
  {
    private readonly IRepository repository;

	  public HomeController(IRepository repository)
    {
      Throw.IfArgumentNull(repository, "repository");

      this.repository = repository;
    }

    public ActionResult Index()
    {
      return View(repository.All<SampleModel>());
    }

	  [HttpPost]
    public ActionResult Create(SampleModel model)
    {
      // Invalid input returns 400 with every validation message joined by "; ", e.g. "A; B" for
      // two errors.
      if (!ModelState.IsValid)
        return HttpStatusCode(System.Net.HttpStatusCode.BadRequest,
          new InvalidOperationException(string.Join("; ", ModelState.Values.SelectMany(x => from e in x.Errors select e.ErrorMessage))));

	    try
	    {
        // TypeId stores the enum's number: CSharp 0, VisualBasic 1, JavaScript 2.
        model.TypeId = (int)model.Type;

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
          // A value outside the enum leaves TypeDescription as it was posted.
          default:
            break;
        }

        // Insert only stages the row and Save writes it, so both calls are needed.
        repository.Insert(model);
		    repository.Save();

		    // The reply carries the samplelist partial re-rendered with all rows, so the page can
		    // replace its list without a reload.
		    return Json(new
		                  {
		                    status = true,
		                    message = "Yay, I'm a success message. Something great must have happened.",
		                    view = RenderPartialViewToString("samplelist", repository.All<SampleModel>())
		                  });
	    }
	    catch(Exception ex)
	    {
		    // Only the message is kept here, while Delete passes the exception itself.
		    return HttpStatusCode(System.Net.HttpStatusCode.InternalServerError, new InvalidOperationException(ex.Message));
	    }
    }

	  [HttpDelete]
    public ActionResult Delete(int id)
    {
	    try
	    {
		    repository.Delete<SampleModel>(id);
		    repository.Save();

		    return Json(new
		                {
		                  status = true,
		                  message = "Successfully deleted.",
		                  modelId = id
		                });
	    }
	    catch (Exception ex)
	    {
		    return HttpStatusCode(System.Net.HttpStatusCode.InternalServerError, ex);
	    }
    }

		[HttpPost]
	  public ActionResult LogError(string message)
		{
			// A null or empty message is replaced with "Empty error message" before raising.
			ErrorSignal.FromCurrentContext().Raise(new InvalidOperationException(string.IsNullOrEmpty(message) ? "Empty error message" : message));

			return Redirect(Url.Content("~/elmah.axd"));
		}
	}
}
