using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Holds the scope correspoding to one embedded object component. Used
	/// for serializing it.
	/// </summary>
	internal class ComponentScope
	{
		/// <summary>
		/// Scope object cos dictionary.
		/// </summary>
		private PDFCosDictionary m_oScope;

		/// <summary>
		/// The default constructor. Used for creating a root component.
		/// </summary>
		internal ComponentScope()
		{
			// A new root holds one leaf with an empty Nums array and Limits [0 0], so the Kids
			// branch of the lookups always finds a leaf to descend into.
			PDFCosDictionaryContainer oChild = new PDFCosDictionaryContainer();
			oChild[PDFNames.Nums] = new PDFCosArray();
			PDFCosArray oLimitsArray = new PDFCosArray();
			oLimitsArray.Add(new PDFCosNumber(0));
			oLimitsArray.Add(new PDFCosNumber(0));
			oChild[PDFNames.Limits] = oLimitsArray;
			PDFCosArray oKidsArray = new PDFCosArray();
			oKidsArray.Add(oChild);
			m_oScope = new PDFCosDictionaryContainer();
			m_oScope[PDFNames.Kids] = oKidsArray;
		}

		/// <summary>
		/// Constructor that builds a scope object based on an existing
		/// dictionary.
		/// </summary>
		/// <param name="oScope">The dictionary corresponding to the scope tree.</param>
		internal ComponentScope(PDFCosDictionary oScope)
		{
			m_oScope = oScope;
		}

		/// <summary>
		/// Gets the enabling reference corresponding to the component set. 
		/// </summary>
		internal PDFCosDictionary EnableReference
		{
			get
			{
				return m_oScope;
			}
		}

		/// <summary>
		/// Updates the component scope with a new component line.
		/// </summary>
		/// <param name="nComponentNumber">The component number corresponding
		/// to the new added line.</param>
		/// <param name="oLine">The component line location.</param>
		internal void UpdateLine(int nComponentNumber, PDFCosObject oLine)
		{
			// A scope with its own Nums entry is a single flat leaf; otherwise the numbers live in
			// leaves reached through Kids.
			if (m_oScope[PDFNames.Nums] != null)
			{
				this.SortIcon(m_oScope[PDFNames.Nums] as PDFCosArray, nComponentNumber, oLine);
			}
			else
			{
				PDFCosArray oArray = m_oScope[PDFNames.Kids] as PDFCosArray;
				// The path always ends at a leaf: a number above every upper limit falls into the
				// last kid at each level.
				System.Collections.Generic.List<PDFCosDictionary> oFoundList = this.AllocateBuilder(oArray, nComponentNumber);
				// Limits along the whole path are widened before inserting, so later range
				// searches find the new number.
				this.HideMenu(oFoundList, nComponentNumber);
				PDFCosDictionary oContainerSet = oFoundList[oFoundList.Count - 1];
				PDFCosArray oWorkArray = oContainerSet[PDFNames.Nums] as PDFCosArray;
				// A leaf reached without a Nums array gets one created here, so the insert below
				// never sees null.
				if (oWorkArray == null)
				{
					oWorkArray = new PDFCosArray();
					oContainerSet[PDFNames.Nums] = oWorkArray;
				}
				this.SortIcon(oWorkArray, nComponentNumber, oLine);
			}
		}

		/// <summary>
		/// Removes a component line from the scope tree.
		/// </summary>
		/// <param name="nComponentNumber">The component number to remove.</param>
		internal void RegisterPath(int nComponentNumber)
		{
			if (m_oScope[PDFNames.Nums] != null)
			{
				this.RebuildControl(m_oScope[PDFNames.Nums] as PDFCosArray, nComponentNumber);
			}
			else
			{
				PDFCosArray oArray = m_oScope[PDFNames.Kids] as PDFCosArray;
				// Unlike insertion, the path here only follows kids whose limits contain the
				// number; a miss ends the list with null.
				System.Collections.Generic.List<PDFCosDictionary> oFoundList = this.BuildImage(oArray, nComponentNumber);
				PDFCosDictionary oContainerSet = oFoundList[oFoundList.Count - 1];
				// A null last entry means no leaf covers the number, so nothing is removed.
				if (oContainerSet != null)
				{
					PDFCosArray oWorkArray = oContainerSet[PDFNames.Nums] as PDFCosArray;
					this.RebuildControl(oWorkArray, nComponentNumber);
				}
			}
		}

		/// <summary>
		/// Returns, according to the operand number, the object location
		/// in the document.
		/// </summary>
		/// <param name="nComponentNumber">The component number.</param>
		/// <returns>The searched component line.</returns>
		internal PDFCosObject PrintDatabase(int nComponentNumber)
		{
			PDFCosObject oComponentLine = null;
			if (m_oScope[PDFNames.Nums] != null)
			{
				oComponentLine = this.ReduceWindow(m_oScope[PDFNames.Nums] as PDFCosArray, nComponentNumber);
			}
			else
			{
				PDFCosArray oArray = m_oScope[PDFNames.Kids] as PDFCosArray;
				System.Collections.Generic.List<PDFCosDictionary> oFoundList = this.BuildImage(oArray, nComponentNumber);
				PDFCosDictionary oContainerSet = oFoundList[oFoundList.Count - 1];
				// Null when no leaf range covers the number, and the result stays null.
				if (oContainerSet != null)
				{
					PDFCosArray oWorkArray = oContainerSet[PDFNames.Nums] as PDFCosArray;
					oComponentLine = this.ReduceWindow(oWorkArray, nComponentNumber);
				}
			}
			return oComponentLine;
		}

		/// <summary>
		/// Inserts a component line into the scope array, keeping the array
		/// sorted by component number.
		/// </summary>
		/// <param name="oContainerSet">The retrieved component array.</param>
		/// <param name="nComponentNumber">The component number.</param>
		/// <param name="oLine">The line being added.</param>
		private void SortIcon(PDFCosArray oContainerSet, int nComponentNumber, PDFCosObject oLine)
		{
			//insert the object number preserving the sorting property
			int nPos = 0;
			// The array alternates number and value, so only even positions hold keys. The new
			// pair goes before the first larger key, so an equal key lands after the existing one
			// and duplicates are kept rather than replaced. Example: keys 3,7 and number 5 gives
			// 3,5,7.
			for (nPos = 0; nPos < oContainerSet.Length; nPos += 2)
			{
				if ((oContainerSet[nPos] as PDFCosNumber).Value > nComponentNumber)
				{
					break;
				}
			}
			oContainerSet.Insert(nPos, new PDFCosNumber(nComponentNumber));
			oContainerSet.Insert(nPos + 1, oLine);
		}

		/// <summary>
		/// Removes a component line from the scope array.
		/// </summary>
		/// <param name="oContainerSet">The retrieved component array.</param>
		/// <param name="nComponentNumber">The component number.</param>
		private void RebuildControl(PDFCosArray oContainerSet, int nComponentNumber)
		{
			for (int nPos = 0; nPos < oContainerSet.Length; nPos += 2)
			{
				if ((oContainerSet[nPos] as PDFCosNumber).Value == nComponentNumber)
				{
					// The value is removed first so that the key's index stays valid for the
					// second removal.
					oContainerSet.RemoveAt(nPos + 1);
					oContainerSet.RemoveAt(nPos);
					// Only the first pair with that number is removed.
					break;
				}
			}
		}

		/// <summary>
		/// Gets the component line from the scope array.
		/// </summary>
		/// <param name="oContainerSet">The retrieved component array.</param>
		/// <param name="nComponentNumber">The component number.</param>
		/// <returns>The searched component line.</returns>
		private PDFCosObject ReduceWindow(PDFCosArray oContainerSet, int nComponentNumber)
		{
			PDFCosObject oComponentLine = null;
			// Returns null when the number is absent or the array is empty.
			for (int nPos = 0; nPos < oContainerSet.Length; nPos += 2)
			{
				if ((oContainerSet[nPos] as PDFCosNumber).Value == nComponentNumber)
				{
					oComponentLine = oContainerSet[nPos + 1];
					break;
				}
			}
			return oComponentLine;
		}

		/// <summary>
		/// Allocates the dictionary objects containing the specified component.
		/// </summary>
		/// <param name="oContainerSet">The current working dictionary.</param>
		/// <param name="nComponentNumber">The component number.</param>
		/// <returns>The list of scope dictionaries containing the component.</returns>
		private System.Collections.Generic.List<PDFCosDictionary> AllocateBuilder(PDFCosArray oContainerSet, int nComponentNumber)
		{
			System.Collections.Generic.List<PDFCosDictionary> oFoundList = new System.Collections.Generic.List<PDFCosDictionary>();
			this.AllocateBuilder(oContainerSet, nComponentNumber, oFoundList);
			return oFoundList;
		}

        /// <summary>
        /// Allocates the dictionary objects containing the specified component recursively.
        /// </summary>
        /// <param name="contanierArry">Array containing the scope dictionaries.</param>
        /// <param name="nComponentNumber">The component number.</param>
        /// <param name="oFoundList">The list receiving the dictionaries containing the component.</param>
        private void AllocateBuilder(PDFCosArray contanierArry, int nComponentNumber, System.Collections.Generic.List<PDFCosDictionary> oFoundList)
		{
			PDFCosDictionary oFoundDict = null;
			for (int nPos = 0; nPos < contanierArry.Length; nPos++)
			{
				oFoundDict = null;
				PDFCosDictionary oContainerSet = contanierArry[nPos] as PDFCosDictionary;
				PDFCosArray oLimitArray = oContainerSet[PDFNames.Limits] as PDFCosArray;
				double nLowerBound = (oLimitArray[0] as PDFCosNumber).Value;
				int nUpperBound = (int)(oLimitArray[1] as PDFCosNumber).Value;
				// Kids are assumed ordered by range, so the first kid whose upper limit reaches
				// the number is chosen even if the number is below its lower limit; HideMenu then
				// lowers that limit.
				if (nComponentNumber <= nUpperBound)
				{
					oFoundDict = oContainerSet;
				}
				else if (nPos == contanierArry.Length - 1)
				{
					oFoundDict = oContainerSet;
				}
				if (oFoundDict != null)
				{
					oFoundList.Add(oFoundDict);
					PDFCosArray oWorkArray = oFoundDict[PDFNames.Kids] as PDFCosArray;
					if (oWorkArray == null)
					{
						break;
					}
					// Only one kid is followed per level, so the list is a single root-to-leaf
					// path.
					this.AllocateBuilder(oWorkArray, nComponentNumber, oFoundList);
					break;
				}
			}
		}

		/// <summary>
		/// Modifies, if it is needed, the component line limits.
		/// </summary>
		/// <param name="oFoundList">The found set.</param>
		/// <param name="nComponentNumber">The component number.</param>
		private void HideMenu(System.Collections.Generic.List<PDFCosDictionary> oFoundList, int nComponentNumber)
		{
			for (int nPos = 0; nPos < oFoundList.Count; nPos++)
			{
				PDFCosArray oLimitArray = oFoundList[nPos][PDFNames.Limits] as PDFCosArray;
				int nLower = (int)(oLimitArray[0] as PDFCosNumber).Value;
				int nUpper = (int)(oLimitArray[1] as PDFCosNumber).Value;
				// A number outside the current range widens one end, for example limits [4 9] with
				// 2 become [2 9].
				if (nComponentNumber < nLower)
				{
					(oLimitArray[0] as PDFCosNumber).Value = nComponentNumber;
					oLimitArray.JoinActivity = true;
				}
				if (nComponentNumber > nUpper)
				{
					(oLimitArray[1] as PDFCosNumber).Value = nComponentNumber;
					oLimitArray.JoinActivity = true;
				}
			}
		}

        /// <summary>
        /// Gets the scope dictionary sequence.
        /// </summary>
        /// <param name="oContainerSet">The array of scope dictionaries to search.</param>
        /// <param name="nComponentNumber">The component number.</param>
        /// <returns>The scope dictionaries whose limits contain the component; the last entry is null when none matches.</returns>
		private System.Collections.Generic.List<PDFCosDictionary> BuildImage(PDFCosArray oContainerSet, int nComponentNumber)
		{
			System.Collections.Generic.List<PDFCosDictionary> oFoundList = new System.Collections.Generic.List<PDFCosDictionary>();
			this.BuildImage(oContainerSet, nComponentNumber, oFoundList);
			return oFoundList;
		}

		private void BuildImage(PDFCosArray oContainerSet, int nComponentNumber, System.Collections.Generic.List<PDFCosDictionary> oFoundList)
		{
			PDFCosDictionary oFoundDict = null;
			bool bBreak = false;
			for (int nPos = 0; nPos < oContainerSet.Length; nPos++)
			{
				oFoundDict = null;
				PDFCosDictionary oContainer = oContainerSet[nPos] as PDFCosDictionary;
				PDFCosArray oLimitArray = oContainer[PDFNames.Limits] as PDFCosArray;
				int nLowerBound = (int)(oLimitArray[0] as PDFCosNumber).Value;
				int nUpperBound = (int)(oLimitArray[1] as PDFCosNumber).Value;
				// Both limits are inclusive.
				if (nComponentNumber >= nLowerBound && nComponentNumber <= nUpperBound)
				{
					oFoundDict = oContainer;
					oFoundList.Add(oFoundDict);
					PDFCosArray oWorkArray = oFoundDict[PDFNames.Kids] as PDFCosArray;
					if (oWorkArray != null)
					{
						this.BuildImage(oWorkArray, nComponentNumber, oFoundList);
					}
					bBreak = true;
					break;
				}
			}
			// A null marks a failed level, so callers must check the last entry for null before
			// using it.
			if (!bBreak)
			{
				oFoundList.Add(null);
			}
		}		
	}
}
