using System;
using System.IO;
using System.Text;

using GARSALIX.Components.PDF4NET.Actions;
namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// The Widget Annotation dictionary contains information of type dictionary that shall
	/// define the application-specific action to be performed when the user 
	/// interacts with the annotation using the mouse.
	/// </summary>
	public class PDFWidgetActions : PDFObject
	{
		/// <summary>
		/// The widget annotation that owns these actions. Any action left null is left out of every
		/// step below and gets no key in the written dictionary.
		/// </summary>
		PDFWidgetAnnotation _WidgetAnnotation;
		PDFDocument _Document;
		PDFAction _MouseEnter;
		PDFAction _MouseExit;
		PDFAction _MouseDown;
		PDFAction _MouseUp;
		PDFAction _Focus;
		PDFAction _Blur;

		internal PDFWidgetActions(PDFWidgetAnnotation widgetAnnotation)
		{
			_WidgetAnnotation = widgetAnnotation;
		}

		/// <summary>
		/// Gets or sets associated PDFDocument object
		/// </summary>
		public PDFDocument Document
		{
			get
			{
				return _Document;
			}
			set
			{
				_Document = value;
			}
		}

		/// <summary>
		/// An action to be performed when the cursor enters the annotation’s 
		/// active area 
		/// </summary>
		public GARSALIX.Components.PDF4NET.Actions.PDFAction MouseEnter
		{
			get { return _MouseEnter; }
			set { _MouseEnter = value; }
		}

		/// <summary>
		/// An action to be performed when the cursor exits the annotation’s 
		/// active area
		/// </summary>
		public GARSALIX.Components.PDF4NET.Actions.PDFAction MouseExit
		{
			get { return _MouseExit; }
			set { _MouseExit = value; }
		}

		/// <summary>
		/// An action to be performed when the mouse button is pressed 
		/// inside the annotation’s active area
		/// </summary>
		public GARSALIX.Components.PDF4NET.Actions.PDFAction MouseDown
		{
			get { return _MouseDown; }
			set { _MouseDown = value; }
		}

		/// <summary>
		/// An action to be performed when the mouse button is released 
		/// inside the annotation’s active area
		/// </summary>
		public GARSALIX.Components.PDF4NET.Actions.PDFAction MouseUp
		{
			get { return _MouseUp; }
			set { _MouseUp = value; }
		}

		/// <summary>
		/// An action to be performed when the annotation receives the input focus 
		/// </summary>
		public GARSALIX.Components.PDF4NET.Actions.PDFAction Focus
		{
			get { return _Focus; }
			set { _Focus = value; }
		}

		/// <summary>
		/// An action to be performed when the annotation loses the input focus 
		/// </summary>
		public GARSALIX.Components.PDF4NET.Actions.PDFAction Blur
		{
			get { return _Blur; }
			set { _Blur = value; }
		}

		/// <summary>
		/// Gets value indicate if this field have any action
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
				// True only when all six actions are null.
				return _MouseEnter == null && _MouseExit == null &&
				_MouseUp == null && _MouseDown == null
				&& _Focus == null && _Blur == null;
			}
		}

		/// <summary>
		/// Write the actions to the streams
		/// </summary>
		/// <param name="file">The stream of the working file</param>
		/// <param name="lengthObjID">The ID for the length of the current object</param>
		internal override void Save(Stream file, ref int lengthObjID)
		{
			// Each action is given the document and saved before this dictionary, because its
			// ObjectId is read further down to build the indirect reference.
			if (_MouseEnter != null)
			{
				_MouseEnter.Document = _Document;
				_MouseEnter.Save(file, ref lengthObjID);
			}

			if (_MouseExit != null)
			{
				_MouseExit.Document = _Document;
				_MouseExit.Save(file, ref lengthObjID);
			}

			if (_MouseUp != null)
			{
				_MouseUp.Document = _Document;
				_MouseUp.Save(file, ref lengthObjID);
			}

			if (_MouseDown != null)
			{
				_MouseDown.Document = _Document;
				_MouseDown.Save(file, ref lengthObjID);
			}

			if (_Focus != null)
			{
				_Focus.Document = _Document;
				_Focus.Save(file, ref lengthObjID);
			}

			if (_Blur != null)
			{
				_Blur.Document = _Document;
				_Blur.Save(file, ref lengthObjID);
			}

			StringBuilder content = new StringBuilder();
			base.Save(file, ref lengthObjID);
			// With no action set, this still writes an empty dictionary "<<>>".
			content.AppendFormat("{0} 0 obj\n<<", objectID);
			if (_MouseEnter != null)
			{
				// E, X, U, D, Fo and Bl are the PDF additional-actions keys for enter, exit, up,
				// down, focus and blur. Each value is an indirect reference such as "12 0 R".
				content.AppendFormat("/E {0} 0 R ", _MouseEnter.ObjectId);
			}
			if (_MouseExit != null)
			{
				content.AppendFormat("/X {0} 0 R ", _MouseExit.ObjectId);
			}
			if (_MouseUp != null)
			{
				content.AppendFormat("/U {0} 0 R ", _MouseUp.ObjectId);
			}
			if (_MouseDown != null)
			{
				content.AppendFormat("/D {0} 0 R ", _MouseDown.ObjectId);
			}
			if (_Focus != null)
			{
				content.AppendFormat("/Fo {0} 0 R ", _Focus.ObjectId);
			}
			if (_Blur != null)
			{
				content.AppendFormat("/Bl {0} 0 R ", _Blur.ObjectId);
			}
			content.Append(">>\nendobj\n");
			writeStringToStream(file, content.ToString());
		}

		/// <summary>
		/// Link the content ID for each action object
		/// </summary>
		/// <param name="file">The stream of the working file</param>
		internal override void LinkContentID(Stream file)
		{
			// The actions are linked first and this object last, the same order as Save.
			if (_MouseEnter != null)
			{
				_MouseEnter.LinkContentID(file);
			}

			if (_MouseExit != null)
			{
				_MouseExit.LinkContentID(file);
			}

			if (_MouseUp != null)
			{
				_MouseUp.LinkContentID(file);
			}

			if (_MouseDown != null)
			{
				_MouseDown.LinkContentID(file);
			}

			if (_Focus != null)
			{
				_Focus.LinkContentID(file);
			}

			if (_Blur != null)
			{
				_Blur.LinkContentID(file);
			}

			// The dictionary's own content is linked after all the actions it points to.
			base.LinkContentID(file);
		}

		/// <summary>
		/// Add this object to the first page
		/// </summary>
		/// <param name="firstPageID">The First Page</param>
		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			if (_MouseEnter != null)
			{
				_MouseEnter.AssignObjectToFirstPage(firstPageID);
			}

			if (_MouseExit != null)
			{
				_MouseExit.AssignObjectToFirstPage(firstPageID);
			}

			if (_MouseUp != null)
			{
				_MouseUp.AssignObjectToFirstPage(firstPageID);
			}

			if (_MouseDown != null)
			{
				_MouseDown.AssignObjectToFirstPage(firstPageID);
			}

			if (_Focus != null)
			{
				_Focus.AssignObjectToFirstPage(firstPageID);
			}

			if (_Blur != null)
			{
				_Blur.AssignObjectToFirstPage(firstPageID);
			}

			base.AssignObjectToFirstPage(firstPageID);
		}

		/// <summary>
		/// Assign Object ID for this Object
		/// </summary>
		/// <param name="pdfObjectID">The next object ID to assign</param>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{


			// The actions take object numbers from the shared counter before this dictionary. With
			// the counter at 10 and only MouseEnter and Blur set, they get 10 and 11 and the
			// dictionary gets 12, if each object takes one number.
			if (_MouseEnter != null)
			{
				_MouseEnter.AssignObjectID(saveSessionID,  ref pdfObjectID, assignMode);
			}

			if (_MouseExit != null)
			{
				_MouseExit.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}

			if (_MouseUp != null)
			{
				_MouseUp.AssignObjectID(saveSessionID,   ref pdfObjectID, assignMode);
			}

			if (_MouseDown != null)
			{
				_MouseDown.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}

			if (_Focus != null)
			{
				_Focus.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}

			if (_Blur != null)
			{
				_Blur.AssignObjectID(saveSessionID,   ref pdfObjectID, assignMode);
			}

			// The counter is passed by ref, so this object's number follows all numbers the
			// actions used.
			base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		/// <summary>
		/// Save the Document to Stream
		/// </summary>
		/// <param name="doc">The document</param>
		/// <param name="pdfStream">The stream to save the document to</param>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// An object already written in this save session is skipped, so a dictionary shared by
			// several owners is written only once.
			if (IsSaved(doc.GetSaveSession()))
				return;
			// The referenced actions are written before the dictionary that points to them.
			if (_MouseEnter != null)
			{
				_MouseEnter.SaveObject(doc, pdfStream);
			}

			if (_MouseExit != null)
			{
				_MouseExit.SaveObject(doc, pdfStream);
			}

			if (_MouseUp != null)
			{
				_MouseUp.SaveObject(doc, pdfStream);
			}

			if (_MouseDown != null)
			{
				_MouseDown.SaveObject(doc, pdfStream);
			}

			if (_Focus != null)
			{
				_Focus.SaveObject(doc, pdfStream);
			}

			if (_Blur != null)
			{
				_Blur.SaveObject(doc, pdfStream);
			}

			base.SaveObject(doc, pdfStream);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} 0 obj\n<<", objectID);
			if (_MouseEnter != null)
			{
				sb.AppendFormat("/E {0} 0 R ", _MouseEnter.ObjectId);
			}
			if (_MouseExit != null)
			{
				sb.AppendFormat("/X {0} 0 R ", _MouseExit.ObjectId);
			}
			if (_MouseUp != null)
			{
				sb.AppendFormat("/U {0} 0 R ", _MouseUp.ObjectId);
			}
			if (_MouseDown != null)
			{
				sb.AppendFormat("/D {0} 0 R ", _MouseDown.ObjectId);
			}
			if (_Focus != null)
			{
				sb.AppendFormat("/Fo {0} 0 R ", _Focus.ObjectId);
			}
			if (_Blur != null)
			{
				sb.AppendFormat("/Bl {0} 0 R ", _Blur.ObjectId);
			}
			sb.Append(">>\nendobj\n");

			// The byte length of the written object is measured from the stream positions before
			// and after the write.
			long start = pdfStream.Position;
			WriteObjectToStream(pdfStream, sb);
			long end = pdfStream.Position;

			// The document records that length under this object's number.
			doc.SetIndirectObjectReference(objectID, end - start);
		}
	}
}
