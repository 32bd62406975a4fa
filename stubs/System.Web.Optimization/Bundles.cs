// Stand-in for Microsoft.AspNet.Web.Optimization: bundles are neither combined nor minified; Scripts.Render and
// Styles.Render write one tag per file on disk that a bundle's patterns match.
namespace System.Web.Optimization
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web.Hosting;

    public class Bundle
    {
        private readonly List<string> patterns = new List<string>();

        public Bundle(string virtualPath)
        {
            Path = virtualPath;
        }

        public string Path { get; private set; }

        public Bundle Include(params string[] virtualPaths)
        {
            patterns.AddRange(virtualPaths);
            return this;
        }

        /// <summary>
        /// The files' URLs, in the patterns' order; in a file name, {version} stands for a version number and * for
        /// any text.
        /// </summary>
        internal IEnumerable<string> Urls()
        {
            return from pattern in patterns
                   let folder = VirtualPathUtility.GetDirectory(pattern)
                   let directory = HostingEnvironment.MapPath(folder)
                   where Directory.Exists(directory)
                   let name = new Regex(
                       "^" + Regex.Escape(VirtualPathUtility.GetFileName(pattern)).Replace(@"\{version}", @"\d+(\.\d+)*").Replace(@"\*", ".*") + "$",
                       RegexOptions.IgnoreCase)
                   from file in Directory.GetFiles(directory).Select(System.IO.Path.GetFileName).OrderBy(f => f)
                   where name.IsMatch(file)
                   select VirtualPathUtility.ToAbsolute(folder + file);
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath)
            : base(virtualPath)
        {
        }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath)
            : base(virtualPath)
        {
        }
    }

    public class BundleCollection : KeyedCollection<string, Bundle>
    {
        public BundleCollection()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        internal IHtmlString Render(string tag, string[] paths)
        {
            // A path that is not a registered bundle throws KeyNotFoundException here, whereas
            // Web.Optimization renders it as an ordinary URL.
            return new HtmlString(string.Concat(paths.SelectMany(p => this[p].Urls()).Select(url => string.Format(tag, url) + "\n")));
        }

        protected override string GetKeyForItem(Bundle item)
        {
            return item.Path;
        }
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }

    public static class Scripts
    {
        public static IHtmlString Render(params string[] paths)
        {
            return BundleTable.Bundles.Render("<script src=\"{0}\"></script>", paths);
        }
    }

    public static class Styles
    {
        public static IHtmlString Render(params string[] paths)
        {
            return BundleTable.Bundles.Render("<link href=\"{0}\" rel=\"stylesheet\" />", paths);
        }
    }
}
