/*
 * Serializes a form-field widget annotation into PDF syntax: its appearance streams, its event
 * actions and a widget dictionary whose entries depend on the owning field's type. AssignObjectID
 * numbers the appearances and actions before the widget itself, so every "n 0 R" reference written
 * later points at an object with an ID. The writers (WritetoStream, getArrayString, SaveObject)
 * first emit the appearances and actions, then build the dictionary text in a StringBuilder. The
 * appearances list uses fixed slots: for pushbuttons 0 is normal, 1 rollover, 2 down; for check
 * boxes and radio items 0/1, 2/3 and 4/5 are the on/off pairs for the normal, rollover and down
 * states.
 */
namespace GARSALIX.Components.PDF4NET.Forms{
#region References
using System;
using System.IO;
using System.Collections;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Resources;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Xml;
#endregion
	/// <summary>
	/// Represents a PDF widget annotation - a interactive field.
	/// </summary>
	public class PDFWidgetAnnotation:  PDFAnnotation
	{
		#region Fields

		/// <summary>
		/// Text alignment.
		/// </summary>
		protected FieldTextAlign align = FieldTextAlign.Left;

		/// <summary>
		/// Widget actions - event handlers.
		/// </summary>
		protected PDFWidgetActions actions;

		/// <summary>
		/// The field object.
		/// </summary>
		protected PDFField field = null;

		/// <summary>
		/// Widget annotation tab order index.
		/// </summary>
		protected int tabOrderIndex = -1;

		/// <summary>
		/// Field appearance state.
		/// </summary>
		protected string appearanceState = "Off";

		/// <summary>
		/// Collection of field appearances.
		/// </summary>
		protected ArrayList appearances;

		/// <summary>
		/// Annotation rotation angle.
		/// </summary>
		protected int rotation = 0;

		/// <summary>
		/// Border outline of the field.
		/// </summary>
		protected PDFFieldBorder border = null;

		/// <summary>
		/// Field background color.
		/// </summary>
		protected PDFColor backColor = null;

		/// <summary>
		/// Field color.
		/// </summary>
		protected PDFColor foreColor = null;

		/// <summary>
		/// Field visibility status.
		/// </summary>
		protected FieldVisibilityStatus visibilityStatus = FieldVisibilityStatus.Visible;

		#endregion

		#region Constructors
		
		/// <summary>
		/// Constructs an Widget Annotation
		/// </summary>
		protected PDFWidgetAnnotation(): base()
		{
			// Starts empty; the owning field must fill the slots it needs before any writer runs,
			// because the writers index slots 0 to 5 directly without checking Count.
			appearances = new ArrayList();
			// The actions object is given this widget as its owner; its IsEmpty and MouseUp decide
			// whether /AA and /A are written.
			actions = new PDFWidgetActions(this);
		}

		/// <summary>
		/// The field must be set before writing: every writer tests its runtime type and, for
		/// non-signature fields, calls field.GetAppearanceState.
		/// </summary>
		internal PDFWidgetAnnotation(PDFField field):this()
		{
			this.field = field;
		}

		#endregion

		#region Properties

        /// <summary>
        /// Gets or sets text align property.
        /// </summary>
		internal FieldTextAlign TextAlign
		{
			get{return align;}
			set{align = value;}
		}
		/// <summary>
		/// Gets widget annotation actions.
		/// </summary>
		internal PDFWidgetActions Actions
		{
			get{return actions;}
		}

		/// <summary>
		/// Gets or set owner field.
		/// </summary>
		internal PDFField Field
		{
			get{return field;}
			set{field = value;}
		}

		/// <summary>
		/// Gets or sets field appearance state.
		/// </summary>
		internal string AppearanceState
		{
			get{return appearanceState;}
			set{appearanceState = value;}
		}

		/// <summary>
		/// Gets field appearances collection.
		/// </summary>
		internal ArrayList Appearances
		{
			get{return appearances;}
		}

		/// <summary>
		/// Gets field appearance.
		/// </summary>
		internal PDFFieldAppearance Appearance
		{
			get
			{
				// Slot 0 holds the normal appearance; with an empty list the indexer throws
				// ArgumentOutOfRangeException.
				return (PDFFieldAppearance)appearances[0];
			}
		}

		/// <summary>
		/// The rotation, measured in degrees, that the widget annotation shall apply 
		/// to the rotated field within it.
		/// </summary>
		internal int Rotation
		{
			get{return rotation;}
			// Only the four right angles are stored; any other value, such as 45 or -90, is
			// ignored and the previous rotation is kept.
			set
			{
				switch(value)
				{
					case 0:
					case 90:
					case 180:
					case 270:
						rotation = value;
						break;
				}
			}
		}

		/// <summary>
		/// Gets or set field border.
		/// </summary>
		internal PDFFieldBorder Border
		{
			get{return border;}
			set{border = value;}
		}

		/// <summary>
		/// Gets or set field back color.
		/// </summary>
		internal PDFColor BackColor
		{
			get{return backColor;}
			set{backColor = value;}
		}

		/// <summary>
		/// Gets or set field color.
		/// </summary>
		internal PDFColor ForeColor
		{
			get{return foreColor;}
			set{foreColor = value;}
		}

		/// <summary>
		/// Gets or set field visibility status.
		/// </summary>
		internal FieldVisibilityStatus VisibilityStatus
		{
			get{return visibilityStatus;}
			set{visibilityStatus = value;}
		}

		/// <summary>
		/// A list of lists of strings, written as a nested array under /HWEP_KV; when null or empty
		/// the key is left out.
		/// </summary>
		private ArrayList hwepKeywordValues = null;

		/// <summary>
		/// Gets or sets HWEP keyword values for field.
		/// </summary>
		internal ArrayList HwepKeywordValues
		{
			get{return hwepKeywordValues;}
			set{hwepKeywordValues = value;}
		}
		#endregion
		#region Methods

		/// <summary>
		/// Clears and drops the appearances and releases field, actions and page; the write and ID
		/// methods read these without null checks, so they must not be called on this instance
		/// afterwards.
		/// </summary>
		internal void LoadfromDict()
		{
			if (appearances != null)
			{
				appearances.Clear();
				appearances = null;
			}
			field = null;
			actions = null;
			page=null;
		}

		/// <summary>
		/// Gets or sets widget field tab order index.
		/// </summary>
		internal int TabOrderIndex
		{
			get{return tabOrderIndex;}
			set{tabOrderIndex = value;}
		}

		/// <summary>
		/// Updates state from FDF field.
		/// </summary>
		/// <param name="fdfField"></param>
		internal virtual void UpdateFromFDF(FDFField fdfField)
		{
			// long.MaxValue in Flags is treated as "no value", and Locked is read instead. In
			// either branch 4, 6, 0 and 36 map to the four visibility states, and any other number
			// leaves visibilityStatus as it was.
			if (fdfField.Flags != long.MaxValue)
			{
				if (fdfField.Flags == 4)
					visibilityStatus = FieldVisibilityStatus.Visible;
				if (fdfField.Flags == 6)
					visibilityStatus = FieldVisibilityStatus.Hidden;
				if (fdfField.Flags == 0)
					visibilityStatus = FieldVisibilityStatus.VisibleNonPrintable;
				if (fdfField.Flags == 36)
					visibilityStatus = FieldVisibilityStatus.HiddenPrintable;
			}
			else
			{
				// Same mapping as the Flags branch, applied to Locked; for example Locked 6 sets
				// Hidden.
				if (fdfField.Locked == 4)
					visibilityStatus = FieldVisibilityStatus.Visible;
				if (fdfField.Locked == 6)
					visibilityStatus = FieldVisibilityStatus.Hidden;
				if (fdfField.Locked == 0)
					visibilityStatus = FieldVisibilityStatus.VisibleNonPrintable;
				if (fdfField.Locked == 36)
					visibilityStatus = FieldVisibilityStatus.HiddenPrintable;
			}
		}
		/// <summary>
		/// Writing as IndirectBoject.
		/// </summary>
		/// <param name="fs">FileStream of PDF Object.</param>
		/// <param name="b">size of stream.</param>
		internal override void WritetoStream(Stream fs,ref int b)
		{
			// The adjusted rectangle is written as /Rect, and its width and height also size each
			// appearance's appFont.
			PDFRect orect = Utils.RefixPDFRect (Rectangle,page,Rotation);
			/**
			 * Unlike other annotation types, field annotations can share a single dictionary object if 
			 * they correspond to one field and that field has multiple widget annotations.
			 * In this case, both the field and the annotations are formed by one dictionary object 
			 * which contains the combined entry/value pairs of both types of objects 
			 * (those comprising a widget annotation and those comprising a field).
			 * */
            

			//saving appearances.
			for (int i = 0;i<appearances.Count;i++)
			{
				// Null slots, such as unused rollover or down states, are skipped; each filled
				// slot gets the rectangle size before it is written, so its content matches the
				// widget box.
				PDFFieldAppearance app = (PDFFieldAppearance)appearances[i];
				if (app!=null)
				{
                    app.appFont.Width = orect.Width;
                    app.appFont.Height = orect.Height;
					app.WritetoStream (fs, ref b);
				}
			}

			//saving actions.
			if (!actions.IsEmpty)
			{
				// The actions object has no document of its own, so the page's document is set for
				// the write and cleared straight after.
				actions.Document = page.Document;
				actions.WritetoStream (fs, ref b);
				actions.Document = null;
			}

			// The dictionary text is built in full before the single write at the end.
			StringBuilder tw = new StringBuilder ();

			//saving annotation properties.
			base.WritetoStream(fs,ref b);
			// The object header uses objectID with generation 0; /F is the numeric value of
			// visibilityStatus. /Parent and /P are written as fixed literal values here, while
			// SaveObject writes them as references to the field and page objects.
			tw.AppendFormat ("{0} 0 obj\n<<\n/Type /Annot\n/Parent <0000000000>\n/P <0000000000>\n" +
				"/Subtype /Widget\n/Rect [{1:0.###} {2:0.###} {3:0.###} {4:0.###}]\n/F {5}\n", objectID,
				orect.LLX, orect.LLY,
				orect.URX, orect.URY, (int)visibilityStatus);

			// Signature fields get no /DA; every other field type gets the string from
			// GetAppearanceState, encoded with the objectID and generation 0 so the security
			// manager can encode it per object.
			if (!(field is PDFSignatureField))
			{
                string name = field.GetAppearanceState(this);

                tw.AppendFormat("/DA {0}\n",
                       PDFFilters.EncodeLiteral(field.Document.SecurityManager, (int)objectID, 0, PDFGraphics.PutText(name)));
			}

			// Text, signature, drop-down and list box fields each get one normal appearance, taken
			// from slot 0.
			if (field is PDFTextBoxField || field is PDFSignatureField)
				tw.AppendFormat ("/AP <</N {0} 0 R>>\n", ((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID);
			
			if (field is PDFDropDownListField)
				tw.AppendFormat ("/AP <</N {0} 0 R>>\n", ((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID);

			if (field is PDFListBoxField)
				tw.AppendFormat ("/AP <</N {0} 0 R>>\n", ((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID);

			// Pushbuttons need slot 0 to be a PDFPushbuttonAppearance; in Push mode slots 1 and 2
			// must also exist in the list, even if null.
			if (field is PDFPushbuttonField)
			{
				PDFPushbuttonField pbField = (PDFPushbuttonField)field;
				// /H takes the first letter of the HighlightMode name; for example Push gives "/H
				// /P".
				tw.AppendFormat("/H /{0}\n", pbField.HighlightMode.ToString().Substring(0, 1));
				// /AP is written only when slot 0 reports IsExist; rollover (/R, slot 1) and down
				// (/D, slot 2) references are added only in Push mode.
				if(((PDFPushbuttonAppearance) appearances[0]).IsExist())
				{
					tw.AppendFormat("/AP <</N {0} 0 R ", ((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID);
					if (pbField.HighlightMode == HighlightMode.Push)
					{
						if (appearances[1] != null)
							tw.AppendFormat("/R {0} 0 R ", ((PDFFieldAppearance) appearances[1]).PDFObject.ObjectID);
						if (appearances[2] != null)
							tw.AppendFormat("/D {0} 0 R", ((PDFFieldAppearance) appearances[2]).PDFObject.ObjectID);
					}
					tw.Append(">>\n");
				}
			}

			// Check boxes need at least six slots, with slot 0 a PDFCheckBoxAppearance and slots 0
			// and 1 non-null.
			if (field is PDFCheckBoxField)
			{                
				// The on-state name comes from slot 0's State, encoded as a PDF name; the same
				// name keys the on entry of the normal, rollover and down dictionaries.
				string valueAppearanceState = PDFFilters.EncodeName(((PDFCheckBoxAppearance)appearances[0]).State);

				// This opens /AP and writes a complete /N sub-dictionary; /AP itself stays open
				// for /R and /D. For example, State "Yes" with IDs 12 and 13 gives "/AP <</N
				// <</Yes 12 0 R /Off 13 0 R>>".
				tw.AppendFormat("/AP <</N <</{0} {1} 0 R /Off {2} 0 R>>\n", valueAppearanceState,
					((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID,
					((PDFFieldAppearance)appearances[1]).PDFObject.ObjectID);

				// A rollover dictionary is written when at least one of slots 2 (on) and 3 (off)
				// is filled; each missing side is left out.
				if (appearances[2] != null || appearances[3] != null)
				{
					tw.Append ("  /R <<");
                    if (appearances[2] != null)
                        tw.AppendFormat("/{0} {1} 0 R", valueAppearanceState, ((PDFFieldAppearance)appearances[2]).PDFObject.ObjectID);
                    if (appearances[3] != null)
                        tw.AppendFormat("/Off {0} 0 R", ((PDFFieldAppearance)appearances[3]).PDFObject.ObjectID);

					tw.Append(">>\n");
				}

				// The down dictionary follows the same rule, using slots 4 (on) and 5 (off).
				if (appearances[4] != null || appearances[5] != null)
				{
					tw.Append ("  /D <<");
                    if (appearances[4] != null)
                        tw.AppendFormat("/{0} {1} 0 R", valueAppearanceState, ((PDFFieldAppearance)appearances[4]).PDFObject.ObjectID);
                    if (appearances[5] != null)
                        tw.AppendFormat("/Off {0} 0 R", ((PDFFieldAppearance)appearances[5]).PDFObject.ObjectID);
					tw.Append(">>\n");
				}
						
				// Closes the /AP dictionary opened by the /N line.
				tw.Append (">>\n");
				// /AS comes from appearanceState, which starts as "Off"; it must match one of the
				// names written above for a viewer to pick an appearance.
				tw.AppendFormat ("/AS /{0}\n", PDFFilters.EncodeName(appearanceState));
			}

			// The appearance layout for radio items mirrors the check box layout, slot for slot.
			if (field is PDFRadioButtonListField)
			{
				// This cast requires the widget itself to be a PDFRadioButtonItem whenever its
				// field is a radio button list; the on-state name is the item's Value.
				PDFRadioButtonItem rbField = (PDFRadioButtonItem)this;
				string valueAppearanceState = PDFFilters.EncodeName(rbField.Value);

				tw.AppendFormat("/AP <</N <</{0} {1} 0 R /Off {2} 0 R>>\n", valueAppearanceState, 
					((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID,
					((PDFFieldAppearance)appearances[1]).PDFObject.ObjectID);
				if (appearances[2] != null || appearances[3] != null)
				{
					tw.Append ("  /R <<");
                    if (appearances[2] != null)
                        tw.AppendFormat("/{0} {1} 0 R", valueAppearanceState, 
                            ((PDFFieldAppearance)appearances[2]).PDFObject.ObjectID);

                    if (appearances[3] != null)
                        tw.AppendFormat("/Off {0} 0 R", ((PDFFieldAppearance)appearances[3]).PDFObject.ObjectID);

					tw.Append(">>\n");
				}

				if (appearances[4] != null || appearances[5] != null)
				{
					tw.Append ("  /D <<");
                    if (appearances[4] != null)
                        tw.AppendFormat("/{0} {1} 0 R", valueAppearanceState, 
                            ((PDFFieldAppearance)appearances[4]).PDFObject.ObjectID);

                    if (appearances[5] != null)
                        tw.AppendFormat("/Off {0} 0 R", ((PDFFieldAppearance)appearances[5]).PDFObject.ObjectID);
					tw.Append(">>\n");
				}
						
				tw.Append (">>\n");
				// Only the checked item reports its value name as /AS; every other item reports
				// Off.
				string vs = rbField.Checked ? valueAppearanceState : "Off";
				tw.AppendFormat ("/AS /{0}\n", vs);
			}

			// The style is the first letter of the enum name (format "g"), and the dash array
			// repeats three times the width; for example width 1.5 gives "/W 1.5" and "/D [4.5
			// 4.5]".
			if (border != null)
			{
				// The 0.### format keeps up to three decimals and drops trailing zeros.
				tw.AppendFormat("/BS <</Type /Border /W {0:0.###} " +
					"/S /{1} /D [{2:0.###} {2:0.###}]>>\n",
					border.Width, ((Enum)border.Style).ToString("g").Substring(0,1), 3*border.Width);
			}

			// Left alignment is the omitted case; any other value is written as its numeric enum
			// value.
			if (align != FieldTextAlign.Left)
			{
				tw.AppendFormat("/Q {0}\n", (int)align);
			}
			// /MK is always opened, even when empty; it stays open through rotation and the
			// caption entries below and is closed after the radio caption block.
			tw.Append("/MK <<");
            if ((border != null && border.Color != null) || backColor != null)
            {
                if (border != null && border.Color != null)
                {
                    // Colour channels are scaled from 0–255 to 0–1; for example R 255, G 128, B 0
                    // gives "[1 0.502 0]".
                    tw.AppendFormat("/BC [{0:0.###} {1:0.###} {2:0.###}] ", border.Color.R / 255f,
                        border.Color.G / 255f, border.Color.B / 255f);
                }
                if (backColor != null)
                {
                    tw.AppendFormat("/BG [{0:0.###} {1:0.###} {2:0.###}]", backColor.R / 255f,
                        backColor.G / 255f, backColor.B / 255f);
                }
            }
			// A zero rotation is omitted from /MK.
			if (rotation != 0)
			{
				tw.AppendFormat ("/R {0} ", rotation);
			}

			// The pushbutton's normal caption and icon come from slot 0, which must be a
			// PDFPushbuttonAppearance.
			if (field is PDFPushbuttonField)
			{
				PDFPushbuttonAppearance app = (PDFPushbuttonAppearance)appearances[0];

				// PutText turns the caption into bytes, and EncodeLiteral writes them as a string
				// keyed to this object.
				byte[] caption = PDFGraphics.PutText(app.Caption);
				tw.AppendFormat("/CA {0}\n", PDFFilters.EncodeLiteral(page.Document.SecurityManager, (int)objectID, 0, caption));

				// The layout (/TP) and icon (/I) are written only when the layout shows more than
				// text; an icon is referenced only if one is set.
				if (app.IconLayout != IconLayout.OnlyText)
				{
					tw.AppendFormat("/TP {0}\n", (int)app.IconLayout);
					if (app.Icon != null)
					{
						// When the image object has a Reference, that shared object's ID is used,
						// so several buttons can point at one image.
						if (app.Icon.ImageObject.Reference == null)
							tw.AppendFormat("/I {0} 0 R\n", app.Icon.ImageObject.PDFObject.ObjectID);
						else
							tw.AppendFormat("/I {0} 0 R\n", app.Icon.ImageObject.Reference.PDFObject.ObjectID);
					}
				}
				// Rollover (/RC, /RI) and down (/AC, /IX) captions and icons are written only in
				// Push mode.
				if ((field as PDFPushbuttonField).HighlightMode == HighlightMode.Push)
				{
					// The "as" cast turns a null slot, or one that is not a pushbutton appearance,
					// into null, and that state is then skipped.
					PDFPushbuttonAppearance appData = appearances[1] as PDFPushbuttonAppearance;
					if (appData != null)
					{
						caption = PDFGraphics.PutText(appData.Caption);
						tw.AppendFormat("/RC {0}\n", PDFFilters.EncodeLiteral(page.Document.SecurityManager,
							(int)objectID, 0, caption));
						if (appData.IconLayout != IconLayout.OnlyText)
						{
							if (appData.Icon != null)
							{
								if (appData.Icon.ImageObject.Reference == null)
									tw.AppendFormat("/RI {0} 0 R\n", appData.Icon.ImageObject.PDFObject.ObjectID);
								else
									tw.AppendFormat("/RI {0} 0 R\n", appData.Icon.ImageObject.Reference.PDFObject.ObjectID);
							}
						}
					}

					// Slot 2 supplies the down caption and icon, under the same rules as slot 1.
					appData = appearances[2] as PDFPushbuttonAppearance;
					if (appData != null)
					{
						caption = PDFGraphics.PutText(appData.Caption);
						tw.AppendFormat("/AC {0}\n", PDFFilters.EncodeLiteral(page.Document.SecurityManager,
							(int)objectID, 0, caption));
						if (appData.IconLayout != IconLayout.OnlyText)
						{
							if (appData.Icon != null)
							{
								if (appData.Icon.ImageObject.Reference == null)
									tw.AppendFormat("/IX {0} 0 R\n", appData.Icon.ImageObject.PDFObject.ObjectID);
								else
									tw.AppendFormat("/IX {0} 0 R\n", appData.Icon.ImageObject.Reference.PDFObject.ObjectID);
							}
						}
					}
				}
			}

			// For check boxes, /CA is the symbol returned for the box Style; an empty string means
			// no /CA is written.
			if (field is PDFCheckBoxField)
			{
				PDFCheckBoxField cbField = (PDFCheckBoxField)field;
				string caption = PDFCheckBoxField.GetPDFSymbolicRepresentation (cbField.Style);
				// The check is against the literal "", so a null return would still reach PutText.
				if (caption != "")
				{
					byte[] captoria = PDFGraphics.PutText(caption);
					tw.AppendFormat("/CA {0}\n", PDFFilters.EncodeLiteral(page.Document.SecurityManager,
						(int)objectID, 0, captoria));
				}
			}

			// Radio lists use the check box symbol helper with their own Style.
			if (field is PDFRadioButtonListField)
			{
				PDFRadioButtonListField rblField = (PDFRadioButtonListField)field;
				string caption = PDFCheckBoxField.GetPDFSymbolicRepresentation (rblField.Style);
				if (caption != "")
				{
					byte[] bytes = PDFGraphics.PutText(caption);
					tw.AppendFormat("/CA {0}\n", PDFFilters.EncodeLiteral(page.Document.SecurityManager,
						(int)objectID, 0, bytes));
				}
			}

			// Closes /MK.
			tw.Append(">>\n");

			// /AA points at the actions object, which is written only when it is not empty.
			if (!actions.IsEmpty)
			{
				tw.AppendFormat ("/AA {0} 0 R\n", actions.PDFObject.ObjectID);
			}
			// A mouse-up action is also referenced directly as /A, separately from the /AA entry.
			if (actions.MouseUp != null)
			{
				tw.AppendFormat("/A {0} 0 R\n", actions.MouseUp.PDFObject.ObjectID);
			}
			
			// Produces one inner array per entry, holding the encoded strings side by side without
			// separators.
			if (hwepKeywordValues != null && hwepKeywordValues.Count > 0)
			{
				tw.Append("/HWEP_KV [");
				for (int i = 0; i < hwepKeywordValues.Count; i++)
				{
					tw.Append("[");
					// Each entry must be an ArrayList whose items are strings; any other type
					// makes the cast throw.
					ArrayList kwArr = (ArrayList)hwepKeywordValues[i];
					for (int j = 0; j < kwArr.Count; j++)
					{
						// ASCII.GetBytes replaces any non-ASCII character with '?' before
						// encoding.
						string result = PDFFilters.EncodeLiteral(page.Document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes((string)kwArr[j]));
						tw.AppendFormat("{0}", result);
					}
					tw.Append("]");
				}
				tw.Append("]\n");
			}

			// Closes the widget dictionary and the indirect object.
			tw.Append(">>\nendobj\n");
			
			// The text is written only after every referenced appearance and action has already
			// been written above.
			writeStringToStream(fs,tw.ToString ());
            
		}

		/// <summary>
		/// Writes the field appearances, the actions and the annotation to the stream.
		/// </summary>
		/// <param name="fs"></param>
		internal override void WritetoStream(Stream fs)
		{
			// Writes the appearances and actions without resizing appFont and without a widget
			// dictionary of its own; the annotation output is left to the base class.
			for (int i = 0;i<appearances.Count;i++)
			{
				PDFFieldAppearance app = (PDFFieldAppearance)appearances[i];
				if (app!=null)
				{
					app.WritetoStream (fs);
				}
			}

			//saving actions.
			if (!actions.IsEmpty)
			{
				actions.WritetoStream (fs);
			}
			// The base output follows the appearance and action objects.
			base.WritetoStream(fs);
		}

		/// <summary>
		/// Writes the field appearances and actions and builds the widget entries of the PDF object.
		/// </summary>
		/// <param name="fs">The filestream that will be written to.</param>
		/// <param name="b">A buffer pos.</param>
		/// <returns>The object to be written to page array.</returns>
		internal string getArrayString(Stream fs, ref int b)
		{
			// Returns only the widget entries, with no object header and no closing ">>", so the
			// caller can merge them into a field dictionary; the appearances and actions are still
			// written first.
			PDFRect orect = Utils.RefixPDFRect (Rectangle,page,Rotation);

			//saving appearances.
			for (int i = 0;i<appearances.Count;i++)
			{
				PDFFieldAppearance app = (PDFFieldAppearance)appearances[i];
				if (app!=null)
				{
					app.appFont.Width = orect.Width;
					app.appFont.Height = orect.Height;
					app.WritetoStream (fs, ref b);
				}
			}

			//saving actions.
			if (!actions.IsEmpty)
			{
				actions.Document = page.Document;
				actions.WritetoStream (fs, ref b);
				actions.Document = null;
			}

			StringBuilder tw = new StringBuilder ();
			// The same /Subtype, /Rect and /F values as the full writers.
			tw.AppendFormat ("/Subtype /Widget\n/Rect [{0:0.###} {1:0.###} {2:0.###} {3:0.###}]\n/F {4}\n",
				orect.LLX, orect.LLY,
				orect.URX, orect.URY, (int)visibilityStatus);

			// Slot 0 is always used as the single normal appearance, whatever the field type; no
			// /DA, /Q, state dictionaries or captions are produced here.
			tw.AppendFormat("/AP <</N {0} 0 R>>\n", ((PDFFieldAppearance) appearances[0]).PDFObject.ObjectID);

			if (border != null)
			{
				tw.AppendFormat("/BS <</Type /Border /W {0:0.###} " +
					"/S /{1} /D [{2:0.###} {2:0.###}]>>\n",
					border.Width, ((Enum)border.Style).ToString("g").Substring(0,1), 3*border.Width);
			}
			

			// Here /MK holds only colours and rotation and is closed right after them.
			tw.Append("/MK <<");
            if ((border != null && border.Color != null) || backColor != null)
            {
                if (border != null && border.Color != null)
                {
                    tw.AppendFormat("/BC [{0:0.###} {1:0.###} {2:0.###}] ", border.Color.R / 255f,
                        border.Color.G / 255f, border.Color.B / 255f);
                }
                if (backColor != null)
                {
                    tw.AppendFormat("/BG [{0:0.###} {1:0.###} {2:0.###}]", backColor.R / 255f,
                        backColor.G / 255f, backColor.B / 255f);
                }
            }
			if (rotation != 0)
			{
				tw.AppendFormat ("/R {0} ", rotation);
			}
			// Closes /MK.
			tw.Append(">>\n");

			// Action references follow the same rules as in the full writers.
			if (!actions.IsEmpty)
			{
				tw.AppendFormat ("/AA {0} 0 R\n", actions.PDFObject.ObjectID);
			}
			if (actions.MouseUp != null)
			{
				tw.AppendFormat("/A {0} 0 R\n", actions.MouseUp.PDFObject.ObjectID);
			}

			// Keyword values are encoded exactly as in WritetoStream.
			if (hwepKeywordValues != null && hwepKeywordValues.Count > 0)
			{
				tw.Append("/HWEP_KV [");
				for (int i = 0; i < hwepKeywordValues.Count; i++)
				{
					tw.Append("[");
					ArrayList kwArr = (ArrayList)hwepKeywordValues[i];
					for (int j = 0; j < kwArr.Count; j++)
					{
						string result = PDFFilters.EncodeLiteral(page.Document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes((string)kwArr[j]));
						tw.AppendFormat("{0}", result);
					}
					tw.Append("]");
				}
				tw.Append("]\n");
			}

			// The returned string ends after the last entry, with no closing delimiter.
			return tw.ToString ();
		}
        
		/// <summary>
		/// Writing as InDirect Object...
		/// </summary>
		/// <param name="fs">filestream.</param>
		internal void writeIndirectObject(Stream fs)
		{
			//saving appearances.
			for (int i = 0;i<appearances.Count;i++)
			{
				// Writes only the dependent objects (non-null appearances and non-empty actions);
				// the widget dictionary itself is not written.
				PDFFieldAppearance app = (PDFFieldAppearance)appearances[i];
				if (app!=null)
				{
					app.WritetoStream (fs);
				}
			}

			//saving actions.
			if (!actions.IsEmpty)
			{
				actions.WritetoStream (fs);
			}
		}
		#endregion

		#region Save PDF object.

		/// <summary>
		/// Assign object to page ID.
		/// </summary>
		/// <param name="firstPageID">Page ID.</param>
		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			// Passes the first-page ID on to each appearance and to the actions, once the base
			// class has handled the widget.
			base.AssignObjectToFirstPage(firstPageID);
			// Assign appearances to first page
			for (int i = 0; i < appearances.Count; i++)
			{
				PDFFieldAppearance app = appearances[i] as PDFFieldAppearance;
				if (app != null){app.AssignObjectToFirstPage(firstPageID);}
			}
			if (!actions.IsEmpty){actions.AssignObjectToFirstPage(firstPageID);}
		}

		/// <summary>
		/// Assign object ID.
		/// </summary>
		/// <param name="saveSessionID"></param>
		/// <param name="pdfObjectID">Object unique id.</param>
		protected internal override void AssignObjectID(int saveSessionID, 
			ref long pdfObjectID, int assignMode)
		{

			// Children are numbered before the widget: each call advances the shared counter
			// pdfObjectID by reference, so the appearances come first, then the actions, then the
			// widget.
			for (int i = 0; i < appearances.Count; i++)
			{
				PDFFieldAppearance app = appearances[i] as PDFFieldAppearance;
				if (app != null)
					app.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}
			// Empty actions get no ID, which matches the writers skipping /AA for them.
			if (!actions.IsEmpty){actions.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);}
			// The widget's own objectID is assigned last, so it is set before any dictionary text
			// uses it.
			base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		/// <summary>
		/// Saving the object to file and update cross reference table.
		/// </summary>
		/// <param name="doc">Parent PDF document.</param>
		/// <param name="pdfStream">PDF writer stream.</param>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// An object the reader already marks as saved is not written again.
			if (IsSaved(doc.PDFReader))
			{
				return;
			}

			// Same rectangle adjustment as in WritetoStream, used for /Rect and the appearance
			// font size.
			PDFRect orect = Utils.RefixPDFRect (Rectangle,page,Rotation);

			//saving appearances.
			for (int i = 0; i < appearances.Count; i++)
			{
				PDFFieldAppearance app = (PDFFieldAppearance)appearances[i];
				if (app != null)
				{
                    app.appFont.Width = orect.Width;
                    app.appFont.Height = orect.Height;
					app.SaveObject (doc, pdfStream);
				}
			}
			//saving actions.
			if (!actions.IsEmpty)
			{
				actions.SaveObject (doc, pdfStream);
			}
			// The base class saves its part after the appearances and actions, and before this
			// widget's dictionary.
			base.SaveObject(doc, pdfStream);

			// The dictionary matches WritetoStream's, except that /Parent and /P are real
			// references to the field's and page's object IDs, so both must already have IDs.
			StringBuilder tw = new StringBuilder ();
			long pos;

			//saving annotation properties.
			tw.AppendFormat ("{0} 0 obj\n<<\n/Type /Annot\n" +
				"/Subtype /Widget\n/Rect [{1:0.###} {2:0.###} {3:0.###} {4:0.###}]\n/F {5}\n" +
				"/Parent {6} 0 R\n/P {7} 0 R\n", objectID,
				orect.LLX, orect.LLY,
				orect.URX, orect.URY, (int)visibilityStatus, ((PDFBaseObject)field).ObjectID,
				((PDFBaseObject)page).ObjectID);

			// /DA is written for non-signature fields only, encoded with doc.SecurityManager
			// rather than the page's document.
			if (!(field is PDFSignatureField))
			{
				string name = field.GetAppearanceState(this);
				tw.AppendFormat ("/DA {0}\n",
					PDFFilters.EncodeLiteral (doc.SecurityManager, (int)objectID, 0, PDFGraphics.PutText(name)));
			}

			// Each field type gets the same appearance entries as in WritetoStream.
			if (field is PDFTextBoxField || field is PDFSignatureField)
				tw.AppendFormat ("/AP <</N {0} 0 R>>\n", ((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID);
			
			if (field is PDFDropDownListField)
				tw.AppendFormat ("/AP <</N {0} 0 R>>\n", ((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID);
			
			if (field is PDFListBoxField)
				tw.AppendFormat ("/AP <</N {0} 0 R>>\n", ((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID);

			if (field is PDFPushbuttonField)
			{
				PDFPushbuttonField pbField = (PDFPushbuttonField)field;
				tw.AppendFormat("/H /{0}\n", pbField.HighlightMode.ToString().Substring(0, 1));
				if(((PDFPushbuttonAppearance) appearances[0]).IsExist())
				{
					tw.AppendFormat("/AP <</N {0} 0 R ", ((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID);
					if (pbField.HighlightMode == HighlightMode.Push)
					{
						if (appearances[1] != null)
							tw.AppendFormat("/R {0} 0 R ", ((PDFFieldAppearance) appearances[1]).PDFObject.ObjectID);
						if (appearances[2] != null)
							tw.AppendFormat("/D {0} 0 R", ((PDFFieldAppearance) appearances[2]).PDFObject.ObjectID);
					}
					tw.Append(">>\n");
				}
			}

			// The check box state dictionaries need the same six slots as in WritetoStream.
			if (field is PDFCheckBoxField)
			{
				string valueAppearanceState = PDFFilters.EncodeName(((PDFCheckBoxAppearance)appearances[0]).State);

				tw.AppendFormat("/AP <</N <</{0} {1} 0 R /Off {2} 0 R>>\n", valueAppearanceState,
					((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID,
					((PDFFieldAppearance)appearances[1]).PDFObject.ObjectID);

				if (appearances[2] != null || appearances[3] != null)
				{
					tw.Append ("  /R <<");
					if (appearances[2] != null)
						tw.AppendFormat("/{0} {1} 0 R", valueAppearanceState, 
							((PDFFieldAppearance)appearances[2]).PDFObject.ObjectID);
                    if (appearances[3] != null)
                        tw.AppendFormat("/Off {0} 0 R", ((PDFFieldAppearance)appearances[3]).PDFObject.ObjectID);

					tw.Append(">>\n");
				}

				if (appearances[4] != null || appearances[5] != null)
				{
					tw.Append ("  /D <<");
					if (appearances[4] != null)
						tw.AppendFormat("/{0} {1} 0 R", valueAppearanceState, 
							((PDFFieldAppearance)appearances[4]).PDFObject.ObjectID);
                    if (appearances[5] != null)
                        tw.AppendFormat("/Off {0} 0 R", ((PDFFieldAppearance)appearances[5]).PDFObject.ObjectID);
					tw.Append(">>\n");
				}
						
				tw.Append (">>\n");
				tw.AppendFormat ("/AS /{0}\n", PDFFilters.EncodeName(appearanceState));
			}

			// Radio items need the widget to be a PDFRadioButtonItem, as in WritetoStream.
			if (field is PDFRadioButtonListField)
			{
				// Value supplies the on-state name, and Checked chooses between that name and Off
				// for /AS.
				PDFRadioButtonItem rbField = (PDFRadioButtonItem)this;
				string valueAppearanceState = PDFFilters.EncodeName(rbField.Value);

				tw.AppendFormat("/AP <</N <</{0} {1} 0 R /Off {2} 0 R>>\n", valueAppearanceState, 
					((PDFFieldAppearance)appearances[0]).PDFObject.ObjectID,
					((PDFFieldAppearance)appearances[1]).PDFObject.ObjectID);
				if (appearances[2] != null || appearances[3] != null)
				{
					tw.Append ("  /R <<");
					if (appearances[2] != null)
						tw.AppendFormat("/{0} {1} 0 R", valueAppearanceState, 
							((PDFFieldAppearance)appearances[2]).PDFObject.ObjectID);
                    if (appearances[3] != null)
                        tw.AppendFormat("/Off {0} 0 R", ((PDFFieldAppearance)appearances[3]).PDFObject.ObjectID);
					tw.Append(">>\n");
				}

				if (appearances[4] != null || appearances[5] != null)
				{
					tw.Append ("  /D <<");
					if (appearances[4] != null)
						tw.AppendFormat("/{0} {1} 0 R", valueAppearanceState, 
							((PDFFieldAppearance)appearances[4]).PDFObject.ObjectID);
                    if (appearances[5] != null)
                        tw.AppendFormat("/Off {0} 0 R", ((PDFFieldAppearance)appearances[5]).PDFObject.ObjectID);
					tw.Append(">>\n");
				}
						
				tw.Append (">>\n");
				string vs = rbField.Checked ? valueAppearanceState : "Off";
				tw.AppendFormat("/AS /{0}\n", vs);
			}

			// Border, alignment and /MK entries are formatted as in WritetoStream; for example
			// width 2 gives a dash array of [6 6].
			if (border != null)
			{
				tw.AppendFormat("/BS <</Type /Border /W {0:0.###} " +
					"/S /{1} /D [{2:0.###} {2:0.###}]>>\n",
					border.Width, ((Enum)border.Style).ToString("g").Substring(0,1), 3*border.Width);
			}

			if (align != FieldTextAlign.Left)
			{
				tw.AppendFormat("/Q {0}\n", (int)align);
			}
			tw.Append("/MK <<");
            if ((border != null && border.Color != null) || backColor != null)
            {
                if (border != null && border.Color != null)
                {
                    tw.AppendFormat("/BC [{0:0.###} {1:0.###} {2:0.###}] ", border.Color.R / 255f,
                        border.Color.G / 255f, border.Color.B / 255f);
                }
                if (backColor != null)
                {
                    tw.AppendFormat("/BG [{0:0.###} {1:0.###} {2:0.###}]", backColor.R / 255f,
                        backColor.G / 255f, backColor.B / 255f);
                }
            }
			if (rotation != 0)
			{
				tw.AppendFormat ("/R {0} ", rotation);
			}
			// Pushbutton captions and icons use slots 0, 1 and 2, as in WritetoStream.
			if (field is PDFPushbuttonField)
			{
				PDFPushbuttonAppearance app = (PDFPushbuttonAppearance)appearances[0];

				byte[] caption = PDFGraphics.PutText(app.Caption);
				tw.AppendFormat("/CA {0}\n", PDFFilters.EncodeLiteral(doc.SecurityManager, (int)objectID, 0, caption));

				if (app.IconLayout != IconLayout.OnlyText)
				{
					tw.AppendFormat("/TP {0}\n", (int)app.IconLayout);
					if (app.Icon != null)
					{
						if (app.Icon.ImageObject.Reference == null)
							tw.AppendFormat("/I {0} 0 R\n", app.Icon.ImageObject.PDFObject.ObjectID);
						else
							tw.AppendFormat("/I {0} 0 R\n", app.Icon.ImageObject.Reference.PDFObject.ObjectID);
					}
				}
				if ((field as PDFPushbuttonField).HighlightMode == HighlightMode.Push)
				{
					PDFPushbuttonAppearance appData = appearances[1] as PDFPushbuttonAppearance;
					if (appData != null)
					{
						caption = PDFGraphics.PutText(appData.Caption);
						tw.AppendFormat("/RC {0}\n", PDFFilters.EncodeLiteral(doc.SecurityManager,
							(int)objectID, 0, caption));
						if (appData.IconLayout != IconLayout.OnlyText)
						{
							if (appData.Icon != null)
							{
								if (appData.Icon.ImageObject.Reference == null)
									tw.AppendFormat("/RI {0} 0 R\n", appData.Icon.ImageObject.PDFObject.ObjectID);
								else
									tw.AppendFormat("/RI {0} 0 R\n", appData.Icon.ImageObject.Reference.PDFObject.ObjectID);
							}
						}
					}

					appData = appearances[2] as PDFPushbuttonAppearance;
					if (appData != null)
					{
						caption = PDFGraphics.PutText(appData.Caption);
						tw.AppendFormat("/AC {0}\n", PDFFilters.EncodeLiteral(doc.SecurityManager,
							(int)objectID, 0, caption));
						if (appData.IconLayout != IconLayout.OnlyText)
						{
							if (appData.Icon != null)
							{
								if (appData.Icon.ImageObject.Reference == null)
									tw.AppendFormat("/IX {0} 0 R\n", appData.Icon.ImageObject.PDFObject.ObjectID);
								else
									tw.AppendFormat("/IX {0} 0 R\n", appData.Icon.ImageObject.Reference.PDFObject.ObjectID);
							}
						}
					}
				}
			}

			// Check box and radio captions come from GetPDFSymbolicRepresentation and are skipped
			// when it returns an empty string.
			if (field is PDFCheckBoxField)
			{
				PDFCheckBoxField cbField = (PDFCheckBoxField)field;
				string caption = PDFCheckBoxField.GetPDFSymbolicRepresentation (cbField.Style);
				if (caption != "")
				{
					byte[] bytes = PDFGraphics.PutText(caption);
					tw.AppendFormat("/CA {0}\n", PDFFilters.EncodeLiteral(doc.SecurityManager,
						(int)objectID, 0, bytes));
				}
			}

			if (field is PDFRadioButtonListField)
			{
				PDFRadioButtonListField rblField = (PDFRadioButtonListField)field;
				string caption = PDFCheckBoxField.GetPDFSymbolicRepresentation (rblField.Style);
				if (caption != "")
				{
					byte[] bytes = PDFGraphics.PutText(caption);
					tw.AppendFormat("/CA {0}\n", PDFFilters.EncodeLiteral(doc.SecurityManager,
						(int)objectID, 0, bytes));
				}
			}

			// Closes /MK.
			tw.Append(">>\n");

			// /AA and /A reference the action objects saved earlier in this method.
			if (!actions.IsEmpty)
			{
				tw.AppendFormat ("/AA {0} 0 R\n", actions.PDFObject.ObjectID);
			}
			if (actions.MouseUp != null)
			{
				tw.AppendFormat("/A {0} 0 R\n", actions.MouseUp.PDFObject.ObjectID);
			}
			
			// Keyword values are encoded here with doc.SecurityManager.
			if (hwepKeywordValues != null && hwepKeywordValues.Count > 0)
			{
				tw.Append("/HWEP_KV [");
				for (int i = 0; i < hwepKeywordValues.Count; i++)
				{
					tw.Append("[");
					ArrayList kwArr = (ArrayList)hwepKeywordValues[i];
					for (int j = 0; j < kwArr.Count; j++)
					{
						string result = PDFFilters.EncodeLiteral(doc.SecurityManager,
							(int)objectID, 0, System.Text.Encoding.ASCII.GetBytes((string)kwArr[j]));
						tw.AppendFormat("{0}", result);
					}
					tw.Append("]");
				}
				tw.Append("]\n");
			}

			// Closes the dictionary and the object.
			tw.Append(">>\nendobj\n");

			// The start position is taken right before the object is written, so the measured
			// length covers only this object.
			pos = pdfStream.Position;
			WriteObjectToStream (pdfStream, tw);

            // The length is end minus start; for example, start 1000 and end 1420 give 420.
            long end = pdfStream.Position;
			// The object's byte length is recorded in the reader's cross-reference data under
			// objectID.
			doc.PDFReader.UpdateObjectXrefInfo(objectID, end - pos);
		}
		
		#endregion
	}
}
