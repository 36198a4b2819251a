/*
 * Splits a combined PDFTextAlign value into the separate horizontal and vertical alignments that
 * string layout works with. The row part of the name (Top, Middle or Bottom) becomes the vertical
 * alignment, and the column part (Left, Center, Right or Justified) becomes the horizontal one.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class PackageLayout
	{
		/// <summary>
		/// ShowPane is static, so calling it needs no instance.
		/// </summary>
		public PackageLayout()
		{
		}

		internal static void ShowPane(Graphics.PDFTextAlign value, out Graphics.PDFStringHorizontalAlign horizontalAlign, out Graphics.PDFStringVerticalAlign verticalAlign)
		{
			// Left and Top are assigned before the switch so both out parameters are definitely
			// assigned. Any value without a case, such as an undefined integer cast to the enum,
			// therefore ends as Left and Top, the same as TopLeft.
			horizontalAlign = Graphics.PDFStringHorizontalAlign.Left;
			verticalAlign = Graphics.PDFStringVerticalAlign.Top;
			// Twelve cases cover each pairing of three rows with four columns; for example,
			// BottomCenter gives Center horizontally and Bottom vertically.
			switch (value)
			{
				#region TopLeft
				case Graphics.PDFTextAlign.TopLeft:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Left;
					verticalAlign = Graphics.PDFStringVerticalAlign.Top;
					break;
				}
					#endregion

					#region TopCenter
				case Graphics.PDFTextAlign.TopCenter:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Center;
					verticalAlign = Graphics.PDFStringVerticalAlign.Top;
					break;
				}

					#endregion

					#region TopRight
				case Graphics.PDFTextAlign.TopRight:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Right;
					verticalAlign = Graphics.PDFStringVerticalAlign.Top;
					break;
				}

					#endregion

					#region TopJustified
				case Graphics.PDFTextAlign.TopJustified:
				{
					// Justified exists only on the horizontal axis, so the row still supplies the
					// vertical part exactly as in the other cases.
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Justified;
					verticalAlign = Graphics.PDFStringVerticalAlign.Top;
					break;
				}

					#endregion

					#region MiddleLeft
				case Graphics.PDFTextAlign.MiddleLeft:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Left;
					verticalAlign = Graphics.PDFStringVerticalAlign.Middle;
					break;
				}

					#endregion

					#region MiddleCenter
				case Graphics.PDFTextAlign.MiddleCenter:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Center;
					verticalAlign = Graphics.PDFStringVerticalAlign.Middle;
					break;
				}

					#endregion

					#region MiddleRight
				case Graphics.PDFTextAlign.MiddleRight:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Right;
					verticalAlign = Graphics.PDFStringVerticalAlign.Middle;
					break;
				}

					#endregion

					#region MiddleJustified
				case Graphics.PDFTextAlign.MiddleJustified:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Justified;
					verticalAlign = Graphics.PDFStringVerticalAlign.Middle;
					break;
				}

					#endregion

					#region BottomLeft
				case Graphics.PDFTextAlign.BottomLeft:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Left;
					verticalAlign = Graphics.PDFStringVerticalAlign.Bottom;
					break;
				}

					#endregion

					#region BottomCenter
				case Graphics.PDFTextAlign.BottomCenter:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Center;
					verticalAlign = Graphics.PDFStringVerticalAlign.Bottom;
					break;
				}

					#endregion

					#region BottomRight
				case Graphics.PDFTextAlign.BottomRight:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Right;
					verticalAlign = Graphics.PDFStringVerticalAlign.Bottom;
					break;
				}

					#endregion

					#region BottomJustified
				case Graphics.PDFTextAlign.BottomJustified:
				{
					horizontalAlign = Graphics.PDFStringHorizontalAlign.Justified;
					verticalAlign = Graphics.PDFStringVerticalAlign.Bottom;
					break;
				}

					#endregion
			}
		}
	}
}
