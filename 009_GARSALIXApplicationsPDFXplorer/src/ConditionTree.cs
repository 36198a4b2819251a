/*
 * Keeps a size-limited set of TextFileSite entries: ExtractControl takes out the covering entry
 * with the smallest area, and SearchFile adds entries only while the count is under a limit.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class ConditionTree
	{
		private HashSet<TextFileSite> pool;

		internal ConditionTree()
		{
			this.pool = new HashSet<TextFileSite>();
		}

		internal TextFileSite ExtractControl(int width, int height)
		{
			if (this.pool.Count == QueueHelper.SearchFile(92806))
			{
				return null;
			}

			int smallestArea = QueueHelper.SearchFile(92810);
			TextFileSite best = null;
			foreach (TextFileSite candidate in this.pool)
			{
				int candidateWidth = candidate.FormatTextFile.ToggleDialog;
				int candidateHeight = candidate.FormatTextFile.ToggleAssistant;

				// A covering candidate wins when its area is below the smallest so far; for a
				// 10x10 request, 12x12 (144) beats 20x10 (200) if the starting bound exceeds 144.
				if ((!(candidateWidth >= width && candidateHeight >= height) ? QueueHelper.SearchFile(92814) : (candidateWidth * candidateHeight < smallestArea ? 1 : 0)) != 0)
				{
					best = candidate;
					smallestArea = candidateWidth * candidateHeight;
				}
			}

			if (best != null)
			{
				this.pool.Remove(best);
			}

			return best;
		}

		internal void SearchFile(TextFileSite item)
		{
			if (this.pool.Count < QueueHelper.SearchFile(92818))
			{
				this.pool.Add(item);
			}
		}
	}
}
