using System;
using DevExpress.XtraGrid.Views.Base;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class ViewLayout
	{
		/// <summary>
		/// Values of the cross-reference grid's columns: the object number (the row), the offset
		/// and the entry's kind.
		/// </summary>
		private void DeleteProject(object sender, CustomColumnDataEventArgs e)
		{
			CrossReferenceEntry entry = e.Row as CrossReferenceEntry;
			if (!e.IsGetData || entry == null)
			{
				return;
			}
			if (e.Column == userDataCount)
			{
				e.Value = e.ListSourceRowIndex;
			}
			else if (e.Column == lockAvailable)
			{
				e.Value = entry.ToggleDialog;
			}
			else if (e.Column == messageHandle)
			{
				e.Value = ((int)entry.BuildFile).ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
		}
	}
}
