using System;

namespace Components
{
    /// <summary>
    /// Model of a level meter control.
    /// </summary>
    [Serializable]
    public class QMeterModel : QSubrangedModel
    {
        public QMeterModel()
            : base()
        {
        }
    }
}
