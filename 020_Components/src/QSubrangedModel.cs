using System;
using Foundation.Interfaces;

namespace Components
{
    /// <summary>
    /// Model of a surface control over a continuous range (spinner, meter).
    /// </summary>
    [Serializable]
    public class QSubrangedModel : QMultiParameterModel, IQSubrangedModel
    {
        public QSubrangedModel()
            : base()
        {
        }
    }
}
