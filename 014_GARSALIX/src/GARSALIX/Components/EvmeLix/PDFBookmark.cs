using System;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Actions;
using GARSALIX.Components.EvmeLix.Graphics;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// PDFBookmark class represents bookmark object in PDF. This used for navigation, 
	/// providing an outline of the document.
	/// </summary>
	public class PDFBookmark :
		IRawPDFData
	{
		private PDFCosObject cosObject;
		private PDFDocument document;
		private PDFBookmark parent;
		private PDFBookmarkCollection bookmarks;
		private PDFAction action;

		/// <summary>
		/// Initializes a new instance of the PDFBookmark class.
		/// </summary>
		public PDFBookmark()
			: this(new PDFCosObject(new PDFDictionary()))
		{

		}

		internal PDFBookmark(PDFCosObject cosObject)
		{
			this.bookmarks = new PDFBookmarkCollection(this);
			this.cosObject = cosObject;

			// A raw /Title is decoded once, when the bookmark is created, and the decoded text
			// replaces the string's value.
			if (cosObject.Dictionary["/Title"] is PDFString title)
			{
				if (title.BinaryValue != null)
				{
					string newValue = PdfStringUtilities.DecodePdfDocString(title.BinaryValue);
					title.Value = newValue;
				}

			}

			if (cosObject.Dictionary["/A"] != null)
			{
				// /A may hold a direct dictionary or a PDFCosObject that wraps one.
				PDFDictionary actionDictionary = cosObject.Dictionary["/A"] as PDFDictionary;
				if (actionDictionary == null)
				{
					PDFCosObject cosAction = cosObject.Dictionary["/A"] as PDFCosObject;
					actionDictionary = cosAction.Dictionary;
				}

				this.action = PDFAction.Create(actionDictionary);
			}

			// A /Dest array or name is turned into a GoTo action stored under /A, and /Dest is
			// removed, so later saves use only /A.
			if (cosObject.Dictionary["/Dest"] != null)
			{
				PDFArray destArray = cosObject.Dictionary["/Dest"] as PDFArray;
				if (destArray != null)
				{
					PDFPageDestination pageDestination = new PDFPageDestination(destArray);
					this.action = new PDFGoToAction();
					((PDFGoToAction)this.action).Destination = pageDestination;
					cosObject.Dictionary.RemoveEntry("/Dest");
					cosObject.Dictionary["/A"] = this.action.GetDictionary();
				}
				else
				{
					PDFString target = cosObject.Dictionary["/Dest"] as PDFString;
					if (target != null)
					{
						this.action = new PDFGoToAction();
						this.action.GetDictionary()["/D"] = target;
						((PDFGoToAction)this.action).DestinationName = target.Value;
						cosObject.Dictionary.RemoveEntry("/Dest");
						cosObject.Dictionary["/A"] = this.action.GetDictionary();
					}
					else
					{
						// Here /Dest is left in place; only the in-memory action is created from
						// it.
						PDFDictionary targetDict = cosObject.Dictionary.GetDictionary("/Dest", null);
						if (targetDict != null)
						{
							this.action = PDFAction.Create(targetDict);
						}
					}
				}
			}

		}

		internal PDFCosObject GetCosObject()
		{
			return this.cosObject;
		}

		/// <summary>
		/// Gets the PDF document, in which this bookmark is defined.
		/// </summary>
		public PDFDocument Document
		{
			get
			{
				return this.document;
			}
			internal set
			{
				// Registers with the new document and unregisters from the old one, depending on
				// which side is null, before the field changes.
				if (this.document != value)
				{
					if (this.document == null)
					{
						value.OnBookmarkAdded(this);
					}
					else
					{
						if (value == null)
						{
							this.document.OnBookmarkRemoved(this);
						}
						else
						{
							this.document.OnBookmarkRemoved(this);
							value.OnBookmarkAdded(this);
						}
					}

					this.document = value;

					for (int i = 0; i < this.bookmarks.Count; i++)
					{
						// Children and their descendants get the document through SetDocument,
						// which only sets the field, so only this bookmark registers with the document.
						this.bookmarks[i].SetDocument(this.document);
					}
				}
			}
		}

		internal void SetDocument(PDFDocument value)
		{
			this.document = value;
			for (int i = 0; i < this.bookmarks.Count; i++)
			{
				this.bookmarks[i].SetDocument(value);
			}
		}

		/// <summary>
		/// Gets or sets the title of the bookmark displayed in the bookmark view.
		/// </summary>
		public string Title
		{
			get
			{
				string result = this.cosObject.Dictionary.GetText("/Title", "");
				result = result.Replace("„", "—");
				return result;
			}
			set
			{
				if (value == null)
				{
					cosObject.Dictionary.RemoveEntry("/Title");
				}
				else
				{
					cosObject.Dictionary.SetString("/Title", value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the bookmark parent.
		/// </summary>
		public PDFBookmark Parent
		{
			get
			{
				return this.parent;
			}
			internal set
			{
				// Detaches from the old owner, the parent bookmark or else the document's top
				// level, before taking the new parent and its document.
				if (value != this.parent)
				{
					if (this.parent != null)
					{
						this.parent.Bookmarks.Remove(this);
					}
					else
					{
						if (this.document != null)
						{
							this.document.Bookmarks.Remove(this);
						}
					}

					this.parent = value;
					if (this.parent != null)
					{
						this.cosObject.Dictionary["/Parent"] = this.parent.GetCosObject();
						Document = this.parent.Document;
					}
					else
					{
						this.cosObject.Dictionary.RemoveEntry("/Parent");
						Document = null;
					}

				}
			}
		}

		internal void SetParentBookmark(PDFBookmark value)
		{
			this.parent = value;
		}

		/// <summary>
		/// Gets collection of child bookmarks.
		/// </summary>
		public PDFBookmarkCollection Bookmarks
		{
			get
			{
				return this.bookmarks;
			}
		}

		/// <summary>
		/// Gets or sets the text color for the bookmark.
		/// </summary>
		public PDFRgbColor Color
		{
			get
			{
				if (this.cosObject.Dictionary["/C"] is PDFArray colorArray)
				{
					double[] rgbColor = colorArray.ToFloatArray();
					// /C components are in the 0 to 1 range; adding 0.5 rounds to the nearest
					// byte, so 0.5 becomes 128.
					return new PDFRgbColor((byte)(255.0 * rgbColor[0] + 0.5), (byte)(255.0 * rgbColor[1] + 0.5), (byte)(255.0 * rgbColor[2] + 0.5));
				}

				// With no /C entry, the color is black.
				return new PDFRgbColor(0, 0, 0);
			}
			set
			{
				double[] rgbColor = { (float)value.R / 255, (float)value.G / 255, (float)value.B / 255 };

				this.cosObject.Dictionary.SetNumberArray("/C", rgbColor);
			}
		}

		/// <summary>
		/// Gets or sets the bookmark display style.
		/// </summary>
		public PDFBookmarkDisplayStyle DisplayStyle
		{
			get
			{
				int style = this.cosObject.Dictionary.GetInt("/F", 0);
				// Values above 3 read as 0, the default style.
				if (style > 3)
				{
					style = 0;
				}
				return (PDFBookmarkDisplayStyle)style;
			}
			set
			{
				if (value != this.DisplayStyle)
				{
					int style = (int)value;

					if (style < 0 || style > 3)
					{
						style = 0;
					}

					this.cosObject.Dictionary.SetInt("/F", style);
				}
			}
		}

		/// <summary>
		/// Gets or sets the action that is performed if user clicks on bookmark.
		/// </summary>
		public PDFAction Action
		{
			get
			{
				return this.action;
			}
			set
			{
				if (this.action != value)
				{
					this.action = value;
					if (this.action == null)
					{
						this.cosObject.Dictionary.RemoveEntry("/A");
					}
					else
					{
						this.cosObject.Dictionary["/A"] = this.action.GetDictionary();
					}
				}

			}
		}

		/// <summary>
		/// Gets or sets whether a bookmark tree is expanded at the time the PDF document is opened or closed.
		/// Closed outline state lets a reader control the presentation style when opening a document.
		/// The child bookmark hierarchy is closed at opening the document. The child bookmark hierarchy is opened at opening the document.
		/// </summary>
		public bool Expanded
		{
			get
			{
				// A negative /Count means closed. A missing /Count reads as 0 and counts as
				// expanded.
				return this.GetCount() >= 0;
			}
			set
			{
				if (value != this.Expanded)
				{
					// Flipping the sign keeps the number of descendants and changes only the open
					// state; a /Count of 0 stays 0.
					this.SetCount(-this.GetCount());
				}
			}
		}

		internal int GetCount()
		{
			return this.cosObject.Dictionary.GetInt("/Count", 0);
		}

		internal void SetCount(int value)
		{
			if (value != this.GetCount())
			{
				this.cosObject.Dictionary.SetInt("/Count", value);
			}
		}

		#region IRawPDFData Members

		/// <summary>
		/// Gets the raw PDF source value
		/// </summary>
		/// <param name="key">The key of  PDF object.</param>
		/// <returns>The raw PDF source value associated with specified key.</returns>
		public string GetRawValue(string key)
		{
			// Returns null when the key is absent.
			return cosObject.Dictionary.GetText(key, null);
		}

		#endregion

		/// <summary>
		/// Executes the bookmark action.
		/// </summary>
		/// <param name="pageView">The page view, which is associated to specified document.</param>
		public void Execute(PDFPageView pageView)
		{
			this.ExecuteAction(this.document, pageView);
		}

		internal void ExecuteAction(PDFDocument document, PDFPageView pageView)
		{
			if (this.Action != null)
			{
				Action.Execute(document, pageView);
			}
		}

	}
}
