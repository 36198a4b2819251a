/*
 * Holds the settings dictionary for rich media and keeps its Activation and Deactivation entries
 * in step with two wrapper objects. Both constructors make sure both wrappers exist: stored
 * dictionaries are wrapped as they are, and missing ones are created with their defaults and
 * written back through the internal setters. Each setter stores the wrapper in a field and puts
 * its dictionary into the settings dictionary, or removes the entry on null.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
namespace GARSALIX.Components.PDF4NET.Annotations
{
	public class PDFRichMediaSettings
	{
		private PDFCosDictionary cosDictionary;
		private PDFRichMediaActivation activation;
		private PDFRichMediaDeactivation deactivation;
		public PDFRichMediaSettings()
		{
			this.cosDictionary = new PDFCosDictionaryContainer();
			this.cosDictionary[PDFNames.Type] = PDFNames.RichMediaSettings;
			// Going through the setters, not the fields, also writes the new dictionaries into
			// Activation and Deactivation.
			this.MediaActivation = new PDFRichMediaActivation();
			this.MediaDeactivation = new PDFRichMediaDeactivation();
		}
		internal PDFRichMediaSettings(PDFCosDictionary cosDictionary)
		{
			this.cosDictionary = cosDictionary;
			PDFCosDictionary dictionary = cosDictionary[PDFNames.Activation] as PDFCosDictionary;
			if (dictionary != null)
			{
				// A stored dictionary is wrapped through the field, so the settings dictionary is
				// not rewritten.
				this.activation = new PDFRichMediaActivation(dictionary);
			}
			else
			{
				// A missing or non-dictionary Activation entry is replaced by a default one, which
				// changes the wrapped dictionary.
				this.MediaActivation = new PDFRichMediaActivation();
			}
			PDFCosDictionary dictionary2 = cosDictionary[PDFNames.Deactivation] as PDFCosDictionary;
			if (dictionary2 != null)
			{
				this.deactivation = new PDFRichMediaDeactivation(dictionary2);
			}
			else
			{
				this.MediaDeactivation = new PDFRichMediaDeactivation();
			}
		}
		/// <summary>
		/// Assigning a new dictionary here does not re-read Activation or Deactivation; the fields
		/// keep the earlier wrappers.
		/// </summary>
		internal PDFCosDictionary ToggleFunction
		{
			get
			{
				return this.cosDictionary;
			}
			set
			{
				this.cosDictionary = value;
			}
		}
		public PDFRichMediaActivation MediaActivation
		{
			get
			{
				return this.activation;
			}
			internal set
			{
				this.activation = value;
				if (this.activation != null)
				{
					// The wrapper's FindProject dictionary is shared, not copied, so later changes
					// through MediaActivation show up in this dictionary.
					this.cosDictionary[PDFNames.Activation] = this.activation.FindProject;
				}
				else
				{
					this.cosDictionary[PDFNames.Activation] = null;
				}
			}
		}
		public PDFRichMediaDeactivation MediaDeactivation
		{
			get
			{
				return this.deactivation;
			}
			internal set
			{
				this.deactivation = value;
				if (this.deactivation != null)
				{
					// The deactivation wrapper exposes its dictionary through SortEmulator, and
					// that same dictionary object is stored here.
					this.cosDictionary[PDFNames.Deactivation] = this.deactivation.SortEmulator;
				}
				else
				{
					this.cosDictionary[PDFNames.Deactivation] = null;
				}
			}
		}
	}
}
