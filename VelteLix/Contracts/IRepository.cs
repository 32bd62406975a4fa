namespace VelteLix.Contracts
{
    using System.Linq;

    public interface IRepository
    {
        IQueryable<T> All<T>() where T : class;

        T Find<T>(int id) where T : class;

        void Insert<T>(T model) where T : class;

        /// <summary>
        /// Marks the model as changed; nothing is written until Save runs.
        /// </summary>
        void Update<T>(T model) where T : class;

        /// <summary>
        /// Throws when no model has the id.
        /// </summary>
        void Delete<T>(int id) where T : class;

        void Save();
    }
}
