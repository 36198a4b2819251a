/*
 * Stores integer-keyed COS values in a tree of dictionaries laid out as a PDF number tree: leaves
 * hold a Nums array of alternating key/value entries, and inner nodes hold a Kids array of
 * children, each with a two-element Limits range. ConnectBuilder inserts, FindConnection removes
 * and ReduceStore looks up. A root with its own Nums is used as a single flat leaf; otherwise the
 * Kids are walked to build the path of nodes down to a leaf.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class NetworkHelper
	{
		private PDFCosDictionary lastTimer;
		/// <summary>
		/// Builds an empty tree whose root has no Nums, only Kids holding one leaf with an empty
		/// Nums array and Limits [0, 0], so every call takes the Kids path.
		/// </summary>
		internal NetworkHelper()
		{
			PDFCosDictionaryContainer pDFCosDictionaryContainer = new PDFCosDictionaryContainer();
			pDFCosDictionaryContainer[Core.PDFNames.Nums] = new PDFCosArray();
			PDFCosArray pDFCosArray = new PDFCosArray();
			pDFCosArray.Add(new PDFCosNumber(0.0));
			pDFCosArray.Add(new PDFCosNumber(0.0));
			pDFCosDictionaryContainer[Core.PDFNames.Limits] = pDFCosArray;
			PDFCosArray pDFCosArray2 = new PDFCosArray();
			pDFCosArray2.Add(pDFCosDictionaryContainer);
			this.lastTimer = new PDFCosDictionaryContainer();
			this.lastTimer[Core.PDFNames.Kids] = pDFCosArray2;
		}
		internal NetworkHelper(PDFCosDictionary lastTimer)
		{
			this.lastTimer = lastTimer;
		}
		internal PDFCosDictionary DisablePackage
		{
			get
			{
				return this.lastTimer;
			}
		}
		/// <summary>
		/// Inserts key lastTimer with value reasonCount; ConnectTemplate finds the path,
		/// ConnectForm widens the Limits of every node on it, and then the pair goes into the leaf.
		/// </summary>
		internal void ConnectBuilder(int lastTimer, PDFCosObject reasonCount)
		{
			if (this.lastTimer[Core.PDFNames.Nums] != null)
			{
				NetworkHelper.ListBuilder(this.lastTimer[Core.PDFNames.Nums] as PDFCosArray, lastTimer, reasonCount);
				return;
			}
			PDFCosArray p = this.lastTimer[Core.PDFNames.Kids] as PDFCosArray;
			List<PDFCosDictionary> list = this.ConnectTemplate(p, lastTimer);
			this.ConnectForm(list, lastTimer);
			// The last node on the path is the leaf; it gets a fresh Nums array if it had none.
			PDFCosDictionary pDFCosDictionary = list[list.Count - 1];
			PDFCosArray pDFCosArray = pDFCosDictionary[Core.PDFNames.Nums] as PDFCosArray;
			if (pDFCosArray == null)
			{
				pDFCosArray = new PDFCosArray();
				pDFCosDictionary[Core.PDFNames.Nums] = pDFCosArray;
			}
			NetworkHelper.ListBuilder(pDFCosArray, lastTimer, reasonCount);
		}
		/// <summary>
		/// Removes the first entry with key lastTimer; Limits are not shrunk, so ranges may end up
		/// wider than the keys they hold.
		/// </summary>
		internal void FindConnection(int lastTimer)
		{
			if (this.lastTimer[Core.PDFNames.Nums] != null)
			{
				NetworkHelper.QuoteAssistant(this.lastTimer[Core.PDFNames.Nums] as PDFCosArray, lastTimer);
				return;
			}
			PDFCosArray p = this.lastTimer[Core.PDFNames.Kids] as PDFCosArray;
			List<PDFCosDictionary> list = this.ExtractPackage(p, lastTimer);
			// ExtractPackage ends the list with null when no range contains the key, which makes
			// this a no-op for keys outside every leaf.
			PDFCosDictionary pDFCosDictionary = list[list.Count - 1];
			if (pDFCosDictionary != null)
			{
				PDFCosArray p2 = pDFCosDictionary[Core.PDFNames.Nums] as PDFCosArray;
				NetworkHelper.QuoteAssistant(p2, lastTimer);
			}
		}
		internal PDFCosObject ReduceStore(int lastTimer)
		{
			PDFCosObject result = null;
			if (this.lastTimer[Core.PDFNames.Nums] != null)
			{
				result = NetworkHelper.PrintQueue(this.lastTimer[Core.PDFNames.Nums] as PDFCosArray, lastTimer);
			}
			else
			{
				PDFCosArray p = this.lastTimer[Core.PDFNames.Kids] as PDFCosArray;
				List<PDFCosDictionary> list = this.ExtractPackage(p, lastTimer);
				PDFCosDictionary pDFCosDictionary = list[list.Count - 1];
				if (pDFCosDictionary != null)
				{
					PDFCosArray p2 = pDFCosDictionary[Core.PDFNames.Nums] as PDFCosArray;
					result = NetworkHelper.PrintQueue(p2, lastTimer);
				}
			}
			return result;
		}
		/// <summary>
		/// Keeps Nums sorted: keys sit at even indexes with values after them, and the pair goes
		/// before the first larger key. An equal key does not stop the scan, so inserting 5 into
		/// keys 1, 5, 9 places it at index 4, after the existing 5.
		/// </summary>
		private static void ListBuilder(PDFCosArray lastTimer, int reasonCount, PDFCosObject sessionList)
		{
			int i = 0;
			while (i < lastTimer.Length)
			{
				if ((lastTimer[i] as PDFCosNumber).Value > (double)reasonCount)
				{
					break;
				}
				i += 2;
			}
			lastTimer.Insert(i, new PDFCosNumber((double)reasonCount));
			lastTimer.Insert(i + 1, sessionList);
		}
		private static void QuoteAssistant(PDFCosArray lastTimer, int reasonCount)
		{
			int i = 0;
			while (i < lastTimer.Length)
			{
				if ((lastTimer[i] as PDFCosNumber).Value == (double)reasonCount)
				{
					// The value goes first so that index i still points at the key.
					lastTimer.RemoveAt(i + 1);
					lastTimer.RemoveAt(i);
					break;
				}
				i += 2;
			}
		}
		private static PDFCosObject PrintQueue(PDFCosArray lastTimer, int reasonCount)
		{
			PDFCosObject result = null;
			int i = 0;
			while (i < lastTimer.Length)
			{
				if ((lastTimer[i] as PDFCosNumber).Value == (double)reasonCount)
				{
					result = lastTimer[i + 1];
					break;
				}
				i += 2;
			}
			return result;
		}
		private List<PDFCosDictionary> ConnectTemplate(PDFCosArray lastTimer, int reasonCount)
		{
			List<PDFCosDictionary> list = new List<PDFCosDictionary>();
			this.ConnectTemplate(lastTimer, reasonCount, list);
			return list;
		}
		/// <summary>
		/// Per level, chooses the first child whose upper limit is at least the key, or the last
		/// child when the key exceeds them all, then descends until a node without Kids is added;
		/// with children [0, 10] and [11, 20], keys 15 and 25 both pick the second.
		/// </summary>
		private void ConnectTemplate(PDFCosArray lastTimer, int reasonCount, List<PDFCosDictionary> sessionList)
		{
			PDFCosDictionary pDFCosDictionary = null;
			for (int i = 0; i < lastTimer.Length; i++)
			{
				pDFCosDictionary = null;
				PDFCosDictionary pDFCosDictionary2 = lastTimer[i] as PDFCosDictionary;
				PDFCosArray pDFCosArray = pDFCosDictionary2[Core.PDFNames.Limits] as PDFCosArray;
				double value = (pDFCosArray[0] as PDFCosNumber).Value;
				int num = (int)(pDFCosArray[1] as PDFCosNumber).Value;
				if (reasonCount <= num)
				{
					pDFCosDictionary = pDFCosDictionary2;
				}
				else
				{
					if (i == lastTimer.Length - 1)
					{
						pDFCosDictionary = pDFCosDictionary2;
					}
				}
				if (pDFCosDictionary != null)
				{
					sessionList.Add(pDFCosDictionary);
					PDFCosArray p = pDFCosDictionary[Core.PDFNames.Kids] as PDFCosArray;
					if (p == null)
					{
						break;
					}
					this.ConnectTemplate(p, reasonCount, sessionList);
					return;
				}
			}
		}
		/// <summary>
		/// Stretches each node's Limits to cover the key and sets AllocateMethod when a bound
		/// changes; Limits [11, 20] with key 25 become [11, 25].
		/// </summary>
		private void ConnectForm(List<PDFCosDictionary> lastTimer, int reasonCount)
		{
			for (int i = 0; i < lastTimer.Count; i++)
			{
				PDFCosArray pDFCosArray = lastTimer[i][Core.PDFNames.Limits] as PDFCosArray;
				int num = (int)(pDFCosArray[0] as PDFCosNumber).Value;
				int num2 = (int)(pDFCosArray[1] as PDFCosNumber).Value;
				if (reasonCount < num)
				{
					(pDFCosArray[0] as PDFCosNumber).Value = (double)reasonCount;
					pDFCosArray.AllocateMethod = true;
				}
				if (reasonCount > num2)
				{
					(pDFCosArray[1] as PDFCosNumber).Value = (double)reasonCount;
					pDFCosArray.AllocateMethod = true;
				}
			}
		}
		private List<PDFCosDictionary> ExtractPackage(PDFCosArray lastTimer, int reasonCount)
		{
			List<PDFCosDictionary> list = new List<PDFCosDictionary>();
			this.ExtractPackage(lastTimer, reasonCount, list);
			return list;
		}
		/// <summary>
		/// Follows the first child whose inclusive range holds the key, descending while it has
		/// Kids; if no child at a level matches, null is appended.
		/// </summary>
		private void ExtractPackage(PDFCosArray lastTimer, int reasonCount, List<PDFCosDictionary> sessionList)
		{
			bool flag = false;
			for (int i = 0; i < lastTimer.Length; i++)
			{
				PDFCosDictionary pDFCosDictionary = lastTimer[i] as PDFCosDictionary;
				PDFCosArray pDFCosArray = pDFCosDictionary[Core.PDFNames.Limits] as PDFCosArray;
				int num = (int)(pDFCosArray[0] as PDFCosNumber).Value;
				int num2 = (int)(pDFCosArray[1] as PDFCosNumber).Value;
				if (reasonCount >= num && reasonCount <= num2)
				{
					sessionList.Add(pDFCosDictionary);
					PDFCosArray p = pDFCosDictionary[Core.PDFNames.Kids] as PDFCosArray;
					if (p != null)
					{
						this.ExtractPackage(p, reasonCount, sessionList);
					}
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				sessionList.Add(null);
			}
		}
	}
}
