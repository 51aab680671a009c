/*
 * A WPF control that places itself on a Canvas from a CircuitControlParameters object and fills
 * its Content with a view built for the current CircuitIndications value.
 * SetCircuitDisplayAndGenCircuitContent disposes the view models of the previous content, then a
 * switch hands off to a builder for meters, bandpass buttons, test modes, amplifier status tiles,
 * delay, level, input source or tuning controls. Most builders make one tile per bandpass and
 * attach state variables found through each associated channel's device key and channel number.
 * They record the view models in _attachedViewModels for disposal and collect node addresses so
 * that visibility follows whether those nodes are online. Node and state-machine subscriptions are
 * made at construction, can be paused with Unsubscribe and restored with Subscribe, and are
 * released by a Dispose that runs only once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Components;
using Components.Converters;
using Components.ViewModels;
using DiscreteItem = Components.ViewModels.DiscreteItem;
using Components.Views;
using Foundation;
using Foundation.Enumerations;
using Foundation.Extensions;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Controls;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using PMComponents.Views;
using RalreRex.ViewModels;
using RalreRex.Views;
using Storage;
using Utilities;
using Utilities.Converters;
using EQGraphControl;

namespace PMComponents
{
	/// <summary>
	/// Receives mode-changed and mode-entering messages for the Show, Design, Run and Setup modes
	/// registered in SubscribeEvents, and acts as a simple selectable for bandpass selection.
	/// </summary>
	public class CircuitContainerControl : UserControl, IDisposable, INotifyPropertyChanged, ISimpleSelectable, IHandleModeChanged<IModeChangedMessage>, IHandleModeChanged<IModeEnteringMessage>
	{
		/// <summary>
		/// Created once in the constructor and re-initialized by the bandpass, test-mode and meter
		/// builders, which hand back this same instance as content. It is nulled in Dispose, which
		/// is why Subscribe and Unsubscribe use null-conditional calls.
		/// </summary>
		protected BandpassContainer BandpassContainer;
		/// <summary>
		/// Holds every view model created for the current content so they can be disposed together.
		/// It is passed by ref to the helper builders so they can add to it. It is emptied on a
		/// display change and in Dispose.
		/// </summary>
		private List<QViewModel> _attachedViewModels;
		/// <summary>
		/// Owns the meter map view model when meter-map mode is on. It is either supplied through
		/// CircuitDisplayMap or created lazily in CreateMapControlPanel, and it is disposed in
		/// Dispose.
		/// </summary>
		private CircuitDisplayArgs _circuitDisplayMap;
		/// <summary>
		/// Read once in the constructor. Together with _isGsoe it chooses the rotation direction of
		/// labels and the side on which meter scales are placed.
		/// </summary>
		private readonly HouseOrientation _associatedRackOrientation;
		private readonly bool _isGsoe;

		/// <summary>
		/// Raised at the start of Dispose, while the spinner view models are still set.
		/// </summary>
		public event VoidFunctionDelegate ClearDelaySpinner;

		private readonly IStateMachine _stateMachine;

		#region Constructor / Destructor

		/// <summary>
		/// Fallback size returned by the static font-size helpers when there are no bandpasses or
		/// the type is not matched.
		/// </summary>
		public const int DefaultFontSize = 72;
		/// <summary>
		/// Used as the border thickness around circuit content and as the horizontal margin of
		/// meter scales and of the bandpass overlay.
		/// </summary>
		public const double CircuitMargin = 12;
		public const double CircuitPadding = 4;

		/// <summary>
		/// Assigned to the Minimum of every meter and subranged view model built here.
		/// </summary>
		private const double MinimumMeterRange = -40;

		/// <summary>
		/// Shorthand constructor must have circuit information
		/// </summary>
		/// <param name="parameters"></param>
		/// <param name="vm"></param>
		public CircuitContainerControl(CircuitControlParameters parameters, ICircuitableContainerViewModel vm, IStateMachine stateMachine)
		{
			// Must be non-null, because SubscribeEvents at the end of the constructor calls it
			// without a check.
			_stateMachine = stateMachine;
			BandpassContainer = new BandpassContainer();

			// The default stays None when no view model or model is supplied. In that case
			// _isGsoe stays false and no rotation or side-specific scale placement is applied.
			_associatedRackOrientation = HouseOrientation.None;
			if (vm != null && vm.Model != null)
			{
				_associatedRackOrientation = vm.CircuitGridModel.AssociatedRackOrientation;
				_isGsoe = vm.CircuitGridModel.IsStackedOnEnd;
			}

			Parameters = parameters;

			_attachedViewModels = new List<QViewModel>();

			// Child elements without their own DataContext inherit this control. The bindings
			// below all name their Source explicitly.
			DataContext = this;

			// Width and Height follow Parameters through bindings, so a change raised by
			// Parameters resizes the control. These bindings do not rebuild the content.
			SetBinding(WidthProperty, new Binding("Width")
			{
				Source = Parameters
			});
			SetBinding(HeightProperty, new Binding("Height")
			{
				Source = Parameters
			});

			// Canvas.Left and Canvas.Top only take effect when the parent panel is a Canvas. They
			// follow the X and Y of Parameters.Location.
			SetBinding(Canvas.LeftProperty, new Binding("X")
			{
				Source = Parameters.Location
			});
			SetBinding(Canvas.TopProperty, new Binding("Y")
			{
				Source = Parameters.Location
			});

			// Content follows CircuitContent. Each builder path sets CircuitContent and then
			// raises PropertyChanged("CircuitContent"), which makes this binding pick up the new
			// element.
			SetBinding(ContentControl.ContentProperty, new Binding("CircuitContent")
			{
				Source = this
			});

			// No content is built in the constructor. The control stays empty until
			// CircuitDisplayMap is set or SetCircuitDisplayAndGenCircuitContent is called.
			ContainerVM = vm;

			SubscribeEvents();
		}

		/// <summary>
		/// Both node events route to one handler. C# event subscription adds a handler again on
		/// each call, so every call must be paired with UnsubscribeEvents to avoid duplicate
		/// notifications.
		/// </summary>
		private void SubscribeEvents()
		{
			// Subscribe to changes in Node online/offline status
			NodeCollectionManager.Instance.NodeOffline += Instance_NodeOnlineStatusChanged;
			NodeCollectionManager.Instance.NodeOnline += Instance_NodeOnlineStatusChanged;

			// Subscribe to PM state changes for PropChanged
			_stateMachine.Subscribe(this, PMDeviceMode.Show);
			_stateMachine.Subscribe(this, PMDeviceMode.Design);
			_stateMachine.Subscribe(this, PMDeviceMode.Run);
			_stateMachine.Subscribe(this, PMPreShowWorkflow.Setup);
		}

		/// <summary>
		/// Removing a delegate that was never added is a no-op in C#, so this can run even when the
		/// node handlers were never attached. The state machine is checked for null before use.
		/// </summary>
		private void UnsubscribeEvents()
		{
			// Unsubscribe to changes in Node online/offline status
			NodeCollectionManager.Instance.NodeOffline -= Instance_NodeOnlineStatusChanged;
			NodeCollectionManager.Instance.NodeOnline -= Instance_NodeOnlineStatusChanged;

			// Unsubscribe to PM state changes
			if (_stateMachine != null)
			{
				_stateMachine.Unsubscribe(this, PMDeviceMode.Show);
				_stateMachine.Unsubscribe(this, PMDeviceMode.Design);
				_stateMachine.Unsubscribe(this, PMDeviceMode.Run);
				_stateMachine.Unsubscribe(this, PMPreShowWorkflow.Setup);
			}
		}

		/// <summary>
		/// Handles resubscription from events that have been unsubscribed
		/// Does not force an event update
		/// </summary>
		public void Subscribe()
		{
			// The constructor has already subscribed, so call this only after Unsubscribe.
			// Otherwise the node and mode handlers are attached twice.
			SubscribeEvents();

			BandpassContainer?.Subscribe();
		}

		public void Unsubscribe()
		{
			UnsubscribeEvents();

			BandpassContainer?.Unsubscribe();
		}
		
		/// <summary>
		/// Makes Dispose run its body once. Later calls return at once.
		/// </summary>
		private bool isDisposed = false;
		/// <summary>
		/// Order of release: raise the spinner-clear event, dispose the display map and the
		/// bandpass container, dispose the content if it is disposable, then the attached view
		/// models. After that it unhooks state-variable and spinner handlers, drops the node and
		/// mode subscriptions, and finally disposes Parameters.
		/// </summary>
		public void Dispose()
		{
			if (isDisposed)
			{
				return;
			}
			
			// Raised first so that listeners can still reach the delay spinner before
			// _delaySpinnerViewModel is unhooked and nulled further down.
			if (ClearDelaySpinner != null)
			{
				ClearDelaySpinner();
			}

			if (_circuitDisplayMap != null)
			{
				_circuitDisplayMap.Dispose();
				_circuitDisplayMap = null;
			}
			
			if (BandpassContainer != null)
			{
				BandpassContainer.Dispose();
				BandpassContainer = null;
			}
			
			if (CircuitContent is IDisposable)
			{
				(CircuitContent as IDisposable).Dispose();
			}
			
			if ((_attachedViewModels != null) &&
				(_attachedViewModels.Count > 0))
			{
				// Each attached view model is disposed before the list is cleared, so no reference
				// to a disposed view model stays in the list.
				_attachedViewModels.ForEach(vm =>
				{
					vm.Dispose();
				});
				_attachedViewModels.Clear();
			}
			
			if ((_InputSourceSVs != null) &&
				(_InputSourceSVs.Count > 0))
			{
				foreach (var sv in _InputSourceSVs)
				{
					sv.SvChanged -= Key_SvChanged;
				}
			}

			if (_aesTrimsSpinnerViewModel != null)
			{
				_aesTrimsSpinnerViewModel.PropertyChanged -= OnAESTrimsSpinnerValueChanged;
				_aesTrimsSpinnerViewModel = null;
			}

			if (_levelSpinnerViewModel != null)
			{
				_levelSpinnerViewModel.PropertyChanged -= OnLevelSpinnerValueChanged;
				_levelSpinnerViewModel = null;
			}

			if (_delaySpinnerViewModel != null)
			{
				_delaySpinnerViewModel.PropertyChanged -= OnDelaySpinnerValueChanged;
				_delaySpinnerViewModel = null;
			}

			UnsubscribeEvents();

			// The control disposes the parameters object it was given, so callers should not use
			// that object after this control is disposed.
			Parameters.Dispose();

			isDisposed = true;
		}

		/// <summary>
		/// The node argument is ignored. Raising the change makes the Visibility binding from
		/// CreateControlVisibilityBinding re-read ContainedRunShowNodesOffline, which checks every
		/// stored address again.
		/// </summary>
		private void Instance_NodeOnlineStatusChanged(IDetectedNode node)
		{
			OnPropertyChanged("ContainedRunShowNodesOffline");
		}

		#endregion

		#region Properties

		public CircuitControlParameters Parameters { get; protected set; }

		public System.Windows.FrameworkElement CircuitContent { get; protected set; }

		public ICircuitableContainerViewModel ContainerVM { get; set; }

		public bool IsUsingViewbox { get; private set; }

		public CircuitIndications CircuitDisplay { get; set; }

		/// <summary>
		/// For a speaker array it returns the inverse of its stacked-on-end transform. The as-cast
		/// gives null if that inverse is not a MatrixTransform. Every other container gets the
		/// identity transform.
		/// </summary>
		public Transform ApplyInverseTransform
		{
			get
			{
				if (ContainerVM is PMSpeakerArrayViewModel)
				{
					return ((ContainerVM as PMSpeakerArrayViewModel).StackedOnEndTransform.Inverse as MatrixTransform);
				}

				return Transform.Identity;
			}
		}

		/// <summary>
		/// Setting a value adopts its indication and meter map and builds meter content from that
		/// map. The value must be non-null, and its indication is expected to be MeterLevel, as
		/// asserted in GenerateCircuitContent.
		/// </summary>
		public CircuitDisplayArgs CircuitDisplayMap
		{
			get { return _circuitDisplayMap; }
			set
			{
				_circuitDisplayMap = value;
				CircuitDisplay = _circuitDisplayMap.Indications;
				GenerateCircuitContent(_circuitDisplayMap.MeterMap);
			}
		}

		/// <summary>
		/// Exposes the same list instance rather than a copy, so helpers that add to it register
		/// view models for disposal with this control.
		/// </summary>
		public List<QViewModel> AttachedViewModels => _attachedViewModels;

		public List<IStateVariableItem> CoarseDelayStateVariableList { get; set; }

		public List<IStateVariableItem> ArrayVolumeControlSVs { get; set; }

		/// <summary>
		/// Set from outside before the AESTrims display is built. CreateAESTrimsControl reads Count
		/// on it without a null check.
		/// </summary>
		public List<IStateVariableItem> AESTrimsControlSVs { get; set; }

		private List<ushort> ContainedRunShowNodeAddresses { get; set; }
		/// <summary>
		/// Returns true only when an address list has been set and none of its nodes resolves to an
		/// online node. Addresses with no node count as offline, and an empty list gives true.
		/// Example: addresses {5, 7} with node 5 offline and node 7 online returns false on
		/// reaching node 7. With no list it returns false.
		/// </summary>
		public bool ContainedRunShowNodesOffline
		{
			get
			{
				if (ContainedRunShowNodeAddresses != null)
				{
					foreach (var address in ContainedRunShowNodeAddresses)
					{
						var node = NodeCollectionManager.Instance.GetNodeByAddress(address);
						if ((node != null) && node.Online)
						{
							return false;
						}
					}
					return true;
				}

				return false;
			}
		}

		public Dictionary<int, List<IStateVariableItem>> FineDelayOrAttenuationSVs { get; set; }

		public int SurfaceScale => 1;

		#region ISelectable implementation (partially)

		/// <summary>
		/// Reports the origin in local coordinates. The real position comes from the Canvas.Left
		/// and Canvas.Top bindings.
		/// </summary>
		public Point Location => new Point(0, 0);

		public Size Size => new Size(Width, Height);

		#endregion

		#endregion

		#region Methods

		/// <summary>
		/// Run mode shows the control. The global summary display instead rebinds Visibility to
		/// node online state when addresses are known. Show and Design collapse it, and any other
		/// mode leaves Visibility unchanged.
		/// </summary>
		public void UpdateVisibility()
		{
			if (_stateMachine != null)
			{

				if (_stateMachine.IsInMode(PMDeviceMode.Run))
				{
					if ((CircuitDisplay == CircuitIndications.AmpGlobalSummaryAndThermal) && (ContainedRunShowNodeAddresses != null))
					{
						CreateControlVisibilityBinding(ContainedRunShowNodeAddresses);
					}
					else
					{
						// Assigning a local value replaces a one-way Visibility binding set
						// earlier by CreateControlVisibilityBinding. Online tracking is only
						// restored when a builder or the branch above binds again.
						Visibility = Visibility.Visible;
					}
				}
				else if (_stateMachine.IsInMode(PMDeviceMode.Show) || _stateMachine.IsInMode(PMDeviceMode.Design))
				{
					Visibility = Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// Only reached from the CircuitDisplayMap setter. It builds meter controls from the
		/// supplied map instead of creating a new one.
		/// </summary>
		private void GenerateCircuitContent(QMeterMapViewModel meterMap)
		{
			TelnetLog.Assert(CircuitDisplay == CircuitIndications.MeterLevel);

			int numberOfControls = Parameters.NumberOfBandpasses;
			CircuitContent = CreateMeterControls(numberOfControls, meterMap);
			OnPropertyChanged("CircuitContent");
		}

		/// <summary>
		/// The previous view models are disposed and dropped before the switch, because every
		/// builder adds fresh ones to the same list.
		/// </summary>
		public void SetCircuitDisplayAndGenCircuitContent(CircuitIndications indication)
		{
			CircuitDisplay = indication;
			_attachedViewModels.ForEach(vm => vm.Dispose());
			_attachedViewModels.Clear();
			GenerateCircuitContent(_associatedRackOrientation);
		}

		/// <summary>
		/// Raises a change for Location only. Width, Height and the Canvas position already follow
		/// Parameters through bindings.
		/// </summary>
		public void ResizeUpdate()
		{
			// Refresh to update, expects that other properties have already been updated
			OnPropertyChanged("Location");
		}

		/// <summary>
		/// Chooses a builder from CircuitDisplay. Amplifier status displays get 24 less width, and
		/// the meter builder subtracts the same 24 itself. Example: Parameters.Width 400 with
		/// AmpThermal and 4 bandpasses gives width 376, and each tile is 376 / 4 - 8 = 86 wide.
		/// </summary>
		private void GenerateCircuitContent(HouseOrientation associatedRackOrientation)
		{
			int numberOfControls = Parameters.NumberOfBandpasses;
			var height = Parameters.Height;
			var width = Parameters.Width;

			switch (CircuitDisplay)
			{
				case CircuitIndications.MeterLevel:
				case CircuitIndications.MeterLevelGmax:
					CircuitContent = CreateMeterControls(numberOfControls, null);
					break;
				case CircuitIndications.Bandpass:
					{
						CircuitContent = CreateBandpassControls(numberOfControls, height, width);
						break;
					}
				case CircuitIndications.TestMode:
				case CircuitIndications.PinkNoise:
					{
						CircuitContent = CreateTestModeControls(numberOfControls, height, width);
						break;
					}
				case CircuitIndications.NonMutingTestMode:
					{
						CircuitContent = CreateNonMutingSubModeControls(numberOfControls, height, width);
						break;
					}
				case CircuitIndications.ChannelInputSource:
				{
					CircuitContent = CreateInputSourceSelectors(height, width, associatedRackOrientation, false);
					break;
				}
				case CircuitIndications.ArrayInputSource:
				{
					CircuitContent = CreateInputSourceSelectors(height, width, associatedRackOrientation, true);
					break;
				}
				case CircuitIndications.DelayMS:
					{
						CircuitContent = CreateDelayControl("ms", height, width);
						break;
					}
				case CircuitIndications.DelayFT:
					{
						CircuitContent = CreateDelayControl("ft", height, width);
						break;
					}
				case CircuitIndications.DelayMeters:
					{
						CircuitContent = CreateDelayControl("m", height, width);
						break;
					}
				case CircuitIndications.AmpMode:
					{
						// Each amplifier builder, from AmpMode to AmpMute, narrows the width by 24
						// before dividing it among tiles.
						width -= 24;
						CircuitContent = CreateModeControls(numberOfControls, height, width);
						break;
					}
				case CircuitIndications.AmpThermal:
				case CircuitIndications.AmpThermalSummary:
				case CircuitIndications.AmpAC:
				case CircuitIndications.AmpACSummary:
					{
						width -= 24;
						CircuitContent = CreateThermalOrAcControls(numberOfControls, height, width);
						break;
					}
				case CircuitIndications.AmpGlobalSummaryAndThermal:
					{
						width -= 24;
						CircuitContent = CreateAmpGlobalThermalControl(numberOfControls, height, width);
						break;
					}
				case CircuitIndications.AmpHealth:
					{
						width -= 24;
						CircuitContent = CreateSystemHealthControls(numberOfControls, height, width);
						break;
					}
				case CircuitIndications.InputAttenuation:
					{
						CircuitContent = CreateInputAttenuationControls(height, width);
						break;
					}
				case CircuitIndications.SpeakerTuning:
					{
						CircuitContent = CreateSpeakerTuningControls(height, width);
						break;
					}
				case CircuitIndications.ArrayLevel:
					{
						CircuitContent = CreateArrayVolumeControl(height, width);
						break;
					}
				case CircuitIndications.ArrayLevelAndShading:
					{
						CircuitContent = CreateArrayLevelAndShadingControl(height, width);
						break;
					}
				case CircuitIndications.AmpInputPriority:
					{
						width -= 24;
						CircuitContent = CreatePriorityInputStatusControls(numberOfControls, height, width);
						break;
					}
				case CircuitIndications.AmpMute:
				{
					width -= 24;
						CircuitContent = CreateModeControls(numberOfControls, height, width);
						break;
					}
				case CircuitIndications.AESTrims:
					{
						CircuitContent = CreateAESTrimsControl(numberOfControls, height, width);
						break;
					}
				// Indications without a builder leave the control empty by setting CircuitContent
				// to null.
				default:
					{
						CircuitContent = null;
						break;
					}
			}

			// Raised once after the switch so the Content binding swaps in whichever element was
			// built.
			OnPropertyChanged("CircuitContent");
		}

		/// <summary>
		/// Stores the addresses for ContainedRunShowNodesOffline and binds Visibility to that
		/// property through an inverse bool-to-visibility converter. Node online and offline events
		/// then re-raise the property, so Visibility tracks node state without a rebuild.
		/// </summary>
		void CreateControlVisibilityBinding(List<ushort> relevantNodeAddresses)
		{
			ContainedRunShowNodeAddresses = relevantNodeAddresses;
			var bind = new Binding()
			{
				Path = new PropertyPath("ContainedRunShowNodesOffline"),
				Source = this,
				Converter = new InverseBoolToVisibilityConverter()
			};

			SetBinding(VisibilityProperty, bind);
		}

		/// <summary>
		/// Builds one health tile per bandpass. Each tile has a logic region over the node's
		/// offline, warning, fault and named-fault events, with a text overlay bound to
		/// DeviceState. A bandpass with no association, or whose device key finds no node, gets an
		/// empty tile. Tile size is (availableWidth / count) - 8 by availableHeight - 24.
		/// </summary>
		FrameworkElement CreateSystemHealthControls(int numberOfControls,
			double availableHeight,
			double availableWidth)
		{
			StackPanel panel = new StackPanel
			{
				Orientation = Orientation.Horizontal
			};

			Border parent = new Border
			{
				BorderThickness = new Thickness(CircuitMargin),
				BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 128, 128, 128)),
				Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 64, 64, 64))
			};
			parent.BorderBrush.Freeze();
			parent.Background.Freeze();

			for (int i = 0; i < numberOfControls; ++i)
			{
				Border meterBorder = new Border
				{
					Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 21, 21, 21)),
					CornerRadius = new CornerRadius(8),
					Margin = new Thickness(4, 0, 4, 0),
					Width = (availableWidth / numberOfControls) - 8,
					Height = availableHeight - 24
				};
				meterBorder.Background.Freeze();

				// Create a grid to layout the digital colored thing with the text.
				Grid g = new Grid();
				// Only the first circuit is consulted, so Parameters.Circuits must hold at least
				// one circuit.
				var bandpass = Parameters.Circuits[0].GetBandpass(i);
				if (bandpass.IsAssociated)
				{
					var assoc = bandpass.AssociatedBandpass as IChannelData;
					if (assoc != null)
					{

						var node = NodeCollectionManager.Instance.GetNodeByKey(assoc.DeviceKey);

						// The logic string and event names come from DeviceStateLogic constants.
						// The node string is added only when the node resolved.
						DeviceStateLogic logic = new DeviceStateLogic
						{
							Logic = "one"
						};
						if (node != null)
						{
							logic.Nodes.Add(DeviceStateLogic.GetNodeString(node));
						}
						logic.NodeEventList.Add(DeviceStateLogic.OFFLINE_STR);
						logic.NodeEventList.Add(DeviceStateLogic.WARNING_STR);
						logic.NodeEventList.Add(DeviceStateLogic.FAULT_STR);

						// A device key that does not resolve to a node leaves this cell empty.
						Foundation.TelnetLog.Assert(node != null);
						if (node != null)
						{
							foreach (var nodeFault in node.Faults)
							{
								logic.NodeEventList.Add(nodeFault.Name);
							}

							// Registered so Dispose or a display change releases it. Its brushes
							// are frozen after assignment and cannot be changed later.
							QLogicViewModel viewModel = new QLogicViewModel(logic);
							_attachedViewModels.Add(viewModel);
							viewModel.OffColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 0, 255, 0));
							viewModel.OnColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 255, 70, 25));
							viewModel.Size = new Size(meterBorder.Width - 8, meterBorder.Height - 8);
							viewModel.StateLogic = logic;
							viewModel.OffColor.Freeze();
							viewModel.OnColor.Freeze();

							QLogicRegion region = new QLogicRegion()
							{
								DataContext = viewModel
							};

							TextBlock connectedStatus = new TextBlock()
							{
								Background = Brushes.Transparent,
								Foreground = Brushes.White,
								FontSize = 40,
								VerticalAlignment = VerticalAlignment.Center,
								HorizontalAlignment = HorizontalAlignment.Center,
								IsHitTestVisible = false
							};

							var binding = new Binding("DeviceState")
							{
								Source = viewModel
							};
							connectedStatus.SetBinding(TextBlock.TextProperty, binding);

							g.Children.Add(region);
							g.Children.Add(connectedStatus);
						}
					}
				}

				meterBorder.Child = g;
				panel.Children.Add(meterBorder);
			}

			parent.Child = panel;
			return parent;
		}

		/// <summary>
		/// AC displays build a subranged view model per tile, while thermal displays build a meter
		/// view model. Either way the tile shows only the numeric label from
		/// CreateLabelForThermalOrACControls. Node addresses of all attached state variables are
		/// gathered into a set that drives visibility.
		/// </summary>
		private FrameworkElement CreateThermalOrAcControls(int numberOfControls,
			double availableHeight,
			double availableWidth)
		{
			StackPanel panel = new StackPanel
			{
				Orientation = Orientation.Horizontal
			};

			var nodeAddresses = new HashSet<ushort>();

			for (int i = 0; i < numberOfControls; ++i)
			{
				Border meterBorder;

				if (CircuitDisplay == CircuitIndications.AmpACSummary ||
					CircuitDisplay == CircuitIndications.AmpAC)
				{
					var summaryViewModel = CreateSubrangeViewModelForAcCiruitContainerCtrl(numberOfControls, availableHeight, availableWidth, i, out meterBorder);
					var meterLabelSummary = CreateLabelForThermalOrACControls(summaryViewModel);
					// Stacked-on-end groups turn the label so it reads along the rack: -90 degrees
					// on a right rack and +90 otherwise. This happens only on the AC path.
					if (_isGsoe)
					{
						meterLabelSummary.LayoutTransform = _associatedRackOrientation == HouseOrientation.Right
							? new RotateTransform(-90f)
							: new RotateTransform(90.0f);
					}

					meterBorder.Child = meterLabelSummary;
					foreach (StateVariableItem item in summaryViewModel.StateVariableItems)
					{
						nodeAddresses.Add(item.NodeAddr);
					}
				}
				else
				{
					QMeterView meter;
					// The meter view returned through the out parameter is not placed in the tile.
					// The view model still gets its state variables inside the helper.
					var meterViewModel = CreateMeterViewModelForCircuitContainerCtrl(numberOfControls, availableHeight, availableWidth, i, out meterBorder, out meter);

					var meterLabel = CreateLabelForThermalOrACControls(meterViewModel);
					meterBorder.Child = meterLabel;
					foreach (StateVariableItem item in meterViewModel.StateVariableItems)
					{
						nodeAddresses.Add(item.NodeAddr);
					}
				}

				panel.Children.Add(meterBorder);
			}

			var border = CreateCircuitBorder();
			border.Child = panel;
			// The HashSet removes duplicates. Example: two channels on node address 12 give one
			// entry.
			CreateControlVisibilityBinding(new List<ushort>(nodeAddresses));
			return border;
		}

		/// <summary>
		/// The text binds to Position through PositionToStringConverter with a per-type format
		/// string. Thermal shows a Viewbox over a rectangle whose fill comes from
		/// PositionToThermalColorConverter, inside a dark grey rounded border. AC shows the Viewbox
		/// alone, capped at 268 wide.
		/// </summary>
		private FrameworkElement CreateLabelForThermalOrACControls(QSubrangedViewModel meterViewModel)
		{
			const int maximumVoltageLabelWidth = 268;
			bool isThermal = CircuitDisplay == CircuitIndications.AmpThermal ||
				CircuitDisplay == CircuitIndications.AmpThermalSummary;

			var meterLabel = new TextBlock()
			{
				Background = Brushes.Transparent,
				Foreground = Brushes.White,
				FontSize = 56,
				FontWeight = FontWeights.Bold,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center,
			};
			var textUI = new Binding("Position")
			{
				Source = meterViewModel
			};
			var converter = new PositionToStringConverter
			{
				ViewModel = meterViewModel
			};
			// Under the .NET custom format "{0:0}%", a value of 45.6 rounds to "46%".
			if (isThermal)
			{
				converter.StringFormat = "{0:0}%";
			}
			else
			{
				// .NET section syntax: a positive value such as 230 prints "230v", any negative
				// value prints "Error", and zero prints "0v".
				converter.StringFormat = "{0:#v;Error;0v}";
			}

			textUI.Converter = converter;
			meterLabel.SetBinding(TextBlock.TextProperty, textUI);

			var viewBox = new Viewbox
			{
				Child = meterLabel,
				MaxWidth = maximumVoltageLabelWidth
			};

			// The rectangle is added before the Viewbox in the Grid, so it draws behind the text.
			if (isThermal)
			{
				var shape = new Rectangle()
				{
					Stroke = Brushes.Black
				};
				var shapeFill = new Binding("Position")
				{
					Source = meterViewModel,
					Converter = new PositionToThermalColorConverter()
					{
						ViewModel = meterViewModel
					}
				};

				shape.SetBinding(Shape.FillProperty, shapeFill);

				var shapeAndViewBox = new Grid();
				shapeAndViewBox.Children.Add(shape);
				shapeAndViewBox.Children.Add(viewBox);

				var border = new Border()
				{
					Background = Brushes.DarkGray,
					CornerRadius = new CornerRadius(8),
					Child = shapeAndViewBox
				};
				return border;
			}
			else
			{
				return viewBox;
			}
		}

		/// <summary>
		/// One view model serves the whole control. The device key of the first associated bandpass
		/// chooses the node whose global temperature is shown. Every associated bandpass
		/// contributes its node address to the visibility set. With no match the view model gets a
		/// null state variable and an empty name.
		/// </summary>
		private FrameworkElement CreateAmpGlobalThermalControl(int numberOfControls, double availableHeight, double availableWidth)
		{
			var associatedNodeAddresses = new HashSet<ushort>();
			IVenueElementKey firstCircuitKey = null;

			foreach (var circuit in Parameters.Circuits)
			{
				foreach (var bandpass in circuit.Bandpasses)
				{
					if (bandpass.IsAssociated)
					{
						var channelData = bandpass as IChannelData;
						if (channelData != null)
						{
							if (firstCircuitKey == null)
							{
								firstCircuitKey = channelData.DeviceKey;
							}

							var nodeAddress = NodeCollectionManager.Instance.GetAddressFromKey(channelData.DeviceKey);
							// An address of 0 returned by the lookup is left out of the visibility
							// set.
							if (nodeAddress != 0)
							{
								associatedNodeAddresses.Add(nodeAddress);
							}
						}
					}
				}
			}

			// Only the first key found is used to read the temperature. Later devices only affect
			// visibility.
			var node = firstCircuitKey != null ? NodeCollectionManager.Instance.GetNodeByKey(firstCircuitKey) : null;

			var sv = node != null ? PMAmplifierSVTableBasic.GetMonitorParameter(node, PMMonitorParameterType.AmpGlobalTemperature) : null;
			var nodeName = node != null ? node.ToString() : string.Empty;

			var vm = new AmpGlobalThermalViewModel(sv, nodeName);
			_attachedViewModels.Add(vm);
			Grid content;
			// The layout is chosen once from Mode at build time. Later changes update the bound
			// text and colour but not which layout is shown.
			if (vm.Mode == AmpGlobalThermalDisplayMode.NoneWarning)
			{
				content = BuildAmpGlobalThermalMeterContent(vm, availableHeight, availableWidth);
			}
			else
			{
				content = BuildAmpGlobalThermalTextContent(vm, availableHeight, availableWidth);
			}

			Border circuitBorder = CreateCircuitBorder();
			circuitBorder.Child = content;
			CreateControlVisibilityBinding(new List<ushort>(associatedNodeAddresses));
			return circuitBorder;
		}

		/// <summary>
		/// A half-transparent black rectangle sits under a uniformly stretched Viewbox holding
		/// DisplayText. The grid height leaves 24 units free, matching the tile builders.
		/// </summary>
		private Grid BuildAmpGlobalThermalTextContent(AmpGlobalThermalViewModel viewModel, double availableHeight, double availableWidth)
		{
			var label = new TextBlock
			{
				Background = Brushes.Transparent,
				Foreground = Brushes.White,
				FontWeight = FontWeights.Bold,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center
			};
			label.SetBinding(TextBlock.TextProperty, new Binding("DisplayText")
			{
				Source = viewModel
			});

			var viewBox = new Viewbox
			{
				Child = label,
				Stretch = Stretch.Uniform,
				HorizontalAlignment = HorizontalAlignment.Stretch,
				VerticalAlignment = VerticalAlignment.Stretch
			};

			var overlay = new Rectangle
			{
				Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 0, 0, 0)),
				HorizontalAlignment = HorizontalAlignment.Stretch,
				VerticalAlignment = VerticalAlignment.Stretch
			};
			overlay.Fill.Freeze();

			return new Grid
			{
				Width = availableWidth,
				Height = availableHeight - 24,
				Children = { overlay, viewBox }
			};
		}

		/// <summary>
		/// A rounded tile holds a rectangle filled by the view model's DisplayColor with
		/// DisplayText over it. Its width is availableWidth - 8 to allow for the 4-unit side
		/// margins.
		/// </summary>
		private Grid BuildAmpGlobalThermalMeterContent(AmpGlobalThermalViewModel viewModel, double availableHeight, double availableWidth)
		{
			var innerBorder = new Border
			{
				Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 21, 21, 21)),
				CornerRadius = new CornerRadius(8),
				Margin = new Thickness(4, 0, 4, 0),
				Width = availableWidth - 8,
				Height = availableHeight - 24
			};
			innerBorder.Background.Freeze();

			var rect = new Rectangle
			{
				Stroke = Brushes.Black
			};
			var fillBrush = new SolidColorBrush();
			// SolidColorBrush is a Freezable, not a FrameworkElement, so it has no SetBinding
			// method and BindingOperations is used. The brush is left unfrozen so the binding can
			// update its colour.
			BindingOperations.SetBinding(fillBrush, SolidColorBrush.ColorProperty, new Binding("DisplayColor")
			{
				Source = viewModel,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			});
			rect.Fill = fillBrush;

			var text = new TextBlock
			{
				Background = Brushes.Transparent,
				Foreground = Brushes.White,
				FontSize = 42,
				FontWeight = FontWeights.Bold,
				Margin = new Thickness(4)
			};
			text.SetBinding(TextBlock.TextProperty, new Binding("DisplayText")
			{
				Source = viewModel
			});

			var viewBox = new Viewbox
			{
				Child = text
			};

			var overlay = new Grid();
			overlay.Children.Add(rect);
			overlay.Children.Add(viewBox);

			var outerBorder = new Border
			{
				Background = Brushes.DarkGray,
				CornerRadius = new CornerRadius(8),
				Child = overlay
			};

			innerBorder.Child = outerBorder;

			return new Grid
			{
				Width = availableWidth,
				Height = availableHeight - 24,
				Children = { innerBorder }
			};
		}

		/// <summary>
		/// Serves AmpMode and AmpMute. Each tile is a list view model over the channel's primary
		/// state variable, coloured by discrete value. AmpMode adds a text overlay driven by the
		/// secondary state variable. Node addresses come from the list view model's items only.
		/// </summary>
		private FrameworkElement CreateModeControls(int numberOfControls,
			double availableHeight,
			double availableWidth)
		{
			StackPanel panel = new StackPanel
			{
				Orientation = Orientation.Horizontal
			};

			Border parent = new Border
			{
				BorderThickness = new Thickness(CircuitMargin),
				BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 128, 128, 128)),
				Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 64, 64, 64))
			};
			parent.BorderBrush.Freeze();
			parent.Background.Freeze();

			HashSet<ushort> nodeAddresses = new HashSet<ushort>();

			for (int i = 0; i < numberOfControls; ++i)
			{
				Border meterBorder = new Border
				{
					Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 21, 21, 21)),
					CornerRadius = new CornerRadius(8),
					Margin = new Thickness(4, 0, 4, 0),
					Width = (availableWidth / numberOfControls) - 8,
					Height = availableHeight - 24
				};
				meterBorder.Background.Freeze();
				QListViewModel viewModel = new QListViewModel(new QMultiParameterModel());
				// Fills the primary state variables for this bandpass across all circuits and
				// registers the view model for disposal.
				AttachStateVariables(viewModel, i);

				viewModel.Size = new Size(meterBorder.Width - 8, meterBorder.Height - 8);

				PMQRegion baseRegion = new PMQRegion();

				switch (CircuitDisplay)
				{
					// Colours are applied only when a primary state variable resolved. Otherwise
					// the region keeps its default items.
					case CircuitIndications.AmpMute:
						{
							if ((viewModel.Primary != null) && (viewModel.Primary.SV != null))
							{
								var itemList = new List<DiscreteItem>()
								{
									new DiscreteItem(System.Windows.Media.Colors.Green, 1),       // MuteConditions.False
									new DiscreteItem(System.Windows.Media.Colors.Red, 0),         // MuteConditions.True
								};
								viewModel.UpdateItems(itemList);
							}
							baseRegion.DataContext = viewModel;

							meterBorder.Child = baseRegion;
							break;
						}
					case CircuitIndications.AmpMode:
						{
							if ((viewModel.Primary != null) && (viewModel.Primary.SV != null))
							{
								if ((viewModel.Primary != null) && (viewModel.Primary.SV != null))
								{
									// The item values are looked up from the state variable's unit
									// strings, so they match whatever values the device reports
									// for each mode name.
									var itemList = new List<DiscreteItem>()
								{
									new DiscreteItem(System.Windows.Media.Colors.Green, viewModel.Primary.SV.DeprecatedUnitStringToValue("Normal")),
									new DiscreteItem(System.Windows.Media.Colors.Goldenrod, viewModel.Primary.SV.DeprecatedUnitStringToValue("Low")),
									new DiscreteItem(System.Windows.Media.Colors.OrangeRed, viewModel.Primary.SV.DeprecatedUnitStringToValue("High"))
								};
									viewModel.UpdateItems(itemList);
								}
							}
							baseRegion.DataContext = viewModel;

							QTextViewModel primaryText = new QTextViewModel(new QMultiParameterModel())
							{
								Size = new Size(meterBorder.Width, meterBorder.Height),
								Background = Brushes.Transparent,
								Foreground = Brushes.White,
							};
							primaryText.OverrideAlert = true;
							primaryText.FontSize = 42;
							primaryText.FontWeight = FontWeights.Bold;
							QTextViewModel textModel = primaryText;

							textModel.Background.Freeze();
							textModel.Foreground.Freeze();
							// With the secondary flag set, AmpMode resolves to PriorityInputStatus
							// through GetSecondaryStateVariableForChannel.
							AttachStateVariables(textModel, i, true);

							PMQLabel textLabel = new PMQLabel
							{
								DataContext = textModel,
								HorizontalContentAlignment = HorizontalAlignment.Center,
								VerticalContentAlignment = VerticalAlignment.Center,
							};
							Viewbox viewBox = new Viewbox
							{
								Child = textLabel,
								VerticalAlignment = VerticalAlignment.Top,
								HorizontalAlignment = HorizontalAlignment.Center
							};
							Grid overlappingGrid = new Grid();
							overlappingGrid.Children.Add(baseRegion);
							overlappingGrid.Children.Add(viewBox);

							meterBorder.Child = overlappingGrid;
							break;
						}
				}

				panel.Children.Add(meterBorder);
				foreach (StateVariableItem item in viewModel.StateVariableItems)
				{
					nodeAddresses.Add(item.NodeAddr);
				}
			}

			parent.Child = panel;
			CreateControlVisibilityBinding(new List<ushort>(nodeAddresses));

			return parent;
		}

		/// <summary>
		/// Each tile combines the input status data of one bandpass index across all circuits into
		/// a single priority view model. Nodes that resolve add their address to the visibility
		/// set.
		/// </summary>
		private FrameworkElement CreatePriorityInputStatusControls(int numberOfControls,
			double availableHeight,
			double availableWidth)
		{
			StackPanel panel = new StackPanel
			{
				Orientation = Orientation.Horizontal
			};

			Border parent = new Border
			{
				BorderThickness = new Thickness(CircuitMargin),
				BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 128, 128, 128)),
				Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 64, 64, 64))
			};
			parent.BorderBrush.Freeze();
			parent.Background.Freeze();

			HashSet<ushort> nodeAddresses = new HashSet<ushort>();

			for (int i = 0; i < numberOfControls; ++i)
			{
				Border meterBorder = new Border
				{
					Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 21, 21, 21)),
					CornerRadius = new CornerRadius(8),
					Margin = new Thickness(4, 0, 4, 0),
					Width = (availableWidth / numberOfControls) - 8,
					Height = availableHeight - 24
				};
				meterBorder.Background.Freeze();

				var priorityVM = new QInputPriorityStatusViewModel(new QMultiParameterModel());
				priorityVM.Size = new Size(meterBorder.Width - 8, meterBorder.Height - 8);

				// Make a QMultiParameter containing all the stateVariables
				foreach (var circuit in Parameters.Circuits)
				{
					// Indexing by i requires every circuit to have at least numberOfControls
					// bandpasses.
					var bandpass = circuit.Bandpasses[i];
					if (bandpass.IsAssociated)
					{
						var channelData = bandpass.AssociatedBandpass as IChannelData;
						if (channelData == null)
						{
							continue;
						}

						var node = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);

						var data = PMAmplifierSVTableBasic.GetInputStatusData(node, channelData.ChannelNumber);

						priorityVM.AddSVData(data);

						if (node != null)
						{
							nodeAddresses.Add(node.Address);
						}
					}
					priorityVM.Attach();
				}

				// Registered after all circuits are added, so Dispose releases it together with
				// its data.
				_attachedViewModels.Add(priorityVM);

				var contentView = new QInputPriorityStatusView
				{
					Width = (availableWidth / numberOfControls) - 8,
					Height = availableHeight - 24,
					DataContext = priorityVM
				};

				meterBorder.Child = contentView;
				panel.Children.Add(meterBorder);
			}

			parent.Child = panel;
			CreateControlVisibilityBinding(new List<ushort>(nodeAddresses));

			return parent;
		}

		/// <summary>
		/// Asserts a top-level spinner. With SVs present it builds a dB spinner over
		/// AESTrimsControlSVs and logs value changes. With an empty list it shows "No Association".
		/// numberOfControls does not affect the layout.
		/// </summary>
		private Border CreateAESTrimsControl(int numberOfControls,
			double availableHeight,
			double availableWidth)
		{
			TelnetLog.Assert(Parameters.IsTopLevelSpinner);

			var baseBorder = new Border
			{
				BorderThickness = new Thickness(4),
				BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 51, 51, 51)),
				Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 64, 64, 64))
			};
			baseBorder.BorderBrush.Freeze();
			baseBorder.Background.Freeze();

			var viewBox = new Viewbox();
			viewBox.Height = availableHeight;
			viewBox.Width = availableWidth;
			viewBox.Stretch = Stretch.Uniform;

			// Get the standard stuff for the gain spinner then replace the various state variables with AES trims ones.
			var spinnerViewModel = new QSpinnerViewModel(new QSubrangedModel());
			// The spinner is only wired up and registered when at least one trim state variable
			// was supplied.
			if (AESTrimsControlSVs.Count > 0)
			{
				spinnerViewModel.StateVariableItems = AESTrimsControlSVs;
				AttachedViewModels.Add(spinnerViewModel);

				ArrayVolumeControlHelper.SetupViewModel("dB", spinnerViewModel);

				_aesTrimsSpinnerViewModel = spinnerViewModel;
				// The starting display text is captured before the handler is attached, so the
				// first log line shows the change from what was first displayed.
				_previousAESTrimsValue = spinnerViewModel.Display;
				_aesTrimsSpinnerViewModel.PropertyChanged += OnAESTrimsSpinnerValueChanged;

				var gainSpinnerView = new QSpinner()
				{
					DataContext = spinnerViewModel
				};

				viewBox.Child = gainSpinnerView;
				baseBorder.Child = viewBox;
			}
			else
			{
				DisplayNoAssociation(baseBorder, viewBox, "No Association");
			}

			return baseBorder;
		}

		/// <summary>
		/// Reacts only to Display changes from a spinner and logs under "Inputs". Example: "-3.0"
		/// changing to "-2.5" logs "-3.0 -&gt; -2.5" and stores "-2.5". Repeated identical text is
		/// not logged again.
		/// </summary>
		private void OnAESTrimsSpinnerValueChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Display" && sender is QSpinnerViewModel viewModel)
			{
				var name = ContainerVM?.CircuitGridModel?.Name ?? "Unknown";
				var currentValue = viewModel.Display;
				// Values are compared as display strings, so a change that does not alter the
				// shown text is not logged.
				if (_previousAESTrimsValue != currentValue)
				{
					HLogger.Information($"AES Trim value changed for Array '{name}': {_previousAESTrimsValue} -> {currentValue}",
						"Inputs");
					_previousAESTrimsValue = currentValue;
				}
			}
		}

		/// <summary>
		/// Called by external builders that create the level spinner. The view model must be
		/// non-null. Dispose unhooks the handler attached here.
		/// </summary>
		public void SetLevelSpinnerViewModel(QSpinnerViewModel spinnerViewModel)
		{
			_levelSpinnerViewModel = spinnerViewModel;
			_previousLevelValue = spinnerViewModel.Display;
			_levelSpinnerViewModel.PropertyChanged += OnLevelSpinnerValueChanged;
		}

		/// <summary>
		/// Top-level spinners log as array level, others as circuit level with the position from
		/// GetCircuitIdentifier. Example: "Circuit Level for Circuit 2 'Main': 0.0 -&gt; 1.5" under
		/// "Tune".
		/// </summary>
		private void OnLevelSpinnerValueChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Display" && sender is QSpinnerViewModel viewModel)
			{
				var name = ContainerVM?.CircuitGridModel?.Name ?? "Unknown";
				var currentValue = viewModel.Display;
				if (_previousLevelValue != currentValue)
				{
					string levelType;
					// Parameters.IsTopLevelSpinner is the only thing that separates array-level
					// from circuit-level wording.
					if (Parameters.IsTopLevelSpinner)
					{
						levelType = $"Array Level for Array '{name}'";
					}
					else
					{
						var circuitIndex = GetCircuitIdentifier();
						levelType = $"Circuit Level for {circuitIndex} '{name}'";
					}
					HLogger.Information($"{levelType}: {_previousLevelValue} -> {currentValue}",
						"Tune");
					_previousLevelValue = currentValue;
				}
			}
		}

		/// <summary>
		/// Records the starting text and hooks change logging before setting ValueUnit. Dispose
		/// unhooks the handler.
		/// </summary>
		public void SetDelaySpinnerViewModel(QSpinnerViewModel spinnerViewModel, string valueUnit)
		{
			_delaySpinnerViewModel = spinnerViewModel;
			_previousDelayValue = spinnerViewModel.Display;
			spinnerViewModel.PropertyChanged += OnDelaySpinnerValueChanged;
			spinnerViewModel.ValueUnit = valueUnit;
		}

		/// <summary>
		/// Same comparison and logging as the level handler, but with delay wording under "Tune".
		/// </summary>
		private void OnDelaySpinnerValueChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Display" && sender is QSpinnerViewModel viewModel)
			{
				var name = ContainerVM?.CircuitGridModel?.Name ?? "Unknown";
				var currentValue = viewModel.Display;
				if (_previousDelayValue != currentValue)
				{
					string delayType;
					if (Parameters.IsTopLevelSpinner)
					{
						delayType = $"Array Delay for Array '{name}'";
					}
					else
					{
						var circuitIndex = GetCircuitIdentifier();
						delayType = $"Circuit Delay for {circuitIndex} '{name}'";
					}
					HLogger.Information($"{delayType}: {_previousDelayValue} -> {currentValue}",
						"Tune");
					_previousDelayValue = currentValue;
				}
			}
		}

		/// <summary>
		/// Returns "Circuit N", where N is the 1-based position of the first parameter circuit in
		/// the container's circuit list, matched by Id. Example: container circuits [A, B, C] with
		/// parameter circuit B gives index 1, so "Circuit 2". Every missing or unmatched case falls
		/// back to plain "Circuit".
		/// </summary>
		internal string GetCircuitIdentifier()
		{
			if (Parameters?.Circuits == null || Parameters.Circuits.Count == 0)
			{
				return "Circuit";
			}

			// Get the circuits from the parent ISpeakerCollection/ICircuitableContainer
			var containerCircuits = ContainerVM?.CircuitGridModel?.GetCircuits();
			if (containerCircuits == null || containerCircuits.Count == 0)
			{
				return "Circuit";
			}

			// Now we always have a single circuit per CircuitContainerControl
			var parameterCircuit = Parameters.Circuits.FirstOrDefault();
			if (parameterCircuit == null)
			{
				return "Circuit";
			}

			// Find the index by searching for the circuit in the parent container
			var circuitIndex = containerCircuits.FindIndex(c => c != null && c.Id == parameterCircuit.Id);
			
			// FindIndex returns -1 when no Id matches, which falls through to the plain label.
			if (circuitIndex >= 0)
			{
				return $"Circuit {circuitIndex + 1}";
			}

			return "Circuit";
		}

		private const int MaximumVoltageLabelWidth = 268;

		/// <summary>
		/// The spinner view models this control listens to, each paired with the last display text
		/// it logged. Dispose unhooks and nulls each of them.
		/// </summary>
		private QSpinnerViewModel _aesTrimsSpinnerViewModel;
		private string _previousAESTrimsValue;
		private QSpinnerViewModel _levelSpinnerViewModel;
		private string _previousLevelValue;
		private QSpinnerViewModel _delaySpinnerViewModel;
		private string _previousDelayValue;

		/// <summary>
		/// Colours passed to meter-map meters: output meters use blue on black, their
		/// gain-reduction twins black on red, and input meters lime on black.
		/// </summary>
		private readonly System.Windows.Media.Color _nonGrMeterBackground = System.Windows.Media.Colors.Black;
		private readonly System.Windows.Media.Color _grMeterBackground = System.Windows.Media.Colors.Red;
		private readonly System.Windows.Media.Color _inputMeterForeground = System.Windows.Media.Colors.Lime;
		private readonly System.Windows.Media.Color _outputGrMeterForeground = System.Windows.Media.Colors.Black;
		private readonly System.Windows.Media.Color _outputNonGrMeterForeground = System.Windows.Media.Colors.Blue;

		/// <summary>
		/// Meter width is Parameters.Width - 24. With the meter-map flag on DiscoveryManager set,
		/// meters are added to a shared map, two per bandpass for output or one for input.
		/// Otherwise one QMeterView per bandpass goes into a horizontal panel. The result is
		/// wrapped in a border with the bandpass buttons and both scales layered on top.
		/// </summary>
		private FrameworkElement CreateMeterControls(int numberOfControls, QMeterMapViewModel meterMap)
		{
			double availableHeight = Parameters.Height;
			double availableWidth = Parameters.Width - 24;
			meterMap = CreateMapControlPanel(numberOfControls, availableHeight, availableWidth, meterMap, out StackPanel panel, out int colWidth, out QMeterMap meterMapView);
			// In meter-map mode, MeterControlsCreationHelper's meter type decides between the
			// output and input layouts.
			if (DiscoveryManager.TestDriverUseMeterMap)
			{
				if (MeterControlsCreationHelper.Instance.MeterType == MeterTypes.Output)
				{
					for (int i = 0; i < numberOfControls; i++)
					{
						CreateOutputMeters(meterMap, colWidth, availableHeight, i);
					}
				}
				else // MeterType.Input
				{
					for (int i = 0; i < numberOfControls; i++)
					{
						CreateInputMeters(meterMap, colWidth, availableHeight, i);
					}
				}
			}
			else
			{
				for (int i = 0; i < numberOfControls; ++i)
				{
					QMeterViewModel meterViewModel = CreateMeterViewModelForCircuitContainerCtrl(numberOfControls, availableHeight, availableWidth, i, out Border meterBorder, out QMeterView meter);
					meterBorder.Child = meter;
					panel.Children.Add(meterBorder);
				}
			}

			// The bandpass container is initialized with the same narrowed width, so its columns
			// line up with the meters beneath.
			var borderParent = CreateCircuitBorderParent(panel, meterMapView);
			FrameworkElement bandpasses = CreateBandpassControls(numberOfControls, availableHeight, availableWidth);
			return AddMeterOverlays(borderParent, bandpasses);
		}


		/// <summary>
		/// Column x is CircuitPadding + index * colWidth. Example: colWidth 94, index 2 gives x = 4
		/// + 188 = 192 and width 94 - 8 = 86. Both meters get the same spot and size, so the
		/// gain-reduction meter lies over the level meter.
		/// </summary>
		private void CreateOutputMeters(QMeterMapViewModel meterMap, int colWidth, double availableHeight, int bandpassIndex)
		{
			Point location = new Point(CircuitPadding + (bandpassIndex * colWidth), 0);
			Size size = new Size(colWidth - (CircuitPadding * 2), availableHeight - 24);
			Size gainReductionSize = new Size(colWidth - (CircuitPadding * 2), availableHeight - 24);
			Point invertedLocation = new Point(CircuitPadding + (bandpassIndex * colWidth), 0);
			// For MeterLevel the positions are moved into the parent's coordinates by adding
			// Parameters.Location. Other meter displays keep local positions.
			if (CircuitDisplay == CircuitIndications.MeterLevel)
			{
				double locationX = 0;
				// For a distributed fill the map view's XPosition is subtracted before the column
				// offset is added.
				if (ContainerVM is DistributedFillViewModel fillVM) // We may need to invert the coordinates of the metermap if we are mirrored. This is always distributed fill.
				{
					// The grandparent of the map element has to be the QMeterMap, as set up in
					// CreateMapControlPanel. Any other hosting makes the cast produce null.
					var meterMapView = ((meterMap.Map.Parent as FrameworkElement).Parent as QMeterMap);
					var move = new Point(Parameters.Location.X, Parameters.Location.Y) - new Vector(meterMapView.XPosition, 0);
					locationX = move.X + CircuitPadding + (bandpassIndex * colWidth);
				}
				else
				{
					locationX = Parameters.Location.X + CircuitPadding + (bandpassIndex * colWidth);
				}
				location = new Point(locationX, Parameters.Location.Y);
				invertedLocation = new Point(locationX, Parameters.Location.Y);
			}

			// Pre-prepaired meters are created and added to a spatial container
			var meterViewModel = meterMap.AddMeter(ContainerVM.CircuitGridModel, location, size, _outputNonGrMeterForeground, _nonGrMeterBackground, bandpassIndex);
			// The second meter attaches the secondary (gain-reduction) state variables in
			// AttachSVAndSetParams.
			var meterViewModel2 = meterMap.AddMeter(ContainerVM.CircuitGridModel, invertedLocation, gainReductionSize, _outputGrMeterForeground, _grMeterBackground, bandpassIndex);
			
			AttachSVAndSetParams(bandpassIndex, meterViewModel, false);
			AttachSVAndSetParams(bandpassIndex, meterViewModel2, true);
		}

		/// <summary>
		/// Same column placement as the output meters but with only one lime meter per bandpass.
		/// Its primary state variable comes from the input or output choice in
		/// GetStateVariableForChannel.
		/// </summary>
		private void CreateInputMeters(QMeterMapViewModel meterMap, int colWidth, double availableHeight, int bandpassIndex)
		{
			Point location = new Point(CircuitPadding + (bandpassIndex * colWidth), 0);
			Size size = new Size(colWidth - (CircuitPadding * 2), availableHeight - 24);
			if (CircuitDisplay == CircuitIndications.MeterLevel)
			{
				double locationX = 0;
				if (ContainerVM is DistributedFillViewModel fillVM) // We may need to invert the coordinates of the metermap if we are mirrored. This is always distributed fill.
				{
					var meterMapView = ((meterMap.Map.Parent as FrameworkElement).Parent as QMeterMap);
					var move = new Point(Parameters.Location.X, Parameters.Location.Y) - new Vector(meterMapView.XPosition, 0);
					locationX = move.X + CircuitPadding + (bandpassIndex * colWidth);
				}
				else
				{
					locationX = Parameters.Location.X + CircuitPadding + (bandpassIndex * colWidth);
				}
				location = new Point(locationX, Parameters.Location.Y);
			}

			// Pre-prepaired meters are created and added to a spatial container
			var meterViewModel = meterMap.AddMeter(ContainerVM.CircuitGridModel, location, size, _inputMeterForeground, _nonGrMeterBackground, bandpassIndex);
			AttachSVAndSetParams(bandpassIndex, meterViewModel, false);
		}
		/// <summary>
		/// Attaches primary or secondary state variables and sets the range floor and
		/// gain-reduction flag. For gain reduction across several circuits, it replaces the Maximum
		/// equation chosen in AttachStateVariables with GreatestIndivisible.
		/// </summary>
		private void AttachSVAndSetParams(int bandpassIndex, QSubrangedViewModel meterViewModel, bool isGainReduction)
		{
			AttachStateVariables(meterViewModel, bandpassIndex, isGainReduction);
			meterViewModel.Minimum = MinimumMeterRange;
			meterViewModel.IsGainReduction = isGainReduction;
			// With a single circuit, AttachStateVariables has already chosen the Multiple
			// equation, and that is kept.
			if (meterViewModel.IsGainReduction && Parameters.Circuits.Count > 1)
			{
				meterViewModel.ValueEquation = VEQSelect.GreatestIndivisible;
			}
		}


		/// <summary>
		/// Stacks the meter border, then the bandpass buttons, then two scales in one Grid. Later
		/// children draw on top of earlier ones.
		/// </summary>
		private Grid AddMeterOverlays(Border circuitBorder, FrameworkElement bandpasses)
		{
			// The vertical margin is twice CircuitPadding, 8 units, top and bottom.
			bandpasses.Margin = new Thickness(CircuitMargin, CircuitPadding * 2, CircuitMargin, CircuitPadding * 2);

			var overlayContainer = new Grid();
			overlayContainer.Children.Add(circuitBorder);
			overlayContainer.Children.Add(bandpasses);

			// Add meter scales on both the left and right of the circuit/meters
			// placement of the meter scale should be based on what side of the rack the gsoe groups are used
			MeterScalePlacement leftMeterScalePlacement = MeterScalePlacement.Left;
			MeterScalePlacement rightMeterScalePlacement = MeterScalePlacement.Right;
			// Default scales sit left and right. Stacked-on-end racks put both on top and bottom
			// corners instead: the left corners for a right rack, the right corners otherwise.
			if (_isGsoe) 
			{
				// For groups stacked on end, both scales go on the same physical side of the rack.
				// The placement mirrors when the rack is on the right.
				// Stacked-on-end meters are rotated: the scale sides are the top corners, their opposites the bottom ones.
				leftMeterScalePlacement = (_associatedRackOrientation == HouseOrientation.Right) ? MeterScalePlacement.TopLeft : MeterScalePlacement.TopRight;
				rightMeterScalePlacement = (_associatedRackOrientation == HouseOrientation.Right) ? MeterScalePlacement.BottomLeft : MeterScalePlacement.BottomRight;
			}
			AddMeterScale(overlayContainer, bandpasses, leftMeterScalePlacement);
			AddMeterScale(overlayContainer, bandpasses, rightMeterScalePlacement);

			return overlayContainer;
		}

		/// <summary>
		/// The scale copies the container's actual size and its visibility, so it follows the
		/// bandpass overlay's layout and hides with it.
		/// </summary>
		private void AddMeterScale(Grid parent, FrameworkElement container, MeterScalePlacement placement)
		{
			var associatedRackTallSpeakers = ContainerVM?.CircuitGridModel?.HasSmallSizedSpeakers;
			// Tick length is 5 when HasSmallSizedSpeakers is true. A false or missing model gives
			// 24.
			ShowModeMeterScale meterScale = new ShowModeMeterScale
			{
				TickThickness = 6,
				TickPlacement = placement,
				TickLength = (associatedRackTallSpeakers != null && associatedRackTallSpeakers == true) ? 5 : 24,
				Foreground = Brushes.White,
				FontSize = 28,
				Margin = new Thickness(CircuitMargin, 0, CircuitMargin, 0)
			};

			// ActualHeight and ActualWidth are only known after layout, so these bindings update
			// the scale once the container has been measured.
			var heightBinding = new Binding("ActualHeight")
			{
				Source = container
			};
			meterScale.SetBinding(HeightProperty, heightBinding);

			var widthBinding = new Binding("ActualWidth")
			{
				Source = container
			};
			meterScale.SetBinding(WidthProperty, widthBinding);

			var visibilityBinding = new Binding("Visibility")
			{
				Source = container
			};
			meterScale.SetBinding(VisibilityProperty, visibilityBinding);

			parent.Children.Add(meterScale);
		}

		/// <summary>
		/// Builds the AC tile border and a subranged view model. Gain reduction follows the state
		/// machine's current meter type at build time. Size leaves 8 units inside the tile, for
		/// example 78 by availableHeight - 32 for an 86-wide tile.
		/// </summary>
		private QSubrangedViewModel CreateSubrangeViewModelForAcCiruitContainerCtrl(int numberCircuitContainerCtrl,
			double availableHeight,
			double availableWidth,
			int bandpassIndex,
			out Border meterBorder)
		{
			meterBorder = new Border
			{
				Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 21, 21, 21)),
				CornerRadius = new CornerRadius(8),
				Margin = new Thickness(4, 0, 4, 0),
				Width = (availableWidth / numberCircuitContainerCtrl) - 8,
				Height = availableHeight - 24
			};

			meterBorder.Background.Freeze();

			// The meter type is read once here. A later change of meter type calls for
			// RefreshViewModelStateVariables or a rebuild.
			var summaryViewModel = new GlobalQSubrangedViewModel(new QSubrangedModel())
			{
				IsGainReduction = _stateMachine.IsInMode(PMMeterType.GainReduction),
				Size = new Size(meterBorder.Width - 8, meterBorder.Height - 8),
				TickPlacement = TickPlacementEnhanced.Left,
			};

			AttachStateVariables(summaryViewModel, bandpassIndex);

			summaryViewModel.Minimum = MinimumMeterRange;
			return summaryViewModel;
		}

		/// <summary>
		/// Same tile sizing as the AC helper, but it builds a QMeterViewModel with a 2-unit peak
		/// line and returns its view through the out parameter.
		/// </summary>
		private QMeterViewModel CreateMeterViewModelForCircuitContainerCtrl(int numberReferenceLevelCtrl,
			double availableHeight,
			double availableWidth,
			int bandpassIndex,
			out Border meterBorder,
			out QMeterView meter)
		{
			meterBorder = new Border
			{
				Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 21, 21, 21)),
				CornerRadius = new CornerRadius(8),
				Margin = new Thickness(4, 0, 4, 0),
				Width = (availableWidth / numberReferenceLevelCtrl) - 8,
				Height = availableHeight - 24
			};

			meterBorder.Background.Freeze();
			var meterViewModel = new QMeterViewModel(new QMeterModel())
			{
				IsGainReduction = _stateMachine.IsInMode(PMMeterType.GainReduction),
				Size = new Size(meterBorder.Width - 8, meterBorder.Height - 8),
				TickPlacement = TickPlacementEnhanced.Left,
				PeakLineThickness = 2,
			};

			AttachStateVariables(meterViewModel, bandpassIndex);

			meterViewModel.Minimum = MinimumMeterRange;
			meter = new QMeterView
			{
				DataContext = meterViewModel
			};
			return meterViewModel;
		}

		/// <summary>
		/// In meter-map mode the child is the map view when one was just created. When a map was
		/// supplied from outside, meterMapView is null and the border stays empty. Otherwise the
		/// child is the horizontal panel of meters.
		/// </summary>
		private static Border CreateCircuitBorderParent(StackPanel controlPanel, QMeterMap meterMapView)
		{
			var bParent = CreateCircuitBorder();
			if (DiscoveryManager.TestDriverUseMeterMap)
			{
				if (meterMapView != null)
				{
					bParent.Child = meterMapView;
				}
			}
			else
			{
				bParent.Child = controlPanel;
			}
			return bParent;
		}

		private static Border CreateCircuitBorder()
		{
			Border bParent = new Border
			{
				BorderThickness = new Thickness(CircuitMargin),
				BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 128, 128, 128)),
				Background = Brushes.Transparent,
			};
			bParent.Background.Freeze();
			return bParent;
		}

		/// <summary>
		/// Each column's width is the truncated width divided by the control count. Example: 376
		/// with 4 gives 94. A count of 0 gives 0 instead of dividing by zero. The panel and map
		/// view out values stay null on the path not taken.
		/// </summary>
		private QMeterMapViewModel CreateMapControlPanel(int numberOfControls, double height, double width, QMeterMapViewModel meterMap, out StackPanel controlPanel, out int colWidth, out QMeterMap meterMapView)
		{
			controlPanel = null;
			colWidth = (numberOfControls == 0) ? 0 : ((int)width / numberOfControls);
			meterMapView = null;
			// A map view is built only when no map was supplied. A supplied map is returned
			// unchanged.
			if (DiscoveryManager.TestDriverUseMeterMap)
			{
				if (meterMap == null)
				{
					// The map is as wide as the meter area and 24 shorter than it, matching the
					// tile height used elsewhere.
					meterMap = new QMeterMapViewModel((int)width, (int)(height - 24), null);
					TelnetLog.Assert(_circuitDisplayMap == null);
					if (_circuitDisplayMap == null)
					{
						_circuitDisplayMap = new CircuitDisplayArgs(CircuitDisplay, meterMap);
					}
					meterMapView = new QMeterMap();
					meterMapView.Container.Children.Add(meterMap.Map);
				}
			}
			else
			{
				controlPanel = new StackPanel
				{
					Orientation = Orientation.Horizontal
				};
			}
			return meterMap;
		}

		/// <summary>
		/// Re-initializes the shared container for the current circuits, labels and indication,
		/// then returns that same instance.
		/// </summary>
		private FrameworkElement CreateBandpassControls(int numberOfControls, double availableHeight, double availableWidth)
		{
			BandpassContainer.Initialize(Parameters.Circuits, numberOfControls, Parameters.BandpassLabels, availableWidth, availableHeight, CircuitDisplay);
			return BandpassContainer;
		}

		private FrameworkElement CreateTestModeControls(int numberOfControls, double availableHeight, double availableWidth)
		{
			BandpassContainer.InitializeTestMode(Parameters.Circuits, numberOfControls, Parameters.BandpassLabels, availableWidth, availableHeight, false, CircuitDisplay);
			return BandpassContainer;
		}

		/// <summary>
		/// Non-muting test mode passes true and an Undefined indication, so the container's
		/// non-muting path does not pick up the current display.
		/// </summary>
		private FrameworkElement CreateNonMutingSubModeControls(int numberOfControls, double availableHeight, double availableWidth)
		{
			BandpassContainer.InitializeTestMode(Parameters.Circuits, numberOfControls, Parameters.BandpassLabels, availableWidth, availableHeight, true, CircuitIndications.Undefined);
			return BandpassContainer;
		}

		/// <summary>
		/// The helper receives the list by ref so the view models it creates are disposed with this
		/// control.
		/// </summary>
		private FrameworkElement CreateInputAttenuationControls(double availableHeight, double availableWidth)
		{
			return DelayControlsHelpers.CreateInputAttenuationControls(this, ref _attachedViewModels, availableHeight, availableWidth);
		}


		/// <summary>
		/// Builds a bordered message panel with a Viewbox at 90 percent of the available area.
		/// Example: 400 by 200 gives 360 by 180.
		/// </summary>
		public Border CreateNoAssociationDisplay(double availableHeight, double availableWidth, string message = "No Association")
		{
			Border parent = new Border
			{
				BorderThickness = new Thickness(4),
				BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 51, 51, 51)),
				Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 64, 64, 64))
			};
			parent.BorderBrush.Freeze();
			parent.Background.Freeze();

			Viewbox viewBox = new Viewbox();
			viewBox.Height = availableHeight * 0.9;
			viewBox.Width = availableWidth * 0.9;
			viewBox.VerticalAlignment = VerticalAlignment.Center;
			viewBox.Stretch = Stretch.Uniform;

			DisplayNoAssociation(parent, viewBox, message);
			return parent;
		}

		/// <summary>
		/// Sets IsUsingViewbox, puts the wrapping message into the given Viewbox and border, and
		/// binds the theme effect to the border.
		/// </summary>
		public void DisplayNoAssociation(Border circuitBorder, Viewbox viewbox, string message = "No Association")
		{
			IsUsingViewbox = true;

			var noAssociationText = new TextBlock()
			{
				Text = message,
				Foreground = Brushes.White,
				TextWrapping = TextWrapping.Wrap,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center,
			};

			// Stacked-on-end racks turn the message like the AC labels: -90 degrees for a right
			// rack and +90 otherwise.
			if (_isGsoe)
			{
				noAssociationText.LayoutTransform = _associatedRackOrientation == HouseOrientation.Right 
					? new RotateTransform(-90.0) 
					: new RotateTransform(90.0);
			}

			viewbox.Child = noAssociationText;
			circuitBorder.Child = viewbox;

			PMThemeSetupHelper.BindHpropAppEffectTo(circuitBorder);
		}
		private FrameworkElement CreateDelayControl(string valueUnit,
			double availableHeight,
			double availableWidth)
		{
			return DelayControlsHelpers.CreateDelayControl(this, valueUnit, availableHeight, availableWidth);
		}

		private FrameworkElement CreateArrayVolumeControl(double availableHeight,
			double availableWidth)
		{
			return ArrayVolumeControlHelper.CreateArrayVolumeControl(this, availableHeight, availableWidth);
		}

		private FrameworkElement CreateArrayLevelAndShadingControl(double availableHeight, double availableWidth)
		{
			return ArrayVolumeControlHelper.CreateArrayLevelAndShadingControl(this, ref _attachedViewModels, availableHeight, availableWidth);
		}

		/// <summary>
		/// The selector is built first so its flags can choose the result. An associated selector
		/// is shown unless the circuit bounds overlap ("Not Supported"). Unassociated analog
		/// speakers show "Analog Input Source", and other unassociated speakers show "No
		/// Association".
		/// </summary>
		private FrameworkElement CreateInputSourceSelectors(double availableHeight, double availableWidth, HouseOrientation associatedRackOrientation, bool circuitLevel)
		{
			var control = new InputSourceSelector(ContainerVM, Parameters.Circuits, associatedRackOrientation, circuitLevel);
			{
				if (control.HasAssociation)
				{
					if (Parameters.ContainsOverlappingCircuitBounds)
					{
						return CreateNoAssociationDisplay(availableHeight, availableWidth, "Not Supported");
					}
					return control;
				}
				else if (!control.IsAnalogSpeaker)
				{
					return CreateNoAssociationDisplay(availableHeight, availableWidth, "No Association");
				}
				return CreateNoAssociationDisplay(availableHeight, availableWidth, "Analog Input Source");
			}
		}

		/// <summary>
		/// Walks the container's circuits, not Parameters.Circuits. For each associated channel it
		/// records every input-source state variable and hooks its change event. Dispose and
		/// Handle(IModeEnteringMessage) unhook through the recorded list.
		/// </summary>
		void SubscribeInputSVs()
		{
			if (ContainerVM != null)
			{


				// Needs ContainerVM.CircuitGridModel to be set whenever ContainerVM is.
				foreach (var circuit in ContainerVM.CircuitGridModel.GetCircuits())
				{
					for (int i = 0; i < circuit.Bandpasses.Count; ++i)
					{
						var bandpass = circuit.Bandpasses[i];
						if (bandpass.IsAssociated)
						{
							var channelData = bandpass.AssociatedBandpass as IChannelData;
							if (channelData != null)
							{
								var data = PMAmplifierSVTableBasic.GetInputSourceData(channelData.DeviceKey, channelData.ChannelNumber, false);
								foreach (var st in data.Pairs)
								{
									_InputSourceSVs.Add(st.Key);
									st.Key.SvChanged += Key_SvChanged;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Any input-source change clears the AES cache controls of the rack controls, but only for
		/// speaker-collection containers with Controls set.
		/// </summary>
		void Key_SvChanged(object Sender, StateVariable sv, eSvChangeType type)
		{
			if (ContainerVM is SpeakerCollectionBaseViewModel vmb)
			{
				var spkrRackCtrl = vmb.Controls;
				if (spkrRackCtrl != null)
				{
					spkrRackCtrl.Control_ClearAESCacheControls();
				}
			}
		}
		private List<StateVariable> _InputSourceSVs = new List<StateVariable>();

		void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ClearAESCacheControls();
		}
		public event VoidFunctionDelegate ClearAESCacheControls;

		/// <summary>
		/// A generic distributed fill shows "Preset Selected", a container with no associated
		/// bandpass shows "No Association", and otherwise a tuning control is built. ContainerVM
		/// must be non-null.
		/// </summary>
		private FrameworkElement CreateSpeakerTuningControls(double availableHeight,
			double availableWidth)
		{
			var viewModel = ContainerVM as DistributedFillViewModel;
			// The preset check comes first, so a generic fill shows "Preset Selected" even when it
			// has associated bandpasses.
			if (viewModel != null && viewModel.IsGeneric)
			{
				return CreateNoAssociationDisplay(availableHeight, availableWidth, "Preset Selected");
			}
			if (!ContainerVM.CircuitGridModel.HasAssociatedBandpass)
			{
				return CreateNoAssociationDisplay(availableHeight, availableWidth, "No Association");
			}
			return new SpeakerTuningControl(ContainerVM);
		}
		#region Compute

		/// <summary>
		/// With more than one circuit the view model combines values with Maximum, otherwise with
		/// Multiple. The view model is registered for disposal.
		/// </summary>
		private void AttachStateVariables(QMultiParameterViewModel viewModel, int bandpassIndex, bool isSeconaryParam = false)
		{
			PopulateSVList(viewModel, bandpassIndex, isSeconaryParam);

			// The equation depends on the number of circuits, whereas
			// RefreshViewModelStateVariables chooses by the number of state-variable items.
			viewModel.ValueEquation = (Parameters.Circuits.Count > 1) ? VEQSelect.Maximum : VEQSelect.Multiple;
			_attachedViewModels.Add(viewModel);
		}

		/// <summary>
		/// Refreshes the state variables in the provided viewmodel for the current PMMeterType, such as re-attaching the gain reduction linked svs on mode change.
		/// </summary>
		/// <param name="viewModel">The qviewmodel</param>
		/// <param name="bandpassIndex">The 1-4 bandpass</param>
		/// <param name="isGainReduction">Whether we are in gain reduction mode, if yes then we need the seconday svs instead of the primary svs.</param>
		public void RefreshViewModelStateVariables(QMultiParameterViewModel viewModel, int bandpassIndex, bool isGainReduction)
		{
			// Rebuilds from scratch: each item is detached, the list is cleared, then refilled for
			// the new meter type. The clear is needed because PopulateSVList starts from a copy of
			// the existing items and appends. Example: one circuit with one linked channel gives 2
			// items, so gain reduction uses GreatestIndivisible.
			if (viewModel == null)
			{
				return;
			}

			// Detach listening for state variable changes
			foreach (StateVariableItem stateVariableItem in viewModel.StateVariableItems)
			{
				if (stateVariableItem != null)
				{
					stateVariableItem.Detach();
				}
			}
			// Clear the state variable items
			viewModel.StateVariableItems.Clear();
			// Populate the state variable items with the correct items for the meter type
			PopulateSVList(viewModel, bandpassIndex, isGainReduction);

			if (isGainReduction)
			{
				viewModel.ValueEquation = viewModel.StateVariableItems.Count > 1 ? VEQSelect.GreatestIndivisible : VEQSelect.Multiple;
			}
			else
			{
				viewModel.ValueEquation = viewModel.StateVariableItems.Count > 1 ? VEQSelect.Maximum : VEQSelect.Multiple;
			}
		}

		/// <summary>
		/// Starts from a copy of the current items, then for each circuit adds the state variable
		/// of the bandpass at this index and of each linked channel on the same device. Lookups
		/// returning null are skipped. Example: two circuits, each with one linked channel, add up
		/// to 4 items.
		/// </summary>
		private void PopulateSVList(QMultiParameterViewModel viewModel, int bandpassIndex, bool isSecondaryParam)
		{
			List<IStateVariableItem> stateVariableItems = new List<IStateVariableItem>(viewModel.StateVariableItems);
			foreach (ICircuit circuit in Parameters.Circuits)
			{
				// Every circuit must have a bandpass at this index.
				var bandpass = circuit.Bandpasses[bandpassIndex];
				if (bandpass.IsAssociated)
				{
					var channelData = bandpass.AssociatedBandpass as IChannelData;
					if (channelData != null)
					{
						// The secondary flag picks the gain-reduction or mode-specific lookup
						// instead of the primary one.
						var stateVariable = isSecondaryParam ?
							GetSecondaryStateVariableForChannel(channelData.DeviceKey, channelData.ChannelNumber) :
							GetStateVariableForChannel(channelData.DeviceKey, channelData.ChannelNumber);
						if (stateVariable != null)
						{
							stateVariableItems.Add(new StateVariableItem(stateVariable));
						}

						// Iterate through channel links
						if (channelData.HasLinkedChannels)
						{
							foreach (var linkedChannel in channelData.LinkedChannels)
							{
								stateVariable = isSecondaryParam ?
									GetSecondaryStateVariableForChannel(channelData.DeviceKey, linkedChannel) :
									GetStateVariableForChannel(channelData.DeviceKey, linkedChannel);
								if (stateVariable != null)
								{
									stateVariableItems.Add(new StateVariableItem(stateVariable));
								}
							}
						}
					}
				}
			}
			// Assigning a new list, instead of changing the old one, hands the view model the
			// whole set in one step.
			viewModel.StateVariableItems = stateVariableItems;
		}

		/// <summary>
		/// Maps the current display to a monitor parameter for one channel. Unlisted displays fall
		/// through to signal meters, where MeterControlsCreationHelper flags choose input or output
		/// and RMS or peak.
		/// </summary>
		private StateVariable GetStateVariableForChannel(IVenueElementKey deviceKey, int channel)
		{
			StateVariable stateVariable;

			switch (CircuitDisplay)
			{
				case CircuitIndications.DelayMS:
				case CircuitIndications.DelayFT:
				case CircuitIndications.DelayMeters:
					stateVariable = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
						channel,
						PMMonitorParameterType.ChannelDelay);
					break;
				case CircuitIndications.AmpThermal:
				case CircuitIndications.AmpThermalSummary:
					stateVariable = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
						channel,
						PMMonitorParameterType.HighestChannelOrModuleTemperature);
					break;
				case CircuitIndications.AmpAC:
				case CircuitIndications.AmpACSummary:
					// AC displays query channel 1 whatever the channel passed in, so every
					// bandpass on a device reads the same value.
					stateVariable = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
						1,
						PMMonitorParameterType.HighestAMPDiffDetect);
					break;
				case CircuitIndications.AmpMode:
					stateVariable = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
						channel,
						PMMonitorParameterType.AmpOperationalMode);
					break;
				case CircuitIndications.AmpMute:
					stateVariable = GetAESStatusStateVariable(deviceKey, channel);
					break;

				case CircuitIndications.AESTrims:
					stateVariable = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, channel, PMMonitorParameterType.AESInputTrim);
					break;

				case CircuitIndications.AmpGlobalSummaryAndThermal:
					// Global temperature is also read from channel 1.
					stateVariable = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, 1, PMMonitorParameterType.AmpGlobalTemperature);
					break;

				// Input meters read post-delay RMS or peak. Output meters read RMS or peak
				// amplitude.
				default:
					if (MeterControlsCreationHelper.Instance.IsInputMeter)
					{
						stateVariable = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
						channel,
						MeterControlsCreationHelper.Instance.IsRMS
							? PMMonitorParameterType.InputPostDelaySignalRMS
							: PMMonitorParameterType.InputPostDelaySignalPeak);
					}
					else
					{
						if (MeterControlsCreationHelper.Instance.IsRMS)
						{
							stateVariable = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
								channel,
								PMMonitorParameterType.OutputSignalRMS);
						}
						else
						{
							stateVariable = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
							channel,
							PMMonitorParameterType.OutputSignalPeakAmplitude);
						}
					}
					break;
			}

			return stateVariable;
		}

		/// <summary>
		/// AmpMode gives priority input status, AmpMute gives AES activity summary, and AESTrims
		/// gives the AES trim. Every other display gives gain-reduction summary, which the meters
		/// use in gain-reduction mode.
		/// </summary>
		private StateVariable GetSecondaryStateVariableForChannel(IVenueElementKey deviceKey, int channel)
		{
			if (CircuitDisplay == CircuitIndications.AmpMode)
			{
				return PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
					channel,
					PMMonitorParameterType.PriorityInputStatus);
			}
			else if (CircuitDisplay == CircuitIndications.AmpMute)
			{
				return PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
					channel,
					PMMonitorParameterType.InputSourceAESActivitySummaryStatus);
			}
			else if (CircuitDisplay == CircuitIndications.AESTrims)
			{
				return PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
					channel,
					PMMonitorParameterType.AESInputTrim);
			}
			else
			{
				return PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
					channel,
					PMMonitorParameterType.GainReductionSummary);
			}
		}

		/// <summary>
		/// Scans the channel's input-source pairs and returns the AES activity summary for channel
		/// 1 or channel 3, depending on the first unit string that matches a known AES selection.
		/// Returns null when nothing matches.
		/// </summary>
		private StateVariable GetAESStatusStateVariable(IVenueElementKey deviceKey, int channel)
		{
			var inputSourceData = PMAmplifierSVTableBasic.GetInputSourceData(deviceKey, channel, false);
			// The first matching pair decides the result, so the order of the pairs matters when
			// more than one could match.
			for (int i = 0; i < inputSourceData.Pairs.Length; ++i)
			{
				var sv = inputSourceData.Pairs[i].Key;
				// The unit strings are compared exactly, so any change in wording or case from the
				// device misses both groups.
				var unitString = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);
				if (unitString == "AES Input 1" || unitString == "AES Input 2" || unitString == "AES Input 1 + AES Input 2" ||
					unitString == "AES Inputs 1 + 2" || unitString == "AES with Analog Fallback" || unitString == "AES Only")
				{
					return PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
						1,
						PMMonitorParameterType.InputSourceAESActivitySummaryStatus);
				}
				else if (unitString == "AES Input 3" || unitString == "AES Input 4" || unitString == "AES Input 3 + AES Input 4" ||
					unitString == "AES Inputs 3 + 4")
				{
					return PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey,
						3,
						PMMonitorParameterType.InputSourceAESActivitySummaryStatus);
				}
			}
			// A null here makes PopulateSVList skip the channel.
			return null;
		}

		/// <summary>
		/// Chooses a label size from the first bandpass's type and the column width, using strict
		/// greater-than thresholds. Example: width 600 with 4 controls gives 150, so InputStatus
		/// returns 96 and RefLvlGmeter returns 38, since 150 is not above 150. An empty list or an
		/// unmatched type returns 72.
		/// </summary>
		public static double SetLabelFontSize(int numberOfControls, double width, List<IBandpass> bandpasses)
		{
			const double default_fontsize = CircuitContainerControl.DefaultFontSize;
			if (bandpasses.Count == 0)
			{
				return default_fontsize;
			}
			// Double division: a count of 0 with positive width gives infinity, which picks the
			// largest size in each branch.
			double column_width = width / numberOfControls;
			switch (bandpasses[0].Type)
			{
				case BandpassChannelTypes.InputTrim:
					{
						return (column_width > 160) ? 112 : 96;
					}
				case BandpassChannelTypes.InputStatus:
				case BandpassChannelTypes.OutputStatus:
					{
						if (column_width > 120)
						{
							return 96;
						}
						if (column_width > 100)
						{
							return 80;
						}
						return 60;
					}
				case BandpassChannelTypes.ModeControl:
					{
						return (column_width > 160) ? 52 : 36;
					}
				case BandpassChannelTypes.DspGainMeter:
				case BandpassChannelTypes.OutputMeter:
					{
						if (column_width > 100)
						{
							return 80;
						}
						return 60;
					}
				case BandpassChannelTypes.RefLvlGmeter:
				case BandpassChannelTypes.RefLvlGmaxMeter:
					{
						// Three steps for the reference-level meters: above 150 gives 46, above
						// 100 gives 38, otherwise 30.
						if (column_width > 150)
						{
							return 46;
						}
						if (column_width > 100)
						{
							return 38;
						}
						return 30;
					}
				case BandpassChannelTypes.InputMeter:
					{
						return (column_width > 200) ? DefaultFontSize : 62;
					}
				case BandpassChannelTypes.ThermalAccumulator:
				case BandpassChannelTypes.HighestThermal:
					{
						return (column_width > 200) ? 120 : 80;
					}
				case BandpassChannelTypes.DelayAccumulator:
					{
						return (column_width > 350) ? 96 : 64;
					}
				case BandpassChannelTypes.SpeakerAEQSelect:
					{
						if (column_width > 350)
						{
							return 96;
						}
						return (column_width > 320) ? 80 : 70;
					}
			}
			return default_fontsize;
		}

		/// <summary>
		/// Input meters get 50 above 250 and 45 otherwise. Other types step down from 72 above 200
		/// to 30 at 100 or below. Example: a column width of 125 returns 40.
		/// </summary>
		public static double SetImpedanceLabelFontSize(int numberOfControls, double width, List<IBandpass> bandpasses)
		{
			const double default_fontsize = CircuitContainerControl.DefaultFontSize;
			if (bandpasses.Count == 0)
			{
				return default_fontsize;
			}
			// The column width is computed the same way as in SetLabelFontSize, including the
			// infinite result when the count is 0.
			double column_width = width / numberOfControls;
			if (bandpasses[0].Type == BandpassChannelTypes.InputMeter)
			{
				return (column_width > 250) ? 50 : 45;
			}
			if (column_width > 200)
			{
				return 72;
			}
			if (column_width > 160)
			{
				return 62;
			}
			if (column_width > 140)
			{
				return 50;
			}
			if (column_width > 130)
			{
				return 42;
			}
			if (column_width > 120)
			{
				return 40;
			}
			if (column_width > 110)
			{
				return 37;
			}
			if (column_width > 100)
			{
				return 34;
			}
			return 30;
		}
		#endregion

		#endregion

		#region INPC implementation

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the event on the caller's thread. The Content and Visibility bindings depend on
		/// these notifications.
		/// </summary>
		protected void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region ISimpleSelectable implementation

		public void Select()
		{
		}

		/// <summary>
		/// Clears the bandpass selection when muting is not in use. While muting, it clears only
		/// for a solo selection with the mouse still over a bandpass button. Otherwise the
		/// selection is kept.
		/// </summary>
		public void Unselect()
		{
			// Check to see if the mouse is still over the bandpass buttons.
			bool mouseIsOverSelectedButton = (Mouse.DirectlyOver as System.Windows.DependencyObject).TryFindParent<BandpassControlView>() != null;
			// IsUsedForMuting and IsSoloSelection on MuteMediator.Instance decide, together with
			// the mouse check above, whether the selection is cleared.
			if (!MuteMediator.Instance.IsUsedForMuting || (MuteMediator.Instance.IsSoloSelection && mouseIsOverSelectedButton))
			{
				BandpassContainer.UnselectBandpasses();
			}
			else
			{
				// Muting leave as is.
			}
		}

		#endregion

		#region Handlers

		/// <summary>
		/// Re-evaluates visibility on every mode change the control is subscribed to.
		/// </summary>
		public void Handle(IModeChangedMessage message)
		{
			// There appears to be a bug in the cirutil code
			// and this message is being broadcast even if the handling state machine is NULL
			if (_stateMachine == null)
			{
				return;
			}

			// Visibility depends on the mode the state machine is now in, so it is recomputed here
			// rather than built once.
			UpdateVisibility();
		}

		/// <summary>
		/// This will handle moving from setup to design
		/// It prevents a thread related crash with state variable notifications from
		/// The newly created preview timers.
		/// </summary>
		/// <param name="message"></param>
		public void Handle(IModeEnteringMessage message)
		{
			// Acts only when Preview is being left for Setup. Old handlers are unhooked, the list
			// is replaced, and the input-source state variables are subscribed again.
			if (message.ModesLeaving.Contains(PMPreShowWorkflow.Preview) &&
				message.CallingMode.Equals(PMPreShowWorkflow.Setup))
			{
				if ((_InputSourceSVs != null) && (_InputSourceSVs.Count > 0))
				{
					foreach (var sv in _InputSourceSVs)
					{
						sv.SvChanged -= Key_SvChanged;
					}
				}

				// A fresh list is made before SubscribeInputSVs appends, so unhooked variables are
				// not kept.
				_InputSourceSVs = new List<StateVariable>();
				SubscribeInputSVs();
			}
		}

		#endregion

		/// <summary>
		/// Pairs an indication with its meter map and owns the map. Dispose releases the map once
		/// and nulls it, so MeterMap returns null afterwards.
		/// </summary>
		public class CircuitDisplayArgs : IDisposable
		{
			private readonly CircuitIndications _indications;
			private QMeterMapViewModel _meterMap;

			public CircuitIndications Indications
			{
				get { return _indications; }
			}

			public QMeterMapViewModel MeterMap
			{
				get { return _meterMap; }
			}

			public CircuitDisplayArgs(CircuitIndications indications, QMeterMapViewModel meterMap)
			{
				_indications = indications;
				_meterMap = meterMap;
			}

			/// <summary>
			/// Calling Dispose again does nothing because the map reference has been cleared.
			/// </summary>
			public void Dispose()
			{
				if (_meterMap != null)
				{
					_meterMap.Dispose();
					_meterMap = null;
				}
			}
		}
	}
}
