/*
 * Keeps an ordered list of DeviceSettings and mirrors that order into their dictionaries. Each
 * item's dictionary points to its neighbours through idAvailable and wrapperSet. A parent
 * dictionary holds the first item under windowHeader, the last under fontInstance and a signed
 * counter under urlToken. That parent is the owner's dictionary, or for a list with no owner the
 * nameSet dictionary of the document's LoadConnection.DisconnectBitmap. Each Collection override
 * changes the base list first and then repairs the links, using BuildFile to relink one item from
 * its position.
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents the child items of a <see cref="DeviceSettings"/>. 
	/// </summary>
	public class SelectionLayout : Collection<DeviceSettings>
	{
		#region Fields
		/// <summary>
		/// Null for a top-level list; the overrides then reach the parent dictionary through
		/// document, so document must be set before the list is changed.
		/// </summary>
		private DeviceSettings owner = null; 
		private ClientSerializer document = null; 
		/// <summary>
		/// When false, InsertItem leaves the parent's counter alone; RemoveItem and ClearItems
		/// update it regardless.
		/// </summary>
		private bool updateCount = false; 
		#endregion // Fields 

		#region Construction
		internal SelectionLayout(DeviceSettings owner)
		{
			this.owner = owner; 
			this.updateCount = false; 
		}
		#endregion Construction 

		#region Properties
		internal DeviceSettings RebuildToolbar
		{
			get { return this.owner; }
			set { this.owner = value; }
		}
		internal ClientSerializer ToggleDialog 
		{
			get { return this.document; }
			set { this.document = value; }
		}

		internal bool ToggleAssistant
		{
			get { return this.updateCount; }
			set { this.updateCount = value; }
		}

		#endregion // Properties

		#region Overrides of Collection
		/// <summary>
		/// Insert an item into the collection
		/// </summary>
		protected override void InsertItem(int index, DeviceSettings newItem)
		{
			if (newItem == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(2459));
			}

			// The base insert comes first so Count and Items already include the new item when
			// BuildFile looks up its neighbours.
			base.InsertItem (index, newItem);
			newItem.DeployEditor = this.owner;
			if (this.owner == null)
			{
				// For a top-level item, DeployEditor set to null writes no parent link, so the
				// link to the nameSet dictionary, if one exists, is written here instead.
				PdfDictionary bookmarks = this.document.LoadConnection.DisconnectBitmap[AspectSettings.nameSet] as PdfDictionary;
				if (bookmarks != null)
				{
					newItem.ToggleAssistant[AspectSettings.userDataInitialized] = bookmarks;
				}
			}
			this.BuildFile(index, newItem);
			PdfDictionary exitDict = null;
			if (this.owner != null)
			{
				exitDict = this.owner.ToggleAssistant; 
			}
			else
			{
				exitDict = this.document.LoadConnection.DisconnectBitmap[AspectSettings.nameSet] as PdfDictionary; 
			}
			if (this.updateCount == true)
			{
				// The counter keeps its sign and grows by one in size: 3 becomes 4, -3 becomes -4,
				// a stored 0 becomes -1, and a missing entry read as 1 becomes 2.
				int exitVal = exitDict.ToggleMemory(LineManager.ExtractControl(2446), 1);
				if (exitVal > 0)
				{
					exitVal += 1;
				}
				else
				{
					exitVal -= 1;
				}
				exitDict[AspectSettings.urlToken] = new PdfNumber(exitVal); 
			}
		}

		/// <summary>
		/// Replaces the element of a <see cref="SelectionLayout"/> at the specified position.
		/// </summary>
		/// <param name="index">
		/// <see cref="System.Int32"/> representing the position of the element.
		/// </param>
		/// <param name="newItem">
		/// <see cref="DeviceSettings"/> representing the new element.
		/// </param>
		protected override void SetItem(int index, DeviceSettings newItem)
		{
			if (newItem == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(2459));
			}
			// The outgoing item's neighbour links and parent are cleared before replacement;
			// BuildFile then links the neighbours to the new item.
			DeviceSettings item = this.Items[index]; 
			item.ToggleAssistant[AspectSettings.idAvailable] = null;
			item.ToggleAssistant[AspectSettings.wrapperSet] = null;
			item.DeployEditor = null; 
			base.SetItem(index, newItem);
			newItem.DeployEditor = this.owner;
			this.BuildFile(index, newItem); 
		}

		protected override void RemoveItem(int index)
		{
			DeviceSettings item = this.Items[index];
			base.RemoveItem (index);
			// Links are read from the removed item's dictionary, and each neighbour's back-link to
			// it is cleared. When both neighbours exist they are joined directly; for example,
			// removing B from A-B-C sets A's wrapperSet to C and C's idAvailable to A.
			PdfDictionary prevDict = item.ToggleAssistant[AspectSettings.idAvailable] as PdfDictionary; 
			if (prevDict != null)
			{
				prevDict[AspectSettings.wrapperSet] = null;
			}
			PdfDictionary nextDict = item.ToggleAssistant[AspectSettings.wrapperSet] as PdfDictionary;
			if (nextDict != null)
			{
				nextDict[AspectSettings.idAvailable] = null;
			}

			if ((prevDict != null) && (nextDict != null))
			{
				prevDict[AspectSettings.wrapperSet] = item.ToggleAssistant[AspectSettings.wrapperSet]; 
				nextDict[AspectSettings.idAvailable] = item.ToggleAssistant[AspectSettings.idAvailable];
			}
			item.ToggleAssistant[AspectSettings.idAvailable] = null;
			item.ToggleAssistant[AspectSettings.wrapperSet] = null;
			PdfDictionary exitDict = null;
			if (this.owner != null)
			{
				exitDict = this.owner.ToggleAssistant; 
			}
			else
			{
				exitDict = this.document.LoadConnection.DisconnectBitmap[AspectSettings.nameSet] as PdfDictionary;
			}
			// Count is already one less here, so Items[0] is the removed item's successor; an
			// emptied list leaves windowHeader null.
			if (index == 0)
			{
				exitDict[AspectSettings.windowHeader] = null;
				if (this.Count > 0)
				{
					exitDict[AspectSettings.windowHeader] = this.Items[0].ToggleAssistant;
				}
			}
			// After removal, index equals Count only when the removed item was the last one.
			if (index == this.Count)
			{
				exitDict[AspectSettings.fontInstance] = null;
				if (this.Count > 0)
				{
					// Count - 1 indexes the new last item of the list after removal; the check
					// uses Count > 0 for the same reason.
					exitDict[AspectSettings.fontInstance] = this.Items[this.Count - 1].ToggleAssistant;
				}
			}

			// Removal moves the counter one step toward zero and keeps its sign: 3 becomes 2 and
			// -3 becomes -2. A stored 0 becomes 1, and a missing entry read as 2 also becomes 1.
			int exitVal = exitDict.ToggleMemory(LineManager.ExtractControl(2446), 2);
			if (exitVal > 0)
			{
				exitVal -= 1;
			}
			else
			{
				exitVal += 1;
			}
			exitDict[AspectSettings.urlToken] = new PdfNumber(exitVal); 
			// The parent is cleared last, which also removes userDataInitialized from the item's
			// dictionary.
			item.DeployEditor = null;
		}

		protected override void ClearItems()
		{
			// Remove stubs
			PdfDictionary exitDict = null;
			if (this.owner != null)
			{
				exitDict = this.owner.ToggleAssistant; 
			}
			else
			{   
				exitDict = this.document.LoadConnection.DisconnectBitmap[AspectSettings.nameSet] as PdfDictionary;
			}
			// The first and last references and the counter are reset, the counter to 1, whatever
			// the updateCount flag says.
			exitDict[AspectSettings.windowHeader] = null;
			exitDict[AspectSettings.fontInstance] = null;
			exitDict[AspectSettings.urlToken] = new PdfNumber(1); 

			// Clear nested references
			foreach (DeviceSettings exit in this.Items)
			{
				// Each child's own list, owned by that child, is cleared first, so the reset
				// recurses down the whole tree before this level is emptied.
				exit.LoadOutline.Clear(); 
			}
			base.ClearItems ();
		}
		#endregion // Overrides of Collection

		#region Methods
		/// <summary>
		/// Writes the neighbour links for the item now at index, and the parent's first or last
		/// reference when the item sits at either end. Each neighbour that gets a new link has
		/// NavigateStub set to false. A lone item (Count 1, index 0) takes both end branches, so it
		/// ends with no neighbour links and serves as both windowHeader and fontInstance.
		/// </summary>
		private void BuildFile(int index, DeviceSettings item)
		{
			if (index == 0)
			{
				item.ToggleAssistant[AspectSettings.idAvailable] = null;
				if (this.Count > 1)
				{
					item.ToggleAssistant[AspectSettings.wrapperSet] = this.Items[1].ToggleAssistant;
					this.Items[1].ToggleAssistant[AspectSettings.idAvailable] = item.ToggleAssistant;
					this.Items[1].ToggleAssistant.NavigateStub = false; 
				}
				else
				{
					item.ToggleAssistant[AspectSettings.wrapperSet] = null;
				}
				PdfDictionary exitDict = null;
				if (this.owner != null)
				{
					exitDict = this.owner.ToggleAssistant; 
				}
				else
				{
					exitDict = this.document.LoadConnection.DisconnectBitmap[AspectSettings.nameSet] as PdfDictionary;
				}
				exitDict[AspectSettings.windowHeader] = item.ToggleAssistant; 
			}

			if (index == this.Count - 1)
			{
				item.ToggleAssistant[AspectSettings.wrapperSet] = null;
				if (this.Count > 1)
				{
					item.ToggleAssistant[AspectSettings.idAvailable] = this.Items[index - 1].ToggleAssistant;
					this.Items[index - 1].ToggleAssistant[AspectSettings.wrapperSet] = item.ToggleAssistant;
					this.Items[index - 1].ToggleAssistant.NavigateStub = false; 
				}
				else
				{
					item.ToggleAssistant[AspectSettings.idAvailable] = null;
				}
				PdfDictionary exitDict = null;
				if (this.owner != null)
				{
					exitDict = this.owner.ToggleAssistant; 
				}
				else
				{
					exitDict = this.document.LoadConnection.DisconnectBitmap[AspectSettings.nameSet] as PdfDictionary;
				}
				exitDict[AspectSettings.fontInstance] = item.ToggleAssistant;
			}

			// For example, inserting B at index 1 into A-C gives Count 3, so B links back to A and
			// forward to C, and A and C both point to B.
			if ((index > 0) && (index < this.Count - 1))
			{
				item.ToggleAssistant[AspectSettings.idAvailable] = this.Items[index - 1].ToggleAssistant;
				this.Items[index - 1].ToggleAssistant[AspectSettings.wrapperSet] = item.ToggleAssistant;
				this.Items[index - 1].ToggleAssistant.NavigateStub = false; 
				item.ToggleAssistant[AspectSettings.wrapperSet] = this.Items[index + 1].ToggleAssistant;
				this.Items[index + 1].ToggleAssistant[AspectSettings.idAvailable] = item.ToggleAssistant;
				this.Items[index + 1].ToggleAssistant.NavigateStub = false; 
	
			}
		}
		#endregion
	}
}
