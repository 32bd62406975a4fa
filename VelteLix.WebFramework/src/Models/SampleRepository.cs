/*
 * Repository over SampleContext, and NinjectConfig binds IRepository to it.
 */
using VelteLix.DataSources;

namespace VelteLix.WebFramework.Models
{
  public class SampleRepository : DatabaseRepositoryBase<SampleContext>
  {
    public SampleRepository(SampleContext context) : base(context) {}
  }
}
