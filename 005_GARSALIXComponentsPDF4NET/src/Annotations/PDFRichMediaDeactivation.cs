/*
 * Wraps a RichMediaDeactivation dictionary, either a new one with condition /XD or one passed in,
 * and exposes its /Condition entry as an enum. The getter maps the stored name to an enum value
 * and the setter writes the matching name back. CosDeactivation and CloneServer both return this
 * same dictionary, so a change made through DeactivationCondition shows up in it.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.Annotations
{

	/// <summary>This class defines whether or not a RichMedia annotation should continue operating when it is inactive or off-screen.
	/// </summary>
	public class PDFRichMediaDeactivation
	{
		private PDFCosDictionary dictionary;

		/// <summary>Creates a new instance of PDFRichMediaDeactivation class. 
		/// </summary>
		public PDFRichMediaDeactivation()
		{
			dictionary = new PDFCosDictionary();
			// A new instance starts at /XD, which the getter reads as ExplicitDeactivation.
			dictionary[PDFNames.Condition] = PDFNames.XD;
			dictionary[PDFNames.Type] = PDFNames.RichMediaDeactivation;
		}

		/// <summary>
		/// The given dictionary is kept as it is, with no copy and no check of its entries.
		/// </summary>
		internal PDFRichMediaDeactivation(PDFCosDictionary dictionary)
		{
			this.dictionary = dictionary;
		}

		internal PDFCosDictionary CosDeactivation { get { return CloneServer; } }
		internal PDFCosDictionary CloneServer
		{
			get
			{
				return dictionary;
			}
		}

		/// <summary>Gets or sets the DeactivationCondition property.
		/// </summary>
		public PDFRichMediaDeactivationCondition DeactivationCondition
		{
			get
			{
				PDFRichMediaDeactivationCondition result = PDFRichMediaDeactivationCondition.ExplicitDeactivation;
				string text = dictionary.QuoteContext("/Condition", "/XD");
				// Any text other than /PC or /PI leaves the result at ExplicitDeactivation.
				if (text == "/XD")
				{
					result = PDFRichMediaDeactivationCondition.ExplicitDeactivation;
				}
				else if (text == "/PC")
				{
					result = PDFRichMediaDeactivationCondition.PageClose;
				}
				else if (text == "/PI")
				{
					result = PDFRichMediaDeactivationCondition.PageInvisible;
				}
				return result;
			}
			set
			{
				// A value that is not one of the three enum members matches no case and leaves the
				// dictionary unchanged.
				switch (value)
				{
					case PDFRichMediaDeactivationCondition.ExplicitDeactivation:
						dictionary[PDFNames.Condition] = PDFNames.XD;
						break;
					case PDFRichMediaDeactivationCondition.PageClose:
						dictionary[PDFNames.Condition] = PDFNames.PC;
						break;
					case PDFRichMediaDeactivationCondition.PageInvisible:
						dictionary[PDFNames.Condition] = PDFNames.PI;
						break;
				}
			}
		}
	}
}
