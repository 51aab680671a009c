using Foundation;
using Foundation.Interfaces;
using System;
using System.Linq;
using Utilities;

namespace SVOrganizerUtility
{
	/// <summary>
	/// Given a represented object, gets the name to display for it. Uses appropriate prefix (if requested in preferences)
	/// 
	/// NOTE: This class assumes the represented object is a legit represented object (not a string, like "Expanded")
	/// </summary>
	class NameGetter
	{
		public NameGetter(Foundation.Interfaces.IPreferences prefs, object representedObject, Foundation.Interfaces.OrganizedLineRepresentingType representedType)
		{
			_representedObject = representedObject;
			_representedType = representedType;
			_prefs = prefs;
		}

		/// <summary>
		/// State variables, objects and virtual devices show the name first and the converted
		/// address after it, with the true flag.
		/// </summary>
		string GetSVName(IDeviceStateVariable sv)
		{
            return $"{sv.Name} {HexOrDecimalAddressConverter.ConvertSVID(sv.ID, true)}";
		}

		string GetObjName(ISVParent obj)
		{
			// The cast throws InvalidCastException unless obj also implements ISVObject.
			return $"{obj.Name} {HexOrDecimalAddressConverter.ConvertObjectAddress(((ISVObject)obj).IQAddress, true)}";
		}

		string GetVDName(IVirtualDevice vd)
		{
            return $"{vd.Name} {HexOrDecimalAddressConverter.ConvertVDIndex(vd.Index, true)}";
		}

		string GetNodeName(INode node)
		{
			// Nodes invert the pattern: the address comes first as a prefix, converted with the
			// false flag, then the name.
			return $"{ HexOrDecimalAddressConverter.ConvertNodeAddress((uint)node.Address, false)}: {node.Name}";
		}

		object _representedObject;
		OrganizedLineRepresentingType _representedType;
		IPreferences _prefs;
	}
}
