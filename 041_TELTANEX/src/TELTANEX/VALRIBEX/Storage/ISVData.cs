using System;
using Foundation;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Interface definition for all state variables. Note that there are
    /// both SensorSV and TuningParamSV, as well as derived classes from those.
    /// </summary>
    public interface ISVData : IDisposable
    {
        /// <summary>
        /// Class ID of the object that holds this data.
        /// </summary>
        ushort ClassID { get; set; }

        /// <summary>
        /// Unique identifier within a given class.
        /// </summary>
        ushort ID { get; set; }

        /// <summary>
        /// User understandable name for this state variable.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Maximum value for this state variable.
        /// </summary>
        object Max { get; set; }

        /// <summary>
        /// Minimum value for this state variable.
        /// </summary>
        object Min { get; set; }

        /// <summary>
        /// Value of this state variable.
        /// </summary>
        object Value { get; set; }


        /// <summary>
        /// Access rights are kept in a single byte.
        /// </summary>
        byte AccessRights { get; set; }
        bool IsSensor { get; set; }
        bool IsProtectedTuning { get; set; }
        bool IsEventType { get; set; }
        bool DeveloperIsWritable { get; set; }
        /// <summary>
        /// Developer rights are kept apart from user access rights.
        /// </summary>
        bool DeveloperIsReadable { get; set; }

        /// <summary>
        /// If this is true, then when the value is changed, it will be serialized
        /// into a user preset file and otherwise to venue file.
        /// </summary>
        bool IsSerializeable { get; set; }


        /// <summary>
        /// Marks that the value changed and has not been saved yet.
        /// </summary>
        bool IsModified { get; set; }

        /// <summary>
        /// Whether this SV is read only. This is different from IsSensor, which
        /// is easily settable by the user. This will never allow the user
        /// to set that value. Used quite extensively with state variables
        /// provided by GenericProcessingModules and their user control via 
        /// the UI Editor.
        /// </summary>
        bool IsReadOnly { get; set; }

        /// <summary>
		/// Default value
		/// </summary>
		object DefaultValue { get; set;}

        /// <summary>
        /// Data Type
        /// </summary>
        eSvValueTypes DataType { get; set; }

        /// <summary>
        /// Type of control method
        /// </summary>
        eSvControlLaw ControlLaw { get; set; }


	}
}
