using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents an output intent defines the color characteristics of an output device on which the 
	/// document will be rendered.
	/// </summary>
	public class PDFOutputIntent
	{
		/// <summary>
		/// The output intent dictionary.
		/// </summary>
		PDFCosDictionary outputIntentDictionary;

		/// <summary>
		/// The destination output profile stream.
		/// </summary>
		PDFIccColorSpace destinationOutputProfile;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFOutputIntent"/> class.
		/// </summary>
		public PDFOutputIntent() : this(new PDFCosDictionaryContainer())
		{
			// This runs after the internal constructor has stored the new dictionary. The setter
			// below requires a non-empty identifier, so "Custom" stands as the default.
			this.outputIntentDictionary[PDFNames.Type] = PDFNames.OutputIntent;
			this.OutputConditionIdentifier = "Custom";
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFOutputIntent"/> class.
		/// </summary>
		/// <param name="outputIntentDictionary">The output intent dictionary.</param>
		internal PDFOutputIntent(PDFCosDictionary outputIntentDictionary)
		{
			this.outputIntentDictionary = outputIntentDictionary;

			// An existing /DestOutputProfile stream is wrapped in an [/ICCBased stream] array,
			// because PDFIccColorSpace is built from that array form.
			PDFCosDictionary profile = outputIntentDictionary[PDFNames.DestOutputProfile] as PDFCosDictionary;

			if(profile != null)
			{
				PDFCosArray iccBase = new PDFCosArray();

				iccBase.Add(PDFNames.ICCBased);
				iccBase.Add(profile);

				this.destinationOutputProfile = new PDFIccColorSpace(iccBase);
			}
		}

		#region Public properties

		/// <summary>
		/// Gets or sets the Output intent dictionary.
		/// </summary>
		/// <value>The Output intent dictionary.</value>
		internal PDFCosDictionary OutputIntentDictionary
		{
			get
			{
				return this.outputIntentDictionary;
			}
			set
			{
				this.outputIntentDictionary = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the output intent.
		/// </summary>
		/// <value>The type of the output intent.</value>
		public PDFOutputIntentType Type
		{
			get
			{
				PDFOutputIntentType type = PDFOutputIntentType.Unknown;

				// Any /S value other than the two mapped ones reads as Unknown.
				string name = this.outputIntentDictionary.GetString("/S", "");

				switch(name)
				{
					case "/GTS_PDFX":
						type = PDFOutputIntentType.PDFX;
						break;
					case "/GTS_PDFA1":
						type = PDFOutputIntentType.PDFA1;
						break;
				}

				return type;
			}
			set
			{
				// Unknown cannot be written back, because it has no name of its own.
				if(value == PDFOutputIntentType.Unknown)
				{
					throw new ArgumentOutOfRangeException("Type", "Output intent type cannot be unknown.");
				}

				switch(value)
				{
					case PDFOutputIntentType.PDFX:
						this.outputIntentDictionary[PDFNames.S] = PDFNames.GTS_PDFX;
						break;
					case PDFOutputIntentType.PDFA1:
						this.outputIntentDictionary[PDFNames.S] = PDFNames.GTS_PDFA1;
						break;
				}
			}
		}

		/// <summary>
		/// Gets or sets a text string that provides a human-readable description of the intended 
		/// output device or production condition (if it is known).
		/// </summary>
		/// <value>The output condition.</value>
		public string OutputCondition
		{
			get
			{
				return this.outputIntentDictionary.GetString("/OutputCondition", null);
			}
			set
			{
				if(value == null)
				{
					this.outputIntentDictionary[PDFNames.OutputCondition] = null;
					return;
				}

				this.outputIntentDictionary[PDFNames.OutputCondition] = new PDFCosString(value);
			}
		}

		/// <summary>
		/// Gets or sets a text string that identifies the intended output device or production condition 
		/// in human-readable form.
		/// </summary>
		/// <value>The output condition identifier.</value>
		/// <exception cref="System.ArgumentNullException">OutputConditionIdentified</exception>
		public string OutputConditionIdentifier
		{
			get
			{
				return this.outputIntentDictionary.GetString("/OutputConditionIdentifier", null);
			}
			set
			{
				if(string.IsNullOrEmpty(value))
				{
					// This throws on an empty string as well as on null, because the identifier
					// entry must always hold a value.
					throw new ArgumentNullException("OutputConditionIdentified");
				}

				this.outputIntentDictionary[PDFNames.OutputConditionIdentifier] = new PDFCosString(value);
			}
		}

		/// <summary>
		/// Gets or sets a URL that gives the location of a registry that provides precise definitions 
		/// for output conditions identified in the OutputConditionIdentifier entry.
		/// </summary>
		/// <value>The output condition URL.</value>
		public string RegistryName
		{
			get
			{
				return this.outputIntentDictionary.GetString("/RegistryName", null);
			}
			set
			{
				if(value == null)
				{
					this.outputIntentDictionary[PDFNames.RegistryName] = null;
					return;
				}

				this.outputIntentDictionary[PDFNames.RegistryName] = new PDFCosString(value);
			}
		}

		/// <summary>
		/// Gets or sets a text string to be used for displaying the output intent metadata inside 
		/// a user interface (UI).
		/// </summary>
		/// <value>The info.</value>
		public string Info
		{
			get
			{
				return this.outputIntentDictionary.GetString("/Info", null);
			}
			set
			{
				if(value == null)
				{
					this.outputIntentDictionary[PDFNames.Info] = null;
					return;
				}

				this.outputIntentDictionary[PDFNames.Info] = new PDFCosString(value);
			}
		}

		/// <summary>
		/// Gets or sets an ICC profile stream that specifies the characteristics of the output device.
		/// </summary>
		/// <value>The destination output profile.</value>
		public PDFIccColorSpace DestinationOutputProfile
		{
			get
			{
				return this.destinationOutputProfile;
			}
			set
			{
				this.destinationOutputProfile = value;

				if(this.destinationOutputProfile == null)
				{
					this.outputIntentDictionary[PDFNames.DestOutputProfile] = null;
					return;
				}

				// Element 1 of the [/ICCBased stream] array is the profile stream itself, and the
				// stream is what /DestOutputProfile stores.
				this.outputIntentDictionary[PDFNames.DestOutputProfile] = this.destinationOutputProfile.CosArray[1];
			}
		}

		#endregion Public properties
	}
}
