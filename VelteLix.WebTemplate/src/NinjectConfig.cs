/*
 * Ninject module that wires up data access. IRepository resolves to CorRepository. CorContext is
 * built once per web request from the "CorContext" connection string, with schema "dbo".
 */
namespace VelteLix.WebTemplate
{
    // Global/framework
    using System.Configuration;
    using System.Data.SqlClient;

    // Dependencies
    using Ninject.Modules;
    using Ninject.Web.Common;
    using VelteLix.Contracts;
    using VelteLix.WebTemplate.Models;

    public class NinjectConfig : NinjectModule
    {
        public override void Load()
        {
            // A missing "CorContext" entry makes the indexer return null, which throws here. The
            // builder parses the string and rebuilds it.
            var builder = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["CorContext"].ConnectionString);

            // bind your main contexts
            Bind<IRepository>().To<CorRepository>();

            // Request scope gives one context per HTTP request. The argument names must match
            // CorContext's constructor parameters.
            Bind<CorContext>().ToSelf()
                .InRequestScope()
                .WithConstructorArgument("connectionString", builder.ToString())
                .WithConstructorArgument("schema", "dbo");
        }
    }
}
