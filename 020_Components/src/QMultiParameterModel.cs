using System;
using Foundation.Interfaces;

namespace Components
{
    /// <summary>
    /// Model of a surface control bound to several parameters; the view model built on it holds
    /// the state variable items.
    /// </summary>
    [Serializable]
    public class QMultiParameterModel : IQMultiParameterModel
    {
        #region Constructors

        public QMultiParameterModel()
        {
        }

        #endregion Constructors
    }
}
