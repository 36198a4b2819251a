/*
 * Holds one form field or widget annotation dictionary of an imported PDF as separate key values,
 * rebuilds its appearance from the linked logical field, and writes it back as an indirect object.
 * PropagateAppearance walks the widget tree first, and ResolveAppearance updates the shared fields
 * (/AP, /V, /AS, /I, /TI, /MK) that Save later writes. CountSartObj and Save walk the same
 * children and sub-objects. Save writes all of them before this dictionary, which then refers to
 * their ObjectID values. WriteInLog follows the same walk for the log pass.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;


using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Graphics;
using PdfReferences;

namespace GARSALIX.Components.PDF4NET
{


	/// <summary>
	/// PDFFormWidget.
	/// </summary>
	internal class PDFFormWidget:PDFImportedObject
	{

		/// <summary>
		/// Field object that supplies the current value, selection and checked state; when null,
		/// ResolveAppearance borrows the parent widget's one.
		/// </summary>
		private PDFField m_pLogicalField = null;
		/// <summary>
		/// Read by ResolveAppearance for its NeedAppearances flag when deciding whether to
		/// regenerate the normal appearance stream.
		/// </summary>
		private AcroForm  acroForm = null;


		private int nLevel = 0;



		/// <summary>
		/// Written verbatim after /FT, so it must already carry the leading slash; the value "/Ch"
		/// makes Save take the /Opt items from the logical list field.
		/// </summary>
		private string  m_FT = "";
		private PDFFormWidget m_Parent = null;
		private PDFPage m_page = null;
		/// <summary>
		/// Every element is cast to PDFFormWidget; null means no /Kids entry is written and no
		/// children are saved or counted.
		/// </summary>
		private ArrayList m_Kids;

		/// <summary>
		/// /T, /TU and /TM are kept as plain text and converted to encrypted hex strings only when
		/// Save writes them; an empty string omits the key.
		/// </summary>
		private string m_T = "";
		private string m_TU = "";
		private string m_TM = "";
		/// <summary>
		/// Zero acts as "unset", so a field whose flags are all clear writes no /Ff.
		/// </summary>
		private int  m_Ff= 0;
		/// <summary>
		/// Overwritten by ResolveAppearance for text, check box, radio and list fields before Save
		/// writes it as /V.
		/// </summary>
		private string m_V = "";
		private string m_DV = "";
		/// <summary>
		/// Entries are either strings or object[] pairs whose first two elements are strings; Save
		/// tests each entry's type to choose the written form.
		/// </summary>
		private ArrayList m_Opt;
		private string m_sOptString = "";
		/// <summary>
		/// MaxLen, TI, Q, F and CA use -1 as "unset" and are left out of the saved dictionary at
		/// that value.
		/// </summary>
		private int m_MaxLen = -1;
		/// <summary>
		/// Set by list-box rendering to the first visible item index.
		/// </summary>
		private int m_TI = -1;
		/// <summary>
		/// Written raw, so it holds array syntax; ResolveAppearance stores the selected index here,
		/// e.g. "[2]".
		/// </summary>
		private string m_I = "";
		private ResourceDictionary m_DR;
		private string m_DA = "";
		/// <summary>
		/// When -1, text-box rendering uses the parent widget's Quadding value instead.
		/// </summary>
		private int m_Q = -1;
		private string m_Subtype = "";
		private string m_Contents = "";
		/// <summary>
		/// Rect, Border, C, AS and H are raw PDF syntax written as is; Rect is also parsed by
		/// Utils.ParseRect into min/max corners for sizing streams.
		/// </summary>
		private string m_sRect = "";
		private string m_NM = "";
		private string m_M = "";
		private int m_F = -1;
		private PDFBorderStyle m_BorderStyle;
		private string m_Border = "";
		private PDFAppearence m_AP;
		private string m_AS = "";
		private string m_C = "";
		private float m_CA = -1;
		private PDFPopup m_Popup;
		private PDFAction m_A;
		private PdfReferenceDictionary m_AA;
		private string m_H = "";
		private PDFAppearenceCharacteristics m_MK;


		/// <summary>
		/// Acro Form.
		/// </summary>
		public AcroForm AcroForm
		{
			get {return acroForm;}
			set {acroForm = value;} 
		}

		/// <summary>
		/// Logical field.
		/// </summary>
		public PDFField LogicalField
		{
			get {return m_pLogicalField;}
			set {m_pLogicalField = value;} 
		}

		/// <summary>
		/// Level.
		/// </summary>
		public int Level
		{
			get {return nLevel;}
			set {nLevel = value;} 
		}

		/// <summary>
		/// Field type.
		/// </summary>
		public string FieldType
		{
			get {return m_FT;}
			set {m_FT = value;} 
		}

		/// <summary>
		/// Parent.
		/// </summary>
		public PDFFormWidget Parent
		{
			get {return m_Parent;}
			set {m_Parent = value;} 
		}

		/// <summary>
		/// Page.
		/// </summary>
		public PDFPage Page
		{
			get {return m_page;}
			set {m_page = value;} 
		}


		/// <summary>
		/// Kids.
		/// </summary>
		public ArrayList Kids
		{
			get {return m_Kids;}
			set {m_Kids = value;} 
		}



		/// <summary>
		/// Field name.
		/// </summary>
		public string FieldName
		{
			get {return m_T;}
			set {m_T = value;} 
		}

		/// <summary>
		/// Alternate name.
		/// </summary>
		public string AlternateName
		{
			get {return m_TU;}
			set {m_TU = value;} 
		}

		/// <summary>
		/// Mapping name. 
		/// </summary>
		public string MappingName
		{
			get {return m_TM;}
			set {m_TM = value;} 
		}

		/// <summary>
		/// Field flags.
		/// </summary>
		public int Flags
		{
			get {return m_Ff;}
			set {m_Ff = value;} 
		}

		/// <summary>
		/// Value.
		/// </summary>
		public string Value
		{
			get {return m_V;}
			set {m_V = value;} 
		}

		/// <summary>
		/// Default value.
		/// </summary>
		public string DefaultValue
		{
			get {return m_DV;}
			set {m_DV = value;} 
		}

		/// <summary>
		/// Opt array.
		/// </summary>
		public ArrayList OptArray
		{
			get {return m_Opt;}
			set {m_Opt = value;} 
		}


		/// <summary>
		/// Opt string.
		/// </summary>
		public string OptString
		{
			get {return m_sOptString;}
			set {m_sOptString = value;} 
		}


		/// <summary>
		/// Max length.
		/// </summary>
		public int MaxLen
		{
			get {return m_MaxLen;}
			set {m_MaxLen = value;} 
		} 

		/// <summary>
		/// Top index.
		/// </summary>
		public int TopIndex
		{
			get {return m_TI;}
			set {m_TI = value;} 
		}

		/// <summary>
		/// Selected indices.
		/// </summary>
		public string SelectedIndices
		{
			get {return m_I;}
			set {m_I = value;} 
		}

		/// <summary>
		/// Resources.
		/// </summary>
		public ResourceDictionary Resources
		{
			get {return m_DR;}
			set {m_DR = value;} 
		}

		/// <summary>
		/// Default appearance.
		/// </summary>
		public string DefaultAppearance
		{
			get {return m_DA;}
			set {m_DA = value;} 
		}

		/// <summary>
		/// Quadding.
		/// </summary>
		public int Quadding
		{
			get {return m_Q;}
			set {m_Q = value;} 
		}

		/// <summary>
		/// Subtype.
		/// </summary>
		public string Subtype
		{
			get {return m_Subtype;}
			set {m_Subtype = value;} 
		}


		/// <summary>
		/// Contents.
		/// </summary>
		public string Contents
		{
			get {return m_Contents;}
			set {m_Contents = value;} 
		}

		/// <summary>
		/// Rect.
		/// </summary>
		public string Rect
		{
			get {return m_sRect;}
			set {m_sRect = value;} 
		}

		/// <summary>
		/// Annotation name.
		/// </summary>
		public string AnnotationName
		{
			get {return m_NM;}
			set {m_NM = value;} 
		}

		/// <summary>
		/// Modified date.
		/// </summary>
		public string ModifiedDate
		{
			get {return m_M;}
			set {m_M = value;} 
		}

		/// <summary>
		/// Annotation flags.
		/// </summary>
		public int AnnotationFlags
		{
			get {return m_F;}
			set {m_F = value;} 
		}

		/// <summary>
		/// BorderStyle.
		/// </summary>
		public PDFBorderStyle BorderStyle
		{
			get {return m_BorderStyle;}
			set {m_BorderStyle = value;} 
		}

		/// <summary>
		/// Border.
		/// </summary>
		public string Border
		{
			get {return m_Border;}
			set {m_Border = value;} 
		}

		/// <summary>
		/// Appearance.
		/// </summary>
		public PDFAppearence Appearance
		{
			get {return m_AP;}
			set {m_AP = value;} 
		}

		/// <summary>
		/// Appearance state.
		/// </summary>
		public string AppearanceState
		{
			get {return m_AS;}
			set {m_AS = value;} 
		}

		/// <summary>
		/// Color.
		/// </summary>
		public string Color
		{
			get {return m_C;}
			set {m_C = value;} 
		}

		/// <summary>
		/// Opacity.
		/// </summary>
		public float Opacity
		{
			get {return m_CA;}
			set {m_CA = value;} 
		}

		/// <summary>
		/// Popup.
		/// </summary>
		public PDFPopup Popup
		{
			get {return m_Popup;}
			set {m_Popup = value;} 
		}

		/// <summary>
		/// A.
		/// </summary>
		public PDFAction A
		{
			get {return m_A;}
			set {m_A = value;} 
		}

		/// <summary>
		/// Additional actions.
		/// </summary>
		public PdfReferenceDictionary AdditionalActions
		{
			get {return m_AA;}
			set {m_AA = value;} 
		}

		/// <summary>
		/// Highlight mode.
		/// </summary>
		public string HighlightMode
		{
			get {return m_H;}
			set {m_H = value;} 
		}

		/// <summary>
		/// Appearance characteristics.
		/// </summary>
		public PDFAppearenceCharacteristics Characteristics
		{
			get {return m_MK;}
			set {m_MK = value;} 
		}

		internal override void Save(System.IO.Stream ediaBox, ref int Value)
		{
			// A widget already written to this same stream is skipped, so repeated Save calls for
			// one object emit it only once.
			if(isObjectSaved && lastSaveObjectStream == ediaBox)
			{
				return;
			}

			// A fresh Guid makes CountSartObj count the whole subtree again rather than reuse
			// marks from an earlier pass. This object's number is then Value plus that count of
			// nested objects.
			Guid b = Guid.NewGuid();
			objectID = Value + this.CountSartObj(b);

			int i;

			PDFFormWidget annotation;
			// Children and referenced objects are saved first, each given this Document, so their
			// ObjectID values are set when the R references below are formatted.
			if(m_Kids != null)
			{
				for(i=0; i < m_Kids.Count; i++)
				{
					annotation = (PDFFormWidget) m_Kids[i];
					annotation.Document = this.Document;
					annotation.Save(ediaBox, ref Value);
				}
			}
			
			if(m_DR != null)
			{
				m_DR.Document = this.Document;
				m_DR.SaveResources(ediaBox, ref Value);
			}
			if(m_BorderStyle != null)
			{
				m_BorderStyle.Document = this.Document;
				m_BorderStyle.Save(ediaBox, ref Value);
			}
			if(m_AP != null)
			{
				m_AP.Document = this.Document;
				m_AP.Save(ediaBox, ref Value);
			}
			if(m_A != null)
			{
				m_A.Document = this.Document;
				m_A.Save(ediaBox, ref Value);
			}
			if(m_AA != null)
			{
				m_AA.Document = this.Document;
				m_AA.Save(ediaBox, ref Value);
			}
			if(m_Popup != null)
			{
				m_Popup.Document = this.Document;
				m_Popup.Save(ediaBox, ref Value);
			}
			if(m_MK != null)
			{
				this.m_MK.Document = this.Document;
				m_MK.Save(ediaBox, ref Value);
			}

			base.Save(ediaBox, ref Value);

			StringBuilder builder = new StringBuilder();
			// Generation is always written as 0, here and in every indirect reference below.
			builder.AppendFormat("{0} {1} obj\n<<\n", objectID, 0);

			if(m_FT != "")
			{
				builder.AppendFormat("/FT {0}\n", m_FT);
			}
			
			if(m_Parent != null)
			{
				// The expression (i = 0) both resets the loop counter and supplies 0 as the
				// generation number of the reference.
				builder.AppendFormat("/Parent {0} {1} R\n", ((PDFFormWidget)this.m_Parent).ObjectID, (i = 0));
			}

			string sProtectedText="";

			if(m_Kids != null)
			{
				builder.Append("/Kids [");
				for(i=0; i < m_Kids.Count; i++)
				{
					PDFFormWidget fw = (PDFFormWidget) m_Kids[i];
					builder.AppendFormat("{0} {1} R ", fw.ObjectID, 0);
				}
				builder.Append("]\n");
			}

			// Each text value is first turned into a hex string, then passed with this object's
			// number and generation 0 to the document's SecurityManager.
			if(m_T != "")
			{
				sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(m_T));
				builder.AppendFormat("/T {0}\n", sProtectedText);
			}
			if(m_TU != "")
			{
				sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(m_TU));
				builder.AppendFormat("/TU {0}\n", sProtectedText);
			}
			if(m_TM != "")
			{
				sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(m_TM));
				builder.AppendFormat("/TM {0}\n", sProtectedText);
			}
			if(m_Ff != 0)
			{
				builder.AppendFormat("/Ff {0}\n", m_Ff);
			}
			if(m_V != "")
			{
				// Line breaks are normalised to a single CR; "a\r\nb\nc" becomes "a\rb\rc". CRLF
				// is replaced first, because replacing LF first would turn CRLF into two CRs.
				string sVal = m_V.Replace("\r\n", "\r");
				sVal = sVal.Replace("\n","\r");
				sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(sVal));
				builder.AppendFormat("/V {0}\n", sProtectedText);
			}
			if(m_DV != "")
			{
				sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(m_DV));
				builder.AppendFormat("/DV {0}\n", sProtectedText);
			}

			if(m_DR != null)
			{
				builder.AppendFormat("/DR {0} {1} R\n", ((PDFImportedObject)m_DR).ObjectID, 0);
			}
			if(m_DA != "")
			{
				sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(m_DA));
				builder.AppendFormat("/DA {0}\n", sProtectedText);
			}
			if(m_Q != -1)
			{
				builder.AppendFormat("/Q {0}\n", m_Q);
			}
			if(m_sOptString != "")
			{
				sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(m_sOptString));
				builder.AppendFormat("/Opt {0}\n", sProtectedText);
			}
			// For choice fields the written items come from the logical list field, not from
			// m_Opt. Only m_Opt's first entry decides whether each item is written as a value
			// string or as a [value name] pair.
			if(m_Opt != null && m_Opt.Count > 0)
			{
				if(m_FT == "/Ch")
				{
					PDFListField lf = (PDFListField)m_pLogicalField;
		
					if(lf.Items.Count > 0)
					{
						builder.Append("/Opt [");
						for(int k = 0; k < lf.Items.Count; k++)
						{
							if(m_Opt[0] is string)
							{
								sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(lf.Items[k].Value));
								builder.AppendFormat("{0} ", sProtectedText);
							}
							else
							{
								sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(lf.Items[k].Value));
								string name = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(lf.Items[k].Name));
								builder.AppendFormat("[{0} {1}] ", sProtectedText, name);
							}
							// A line break follows items 3, 6, 9 and so on; with five items the
							// break comes after the fourth (index 3).
							if(k%3==0 && k != 0)
							{
								builder.Append("\n");
							}
						}
						builder.Append("]");
					}
				}
				else
				{
					// For other field types m_Opt is written directly, with each entry's own type
					// choosing between a single string and a two-element array.
					builder.Append("/Opt [");
					for(int k = 0; k < m_Opt.Count; k++)
					{
						if(m_Opt[k] is string)
						{
							sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString((string)m_Opt[k]));
							builder.AppendFormat("{0} ", sProtectedText);
						}
						else
						{
							// A non-string entry is treated as object[], with element 0 written
							// first and element 1 second inside the brackets.
							object[] arr = (object[])m_Opt[k];
							sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString((string)arr[0]));
							string name = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString((string)arr[1]));
							builder.AppendFormat("[{0} {1}] ", sProtectedText, name);
						}
						if(k%3==0 && k != 0)
						{
							builder.Append("\n");
						}
					}
					builder.Append("]\n");
				}
			}
			if(m_MaxLen != -1)
			{
				builder.AppendFormat("/MaxLen {0}\n", m_MaxLen);
			}
			if(m_TI != -1)
			{
				builder.AppendFormat("/TI {0}\n", m_TI);
			}
			if(m_I != "")
			{
				builder.AppendFormat("/I {0}\n", m_I);
			}
			if(m_Subtype != "")
			{
				builder.AppendFormat("/Subtype {0}\n", m_Subtype);
			}
			if(m_Contents != "")
			{
				sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(m_Contents));
				builder.AppendFormat("/Contents {0}\n", sProtectedText);
			}
			if(m_sRect != "")
			{
				builder.AppendFormat("/Rect {0}\n", m_sRect);
			}
			if(m_NM != "")
			{
				sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(m_NM));
				builder.AppendFormat("/NM {0}\n", sProtectedText);
			}
			if(m_M != "")
			{
				sProtectedText = PdfText.ConvertToCryptedHexString(Document.SecurityManager, objectID, 0, PdfText.ConvertToHexString(m_M));
				builder.AppendFormat("/M {0}\n", sProtectedText);
			}
			if(m_F != -1)
			{
				builder.AppendFormat("/F {0}\n", m_F);
			}
			if(m_BorderStyle != null)
			{
				builder.AppendFormat("/BS {0} {1} R\n", ((PDFImportedObject)m_BorderStyle).ObjectID, 0);
			}
			if(m_Border != "")
			{
				builder.AppendFormat("/Border {0}\n", m_Border);
			}
			if(m_AP != null)
			{
				builder.AppendFormat("/AP {0} {1} R\n" , ((PDFImportedObject)this.m_AP).ObjectID, 0);
			}
			if(m_AS != "")
			{
				builder.AppendFormat("/AS {0}\n", m_AS);
			}
			if(m_C != "")
			{
				builder.AppendFormat("/C {0}\n", m_C);
			}
			if(m_CA != -1)
			{
				// Opacity is written with three decimals; 0.5 becomes "0.500".
				builder.AppendFormat("/CA {0:0.000}\n", m_CA);
			}
			if(m_Popup != null)
			{
				builder.AppendFormat("/Popup {0} {1} R\n", ((PDFImportedObject)m_Popup).ObjectID, 0);
			}
			if(m_A != null)
			{
				builder.AppendFormat("/A {0} {1} R\n", ((PDFImportedObject)m_A).ObjectID, 0);
			}
			if(m_AA != null)
			{
				builder.AppendFormat("/AA {0} {1} R\n", ((PDFImportedObject)m_AA).ObjectID, 0);
			}
			if(m_H != "")
			{
				builder.AppendFormat("/H {0}\n", m_H);
			}
			if(m_MK != null)
			{
				builder.AppendFormat("/MK {0} {1} R\n", ((PDFImportedObject)m_MK).ObjectID, 0);
			}
 
			builder.Append(">>\nendobj\n");

			// The whole dictionary is built in memory and written to the stream in one call.
			writeStringToStream(ediaBox, builder.ToString());
		}


		internal override void WriteInLog(System.IO.Stream ediaBox)
		{
			// Visits the same kids and sub-objects in the same order as Save, calling each one's
			// log or child writer before the base class writes its part.
			int i;
			if(m_Kids != null)
			{
				for(i=0; i < m_Kids.Count; i++)
				{
					PDFFormWidget annotation = (PDFFormWidget)m_Kids[i];
					annotation.WriteInLog(ediaBox);
				}
			}

			if(m_DR != null)
			{
				m_DR.WriteResourcesInLog(ediaBox);
			}
			if(m_BorderStyle != null)
			{
				this.m_BorderStyle.WriteInLog(ediaBox);
			}
			if(m_AP != null)
			{
				m_AP.WriteChildren(ediaBox);
			}
			if(m_A != null)
			{
				m_A.SaveChildren(ediaBox);
			}
			if(m_AA != null)
			{
				this.m_AA.SaveChildren(ediaBox);
			}
			if(m_Popup != null)
			{
				m_Popup.WriteChildren(ediaBox);
			}
			if(m_MK != null)
			{			
				m_MK.WriteChildren(ediaBox);
			}
			base.WriteInLog(ediaBox);
		}

		internal override int CountSartObj(Guid guid)
		{
			// Returns how many objects lie beneath this one that were not yet counted under this
			// guid. Each uncounted kid or sub-object adds 1 plus its own nested count. For
			// example, one kid holding only an appearance (1 + 1) plus an /MK object (1 + 0) gives
			// 3.
			base.CountSartObj(guid);

			int tempValue = 0;

			if(m_Kids != null)
			{
				for(int i=0; i < m_Kids.Count; i++)
				{
					PDFFormWidget annotation = (PDFFormWidget)m_Kids[i];
					// A kid already counted under this guid is skipped, so an object reached twice
					// is numbered only once.
					if(annotation.IsObjectCounted(guid))
					{
						continue;
					}

					tempValue++;
					tempValue += annotation.CountSartObj(guid);
				}
			}

			if(m_DR != null && !m_DR.IsObjectCounted(guid))
			{
				tempValue++;
				tempValue += m_DR.CountSartObj(guid);
			}
			if(m_BorderStyle != null && !m_BorderStyle.IsObjectCounted(guid))
			{
				tempValue++;
				tempValue += this.m_BorderStyle.CountSartObj(guid);
			}
			if(m_AP != null && !m_AP.IsObjectCounted(guid))
			{
				tempValue++;
				tempValue += m_AP.CountSartObj(guid);
			}
			if(m_A != null && !m_A.IsObjectCounted(guid))
			{
				tempValue++;
				tempValue += m_A.CountSartObj(guid);
			}
			if(m_AA != null && !m_AA.IsObjectCounted(guid))
			{
				tempValue++;
				tempValue += m_AA.CountSartObj(guid);
			}
			if(m_Popup != null && !m_Popup.IsObjectCounted(guid))
			{
				tempValue++;
				tempValue += m_Popup.CountSartObj(guid);
			}
			if(m_MK != null && !m_MK.IsObjectCounted(guid))
			{
				tempValue++;
				tempValue += m_MK.CountSartObj(guid);
			}
			// Marks this widget itself as counted after its own subtree has been added up.
			isObjectCounted = true;
			return tempValue;
		}




		internal void PropagateAppearance()
		{

			// The result replaces m_AP even when ResolveAppearance returns null, which happens for
			// non-widgets and for widgets without a page; Save then omits /AP for them.
			m_AP = ResolveAppearance();

			if(m_Kids != null)
			{
				for(int i=0; i < m_Kids.Count; i++)
				{
					PDFFormWidget annotation = (PDFFormWidget)m_Kids[i];
					annotation.PropagateAppearance();
				}
			}
		}


		private PDFAppearence ResolveAppearance()
		{
			// Only widget annotations attached to a page get an appearance; the null result is
			// what PropagateAppearance stores.
			if(m_Subtype != "/Widget" || m_page == null)
			{
				return null;
			}
			
			// Remembers whether an appearance existed before this call; under NeedAppearances a
			// stream is regenerated only for widgets that had none.
			bool hadAppearence = (m_AP != null) ? true : false;
			m_AP = (m_AP == null) ? new PDFAppearence() : m_AP;

			PDFColor colorBorder = null; 
			PDFColor BGcolor = null;
			// Line width defaults to 1 unless the border style gives a width other than -1.
			float nLineWidth = 1f;
			if(m_MK != null)
			{
				// An empty colour string leaves that colour null, and null colours are simply not
				// painted by the background helpers.
				if(m_MK.BorderColor != "")
				{
					colorBorder = PDFColor.FromSpecString(m_MK.BorderColor);
				}
				if(m_MK.BackgroundColor != "")
				{
					BGcolor = PDFColor.FromSpecString(m_MK.BackgroundColor);
				}
			}

			if(m_BorderStyle != null)
			{
				if(m_BorderStyle.Width != -1)
				{
					nLineWidth = m_BorderStyle.Width;
				}

				// When the page's form sets NeedAppearances to "true" (any letter case), the
				// border style is forced to "/S".
				if(((PDFImportedPage)m_page).AcroForm.NeedAppearances.ToLower() == "true")
				{
					m_BorderStyle.Style = "/S";
				}
			}

			// With no logical field on this widget or its parent, the appearance is returned after
			// only the border-style changes above.
			if(m_pLogicalField == null)
			{
				m_pLogicalField = (m_Parent != null) ? m_Parent.LogicalField : null;

				if(m_pLogicalField == null)
				{
					return m_AP;
				}
			}

			// Worked cases: NeedAppearances "true" and no earlier appearance gives true;
			// NeedAppearances "true", an existing appearance and an unmodified text box gives
			// false. Drop-down and list fields force true only when they have a selection and are
			// modified.
			bool changed = acroForm.NeedAppearances.ToLower() == "true";

			changed = (m_pLogicalField is PDFTextBoxField && m_pLogicalField.Modified) || (changed && !hadAppearence);
			changed = (m_pLogicalField is PDFDropDownListField && ((PDFDropDownListField)m_pLogicalField).SelectedIndex != -1 && m_pLogicalField.Modified) ? true : changed;
			changed = (m_pLogicalField is PDFListBoxField && ((PDFListBoxField)m_pLogicalField).SelectedIndex != -1 &&  m_pLogicalField.Modified) ? true : changed;
				
			


			if(changed && m_Subtype == "/Widget")
			{
				if(m_MK == null)
				{
					// An empty characteristics object is created so that Save writes an /MK entry
					// for a regenerated widget.
					m_MK = new PDFAppearenceCharacteristics();
				}

				

				// An existing normal appearance stream is reused and cast to FormXObject;
				// otherwise a new form XObject is created and attached.
				FormXObject form = (m_AP.NAppearanceStream == null)?new FormXObject():(FormXObject)m_AP.NAppearanceStream;
				form.Subtype = "/Form";
				m_AP.NAppearanceStream = form;

				// For "/Helv 12 Tf 0 g" GetFontResourceName returns "/Helv", the key looked up in
				// the form's and field's resources.
				string fontName = GetFontResourceName(m_DA);

				// New form resources get the text ProcSet and the DA font copied from m_DR when
				// found. Existing resources get that font only if they lack it.
				if(form.Resources == null)
				{
					ResourceDictionary resources = new ResourceDictionary();
					form.Resources = resources;
					resources.ProcSet = "[/PDF /Text]";
					resources.Fonts = new ArrayList();
					
					PDFFont font = m_DR.GetResource(PDFSubResource.Font, fontName);
					if(font != null)
					{
						resources.Fonts.Add(font);
					}
				}
				else
				{
					PDFFont font = form.Resources.GetResource(PDFSubResource.Font, fontName);
					if(font == null)
					{
						font = m_DR.GetResource(PDFSubResource.Font, fontName);
						if(font != null)
						{
							if(form.Resources.Fonts == null)
							{
								form.Resources.Fonts = new ArrayList();
							}
							form.Resources.Fonts.Add(font);
						}
					}
				}

				PDFImportedPage page = (PDFImportedPage)m_page;

				// BBox is the Rect size. Rect "[100 200 300 220]" on an unrotated page gives "[0 0
				// 200.000 20.000]". A 90-degree /MK rotation swaps the sides, and the matrix turns
				// content counter-clockwise, then shifts it right by the width 200.
				float nMaxX=0, nMaxY=0, nMinX=0, nMinY=0;
				if(m_sRect != "")
				{
					Utils.ParseRect(System.Text.Encoding.ASCII.GetBytes(m_sRect), out nMinX ,out nMinY, out nMaxX, out nMaxY);
					if(page.Rotate == 0 || page.Rotate == 180)
					{
						form.BBox = "[0 0 " + (nMaxX-nMinX).ToString("0.000") + " " + (nMaxY-nMinY).ToString("0.000") + "]";
						if(m_MK != null && m_MK.Rotation == 90)
						{
							form.BBox = "[0 0 " + (nMaxY-nMinY).ToString("0.000") + " " + (nMaxX-nMinX).ToString("0.000") + "]";
							form.Matrix = "[0.0 1.0 -1.0 0.0 " + (nMaxX-nMinX).ToString("0.000") + " 0.0]";
						}
					}
					else
					{
						// For page rotations other than 0 or 180 the sides are swapped. At 90 the
						// matrix turns counter-clockwise and shifts by the width; at any other
						// value it turns clockwise and shifts up by the height.
						form.BBox = "[0 0 " + (nMaxY-nMinY).ToString("0.000") + " " + (nMaxX-nMinX).ToString("0.000") + "]";
						if(page.Rotate == 90)
						{
							form.Matrix = "[0.0 1.0 -1.0 0.0 " + (nMaxX-nMinX).ToString("0.000") + " 0.0]";
						}
						else
						{
							form.Matrix = "[0.0 -1.0 1.0 0.0 0.0 " + (nMaxY-nMinY).ToString("0.000") + "]";
						}
					}
				}
				else
				{
					// Without a Rect the extents are read back from the form's existing BBox
					// string.
					Utils.ParseRect(System.Text.Encoding.ASCII.GetBytes(form.BBox), out nMinX ,out nMinY, out nMaxX, out nMaxY);
				}

				// Existing content is kept up to the first "/Tx" marker, which is the marker the
				// text writers below emit, so earlier generated text is dropped and rebuilt. If no
				// marker is found, k reaches Length and the whole stream is kept.
				System.IO.MemoryStream stream = new System.IO.MemoryStream();
				if(form.Stream != null)
				{
					int k = 0;
					for(k=0; k < form.Stream.Length; k++)
					{
						if(form.Stream[k] == '/' && k + 3 < form.Stream.Length && form.Stream[k+1] == 'T' && 	form.Stream[k+2] == 'x')
						{
							break;
						}
					}
					stream.Write(form.Stream,0 ,k);
				}

				float nFSize;
				string oldDA;
				GARSALIX.Components.PDF4NET.Graphics.PDFFont mDaFont;
				// The returned value is the font height used for centring; 2 points of width are
				// held back for padding.
				nFSize = ResolveDaString(m_DA, out oldDA, form, nMaxX-nMinX-2, nMaxY-nMinY, m_pLogicalField.Value, out mDaFont);
				
				// Vertical centring: a box 20 high with a 12-point font height gives ty = 4. A
				// rotated page or /MK rotation centres across the width instead.
				float ty =  (nMaxY-nMinY-nFSize)/2; 

				if(page.Rotate == 90 || page.Rotate == -90 || page.Rotate == 270)
				{
					ty = (nMaxX - nMinX - nFSize)/2;
				}
				if(m_MK != null && m_MK.Rotation == 90)
				{
					ty = (nMaxX - nMinX - nFSize)/2;
				}

				// The border and background are redrawn only under NeedAppearances, and the helper
				// rewinds to position 0 over the kept prefix. /V is synced from the field. The
				// text area is 2 smaller than the box each way, with sides swapped only when both
				// /MK and the page are rotated 90.
				if(this.m_pLogicalField is PDFTextBoxField)
				{
					if(page.AcroForm.NeedAppearances.ToLower() == "true")
					{
						ResolveStreamString(stream, nMaxX-nMinX, nMaxY-nMinY, colorBorder, BGcolor, nLineWidth);
					}
					m_V = m_pLogicalField.Value;
					float nTextWidth = nMaxX-nMinX-2;
					float nTextHeight = nMaxY-nMinY-2;
					if(m_MK != null && m_MK.Rotation == 90 && page.Rotate == 90)
					{
						nTextWidth = nMaxY-nMinY-2;
						nTextHeight = nMaxX-nMinX-2;
					}
					this.ResolveStreamString(stream, oldDA, nTextWidth, nTextHeight, ty , mDaFont);
				}

				if(this.m_pLogicalField is PDFDropDownListField)
				{
					if(page.AcroForm.NeedAppearances.ToLower() == "true")
					{
						setBackgroundAndBorder(stream, nMaxX-nMinX, nMaxY-nMinY, colorBorder, BGcolor, nLineWidth);
					}
					ResolveStreamString(stream, oldDA, nMaxX-nMinX - 2, nMaxY-nMinY-2, ty);
				}

				if(this.m_pLogicalField is PDFListBoxField)
				{
					if(page.AcroForm.NeedAppearances.ToLower() == "true")
					{
						setListBackgroundAndBorder(stream, nMaxX-nMinX, nMaxY-nMinY, colorBorder, BGcolor, nLineWidth);
					}
					ResolveStreamString(stream, oldDA, nMaxX-nMinX - 2, nMaxY-nMinY-2, ty, nFSize);
				}

				// The rebuilt bytes replace the form's content; fonts, BBox and Matrix were set on
				// the same form above.
				form.Stream = stream.ToArray();
			}

			// Check boxes use named normal states instead of a single stream. States are generated
			// only when fewer than two normal states exist and neither the down nor the rollover
			// list has more than one.
			if(m_pLogicalField is PDFCheckBoxField)
			{
				m_AP.NAppearanceStream = null;
				if(m_AP.NStreamsList == null || m_AP.NStreamsList.Count < 2)
				{
					bool hasNApprearenceStreams = true;
					if(m_AP.DStreamsList != null && m_AP.DStreamsList.Count > 1)
					{
						hasNApprearenceStreams = false;
					}
					if(m_AP.RStreamsList != null && m_AP.RStreamsList.Count > 1)
					{
						hasNApprearenceStreams = false;
					}

					if(hasNApprearenceStreams)
					{
						if(m_AP.NStreamsList == null)
						{
							m_AP.NStreamsList = new ArrayList();
						}
						setBackground(m_AP.NStreamsList, colorBorder, BGcolor, nLineWidth);
					}
				}

				PDFCheckBoxField lf = (PDFCheckBoxField)m_pLogicalField;
			
				// When checked, /V and /AS take the name of the last normal state not named
				// "/Off"; otherwise /V is cleared and /AS is "/Off".
				if(lf.Checked)
				{
					for(int i=0; m_AP.NStreamsList != null && i < m_AP.NStreamsList.Count; i++)
					{
						FormXObject form = (FormXObject)m_AP.NStreamsList[i];
						if(form.Name != "/Off")
						{
							m_V = form.Name;
							m_AS = form.Name;
						}
					}
				}
				else
				{
					m_V = "";
					m_AS = "/Off";
				}
			}

			if((m_pLogicalField is PDFRadioButtonListField) && m_Subtype == "/Widget")
			{
				PDFRadioButtonListField rbf = (PDFRadioButtonListField)m_pLogicalField;
				
				m_AP.NAppearanceStream = null;
				if(m_AP.NStreamsList == null || m_AP.NStreamsList.Count < 2)
				{
					bool hasNApprearenceStreams = true;
					if(m_AP.DStreamsList != null && m_AP.DStreamsList.Count > 1)
					{
						hasNApprearenceStreams = false;
					}
					if(m_AP.RStreamsList != null && m_AP.RStreamsList.Count > 1)
					{
						hasNApprearenceStreams = false;
					}

					if(hasNApprearenceStreams)
					{
						if(m_AP.NStreamsList == null)
						{
							m_AP.NStreamsList = new ArrayList();
						}
						setRadioBackground(m_AP.NStreamsList, colorBorder, BGcolor, nLineWidth);
					}
				}

				// This widget is on when its position among the logical field's kids equals
				// SelectedIndex. Without kids it is on only when SelectedIndex is 0.
				if(this.m_pLogicalField.FormField.Kids != null && m_pLogicalField.FormField.Kids.Count > 0)
				{
					int nIndex = m_pLogicalField.FormField.Kids.IndexOf(this);
					if(nIndex == rbf.SelectedIndex)
					{
						for(int i=0; i < m_AP.NStreamsList.Count; i++)
						{
							FormXObject form = (FormXObject)m_AP.NStreamsList[i];
							if(form.Name != "/Off")
							{
								m_V = form.Name;
								m_AS = form.Name;
							}
						}
					}
					else
					{
						m_V = "";
						m_AS = "/Off";
					}
				}
				else if(rbf.SelectedIndex == 0)
				{
					for(int i=0; i < m_AP.NStreamsList.Count; i++)
					{
						FormXObject form = (FormXObject)m_AP.NStreamsList[i];
						if(form.Name != "/Off")
						{
							m_V = form.Name;
							m_AS = form.Name;
						}
					}
				}
				else
				{
					m_V = "";
					m_AS = "/Off";
				}
			}

			// A selected drop-down item sets /V to the item's Value and /I to its index, e.g.
			// "[2]". With no selection (-1) the previous /V and /I stay.
			if(m_pLogicalField is PDFDropDownListField)
			{
				PDFDropDownListField ddf = (PDFDropDownListField)m_pLogicalField;
				if(ddf.SelectedIndex != -1)
				{
                    m_V = ddf.Items[ddf.SelectedIndex].Value;
                    m_I = "[" + ddf.SelectedIndex.ToString() + "]";
				}
			}

			if(m_pLogicalField is PDFListBoxField)
			{
				PDFListBoxField lbf = (PDFListBoxField)m_pLogicalField;
				if(lbf.SelectedIndex != -1)
				{
                    m_V = lbf.Items[lbf.SelectedIndex].Value;
                    m_I = "[" + lbf.SelectedIndex.ToString() + "]";
				}
			}

			return m_AP;
		}

		private void ResolveStreamString(MemoryStream stream, float nWidth , float nHeight, PDFColor colorBorder, PDFColor BGcolor, float nLineWidth)
		{
			stream.Position = 0;
			StringBuilder builder = new StringBuilder();
			if(BGcolor != null)
			{			
				builder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} rg\n0 0 {3:0.0000} {4:0.0000} re\nf\n", BGcolor.R/255f, BGcolor.G/255f, BGcolor.B/255f, nWidth, nHeight);
			}
			
			if(colorBorder != null)
			{			
				builder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} RG\n{3:0.0000} {4:0.0000} {5:0.0000} {6:0.0000} re\ns", colorBorder.R/255f, colorBorder.G/255f, colorBorder.B/255f, nLineWidth/2, nLineWidth/2, nWidth-nLineWidth, nHeight-nLineWidth);
			}

			PdfText.WriteString(stream, builder.ToString(), System.Text.Encoding.ASCII);
		}

		private void ResolveStreamString(MemoryStream stream, string daString , float nWidth , float nTextSize, float ty, GARSALIX.Components.PDF4NET.Graphics.PDFFont nFont)
		{
			// Opens the /Tx marked-content block, clips to a rectangle starting at (1,1), sets
			// black fill and applies the /DA string before positioning text.
			PDFTextBoxField tbox = (PDFTextBoxField)m_pLogicalField;
			PDFImportedPage page  = (PDFImportedPage)m_page;
			
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding("windows-1252");

			PdfText.WriteString(stream, " /Tx BMC\nq 1 1 " + nWidth.ToString("0.000") + " " + nTextSize.ToString("0.000") + " re W n 0 g BT\n", enc);
			PdfText.WriteString(stream, daString + "\n", enc);

			// Quadding 0 is left, 1 centre, 2 right; any other value falls back to left.
			int j = ((m_Q == -1) && m_Parent != null) ? m_Parent.Quadding : m_Q;

			float tx;
			if(tbox.MultiLine == false)
			{	
				switch (j)
				{
					case (0):
						// Single-line example: width 100, text measuring 40 and Q = 1 give tx =
						// 30; left alignment uses a fixed 2-point indent.
						tx = 2;
						break;
					case (1):
						tx = (nWidth - nFont.MeasureString(m_pLogicalField.Value))/2;
						break;
					case (2):
						tx = (nWidth - nFont.MeasureString(m_pLogicalField.Value));
						break;
					default:
						tx = 2;
						break;
				}
				PdfText.WriteString(stream, tx.ToString("0.000") + " " + ty.ToString("0.000") + " Td\n", System.Text.Encoding.ASCII);
				// The field value goes through PdfText's hex conversion before being shown with
				// Tj.
				PdfText.WriteString(stream, PdfText.ConvertToHexString(PdfText.ConvertToHexString(m_pLogicalField.Value), false)  + " Tj\n", enc);
			}
			else
			{
				// Multi-line text is split into rows by PDFTextBox using the field's Text, while
				// the single-line case shows Value.
				PDFTextBox tb = new PDFTextBox(tbox.Text, nFont, null, null, 0, 0 ,nWidth, nTextSize, null);

				int nCrIndex = 0;
				ArrayList sr = tb.GetTextStreamRows(ref nCrIndex);
				// The text matrix puts the origin at the top of the area, 2 in from the left, and
				// each row then moves down by the font size.
				PdfText.WriteString(stream, "1 0 0 1 2 " + nTextSize.ToString("0.000") + " Tm\n", enc);

				float nTDelta = 0;
				string rowinfo = "";
				for(int i=0; i < sr.Count; i++)
				{
					PDFMultiLineStreamRow at = (PDFMultiLineStreamRow)sr[i];
					rowinfo = at.Str.Trim();

					switch (j)
					{
						case (0):
							tx = 0;
							break;
						case (1):
							tx = (nWidth - nFont.MeasureString(rowinfo))/2;
							break;
						case (2):
							tx = (nWidth - nFont.MeasureString(rowinfo));
							break;
						default:
							tx = 0;
							break;
					}

					// Td is relative, so each row's x is its own offset minus the previous row's.
					// A row at tx 10 followed by one at tx 4 writes -6.
					PdfText.WriteString(stream, "\n" + (tx-nTDelta).ToString("0.000") + " -" + nFont.Size.ToString("0.000") + " Td\n", enc);		
					PdfText.WriteString(stream, PdfText.ConvertToHexString(PdfText.ConvertToHexString(rowinfo), false) + " Tj\n", enc);		

					nTDelta = tx;
				}
			}

			// Closes the text object, graphics state and marked-content block opened at the start.
			PdfText.WriteString(stream, "ET\nQ\nEMC", System.Text.Encoding.ASCII);
		}

		private void setBackgroundAndBorder(MemoryStream stream, float nWidth , float nHeight, PDFColor colorBorder, PDFColor BGcolor, float nLineWidth)
		{
			// Same background-and-border drawing as the text-box helper, also rewinding to
			// position 0 over the kept prefix.
			stream.Position = 0;
			StringBuilder builder = new StringBuilder();
			if(BGcolor != null)
			{			
				builder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} rg\n0 0 {3:0.0000} {4:0.0000} re\nf\n", BGcolor.R/255f, BGcolor.G/255f, BGcolor.B/255f, nWidth, nHeight);
			}
			
			if(colorBorder != null)
			{			
				builder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} RG\n{3:0.0000} {4:0.0000} {5:0.0000} {6:0.0000} re\ns", colorBorder.R/255f, colorBorder.G/255f, colorBorder.B/255f, nLineWidth/2, nLineWidth/2, nWidth-nLineWidth, nHeight-nLineWidth);
			}

			PdfText.WriteString(stream, builder.ToString(), System.Text.Encoding.ASCII);
		}

		private void ResolveStreamString(MemoryStream stream, string daString , float nWidth , float nHeight, float ty)
		{
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding("windows-1252");

			// Shows the selected item's Name when there is a selection, otherwise the field's
			// Value, at a fixed x of 2 and the centred ty.
			string val = m_pLogicalField.Value;
			PDFDropDownListField tbox = (PDFDropDownListField)m_pLogicalField;
			if(tbox.SelectedIndex != -1)
			{
				val = tbox.Items[tbox.SelectedIndex].Name;
			}

			PdfText.WriteString(stream, " /Tx BMC\nq 1 1 " + nWidth.ToString("0.000") + " " + nHeight.ToString("0.000") + " re W n 0 g BT\n", enc);
			PdfText.WriteString(stream, daString, enc);
			PdfText.WriteString(stream, "\n2 " + ty.ToString("0.000") + " Td\n", enc);
			PdfText.WriteString(stream, PdfText.ConvertToHexString(PdfText.ConvertToHexString(val), false) + " Tj\n", enc);
			PdfText.WriteString(stream, "ET\nQ\nEMC", enc);
		}

		private void setListBackgroundAndBorder(MemoryStream stream, float nWidth , float nHeight, PDFColor colorBorder, PDFColor BGcolor, float nLineWidth)
		{
			// Same background-and-border drawing for list boxes, written from position 0.
			stream.Position = 0;
			StringBuilder listBuilder = new StringBuilder();
			if(BGcolor != null)
			{
				listBuilder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} rg\n0 0 {3:0.0000} {4:0.0000} re\nf\n", BGcolor.R/255f, BGcolor.G/255f, BGcolor.B/255f, nWidth, nHeight);
			}

			if(colorBorder != null)
			{
				listBuilder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} RG\n{3:0.0000} {4:0.0000} {5:0.0000} {6:0.0000} re\ns", colorBorder.R/255f, colorBorder.G/255f, colorBorder.B/255f, nLineWidth/2, nLineWidth/2, nWidth-nLineWidth, nHeight-nLineWidth);
			}

			PdfText.WriteString(stream, listBuilder.ToString(), System.Text.Encoding.ASCII);
		}

		private void ResolveStreamString(MemoryStream stream, string daString , float nWidth , float nHeight, float ty, float nTextSize)
		{
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding("windows-1252");

			PDFListBoxField lbf = ((PDFListBoxField)m_pLogicalField);
			// Each line is the text size plus 5. Height 50 and size 10 give 15-point lines and 3
			// visible lines. Selected index 5 then starts the list at 3, so the selection is the
			// last visible line, and /TI becomes 3.
			float nLineHeigth = nTextSize + 5;
			int nMaxDisplayLines = (int)(nHeight/nLineHeigth);
			int nStartIndex = (lbf.SelectedIndex < nMaxDisplayLines)?0 : lbf.SelectedIndex - nMaxDisplayLines + 1;
			m_TI = nStartIndex;

			PdfText.WriteString(stream, " /Tx BMC\nq 1 1 " + nWidth.ToString("0.000") + " " + nHeight.ToString("0.000") + " re W n 0 g\n", enc);


			// The highlight colour comes from the system's Highlight known colour, so it depends
			// on the machine that writes the file.
			System.Drawing.Color selectionColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Highlight);

			float fRed = selectionColor.R/255f;
			float fGreen = selectionColor.G/255f;
			float fBlue = selectionColor.B/255f;

			PdfText.WriteString(stream, "\n" + fRed.ToString("0.000") + " " + fGreen.ToString("0.000") + " " + fBlue.ToString("0.000") + " rg\n", enc);

			// Highlight bar y for the example is 50 + 2 - (5 - 3 + 1) * 15 = 7. With no selection
			// (-1) it lands at y = height + 2, above the clip.
			PdfText.WriteString(stream, "1 " + (nHeight + 2 - (lbf.SelectedIndex - nStartIndex + 1)*nLineHeigth).ToString() + " " + nWidth.ToString("0.000") + " "  + nLineHeigth.ToString("0.000") + " re f\n", enc);

			PdfText.WriteString(stream, "BT\n", enc);
			PdfText.WriteString(stream, daString + "\n", enc);
			PdfText.WriteString(stream, "1 0 0 1 2 " + nHeight.ToString("0.000") + " Tm\n", enc);

			bool nonSelectionColor = true;

			// The first row moves down by size plus a quarter of the spare line space (10 + 1.25 =
			// 11.25), and later rows by a full line.
			float ty1  = nTextSize + (nLineHeigth - nTextSize)/4;
			for(int i = nStartIndex; i < lbf.Items.Count; i++)
			{
				// The selected row is drawn in the HighlightText colour; re-sending the /DA string
				// on the next row restores the normal text colour.
				if(i == lbf.SelectedIndex)
				{
					System.Drawing.Color selectionColor1 = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.HighlightText);
					fRed = selectionColor1.R/255f;
					fGreen = selectionColor1.G/255f;
					fBlue = selectionColor1.B/255f;

					PdfText.WriteString(stream, "\n" + fRed.ToString("0.000") + " " + fGreen.ToString("0.000") + " " + fBlue.ToString("0.000") + " rg\n", System.Text.Encoding.ASCII);
					nonSelectionColor = false;
				}
				else if(!nonSelectionColor)
				{
					PdfText.WriteString(stream, daString + "\n", enc);
					nonSelectionColor = true;
				}
				PdfText.WriteString(stream, "0 -" + ty1.ToString("0.000") + " Td\n", enc);
				PdfText.WriteString(stream, PdfText.ConvertToHexString(PdfText.ConvertToHexString(lbf.Items[i].Name), false) + " Tj\n", enc);
				if(i == nStartIndex)
				{
					ty1 = nLineHeigth;
				}
			}

			PdfText.WriteString(stream, "ET\nQ\nEMC", enc);
		}

		/// <summary>
		/// Fits the first normal state to the Rect and adds a new /Off state. The off state is the
		/// background and border. The on state adds a cross drawn inside a margin of twice the line
		/// width, and its original content is kept when neither colour is set. When no normal state
		/// exists, an unnamed on state is created first.
		/// </summary>
		private void setBackground(ArrayList statesStream, PDFColor colorBorder, PDFColor BGcolor, float nLineWidth)
		{
			float nMinX = 0, nMinY=0,nMaxX=0,nMaxY=0;
			Utils.ParseRect(System.Text.Encoding.ASCII.GetBytes(m_sRect), out nMinX ,out nMinY, out nMaxX, out nMaxY);
			float nWidth = nMaxX-nMinX;
			float nHeight = nMaxY-nMinY;


			string rect = "[0 0 " + nWidth.ToString("0.000") + " " + nHeight.ToString("0.000") + "]";
			ResourceDictionary resourceOff = new ResourceDictionary();
			resourceOff.ProcSet = "[/PDF /Text]";
			ResourceDictionary resourceOn = new ResourceDictionary();
			resourceOn.ProcSet = "[/PDF /Text]";

			// When no state exists an unnamed one is created, so index 0 always holds the on state
			// and /Off is appended after it.
			if(statesStream.Count == 0)
			{
				FormXObject formWithOptionName = new FormXObject();
				formWithOptionName.Subtype = "/Form";
				statesStream.Add(formWithOptionName);
			}
			FormXObject on = (FormXObject)statesStream[0];
			on.Resources = resourceOn;
			on.Matrix = "[1 0 0 1 0 0]";
			on.BBox = rect;

			FormXObject off = new FormXObject();
			off.Subtype = on.Subtype;
			off.Resources = resourceOff;
			off.Matrix = "[1 0 0 1 0 0]";
			off.BBox = rect;
			off.Name = "/Off";

			StringBuilder offBuilder = new StringBuilder();

			if(BGcolor != null)
			{			
				offBuilder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} rg\n0 0 {3:0.0000} {4:0.0000} re\nf\n", BGcolor.R/255f, BGcolor.G/255f, BGcolor.B/255f, nWidth, nHeight);
			}
			
			if(colorBorder != null)
			{			
				offBuilder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} RG\n{3:0.0000} {4:0.0000} {5:0.0000} {6:0.0000} re\ns", colorBorder.R/255f, colorBorder.G/255f, colorBorder.B/255f, nLineWidth/2, nLineWidth/2, nWidth-nLineWidth, nHeight-nLineWidth);
			}

			MemoryStream stream = new MemoryStream();
			PdfText.WriteString(stream, offBuilder.ToString(), System.Text.Encoding.ASCII);
			off.Stream = stream.ToArray();

			bool bSetOn = false;
			StringBuilder onBuilder = new StringBuilder();
			if(BGcolor != null)
			{			
				onBuilder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} rg\n0 0 {3:0.0000} {4:0.0000} re\nf\n", BGcolor.R/255f, BGcolor.G/255f, BGcolor.B/255f, nWidth, nHeight);
				bSetOn = true;
			}
			
			if(colorBorder != null)
			{			
				onBuilder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} RG\n{3:0.0000} {4:0.0000} {5:0.0000} {6:0.0000} re\ns\n{7:0.0000} {8:0.0000} m\n{9:0.0000} {10:0.0000} l\n{7:0.0000} {10:0.0000} m\n{9:0.0000} {8:0.0000} l\ns\n", colorBorder.R/255f, colorBorder.G/255f, colorBorder.B/255f, nLineWidth/2, nLineWidth/2, nWidth-nLineWidth, nHeight-nLineWidth, 2*nLineWidth, 2*nLineWidth, nWidth-2*nLineWidth, nHeight-2*nLineWidth);
				bSetOn = true;
			}

			if(bSetOn)
			{
				MemoryStream onStream = new MemoryStream();
				PdfText.WriteString(onStream, onBuilder.ToString(), System.Text.Encoding.ASCII);
				on.Stream = onStream.ToArray();
			}

			statesStream.Add(off);
		}

		private void setRadioBackground(ArrayList statesStream, PDFColor colorBorder, PDFColor BGcolor, float nLineWidth)
		{
			float nMinX=0, nMinY=0, nMaxX=0, nMaxY=0;
			// Both states are drawn in a 10 by 10 unit space: shift by half a point, then scale by
			// (side - 1)/10, so a 13-point box scales by 1.2.
			Utils.ParseRect(System.Text.Encoding.ASCII.GetBytes(m_sRect), out nMinX ,out nMinY, out nMaxX, out nMaxY);

			string rect = "[0 0 " + (nMaxX-nMinX).ToString("0.000") + " " + (nMaxY-nMinY).ToString("0.000") + "]";
			ResourceDictionary resourceOff = new ResourceDictionary();
			resourceOff.ProcSet = "[/PDF /Text]";
			ResourceDictionary resourceOn = new ResourceDictionary();
			resourceOn.ProcSet = "[/PDF /Text]";

			if(statesStream.Count == 0)
			{
				FormXObject formWithOptionName = new FormXObject();
				formWithOptionName.Subtype = "/Form";
				statesStream.Add(formWithOptionName);
			}
			FormXObject on = (FormXObject)statesStream[0];
			on.Resources = resourceOn;
			on.Matrix = "[1 0 0 1 0 0]";
			on.BBox = rect;

			FormXObject off = new FormXObject();
			off.Subtype = on.Subtype;
			off.Resources = resourceOff;
			off.Matrix = "[1 0 0 1 0 0]";
			off.BBox = rect;
			off.Name = "/Off";

			StringBuilder offBuilder = new StringBuilder();
			offBuilder.AppendFormat("1 0 0 1 0.5 0.5 cm\n{0:0.000} 0 0 {1:0.000} 0 0 cm\n", (nMaxX-nMinX-1)/10, (nMaxY-nMinY-1)/10);
			if(BGcolor != null)
			{			
				// A circle of radius 5 centred at (5,5), built from four Bézier curves, is filled
				// with the background colour.
				offBuilder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} rg\n10.000 5.000 m\n10.000 7.762 7.762 10.000 5.000 10.000 c\n2.239 10.000 0.000 7.762 0.000 5.000 c\n0.000 2.239 2.239 0.000 5.000 0.000 c\n7.762 0.000 10.000 2.239 10.000 5.000 c\nf\n", BGcolor.R/255f, BGcolor.G/255f, BGcolor.B/255f);
			}

			if(colorBorder != null)
			{			
				offBuilder.AppendFormat("1 w\n{0:0.000} {1:0.000} {2:0.000} RG\n10.000 5.000 m\n10.000 7.762 7.762 10.000 5.000 10.000 c\n2.239 10.000 0.000 7.762 0.000 5.000 c\n0.000 2.239 2.239 0.000 5.000 0.000 c\n7.762 0.000 10.000 2.239 10.000 5.000 c\nS\n", colorBorder.R/255f, colorBorder.G/255f, colorBorder.B/255f);
			}

			bool bSetOn = false;
			StringBuilder onBuilder = new StringBuilder();
			onBuilder.AppendFormat("1 0 0 1 0.5 0.5 cm\n{0:0.000} 0 0 {1:0.000} 0 0 cm\n", (nMaxX-nMinX-1)/10, (nMaxY-nMinY-1)/10);
			if(BGcolor != null)
			{			
				onBuilder.AppendFormat("{0:0.000} {1:0.000} {2:0.000} rg\n10.000 5.000 m\n10.000 7.762 7.762 10.000 5.000 10.000 c\n2.239 10.000 0.000 7.762 0.000 5.000 c\n0.000 2.239 2.239 0.000 5.000 0.000 c\n7.762 0.000 10.000 2.239 10.000 5.000 c\nf\n", BGcolor.R/255f, BGcolor.G/255f, BGcolor.B/255f);
				bSetOn = true;
			}
			
			if(colorBorder != null)
			{			
				// The on state repeats the outlined circle and adds a filled inner circle of
				// radius 2.5 in the border colour.
				onBuilder.AppendFormat("1 w\n{0:0.000} {1:0.000} {2:0.000} RG\n10.000 5.000 m\n10.000 7.762 7.762 10.000 5.000 10.000 c\n2.239 10.000 0.000 7.762 0.000 5.000 c\n0.000 2.239 2.239 0.000 5.000 0.000 c\n7.762 0.000 10.000 2.239 10.000 5.000 c\nS\n{0:0.000} {1:0.000} {2:0.000} rg\n7.500 5.000 m\n7.500 6.381 6.381 7.500 5.000 7.500 c\n3.619 7.500 2.500 6.381 2.500 5.000 c\n2.500 3.619 3.619 2.500 5.000 2.500 c\n6.381 2.500 7.500 3.619 7.500 5.000 c\nf\n", colorBorder.R/255f, colorBorder.G/255f, colorBorder.B/255f);
				bSetOn = true;
			}

			// The off content is always written, even if it holds only the transform. The on
			// content is replaced only when a colour was set. Filter is set to an empty string
			// alongside each new raw stream.
			MemoryStream offMem = new MemoryStream();
			PdfText.WriteString(offMem, offBuilder.ToString(), System.Text.Encoding.ASCII);
			off.Stream = offMem.ToArray();
			off.Filter = "";


			if(bSetOn)
			{
				MemoryStream onMem = new MemoryStream();
				PdfText.WriteString(onMem, onBuilder.ToString(), System.Text.Encoding.ASCII);
				on.Stream = onMem.ToArray();
				on.Filter = "";
			}

			statesStream.Add(off);
		}


		private float ResolveDaString(string daString, out string outDA, FormXObject form, float nWidth , float nHeight, string strValue, out GARSALIX.Components.PDF4NET.Graphics.PDFFont outFont)
		{
			GARSALIX.Components.PDF4NET.Graphics.PDFFont dFont = null;
			outFont = dFont;

			outDA = daString;

			// Parses "/Font size Tf". For "/Helv 12 Tf 0 g" the text before the last "Tf" is
			// "/Helv 12", giving size 12 and name "/Helv". Without "Tf" it returns 0 and outFont
			// stays null.
			int i1 = daString.LastIndexOf("Tf");
			if(i1 == -1)
			{
				return 0;
			}

			string da = daString.Substring(0, i1).Trim();
			i1 = da.LastIndexOf(" ");
			string fontSize = da.Substring(i1, da.Length-i1);
			float nTextSize = float.Parse(fontSize,System.Globalization.NumberStyles.Float);


			da = da.Substring(0, i1).Trim();
			i1 = da.LastIndexOf("/");
			string fontName = da.Substring(i1, da.Length-i1).Trim();

			PDFFont pdfFont = form.Resources.GetResource(PDFSubResource.Font, fontName);

			// If the font is missing from the form's resources, the nominal size is returned
			// instead of a measured height, and outFont stays null.
			if(pdfFont == null)
			{
				return nTextSize;
			}

            PDFFontDictionary xfontDict = (PDFFontDictionary)pdfFont.IndirectReference;

						
			// TrueType fonts are rebuilt from their widths and descriptor metrics; any other
			// subtype gets a generic font of the DA size.
			if(xfontDict.Subtype == "/TrueType")
			{	
				dFont = new TrueTypeFont(xfontDict.BaseFont, xfontDict.FirstChar, xfontDict.FontDescriptor.Ascent + xfontDict.FontDescriptor.Descent, xfontDict.Widths);
			}
			else
			{
				dFont = new GARSALIX.Components.PDF4NET.Graphics.PDFFont(xfontDict.BaseFont, nTextSize);
			}

			PDFImportedPage page = (PDFImportedPage)m_page;
			// For a rotated page or a 90-degree /MK rotation, width and height are swapped so
			// fitting works on the rotated box.
			if(page.Rotate == 90 || page.Rotate == -90 || page.Rotate == 270 || ((m_MK != null) && (m_MK.Rotation == 90)))
			{
				float t = nWidth;
				nWidth = nHeight;
				nHeight = t;
			}


			float fontHeightInRect = 0f;

			if(nTextSize == 0f)
			{
				#region auto width
				// Size 0 means auto size, measured from size 10. A text value 50 wide in a
				// 100-wide box gives 100/50*10 - 1 = 19; if that font is taller than the box, the
				// size becomes height - 2.
				dFont.Size = 10;
				if(m_pLogicalField is PDFTextBoxField)
				{
					float isz = dFont.MeasureString(strValue);
					dFont.Size = nWidth/isz*dFont.Size - 1;
					fontHeightInRect = FontMetrics.FontHeight(dFont);
					if(fontHeightInRect > nHeight)
					{
						dFont.Size = nHeight - 2;
						fontHeightInRect = FontMetrics.FontHeight(dFont);
					}
				}

				if((m_pLogicalField is PDFDropDownListField) || (m_pLogicalField is PDFListBoxField))
				{
					fontHeightInRect = FontMetrics.FontHeight(dFont);
					// Drop-down and list fonts are scaled so their height equals the box height
					// minus 5.
					dFont.Size *= (nHeight - 5)/fontHeightInRect;
					fontHeightInRect = FontMetrics.FontHeight(dFont);
				}

				// The computed size is written into the DA, e.g. "/Helv 0 Tf 0 g" becomes "/Helv
				// 19.000 Tf 0 g".
				outDA = daString.Replace("0 Tf", dFont.Size.ToString("0.000") + " Tf");
				#endregion
			}
			else
			{
				// The height is measured after the size from /DA is set.
				dFont.Size = nTextSize;
				fontHeightInRect = FontMetrics.FontHeight(dFont);
			}

			outFont = dFont;

			// Returns the measured font height, which callers use for vertical centring and as the
			// list line size.
			return fontHeightInRect;
		}


		internal string GetFontResourceName(string daString)
		{
			// Returns the slash-prefixed name before the last "Tf", up to the next space: "/Helv
			// 12 Tf" gives "/Helv". It returns "" when there is no "Tf" or no slash.
			int i1 = daString.LastIndexOf("Tf");
			if(i1 == -1)
			{
				return "";
			}
			
			string da = daString.Substring(0, i1).Trim();
			i1 = da.LastIndexOf("/");
			if(i1 == -1)
			{
				return "";
			}

			int i2 =  da.IndexOf(" ", i1);
			if(i2 == -1)
			{
				i2 = da.Length;
			}
			return da.Substring(i1, i2-i1);
		}

		
		internal string GetBaseFontName(string daString, out float nFSize)
		{
			// Same name parsing as GetFontResourceName. The text after the name is parsed as the
			// size, so "/Helv 12 Tf" gives 12, and a failed parse leaves 0.
			nFSize = 0;
			int i1 = daString.LastIndexOf("Tf");
			if(i1 == -1)
			{
				return "";
			}
			
			string da = daString.Substring(0, i1).Trim();
			i1 = da.LastIndexOf("/");
			if(i1 == -1)
			{
				return "";
			}

			int i2 =  da.IndexOf(" ", i1);
			if(i2 == -1)
			{
				i2 = da.Length;
			}
			else
			{
				string fsString = da.Substring(i2);
				try
				{
					nFSize = float.Parse(fsString,System.Globalization.NumberStyles.Float);
				}
				catch{}
			}

			string name = da.Substring(i1, i2-i1);

			// Returns the BaseFont of the matching /DR font, or the resource name itself when /DR
			// has no such font.
			PDFFont font = m_DR.GetResource(PDFSubResource.Font, name);

			if(font == null)
			{
				return name;
			}

            PDFFontDictionary xfontDict = (PDFFontDictionary)font.IndirectReference;
			return xfontDict.BaseFont;
		}
	}
}
