using Foundation;
using Foundation.Interfaces;
using TELTANEX.Services.Interfaces;

namespace ModeManager
{
    /// <summary>
    /// Builds the application's mode trees (PMAppBootstrapper.CreateModeTree calls on it in Configure).
    /// </summary>
    public class StateMachineBuilder : IStateMachineBuilder
    {
        /// <summary>
        /// Each StartNewTree begins an independent root; every AppendToTree names the parent node,
        /// so a parent must be added before its children.
        /// </summary>
        public static void CreateModeTree(IStateMachine stateMachine)
        {
            stateMachine.StartNewTree(PMRootWorkflow.Default);
            stateMachine.AppendToTree(PMMainWorkflow.Default, PMRootWorkflow.Default);
            stateMachine.AppendToTree(PMPreShowWorkflow.Default, PMMainWorkflow.Default);
            stateMachine.AppendToTree(PMOfflineDesign.Default, PMPreShowWorkflow.Default);
            // Online control hangs under the AllowOnlineControl node of the pre-show workflow, not
            // under its Default node.
            stateMachine.AppendToTree(PMOnlineControl.Default, PMPreShowWorkflow.AllowOnlineControl);
            stateMachine.AppendToTree(PMRunShow.Default, PMOnlineControl.DisableMuteProtection);
            stateMachine.AppendToTree(PMSelectInputSources.Default, PMOnlineControl.SelectInputSources);

            // PMModeFunctions
            stateMachine.StartNewTree(PMRootModeFunctions.Default);
            stateMachine.AppendToTree(PMModeFunctions.Default, PMRootModeFunctions.Default);     // This is added so that the ribbon will disable itself when appropriate

            // PMDeviceModes
            stateMachine.StartNewTree(PMRootBandpassMode.Default);
            stateMachine.AppendToTree(PMDeviceMode.Default, PMRootBandpassMode.Default);     // This is added so that the ribbon will disable itself when appropriate

            // PMShowSoloModes
            stateMachine.StartNewTree(PMRootShowSoloMode.Default);
            stateMachine.AppendToTree(PMShowSoloMode.PMShowSoloModesOn, PMRootShowSoloMode.Default);     // This is added so that the ribbon will disable itself when appropriate

            //PMSoloModes
            stateMachine.StartNewTree(PMRootSoloMode.Default);
            stateMachine.AppendToTree(PMSoloMode.Default, PMRootSoloMode.Default);     // This is added so that the ribbon will disable itself when appropriate

            //PMMuteProtections
            stateMachine.StartNewTree(PMRootMuteProtection.Default);
            stateMachine.AppendToTree(PMMuteProtection.PMMuteProtectionOn, PMRootMuteProtection.Default);     // This is added so that the ribbon will disable itself when appropriate

            //PMMetersTypes
            stateMachine.StartNewTree(PMRootMeterType.Default);
            stateMachine.AppendToTree(PMMeterType.PMMainMeter, PMRootMeterType.Default);     // This is added so that the ribbon will disable itself when appropriate

            stateMachine.StartNewTree(PMRootShowACType.Default);
            stateMachine.AppendToTree(PMShowACType.EmptySettingsMetersMode, PMRootShowACType.Default);     // This is added so that the ribbon will disable itself when appropriate

            stateMachine.StartNewTree(PMRootMeterKind.Default);
            stateMachine.AppendToTree(PMMeterKind.Default, PMRootMeterKind.Default);     // This is added so that the ribbon will disable itself when appropriate


            //PMDelayTypes
            stateMachine.StartNewTree(PMRootDelayType.Default);
            stateMachine.AppendToTree(PMDelayType.Default, PMRootDelayType.Default);     // This is added so that the ribbon will disable itself when appropriate

            //PMRunShowMetersModeFunctions
            stateMachine.StartNewTree(PMRootRunShowMetersModeFunction.Default);
            stateMachine.AppendToTree(PMRunShowMeterSubModeType.Default, PMRootRunShowMetersModeFunction.Default);     // This is added so that the ribbon will disable itself when appropriate

            stateMachine.StartNewTree(PMRootPrefMsrmt.Default);
            stateMachine.AppendToTree(PMPrefMsrmt.Default, PMRootPrefMsrmt.Default);     // This is added so that the ribbon will disable itself when appropriate

            // Measurement
            stateMachine.AppendToTree(PMMeasurementShow.Default, PMOnlineControl.ShowMeasurement);

            // Measurement Connection Status
            stateMachine.StartNewTree(PMRootMsrmtConnectionStatus.Default);
            stateMachine.AppendToTree(PMMsrmtConnectionStatus.Default, PMRootMsrmtConnectionStatus.Default); // This is added so that the ribbon will disable itself when appropriate
        }
    }
}
