/*
 * Generic base controller for create, read, update and delete on one entity type, through an
 * injected repository. Index and List render views. Create, Edit and Delete change the repository,
 * call Save, and answer with JSON holding a success flag and a message built from FormMessages.
 * Create and Edit also return the list partial re-rendered as HTML, so the page can swap it in.
 * Exceptions are caught and sent back as JSON with success false. Subclasses may override any
 * action.
 */
namespace VelteLix.WebTemplate.Controllers
{
    // Global/framework
    using System;
    using System.Linq;
    using System.Web.Mvc;

    // Dependencies
    using Ninject;

    // Models
    using Contracts;
    using VelteLix.GIS.WebApi;
    using VelteLix.GIS.WebApi.Controllers;
    using VelteLix.GIS.WebApi.Resources;

    public abstract class DataController<T> : CorController where T : class
    {
        /// <summary>
        /// Set by Ninject property injection. NinjectConfig binds IRepository to CorRepository.
        /// </summary>
        [Inject]
        public virtual IRepository Repository { get; set; }

        public virtual ActionResult Index()
        {
            return View();
        }

        public virtual ActionResult List()
        {
            // Passes every stored T to the partial view named after the action.
            return PartialView(Repository.All<T>());
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public virtual ActionResult Create(T model)
        {
            // When validation fails, nothing is written. The else branch returns all the
            // validation messages instead.
            if (ModelState.IsValid)
            {
                try
                {
                    Repository.Insert(model);
                    // Save runs after Insert and before the list is read again for the html field.
                    Repository.Save();

                    return Json(new
                    {
                        success = true,
                        message = String.Format(FormMessages.PostSuccess, "model"),
                        html = RenderPartialViewToString("list", Repository.All<T>())
                    });
                }
                catch (Exception ex)
                {
                    // An exception from Insert, Save or rendering becomes success false. Its
                    // message fills the second placeholder of PostFailure.
                    return Json(new
                    {
                        success = false,
                        message = String.Format(FormMessages.PostFailure, "model", ex.Message)
                    });
                }
            }
            else
            {
                // gets a enumerable of strings from each modelstate and accessor the message from each error

                return Json(new
                {
                    success = false,
                    message = String.Join("; ", ModelState.Values.SelectMany(x => x.Errors.Select(e => e.ErrorMessage)))
                });
            }
        }

        /// <summary>
        /// Follows the same steps as Create, but only answers HTTP PUT and uses the Put messages.
        /// </summary>
        [HttpPut]
        [ValidateAntiForgeryToken]
        public virtual ActionResult Edit(T model)
        {
            if (ModelState.IsValid)
            {
                try
                {
                    Repository.Update(model);
                    Repository.Save();

                    return Json(new
                    {
                        success = true,
                        message = String.Format(FormMessages.PutSuccess, "model"),
                        html = RenderPartialViewToString("list", Repository.All<T>())
                    });
                }
                catch (Exception ex)
                {
                    return Json(new { success = false, message = String.Format(FormMessages.PutFailure, "model", ex.Message) });
                }
            }
            else
            {
                return Json(new
                {
                    success = false,
                    message = String.Join("; ", ModelState.Values.SelectMany(x => x.Errors.Select(e => e.ErrorMessage)))
                });
            }
        }

        /// <summary>
        /// Only an id is bound, so no model-state check is made. The request still needs HTTP
        /// DELETE and an anti-forgery token.
        /// </summary>
        [HttpDelete]
        [ValidateAntiForgeryToken]
        public virtual ActionResult Delete(int id)
        {
            try
            {
                var model = Repository.Find<T>(id);

                Repository.Delete<T>(id);
                Repository.Save();

                // The id is echoed back, so the client can remove that row without a re-rendered
                // list.
                return Json(new
                {
                    success = true,
                    message = String.Format(FormMessages.DeleteSuccess, "model"),
                    id = id,
                });
            }
            catch (Exception ex)
            {
                return Json(new { success = false, message = String.Format(FormMessages.DeleteFailure, "model", ex.Message) });
            }
        }
    }
}
