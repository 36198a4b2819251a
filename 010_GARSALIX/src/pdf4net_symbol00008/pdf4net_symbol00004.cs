/*
 * Orders markup annotations so that one whose pdf4net_symbol00001() is null comes first, and an
 * annotation sorts before any annotation that refers to it. Objects that are not markup
 * annotations sort before those that are. Unrelated pairs compare as equal.
 */
using System.Collections;

using GARSALIX.Components.PDF4NET.Annotations;

namespace pdf4net_symbol00008
{
	internal class pdf4net_symbol00004: IComparer
	{
		public pdf4net_symbol00004()
		{
		}

		public int Compare(object x, object y)
		{
			PDFBaseMarkupAnnotation first = x as PDFBaseMarkupAnnotation;
			PDFBaseMarkupAnnotation second = y as PDFBaseMarkupAnnotation;
			if (first != null && second != null)
			{
				if (first.pdf4net_symbol00001() == null && second.pdf4net_symbol00001() == null)
				{
					return 0;
				}
				if (first.pdf4net_symbol00001() == null)
				{
					return -1;
				}
				if (second.pdf4net_symbol00001() == null)
				{
					return 1;
				}
				if (first.pdf4net_symbol00001() == second.pdf4net_symbol00001())
				{
					return 0;
				}
				// For example, if B refers to A, Compare(A, B) returns -1 here, and Compare(B, A)
				// returns 1 through the next check.
				if (first == second.pdf4net_symbol00001())
				{
					return -1;
				}
				if (first.pdf4net_symbol00001() == second)
				{
					return 1;
				}
				return 0;
			}
			if (first == null && second == null)
			{
				return 0;
			}
			if (first == null)
			{
				return -1;
			}
			return 1;
		}
	}
}
