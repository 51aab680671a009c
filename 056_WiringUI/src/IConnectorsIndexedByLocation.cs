/*
 * Finds connector view models by point: CreateIndex builds an index from connectors and grid info,
 * and GetConnectorAtPoint queries it.
 */
using System;
using System.Collections.Generic;
using Foundation.Interfaces;
using System.Windows;

namespace WiringUI
{
    public interface IConnectorsIndexedByLocation
    {
        IDisposable CreateIndex(IEnumerable<IConnectorViewModel> connectors, IGridInfo gridInfo);
        bool IsIndexAvailable { get; }
        IConnectorViewModel GetConnectorAtPoint(Point point);
    }
}
