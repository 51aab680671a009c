// Stands in for Caliburn.Micro (2.x/3.x): Execute, IoC, LogManager/ILog and the Apply extension.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Caliburn.Micro
{
    /// <summary>Runs actions on the UI thread once a dispatcher is known, else on the calling thread.</summary>
    public static class Execute
    {
        private static Action<Action> executor = action => action();
        private static bool? inDesignMode;

        /// <summary>Sends later actions through the current WPF dispatcher (the bootstrapper calls this).</summary>
        public static void InitializeWithDispatcher()
        {
            var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            executor = action =>
            {
                if (dispatcher.CheckAccess())
                    action();
                else
                    dispatcher.Invoke(action);
            };
        }

        public static void OnUIThread(this Action action)
        {
            executor(action);
        }

        public static bool InDesignMode
        {
            get
            {
                // This stub asks LicenseManager.UsageMode, while Caliburn.Micro for WPF reads the
                // default value of DesignerProperties.IsInDesignModeProperty, so the two can
                // differ under the XAML designer.
                if (inDesignMode == null)
                    inDesignMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;
                return inDesignMode.Value;
            }
        }
    }

    /// <summary>Service location; the bootstrapper points these funcs at its container.</summary>
    public static class IoC
    {
        public static Func<Type, string, object> GetInstance = (service, key) =>
        {
            throw new InvalidOperationException("IoC is not initialized.");
        };

        public static Func<Type, IEnumerable<object>> GetAllInstances = service =>
        {
            throw new InvalidOperationException("IoC is not initialized.");
        };

        public static Action<object> BuildUp = instance =>
        {
            throw new InvalidOperationException("IoC is not initialized.");
        };

        public static T Get<T>(string key = null)
        {
            return (T)GetInstance(typeof(T), key);
        }
    }

    public interface ILog
    {
        void Info(string format, params object[] args);
        void Warn(string format, params object[] args);
        void Error(Exception exception);
    }

    public static class LogManager
    {
        private static readonly ILog NullLogInstance = new NullLog();

        public static Func<Type, ILog> GetLog = type => NullLogInstance;

        private class NullLog : ILog
        {
            public void Info(string format, params object[] args) { }
            public void Warn(string format, params object[] args) { }
            public void Error(Exception exception) { }
        }
    }

    public static class EnumerableExtensions
    {
        public static void Apply<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
                action(item);
        }
    }
}
