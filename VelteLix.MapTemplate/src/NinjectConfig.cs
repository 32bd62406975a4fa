/*
 * Defines a Ninject module whose Load override registers no bindings.
 */
using Ninject.Modules;

namespace VelteLix.MapTemplate {

    public class NinjectConfig : NinjectModule
    {

        public override void Load()
        {
        }
    }
}
