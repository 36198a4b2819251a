/*
 * Uses the same owner/data pair as its base and adds a GroupEditor Key from the constructor; Type
 * is stamped with a char looked up through QueueHelper.SearchFile with a different code than
 * ClientList uses.
 */
using System;
using GARSALIX.Components.PDF4NET;
using ActiproSoftware.SyntaxEditor;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class MenuItemLayout : ConfigSettings
	{
		public MenuItemLayout(PdfObject keywordsID, PdfObject windowAvailable, GroupEditor firstCategory) : base(keywordsID, windowAvailable)
		{
			Key = firstCategory;
			Type = (char)QueueHelper.SearchFile(2671499);
		}
		public GroupEditor Key
		{
			get;
			set;
		}
	}
}
