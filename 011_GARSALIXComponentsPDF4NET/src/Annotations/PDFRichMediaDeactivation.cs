/*
 * Holds the dictionary that says when rich media content is deactivated. The public constructor
 * sets Type and the XD condition, and the internal one wraps a stored dictionary.
 * DeactivationCondition converts between the enum and the Condition name. SortEmulator hands the
 * dictionary to the settings object, which stores it under its Deactivation entry.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET.Annotations
{
	public class PDFRichMediaDeactivation
	{
		private PDFCosDictionary cosDictionary;
		public PDFRichMediaDeactivation()
		{
			this.cosDictionary = new PDFCosDictionary();
			// XD is the default condition, which the getter reports as ExplicitDeactivation.
			this.cosDictionary[PDFNames.Condition] = PDFNames.XD;
			this.cosDictionary[PDFNames.Type] = PDFNames.RichMediaDeactivation;
		}
		internal PDFRichMediaDeactivation(PDFCosDictionary cosDictionary)
		{
			// A wrapped dictionary is used as it is, with no defaults added.
			this.cosDictionary = cosDictionary;
		}
		internal PDFCosDictionary SortEmulator
		{
			get
			{
				return this.cosDictionary;
			}
		}
		public PDFRichMediaDeactivationCondition DeactivationCondition
		{
			get
			{
				// The entry is read under a fixed key with a fixed default. Text equal to that
				// default gives ExplicitDeactivation, two other values map to PageClose and
				// PageInvisible, and anything else also stays ExplicitDeactivation.
				PDFRichMediaDeactivationCondition result = PDFRichMediaDeactivationCondition.ExplicitDeactivation;
				string text = this.cosDictionary.UpdateDevice(TreeNodeStack.SortEmulator(412036), TreeNodeStack.SortEmulator(417824));
				if (!(text == TreeNodeStack.SortEmulator(417824)))
				{
					if (text == TreeNodeStack.SortEmulator(415418))
					{
						result = PDFRichMediaDeactivationCondition.PageClose;
					}
					else if (text == TreeNodeStack.SortEmulator(415738))
					{
						result = PDFRichMediaDeactivationCondition.PageInvisible;
					}
				}
				else
				{
					result = PDFRichMediaDeactivationCondition.ExplicitDeactivation;
				}
				return result;
			}
			set
			{
				// An enum value outside these three cases leaves the Condition entry unchanged.
				switch (value)
				{
				case PDFRichMediaDeactivationCondition.ExplicitDeactivation:
					this.cosDictionary[PDFNames.Condition] = PDFNames.XD;
					break;
				case PDFRichMediaDeactivationCondition.PageClose:
					this.cosDictionary[PDFNames.Condition] = PDFNames.PC;
					break;
				case PDFRichMediaDeactivationCondition.PageInvisible:
					this.cosDictionary[PDFNames.Condition] = PDFNames.PI;
					break;
				}
			}
		}
	}
}
