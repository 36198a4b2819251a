using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.Annotations
{

	/// <summary>This class defines the animation and/or behavior characteristics of a RichMedia annotation’s media instance .
	/// </summary>
	public class PDFRichMediaActivation
	{
		private PDFCosDictionary dictionary;

		private PDFRichMediaConfiguration configuration;

		/// <summary>Creates a new instance of PDFRichMediaActivation class. 
		/// </summary>
		public PDFRichMediaActivation()
		{
			// Defaults for a new activation: explicit activation with an embedded presentation and
			// all presentation flags off.
			PDFCosDictionary presentation = new PDFCosDictionary();
			presentation[PDFNames.NavigationPane] = PDFCosBoolean.False;
			presentation[PDFNames.PassContextClick] = PDFCosBoolean.False;
			presentation[PDFNames.Toolbar] = PDFCosBoolean.False;
			presentation[PDFNames.Transparent] = PDFCosBoolean.False;
			presentation[PDFNames.Style] = PDFNames.Embedded;
			dictionary = new PDFCosDictionary();
			dictionary[PDFNames.Condition] = PDFNames.XA;
			dictionary[PDFNames.Presentation] = presentation;
			dictionary[PDFNames.Type] = PDFNames.RichMediaActivation;
		}

		internal PDFRichMediaActivation(PDFCosDictionary dictionary)
		{
			this.dictionary = dictionary;
			// A stored configuration is wrapped so Configuration reads it; its instances are
			// matched against no assets of the content.
			PDFCosDictionary cosConfiguration = this.dictionary[PDFNames.Configuration] as PDFCosDictionary;
			if (cosConfiguration != null)
			{
				this.configuration = new PDFRichMediaConfiguration(cosConfiguration, new PDFRichMediaAssetCollection());
			}
		}

		internal PDFCosDictionary CosActivation { get { return AddAddin; } }
		internal PDFCosDictionary AddAddin
		{
			get
			{
				return dictionary;
			}
		}

		/// <summary>Gets/Sets the ActivationCondition property, which defines the event upon which media is activated.
		/// </summary>
		public PDFRichMediaActivationCondition ActivationCondition
		{
			get
			{
				PDFRichMediaActivationCondition result = PDFRichMediaActivationCondition.ExplicitActivation;
				// A missing Condition reads as explicit activation; an unknown value also falls
				// back to ExplicitActivation.
				string text = dictionary.QuoteContext("/Condition", "/XA");
				switch (text)
				{
					default:
						if (!(text == "/PO"))
						{
							if (text == "/PV")
							{
								result = PDFRichMediaActivationCondition.PageVisible;
							}
						}
						else
						{
							result = PDFRichMediaActivationCondition.PageOpen;
						}
						break;
					case "/XA":
						result = PDFRichMediaActivationCondition.ExplicitActivation;
						break;
				}
				return result;
			}
			set
			{
				// Values outside the three known conditions leave the stored condition unchanged.
				switch (value)
				{
					case PDFRichMediaActivationCondition.ExplicitActivation:
						dictionary[PDFNames.Condition] = PDFNames.XA;
						break;
					case PDFRichMediaActivationCondition.PageOpen:
						dictionary[PDFNames.Condition] = PDFNames.PO;
						break;
					case PDFRichMediaActivationCondition.PageVisible:
						dictionary[PDFNames.Condition] = PDFNames.PV;
						break;
				}
			}
		}

		/// <summary>Gets/Sets the Configuration property, which references a single PDFRichMediaConfiguration object in the RichMediaContent dictionary.
		/// </summary>
		/// <value>The configuration.</value>
		public PDFRichMediaConfiguration Configuration
		{
			get
			{
				return configuration;
			}
			set
			{
				// Setting null removes the Configuration entry from the dictionary; otherwise the
				// configuration's own dictionary is stored, so later edits to it show up here.
				configuration = value;
				PDFCosDictionary pDFCosDictionary = dictionary;
				PDFCosName key = PDFNames.Configuration;
				PDFCosDictionary cosObject;
				if (configuration == null)
				{
					cosObject = null;
				}
				else
				{
					cosObject = configuration.AddAddin;
				}
				pDFCosDictionary[key] = cosObject;
			}
		}
	}
}
