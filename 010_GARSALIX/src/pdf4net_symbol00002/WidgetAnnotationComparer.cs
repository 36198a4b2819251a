/*
 * Sorts widget annotations through the non-generic IComparer: first by the index of each
 * annotation's page in its document's page list, then, on the same page, by GetFieldCy.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Filters;
using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.PDFStandardSecurityHandler;
using GARSALIX.Components.PDF4NET.Forms;
using System.Collections;

namespace pdf4net_symbol00002
{
	internal class WidgetAnnotationComparer : IComparer
	{

		public int Compare(Object x, Object y)
		{
			PDFWidgetAnnotation a = (PDFWidgetAnnotation)x;
			PDFWidgetAnnotation b = (PDFWidgetAnnotation)y;
			int pageIndex1 = -1, pageIndex2 = -1;

			// If either page has no document, both indexes stay -1, so only the GetFieldCy values
			// decide.
			if ((a.Page.Document != null) && (b.Page.Document != null))
			{
				pageIndex1 = a.Page.Document.Pages.IndexOf(a.Page);
				pageIndex2 = b.Page.Document.Pages.IndexOf(b.Page);
			}

			if (pageIndex1 != pageIndex2)
				return pageIndex1 - pageIndex2;
			else
				return a.GetFieldCy() - b.GetFieldCy();
		}
	}

}
