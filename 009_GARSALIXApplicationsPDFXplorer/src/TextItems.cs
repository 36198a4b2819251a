using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Set text font and size (Tf): the font's resource name, the size and the font it names.
	/// Written from DriveResolver, as its twin in the first commit's operator classes.
	/// </summary>
	public class BookmarkEditor : ConfigTable
	{
		private GroupEditor keywordsID;
		private double windowAvailable;
		private OptionsTree firstCategory;

		internal BookmarkEditor(GroupEditor keywordsID, double windowAvailable, OptionsTree firstCategory)
			: base(PDFContentStreamOperatorType.SetTextFontAndSize)
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			this.firstCategory = firstCategory;
		}


		internal override void PublishSolution(Stream stm)
		{
			// Without a name neither the operands nor the operator are written ("/F1 12 Tf").
			if (keywordsID != null)
			{
				PaneSerializer.SearchFile(stm, keywordsID.EditPage);
				stm.WriteByte((byte)' ');
				PaneSerializer.RebuildToolbar(stm, windowAvailable);
				base.PublishSolution(stm);
			}
		}
	}

	/// <summary>
	/// Show text (Tj): the string and the text run the content extractor made of it. Written from
	/// DriveResolver, as its sibling LineCollection (').
	/// </summary>
	public class EmulatorService : ConfigTable
	{
		private SolutionService childNode;
		private PageTextToken variableMap;

		internal EmulatorService(SolutionService stubID, PageTextToken displaySymbol)
			: base(PDFContentStreamOperatorType.ShowText)
		{
			childNode = stubID;
			variableMap = displaySymbol;
		}



		internal override void PublishSolution(Stream stm)
		{
			if (childNode != null)
			{
				EmulatorLoader.WriteString(stm, childNode);
				base.PublishSolution(stm);
			}
		}
	}

	/// <summary>
	/// Show text with glyph positioning (TJ): the array of strings and numbers and the text run
	/// the content extractor made of it. Written from DriveResolver, as its sibling LineCollection.
	/// </summary>
	public class EmulatorLoader : ConfigTable
	{
		private PdfArray childNode;
		private PageTextToken variableMap;

		internal EmulatorLoader(PdfArray stubID, PageTextToken displaySymbol)
			: base(PDFContentStreamOperatorType.ShowText2)
		{
			childNode = stubID;
			variableMap = displaySymbol;
		}



		internal override void PublishSolution(Stream stm)
		{
			// With no array nothing is written; an empty one still gives "[]" and the operator.
			if (childNode != null)
			{
				stm.WriteByte((byte)'[');
				for (int i = 0; i < childNode.JoinTextFile; i++)
				{
					// Only numbers and strings are written; other items are skipped.
					PdfNumber number = childNode[i] as PdfNumber;
					SolutionService text = childNode[i] as SolutionService;
					if (number != null)
					{
						PaneSerializer.RebuildToolbar(stm, number.EditPage);
					}
					else if (text != null)
					{
						WriteString(stm, text);
					}
				}
				stm.WriteByte((byte)']');
				base.PublishSolution(stm);
			}
		}

		/// <summary>Writes a string as LineCollection does: its stored bytes, else bytes rebuilt from its text.</summary>
		internal static void WriteString(Stream stm, SolutionService text)
		{
			text.JoinAction(stm, text.AttachDirectory != null ? text.AttachDirectory : TreeNodeAttribute.RebuildToolbar(text.EditPage));
		}
	}
}
