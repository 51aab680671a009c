/*
 * Collects every component that can return to a default state and reverts them in one pass. The
 * constructor gathers injected services and process-wide singletons into one list, and
 * RevertToDefault walks that list calling each non-null entry, so insertion order is the reset
 * order. The rule engine and scheduler are added through as-casts, so either becomes a null entry,
 * which is skipped, when it does not implement IHaveDefaultState.
 */
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.BLULink;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Controls.Interfaces;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Application;

using ControlPanels;

namespace PMShell
{
    public class PMCleanupDependencies : IHaveDefaultState, IDependency
    {
        private readonly IList<IHaveDefaultState> _defaultStates;

        public PMCleanupDependencies(IRuleEngine ruleEngine, ISupportSchedulerIO schedulerIo, ICustomPanelGallery customPanelGallery,
            IMasterPanelGalleryViewModel masterPanelGallery, IPropertiesGrid propertiesGrid, IStateMachine stateMachine,
            IRouteAudioDeviceHelper routeAudioDeviceHelper, IModeToScreenAssociationCollection modeToScreens,
            INavigationElement navigationElement, IEnumToModeTranslator enumToModeTranslator,
            ISpeakerTuningMediator speakerTuningMediator, IMuteMediator muteMediator)
        {
            _defaultStates = new List<IHaveDefaultState>();

            _defaultStates.Add(ruleEngine as IHaveDefaultState);
            _defaultStates.Add(schedulerIo as IHaveDefaultState);
            _defaultStates.Add(ControlLinkManager.Instance);
            _defaultStates.Add(NodeCollectionManager.Instance);
            _defaultStates.Add(RackTemplateManager.Instance);
            _defaultStates.Add(AccessControlManager.Instance);
            _defaultStates.Add(customPanelGallery);
            _defaultStates.Add(CustomPanelModel.Instance);
            _defaultStates.Add(masterPanelGallery);
            _defaultStates.Add(MasterControlPanelManager.Instance);
            _defaultStates.Add(propertiesGrid);
            _defaultStates.Add(speakerTuningMediator);
            _defaultStates.Add(muteMediator);
            _defaultStates.Add(enumToModeTranslator);
            _defaultStates.Add(stateMachine);
            _defaultStates.Add(BLULinkBusManager.Instance);
            _defaultStates.Add(routeAudioDeviceHelper);
            _defaultStates.Add(modeToScreens);
            _defaultStates.Add(navigationElement);
            
            // last thing get reverted to default
            _defaultStates.Add(Foundation.Caretaker.Instance);
        }

        public void RevertToDefault()
        {
            foreach (IHaveDefaultState iHaveDefaultState in _defaultStates)
            {
                // Null entries come from the as-casts or from null injected or singleton values;
                // skipping them keeps one missing component from stopping the whole reset.
                if (iHaveDefaultState != null)
                {
                    iHaveDefaultState.RevertToDefault();    
                }
            }
        }
    }
}
