using System;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;

namespace PMShell
{
    /// <summary>
    /// The bootstrapper's Caliburn.Micro settings, made once the mode trees exist.
    /// </summary>
    public static class CaliburnHelpers
    {
        /// <summary>
        /// A view model whose view is not where the naming rule puts it (X.ViewModels.FooViewModel
        /// to X.Views.FooView) gets the view of that name from any of the selected assemblies.
        /// </summary>
        public static void ConfigureViewLocator()
        {
            var byNamespace = ViewLocator.LocateTypeForModelType;
            ViewLocator.LocateTypeForModelType = (modelType, displayLocation, context) =>
            {
                Type viewType = byNamespace(modelType, displayLocation, context);
                if (viewType != null || !modelType.Name.EndsWith("ViewModel"))
                    return viewType;
                string viewName = modelType.Name.Substring(0, modelType.Name.Length - "Model".Length);
                return AssemblySource.Instance.SelectMany(LoadableTypes).FirstOrDefault(t => t.Name == viewName);
            };
        }

        /// <summary>
        /// Caliburn's availability effect (a control disabled while its action's Can guard is
        /// false) has no hook in the Caliburn stand-in this build uses: its Message.Attach calls
        /// the action and asks no guard, so there is nothing to set here.
        /// </summary>
        public static void ConfigureApplyAvailabilityEffect()
        {
        }

        private static Type[] LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }
    }
}
