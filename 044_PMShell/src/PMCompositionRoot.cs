/*
 * Owns the application's single Ninject kernel, built from twelve modules, and keeps a record of
 * resolved objects that have not been released. The lazy Instance property constructs the root on
 * first access, which also sets the application name strings. Resolve records each tracked result
 * by hash code and type name, and Release removes the record and hands the object back to the
 * kernel. DestroyInstance disposes the kernel, writes any still-recorded objects to the debug
 * output, clears the singleton and tears down several manager singletons, so the next access to
 * Instance builds a fresh kernel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

using Foundation;
using Foundation.Interfaces.Venue;
using Ninject;
using Ninject.Parameters;
using PMAccessControl;
using PMComponents;
using PMShell.Modules;
using PMShell.Services;
using Utilities;
using Foundation.Interfaces;
using PMShell.ViewModels;
using TELTANEX.VALRIBEX.Storage;


namespace PMShell
{
    public class PMCompositionRoot
    {      
        private readonly IKernel _kernel;
        private static PMCompositionRoot _instance;
        public IKernel Kernel
        {
            get { return _kernel; }
        }

        /// <summary>
        /// Maps an object's hash code to its type name; objects sharing a hash code share one
        /// entry, and the first type name recorded is kept.
        /// </summary>
        private readonly Dictionary<int, string> _createdObjectHashes;

        /// <summary>
        /// Set true by Register, which throws on a second call; the container asserts it before
        /// each lookup.
        /// </summary>
        public bool Registered { get; private set; }

        public static PMCompositionRoot Instance
        {
            // Created on first access; after DestroyInstance the next access creates a new root
            // and kernel.
            get { return _instance ?? (_instance = new PMCompositionRoot()); }
        }

        public static void DestroyInstance()
        {
            // With no instance, for example on a second call, this does nothing.
            if (_instance == null) return;          
            _instance._kernel.Dispose();

            // Must run before _instance is cleared, because it reads that instance's record of
            // unreleased objects.
            ReportRemainingInstances();

            _instance = null;

            AccessControlManager.DestroyInstance();
            PMAccessControlManager.DestroyInstance();

            NodeCollectionManager.DestroyInstance();

            SyncAccessor.Release();
        }

        private static void ReportRemainingInstances()
        {
            // Writes one line per unreleased object, e.g. a view model resolved but never released
            // appears with its type name and hash code.
            if (_instance._createdObjectHashes.Count > 0)
            {
                var builder = new StringBuilder();
                foreach (var typeHashPair in _instance._createdObjectHashes)
                {
                    builder.Append("\n");
                    builder.Append("Type: ");
                    builder.Append(typeHashPair.Value);
                    builder.Append("\t\tHash: ");
                    builder.Append(typeHashPair.Key);
                }

                Debug.Write(string.Format(
                    "{0} {1} {2}\n{3}",
                    "The following objects have been resolved",
                    "but never released.  Please make sure they",
                    "get released before execution reaches this point.",
                    builder));
            }
        }
        
        private PMCompositionRoot()
        {
            TeltaNexApplication.AppName = "Performance Manager";
            TeltaNexStrings.APP_NAME = TeltaNexApplication.AppName;
            TeltaNexStrings.APP_EXTENSION = ".performance";
            
            // http://stackoverflow.com/questions/10929082/is-it-bad-to-keep-an-ikernel-instance-as-a-member
            // The kernel's lifespan should be equal to the object which usi's it.
            _kernel = new StandardKernel(new PMApplicationModule(),
                new PMControlPanelModule(),
                new PMRibbonModule(),
                new PMStateMachineModule(),
                new PMStorageModule(),
                new PMToolsModule(),
                new PMVenueModule(),                
                new PMComponentsModule(),
                new PMWindowManagementModule(),
                new PMExplorerModule(),
                new PMNetworkSynchronizationModule(),
                new PMMeasurementModule());

            // Cleared just before Register so that Register sets it and any repeat call throws.
            Registered = false;

            Register();

            _createdObjectHashes = new Dictionary<int, string>();
        }

        protected virtual void Register()
        {
            if (Registered) throw new System.InvalidOperationException("Composition Root already registered");           
            
            Registered = true;
        }
        
        public object Resolve(Type type, bool trackObject = true)
        {
            try
            {
                object result = _kernel.Get(type);
                // Resolving a singleton twice yields one entry, so a single Release clears it;
                // with trackObject false the object never appears in the report.
                if (trackObject && !_createdObjectHashes.ContainsKey(result.GetHashCode())) _createdObjectHashes.Add(result.GetHashCode(), type.Name);

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }         

        public object Resolve(Type type, params Tuple<string, object>[] parms)
        {            
            // Each tuple becomes a constructor argument matched by name, e.g.
            // Tuple.Create("prefs", value) overrides the constructor parameter named prefs;
            // results here are always tracked.
            IEnumerable<ConstructorArgument> concreteArgs = parms.Select(tup => tup.ToNinjectConsArg());            
            var result = _kernel.Get(type, concreteArgs.ToArray());
            if (!_createdObjectHashes.ContainsKey(result.GetHashCode())) _createdObjectHashes.Add(result.GetHashCode(), type.Name);

            return result;
        }

        public void Release(object instance)
        {
            int hashCode = instance.GetHashCode();
            // The kernel release happens whether or not the object was tracked.
            if (_createdObjectHashes.ContainsKey(hashCode)) _createdObjectHashes.Remove(hashCode);
            _kernel.Release(instance);            
        }

        public void Rebind<T, TU>(bool transientOrSingletonScope) where TU : T
        {
            IEnumerable<Ninject.Planning.Bindings.IBinding> bindings = _kernel.GetBindings(typeof(T));

            // Only an existing binding is replaced, and a type with no binding stays unbound; true
            // selects transient scope, false singleton scope.
            if (bindings.Any())
            {
                if (transientOrSingletonScope)
                    _kernel.Rebind<T>().To<TU>().InTransientScope();
                else
                    _kernel.Rebind<T>().To<TU>().InSingletonScope();
            }
        }

        public void RebindToConstant<T>(bool transientOrSingletonScope, T constant)
        {
            IEnumerable<Ninject.Planning.Bindings.IBinding> bindings = _kernel.GetBindings(typeof(T));

            // Same rule as Rebind: nothing happens without an existing binding, and the same
            // constant object is served in either scope.
            if (bindings.Any())
            {
                if (transientOrSingletonScope)
                    _kernel.Rebind<T>().ToConstant(constant).InTransientScope();
                else
                    _kernel.Rebind<T>().ToConstant(constant).InSingletonScope();
            }
        }

        public IEnumerable<object> GetAllInstances(Type serviceType)
        {
            // Objects from GetAll and Inject are not recorded, so they never appear in the
            // unreleased report.
            return _kernel.GetAll(serviceType);
        }

        public void Inject(object instance)
        {
            _kernel.Inject(instance);
        }
    }

    public static class TupToNinjectExtensions
    {
        public static ConstructorArgument ToNinjectConsArg(this Tuple<string, object> tup)
        {
            // Item1 is the constructor parameter name and Item2 the value passed for it.
            return new ConstructorArgument(tup.Item1, tup.Item2);
        }
    }
}
