/*
 * Maps each SettingsType value to its options page view model, logging every request under the
 * ApplicationOptions category; General comes from the ServiceLocator, the others from
 * Caliburn.Micro's IoC container.
 */
using System;
using Foundation;
using Foundation.Interfaces;
using PMShell.Options;
using Utilities;

namespace PMShell
{
    public class PMPreferencesSettingsFactory : IPreferencesSettingsFactory
    {
        public IOptionsPage CreateSettings(SettingsType type)
        {
            // Logged before the switch so that an unknown type still leaves a debug record of the
            // requested value before the error below.
            HLogger.Debug(string.Format("PMPreferencesSettingsFactory: CreateSettings - Creating settings page of type {0}", type), "ApplicationOptions");
            switch (type)
            {
                case SettingsType.General:
                    HLogger.Trace("PMPreferencesSettingsFactory: CreateSettings - Creating GeneralSettingsViewModel", "ApplicationOptions");
                    // The service is looked up through its interface and cast, so an object not
                    // implementing IOptionsPage throws InvalidCastException here.
                    return (IOptionsPage)ServiceLocator.Instance.GetService<IGeneralSettingsViewModel>();

                case SettingsType.Window:
                    HLogger.Trace("PMPreferencesSettingsFactory: CreateSettings - Creating WindowSettingsViewModel", "ApplicationOptions");
                    // IoC.Get resolves the concrete view model type; whether it is a new or shared
                    // instance depends on that type's registration.
                    return Caliburn.Micro.IoC.Get<WindowSettingsViewModel>();

                case SettingsType.Network:
                    HLogger.Trace("PMPreferencesSettingsFactory: CreateSettings - Creating NetworkSettingsViewModel", "ApplicationOptions");
                    return Caliburn.Micro.IoC.Get<NetworkSettingsViewModel>();

                case SettingsType.NetworkConnectivity:
                    HLogger.Trace("PMPreferencesSettingsFactory: CreateSettings - Creating NetworkConnectivityViewModel", "ApplicationOptions");
                    return Caliburn.Micro.IoC.Get<NetworkConnectivityViewModel>();

                case SettingsType.EventLog:
                    HLogger.Trace("PMPreferencesSettingsFactory: CreateSettings - Creating EventLogSettingsViewModel", "ApplicationOptions");
                    return Caliburn.Micro.IoC.Get<EventLogSettingsViewModel>();

                case SettingsType.EventMessages:
                    HLogger.Trace("PMPreferencesSettingsFactory: CreateSettings - Creating EventLogMessagingViewModel", "ApplicationOptions");
                    return Caliburn.Micro.IoC.Get<EventLogMessagingViewModel>();

                case SettingsType.Speaker:
                    HLogger.Trace("PMPreferencesSettingsFactory: CreateSettings - Creating SpeakerSettingsViewModel", "ApplicationOptions");
                    return Caliburn.Micro.IoC.Get<SpeakerSettingsViewModel>();

                // Any SettingsType value without a case lands here, is logged as an error and
                // throws, so adding a settings page means adding a case.
                default:
                    HLogger.Error(string.Format("PMPreferencesSettingsFactory: CreateSettings - Unknown settings type: {0}", type), "ApplicationOptions");
                    throw new NotImplementedException();
            }
        }
    }
}
