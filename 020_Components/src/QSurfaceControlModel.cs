using System;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Caliburn.Micro;
using Foundation.Interfaces;

namespace Components
{
    /// <summary>
    /// Model of a control placed on a surface: its grid size, its kind and the model it stands for.
    /// It can be cut and copied and is editable unless a subclass says otherwise.
    /// </summary>
    [Serializable]
    public class QSurfaceControlModel : ISerializable
    {
        #region Constructors

        public QSurfaceControlModel(int gridSize, SimpleObjects type, IQModel model)
        {
            GridSize = gridSize;
            Type = type;
            Model = model;
        }

        /// <summary>
        /// Reads the grid size and kind from the element's GridSize and Type attributes.
        /// </summary>
        public QSurfaceControlModel(XElement element)
        {
            GridSize = (int?)element.Attribute("GridSize") ?? 0;
            var type = (string)element.Attribute("Type");
            if (type != null)
                Type = (SimpleObjects)Enum.Parse(typeof(SimpleObjects), type);
        }

        protected QSurfaceControlModel(SerializationInfo info, StreamingContext context)
        {
            GridSize = info.GetInt32("GridSize");
            Type = (SimpleObjects)info.GetValue("Type", typeof(SimpleObjects));
        }

        #endregion Constructors

        public int GridSize { get; private set; }

        public SimpleObjects Type { get; private set; }

        public IQModel Model { get; private set; }

        public virtual bool CanCutAndCopy
        {
            get { return true; }
        }

        public virtual bool IsReadonly
        {
            get { return false; }
        }

        /// <summary>The application's state machine, from the service locator.</summary>
        protected IStateMachine StateMachine
        {
            get { return IoC.Get<IStateMachine>(); }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("GridSize", GridSize);
            info.AddValue("Type", Type);
        }
    }
}
