/*
 * Grid cell view model that can be switched active and lists its device state variables.
 */
using System.Collections.Generic;
using Foundation.Interfaces;

namespace WiringUI
{
    public interface IActivatableCellViewModel : ICellViewModel, IGridSelectable, INeedInitialize, IReset
    {
        bool IsActive { get; set; }
        List<IDeviceStateVariable> GetCellSVs();
    }
}
