namespace PMComponents
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Components;
    using Components.ViewModels;
    using Components.Views;
    using Foundation;
    using Foundation.Interfaces;
    using TELTANEX.VALRIBEX.Controls;
    using TELTANEX.VALRIBEX.Storage;
    using PMComponents.Interfaces;
    using PMComponents.ViewModels;

    /// <summary>
    /// Used to create the Array Volume Control (top level spinner) and the Array Level & Shading Control which is used on both sides of SeriesDelayCommon
    /// </summary>
    public class ArrayVolumeControlHelper
    {
        /// <summary>
        /// Builds the spinner only for top-level spinners; any other parent gets a collapsed, empty
        /// border.
        /// </summary>
        public static Border CreateArrayVolumeControl(CircuitContainerControl parent, double availableHeight, double availableWidth)
        {
            if (parent.Parameters.IsTopLevelSpinner)
            {
                Border spinnerBorder = new Border()
                {
                    BorderThickness = new Thickness(4),
                    BorderBrush = new SolidColorBrush(Color.FromArgb(255, 51, 51, 51)),
                    Background = new SolidColorBrush(Color.FromArgb(128, 64, 64, 64))
                };
            
                // Freezing makes the brushes immutable and usable from other threads.
                spinnerBorder.BorderBrush.Freeze();
                spinnerBorder.Background.Freeze();

                Viewbox spinnerHolder = CreateViewBox(true, availableHeight, availableWidth);

                // Created before attaching state variables because AttachArrayVolumeStateVariables
                // adds it to the parent when it succeeds.
                var spinnerVM = new QSpinnerViewModel(new QSubrangedModel());

                // Currently are not going to allow this control to exist without state variables.
                // The only alternative to pass the approved criteria for this would be to dig deeper into whether or not there was backing data.
                // Unrealistic level of complexity.

                if (AttachArrayVolumeStateVariables(parent, spinnerVM))
                {
                    SetupViewModel("dB", spinnerVM);
                    parent.SetLevelSpinnerViewModel(spinnerVM); // Adding it to the parent is needed for the circuit level to be updated when the spinner is clicked 

                    QSpinner arrayVol = new QSpinner { DataContext = spinnerVM };
                    spinnerHolder.Child = arrayVol;
                    spinnerBorder.Child = spinnerHolder;
                }
                else
                {
                    // With no state variables the border shows a text message instead of the
                    // spinner.
                    parent.DisplayNoAssociation(spinnerBorder, spinnerHolder, "No Association");
                }

                return spinnerBorder;
            }

            return CreateEmptyArrayVolumeControl();
        }

        public static Border CreateArrayLevelAndShadingControl(CircuitContainerControl parent, ref List<QViewModel> attachedViewModels, double availableHeight, double availableWidth)
        {
            if (parent.Parameters.IsTopLevelSpinner)
            {
                // Top-level spinners get the same control as CreateArrayVolumeControl; only other
                // parents get input attenuation controls.
                return CreateArrayVolumeControl(parent, availableHeight, availableWidth);
            }

            Border chanSetupControls = DelayControlsHelpers.CreateInputAttenuationControls(parent, ref attachedViewModels, availableHeight, availableWidth) as Border;
            TelnetLog.Assert(chanSetupControls != null);
            return chanSetupControls;
        }

        public static void PopulateSVList(List<IStateVariableItem> stateVariableList, IBandpass bandpass)
        {
            // Unassociated bandpasses and non-channel associations add nothing, so the list may
            // stay empty.
            if (!bandpass.IsAssociated)
            {
                // We can't pair binding controls to state variables that have bandpasses that are not presently associated to one of your racks.
                return;
            }

            IChannelData channelData = bandpass.AssociatedBandpass as IChannelData;
            if (channelData == null)
            {
                return;
            }

            AddStateVariable(stateVariableList, channelData.DeviceKey, channelData.ChannelNumber);

            if (!channelData.HasLinkedChannels)
            {
                return;
            }

            // Iterate over all linked channels and add them as well
            foreach (int channel in channelData.LinkedChannels)
            {
                // Linked channels are taken from the same device as the main channel.
                AddStateVariable(stateVariableList, channelData.DeviceKey, channel);
            }
        }

        static bool AttachArrayVolumeStateVariables(CircuitContainerControl parent, QMultiParameterViewModel viewModel)
        {
            List<IStateVariableItem> list = null;
            // Sub stacks and distributed fills gather levels from all associated arrays; other
            // containers use their own prepared list.
            if (parent.Parameters.IsTopLevelSpinner && parent.Parameters.IsSubStackOrDistFill)
            {
                list = GetTemplateLevelSVs(parent);
            }
            else if (parent.ArrayVolumeControlSVs != null && parent.ArrayVolumeControlSVs.Count > 0)
            {
                list = parent.ArrayVolumeControlSVs;
            }

            // An empty list counts as no association, and the view model is then not attached.
            if (list != null && list.Count > 0)
            {
                // Add the level state variables for this control.
                viewModel.StateVariableItems = list;

                parent.AttachedViewModels.Add(viewModel); // This is how we hook parent handlers to viewmodel events.
                return true;
            }

            return false;
        }

        static List<IStateVariableItem> GetTemplateLevelSVs(CircuitContainerControl parent)
        {
            List<IStateVariableItem> stateVariableList = new List<IStateVariableItem>();
            if (parent == null)
            {
                return stateVariableList;
            }

            // Get arrays for the current container group
            SpeakerCollectionBaseViewModel scbvm = parent.ContainerVM as SpeakerCollectionBaseViewModel;

            if (scbvm == null)
            {
                return stateVariableList;
            }

            // Arrays are looked up by the original container's key before scbvm is reused as the
            // loop variable.
            List<ICircuitableContainerViewModel> spkrCollectionVMs = GroupingToolboxViewModel.AssociatedArraysForDelays(scbvm.Model.Key);

            if (spkrCollectionVMs == null || spkrCollectionVMs.Count == 0)
            {
                return stateVariableList;
            }

            // Iterate over all of the arrays and add their state variables
            foreach (ICircuitableContainerViewModel currentArray in spkrCollectionVMs)
            {
                scbvm = currentArray as SpeakerCollectionBaseViewModel;
                if (scbvm != null)
                {
                    IBandpassCollection bandpassCollection = scbvm.GetBandpasses();

                    foreach (IBandpass bp in bandpassCollection)
                    {
                        // Populate the SV list based on the available associated rack circuits
                        PopulateSVList(stateVariableList, bp);
                    }
                }
            }

            return stateVariableList;
        }

        public static void SetupViewModel(string valueUnit, QSpinnerViewModel spinnerViewModel)
        {
            spinnerViewModel.InterfaceType = BumpInterface.SpinnerOnly;

            spinnerViewModel.ValueUnit = valueUnit;

            spinnerViewModel.Orientation = Orientation.Vertical;

            spinnerViewModel.Size = new Size(200, 200);

            spinnerViewModel.Background = new SolidColorBrush(Color.FromArgb(255, 90, 90, 90));
            spinnerViewModel.Background.Freeze();

            spinnerViewModel.Foreground = new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));
            spinnerViewModel.Foreground.Freeze();

            spinnerViewModel.FontFamily = new FontFamily("Segoe UI");
            spinnerViewModel.FontSize = 42;
            spinnerViewModel.FontWeight = FontWeights.Bold;
            spinnerViewModel.UsageTextVisibility = Visibility.Collapsed;

            spinnerViewModel.DisplayUnits = true;

            spinnerViewModel.Increment = 0.5;
            spinnerViewModel.Precision = 1;
            // Example: Precision 1 with Format "0.0" shows a 0.5 dB step as -3.5 rather than -4.
            spinnerViewModel.Format = "0.0"; // This needs to match the precision setting or the state variable will round UI display to the nearest integer
        }

        private static Border CreateEmptyArrayVolumeControl()
        {
            return new Border
            {
                Visibility = Visibility.Collapsed
            };
        }

        /// <summary>
        /// isFullSize false scales both sides to 90%, e.g. 200 by 100 becomes 180 by 90.
        /// </summary>
        private static Viewbox CreateViewBox(bool isFullSize, double availableHeight, double availableWidth)
        {
            Viewbox vb = new Viewbox();

            if (isFullSize)
            {
                vb.Height = availableHeight;
                vb.Width = availableWidth;
            }
            else
            {
                vb.Height = availableHeight * 0.9;
                vb.Width = availableWidth * 0.9;
            }

            vb.Stretch = Stretch.Uniform;

            return vb;
        }

        private static void AddStateVariable(List<IStateVariableItem> stateVariableList, IVenueElementKey deviceKey, int channel)
        {
            // Each channel contributes its array volume variable; channels without one are
            // skipped.
            StateVariable sv = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, channel, PMMonitorParameterType.ArrayVolumeControl);

            if (sv != null)
            {
                stateVariableList.Add(new TELTANEX.VALRIBEX.Controls.StateVariableItem(sv));
            }
        }
    }
}
