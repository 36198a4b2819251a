/*
 * Base for content-stream operator objects. Each instance holds an operator type, and a static
 * table maps types to their strings. InsertPath writes that string, and derived classes override
 * it to write their operands first. DeleteControl and SelectNode turn a keyword, given as
 * characters or as bytes, back into a type value.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ToolbarSet
	{
		/// <summary>
		/// Filled once by the static constructor and shared by all instances. ViewOptions,
		/// ConnectImage and InsertPath throw KeyNotFoundException for a type that is missing from
		/// it.
		/// </summary>
		private static Dictionary<PDFContentStreamOperatorType, string> operatorNames;

		private ActionLayout layout;

		private PDFContentStreamOperatorType operatorType;

		public ActionLayout SearchDockingPane
		{
			get
			{
				return layout;
			}
			internal set
			{
				layout = value;
			}
		}

		public PDFContentStreamOperatorType NavigateDrive
		{
			get
			{
				return operatorType;
			}
			// Accepts any value, including a type that has no entry in operatorNames.
			set
			{
				operatorType = value;
			}
		}

		public string ViewOptions => operatorNames[operatorType];

		public ToolbarSet(PDFContentStreamOperatorType type)
		{
			operatorType = type;
		}

		static ToolbarSet()
		{
			operatorNames = new Dictionary<PDFContentStreamOperatorType, string>();
			int[] nameKeys = new int[]
			{
				346123, 13899, 416039, 416044, 416049, 416056, 416061, 416068, 416073, 345369,
				411881, 416078, 416083, 344181, 416088, 416093, 416098, 416103, 416108, 416113,
				416120, 416125, 31440, 345939, 416130, 29625, 345942, 416135, 345378, 346129,
				416140, 346132, 345948, 29633, 345951, 26810, 345366, 345957, 416145, 26825,
				346141, 345969, 416150, 29628, 416155, 416160, 346147, 345975, 29636, 365547,
				366135, 366128, 416165, 416170, 416175, 416180, 416185, 29733, 416190, 416195,
				416200, 416205, 416210, 416215, 416220, 416225, 345372, 346153, 345984, 416230,
				345375, 416235, 32225
			};
			// Entry i takes its key from ProcessOutline(1427907 + 4 * i), so i = 2 reads 1427915,
			// and its string from nameKeys[i]. A repeated key overwrites the earlier entry rather
			// than throwing.
			for (int i = 0; i < nameKeys.Length; i++)
			{
				operatorNames[(PDFContentStreamOperatorType)FileStream.ProcessOutline(1427907 + 4 * i)] = DeploymentProvider.FindCondition(nameKeys[i]);
			}
		}

		internal virtual void InsertPath(Stream stream)
		{
			BitmapHelper.FindCondition(stream, operatorNames[operatorType]);
		}

		internal static PDFContentStreamOperatorType DeleteControl(string keyword)
		{
			int value = FileStream.ProcessOutline(1427851);
			int multiplier = FileStream.ProcessOutline(1427855);
			// Folds the characters into an int, walking from the end of the keyword backward: each
			// character is multiplied by the current multiplier and added, and then the multiplier
			// is scaled.
			for (int index = keyword.Length - FileStream.ProcessOutline(1427859); ((index < FileStream.ProcessOutline(1427871)) ? 1 : 0) == FileStream.ProcessOutline(1427875); index -= FileStream.ProcessOutline(1427867))
			{
				value += keyword[index] * multiplier;
				multiplier *= FileStream.ProcessOutline(1427863);
			}
			return (PDFContentStreamOperatorType)value;
		}

		internal static string ConnectImage(PDFContentStreamOperatorType type)
		{
			return operatorNames[type];
		}

		internal static PDFContentStreamOperatorType SelectNode(byte[] keyword, int length)
		{
			int value = FileStream.ProcessOutline(1427879);
			int multiplier = FileStream.ProcessOutline(1427883);
			// Builds the same weighted sum as DeleteControl over bytes, reading only up to the
			// given length rather than the array's own length.
			for (int index = length - FileStream.ProcessOutline(1427887); ((index < FileStream.ProcessOutline(1427899)) ? 1 : 0) == FileStream.ProcessOutline(1427903); index -= FileStream.ProcessOutline(1427895))
			{
				value += keyword[index] * multiplier;
				multiplier *= FileStream.ProcessOutline(1427891);
			}
			return (PDFContentStreamOperatorType)value;
		}
	}
}
