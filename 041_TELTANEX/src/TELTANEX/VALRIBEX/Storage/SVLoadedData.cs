using System;
using Foundation;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Class SVLoadedData
    /// </summary>
    public class SVLoadedData : ISVData, IDisposable
    {
        /// <summary>
        /// Starts as Unknown until a loader sets it. MakeCopy treats Unknown as a non-array type.
        /// </summary>
        private eSvValueTypes _dataType = eSvValueTypes.Unknown;
        private string _Name = string.Empty;
        /// <summary>
        /// Held as object because its real type follows DataType. Min, Max and DefaultValue follow
        /// the same rule.
        /// </summary>
        private object _Value;
        /// <summary>
        /// Defaults to true, so a new instance counts as serializeable unless told otherwise.
        /// </summary>
        private bool _IsSerializeable = true;

        private ushort _ClassID;

        /// <summary>
        /// ClassID
        /// </summary>
        /// <value>The class ID.</value>
        public ushort ClassID
        {
            get { return _ClassID; }
            set { _ClassID = value; }
        }

        private ushort _id;

        /// <summary>
        /// ID
        /// </summary>
        /// <value>The identifier.</value>
        public ushort ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the type of the data.
        /// </summary>
        /// <value>The type of the data.</value>
        public eSvValueTypes DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private object _Min;

        /// <summary>
        /// Gets or sets the min.
        /// </summary>
        /// <value>The min.</value>
        public object Min
        {
            get { return _Min; }
            set { _Min = value; }
        }

        private object _Max;

        /// <summary>
        /// Gets or sets the max.
        /// </summary>
        /// <value>The max.</value>
        public object Max
        {
            get { return _Max; }
            set { _Max = value; }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is serializeable.
        /// </summary>
        /// <value><c>true</c> if this instance is serializeable; otherwise, <c>false</c>.</value>
        public bool IsSerializeable
        {
            get { return _IsSerializeable; }
            set { _IsSerializeable = value; }
        }

        private eSvControlLaw _ControlLaw;

        /// <summary>
        /// Gets or sets the control law.
        /// </summary>
        /// <value>The control law.</value>
        public eSvControlLaw ControlLaw
        {
            get { return _ControlLaw; }
            set { _ControlLaw = value; }
        }

        private object _defaultValue;

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public object DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        private bool _isSensor = false;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sensor.
        /// </summary>
        /// <value><c>true</c> if this instance is sensor; otherwise, <c>false</c>.</value>
        public bool IsSensor
        {
            get { return _isSensor; }
            set { _isSensor = value; }
        }

        private bool _isEventType = false;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is event type.
        /// </summary>
        /// <value><c>true</c> if this instance is event type; otherwise, <c>false</c>.</value>
        public bool IsEventType
        {
            get { return _isEventType; }
            set { _isEventType = value; }
        }

        private bool _isModified = false;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is modified.
        /// </summary>
        /// <value><c>true</c> if this instance is modified; otherwise, <c>false</c>.</value>
        public bool IsModified
        {
            get { return _isModified; }
            set { _isModified = value; }
        }

        /// <summary>
        /// Raw access byte, stored as given with no decoding here.
        /// </summary>
        private byte _AccessRights = 0;

        /// <summary>
        /// Gets or sets the access rights.
        /// </summary>
        /// <value>The access rights.</value>
        public byte AccessRights
        {
            get { return _AccessRights; }
            set { _AccessRights = value; }
        }

        /// <summary>
        /// Both developer access flags start as true, while the other flags start as false.
        /// </summary>
        bool _developerIsWritable = true;

        /// <summary>
        /// Gets or sets a value indicating whether [developer is writable].
        /// </summary>
        /// <value><c>true</c> if [developer is writable]; otherwise, <c>false</c>.</value>
        public bool DeveloperIsWritable
        {
            get { return _developerIsWritable; }
            set { _developerIsWritable = value; }
        }

        bool _developerIsReadable = true;

        /// <summary>
        /// Gets or sets a value indicating whether [developer is readable].
        /// </summary>
        /// <value><c>true</c> if [developer is readable]; otherwise, <c>false</c>.</value>
        public bool DeveloperIsReadable
        {
            get { return _developerIsReadable; }
            set { _developerIsReadable = value; }
        }

        private bool _isProtectedTuning = false;

        public bool IsProtectedTuning
        {
            get { return _isProtectedTuning; }
            set { _isProtectedTuning = value; }
        }

        private bool _isReadOnly = false;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; }
        }

        /// <summary>
        /// Builds a copy that shares no byte buffers with this instance, so changing an array in
        /// the copy leaves the source's Value, Min, Max and DefaultValue untouched. Flags,
        /// identifiers and the name are copied field by field.
        /// </summary>
        private ISVData Clone()
        {
            SVLoadedData sv = new SVLoadedData();
            sv._AccessRights = _AccessRights;
            sv._ClassID = _ClassID;
            sv._ControlLaw = _ControlLaw;
            // DataType is copied before the MakeCopy calls below, although MakeCopy reads this
            // instance's DataType rather than the new one's.
            sv._dataType = _dataType;
            // Each object-typed slot goes through MakeCopy, so byte-array contents are duplicated
            // rather than shared.
            sv._defaultValue = MakeCopy(_defaultValue);
            sv._developerIsReadable = _developerIsReadable;
            sv._developerIsWritable = _developerIsWritable;
            sv._id = _id;
            sv._isEventType = _isEventType;
            sv._isModified = _isModified;
            sv._isSensor = _isSensor;
            sv._IsSerializeable = _IsSerializeable;
            sv._isReadOnly = _isReadOnly;
            sv._isProtectedTuning = _isProtectedTuning;
            sv._Max = MakeCopy(_Max);
            sv._Min = MakeCopy(_Min);
            sv._Name = _Name;
            sv._Value = MakeCopy(_Value);

            return sv;
        }

        /// <summary>
        /// Returns a new array with the same bytes when DataType is ByteArray or DataFileBuffer.
        /// Any other type returns the same reference, which relies on those values being immutable
        /// or boxed. For example, a 4-byte buffer gives a separate 4-byte array with equal
        /// contents.
        /// </summary>
        private object MakeCopy(object value)
        {
            // The choice depends on DataType, not on the runtime type of value. A byte[] stored
            // under any other DataType is returned shared.
            if ((DataType == eSvValueTypes.ByteArray) || (DataType == eSvValueTypes.DataFileBuffer))
            {
                // Array.Clone copies one level only, which is enough for an array of bytes.
                return value == null ? null : (value as byte[]).Clone();
            }
            return value;
        }

        /// <summary>
        /// Holds no resources, so disposing does nothing and the instance stays usable afterwards.
        /// </summary>
        public void Dispose()
        {
            
        }
    }
}
