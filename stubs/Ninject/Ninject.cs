// Stand-in for Ninject: bindings made by NinjectModules, constructor and [Inject] property injection, and concrete
// classes resolved by their constructor. Only the members that this project calls.
namespace Ninject
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Ninject.Modules;

    public interface IKernel
    {
        /// <summary>
        /// Loads every NinjectModule in the assemblies.
        /// </summary>
        void Load(IEnumerable<Assembly> assemblies);

        /// <summary>
        /// Returns null where the service is neither bound nor a concrete class that can be built.
        /// </summary>
        object TryGet(Type service);

        IEnumerable<object> GetAll(Type service);
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class InjectAttribute : Attribute
    {
    }

    public class Binding
    {
        private readonly Dictionary<string, object> arguments = new Dictionary<string, object>();
        private readonly ConditionalWeakTable<object, object> instances = new ConditionalWeakTable<object, object>();
        private Type implementation;
        private Func<object> scope;

        internal Binding(Type service)
        {
            implementation = service;
        }

        public Binding To<TImplementation>()
        {
            implementation = typeof(TImplementation);
            return this;
        }

        public Binding ToSelf()
        {
            return this;
        }

        /// <summary>
        /// One instance per object that the scope returns; a new one each time it returns null.
        /// </summary>
        public Binding InScope(Func<object> scope)
        {
            this.scope = scope;
            return this;
        }

        public Binding WithConstructorArgument(string name, object value)
        {
            arguments[name] = value;
            return this;
        }

        internal object Resolve(StandardKernel kernel)
        {
            var key = scope == null ? null : scope();

            return key == null
                ? kernel.Create(implementation, arguments)
                : instances.GetValue(key, k => kernel.Create(implementation, arguments));
        }
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Binding> bindings = new Dictionary<Type, Binding>();

        public void Load(IEnumerable<Assembly> assemblies)
        {
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()))
            {
                if (typeof(NinjectModule).IsAssignableFrom(type) && !type.IsAbstract)
                {
                    var module = (NinjectModule)Activator.CreateInstance(type);
                    module.Kernel = this;
                    module.Load();
                }
            }
        }

        public object TryGet(Type service)
        {
            Binding binding;

            if (bindings.TryGetValue(service, out binding))
            {
                return binding.Resolve(this);
            }

            return service.IsClass && !service.IsAbstract && service != typeof(string) ? Create(service, null) : null;
        }

        public IEnumerable<object> GetAll(Type service)
        {
            return bindings.ContainsKey(service) ? new[] { TryGet(service) } : new object[0];
        }

        internal Binding Bind(Type service)
        {
            // Binding a service again replaces its earlier binding here, so GetAll returns at most
            // one instance. Ninject keeps every binding and returns an instance for each from
            // GetAll.
            return bindings[service] = new Binding(service);
        }

        /// <summary>
        /// Uses the constructor with the most parameters that the arguments and the kernel can all fill.
        /// </summary>
        internal object Create(Type type, IDictionary<string, object> arguments)
        {
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var values = constructor.GetParameters()
                    .Select(p => arguments != null && arguments.ContainsKey(p.Name) ? arguments[p.Name] : TryGet(p.ParameterType))
                    .ToArray();

                if (values.All(v => v != null))
                {
                    var instance = constructor.Invoke(values);

                    foreach (var property in type.GetProperties().Where(p => p.IsDefined(typeof(InjectAttribute), true)))
                    {
                        // Here an [Inject] property that the kernel cannot fill is set to null,
                        // whereas Ninject fails the activation.
                        property.SetValue(instance, TryGet(property.PropertyType));
                    }

                    return instance;
                }
            }

            return null;
        }
    }
}

namespace Ninject.Modules
{
    public abstract class NinjectModule
    {
        internal StandardKernel Kernel { get; set; }

        public abstract void Load();

        protected Binding Bind<T>()
        {
            return Kernel.Bind(typeof(T));
        }
    }
}
