/*
 * Extends PageEditor with a settable string (DisableVector) and builds text from it.
 * QuoteCondition fills the char-keyed previousLine table with DriveScope records read through
 * AspectSettings.DisposeTreeNode and GenerateOutline. ChangeDeployment, DetachPartition and
 * ResolveAction join strings from TextFileSerializer.ShowBuilder with nextSyncObject, captionCount
 * and runs of a repeated character. ResolveAction builds its middle part through ChangeDeployment.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	public class Activity : PageEditor
	{
		/// <summary>
		/// The loop visits tokens from first to last inclusive in steps of 23, which gives 105
		/// records, since (1317157 - 1314765) / 23 = 104.
		/// </summary>
		private const int FirstScopeToken = 1314765;
		private const int LastScopeToken = 1317157;
		private const int ScopeTokenStride = 23;

		private string nextSyncObject;
		public Activity()
		{
			handlerHeader = AspectSettings.DisposeTreeNode(1317229) != 0;
		}

		public Activity(string nextValues) : base(nextValues)
		{
			handlerHeader = AspectSettings.DisposeTreeNode(1317233) != 0;
		}

		public string DisableVector
		{
			get
			{
				return nextSyncObject;
			}
			set
			{
				nextSyncObject = value;
			}
		}

		protected override void QuoteCondition()
		{
			// Base setup runs first, and only then are this class's entries added to previousLine.
			base.QuoteCondition();
			timerList = (char)AspectSettings.DisposeTreeNode(1314761);
			windowCollection = TextFileSerializer.ShowBuilder(365496);
			for (int token = FirstScopeToken; token <= LastScopeToken; token += ScopeTokenStride)
			{
				RegisterScope(token);
			}
		}

		/// <summary>
		/// Reads five values at token, token+4, +8, +12 and +16: the key, the code, the value, the
		/// data length, and the data bytes, which GenerateOutline fills. A repeated key overwrites
		/// the earlier entry through the indexer.
		/// </summary>
		private void RegisterScope(int token)
		{
			Dictionary<char, DriveScope> scopes = previousLine;
			int key = AspectSettings.DisposeTreeNode(token);
			int code = AspectSettings.DisposeTreeNode(token + 4);
			int value = AspectSettings.DisposeTreeNode(token + 8);
			byte[] data = new byte[AspectSettings.DisposeTreeNode(token + 12)];
			AspectSettings.GenerateOutline(data, token + 16);
			scopes[(char)key] = new DriveScope((char)code, value, data);
		}

		protected override string ChangeDeployment(string nextValues)
		{
			return TextFileSerializer.ShowBuilder(366154) + nextSyncObject + nextValues;
		}

		protected override string DetachPartition()
		{
			// Stays empty unless nextManager is set and LoadAddin returns a non-null array.
			string text = "";
			if (nextManager)
			{
				char[] array = LoadAddin();
				if (array != null)
				{
					text = new string(array[AspectSettings.DisposeTreeNode(1317181)], AspectSettings.DisposeTreeNode(1317185));
				}
			}
			string[] parts = new string[AspectSettings.DisposeTreeNode(1317189)];
			parts[AspectSettings.DisposeTreeNode(1317193)] = TextFileSerializer.ShowBuilder(366157);
			parts[AspectSettings.DisposeTreeNode(1317197)] = nextSyncObject;
			parts[AspectSettings.DisposeTreeNode(1317201)] = TextFileSerializer.ShowBuilder(346903);
			parts[AspectSettings.DisposeTreeNode(1317205)] = captionCount;
			parts[AspectSettings.DisposeTreeNode(1317209)] = text;
			return string.Concat(parts);
		}

		protected override string ResolveAction()
		{
			// Each run is empty when its character is '\0' or when lastWindow is false.
			string text = (timerList == '\0' || !lastWindow) ? "" : new string(timerList, AspectSettings.DisposeTreeNode(1317213));
			string text2 = (handlerInitialized == '\0' || !lastWindow) ? "" : new string(handlerInitialized, AspectSettings.DisposeTreeNode(1317217));
			char[] array = LoadAddin();
			string arg = new string(array[AspectSettings.DisposeTreeNode(1317221)], AspectSettings.DisposeTreeNode(1317225));
			return text + ChangeDeployment(captionCount + arg) + text2;
		}
	}
}
