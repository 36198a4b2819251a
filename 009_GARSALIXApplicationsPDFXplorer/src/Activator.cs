/*
 * Wraps a PdfDictionary that callers reach through SearchFile. The parameterless constructor
 * builds a fresh ReferenceManager whose dataCount entry is set. RebuildToolbar returns a
 * BookmarkType when the dictionary's managerHeader entry matches a looked-up string, and a plain
 * Activator otherwise.
 */
using System;
using System.Xml.Serialization;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <exclude/>
	public class Activator
	{
		protected PdfDictionary keywordsID;


		internal Activator() : base()
		{
			this.keywordsID = new ReferenceManager();
			this.keywordsID[AspectSettings.dataCount] = AspectSettings.nextSyncObject;
		}

		internal Activator(PdfDictionary keywordsID) : base()
		{
			this.keywordsID = keywordsID;
		}


		/// <exclude/>
		internal PdfDictionary SearchFile
		{
			get 
			{
				return this.keywordsID;
			}
		}

		/// <exclude/>
		internal static Activator RebuildToolbar(PdfDictionary keywordsID)
		{
			Activator layout = null;
			if (keywordsID.BuildEmulator(AspectSettings.managerHeader, "") == LineManager.ExtractControl(19331))
			{
				layout = new BookmarkType(keywordsID);
			}
			else
			{
				layout = new Activator(keywordsID);
			}
			return layout;
		}
		
	}

}
