/*
 * Extends the base owner/data pair with an integer Index taken from the constructor, and stamps
 * Type with a char looked up through QueueHelper.SearchFile.
 */
using System;
using GARSALIX.Components.PDF4NET;
using ActiproSoftware.SyntaxEditor;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ClientList : ConfigSettings
	{
		public ClientList(PdfObject keywordsID, PdfObject windowAvailable, int firstCategory) : base(keywordsID, windowAvailable)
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
