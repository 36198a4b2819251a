/*
 * Carries the entries of a PDF annotation dictionary and writes them out as an indirect object
 * with /Type /Annot. Most entries are plain fields behind get/set properties. An empty string, a
 * null reference, -1 (flags, opacity, quadding) or 0 (rotate) means the entry is left out. Eleven
 * child objects (border style, appearance, URI action, popup, sound, movie, widget action,
 * appearance characteristics, additional actions, file specification and action) are visited in
 * that one fixed order by the two save methods and by the cleanup, counting, first-page and
 * ID-assignment methods. In both save methods the children are saved before the dictionary that
 * refers to them. SaveToStreamSinglePass writes straight to the stream, while SaveObject also
 * records how many bytes the dictionary took.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.IO;

namespace pdf4net_symbol00004
{
	/// <summary>
	/// This class represents an annotation imported from an existing PDF file.
	/// </summary>
	internal class pdf4net_symbol000061 : PDFFile.PDFImportedObject
	{
		private pdf4net_symbol00005.pdf4net_symbol000041 additionalActions;
		/// <summary>
		/// Written only as an "/IRT N 0 R" reference. None of the save, count, ID or cleanup
		/// methods in this class visit it, so its own object is never written from here.
		/// </summary>
		private pdf4net_symbol000061								inReplyTo;
		private string												replyType = null;
		private string												state = null;
		private string												stateModel = null;
		private string												richContents = null;
		private string												defaultStyle = null;
		private string												intent = null;
		private string												customDate = null;
		/// <summary>
		/// Both writers cast each element to ArrayList and each inner item to string. Any other
		/// element type throws InvalidCastException while the dictionary is being built, before
		/// anything is written to the stream.
		/// </summary>
		private ArrayList											customKeyValues = null;

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public pdf4net_symbol000061()
		{
		}

		/// <summary>
		/// Flags and quadding are written only when they differ from -1, and rotate only when it
		/// differs from 0. Index is not read by either writer in this class.
		/// </summary>
		private int										index	= -1;
		/// <summary>
		/// Each writer skips a string entry only when it equals "". Assigning null makes that test
		/// pass: raw fields are then written as a key with no value, and encoded fields hand null
		/// to Encoding.ASCII.GetBytes, which throws ArgumentNullException.
		/// </summary>
		private string									subtype	= "";
		/// <summary>
		/// Only referenced through "/P N 0 R" in SaveObject. Nothing here saves, counts or numbers
		/// the page itself.
		/// </summary>
		private PDFPage									page	= null;
		/// <summary>
		/// Like page, written only as a reference under /Parent and never saved by this class.
		/// </summary>
		private pdf4net_symbol000061					parent	= null;
		private string									subject	= "";
		private string									contents	= "";
		/// <summary>
		/// Written verbatim after "/Rect ", so it must already be PDF array syntax: "[0 0 100 50]"
		/// becomes "/Rect [0 0 100 50]". The same holds for border, color, line, lineEndings,
		/// interiorColor, quadPoints and inkList.
		/// </summary>
		private string									rect	= "";
		private int										rotate	= 0;
		private string									uniqueName	= "";
		private string									modifiedDate	= "";
		/// <summary>
		/// Written as a decimal integer, so a value of 4 yields "/F 4".
		/// </summary>
		private int										flags	= -1;
		private pdf4net_symbol00007.pdf4net_symbol00010	borderStyle	= null;
		private string									border	= "";
		private pdf4net_symbol00008.pdf4net_symbol00006	appearance	= null;
		private string									appearanceState	= "";
		private string									color	= "";
		/// <summary>
		/// Compared exactly against -1 by both writers; any other value, including 0, is written
		/// under /CA.
		/// </summary>
		private float									opacity	= -1;
		private string									title	= "";
		/// <summary>
		/// An annotation of this same class, saved recursively as a child before this dictionary
		/// and then referenced under /Popup.
		/// </summary>
		private pdf4net_symbol000061					popup	= null;
		private pdf4net_symbol000021.aa					action	= null;
		private string									open	= "";
		private string									iconName	= "";
		/// <summary>
		/// Written verbatim under /Dest. namedDestination and destinationObject also write a /Dest
		/// key when set, so each one that is set adds its own /Dest line.
		/// </summary>
		private string									destination	= "";
		private string									namedDestination	= "";
		/// <summary>
		/// Matched against the document's imported pages at save time. SaveToStreamSinglePass also
		/// gives it a generated name and adds it to a document-level list.
		/// </summary>
		private pdf4net_symbol00005.pdf4net_symbol00009	destinationObject	= null;
		private string									highlightMode	= "";
		private pdf4net_symbol000021.aa					uriAction	= null;
		private string									defaultAppearance	= "";
		private int										quadding	= -1;
		private string									line	= "";
		private string									lineEndings	= "";
		private string									interiorColor	= "";
		private string									quadPoints	= "";
		private string									inkList	= "";
		private	pdf4net_symbol000021.pdf4net_symbol00006		fileSpecification	= null;
		private string									fileSpecificationName	= "";
		private pdf4net_symbol000051.pdf4net_symbol000061	sound	= null;
		private pdf4net_symbol00007.pdf4net_symbol00002		movie	= null;
		private string									tag	= "";
		private pdf4net_symbol00005.pdf4net_symbol00006		widgetAction	= null;
		private pdf4net_symbol00007.pdf4net_symbol00009		appearanceCharacteristics	= null;

		public int													Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}

		public string												Subtype
		{
			get
			{
				return subtype;
			}
			set
			{
				subtype = value;
			}
		}

		public PDFPage												Page
		{
			get
			{
				return page;
			}
			set
			{
				page = value;
			}
		}

		public pdf4net_symbol000061									Parent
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

		/// <summary>
		/// Get or set the annotations text subject.
		/// </summary>
		public string												Subject
		{
			get
			{
				return subject;
			}
			set
			{
				subject = value;
			}
		}

		public string												Contents
		{
			get
			{
				return contents;
			}
			set
			{
				contents = value;
			}
		}

		public string												Rect
		{
			get
			{
				return rect;
			}
			set
			{
				rect = value;
			}
		}

		public int													Rotate
		{
			get
			{
				return rotate;
			}
			set
			{
				rotate = value;
			}
		}

		public string												UniqueName
		{
			get
			{
				return uniqueName;
			}
			set
			{
				uniqueName = value;
			}
		}

		public string												ModifiedDate
		{
			get
			{
				return modifiedDate;
			}
			set
			{
				modifiedDate = value;
			}
		}

		public int													Flags
		{
			get
			{
				return flags;
			}
			set
			{
				flags = value;
			}
		}

		public pdf4net_symbol00007.pdf4net_symbol00010									BorderStyle
		{
			get
			{
				return borderStyle;
			}
			set
			{
				borderStyle = value;
			}
		}

		public string												Border
		{
			get
			{
				return border;
			}
			set
			{
				border = value;
			}
		}

		public pdf4net_symbol00008.pdf4net_symbol00006				Appearance
		{
			get
			{
				return appearance;
			}
			set
			{
				appearance = value;
			}
		}

		public string												AppearanceState
		{
			get
			{
				return appearanceState;
			}
			set
			{
				appearanceState = value;
			}
		}

		public string												Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		public float												Opacity
		{
			get
			{
				return opacity;
			}
			set
			{
				opacity = value;
			}
		}

		public string												Title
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

		public pdf4net_symbol000061									Popup
		{
			get
			{
				return popup;
			}
			set
			{
				popup = value;
			}
		}

		public pdf4net_symbol000021.aa								Action
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
			}
		}

		public pdf4net_symbol00005.pdf4net_symbol000041				AdditionalActions
		{
			get
			{
				return additionalActions;
			}
			set
			{
				additionalActions = value;
			}
		}

		public string												Open
		{
			get
			{
				return open;
			}
			set
			{
				open = value;
			}
		}

		public string												IconName
		{
			get
			{
				return iconName;
			}
			set
			{
				iconName = value;
			}
		}

		public string												Destination
		{
			get
			{
				return destination;
			}
			set
			{
				destination = value;
			}
		}

		public string												NamedDestination
		{
			get
			{
				return namedDestination;
			}
			set
			{
				namedDestination = value;
			}
		}

		public pdf4net_symbol00005.pdf4net_symbol00009				DestinationObject
		{
			get
			{
				return destinationObject;
			}
			set
			{
				destinationObject = value;
			}
		}

		public string												HighlightMode
		{
			get
			{
				return highlightMode;
			}
			set
			{
				highlightMode = value;
			}
		}

		public pdf4net_symbol000021.aa								UriAction
		{
			get
			{
				return uriAction;
			}
			set
			{
				uriAction = value;
			}
		}

		public string												DefaultAppearance
		{
			get
			{
				return defaultAppearance;
			}
			set
			{
				defaultAppearance = value;
			}
		}

		public int													Quadding
		{
			get
			{
				return quadding;
			}
			set
			{
				quadding = value;
			}
		}

		public string												Line
		{
			get
			{
				return line;
			}
			set
			{
				line = value;
			}
		}

		public string												LineEndings
		{
			get
			{
				return lineEndings;
			}
			set
			{
				lineEndings = value;
			}
		}

		public string												InteriorColor
		{
			get
			{
				return interiorColor;
			}
			set
			{
				interiorColor = value;
			}
		}

		public string												QuadPoints
		{
			get
			{
				return quadPoints;
			}
			set
			{
				quadPoints = value;
			}
		}

		public string												InkList
		{
			get
			{
				return inkList;
			}
			set
			{
				inkList = value;
			}
		}

		public pdf4net_symbol000021.pdf4net_symbol00006						FileSpecification
		{
			get
			{
				return fileSpecification;
			}
			set
			{
				fileSpecification = value;
			}
		}

		public string												FileSpecificationName
		{
			get
			{
				return fileSpecificationName;
			}
			set
			{
				fileSpecificationName = value;
			}
		}

		public pdf4net_symbol000051.pdf4net_symbol000061					Sound
		{
			get
			{
				return sound;
			}
			set
			{
				sound = value;
			}
		}

		public pdf4net_symbol00007.pdf4net_symbol00002						Movie
		{
			get
			{
				return movie;
			}
			set
			{
				movie = value;
			}
		}

		public string												Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		public pdf4net_symbol00005.pdf4net_symbol00006				WidgetAction
		{
			get
			{
				return widgetAction;
			}
			set
			{
				widgetAction = value;
			}
		}

		public pdf4net_symbol00007.pdf4net_symbol00009				AppearanceCharacteristics
		{
			get
			{
				return appearanceCharacteristics;
			}
			set
			{
				appearanceCharacteristics = value;
			}
		}

		internal pdf4net_symbol000061	InReplyTo
		{
			get
			{
				return inReplyTo;
			}
			set
			{
				inReplyTo = value;
			}
		}

		internal string												ReplyType
		{
			get
			{
				return replyType;
			}
			set
			{
				replyType = value;
			}
		}

		internal string												State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		internal string												StateModel
		{
			get
			{
				return stateModel;
			}
			set
			{
				stateModel = value;
			}
		}

		internal string												RichContents
		{
			get
			{
				return richContents;
			}
			set
			{
				richContents = value;
			}
		}

		internal string												DefaultStyle
		{
			get
			{
				return defaultStyle;
			}
			set
			{
				defaultStyle = value;
			}
		}

		internal string												Intent
		{
			get
			{
				return intent;
			}
			set
			{
				intent = value;
			}
		}

		internal string												CustomDate
		{
			get
			{
				return customDate;
			}
			set
			{
				customDate = value;
			}
		}

		internal ArrayList											CustomKeyValues
		{
			get
			{
				return customKeyValues;
			}
			set
			{
				customKeyValues = value;
			}
		}

		/// <summary>
		/// Writes the children, then base data, then this annotation's dictionary, in one pass to
		/// the given stream. Unlike SaveObject, it takes the document from the inherited document
		/// field and does not measure the bytes written.
		/// </summary>
		internal override void SaveToStreamSinglePass(Stream stream, ref int io)
		{
			// A second call for the same stream writes nothing. A call with a different stream
			// writes everything again.
			if (isObjectSaved && lastSaveObjectStream == stream)
			{
				return;
			}
			// Each child is lent this document only for the duration of its own save and detached
			// afterwards. The same attach, save, detach pattern repeats for all eleven children in
			// a fixed order.
			if (borderStyle != null)
			{
				borderStyle.Document = document;
				borderStyle.SaveToStreamSinglePass(stream, ref io);
				borderStyle.Document = null;
			}
			if (appearance != null)
			{
				appearance.Document = document;
				appearance.SaveToStreamSinglePass(stream, ref io);
				appearance.Document = null;
			}
			if (uriAction != null)
			{
				uriAction.Document = document;
				uriAction.SaveToStreamSinglePass(stream, ref io);
				uriAction.Document = null;
			}
			if (popup != null)
			{
				popup.Document = document;
				popup.SaveToStreamSinglePass(stream, ref io);
				popup.Document = null;
			}
			if (sound != null)
			{
				sound.Document = document;
				sound.SaveToStreamSinglePass(stream, ref io);
				sound.Document = null;
			}
			if (movie != null)
			{
				movie.Document = document;
				movie.SaveToStreamSinglePass(stream, ref io);
				movie.Document = null;
			}
			if (widgetAction != null)
			{
				widgetAction.Document = document;
				widgetAction.SaveToStreamSinglePass(stream, ref io);
				widgetAction.Document = null;
			}
			if (appearanceCharacteristics != null)
			{
				appearanceCharacteristics.Document = document;
				appearanceCharacteristics.SaveToStreamSinglePass(stream, ref io);
				appearanceCharacteristics.Document = null;
			}
			if (additionalActions != null)
			{
				additionalActions.Document = document;
				additionalActions.SaveToStreamSinglePass(stream, ref io);
				additionalActions.Document = null;
			}
			if (fileSpecification != null)
			{
				fileSpecification.Document = document;
				fileSpecification.SaveToStreamSinglePass(stream, ref io);
				fileSpecification.Document = null;
			}
			if (action != null)
			{
				action.Document = document;
				action.SaveToStreamSinglePass(stream, ref io);
				action.Document = null;
			}
			// Runs after every child is written and before this dictionary is built. Moving it
			// below the StringBuilder work would change the order of output in the stream.
			base.SaveToStreamSinglePass(stream, ref io);

			StringBuilder sb = new StringBuilder();
			string s = "";
			// For an objectID of 17 the text starts "17 0 obj\n<<\n/Type /Annot\n". Every key
			// below is appended on its own line.
			sb.AppendFormat("{0} 0 obj\n<<\n/Type /Annot\n", this.objectID);
			if (page != null)
			{
				sb.Append("/P <0000000000>\n");
			}
			if (parent != null)
			{
				sb.Append("/Parent <0000000000>\n");
			}
			if (subtype != "")
			{
				// Written verbatim, so the value must carry its leading slash: "/Text" gives
				// "/Subtype /Text".
				sb.AppendFormat("/Subtype {0}\n", subtype);
			}
			if (contents != "")
			{
				// The string is turned into ASCII bytes, so any character outside ASCII becomes
				// '?'. The bytes are then passed to fbl with the document's SecurityManager, this
				// object's number and 0, and fbl's result is written as the value.
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(contents));
				sb.AppendFormat("/Contents {0}\n", s);
			}
			if (subject != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(subject));
				sb.AppendFormat("/Subj {0}\n", s);
			}
			if (rect != "")
			{
				sb.AppendFormat("/Rect {0}\n", rect);
			}
			if (uniqueName != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(uniqueName));
				sb.AppendFormat("/NM {0}\n", s);
			}
			if (modifiedDate != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(modifiedDate));
				sb.AppendFormat("/M {0}\n", s);
			}
			if (flags != -1)
			{
				sb.AppendFormat("/F {0}\n", flags);
			}
			if (borderStyle != null)
			{
				// The reference number comes from the child's pdf4net_symbol00001() and is written
				// as "N 0 R". This pattern is used for every child written below.
				sb.AppendFormat("/BS {0} 0 R\n", borderStyle.pdf4net_symbol00001());
			}
			if (border != "")
			{
				sb.AppendFormat("/Border {0}\n", border);
			}
			if (appearance != null)
			{
				sb.AppendFormat("/AP {0} 0 R\n", appearance.pdf4net_symbol00001());
			}
			if (appearanceState != "")
			{
				sb.AppendFormat("/AS {0}\n", appearanceState);
			}
			if (color != "")
			{
				sb.AppendFormat("/C {0}\n", color);
			}
			if (opacity != -1)
			{
				// Invariant culture keeps the decimal point a dot. Up to four decimals are kept,
				// so 0.5 gives "/CA 0.5" and 0.123456 gives "/CA 0.1235".
				sb.AppendFormat(CultureInfo.InvariantCulture, "/CA {0:0.####}\n", opacity);
			}
			if (rotate != 0)
			{
				sb.AppendFormat("/Rotate {0}\n", rotate);
			}
			if (title != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(title));
				sb.AppendFormat("/T {0}\n", s);
			}
			if (popup != null)
			{
				sb.AppendFormat("/Popup {0} 0 R\n", popup.pdf4net_symbol00001());
			}
			if (action != null)
			{
				sb.AppendFormat("/A {0} 0 R\n", action.pdf4net_symbol00001());
			}
			if (additionalActions != null)
			{
				sb.AppendFormat("/AA {0} 0 R\n", additionalActions.pdf4net_symbol00001());
			}
			if (open != "")
			{
				sb.AppendFormat("/Open {0}\n", open);
			}
			if (iconName != "")
			{
				// A value already starting with "/" is written as a PDF name. Anything else is
				// encoded through fbl like the text entries.
				if (iconName.StartsWith(@"/"))
					sb.AppendFormat("/Name {0}\n", iconName);
				else
				{
					s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(iconName));
					sb.AppendFormat("/Name {0}\n", s);
				}
			}
			if (destination != "")
			{
				sb.AppendFormat("/Dest {0}\n", destination);
			}
			if (namedDestination != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(namedDestination));
				sb.AppendFormat("/Dest {0}\n", s);
			}
			// Looks for an imported page in the document whose pdf4net_symbol00001() equals the
			// destination's and hands that page to the destination object. The search stops at the
			// first match and changes nothing when no page matches.
			if (destinationObject != null)
			{
				for (int i = 0; i < document.Pages.Count; i++)
				{
					if (document.Pages[i] is PDFFile.PDFImportedPage && (document.Pages[i] as PDFFile.PDFImportedPage).pdf4net_symbol00001() == destinationObject.pdf4net_symbol00001())
					{
						destinationObject.pdf4net_symbol00001(document.Pages[i]);
						break;
					}
				}
				// The document-level object and its list are created on first use, so the first
				// annotation with a destination sets them up for later ones.
				if (document.pdf4net_symbol00001() == null)
					document.pdf4net_symbol00001(new pdf4net_symbol000041.j(document));
				if (document.pdf4net_symbol00001().pdf4net_symbol00005() == null)
					document.pdf4net_symbol00001().pdf4net_symbol00005(new ArrayList());
				// The name is "WWW" plus the list's current count padded to six digits. With 12
				// entries already present the name is "WWW000012", and adding it makes the count
				// 13, so the next call yields "WWW000013".
				destinationObject.pdf4net_symbol00001(string.Format("WWW{0:000000}", document.pdf4net_symbol00001().pdf4net_symbol00005().Count));
				document.pdf4net_symbol00001().pdf4net_symbol00005().Add(destinationObject);

				// The /Dest value here is the generated name, encoded through fbl, not a page
				// reference.
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(destinationObject.pdf4net_symbol00001()));

				sb.AppendFormat("/Dest {0}\n", s);
			}
			if (highlightMode != "")
			{
				sb.AppendFormat("/H {0}\n", highlightMode);
			}
			if (uriAction != null)
			{
				sb.AppendFormat("/PA {0} 0 R\n", uriAction.pdf4net_symbol00001());
			}
			if (defaultAppearance != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(defaultAppearance));
				sb.AppendFormat("/DA {0}\n", s);
			}
			if (quadding != -1)
			{
				sb.AppendFormat("/Q {0}\n", quadding);
			}
			if (line != "")
			{
				sb.AppendFormat("/L {0}\n", line);
			}
			if (lineEndings != "")
			{
				sb.AppendFormat("/LE {0}\n", lineEndings);
			}
			if (interiorColor != "")
			{
				sb.AppendFormat("/IC {0}\n", interiorColor);
			}
			if (quadPoints != "")
			{
				sb.AppendFormat("/QuadPoints {0}\n", quadPoints);
			}
			if (inkList != "")
			{
				sb.AppendFormat("/InkList {0}\n", inkList);
			}
			if (fileSpecificationName != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(fileSpecificationName));
				sb.AppendFormat("/FS {0}\n", s);
			}
			if (fileSpecification != null)
			{
				sb.AppendFormat("/FS {0} 0 R\n", fileSpecification.pdf4net_symbol00001());
			}
			if (sound != null)
			{
				sb.AppendFormat("/Sound {0} 0 R\n", sound.pdf4net_symbol00001());
			}
			if (movie != null)
			{
				sb.AppendFormat("/Movie {0} 0 R\n", movie.pdf4net_symbol00001());
			}
			if (widgetAction != null)
			{
				sb.AppendFormat("/A {0} 0 R\n", widgetAction.pdf4net_symbol00001());
			}
			if (appearanceCharacteristics != null)
			{
				sb.AppendFormat("/MK {0} 0 R\n", appearanceCharacteristics.pdf4net_symbol00001());
			}
			// /RT is only written together with /IRT: a replyType without inReplyTo produces
			// nothing.
			if (inReplyTo != null)
			{
				sb.AppendFormat("/IRT {0} 0 R\n", inReplyTo.pdf4net_symbol00001());
				if (replyType != null && replyType.Length > 0)
					sb.AppendFormat("/RT {0}\n", replyType);
			}
			// These fields start as null, not "", and a null value is left out like an empty one.
			if (state != null && state.Length > 0)
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(state));
				sb.AppendFormat("/State {0}\n", s);
			}
			if (stateModel != null && stateModel.Length > 0)
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(stateModel));
				sb.AppendFormat("/StateModel {0}\n", s);
			}
			if (richContents != null && richContents != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(richContents));
				sb.AppendFormat("/RC {0}\n", s);
			}
			if (defaultStyle != null && defaultStyle != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(defaultStyle));
				sb.AppendFormat("/DS {0}\n", s);
			}
			if (intent != null && intent != "")
			{
				sb.AppendFormat("/IT {0}\n", intent);
			}
			// Written verbatim, like intent and replyType, so it must already be valid PDF syntax.
			if (customDate != null && customDate != "")
			{
				sb.AppendFormat("/HWEP_DT {0}\n", customDate);
			}
			// Each inner list becomes one bracketed group, and its encoded strings are appended
			// back to back with no separator. Two inner lists holding two strings and one string
			// give "/HWEP_KV [[s1s2][s3]]", where each s is fbl's output.
			if (customKeyValues != null && customKeyValues.Count > 0)
			{
				sb.Append("/HWEP_KV [");
				for (int i = 0; i < customKeyValues.Count; i++)
				{
					sb.Append("[");
					ArrayList m = (ArrayList)customKeyValues[i];
					for (int j = 0; j < m.Count; j++)
					{
						s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes((string)m[j]));
						sb.AppendFormat("{0}", s);
					}
					sb.Append("]");
				}
				sb.Append("]\n");
			}

			// Closes the dictionary and the object. The whole text is then written in a single
			// call.
			sb.Append(">>\nendobj\n");

			this.writeStringToStream(stream, sb.ToString());
		}

		/// <summary>
		/// Forwards cleanup to the same eleven children in the save order and finishes with the
		/// base class. Page, parent and inReplyTo are not cleaned up here.
		/// </summary>
		internal override void Cleanup(Stream stream)
		{
			if (borderStyle != null)
			{
				borderStyle.Cleanup(stream);
			}
			if (appearance != null)
			{
				appearance.Cleanup(stream);
			}
			if (uriAction != null)
			{
				uriAction.Cleanup(stream);
			}
			if (popup != null)
			{
				popup.Cleanup(stream);
			}
			if (sound != null)
			{
				sound.Cleanup(stream);
			}
			if (movie != null)
			{
				movie.Cleanup(stream);
			}
			if (widgetAction != null)
			{
				widgetAction.Cleanup(stream);
			}
			if (appearanceCharacteristics != null)
			{
				appearanceCharacteristics.Cleanup(stream);
			}
			if (additionalActions != null)
			{
				additionalActions.Cleanup(stream);
			}
			if (fileSpecification != null)
			{
				fileSpecification.Cleanup(stream);
			}
			if (action != null)
			{
				action.Cleanup(stream);
			}
			base.Cleanup(stream);
		}

		/// <summary>
		/// Returns how many child objects hang below this annotation for the given counting pass.
		/// Each child not yet tagged with this guid adds one for itself plus whatever its own Count
		/// returns. For example, a border style whose Count returns 2 adds 3.
		/// </summary>
		internal override int Count(Guid guid)
		{
			// Its return value is not added to c, so the total covers only the children.
			base.Count(guid);

			int c = 0;
			// A child whose guidCountAssigned already equals guid is skipped, along with
			// everything below it.
			if (borderStyle != null && borderStyle.guidCountAssigned != guid)
			{
				c++;
				c += borderStyle.Count(guid);
			}
			if (appearance != null && appearance.guidCountAssigned != guid)
			{
				c++;
				c += appearance.Count(guid);
			}
			if (uriAction != null && uriAction.guidCountAssigned != guid)
			{
				c++;
				c += uriAction.Count(guid);
			}
			if (popup != null && popup.guidCountAssigned != guid)
			{
				c++;
				c += popup.Count(guid);
			}
			if (sound != null && sound.guidCountAssigned != guid)
			{
				c++;
				c += sound.Count(guid);
			}
			if (movie != null && movie.guidCountAssigned != guid)
			{
				c++;
				c += movie.Count(guid);
			}
			if (widgetAction != null && widgetAction.guidCountAssigned != guid)
			{
				c++;
				c += widgetAction.Count(guid);
			}
			if (appearanceCharacteristics != null && appearanceCharacteristics.guidCountAssigned != guid)
			{
				c++;
				c += appearanceCharacteristics.Count(guid);
			}
			if (additionalActions != null && additionalActions.guidCountAssigned != guid)
			{
				c++;
				c += additionalActions.Count(guid);
			}
			if (fileSpecification != null && fileSpecification.guidCountAssigned != guid)
			{
				c++;
				c += fileSpecification.Count(guid);
			}
			if (action != null && action.guidCountAssigned != guid)
			{
				c++;
				c += action.Count(guid);
			}
			// Set after the children are tallied, whatever the total turns out to be.
			isObjectCounted = true;
			return c;
		}

		/// <summary>
		/// Unlike the other traversals, the base class runs first here and the children follow in
		/// the usual order.
		/// </summary>
		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			base.AssignObjectToFirstPage(firstPageID);
			if (borderStyle != null)
			{
				borderStyle.AssignObjectToFirstPage(firstPageID);
			}
			if (appearance != null)
			{
				appearance.AssignObjectToFirstPage(firstPageID);
			}
			if (uriAction != null)
			{
				uriAction.AssignObjectToFirstPage(firstPageID);
			}
			if (popup != null)
			{
				popup.AssignObjectToFirstPage(firstPageID);
			}
			if (sound != null)
			{
				sound.AssignObjectToFirstPage(firstPageID);
			}
			if (movie != null)
			{
				movie.AssignObjectToFirstPage(firstPageID);
			}
			if (widgetAction != null)
			{
				widgetAction.AssignObjectToFirstPage(firstPageID);
			}
			if (appearanceCharacteristics != null)
			{
				appearanceCharacteristics.AssignObjectToFirstPage(firstPageID);
			}
			if (additionalActions != null)
			{
				additionalActions.AssignObjectToFirstPage(firstPageID);
			}
			if (fileSpecification != null)
			{
				fileSpecification.AssignObjectToFirstPage(firstPageID);
			}
			if (action != null)
			{
				action.AssignObjectToFirstPage(firstPageID);
			}
		}

		/// <summary>
		/// The children receive the shared counter before base.AssignObjectID, so any numbers they
		/// take from pdfObjectID come before this annotation's. Their numbers must exist before
		/// either writer references them.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			if (this.borderStyle != null)
			{
				this.borderStyle.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (this.appearance != null)
			{
				this.appearance.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (this.uriAction != null)
			{
				this.uriAction.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (this.popup != null)
			{
				this.popup.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (this.sound != null)
			{
				this.sound.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (this.movie != null)
			{
				this.movie.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (this.widgetAction != null)
			{
				this.widgetAction.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (this.appearanceCharacteristics != null)
			{
				this.appearanceCharacteristics.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (this.additionalActions != null)
			{
				this.additionalActions.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (this.fileSpecification != null)
			{
				this.fileSpecification.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			if (this.action != null)
			{
				this.action.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		/// <summary>
		/// Writes this annotation once per save session: the children first, then the base data,
		/// then the dictionary. It then reports the dictionary's byte length to the document.
		/// </summary>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// IsSaved is checked against the value doc.pdf4net_symbol00001() returns, so a
			// repeated call in the same session returns before any child is visited.
			if (this.IsSaved(doc.pdf4net_symbol00001()))
			{
				return;
			}

			if (borderStyle != null)
			{
				borderStyle.SaveObject(doc, pdfStream);
			}
			if (appearance != null)
			{
				appearance.SaveObject(doc, pdfStream);
			}
			if (uriAction != null)
			{
				uriAction.SaveObject(doc, pdfStream);
			}
			if (popup != null)
			{
				popup.SaveObject(doc, pdfStream);
			}
			if (sound != null)
			{
				sound.SaveObject(doc, pdfStream);
			}
			if (movie != null)
			{
				movie.SaveObject(doc, pdfStream);
			}
			if (widgetAction != null)
			{
				widgetAction.SaveObject(doc, pdfStream);
			}
			if (appearanceCharacteristics != null)
			{
				appearanceCharacteristics.SaveObject(doc, pdfStream);
			}
			if (additionalActions != null)
			{
				additionalActions.SaveObject(doc, pdfStream);
			}
			if (fileSpecification != null)
			{
				fileSpecification.SaveObject(doc, pdfStream);
			}
			if (action != null)
			{
				action.SaveObject(doc, pdfStream);
			}
			base.SaveObject(doc, pdfStream);

			StringBuilder sb = new StringBuilder();
			string s = "";
			sb.AppendFormat("{0} 0 obj\n<<\n/Type /Annot\n", this.objectID);
			if (page != null)
			{
				// Here the page and parent are written as "N 0 R" references, using the number
				// their pdf4net_symbol00001() returns.
				sb.AppendFormat("/P {0} 0 R\n", page.pdf4net_symbol00001());
			}
			if (parent != null)
			{
				sb.AppendFormat("/Parent {0} 0 R\n", parent.pdf4net_symbol00001());
			}
			if (subtype != "")
			{
				sb.AppendFormat("/Subtype {0}\n", subtype);
			}
			if (contents != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(contents));
				sb.AppendFormat("/Contents {0}\n", s);
			}
			if (subject != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(subject));
				sb.AppendFormat("/Subj {0}\n", s);
			}
			if (rect != "")
			{
				sb.AppendFormat("/Rect {0}\n", rect);
			}
			if (uniqueName != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(uniqueName));
				sb.AppendFormat("/NM {0}\n", s);
			}
			if (modifiedDate != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(modifiedDate));
				sb.AppendFormat("/M {0}\n", s);
			}
			if (flags != -1)
			{
				sb.AppendFormat("/F {0}\n", flags);
			}
			if (borderStyle != null)
			{
				sb.AppendFormat("/BS {0} 0 R\n", borderStyle.pdf4net_symbol00001());
			}
			if (border != "")
			{
				sb.AppendFormat("/Border {0}\n", border);
			}
			if (appearance != null)
			{
				sb.AppendFormat("/AP {0} 0 R\n", appearance.pdf4net_symbol00001());
			}
			if (appearanceState != "")
			{
				sb.AppendFormat("/AS {0}\n", appearanceState);
			}
			if (color != "")
			{
				sb.AppendFormat("/C {0}\n", color);
			}
			if (opacity != -1)
			{
				sb.AppendFormat(CultureInfo.InvariantCulture, "/CA {0:0.####}\n", opacity);
			}
			if (rotate != 0)
			{
				sb.AppendFormat("/Rotate {0}\n", rotate);
			}
			if (title != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(title));
				sb.AppendFormat("/T {0}\n", s);
			}
			if (popup != null)
			{
				sb.AppendFormat("/Popup {0} 0 R\n", popup.pdf4net_symbol00001());
			}
			if (action != null)
			{
				sb.AppendFormat("/A {0} 0 R\n", action.pdf4net_symbol00001());
			}
			if (additionalActions != null)
			{
				sb.AppendFormat("/AA {0} 0 R\n", additionalActions.pdf4net_symbol00001());
			}
			if (open != "")
			{
				sb.AppendFormat("/Open {0}\n", open);
			}
			if (iconName != "")
			{
				if (iconName.StartsWith(@"/"))
					sb.AppendFormat("/Name {0}\n", iconName);
				else
				{
					s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(iconName));
					sb.AppendFormat("/Name {0}\n", s);
				}
			}
			if (destination != "")
			{
				sb.AppendFormat("/Dest {0}\n", destination);
			}
			if (namedDestination != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(namedDestination));
				sb.AppendFormat("/Dest {0}\n", s);
			}
			// The same page search as in the single-pass writer runs here, but no name is
			// generated and nothing is added to a document list.
			if (destinationObject != null)
			{
				for (int i = 0; i < doc.Pages.Count; i++)
				{
					if (doc.Pages[i] is PDFFile.PDFImportedPage && (doc.Pages[i] as PDFFile.PDFImportedPage).pdf4net_symbol00001() == destinationObject.pdf4net_symbol00001())
					{
						destinationObject.pdf4net_symbol00001(doc.Pages[i]);
						break;
					}
				}
				// /Dest is written only when the destination's pdf4net_symbol00001() is non-null
				// after the search. Its value is pdf4net_symbol00010(), written verbatim.
				if (destinationObject.pdf4net_symbol00001() != null)
					sb.AppendFormat("/Dest {0}\n", destinationObject.pdf4net_symbol00010());
			}
			if (highlightMode != "")
			{
				sb.AppendFormat("/H {0}\n", highlightMode);
			}
			if (uriAction != null)
			{
				sb.AppendFormat("/PA {0} 0 R\n", uriAction.pdf4net_symbol00001());
			}
			if (defaultAppearance != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(defaultAppearance));
				sb.AppendFormat("/DA {0}\n", s);
			}
			if (quadding != -1)
			{
				sb.AppendFormat("/Q {0}\n", quadding);
			}
			if (line != "")
			{
				sb.AppendFormat("/L {0}\n", line);
			}
			if (lineEndings != "")
			{
				sb.AppendFormat("/LE {0}\n", lineEndings);
			}
			if (interiorColor != "")
			{
				sb.AppendFormat("/IC {0}\n", interiorColor);
			}
			if (quadPoints != "")
			{
				sb.AppendFormat("/QuadPoints {0}\n", quadPoints);
			}
			if (inkList != "")
			{
				sb.AppendFormat("/InkList {0}\n", inkList);
			}
			if (fileSpecificationName != "")
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(fileSpecificationName));
				sb.AppendFormat("/FS {0}\n", s);
			}
			if (fileSpecification != null)
			{
				sb.AppendFormat("/FS {0} 0 R\n", fileSpecification.pdf4net_symbol00001());
			}
			if (sound != null)
			{
				sb.AppendFormat("/Sound {0} 0 R\n", sound.pdf4net_symbol00001());
			}
			if (movie != null)
			{
				sb.AppendFormat("/Movie {0} 0 R\n", movie.pdf4net_symbol00001());
			}
			if (widgetAction != null)
			{
				sb.AppendFormat("/A {0} 0 R\n", widgetAction.pdf4net_symbol00001());
			}
			if (appearanceCharacteristics != null)
			{
				sb.AppendFormat("/MK {0} 0 R\n", appearanceCharacteristics.pdf4net_symbol00001());
			}
			if (inReplyTo != null)
			{
				sb.AppendFormat("/IRT {0} 0 R\n", inReplyTo.pdf4net_symbol00001());
				if (replyType != null && replyType.Length > 0)
					sb.AppendFormat("/RT {0}\n", replyType);
			}
			if (state != null && state.Length > 0)
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(state));
				sb.AppendFormat("/State {0}\n", s);
			}
			if (stateModel != null && stateModel.Length > 0)
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(stateModel));
				sb.AppendFormat("/StateModel {0}\n", s);
			}
			// Testing Length > 0 here gives the same result as the != "" test in
			// SaveToStreamSinglePass.
			if (richContents != null && richContents.Length > 0)
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(richContents));
				sb.AppendFormat("/RC {0}\n", s);
			}
			if (defaultStyle != null && defaultStyle.Length > 0)
			{
				s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes(defaultStyle));
				sb.AppendFormat("/DS {0}\n", s);
			}
			// In this path a null value is also left out like an empty one.
			if (intent != null && intent.Length > 0)
			{
				sb.AppendFormat("/IT {0}\n", intent);
			}
			if (customDate != null && customDate.Length > 0)
			{
				sb.AppendFormat("/HWEP_DT {0}\n", customDate);
			}
			// Same group layout as in SaveToStreamSinglePass, but the strings are encoded with
			// doc's SecurityManager.
			if (customKeyValues != null && customKeyValues.Count > 0)
			{
				sb.Append("/HWEP_KV [");
				for (int i = 0; i < customKeyValues.Count; i++)
				{
					sb.Append("[");
					ArrayList m = (ArrayList)customKeyValues[i];
					for (int j = 0; j < m.Count; j++)
					{
						s = pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, Encoding.ASCII.GetBytes((string)m[j]));
						sb.AppendFormat("{0}", s);
					}
					sb.Append("]");
				}
				sb.Append("]\n");
			}

			sb.Append(">>\nendobj\n");

			// The stream position is sampled around the write. If the dictionary starts at 1000
			// and ends at 1250, the length recorded is 250.
			long pos = pdfStream.Position;

			WriteObjectToStream(pdfStream, sb);

			long pos2 = pdfStream.Position;
			// The recorded value is the byte length paired with objectID, not the start offset.
			doc.pdf4net_symbol00001(objectID, pos2 - pos);
		}
	}
}
