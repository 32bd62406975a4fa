/*
 * Implements the repository contract over one Entity Framework context by going through the
 * context's typed set for each entity type. Insertions, updates and removals stay tracked in the
 * context until Save calls SaveChanges, which writes them all at once.
 */
namespace VelteLix.DataSources
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using VelteLix.Contracts;

    public abstract class DatabaseRepositoryBase<TContext> : IRepository where TContext : DbContext
    {
        private readonly TContext context;

        protected DatabaseRepositoryBase(TContext context)
        {
            this.context = context;
        }

        public IQueryable<T> All<T>() where T : class
        {
            return context.Set<T>();
        }

        public T Find<T>(int id) where T : class
        {
            return context.Set<T>().Find(id);
        }

        public void Insert<T>(T model) where T : class
        {
            context.Set<T>().Add(model);
        }

        public void Update<T>(T model) where T : class
        {
            context.Entry(model).State = EntityState.Modified;
        }

        public void Delete<T>(int id) where T : class
        {
            // The entity is loaded first because DbSet.Remove needs a tracked instance. A missing
            // id becomes a KeyNotFoundException here rather than a null handed to Remove.
            var model = Find<T>(id);

            if (model == null)
            {
                throw new KeyNotFoundException(string.Format("No {0} has the id {1}.", typeof(T).Name, id));
            }

            context.Set<T>().Remove(model);
        }

        public void Save()
        {
            context.SaveChanges();
        }
    }
}
