/*
 * Collects, as constants, the XML element and attribute names for function state variables, their
 * function objects and nodes. With the names kept in one place, every use of a name shares one
 * spelling.
 */
namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// XML element and attribute names used when storing function state variables.
	/// </summary>
	public static class FSVXmlStrings
	{
		/// <summary>
		/// Each value is the literal name placed in the XML, so changing a value changes the stored
		/// format.
		/// </summary>
		public const string FSV_FACTORY = "FSVFactory";
		/// <summary>
		/// The constant name mentions an address, but the stored text is only VenueNode.
		/// </summary>
		public const string VENUE_NODE_ADDRESS = "VenueNode";
		public const string FUNCTION_NODE_KEY = "FunctionNodeKey";
		public const string FUNCTION_NODE = "FunctionNode";
		public const string FUNCTION_OBJECTS = "FunctionObjects";
		public const string FUNCTION_OBJECT = "FunctionObject";
		public const string FUNCTION_OBJECT_KEY = "FunctionObjectKey";
		public const string FUNCTION_OBJECT_CLASSID = "FunctionObjectClassID";
		public const string FUNCTION_OBJECT_ADDRESS = "FunctionObjectAddress";
		public const string FUNCTION_SV = "FunctionSV";
		public const string FUNCTION_SV_KEY = "FunctionSVKey";
		public const string FUNCTION_SV_CLASSID = "FunctionSVClassID";
		public const string FUNCTION_SV_NAME = "FunctionSVName";
		public const string FUNCTION_SV_MODE = "FunctionSVMode";
		public const string FUNCTION_SV_FLAGS2 = "FunctionSVFlags2";
		public const string FUNCTION_SV_OWNER = "FunctionSVOwner";
		public const string FUNCTION_SV_OWNER_TYPE = "FunctionSVOwnerType";
		public const string FUNCTION_SV_ID = "FunctionSVID";
		public const string FUNCTION_SV_VALUE = "FunctionSVValue";
		/// <summary>
		/// Stored as FunctionSVBehaviorType, so the constant name and the stored text differ.
		/// </summary>
		public const string FUNCTION_SV_PATH_LABEL_BEHAVIOR = "FunctionSVBehaviorType";
		public const string FUNCTIONS = "Functions";
	}
}
