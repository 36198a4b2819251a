/*
 * Builds one bookmark node of a PDF outline tree and writes it as an outline item dictionary. Each
 * item owns a PDFOutlines list of children and links upward through Parent. Its target is held in
 * one of four slots: a page with a top offset, a named dest string, a PDFAction, or an imported
 * action. Most setters clear the competing slots, and SaveObject picks a target by a fixed
 * priority when more than one is still set. When saving, AssignObjectID numbers the children and
 * actions before this item, and SaveObject writes them first, then builds /First, /Last, /Prev,
 * /Next and /Parent references from their numbers.
 */
using System;
using System.Text;
using System.IO;

using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Graphics;

using pdf4net_symbol00003;
using pdf4net_symbol00010;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Summary description for PDFOutline.
	/// </summary>
	public sealed class PDFOutline: PDFObject
	{
		#region Constructors

		public PDFOutline() 
		{
			// All three constructors bind a new child list to this item, so Outlines is never
			// null.
			outlines = new PDFOutlines (this);
			title = "";
			outlineColor = new PDFColor();
			destinationPage = null;
			dest = "";
			topDestination = 0;
			expanded = true;
			count = 0;
			parent = null;
			display = OutlineDisplay.Regular;
			document = null;
		}

		/// <summary>
		/// A topDestination of 0 or less is saved as a /Fit destination instead of a scroll
		/// position.
		/// </summary>
		public PDFOutline(string title, PDFColor outlineColor, bool expanded, OutlineDisplay display, PDFPage destinationPage, float topDestination)
		{
			outlines = new PDFOutlines (this);
			this.title = title;
			this.outlineColor = outlineColor;
			this.dest = "";
			this.destinationPage = destinationPage;
			this.topDestination = topDestination;
			this.expanded = expanded;
			this.count = 0;
			this.parent = null;
			this.display = display;
			document = null;
		}

		/// <summary>
		/// topDestination keeps its field default of 0 here, which has no effect because a page
		/// target is never set alongside the action.
		/// </summary>
		public PDFOutline(string title, PDFColor outlineColor, bool expanded, OutlineDisplay display, PDFAction action)
		{
			outlines = new PDFOutlines (this);
			this.title = title;
			this.outlineColor = outlineColor;
			this.dest = "";
			this.destinationPage = null;
			this.expanded = expanded;
			this.itemAction = action;
			this.count = 0;
			this.parent = null;
			this.display = display;
			document = null;
		}

		#endregion Constructors
		#region Outline: Document
		/// <summary>
		/// Must be set before Action or ImportedAction is assigned, because those setters call into
		/// it.
		/// </summary>
		private PDFDocument document = null;

		internal PDFDocument Document
		{
			get 
			{
				return document;
			}
			set 
			{
				document = value;
			}
		}
		#endregion Document
		#region Outline: Outlines
		private PDFOutlines outlines;

		public PDFOutlines Outlines
		{
			get 
			{
				return outlines;
			}
		}
		#endregion Outlines
		#region Outline: Title
		private string title;

		public string Title
		{
			get 
			{
				return title;
			}
			set 
			{
				title = value;
			}
		}
		#endregion Title
		#region Outline: DestinationPage
		private PDFPage destinationPage = null;

		#endregion Outline: DestinationPage
		#region Outline: Dest
		private string dest;

		internal string Dest
		{
			get 
			{
				return dest;
			}
			set 
			{
				// A non-empty name replaces the page and action targets. Setting null or "" leaves
				// the other slots as they were, and ImportedAction is never cleared here.
				dest = value;
				if ((dest != null) && (dest != ""))
				{
					destinationPage = null;
					itemAction = null;
				}
			}
		}
		#endregion Dest
		#region Outline: Color
		private PDFColor outlineColor;

		public PDFColor Color
		{
			get 
			{
				return outlineColor;
			}
			set 
			{
				outlineColor = value;
			}
		}

		public PDFPage DestinationPage
		{
			get 
			{
				return destinationPage;
			}
			set 
			{
				// A non-null page clears the named dest and the action. Assigning null leaves them
				// untouched.
				destinationPage = value;
				if (destinationPage != null) 
				{
					dest = "";
					itemAction = null;
				}
			}
		}
		#endregion Outline: Color
		#region Outline: Expanded

		/// <summary>
		/// Distance from the page's top edge. SaveObject subtracts it from the page height, or from
		/// the width for imported pages rotated by 90 or 270.
		/// </summary>
		private float topDestination;

		public float TopDestination
		{
			get 
			{
				return topDestination;
			}
			set 
			{
				topDestination = value;
			}
		}

		private bool expanded;

		public bool Expanded
		{
			get 
			{
				return expanded;
			}
			set 
			{
				// Keeps ancestor ItemCount values in step. Toggling adds (on expand) or subtracts
				// (on collapse) this item's ItemCount to the parent, then to each further ancestor
				// while it is expanded, and finally to the first collapsed ancestor, where the
				// walk stops. For example, expanding an item with ItemCount 3 whose parent holds 2
				// raises the parent to 5. Parent must not be null.
				if (expanded != value) 
				{
					expanded = value;
					int d;
					if (expanded) 
					{
						d = 1;
					}
					else 
					{
						d = -1;
					}
					parent.ItemCount = parent.ItemCount + d * ItemCount;

					PDFOutline p = parent.Parent;
					if (p != null) {
						// Recursive underset
						while (p.Expanded) 
						{
							p.ItemCount = p.ItemCount + d * ItemCount;
							p = p.Parent;
							if (p == null) {
								break;
							}
						}
						if ((p != null) && (!p.Expanded)) 
						{
							p.ItemCount = p.ItemCount + d * ItemCount;
						}
					}
				}
			}
		}

		#endregion Outline: Expanded
		#region Outline: Count
		private int count;

		internal int ItemCount
		{
			get 
			{
				return count;
			}
			set 
			{
				count = value;
			}
		}
		#endregion Outline: Count
		#region Outline: Parent
		private PDFOutline parent;

		public PDFOutline Parent
		{
			get 
			{
				return parent;
			}
			set 
			{
				parent = value;
			}
		}
		#endregion Outline: Parent
		#region Outline: Display
		private OutlineDisplay display;

		public OutlineDisplay Display
		{
			get 
			{
				return display;
			}
			set 
			{
				display = value;
			}
		}
		#endregion Outline: Display
		#region Outline: Action
		private PDFAction itemAction = null;

		public PDFAction Action 
		{ 
			get 
			{
				return itemAction;
			}
			set 
			{				
				// A non-null action is registered with the document and clears dest and page. It
				// does not clear ImportedAction, so both can be set, and SaveObject prefers this
				// one. Document must already be set.
				itemAction = value;
				if (itemAction != null) 
				{
					document.pdf4net_symbol00001 ((object) itemAction);
					dest = "";
					destinationPage = null;
				}
			}
		}
		#endregion Outline: Action
		#region Outline: ImportedAction
		private pdf4net_symbol000021.aa itemImportedAction = null;

		internal pdf4net_symbol000021.aa ImportedAction
		{
			get 
			{
				return itemImportedAction;
			}
			set 
			{
				// Same registration as Action, and it also leaves itemAction in place, so a set
				// Action still takes priority when saving.
				itemImportedAction = value;
				if (itemImportedAction != null) 
				{
					document.pdf4net_symbol00001 ((object) itemImportedAction);
					dest = "";
					destinationPage = null;
				}
			}
		}
		#endregion Outline: ImportedAction

		#region Internals
		/// <summary>
		/// Children get numbers first, then the actions, then this item through base. Sibling
		/// numbers therefore exist when the parent formats /Prev and /Next.
		/// </summary>
		protected internal override void AssignObjectID (int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			for (int i = 0; i < outlines.Count; i++) 
			{
				outlines[i].AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
			}
			if (itemAction != null) 
			{
				itemAction.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
			}
			if (itemImportedAction != null) 
			{
				itemImportedAction.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
			}
			base.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
		}

		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// If this resource is already saved on this stream, exit
			if (this.IsSaved(doc.pdf4net_symbol00001()))
			{
				return;
			}

			//	Create objects with IDs
			for (int i = 0; i < outlines.Count; i++) 
			{
				// Children and actions are written before this dictionary.
				outlines[i].SaveObject (doc, pdfStream);
			}
			if (itemAction != null) 
			{
				itemAction.SaveObject (doc, pdfStream);
			}
			if (itemImportedAction != null) 
			{
				itemImportedAction.SaveObject (doc, pdfStream);
			}

			// Save the base object
			base.SaveObject (doc, pdfStream);

			// Non object related objects
			string strFirst = "";
			string strLast = "";
			string strNext = "";
			string strPrev = "";

			// /First and /Last point at the first and last child. A leaf item leaves both out.
			if (outlines.Count > 0) 
			{
				strFirst = "/First " + ((PDFBaseObject) outlines[0]).pdf4net_symbol00001() + " 0 R\n";
				strLast = "/Last " + ((PDFBaseObject) outlines[outlines.Count - 1]).pdf4net_symbol00001() + " 0 R\n";
			}
			else 
			{
				strFirst = "";
				strLast = "";
			}
			if (parent != null)
			{
				// Neighbours come from the parent's list: the item at index 0 gets no /Prev, and
				// the last one gets no /Next.
				int i = parent.Outlines.IndexOf (this);
				if (i > 0) 
				{
					strPrev = "/Prev " + ((PDFBaseObject) parent.Outlines[i-1]).pdf4net_symbol00001() + " 0 R\n";
				}
				if (i < parent.Outlines.Count - 1) 
				{
					strNext = "/Next " + ((PDFBaseObject) parent.Outlines[i+1]).pdf4net_symbol00001() + " 0 R\n";
				}
			}

			//	Create the Count
			int c = outlines.Count;
			// /Count is the number of direct children, negated when the item is collapsed, so 4
			// children collapsed give /Count -4.
			if (!expanded) 
			{
				c = -c ;
			}
			StringBuilder destBuilder = new StringBuilder(32);

			// Target priority is page, then action, then named dest, then imported action. Only
			// the first one found is written.
			if (destinationPage != null) 
			{
				int rotation = 0;
				// Only imported pages report a rotation. Any other page uses 0.
				PDFImportedPage page = destinationPage as PDFImportedPage;
				if (page != null) 
				{
					rotation = page.pdf4net_symbol00004 ();
				}
				float destT = -32768;
				// At 0 or 180 the offset is measured against the height, otherwise against the
				// width. For example, a page 792 high with TopDestination 100 gives /XYZ 0 692.000
				// 0.
				if ((rotation == 0) || (rotation == 180)) 
				{
					destT = destinationPage.Height - topDestination;
				}
				else 
				{
					destT = destinationPage.Width - topDestination;
				}

				if (topDestination <= 0) 
				{
					// destT is passed to the format, but the format has no placeholder for it, so
					// /Fit ignores the value.
					destBuilder.AppendFormat ("/Dest [{0} 0 R /Fit]", ((PDFBaseObject) destinationPage).pdf4net_symbol00001(), destT);
				}
				else 
				{
					destBuilder.AppendFormat ("/Dest [{0} 0 R /XYZ 0 {1:0.000} 0]", ((PDFBaseObject) destinationPage).pdf4net_symbol00001(), destT);
				}
			}
			else if (itemAction != null) 
			{
				destBuilder.AppendFormat ("/A {0} 0 R", ((PDFBaseObject) itemAction).pdf4net_symbol00001());
			}
			else if (dest != "")
			{
                // The dest string is converted by pdf4net_symbol00001, then passed through fbl
                // with the SecurityManager and this object's number before it is written.
                string strDest2 = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(dest));
				destBuilder.AppendFormat ("/Dest {0}", strDest2);
			}
			else if (itemImportedAction != null) 
			{
				destBuilder.AppendFormat ("/A {0} 0 R", ((PDFBaseObject) itemImportedAction).pdf4net_symbol00001 ());
			}
            // The title is encoded as big-endian UTF-16 with a leading U+FEFF byte order mark,
            // which is the PDF form for Unicode text strings. It then goes through fbl the same
            // way as the dest.
            string b2 = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, Encoding.BigEndianUnicode.GetBytes("\xfeff" + title));
			StringBuilder builder = new StringBuilder(128);
			// Each colour channel is scaled from 0–255 to 0–1, so 255 becomes 1.000. /F takes the
			// numeric value of Display through format "D".
			builder.AppendFormat ("{0} 0 obj\n<<\n/Title {1}\n{2}{3}{4}{5}/Count {6}\n{7}\n/C [{8:0.000} {9:0.000} {10:0.000}]\n/F {11}\n", objectID, b2, strPrev, strNext, strFirst, strLast, c, destBuilder.ToString(), outlineColor.R / 255f, outlineColor.G / 255f, outlineColor.B / 255f, display.ToString("D"));

			if (parent!= null) 
			{
				builder.AppendFormat ("/Parent {0} 0 R\n", ((PDFBaseObject) parent).pdf4net_symbol00001());
			}

			builder.Append (">>\nendobj\n");

			// The number of bytes written, pos2 - pos1, is handed to the document together with
			// objectID.
			long pos1 = pdfStream.Position;
			WriteObjectToStream (pdfStream, builder);
			long pos2 = pdfStream.Position;
			doc.pdf4net_symbol00001 (objectID, pos2 - pos1);
		}

		#endregion Internals
	}
}
