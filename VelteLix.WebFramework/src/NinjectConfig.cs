/*
 * Ninject module that binds the repository and a per-request SampleContext built from the
 * SampleContext connection string.
 */
using System.Configuration;
using System.Data.SqlClient;
using Ninject;
using Ninject.Modules;
using Ninject.Web.Common;
using VelteLix.Contracts;
using VelteLix.WebFramework.Models;

namespace VelteLix.WebFramework
{
  public class NinjectConfig : NinjectModule
  {
    public override void Load()
    {
      // Parsing through SqlConnectionStringBuilder throws at load if the string is malformed.
      var connection = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["SampleContext"].ConnectionString);

      Bind<IRepository>().To<SampleRepository>();
      // The argument names must match SampleContext's constructor parameters.
      Bind<SampleContext>()
        .ToSelf()
        .InRequestScope()
        .WithConstructorArgument("connectionString", connection.ToString())
        .WithConstructorArgument("schema", "dbo");
    }
  }
}
