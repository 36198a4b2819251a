using System;
using System.Xml.Serialization;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <exclude/>
	public class Activator
	{
		protected ConnectionList keywordsID;


		internal Activator() : base()
		{
			this.keywordsID = new ReferenceManager();
			this.keywordsID[AspectSettings.dataCount] = AspectSettings.nextSyncObject;
		}

		internal Activator(ConnectionList keywordsID) : base()
		{
			this.keywordsID = keywordsID;
		}


		/// <exclude/>
		internal ConnectionList SearchFile
		{
			get 
			{
				return this.keywordsID;
			}
		}

		/// <exclude/>
		internal static Activator RebuildToolbar(ConnectionList keywordsID)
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
