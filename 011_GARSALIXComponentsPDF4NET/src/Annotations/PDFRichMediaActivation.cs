/*
 * Holds the dictionary that says when rich media content is activated, with a presentation
 * sub-dictionary and an optional configuration. The public constructor fills in defaults, and the
 * internal one wraps a stored dictionary. ActivationCondition converts between the enum and the
 * Condition name. Configuration keeps the assigned object and writes its FindProject dictionary
 * into the Configuration entry. FindProject hands the dictionary to the owner that stores it.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET.Annotations
{
	public class PDFRichMediaActivation
	{
		/// <summary>
		/// Every property reads from or writes to this dictionary, so changes show up in whatever
		/// document holds it.
		/// </summary>
		private PDFCosDictionary cosDictionary;
		/// <summary>
		/// Kept separately from the dictionary, so the getter returns the same object that was
		/// assigned or wrapped.
		/// </summary>
		private PDFRichMediaConfiguration configuration;
		public PDFRichMediaActivation()
		{
			// The presentation sub-dictionary turns off four flags and sets Style to Embedded.
			PDFCosDictionary dictionary = new PDFCosDictionary();
			dictionary[PDFNames.NavigationPane] = PDFCosBoolean.False;
			dictionary[PDFNames.PassContextClick] = PDFCosBoolean.False;
			dictionary[PDFNames.Toolbar] = PDFCosBoolean.False;
			dictionary[PDFNames.Transparent] = PDFCosBoolean.False;
			dictionary[PDFNames.Style] = PDFNames.Embedded;
			this.cosDictionary = new PDFCosDictionary();
			// XA is the default condition, which the getter reports as ExplicitActivation.
			this.cosDictionary[PDFNames.Condition] = PDFNames.XA;
			this.cosDictionary[PDFNames.Presentation] = dictionary;
			this.cosDictionary[PDFNames.Type] = PDFNames.RichMediaActivation;
		}
		internal PDFRichMediaActivation(PDFCosDictionary cosDictionary)
		{
			this.cosDictionary = cosDictionary;
			// A stored configuration is wrapped so Configuration reads it; its instances are
			// matched against no assets of the content.
			PDFCosDictionary cosConfiguration = this.cosDictionary[PDFNames.Configuration] as PDFCosDictionary;
			if (cosConfiguration != null)
			{
				this.configuration = new PDFRichMediaConfiguration(cosConfiguration, new PDFRichMediaAssetCollection());
			}
		}
		internal PDFCosDictionary FindProject
		{
			get
			{
				return this.cosDictionary;
			}
		}
		public PDFRichMediaActivationCondition ActivationCondition
		{
			get
			{
				// The entry is read under a fixed key with a fixed default. Text equal to that
				// default gives ExplicitActivation, two other values map to PageOpen and
				// PageVisible, and any unrecognised text also falls back to ExplicitActivation.
				PDFRichMediaActivationCondition result = PDFRichMediaActivationCondition.ExplicitActivation;
				string text = this.cosDictionary.UpdateDevice(TreeNodeStack.SortEmulator(412036), TreeNodeStack.SortEmulator(417824));
				if (!(text == TreeNodeStack.SortEmulator(417824)))
				{
					if (text == TreeNodeStack.SortEmulator(415418))
					{
						result = PDFRichMediaActivationCondition.PageOpen;
					}
					else if (text == TreeNodeStack.SortEmulator(415738))
					{
						result = PDFRichMediaActivationCondition.PageVisible;
					}
				}
				else
				{
					result = PDFRichMediaActivationCondition.ExplicitActivation;
				}
				return result;
			}
			set
			{
				// An enum value outside these three cases leaves the Condition entry unchanged.
				switch (value)
				{
				case PDFRichMediaActivationCondition.ExplicitActivation:
					this.cosDictionary[PDFNames.Condition] = PDFNames.XA;
					break;
				case PDFRichMediaActivationCondition.PageOpen:
					this.cosDictionary[PDFNames.Condition] = PDFNames.PO;
					break;
				case PDFRichMediaActivationCondition.PageVisible:
					this.cosDictionary[PDFNames.Condition] = PDFNames.PV;
					break;
				}
			}
		}
		public PDFRichMediaConfiguration Configuration
		{
			get
			{
				return this.configuration;
			}
			set
			{
				this.configuration = value;
				if (this.configuration != null)
				{
					// Assigning null removes the Configuration entry and clears the field.
					this.cosDictionary[PDFNames.Configuration] = this.configuration.FindProject;
				}
				else
				{
					this.cosDictionary[PDFNames.Configuration] = null;
				}
			}
		}
	}
}
