/*
 * Inherits all behaviour from QMultiParameterModel, adding only a parameterless constructor.
 */
using Caliburn.Micro;

namespace Components
{
    public class QFaderModel : QMultiParameterModel
    {
        #region Constructors

        public QFaderModel()
            : base()
        {
        }

        #endregion Constructors
    }
}
