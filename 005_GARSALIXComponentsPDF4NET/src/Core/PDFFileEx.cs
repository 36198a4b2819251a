using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.NetStandard;
using System.IO;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Core
{
	/// <summary>
	/// This class exposes a set of methods dedicated to process a PDF file
	/// </summary>
	public class PDFFileEx : PDFFile
	{
		private PDFForm pdfFormField;

		public PDFFileEx(Stream stream, string password = null)
			: base(stream, password, null)
		{
		}

		/// <summary>
		/// Flatten form fields
		/// </summary>
		public void FlattenFormFields()
		{
			// Reset to true for each page and set to false when that page already holds a content
			// stream tagged with the flatten marker; such a page gets no q/Q wrapping or new
			// stream appended, so a second call does not wrap content again.
			bool isContentContainStream = true;
			int pageCount = PageCount;
			int i;
			for (i = 0; i < pageCount; i++)
			{
				PDFCosStream flattenedStream = null;
				isContentContainStream = true;
				// Each page is visited once, and all widget appearances on it go into one shared
				// flattened stream.
				PDFCosDictionary pageDictionary = Reader.ShowPath(i);
				PDFCosArray contents = pageDictionary[PDFNames.Contents] as PDFCosArray;
				// A single content stream is wrapped in a temporary array so both shapes of
				// Contents are handled by one loop; the array is written back only when it grows
				// beyond one entry.
				if (contents == null)
				{
					contents = new PDFCosArray();
					contents.Add(pageDictionary[PDFNames.Contents]);
				}
				int j = 0;
				while (j < contents.Length)
				{
					PDFCosStream contentStream = contents[j] as PDFCosStream;
					// The marker key identifies a stream that an earlier flatten produced, so it
					// is reused instead of adding another one.
					string marker = contentStream.GetKeyValueAsString(ProcessService.parentSyncObject, "");
					if (marker == ProcessService.parentUri.Value)
					{
						flattenedStream = contentStream;
						isContentContainStream = false;
					}
					j++;
				}
				// A new flattened stream carries the marker so that a later flatten finds it and
				// reuses it.
				if (flattenedStream == null)
				{
					flattenedStream = new PDFCosStream();
					flattenedStream[ProcessService.parentSyncObject] = ProcessService.parentUri;
					flattenedStream.InternalStream = new PDFBlockStream();
				}
				bool isFormFieldPresent = false;
				int k = 0;
				PDFCosArray annotations = pageDictionary[PDFNames.Annots] as PDFCosArray;
				if (annotations != null && annotations.Length > 0)
				{
					while (k < annotations.Length)
					{
						PDFCosDictionary annotation = annotations[k] as PDFCosDictionary;
						// Only widget annotations are flattened; every other annotation stays on
						// the page.
						if (annotation != null && annotation.GetKeyValueAsString(PDFNames.Subtype, "") == "/Widget")
						{
							MethodSerializer.ConnectResource(null, annotation, flattenedStream.InternalStream, true);
							isFormFieldPresent = true;
							// The index is not advanced after a removal, because the next
							// annotation moves into slot k.
							annotations.Remove(annotation);
						}
						else
						{
							k++;
						}
					}
				}
				// Fields are cleared one at a time from the front until the collection is empty.
				if (pdfFormField != null)
				{
					while (pdfFormField.Fields.Count > 0)
					{
						pdfFormField.Fields.ClearEditor(pdfFormField.Fields[0]);
					}
				}
				// The AcroForm entry is dropped on every page pass, so after flattening the
				// catalog has no interactive form.
				Reader.CloneMethod[PDFNames.AcroForm] = null;
				// The original content is wrapped in q ... Q so graphics state it leaves behind
				// cannot shift the flattened appearances, which are drawn after the Q.
				if (isFormFieldPresent && isContentContainStream)
				{
					PDFCosStream saveStateStream = new PDFCosStream();
					saveStateStream.InternalStream = new PDFBlockStream();
					AspectType.CloneServer(saveStateStream.InternalStream, "q\r\n");
					contents.Insert(0, saveStateStream);
					PDFCosStream restoreStateStream = new PDFCosStream();
					restoreStateStream.InternalStream = new PDFBlockStream();
					AspectType.CloneServer(restoreStateStream.InternalStream, " Q\r\n");
					contents.Add(restoreStateStream);
					contents.Add(flattenedStream);
					// The stream is compressed only after all widgets on the page were written
					// into it, and the Filter entry is set to match.
					flattenedStream.InternalStream = Filter.ConnectQueue(flattenedStream.InternalStream);
					flattenedStream[PDFNames.Filter] = PDFNames.FlateDecode;
				}
				// A single original stream is left as a direct Contents value; the array is
				// written back only when entries were added.
				if (contents.Length > 1)
				{
					pageDictionary[PDFNames.Contents] = contents;
				}
			}
		}

		/// <summary>
		/// Sets the manner how form fields look after filling. This method should be called before a call for <see cref="M:GARSALIX.Components.PDF4NET.Core.PDFFileEx.Save(System.IO.Stream,GARSALIX.Components.PDF4NET.Core.Security.PDFSecurityHandler,System.Boolean)" /> method
		/// </summary>
		/// <param name="options">The <see cref="T:GARSALIX.Components.PDF4NET.Forms.PDFFormFillOptions" /> determining how form fields should look</param>
		public void SetFormFillOptions(PDFFormFillOptions options)
		{
			// The form is loaded lazily, so options set here survive until the next Save.
			LoadForm();
			pdfFormField.FormFillOptions = options;
		}

		/// <summary>
		/// Sets a value for form field
		/// </summary>
		/// <param name="fieldName">The name of field</param>
		/// <param name="value">The value of field</param>
		public void SetFieldValue(string fieldName, object value)
		{
			LoadForm();
			PDFField field = pdfFormField.Fields[fieldName];
			if (field != null)
			{
				field.Value = value;
			}
		}

		/// <summary>
		/// Retrieves a position for field visual representation widget
		/// </summary>
		/// <param name="fieldName">The name of field</param>
		/// <param name="widgetIndex">The index of widget</param>
		/// <returns>The <see cref="T:GARSALIX.Components.PDF4NET.Graphics.PDFDisplayRectangle" /> representing a location at the page. If field was not found, null is returned</returns>
		public PDFDisplayRectangle GetPositionForFieldWidget(string fieldName, int widgetIndex)
		{
			PDFDisplayRectangle result = null;
			LoadForm();
			PDFField field = pdfFormField.Fields[fieldName];
			if (field != null)
			{
				// This throws only for an existing field; an unknown field name returns null
				// instead.
				if (widgetIndex < 0 || widgetIndex >= field.Widgets.Count)
				{
					throw new ArgumentOutOfRangeException("widgetIndex");
				}
				PDFStandardRectangle widgetRectangle = field.Widgets[widgetIndex].ClearConnection;
				PDFCosDictionary pageDictionary = field.Widgets[widgetIndex].FindFunction[PDFNames.P] as PDFCosDictionary;
				if (pageDictionary != null && widgetRectangle != null)
				{
					// Rotate is normalized to 0..359, so -90 becomes 270 and 450 becomes 90.
					int rotation = 0;
					PDFCosArray pageBox = NodeHelper.UncheckForm(pageDictionary);
					PDFCosNumber rotateNumber = NodeHelper.ClearEditor(pageDictionary, PDFNames.Rotate) as PDFCosNumber;
					if (rotateNumber != null)
					{
						rotation = (int)rotateNumber.Value;
						rotation %= 360;
						if (rotation < 0)
						{
							rotation += 360;
						}
					}
					if (pageBox != null)
					{
						PDFStandardRectangle pageRectangle = new PDFStandardRectangle(pageBox);
						PDFPoint lowerLeft = widgetRectangle.LL;
						PDFPoint upperRight = widgetRectangle.UR;
						NodeHelper.GenerateContext(lowerLeft, pageRectangle.LLX, pageRectangle.LLY, pageRectangle.URX, pageRectangle.URY, rotation);
						NodeHelper.GenerateContext(upperRight, pageRectangle.LLX, pageRectangle.LLY, pageRectangle.URX, pageRectangle.URY, rotation);
						// After rotation the corners may swap, so the smaller coordinate becomes
						// the origin and the absolute differences become the size.
						double x = Math.Min(lowerLeft.X, upperRight.X);
						double y = Math.Min(lowerLeft.Y, upperRight.Y);
						double width = Math.Abs(upperRight.X - lowerLeft.X);
						double height = Math.Abs(upperRight.Y - lowerLeft.Y);
						result = new PDFDisplayRectangle(x, y, width, height);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Retrieves a page number of page containing form field widget
		/// </summary>
		/// <param name="fieldName">The name of field</param>
		/// <param name="widgetIndex">The index of widget</param>
		/// <returns>The page number of page containing widget of field or -1 if field was not found</returns>
		public int GetPageNumberForFieldWidget(string fieldName, int widgetIndex)
		{
			int result = -1;
			LoadForm();
			PDFField field = pdfFormField.Fields[fieldName];
			if (field != null)
			{
				if (widgetIndex < 0 || widgetIndex >= field.Widgets.Count)
				{
					throw new ArgumentOutOfRangeException("widgetIndex");
				}
				PDFCosDictionaryContainer pageContainer = field.Widgets[widgetIndex].CosDictionary[PDFNames.P] as PDFCosDictionaryContainer;
				// The page number is looked up from the object number of the widget's P page
				// reference.
				if (pageContainer != null)
				{
					result = Reader.ReduceCommand(pageContainer.OriginalObjectNumber);
				}
			}
			return result;
		}

		/// <summary>
		/// Retrieves a canvas for page at specified number, which can be used to draw on the page
		/// </summary>
		/// <param name="pageNumber">The number of page for which canvas should be obtained</param>
		/// <param name="pageCanvasPosition">The position of the canvas relative to the existing page content</param>
		/// <returns>The <see cref="T:GARSALIX.Components.PDF4NET.Graphics.PDFPageCanvas" /> of the page</returns>
		public PDFPageCanvas GetPageCanvas(int pageNumber, PDFPageCanvasPosition pageCanvasPosition)
		{
			if (pageNumber < 0 || pageNumber >= Reader.ExtractIcon)
			{
				throw new ArgumentOutOfRangeException("pageNumber");
			}
			PDFCosDictionaryContainer pageContainer = Reader.HideFile(new int[]
			{
				pageNumber
			}, false, true)[0] as PDFCosDictionaryContainer;
			// OnTop maps to 2 and every other position maps to 1.
			return new PDFPage(pageContainer, (pageCanvasPosition != PDFPageCanvasPosition.OnTop) ? 1 : 2, false, false).Canvas;
		}

		/// <summary>
		/// Saves current content of PDF file into new file, applying all modifications
		/// </summary>
		/// <param name="fileName">The file name indicating filename of file to save PDF content into</param>
		/// <param name="securityHandler">The <see cref="T:GARSALIX.Components.PDF4NET.Core.Security.PDFSecurityHandler" /> which encodes contents of PDF with specified encryption algorithm or null if PDF should
		/// be saved without encryption.</param>
		/// <param name="enableObjectCompression">True if PDF content should be saved with enabled compression for indirect objects
		/// or false otherwise.</param>
		/// <example>The example illustrates how PDF content may be saved to a new file
		/// <code>
		/// using GARSALIX.Components.PDF4NET.Core;
		/// [...]
		/// PDFFileEx pdfFile = new PDFFileEx(inputStream);
		/// pdfFile.FlattenFormFields();
		/// pdfFile.Save("example.pdf",null,false);
		/// </code>
		/// </example>
		public void Save(string fileName, PDFSecurityHandler securityHandler = null, bool enableObjectCompression = false)
		{
			using (FileStream fileStream = File.Create(fileName))
			{
				// Save writes to fileStream directly, so this buffer never receives data.
				BufferedStream bufferedStream = new BufferedStream(fileStream, 8388608);
				Save(fileStream, securityHandler, enableObjectCompression);
				bufferedStream.Flush();
				fileStream.Flush();
			}
		}

		/// <summary>
		/// Saves current content of PDF file into new stream, applying all modifications
		/// </summary>
		/// <param name="output">The <see cref="T:System.IO.Stream" /> indicating a stream to save PDF content into</param>
		/// <param name="securityHandler">The <see cref="T:GARSALIX.Components.PDF4NET.Core.Security.PDFSecurityHandler" /> which encodes contents of PDF with specified encryption algorithm or null if PDF should
		/// be saved without encryption.</param>
		/// <param name="enableObjectCompression">True if PDF content should be saved with enabled compression for indirect objects
		/// or false otherwise.</param>
		/// <example>The example illustrates how PDF content may be saved to a new stream
		/// <code>
		/// using GARSALIX.Components.PDF4NET.Core;
		/// [...]
		/// PDFFileEx pdfFile = new PDFFileEx(inputStream);
		/// pdfFile.FlattenFormFields();
		/// pdfFile.Save(outputStream);
		/// </code>
		/// </example>
		public void Save(Stream output, PDFSecurityHandler securityHandler = null, bool enableObjectCompression = false)
		{
			// A fresh random 16-byte value is made on each save and given both to the security
			// handler and to the writer.
			byte[] array = new byte[16];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
			{
				random.GetBytes(array);
			}
			if (securityHandler != null)
			{
				securityHandler.InsertTreeNode = array;
				securityHandler.CloseNode();
			}
			// Parent links that LoadForm pointed at the AcroForm are removed before writing.
			DetachFieldParents();
			DisposeVector(output, array, securityHandler, enableObjectCompression);
		}

		private void LoadForm()
		{
			if (pdfFormField == null)
			{
				// The form is built once and cached, so later field edits all act on the same
				// field objects.
				pdfFormField = new PDFForm(null, new PDFCosDictionary());
				PDFCosDictionary acroForm = Reader.CloneMethod[PDFNames.AcroForm] as PDFCosDictionary;
				if (acroForm != null)
				{
					PDFCosArray fields = acroForm[PDFNames.Fields] as PDFCosArray;
					for (int i = 0; fields != null && i < fields.Length; i++)
					{
						PDFCosObject fieldObject = fields[i];
						PDFCosDictionary fieldDictionary = fieldObject as PDFCosDictionary;
						if (fieldDictionary != null)
						{
							PDFCosObject parent = fieldDictionary[PDFNames.Parent];
							// Top-level fields get the AcroForm as a temporary parent while the
							// field tree is built; DetachFieldParents removes this before saving.
							if (parent == null)
							{
								fieldDictionary[PDFNames.Parent] = acroForm;
								fieldDictionary.UpdateTemplate = false;
							}
						}
					}
					if (fields != null)
					{
						MethodSerializer.ResolveDisk(fields, pdfFormField.Fields);
					}
				}
			}
		}

		private void DetachFieldParents()
		{
			PDFCosDictionary acroForm = Reader.CloneMethod[PDFNames.AcroForm] as PDFCosDictionary;
			if (acroForm != null)
			{
				PDFCosArray fields = acroForm[PDFNames.Fields] as PDFCosArray;
				// This assumes that an AcroForm which exists also has a Fields array.
				for (int i = 0; i < fields.Length; i++)
				{
					PDFCosObject fieldObject = fields[i];
					PDFCosDictionary fieldDictionary = fieldObject as PDFCosDictionary;
					if (fieldDictionary != null)
					{
						// Parent is cleared on every top-level field, including a Parent the file
						// already held.
						fieldDictionary[PDFNames.Parent] = null;
						fieldDictionary.UpdateTemplate = false;
					}
				}
			}
		}
	}
}
