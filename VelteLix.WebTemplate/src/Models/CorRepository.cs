/*
 * Repository over CorContext, with all its behaviour inherited from DatabaseRepositoryBase.
 * NinjectConfig binds IRepository to it.
 */
namespace VelteLix.WebTemplate.Models {
    using VelteLix.DataSources;

    public class CorRepository : DatabaseRepositoryBase<CorContext> {
        public CorRepository(CorContext context)
            : base(context) {
        }
    }
}
