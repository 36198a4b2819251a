/*
 * Wraps one dictionary and exposes four of its entries as properties whose setters write into it.
 * The public constructor seeds the two entries whose setters reject empty values, so a new
 * instance starts with both set.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System;

	public class IconStream
	{
		private PdfDictionary keywordsID;

		public IconStream()
		{
			keywordsID = new PdfDictionary();
			keywordsID[AspectSettings.containerDisposed] = new SolutionService("id");
			keywordsID[AspectSettings.propStoreCollection] = new SolutionService("version");
		}

		internal IconStream(PdfDictionary keywordsID)
		{
			this.keywordsID = keywordsID;
		}

		internal PdfDictionary ExtractControl
		{
			get { return keywordsID; }
		}

		public string SearchFile
		{
			get { return keywordsID.BuildEmulator(AspectSettings.containerDisposed, (string)null); }
			set
			{
				// Null or empty is rejected rather than removing the entry, unlike ToggleDialog,
				// where null removes it.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("OutlineID");
				}
				else
				{
					keywordsID[AspectSettings.containerDisposed] = new SolutionService(value);
				}
			}
		}

		public PdfObject RebuildToolbar
		{
			get { return keywordsID[AspectSettings.propStoreCollection]; }
			set
			{
				// Null throws, so this entry can be replaced but not removed through the property.
				if (value == null)
				{
					throw new ArgumentNullException("OutlineVersion");
				}
				else
				{
					keywordsID[AspectSettings.propStoreCollection] = value;
				}
			}
		}

		public string ToggleDialog
		{
			get { return keywordsID.BuildEmulator(AspectSettings.previousVersion, (string)null); }
			set { keywordsID[AspectSettings.previousVersion] = value != null ? new SolutionService(value) : null; }
		}

		public bool ToggleAssistant
		{
			get { return (bool)keywordsID.SelectFile(AspectSettings.wrapperID, false); }
			// False is stored as an explicit PdfBoolean rather than removing the entry.
			set { keywordsID[AspectSettings.wrapperID] = new PdfBoolean(value); }
		}
	}
}
