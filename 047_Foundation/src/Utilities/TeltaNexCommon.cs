using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Utilities
{
    public static class TeltaNexCommon
    {
        /// <summary>
        /// True when one of the dragged data's formats names a type (looked up in the given
        /// assembly) that implements the interface named by interfaceName (its full name, or
        /// Type.ToString() for a constructed generic); that format is returned in dataFormat.
        /// </summary>
        public static bool DoesIObjectDataImplementInterface(IDataObject data, string interfaceName, string assemblyName, out string dataFormat)
        {
            dataFormat = null;
            if (data == null) return false;
            foreach (string format in data.GetFormats())
            {
                Type type = Type.GetType(format + ", " + assemblyName, false) ?? Type.GetType(format, false);
                if (type != null && type.GetInterfaces().Any(i => i.ToString() == interfaceName || i.FullName == interfaceName))
                {
                    dataFormat = format;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Brings a scale saved by an older version into the current zoom range [minimum, maximum]:
        /// a scale outside it is moved to the nearer bound.
        /// </summary>
        public static void UpconvertScale(ref double scale, double minimum, double maximum)
        {
            scale = Math.Max(minimum, Math.Min(maximum, scale));
        }

        /// <summary>True for a VRack device's class id (TeltaNexApplication.VRackClassIDs).</summary>
        public static bool IsVRackDevice(ushort classId)
        {
            return TeltaNexApplication.VRackClassIDs.Contains(classId);
        }

        /// <summary>The member's [Description] text, or its name when it has none.</summary>
        public static string GetEnumDescription(Enum value)
        {
            DescriptionAttribute description = General.GetEnumAttribute<DescriptionAttribute>(value);
            return description != null ? description.Description : value.ToString();
        }
    }
}
