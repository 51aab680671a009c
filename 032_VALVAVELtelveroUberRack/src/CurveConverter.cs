/*
 * Lets the property grid expand a curve container or curve into its own properties. It also lets
 * the designer emit construction code through the object's parameterless constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// Our converter class used in the CurveContainer property grid
	/// </summary>
	internal class CurveConverter : TypeConverter
	{

		public override System.ComponentModel.PropertyDescriptorCollection GetProperties ( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			// Lists the properties of the value's runtime type, so each curve class shows its own
			// fields.
			return TypeDescriptor.GetProperties( value );
		}

		public override bool GetPropertiesSupported ( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool CanConvertTo ( ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo ( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
			{
				// Builds the object with no arguments; isComplete false tells the serializer to
				// write the properties separately.
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor( value.GetType().GetConstructor( Type.EmptyTypes ), null, false );
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
