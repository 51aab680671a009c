/*
 * Lists accessory choices, each with its display text in a Description attribute. None is -1, and
 * Null, shown as "No Frame", is 0, so the two are separate values.
 */
using System.ComponentModel;
using LACModel;

namespace LACModel
{
	public enum AccessoryType
	{
		[Description("None")]
		None = -1,
		[Description("No Frame")]
		Null = 0,

		
		[Description("V20 DF")]		
		V20_DF,
		[Description("A8 BP")]		
		A8_BP,
		
		[Description("B28 GND")]	
		B28_GND,
		[Description("B28 VT + A12 VT GND")]
		B28_VT_A12_VT_GND,
		[Description("A12 VT GND")]	
		A12_VT_GND,


		[Description("A12 BP")]		
		A12_BP,
		[Description("V20 AF")]		
		V20_AF,
		[Description("V20 AF + EB")]
		V20_AF_EB,
		[Description("V20 AF + 2x EB")]
		V20_AF_2x_EB,
		[Description("V20 BP")]		
		V20_BP,
		[Description("V25 AF")]		
		V25_AF,
		[Description("V25 AF + EB")]
		V25_AF_EB,
		[Description("V25 AF + 2x EB")]
		V25_AF_2x_EB,
		[Description("VT4889 AF")]	
		V25_VT_4889_AF,
		[Description("VT4889 SF")]	
		V25_VT_4889_SF,	
		
		[Description("A6 BP")]		
		A6_BP,
		
		[Description("B1 GND")]		
		B1_GND,
		
		[Description("SRX906LA BP")]
		SRX_906LA_BP,
		[Description("SRX910LA BP")]
		SRX_910LA_BP,	

		/// <summary>
		/// Values are implicit, so COUNT is 20: Null plus the nineteen members above. Inserting a
		/// member in the middle renumbers every later member and COUNT.
		/// </summary>
		[Description("COUNT")]
		COUNT
	}
}
