/*
 * Builds the list of views for a screen mode from a sub-screen supplied by the injected factory
 * and the shared properties grid. The same grid instance is added on every call, while the factory
 * is asked for a sub-screen on each build or preview call.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.VELROVEL;

namespace CYNERIO.Utilities
{
    public class VELROVELViewCreaterFacade : IAKGViewCreaterFacade
    {
        private readonly IAKG4ScreenFactory _screenFactory;
        private IPropertiesGrid _propertiesGrid;

        public VELROVELViewCreaterFacade(IAKG4ScreenFactory screenFactory,
           IPropertiesGrid propertiesGrid)
        {
            this._screenFactory = screenFactory;
            this._propertiesGrid = propertiesGrid;
        }
        public IList<IViewAware> CreateViews(ScreenMode mode)
        {
            List<IViewAware> viewList = new List<IViewAware>();
            switch (mode)
            {
                case ScreenMode.HardwareScreen:
                    // The direct cast throws InvalidCastException if the grid is not an
                    // IViewAware, whereas the as-casts below would add null instead.
                    viewList.Add((IViewAware)this._propertiesGrid);
                    break;
                case ScreenMode.BuildScreen:
                    viewList.Add(this._screenFactory.CreateVELROVELSubScreen(mode) as IViewAware);
                    viewList.Add((IViewAware)this._propertiesGrid);
                    break;
                case ScreenMode.PreviewScreen:
                    viewList.Add(this._screenFactory.CreateVELROVELSubScreen(mode) as IViewAware);
                    break;
                // Band and evolution modes yield an empty list, not null.
                case ScreenMode.BandScreen:
                    break;
                case ScreenMode.EvolutionScreen:
                    break;
                default:
                    // Unlisted modes return null, so callers must tell null apart from an empty
                    // list.
                    viewList = null;
                    break;

            }
            return viewList;
        }

    }
}
