/*
 * Registers the site's script and style bundles under virtual paths that views reference, grouping
 * jQuery, validation, Modernizr, Bootstrap and datepicker files.
 */
using System.Web;
using System.Web.Optimization;

namespace VelteLix.WebFramework
{
  public class BundleConfig
  {
    public static void RegisterBundles(BundleCollection bundles)
    {
      // {version} matches the version number in the file name, so a newer jQuery file needs no
      // change here.
      bundles.Add(new ScriptBundle("~/bundles/jquery").Include(
          "~/scripts/jquery-{version}.js"));

      bundles.Add(new ScriptBundle("~/bundles/jqueryval").Include(
          "~/scripts/jquery.unobtrusive*",
          "~/scripts/jquery.validate*",
          "~/scripts/jquery.ajaxutility.js"));

      bundles.Add(new ScriptBundle("~/bundles/modernizr").Include(
          "~/scripts/modernizr-*"));

      bundles.Add(new StyleBundle("~/Content/bootstrap").Include(
        "~/content/bootstrap.css",
        "~/content/bootstrap-responsive.css",
        "~/content/overrides.css"));

      bundles.Add(new ScriptBundle("~/bundles/bootstrap").Include(
        "~/scripts/bootstrap.js"));
	    
      // The bundle path sits in the datepicker css folder, so relative URLs inside datepicker.css
      // resolve as if served from there.
      bundles.Add(new StyleBundle("~/content/themes/datepicker/css/bundle")
          .Include("~/content/themes/datepicker/css/datepicker.css"));
      bundles.Add(new ScriptBundle("~/bundles/datepicker").Include(
          "~/content/themes/datepicker/js/bootstrap-datepicker.js"));

    }
  }
}
