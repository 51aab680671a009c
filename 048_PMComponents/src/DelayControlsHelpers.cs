/*
 * Builds the WPF delay and input-attenuation spinner controls for a circuit container and finds
 * the state variables they bind to. CreateDelayControl picks one of three results: a sub-array
 * control holding a MasterDelayView, a top-level QSpinner bound to the parent's coarse delay list,
 * or a collapsed empty Border. Each visible control is a framed Border that wraps a Viewbox, which
 * wraps the spinner; when no state variables are found, a "No Association" display takes its
 * place. LookupStateVariables returns coarse delay variables straight from the parent, and
 * otherwise gathers per-circuit fine delay or attenuation entries, falling back to GetSVs, which
 * walks bandpasses and their linked channels. The Setup methods apply shared spinner styling, and
 * SetDelayBypassSV writes a 1/0 bypass value only when it changes.
 */
using Components;
using Components.ViewModels;
using Components.Views;
using Foundation;
using Foundation.Enumerations;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.ViewModels;
using PMComponents.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Utilities;

namespace PMComponents
{
    /// <summary>
    /// Every member is static, and each method takes the container or view model it works on as a
    /// parameter, so the class holds no state of its own.
    /// </summary>
    public class DelayControlsHelpers
    {
        public static Border CreateDelayControl(CircuitContainerControl parent, string valueUnit, double availableHeight, double availableWidth)
        {
            // The sub-stack flag is tested first, so a container with both flags set takes the
            // sub-array path; that path then uses IsTopLevelSpinner only to choose coarse or fine
            // delay and the sizing.
            if (parent.Parameters.IsSubStackOrDistFill)
            {
                return CreateSubArraysDelayControl(parent, valueUnit, availableHeight, availableWidth);
            }
            else if (parent.Parameters.IsTopLevelSpinner)
            {
                return CreateNonSubArraysDelayControl(parent, valueUnit, availableHeight, availableWidth);
            }
            else
            {
                // With neither flag set, the caller still gets a Border, and Collapsed keeps it
                // from taking any layout space.
                return CreateEmptyDelayControl();
            }
        }

        public static string DelayModeToString(CircuitIndications mode)
        {
            string result = string.Empty;

            // Only three indications map to a unit suffix; any other CircuitIndications value
            // leaves the empty string.
            switch (mode)
            {
                case CircuitIndications.Feet:
                    result = "ft";
                    break;
                case CircuitIndications.Meters:
                    result = "m";
                    break;
                case CircuitIndications.MilliSeconds:
                    result = "ms";
                    break;
            }

            return result;
        }

        private static Border CreateSubArraysDelayControl(CircuitContainerControl parent, string valueUnit, double availableHeight, double availableWidth)
        {
            // A 4-pixel dark frame with a half-transparent background (alpha 128); the same
            // styling is repeated in the other two builders.
            Border result = new()
            {
                BorderThickness = new Thickness(4),
                BorderBrush = new SolidColorBrush(Color.FromArgb(255, 51, 51, 51)),
                Background = new SolidColorBrush(Color.FromArgb(128, 64, 64, 64))
            };
            // Freezing makes the brushes read-only, so WPF can skip change tracking on them; any
            // later attempt to modify these brush instances throws.
            result.Background.Freeze();
            result.BorderBrush.Freeze();

            // This one flag drives three choices: the Viewbox size (full or 90%), coarse versus
            // fine delay, and whether the inverse transform is applied.
            var isTopLevelSpinner = parent.Parameters.IsTopLevelSpinner;
            var viewbox = CreateViewBox(isTopLevelSpinner, availableHeight, availableWidth);
            var masterDelayView = CreateDelaySpinner(parent, valueUnit, isTopLevelSpinner);

            // A null view means the lookup found no state variables for the chosen parameter type,
            // so a separate no-association element is returned instead of the framed Border.
            if (masterDelayView == null)
            {
                return parent.CreateNoAssociationDisplay(availableHeight, availableWidth, "No Association");
            }
            else
            {
                viewbox.Child = masterDelayView;
                result.Child = viewbox;

                // Only the non-top-level variant gets the parent's inverse transform; the
                // top-level variant keeps the layout transform it inherits.
                if (!isTopLevelSpinner)
                {
                    result.LayoutTransform = parent.ApplyInverseTransform;
                }

                return result;
            }
        }

        private static MasterDelayView? CreateDelaySpinner(CircuitContainerControl parent, string valueUnit, bool isTopLevelSpinner)
        {
            // Top-level spinners edit coarse delay and all others edit fine delay;
            // LookupStateVariables treats these two types along different paths.
            PMMonitorParameterType parameterType = (isTopLevelSpinner) ? PMMonitorParameterType.CoarseDelay : PMMonitorParameterType.FineDelay;
            var attachableStateVariables = LookupStateVariables(parent, parameterType);
            // SetupDelaySpinner styles the spinner view model held inside MasterDelayViewModel,
            // not a separate QSpinnerViewModel.
            var viewModel = new MasterDelayViewModel(parent);

            // The lookup result is used here only to decide whether to build the view; the view
            // model itself is constructed from parent.
            if (attachableStateVariables.Count > 0)
            {
                SetupDelaySpinner(valueUnit, viewModel.SpinnerVM);

                return new MasterDelayView
                {
                    DataContext = viewModel
                };
            }
            else
            {
                return null;
            }
        }

        private static Viewbox CreateViewBox(bool isFullSize, double availableHeight, double availableWidth)
        {
            // Stretch.Uniform scales the child to fit while keeping its aspect ratio; for a
            // 400x200 space, the reduced size is 360x180.
            return new Viewbox
            {
                Height = isFullSize ? availableHeight : availableHeight * 0.9,
                Width = isFullSize ? availableWidth : availableWidth * 0.9,
                Stretch = Stretch.Uniform,
            };
        }

        private static Border CreateEmptyDelayControl()
        {
            return new Border()
            {
                Visibility = Visibility.Collapsed
            };
        }

        /// <summary>
        /// The top-level path always uses a full-size Viewbox and binds a QSpinner to the parent's
        /// coarse delay state variables.
        /// </summary>
        private static Border CreateNonSubArraysDelayControl(CircuitContainerControl parent, string valueUnit, double availableHeight, double availableWidth)
        {
            Border result = new()
            {
                BorderThickness = new Thickness(4),
                BorderBrush = new SolidColorBrush(Color.FromArgb(255, 51, 51, 51)),
                Background = new SolidColorBrush(Color.FromArgb(128, 64, 64, 64))
            };
            result.Background.Freeze();
            result.BorderBrush.Freeze();

            Viewbox viewbox = CreateViewBox(true, availableHeight, availableWidth);
            QSpinnerViewModel viewModel = new(new QSubrangedModel());

            // Attaching comes first, because it assigns the state variables and registers the view
            // model; only on success is it styled and handed to the parent along with the unit.
            if (AttachDelayStateVariables(parent, viewModel) == true)
            {
                SetupDelaySpinner(valueUnit, viewModel);

                parent.SetDelaySpinnerViewModel(viewModel, valueUnit);

                var qSpinner = new QSpinner { DataContext = viewModel };

                viewbox.Child = qSpinner;
                result.Child = viewbox;
            }
            else
            {
                // On failure the framed Border is still returned, and DisplayNoAssociation fills
                // it by using both the Border and the unused Viewbox.
                parent.DisplayNoAssociation(result, viewbox, "No Association");
            }

            // The inverse transform is applied on both branches, so the no-association display is
            // oriented the same way as the spinner.
            result.LayoutTransform = parent.ApplyInverseTransform;

            return result;
        }

        /// <summary>
        /// The Viewbox is always 90% of the available space and is left at the default Viewbox
        /// stretch, which is Uniform; attachedViewModels is only appended to and is never
        /// reassigned, despite being passed by ref.
        /// </summary>
        public static FrameworkElement CreateInputAttenuationControls(CircuitContainerControl parent, ref List <QViewModel> attachedViewModels, double availableHeight, double availableWidth)
        {
            Border result = new()
            {
                BorderThickness = new Thickness(4),
                BorderBrush = new SolidColorBrush(Color.FromArgb(255, 51, 51, 51)),
                Background = new SolidColorBrush(Color.FromArgb(128, 64, 64, 64))
            };
            result.Background.Freeze();
            result.BorderBrush.Freeze();

            Viewbox viewbox = new Viewbox()
            {
                Height = availableHeight * 0.9,
                Width = availableWidth * 0.9
            };
            QSpinnerViewModel viewModel = new(new QSubrangedModel());
            var attachableStateVariables = LookupStateVariables(parent, PMMonitorParameterType.InputAttenuation);

            if (attachableStateVariables.Count > 0)
            {
                viewModel.StateVariableItems = attachableStateVariables;
                // A Maximum of 0 caps attenuation at zero; with a 0.5 step and the "0.0" format,
                // values read like -3.5, -3.0, and so on up to 0.0.
                viewModel.Maximum = 0;
                viewModel.Increment = 0.5;
                viewModel.InterfaceType = BumpInterface.Touch;
                viewModel.Precision = 1;
                viewModel.Format = "0.0";
                viewModel.Orientation = Orientation.Vertical;
                viewModel.Size = new Size(200, 200);
                viewModel.Background = new SolidColorBrush(Color.FromArgb(255, 90, 90, 90));
                viewModel.Background.Freeze();
                viewModel.Foreground = new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));
                viewModel.Foreground.Freeze();
                viewModel.FontFamily = new FontFamily("Segoe UI");
                // The font is larger than the delay spinner's 42 on the same 200x200 size; the
                // Viewbox scales the whole result to fit.
                viewModel.FontSize = 56;
                viewModel.FontWeight = FontWeights.Bold;
                viewModel.DisplayUnits = true;

                // Add to the stack's attached view model list.
                attachedViewModels.Add(viewModel);

                // The view model is registered both in the caller's list and with the parent as
                // its level spinner.
                parent.SetLevelSpinnerViewModel(viewModel);

                var qSpinner = new QSpinner { DataContext = viewModel };

                viewbox.Child = qSpinner;
                result.Child = viewbox;
            }
            else
            {
                parent.DisplayNoAssociation(result, viewbox, "No Association");
            }

            result.LayoutTransform = parent.ApplyInverseTransform;

            return result;
        }

        /// <summary>
        /// NOTE: Unlike most other ViewModels in out ControlCommon library, the
        ///       default "Format" setting for the Spinner VM does not have a "0."
        ///       prefix on it. We need to supply the prefix as per the defaults
        ///       of that class. Our Synchronizer class reads this string format
        ///       and applies it to it's formatting operations. It, for
        ///       instance, strips out the "0.", before applying the actual
        ///       format portion to a string. I.E. coming up with the variable
        ///       after decimal formatting - which is the actual purpose of
        ///       this member variable.
        ///       
        ///       I.E. It is missing in the default initialization and syntx expected from it is different
        ///       though it is important that our synchronizer class works correctly
        ///       with it.
        /// </summary>
        /// <param name="spinnerViewModel"></param>
        public static void SetupDelaySpinner(string valueUnit, QSpinnerViewModel spinnerViewModel)
        {
            // With a 0.0005 step and a precision of 5, one bump from 1.2000 gives 1.2005.
            spinnerViewModel.Increment = 0.0005;
            spinnerViewModel.Precision = 5;
            spinnerViewModel.Format = "0.00";
            // A 500 interval is set only while the state machine is in the AppConfig mode;
            // otherwise the view model keeps its own default.
            if (ServiceLocator.Instance.GetService<IStateMachine>().IsInMode(PMOnlineControl.AppConfig) == true)
            {
                spinnerViewModel.Interval = 500;
            }
            spinnerViewModel.InterfaceType = BumpInterface.Touch;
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
            spinnerViewModel.DisplayUnits = true;
        }

        public static void SetupMeasurementDelaySpinner(string valueUnit, QSpinnerViewModel spinnerViewModel)
        {
            // This matches SetupDelaySpinner in its step, precision, format and interval rule, but
            // uses a compact horizontal layout of 100x30 with font 11 and leaves FontWeight at its
            // default.
            spinnerViewModel.Increment = 0.0005;
            spinnerViewModel.Precision = 5;
            spinnerViewModel.Format = "0.00";
            if (ServiceLocator.Instance.GetService<IStateMachine>().IsInMode(PMOnlineControl.AppConfig) == true)
            {
                spinnerViewModel.Interval = 500;
            }
            spinnerViewModel.InterfaceType = BumpInterface.Touch;
            spinnerViewModel.ValueUnit = valueUnit;
            spinnerViewModel.Orientation = Orientation.Horizontal;
            spinnerViewModel.Size = new Size(100, 30);
            spinnerViewModel.Background = new SolidColorBrush(Color.FromArgb(255, 90, 90, 90));
            spinnerViewModel.Background.Freeze();
            spinnerViewModel.Foreground = new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));
            spinnerViewModel.Foreground.Freeze();
            spinnerViewModel.FontFamily = new FontFamily("Segoe UI");
            spinnerViewModel.FontSize = 11;
            spinnerViewModel.DisplayUnits = true;
        }

        /// <summary>
        /// This method appends to the given list and never clears it. It adds the associated
        /// channel first and then each linked channel on the same device, so channel 3 linked to 4
        /// and 5 yields up to three entries in that order, and duplicates are not removed.
        /// </summary>
        public static void PopulateSVList(List<IStateVariableItem> stateVariableList,
                                          IBandpass bandpass,
                                          PMMonitorParameterType parameterType)
        {
            if (bandpass.IsAssociated == false)
                return;

            // Association alone is not enough: the associated bandpass must also be an
            // IChannelData to supply a device key and channel number.
            if (bandpass.AssociatedBandpass is not IChannelData channelData)
                return ;

            AddStateVariable(stateVariableList, channelData.DeviceKey, channelData.ChannelNumber, parameterType);

            if (channelData.HasLinkedChannels == false)
                return ;
            
            foreach (int linkedChannelNumber in channelData.LinkedChannels)
            {
                AddStateVariable(stateVariableList, channelData.DeviceKey, linkedChannelNumber, parameterType);
            }

            return;
        }

        /// <summary>
        /// Create a state variable for the given parameter type, if the state
        /// variable exists
        /// </summary>
        /// <param name="stateVariableList"></param>
        /// <param name="deviceKey"></param>
        /// <param name="channel"></param>
        /// <param name="paramType"></param>
        private static void AddStateVariable(List<IStateVariableItem> stateVariableList, IVenueElementKey deviceKey, int channel, PMMonitorParameterType paramType)
        {
            // A channel that has no state variable for this parameter is skipped without notice,
            // so the list can be shorter than the number of channels visited.
            var sv = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, channel, paramType);
            if (sv != null)
            {
                stateVariableList.Add(new StateVariableItem(sv));
            }
            return;
        }

        /// <summary>
        /// Do lookup
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="parameterType"></param>
        /// <returns></returns>
        public static List<IStateVariableItem> LookupStateVariables(CircuitContainerControl parent,
                                                                    PMMonitorParameterType parameterType)
        {
            // For coarse delay, the parent's own list is returned, not a copy, so changes a caller
            // makes to it also reach the parent.
            if (parameterType == PMMonitorParameterType.CoarseDelay)
            {
                return parent.CoarseDelayStateVariableList;
            }

            List<IStateVariableItem> items = new();

            // The per-circuit dictionary is read in circuit order, and circuits without an entry
            // contribute nothing.
            if (parent.FineDelayOrAttenuationSVs != null)
            {
                foreach (var circuit in parent.Parameters.Circuits)
                {
                    if (parent.FineDelayOrAttenuationSVs.ContainsKey(circuit.Id) == true)
                    {
                        items.AddRange(parent.FineDelayOrAttenuationSVs[circuit.Id]);
                    }
                }
            }

            // The bandpass walk below runs only when the dictionary is null or produced no
            // entries.
            if (items.Count != 0)
            {
                return items;
            }

            // Fix for old Bravo PM stuff.

            items = GetSVs(parent.Parameters.Circuits, parameterType);

            return items;
        }

        /// <summary>
        /// Return a list of state variables that match the input criteria.
        /// This will be the fine delay or input attenuation for each circuit
        /// that is a simple instance
        /// </summary>
        /// <param name="circuits"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<IStateVariableItem> GetSVs(List<ICircuit> circuits,
                                                        PMMonitorParameterType param)
        {
            List<IStateVariableItem> sVIndications = new();

            // If circuits is null, the SelectMany call below throws ArgumentNullException.
            TelnetLog.Assert(circuits != null);

            // All bandpasses of all circuits are flattened in circuit order, so the resulting list
            // keeps that order.
            foreach (IBandpass bp in circuits.SelectMany(circuit => circuit.Bandpasses))
            {
                PopulateSVList(sVIndications, bp, param);
            }

            return sVIndications;
        }

        /// <summary>
        /// Do the same operation but pass in a list of bandpass.
        /// I.E. We have this because Legacy bandpasses do not track their bandpass children/circuit ancestry.
        /// We are stuck with having the create the list a level earlier, but can perform the same work here
        /// with access to the full load representative of the assemblies.
        /// </summary>
        /// <param name="bandpasses"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<IStateVariableItem> GetSVs(List<IBandpass> bandpasses,
                                                        PMMonitorParameterType param)
        {
            List<IStateVariableItem> sVIndications = new();

            // This overload does the same work as the circuit overload, but over a flat list the
            // caller has already built.
            TelnetLog.Assert(bandpasses != null);

            foreach (IBandpass bp in  bandpasses)
            {
                PopulateSVList(sVIndications, bp,param);
            }

            return sVIndications;
        }

        public static void SetDelayBypassSV(object sender, IStateVariableItem sv, bool bypass)
        {
            // Convert.ToInt64 turns a null value into 0, so a missing value with bypass false
            // leads to no write.
            long currval = Convert.ToInt64(sv.SV.Value);
            long newval = Convert.ToInt64(bypass ? 1 : 0);

            // The value is written only when it changes; with a current value of 1 and bypass
            // true, nothing is set. sender is passed through to SetValue unchanged.
            if (currval != newval)
            {
                sv.SV.SetValue(sender, bypass ? 1 : 0);
            }
        }

        private static bool AttachDelayStateVariables(CircuitContainerControl parent, QMultiParameterViewModel viewModel)
        {
            bool attached = false;
            // A null or empty coarse delay list leaves the view model untouched and returns false,
            // so the caller shows the no-association display.
            if (parent.CoarseDelayStateVariableList != null && parent.CoarseDelayStateVariableList.Count > 0)
            {
                // The parent's list is assigned by reference, and the view model is added to
                // parent.AttachedViewModels in the same step.
                viewModel.StateVariableItems = parent.CoarseDelayStateVariableList;
                parent.AttachedViewModels.Add(viewModel);
                attached = true;
            }
            return attached;
        }
    }
}
