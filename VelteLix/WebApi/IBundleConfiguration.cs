namespace VelteLix.GIS.WebApi
{
    using System.Web.Optimization;

    /// <summary>
    /// CorApplication runs every implementation found in the application's assemblies.
    /// </summary>
    public interface IBundleConfiguration
    {
        void RegisterBundles(BundleCollection bundles);
    }
}
