using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Keeps the master panels of the venue.
    /// </summary>
    public interface ISupportPanelsModel
    {
        List<string> MasterPanelIds { get; }

        void AddMasterPanel(IMasterControlPanelType panelType);
    }
}
