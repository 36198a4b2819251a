using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.IO;
using ActiproSoftware.SyntaxEditor;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Entry in the recorded list that carries an integer Index; the constructor fixes its Type
	/// tag.
	/// </summary>
	internal class ClientList : ConfigSettings
	{
		public ClientList(ComponentLoader keywordsID, ComponentLoader windowAvailable, int firstCategory) : base(keywordsID, windowAvailable)
		{
			Index = firstCategory;
			Type = (char)QueueHelper.SearchFile(2671435);
		}
		public int Index
		{
			get;
			set;
		}
	}
}
