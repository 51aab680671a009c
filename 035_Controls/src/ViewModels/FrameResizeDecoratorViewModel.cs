/*
 * Keeps the aspect ratio fixed while the decorated object's background is an image brush, unless
 * Shift is held, and shows the decorator only in presentation mode. The state machine is looked up
 * from the service locator on every access rather than stored.
 */
using Foundation;
using Foundation.Interfaces;
using System;
using System.Windows.Media;
using Utilities;

namespace Controls.ViewModels
{
    /// <summary>
    /// Extends the base class to support images when they cover the whole element.
    /// </summary>
    public class FrameResizeDecoratorViewModel<K> : LockableResizeDecoratorViewModel<K> where  K : IEquatable<K>
    {
        public IStateMachine StateMachine { get { return ServiceLocator.Instance.GetService<IStateMachine>(); } }

        public FrameResizeDecoratorViewModel(IResizableObject viewModel, IGridInfo grid, ISurface surface, K key, IViewModelUndoStore undoStore) 
            : base(viewModel, grid, surface, key, undoStore)
        {

        }

        public bool HasImage
        {
            get
            {
                // Objects that are not ISimpleObject never count as having an image.
                ISimpleObject simpleViewModel = _viewModel as ISimpleObject;
                if(simpleViewModel != null && simpleViewModel.Model.Background is ImageBrush)
                {
                    return (true);
                }
                return (false);
            }
        }

        public override bool MaintainAspectRatio
        {
            get
            {
                if(HasImage == false)
                    return (base.MaintainAspectRatio);
                // With an image, the base setting is ignored and holding Shift frees the ratio.
                return (IsShiftKeyPressed == false);
            }
        }
        public override bool IsVisible
        {
            get
            {
                // Both conditions must hold, so outside presentation mode the decorator stays
                // hidden.
                return(base.IsVisible && StateMachine.IsInMode(MainWorkflow.Presentation));
            }
        }
    }
}
