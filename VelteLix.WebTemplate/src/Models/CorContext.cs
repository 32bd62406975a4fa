/*
 * Entity Framework context that maps SampleModel to the SampleModels table in a given schema. Both
 * constructors pass a schema to the Database base class. The parameterless one uses the static
 * default "dbo".
 */
namespace VelteLix.WebTemplate.Models {
    using VelteLix.DataSources;
    using VelteLix.GIS.Infrastructure;

    public class CorContext : Database {
        private static string schema = "dbo";

        /// <summary>
        /// The connection string goes through Preconditions.CheckNotNullOrEmpty before the base
        /// constructor. NinjectConfig supplies both arguments by name.
        /// </summary>
        public CorContext(string connectionString, string schema)
            : base(Preconditions.CheckNotNullOrEmpty(connectionString, "connectionString"), schema) {
        }

        public CorContext()
            : base(schema) {
        }

        protected override void OnModelCreating(System.Data.Entity.DbModelBuilder modelBuilder) {
            // Schema here is the value held by the base class.
            modelBuilder.Entity<SampleModel>().ToTable("SampleModels", Schema);
        }
    }
}
