/*
 * Holds the text runs selected on one page and builds the plain text of the selection once, in the
 * constructor. Runs are joined in collection order. A line break or a space is placed between two
 * runs depending on where they sit on the page after rotation.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Components.EvmeLix.Text
{
	public class PDFTextSelection
	{
		private PDFPage page;

		private PDFTextRunSelectionCollection selectedTextRuns;

		private string text;

		internal PDFPage Page
		{
			get
			{
				return this.page;
			}
		}

		public PDFTextRunSelectionCollection SelectedTextRuns
		{
			get
			{
				return this.selectedTextRuns;
			}
		}

		public string Text
		{
			get
			{
				return this.text;
			}
		}

		internal PDFTextSelection(List<PDFTextRunSelection> textRunSelections, PDFPage page)
		{
			this.selectedTextRuns = new PDFTextRunSelectionCollection(textRunSelections);
			this.page = page;
			this.text = this.BuildText();
		}

		/// <summary>
		/// Each run's text matrix is combined with the page rotation matrix, so that the
		/// comparisons work in rotated page space.
		/// </summary>
		private string BuildText()
		{
			StringBuilder stringBuilder = new StringBuilder();
			PDFMatrix previousTextMatrix = null;
			double previousWidth = 0.0;
			double[] mediaBox = this.page.GetMediaBox();
			int rotationAngle = (int)this.page.Rotation;
			PDFMatrix rotationMatrix = new PDFMatrix();
			AnnotationAppearance.PageGeometry.ApplyRotationToMatrix(mediaBox[0], mediaBox[1], mediaBox[2], mediaBox[3], rotationAngle, rotationMatrix);
			PDFMatrix pageMatrix = new PDFMatrix(rotationMatrix);
			for (int i = 0; i < this.selectedTextRuns.Count; i++)
			{
				if (previousTextMatrix != null)
				{
					PDFMatrix previousMatrix = new PDFMatrix(pageMatrix);
					previousMatrix.Multiply(previousTextMatrix);
					PDFMatrix currentMatrix = new PDFMatrix(pageMatrix);
					currentMatrix.Multiply(this.selectedTextRuns[i].TextRun.TextMatrix);
					// A vertical shift larger than 0.9 times the font size starts a new line; for
					// example, TY 700 and then 686 at a 12pt size gives 14 > 10.8, so a newline is
					// added.
					if (Math.Abs(previousMatrix.TY - currentMatrix.TY) > Math.Abs(0.9 * this.selectedTextRuns[i].TextRun.FontSize))
					{
						stringBuilder.Append(Environment.NewLine);
					}
					else
					{
						// On the same line, a gap between the previous run's end and this run's
						// start that is larger than a quarter of the scaled font size adds a
						// space; for example, previous TX 100, width 40, current TX 145 at 12pt
						// gives 5 > 3. Because the absolute value is used, overlapping runs can
						// also trigger the space.
						if (Math.Abs(currentMatrix.TX - (previousMatrix.TX + previousWidth)) > 0.25 * this.selectedTextRuns[i].TextRun.GetTextRun().ScaledFontSize)
						{
							stringBuilder.Append(" ");
						}
					}
				}
				stringBuilder.Append(this.selectedTextRuns[i].ToString());
				previousTextMatrix = this.selectedTextRuns[i].TextRun.TextMatrix;
				// The width of the run's bounds is taken as its horizontal extent when measuring
				// the next gap.
				previousWidth = this.selectedTextRuns[i].TextRun.Bounds.Width;
			}
			return stringBuilder.ToString();
		}
	}
}
