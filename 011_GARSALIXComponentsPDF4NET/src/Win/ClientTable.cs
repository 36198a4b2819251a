/*
 * Collection of AddinProvider lines; DisconnectAssistant adds up each line's NavigateTreeNode, the
 * largest AttachSymbol among its blocks, and is 0 when the collection is empty.
 */
using System;
using GARSALIX.Components.PDF4NET.Win;
using System.Collections.ObjectModel;
using N = GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ClientTable : Collection<AddinProvider>
	{
		internal ClientTable() { }

		internal Double DisconnectAssistant
		{
			get
			{
				Double totalHeight = 0;
				for (Int32 i = 0; i < Count; i++)
				{
					totalHeight += this[i].NavigateTreeNode;
				}
				return totalHeight;
			}
		}
	}
}
