using System.Collections.Generic;
using Caliburn.Micro;
using Foundation.ControlPanels;
using Foundation.Interfaces;

namespace PMShell.ViewModels
{
    /// <summary>
    /// The gallery of master control panels shown in the ribbon; emptied when the file is closed.
    /// </summary>
    public class MasterPanelGalleryViewModel : PropertyChangedBase, IMasterPanelGalleryViewModel
    {
        private readonly List<IGalleryHandle> _masterPanelGallery = new List<IGalleryHandle>();

        public IList<IGalleryHandle> MasterPanelGallery
        {
            get { return _masterPanelGallery; }
        }

        public void RevertToDefault()
        {
            _masterPanelGallery.Clear();
            NotifyOfPropertyChange(() => MasterPanelGallery);
        }
    }
}
