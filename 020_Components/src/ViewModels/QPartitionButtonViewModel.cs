/*
 * A button view model that takes mouse presses only while the state machine is in Online.Go mode.
 * It also blocks changes to any variable whose parent is a room combine that is not attached to
 * venue controls.
 */
using Foundation;
using Foundation.Interfaces;
using System.Windows.Input;
using Utilities;

namespace Components.ViewModels
{
    public class QPartitionButtonViewModel : QButtonViewModel, IQPartitionButtonViewModel
    {
        private IStateMachine _stateMachine;

        public QPartitionButtonViewModel(IQMultiParameterModel model,IStateMachine stateMachine) : base(model)
        {
            _stateMachine = stateMachine;
        }

        public override bool HandleSelectionCanvasMouseDown(MouseButtonEventArgs e)
        {
            if (_stateMachine.IsInMode(Online.Go))
            {
                base.HandleSelectionCanvasMouseDown(e);
                return true;
            }
            // Returning false outside Online.Go leaves the press unhandled by this view model.
            return false;
        }

        protected override bool CanSVIChange(IStateVariableItem svi)
        {
            IRoomCombine roomCombineSV = null;
            if (svi != null && svi.SV != null) roomCombineSV = svi.SV.Parent as IRoomCombine;
            if (roomCombineSV != null)
            {
                // Room-combine variables need both venue attachment and the base rule; other
                // variables use the base rule alone.
                return roomCombineSV.AttachedToVenueControls && base.CanSVIChange(svi);
            }
            return base.CanSVIChange(svi);
        }

    }
}
