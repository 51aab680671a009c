using System;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Caliburn.Micro;
using Controls;
using Foundation;
using Foundation.Interfaces;

namespace Components
{
    [Serializable]
    public class QSurfacePartitionButtonModel : QSurfaceControlModel, IQSurfacePartitionButtonModel
    {
        #region Constructors

        /// <summary>
        /// Instantiates a QSurfacePartitionButtonModel.
        /// </summary>
        public QSurfacePartitionButtonModel(int gridSize, SimpleObjects type, IQModel model) : base(gridSize, type, model)
        {
        }

        /// <summary>
        /// Initializes a new instance of the QSurfacePartitionButtonModel class which deserializes from xml
        /// </summary>
        /// <param name="element">The XElement containing the QSurfacePartitionButtonModel in Xml.</param>
        public QSurfacePartitionButtonModel(XElement element) : base(element)
        {
        }

        /// <summary>
        /// Needed for binary deserialization of this [Serializable] type; it forwards to the base
        /// class.
        /// </summary>
        protected QSurfacePartitionButtonModel(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion Constructors

        #region ICanCopy && ICanPaste Members

        /// <summary>
        /// Partition buttons are never cut or copied, whatever the base class allows.
        /// </summary>
        public override bool CanCutAndCopy
        {
            get { return false; }
        }

        public override bool IsReadonly
        {
            // Read-only whenever the base says so, and also whenever the state machine is not in
            // Offline.Disabled mode.
            get { return base.IsReadonly || !StateMachine.IsInMode(Offline.Disabled); }
        }

        #endregion
    }
}
