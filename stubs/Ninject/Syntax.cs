// Stands in for Ninject: bindings (Ninject.Planning.Bindings), parameters, the activation context and the Bind<T>() syntax.
using System;
using System.Collections.Generic;
using Ninject.Activation;
using Ninject.Parameters;
using Ninject.Planning.Bindings;

namespace Ninject.Planning.Bindings
{
    /// <summary>
    /// Ninject's IBinding also carries the binding's configuration, condition and scope; in this
    /// stub it offers only Service.
    /// </summary>
    public interface IBinding
    {
        Type Service { get; }
    }

    /// <summary>One service's binding. Bindings made by one Bind&lt;A, B&gt;() share a Target, so they share a singleton.</summary>
    public class Binding : IBinding
    {
        public Binding(Type service, BindingTarget target)
        {
            Service = service;
            Target = target;
        }

        public Type Service { get; private set; }
        public BindingTarget Target { get; private set; }
    }

    /// <summary>How instances are made: a type to construct, a constant or a method; scope; constructor arguments.</summary>
    public class BindingTarget
    {
        public Type Implementation;
        public Func<IContext, object> Method;
        public bool IsSingleton;
        public readonly List<IParameter> Parameters = new List<IParameter>();
        public object SingletonInstance;
        public bool HasSingletonInstance;
    }
}

namespace Ninject.Parameters
{
    public interface IParameter
    {
        string Name { get; }
        object GetValue(IContext context);
    }

    /// <summary>The value for the constructor parameter of this name.</summary>
    public class ConstructorArgument : IParameter
    {
        private readonly Func<IContext, object> valueCallback;

        public ConstructorArgument(string name, object value)
        {
            Name = name;
            valueCallback = context => value;
        }

        public string Name { get; private set; }

        public object GetValue(IContext context)
        {
            return valueCallback(context);
        }
    }
}

namespace Ninject.Activation
{
    public interface IContext
    {
        IKernel Kernel { get; }
    }

    public class Context : IContext
    {
        /// <summary>
        /// Ninject's Context is built from the kernel together with the request, the binding and
        /// other services; this stub keeps only the kernel.
        /// </summary>
        public Context(IKernel kernel)
        {
            Kernel = kernel;
        }

        public IKernel Kernel { get; private set; }
    }
}

namespace Ninject.Syntax
{
    public interface IBindingWithSyntax<T>
    {
        IBindingWithSyntax<T> WithConstructorArgument(string name, object value);
    }

    public interface IBindingInSyntax<T> : IBindingWithSyntax<T>
    {
        IBindingWithSyntax<T> InSingletonScope();
        IBindingWithSyntax<T> InTransientScope();
    }

    public interface IBindingToSyntax<T>
    {
        IBindingInSyntax<T> To<TImplementation>() where TImplementation : T;
        IBindingInSyntax<T> To(Type implementation);
        IBindingInSyntax<T> ToSelf();
        IBindingInSyntax<T> ToConstant<TImplementation>(TImplementation value) where TImplementation : T;
        IBindingInSyntax<T> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T;
    }

    /// <summary>Fills in a BindingTarget as the fluent calls arrive.</summary>
    public class BindingBuilder<T> : IBindingToSyntax<T>, IBindingInSyntax<T>
    {
        private readonly BindingTarget target;

        public BindingBuilder(BindingTarget target)
        {
            this.target = target;
        }

        public IBindingInSyntax<T> To<TImplementation>() where TImplementation : T
        {
            return To(typeof(TImplementation));
        }

        public IBindingInSyntax<T> To(Type implementation)
        {
            target.Implementation = implementation;
            return this;
        }

        public IBindingInSyntax<T> ToSelf()
        {
            return To(typeof(T));
        }

        public IBindingInSyntax<T> ToConstant<TImplementation>(TImplementation value) where TImplementation : T
        {
            target.Method = context => value;
            target.IsSingleton = true;
            return this;
        }

        public IBindingInSyntax<T> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T
        {
            target.Method = context => method(context);
            return this;
        }

        public IBindingWithSyntax<T> InSingletonScope()
        {
            target.IsSingleton = true;
            return this;
        }

        public IBindingWithSyntax<T> InTransientScope()
        {
            target.IsSingleton = false;
            return this;
        }

        public IBindingWithSyntax<T> WithConstructorArgument(string name, object value)
        {
            target.Parameters.Add(new ConstructorArgument(name, value));
            return this;
        }
    }
}
