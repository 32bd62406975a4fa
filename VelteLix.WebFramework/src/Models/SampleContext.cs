/*
 * Entity Framework context that maps SampleModel to the SampleModels table in the given schema.
 */
using System.Data.Entity;
using VelteLix.DataSources;
using Database = VelteLix.DataSources.Database;
using VelteLix.GIS.Infrastructure;

namespace VelteLix.WebFramework.Models
{
  public class SampleContext : Database
  {
    /// <summary>
    /// Used only by the parameterless constructor, since the two-argument one takes its own schema.
    /// </summary>
    private static string schema = "dbo";

    public SampleContext(string connectionString, string schema)
      : base(Preconditions.CheckNotNullOrEmpty(connectionString, "connectionString"), schema)
    {
    }

    public SampleContext()
      : base(schema)
    {
    }

    protected override void OnModelCreating(DbModelBuilder modelBuilder)
    {
      modelBuilder.Entity<SampleModel>().ToTable("SampleModels", Schema);
    }
  }
}
