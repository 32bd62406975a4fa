namespace VelteLix.DataSources
{
    using System.Data.Entity;

    public abstract class Database : DbContext
    {
        protected Database(string connectionString, string schema)
            : base(connectionString)
        {
            Schema = schema;
        }

        /// <summary>
        /// Uses the connection string named after the context.
        /// </summary>
        protected Database(string schema)
        {
            Schema = schema;
        }

        public string Schema { get; private set; }
    }
}
