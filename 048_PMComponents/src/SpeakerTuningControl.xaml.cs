/*
 * A WPF control that edits the speaker tuning data of one circuit container view model. The
 * constructor takes that view model's tuning data, binds the control to the view model and, for a
 * powered top box, subscribes to the DPDA version change event, which Dispose later removes. A
 * selection change copies the tuning data to aliased or linked containers. Becoming visible
 * refreshes the enclosing CircuitContainer, and loading sets the layout scale against the surface
 * zoom.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Foundation;
using Foundation.Extensions;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using PMComponents.Views;
using PMComponents.ViewModels;
using Utilities;

namespace PMComponents
{
    public partial class SpeakerTuningControl : IDisposable
    {
        private readonly ICircuitableContainerViewModel _viewModel;
        /// <summary>
        /// Read once in the constructor from the container's grid model; every copy to aliases and
        /// every speaker info update goes through this instance.
        /// </summary>
        private readonly SpeakerTuningData _data;
        /// <summary>
        /// Records whether the static event holds this control's handler, so Dispose removes it
        /// only once and only when it was added.
        /// </summary>
        private bool _subscribedToVersionChange;

        public SpeakerTuningControl(ICircuitableContainerViewModel container)
        {
            HLogger.Information($"SpeakerTuningControl: Constructor - Container={container?.CircuitGridModel?.Name ?? "null"}, TopBox={container?.CircuitGridModel?.TuningData?.TopBox}, Sub={container?.CircuitGridModel?.TuningData?.Sub}", "Preset");
            
            _viewModel = container;
            _data = _viewModel.CircuitGridModel.TuningData;
            // DataContext is set before InitializeComponent, so the markup's bindings resolve
            // against the view model when they are created.
            DataContext = _viewModel;
            InitializeComponent();

            // The version subscription is made only for a powered top box; Dispose checks the recorded
            // subscription to unsubscribe, so a later change of top box does not matter.
            if (_data.TopBox.IsPowered)
            {
                HLogger.Debug("SpeakerTuningControl: Subscribing to DPDAVersionChanger.VersionChangeEvent", "Preset");
                DPDAVersionChanger.VersionChangeEvent += DPDAVersionChanged;
                _subscribedToVersionChange = true;
            }
        }

        /// <summary>
        /// True if the crossover choices contain active, LR12 or LR24; any one of the three is
        /// enough.
        /// </summary>
        public bool AlwaysLaunchAsPopUp => _data.CrossoverChoices.Contains(Crossover.active)
                                           || _data.CrossoverChoices.Contains(Crossover.LR12)
                                           || _data.CrossoverChoices.Contains(Crossover.LR24);

        public void Dispose()
        {
            if (_subscribedToVersionChange)
            {
                DPDAVersionChanger.VersionChangeEvent -= DPDAVersionChanged;
                _subscribedToVersionChange = false;
            }
        }

        private void SendDataAcrossAliases(object sender, SelectionChangedEventArgs e)
        {
            HLogger.Information($"SendDataAcrossAliases: Entry - Container={_viewModel?.CircuitGridModel?.Name ?? "null"}, TopBox={_data?.TopBox}, Sub={_data?.Sub}, Crossover={_data?.Crossover}", "Preset");
            
            IRepeatingArrayOptions options = _viewModel.CircuitGridModel.RepeatingArrayOptions;
            // Repeating arrays always use linked view models; load racks use them only when
            // LinkHardwareConfiguration is true. For example, a LoadRack with
            // LinkHardwareConfiguration false falls back to the aliased view models.
            bool getLinkedArrays = options is { ArrayType: DroppedArrayType.RepeatingArray }
                                   || (options is { ArrayType: DroppedArrayType.LoadRack, LinkHardwareConfiguration: true });
            
            HLogger.Debug($"SendDataAcrossAliases: getLinkedArrays={getLinkedArrays}, ArrayType={options?.ArrayType}", "Preset");
            
            var aliases = getLinkedArrays 
                ? _viewModel.GetLinkedViewModels(false)
                : _viewModel.GetAliasedViewModels();
            
            foreach (ICircuitableContainerViewModel alias in aliases)
            {
                // Skips the control's own view model and any alias whose data already equals
                // _data, so CopyAliasData runs only where the data differs.
                if (alias != _viewModel && !alias.CircuitGridModel.TuningData.Equals(_data))
                {
                    HLogger.Debug($"SendDataAcrossAliases: Copying tuning data to alias={alias.CircuitGridModel?.Name ?? "null"}", "Preset");
                    alias.CircuitGridModel.TuningData.CopyAliasData(_data);
                }
            }
            
            // The count enumerates the alias sequence a second time.
            HLogger.Information($"SendDataAcrossAliases: Exit - Processed {aliases?.Count() ?? 0} aliases", "Preset");
        }

        private void StackPanel_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only once the control is loaded and only on a change to visible. The refresh is
            // queued on the dispatcher, so it runs after this handler returns.
            if (IsLoaded && (bool)e.NewValue)
            {
                if (this.TryFindParent<CircuitContainer>() is { } cc)
                {
                    Dispatcher.BeginInvoke(new Action(cc.Refresh));
                }
            }
        }

        private void DPDAVersionChanged()
        {
            HLogger.Information($"DPDAVersionChanged: DPDA version changed, updating speaker info for Container={_viewModel?.CircuitGridModel?.Name ?? "null"}", "Preset");
            
            // The update needs the view model to implement both interfaces; otherwise only a
            // warning is logged and the data is left unchanged.
            if (_viewModel is ISendSpeakerTuning sendSpeakerTuning && _viewModel is IHaveICircuits haveICircuits)
            {
                _data.UpdateSpeakerInfo(sendSpeakerTuning, haveICircuits);
            }
            else
            {
                HLogger.Warning($"DPDAVersionChanged: Cannot update - ISendSpeakerTuning={_viewModel is ISendSpeakerTuning}, IHaveICircuits={_viewModel is IHaveICircuits}", "Preset");
            }
        }

        private void SpeakerTuningControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (LayoutTransform is ScaleTransform scale)
            {
                double realzoom = ServiceLocator.Instance.GetService<ISurface>()?.Scale ?? 1;
                // The 1.6 factor is divided by the surface zoom: a zoom of 2 gives 0.8, and with
                // no surface service the zoom is 1, giving 1.6.
                scale.ScaleX = 1.6 / realzoom;
                scale.ScaleY = 1.6 / realzoom;
            }
        }
    }
}
