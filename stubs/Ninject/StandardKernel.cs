// Stands in for Ninject: IKernel/StandardKernel (resolves bindings, constructor arguments recursively, singletons),
// NinjectModule and the Get/GetAll extensions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Parameters;
using Ninject.Planning.Bindings;
using Ninject.Syntax;

namespace Ninject
{
    public class ActivationException : Exception
    {
        public ActivationException(string message) : base(message)
        {
        }
    }

    public interface IKernel : IServiceProvider, IDisposable
    {
        void Load(IEnumerable<INinjectModule> modules);
        IBindingToSyntax<T> Bind<T>();
        IBindingToSyntax<T1> Bind<T1, T2>();
        IBindingToSyntax<T1> Bind<T1, T2, T3>();
        IBindingToSyntax<T1> Bind<T1, T2, T3, T4>();
        IBindingToSyntax<T> Rebind<T>();
        IEnumerable<IBinding> GetBindings(Type service);
        object Resolve(Type service, params IParameter[] parameters);
        IEnumerable<object> ResolveAll(Type service, params IParameter[] parameters);
        void Inject(object instance, params IParameter[] parameters);
        bool Release(object instance);
    }

    public class StandardKernel : IKernel
    {
        private readonly List<Binding> bindings = new List<Binding>();
        private readonly System.Threading.ThreadLocal<HashSet<BindingTarget>> activating =
            new System.Threading.ThreadLocal<HashSet<BindingTarget>>(() => new HashSet<BindingTarget>());

        public StandardKernel(params INinjectModule[] modules)
        {
            Load(modules);
        }

        public void Load(IEnumerable<INinjectModule> modules)
        {
            foreach (var module in modules)
                module.OnLoad(this);
        }

        public IBindingToSyntax<T> Bind<T>()
        {
            return AddBindings<T>(typeof(T));
        }

        public IBindingToSyntax<T1> Bind<T1, T2>()
        {
            return AddBindings<T1>(typeof(T1), typeof(T2));
        }

        public IBindingToSyntax<T1> Bind<T1, T2, T3>()
        {
            return AddBindings<T1>(typeof(T1), typeof(T2), typeof(T3));
        }

        public IBindingToSyntax<T1> Bind<T1, T2, T3, T4>()
        {
            return AddBindings<T1>(typeof(T1), typeof(T2), typeof(T3), typeof(T4));
        }

        public IBindingToSyntax<T> Rebind<T>()
        {
            lock (bindings)
                bindings.RemoveAll(b => b.Service == typeof(T));
            return Bind<T>();
        }

        private IBindingToSyntax<T> AddBindings<T>(params Type[] services)
        {
            var target = new BindingTarget();
            lock (bindings)
                bindings.AddRange(services.Select(service => new Binding(service, target)));
            return new BindingBuilder<T>(target);
        }

        public IEnumerable<IBinding> GetBindings(Type service)
        {
            lock (bindings)
                return bindings.Where(b => b.Service == service).ToList();
        }

        public object GetService(Type serviceType)
        {
            return Resolve(serviceType);
        }

        /// <summary>
        /// One binding of the service, else a concrete class constructs itself; none or several bindings throw.
        /// </summary>
        public object Resolve(Type service, params IParameter[] parameters)
        {
            var found = GetBindings(service).Cast<Binding>().ToList();
            if (found.Count > 1)
                throw new ActivationException(string.Format("More than one binding of {0} is available.", service));
            if (found.Count == 1)
                return Activate(found[0].Target, service, parameters);
            if (IsSelfBindable(service))
                return Activate(new BindingTarget { Implementation = service }, service, parameters);
            throw new ActivationException(string.Format("No binding of {0} is available.", service));
        }

        public IEnumerable<object> ResolveAll(Type service, params IParameter[] parameters)
        {
            return GetBindings(service).Cast<Binding>().Select(b => Activate(b.Target, service, parameters)).ToList();
        }

        private static bool IsSelfBindable(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && type != typeof(string) && !type.IsArray;
        }

        private object Activate(BindingTarget target, Type service, IParameter[] parameters)
        {
            lock (target)
            {
                if (target.IsSingleton && target.HasSingletonInstance)
                    return target.SingletonInstance;
            }
            if (!activating.Value.Add(target))
                throw new ActivationException(string.Format("Cyclical dependency while activating {0}.", service));
            object instance;
            try
            {
                var allParameters = target.Parameters.Concat(parameters ?? new IParameter[0]).ToList();
                var context = new Context(this);
                instance = target.Method != null ? target.Method(context) : Construct(target.Implementation, allParameters, context);
            }
            finally
            {
                activating.Value.Remove(target);
            }
            if (target.IsSingleton)
            {
                lock (target)
                {
                    target.SingletonInstance = instance;
                    target.HasSingletonInstance = true;
                }
            }
            return instance;
        }

        /// <summary>Uses the constructor with the most parameters that can all be given.</summary>
        private object Construct(Type implementation, List<IParameter> parameters, IContext context)
        {
            // Constructors marked [Inject] get no preference in this stub, unlike Ninject, which
            // chooses such a constructor ahead of the others.
            var constructors = implementation.GetConstructors().OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var infos = constructor.GetParameters();
                if (!infos.All(p => CanSupply(p, parameters)))
                    continue;
                var arguments = infos.Select(p => Supply(p, parameters, context)).ToArray();
                return constructor.Invoke(arguments);
            }
            throw new ActivationException(string.Format("No constructor of {0} can be satisfied.", implementation));
        }

        private bool CanSupply(ParameterInfo parameter, List<IParameter> parameters)
        {
            return parameters.Any(p => p.Name == parameter.Name) || parameter.HasDefaultValue
                || GetBindings(parameter.ParameterType).Any() || IsSelfBindable(parameter.ParameterType);
        }

        private object Supply(ParameterInfo parameter, List<IParameter> parameters, IContext context)
        {
            var argument = parameters.FirstOrDefault(p => p.Name == parameter.Name);
            if (argument != null)
                return argument.GetValue(context);
            if (parameter.HasDefaultValue && !GetBindings(parameter.ParameterType).Any())
                return parameter.DefaultValue;
            return Resolve(parameter.ParameterType);
        }

        /// <summary>Sets the writable properties marked [Inject].</summary>
        public void Inject(object instance, params IParameter[] parameters)
        {
            // Only properties are set in this stub and the parameters argument is ignored, unlike
            // Ninject, which also calls methods marked [Inject] and applies the given parameters.
            foreach (var property in instance.GetType().GetProperties()
                .Where(p => p.CanWrite && p.IsDefined(typeof(InjectAttribute), true)))
                property.SetValue(instance, Resolve(property.PropertyType), null);
        }

        /// <summary>Drops a singleton instance from its scope and disposes it.</summary>
        public bool Release(object instance)
        {
            List<BindingTarget> targets;
            lock (bindings)
                targets = bindings.Select(b => b.Target).Distinct()
                    .Where(t => t.HasSingletonInstance && ReferenceEquals(t.SingletonInstance, instance)).ToList();
            foreach (var target in targets)
            {
                target.SingletonInstance = null;
                target.HasSingletonInstance = false;
            }
            if (targets.Count == 0)
                return false;
            (instance as IDisposable)?.Dispose();
            return true;
        }

        /// <summary>Disposes the singletons this kernel made.</summary>
        public void Dispose()
        {
            List<object> instances;
            lock (bindings)
                instances = bindings.Select(b => b.Target).Distinct()
                    .Where(t => t.HasSingletonInstance && t.Method == null).Select(t => t.SingletonInstance).ToList();
            foreach (var instance in instances)
                Release(instance);
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Constructor)]
    public class InjectAttribute : Attribute
    {
    }

    public static class ResolutionExtensions
    {
        public static T Get<T>(this IKernel kernel, params IParameter[] parameters)
        {
            return (T)kernel.Resolve(typeof(T), parameters);
        }

        public static object Get(this IKernel kernel, Type service, params IParameter[] parameters)
        {
            return kernel.Resolve(service, parameters);
        }

        public static IEnumerable<object> GetAll(this IKernel kernel, Type service, params IParameter[] parameters)
        {
            return kernel.ResolveAll(service, parameters);
        }
    }
}

namespace Ninject.Modules
{
    public interface INinjectModule
    {
        void OnLoad(IKernel kernel);
    }

    /// <summary>A group of bindings: Load() runs once the module is given to a kernel.</summary>
    public abstract class NinjectModule : INinjectModule
    {
        public IKernel Kernel { get; private set; }

        public void OnLoad(IKernel kernel)
        {
            Kernel = kernel;
            Load();
        }

        public abstract void Load();

        protected IBindingToSyntax<T> Bind<T>()
        {
            return Kernel.Bind<T>();
        }

        protected IBindingToSyntax<T1> Bind<T1, T2>()
        {
            return Kernel.Bind<T1, T2>();
        }

        protected IBindingToSyntax<T1> Bind<T1, T2, T3>()
        {
            return Kernel.Bind<T1, T2, T3>();
        }

        protected IBindingToSyntax<T1> Bind<T1, T2, T3, T4>()
        {
            return Kernel.Bind<T1, T2, T3, T4>();
        }

        protected IBindingToSyntax<T> Rebind<T>()
        {
            return Kernel.Rebind<T>();
        }
    }
}
