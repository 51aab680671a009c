/*
 * Exposes a measurement parameter's DisplayName as the Name of a MeasurementInfo, so renaming the
 * info renames the wrapped parameter, not a separately stored name.
 */
using System.Linq;
using Foundation;
using Foundation.Interfaces;

namespace Measurement
{
    /// <summary>
    /// Derived from MeasurementInfo , but owns a MeasurementParam's property : DisplayName
    /// </summary>
    public class MeasChannelInfo: MeasurementInfo
    {
        #region Members
        private IMeasurementParam _model;
        public MeasChannelInfo(IMeasurementParam model)
            :base()
        {
            GuardClause.Confirm("MeasurementParamViewModel c'tor", model);
            this._model = model;
        }
        #endregion
        #region Overrides

        public override string Name
        {
            get
            {
                return this._model.DisplayName;
            }
            set
            {
                // Only an actual change is written through and announced; unlike the base setter,
                // null or blank names are accepted.
                if (this._model.DisplayName != value)
                {
                    this._model.DisplayName = value;
                    NotifyOfPropertyChange(() => Name);
                }
            }
        }
  
        #endregion
    }


}
