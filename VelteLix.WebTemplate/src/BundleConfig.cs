/*
 * Bundles the site's scripts and stylesheets with System.Web.Optimization, so a view can refer to
 * each group of files by one virtual path. RegisterBundles adds every bundle to the collection it
 * is given, in a single pass. It implements IBundleConfiguration from VelteLix.GIS.WebApi.
 */
namespace VelteLix.WebTemplate
{
    using System.Web.Optimization;
    using VelteLix.GIS.WebApi;

    public class BundleConfig : IBundleConfiguration
    {
        public void RegisterBundles(BundleCollection bundles)
        {
            // The {version} token matches whichever jquery-x.y.z.js file is present, so upgrading
            // jQuery needs no change here.
            bundles.Add(new ScriptBundle("~/bundles/jquery").Include(
                        "~/scripts/jquery-{version}.js"));

            // The wildcards pull in every unobtrusive and validate script that matches. The
            // ajax-utility script ships in this validation group.
            bundles.Add(new ScriptBundle("~/bundles/jqueryval").Include(
                        "~/scripts/jquery.unobtrusive*",
                        "~/scripts/jquery.validate*", 
                        "~/scripts/jquery.ajax-utility.js"));

            bundles.Add(new ScriptBundle("~/bundles/ie8").Include(
                        "~/scripts/modernizr.ext-2.6.2.js",
                        "~/scripts/respond.js"));

            bundles.Add(new ScriptBundle("~/bundles/modernizr").Include(
                        "~/scripts/modernizr-*"));

            // Font-awesome and the ajax-utility styles are grouped with bootstrap, so one
            // stylesheet reference serves all four.
            bundles.Add(new StyleBundle("~/content/bootstrap").Include(
                        "~/content/bootstrap.css",
                        "~/content/bootstrap-theme.css",
                        "~/content/font-awesome.css",
                        "~/content/jquery.ajax-utility.css"));

            bundles.Add(new ScriptBundle("~/bundles/bootstrap").Include(
                        "~/scripts/bootstrap.js",
                        "~/scripts/jquery.easing.1.3.js",
                        "~/scripts/jquery.nav.custom.js",
                        "~/scripts/jquery.scrollTo.js",
                        "~/scripts/back-to-top.js",
                        "~/scripts/application/main.js"));

            bundles.Add(new StyleBundle("~/content/themes/base/css/min").Include(
                        "~/content/themes/base/css/main.css"));

            bundles.Add(new StyleBundle("~/content/themes/datepicker/css/bundle").Include(
                        "~/content/themes/datepicker/css/datepicker.css"));

            // This datepicker script sits under the content folder, not scripts. Its stylesheet is
            // the separate style bundle above.
            bundles.Add(new ScriptBundle("~/bundles/datepicker").Include(
                        "~/content/themes/datepicker/js/bootstrap-datepicker.js"));
        }
    }
}
