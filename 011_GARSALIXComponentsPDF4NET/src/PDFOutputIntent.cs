/*
 * Wraps an output intent dictionary and exposes its subtype, its condition strings and its
 * destination ICC profile as properties that read and write the dictionary directly. The profile
 * is also kept as a PDFIccColorSpace. The constructor builds it from an existing DestOutputProfile
 * entry, and the setter writes element 1 of the profile's ReplaceStub back into the dictionary.
 * The public constructor also sets the Type entry and a default condition identifier.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;
using System;
namespace GARSALIX.Components.PDF4NET
{
	public class PDFOutputIntent
	{
		private PDFCosDictionary dictionary;
		private PDFIccColorSpace profile;
		/// <summary>
		/// The chained constructor runs first on a dictionary with no DestOutputProfile, so the
		/// profile starts as null.
		/// </summary>
		public PDFOutputIntent() : this(new PDFCosDictionaryContainer())
		{
			this.dictionary[PDFNames.Type] = PDFNames.OutputIntent;
			this.OutputConditionIdentifier = TreeNodeStack.SortEmulator(907);
		}
		internal PDFOutputIntent(PDFCosDictionary dictionary)
		{
			this.dictionary = dictionary;
			PDFCosDictionary pDFCosDictionary = dictionary[PDFNames.DestOutputProfile] as PDFCosDictionary;
			if (pDFCosDictionary != null)
			{
				// The colour space is built from an array holding ICCBased and then the profile
				// dictionary. The profile setter later reads it back from index 1.
				PDFCosArray pDFCosArray = new PDFCosArray();
				pDFCosArray.Add(PDFNames.ICCBased);
				pDFCosArray.Add(pDFCosDictionary);
				this.profile = new PDFIccColorSpace(pDFCosArray);
			}
		}
		internal PDFCosDictionary FindProject
		{
			get
			{
				return this.dictionary;
			}
			set
			{
				this.dictionary = value;
			}
		}
		public PDFOutputIntentType Type
		{
			get
			{
				// A missing entry, or one that matches neither subtype, reads as Unknown.
				PDFOutputIntentType result = PDFOutputIntentType.Unknown;
				string text = this.dictionary.UpdateDevice(TreeNodeStack.SortEmulator(603), "");
				if (text == TreeNodeStack.SortEmulator(608))
				{
					result = PDFOutputIntentType.PDFX;
					return result;
				}
				if (text == TreeNodeStack.SortEmulator(627))
				{
					result = PDFOutputIntentType.PDFA1;
				}
				return result;
			}
			set
			{
				if (value == PDFOutputIntentType.Unknown)
				{
					// Unknown cannot be written; any other value that is not handled below leaves
					// the dictionary unchanged.
					throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(648), TreeNodeStack.SortEmulator(657));
				}
				if (value == PDFOutputIntentType.PDFX)
				{
					this.dictionary[PDFNames.S] = PDFNames.GTS_PDFX;
					return;
				}
				if (value == PDFOutputIntentType.PDFA1)
				{
					this.dictionary[PDFNames.S] = PDFNames.GTS_PDFA1;
				}
			}
		}
		public string OutputCondition
		{
			get
			{
				return this.dictionary.UpdateDevice(TreeNodeStack.SortEmulator(732), null);
			}
			set
			{
				// A null value removes the entry, and an absent entry reads back as null.
				// RegistryName and Info follow the same rule.
				if (value == null)
				{
					this.dictionary[PDFNames.OutputCondition] = null;
					return;
				}
				this.dictionary[PDFNames.OutputCondition] = new PDFCosString(value);
			}
		}
		public string OutputConditionIdentifier
		{
			get
			{
				return this.dictionary.UpdateDevice(TreeNodeStack.SortEmulator(765), null);
			}
			set
			{
				// Unlike the other strings, the identifier cannot be cleared: null or empty
				// throws.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(818));
				}
				this.dictionary[PDFNames.OutputConditionIdentifier] = new PDFCosString(value);
			}
		}
		public string RegistryName
		{
			get
			{
				return this.dictionary.UpdateDevice(TreeNodeStack.SortEmulator(869), null);
			}
			set
			{
				if (value == null)
				{
					this.dictionary[PDFNames.RegistryName] = null;
					return;
				}
				this.dictionary[PDFNames.RegistryName] = new PDFCosString(value);
			}
		}
		public string Info
		{
			get
			{
				return this.dictionary.UpdateDevice(TreeNodeStack.SortEmulator(896), null);
			}
			set
			{
				if (value == null)
				{
					this.dictionary[PDFNames.Info] = null;
					return;
				}
				this.dictionary[PDFNames.Info] = new PDFCosString(value);
			}
		}
		public PDFIccColorSpace DestinationOutputProfile
		{
			get
			{
				return this.profile;
			}
			set
			{
				this.profile = value;
				// Setting null removes DestOutputProfile from the dictionary as well as clearing
				// the held profile.
				if (this.profile == null)
				{
					this.dictionary[PDFNames.DestOutputProfile] = null;
					return;
				}
				this.dictionary[PDFNames.DestOutputProfile] = this.profile.ReplaceStub[1];
			}
		}
	}
}
