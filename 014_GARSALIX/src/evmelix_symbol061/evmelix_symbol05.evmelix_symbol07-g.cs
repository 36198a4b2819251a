/*
 * Bit flags for form fields, each with an explicit value. Because the values are explicit, the
 * declaration order does not affect them, and flags combine with bitwise OR.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion
namespace evmelix_symbol061
{
	[Flags]
	internal enum evmelix_symbol051
	{
		ReadOnly            = 0x00000001,
		Required            = 0x00000002,
		NoExport            = 0x00000004,
		NoToggleToOff       = 0x00004000,
		Radio               = 0x00008000,
		Pushbutton          = 0x00010000,
		/// <summary>
		/// RadiosInUnison and RichText share bit 0x02000000. A set bit can mean either one, and
		/// HasFlag cannot tell which was meant.
		/// </summary>
		RadiosInUnison      = 0x02000000,
		Multiline           = 0x00001000,
		Password            = 0x00002000,
		FileSelect          = 0x00100000,
		DoNotSpellCheck     = 0x00400000,
		DoNotScroll         = 0x00800000,
		Comb                = 0x01000000,
		RichText            = 0x02000000,        
		Combo               = 0x00020000,
		Edit                = 0x00040000,
		Sort                = 0x00080000, 
		MultiSelect         = 0x00200000,
		CommitOnSelChange   = 0x04000000,
	}
}
