/*
 * Wraps one PDF page dictionary and keeps the page boxes, rotation, canvases, annotations, form
 * fields and optional content groups in step with it. A loaded page reads and clamps its boxes
 * first, then can wrap its existing content between a background and a foreground canvas. A new
 * page gets a 612x792 media box and a foreground canvas. Box and rotation setters write into the
 * dictionary and call InsertQueue on each canvas with the effective box, which is the crop box if
 * set and else the media box. Save, SaveImages and SaveCanvas need Document and its CloneMethod
 * set; each numbers objects from HideActivator, writes them and stores the next number back.
 */
using System;

namespace GARSALIX.Components.PDF4NET
{
	public class PDFPage : PDFContentStreamContainer
	{
		private bool stateFlag;
		/// <summary>
		/// Set through the internal Document setter. ExtractIcon resolves indirect references
		/// through it, and the three save methods throw while it is null.
		/// </summary>
		private PDFFixedDocument document;
		private GARSALIX.Components.PDF4NET.Annotations.PDFAnnotationCollection annotations;
		private GARSALIX.Components.PDF4NET.Forms.PDFFieldCollection fields;
		/// <summary>
		/// The canvas that drawing goes to. It is either foregroundCanvas or backgroundCanvas, or
		/// null when a loaded page was built with no canvas flags or after Save.
		/// </summary>
		private GARSALIX.Components.PDF4NET.Graphics.PDFPageCanvas canvas;
		/// <summary>
		/// Only created when JoinDockingPane gets bit 2 in its flags; its streams sit in front of
		/// the page's existing content.
		/// </summary>
		private GARSALIX.Components.PDF4NET.Graphics.PDFPageCanvas backgroundCanvas;
		private GARSALIX.Components.PDF4NET.Graphics.PDFPageCanvas foregroundCanvas;
		/// <summary>
		/// Set by both constructors (LoadPageBoxes either sets it or throws), so code that reads
		/// mediaBox does not null-check it. The other four boxes may stay null.
		/// </summary>
		private GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle mediaBox;
		private GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle cropBox;
		private GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle artBox;
		private GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle trimBox;
		private GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle bleedBox;
		private GARSALIX.Components.PDF4NET.Spatial.PDFViewportCollection viewports;
		/// <summary>
		/// Keyed by the resource names under Resources/Properties; ToggleDrive fills it and
		/// CopyCondition looks groups up by those names.
		/// </summary>
		private GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroupCollection optionalContentGroups;
		/// <summary>
		/// Loads an existing page. canvasFlags bit 1 adds a foreground canvas and bit 2 a
		/// background canvas; 0 leaves Canvas null. Annotations and fields start empty and are
		/// filled later by ExtractIcon and AllocateBuilder, which need these collections to exist.
		/// </summary>
		internal PDFPage(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer pageDictionary, int canvasFlags, bool loadAnnotations, bool loadFields) : base(pageDictionary)
		{
			// Boxes must be loaded first, because JoinDockingPane passes the crop or media box to
			// each new canvas through InsertQueue.
			this.LoadPageBoxes(base.ContentStreamContainer);
			if (canvasFlags > 0)
			{
				this.JoinDockingPane(canvasFlags);
			}
			if (loadAnnotations)
			{
				this.annotations = new GARSALIX.Components.PDF4NET.Annotations.PDFAnnotationCollection(this);
			}
			if (loadFields)
			{
				// The field collection gets no argument here; the page is attached right after
				// through OpenIcon. The public constructor does the same.
				this.fields = new GARSALIX.Components.PDF4NET.Forms.PDFFieldCollection(null);
				this.fields.OpenIcon = this;
			}
			// The VP entry is wrapped only when it is a direct array; an indirect reference or a
			// missing entry leaves viewports null.
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray = pageDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.VP] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (pdfCosArray != null)
			{
				this.viewports = new GARSALIX.Components.PDF4NET.Spatial.PDFViewportCollection(pdfCosArray);
			}
			// Always starts empty; ToggleDrive adds the groups found in this page's resources.
			this.optionalContentGroups = new GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroupCollection();
		}
		/// <summary>
		/// Builds a blank page with a minimal dictionary (Type, empty Resources, Contents) and a
		/// foreground canvas. All collections are created, so annotations and fields can be added
		/// at once.
		/// </summary>
		public PDFPage() : base(new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer())
		{
			this.foregroundCanvas = new GARSALIX.Components.PDF4NET.Graphics.PDFPageCanvas(this);
			base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = GARSALIX.Components.PDF4NET.Core.PDFNames.Page;
			base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Resources] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray();
			base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] = pdfCosArray;
			// The canvas's three objects go into Contents in this order. JoinDockingPane appends a
			// foreground canvas the same way.
			pdfCosArray.Add(this.foregroundCanvas.FindTreeNode);
			pdfCosArray.Add(this.foregroundCanvas.ClearEditor);
			pdfCosArray.Add(this.foregroundCanvas.IncreaseDirectory);
			// 612x792 points is 8.5x11 inches at 72 points per inch. The MediaBox setter also
			// writes the box into the dictionary and, with no crop box, already calls InsertQueue
			// on the foreground canvas.
			this.MediaBox = new GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle(0, 0, 612, 792);
			this.foregroundCanvas.InsertQueue((this.cropBox != null) ? this.cropBox : this.mediaBox);
			// Drawing goes to the foreground canvas. SetCanvasPosition cannot change this, because
			// the page has no background canvas.
			this.canvas = this.foregroundCanvas;
            this.annotations = new GARSALIX.Components.PDF4NET.Annotations.PDFAnnotationCollection(this);
			this.fields = new GARSALIX.Components.PDF4NET.Forms.PDFFieldCollection(null);
			this.fields.OpenIcon = this;
            this.optionalContentGroups = new GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroupCollection();
		}
		internal bool UnregisterPlugin
		{
			get
			{
				return this.stateFlag;
			}
			set
			{
				this.stateFlag = value;
			}
		}
		/// <summary>
		/// Reads MediaBox, CropBox, ArtBox, TrimBox, BleedBox and Rotate through
		/// NodeHelper.ClearEditor. A media box or crop box without exactly 4 elements throws
		/// PDFInvalidDataException. The other three boxes are dropped without an error when
		/// malformed.
		/// </summary>
		private void LoadPageBoxes(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer pageDictionary)
		{
			// Only a direct Resources dictionary is touched; its Type entry is set to null.
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary = pageDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Resources] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
			if (pdfCosDictionary != null)
			{
				pdfCosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = null;
			}
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray = GARSALIX.Components.PDF4NET.NetStandard.NodeHelper.ClearEditor(pageDictionary, GARSALIX.Components.PDF4NET.Core.PDFNames.MediaBox) as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (pdfCosArray != null)
			{
				if (pdfCosArray.Length == 4)
				{
					this.mediaBox = new GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle(pdfCosArray);
				}
				else
				{
					throw new GARSALIX.Components.PDF4NET.Core.Exceptions.PDFInvalidDataException("Invalid page definition. MediaBox array has not 4 elements.");
				}
			}
			else
			{
				this.MediaBox = new GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle(0, 0, 612, 792);
			}
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray2 = GARSALIX.Components.PDF4NET.NetStandard.NodeHelper.ClearEditor(pageDictionary, GARSALIX.Components.PDF4NET.Core.PDFNames.CropBox) as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (pdfCosArray2 != null)
			{
				if (pdfCosArray2.Length == 4)
				{
					this.cropBox = new GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle(pdfCosArray2);
					// Each edge of the crop box is clamped to the media box on its own. For
					// example, media 0,0,612,792 and crop -10,20,700,800 give crop 0,20,612,792.
					if (this.cropBox.LLX < this.mediaBox.LLX)
					{
						this.cropBox.LLX = this.mediaBox.LLX;
					}
					if (this.cropBox.LLY < this.mediaBox.LLY)
					{
						this.cropBox.LLY = this.mediaBox.LLY;
					}
					if (this.cropBox.URX > this.mediaBox.URX)
					{
						this.cropBox.URX = this.mediaBox.URX;
					}
					if (this.cropBox.URY > this.mediaBox.URY)
					{
						this.cropBox.URY = this.mediaBox.URY;
					}
				}
				else
				{
					throw new GARSALIX.Components.PDF4NET.Core.Exceptions.PDFInvalidDataException("Invalid page definition. CropBox array has not 4 elements.");
				}
			}
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray3 = GARSALIX.Components.PDF4NET.NetStandard.NodeHelper.ClearEditor(pageDictionary, GARSALIX.Components.PDF4NET.Core.PDFNames.ArtBox) as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			// Unlike the media and crop boxes, a malformed art, trim or bleed box is ignored and
			// the field stays null.
			if (pdfCosArray3 != null && pdfCosArray3.Length == 4)
			{
				this.artBox = new GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle(pdfCosArray3);
			}
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray4 = GARSALIX.Components.PDF4NET.NetStandard.NodeHelper.ClearEditor(pageDictionary, GARSALIX.Components.PDF4NET.Core.PDFNames.TrimBox) as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (pdfCosArray4 != null && pdfCosArray4.Length == 4)
			{
				this.trimBox = new GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle(pdfCosArray4);
			}
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray5 = GARSALIX.Components.PDF4NET.NetStandard.NodeHelper.ClearEditor(pageDictionary, GARSALIX.Components.PDF4NET.Core.PDFNames.BleedBox) as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (pdfCosArray5 != null && pdfCosArray5.Length == 4)
			{
				this.bleedBox = new GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle(pdfCosArray5);
			}
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber pdfCosNumber = GARSALIX.Components.PDF4NET.NetStandard.NodeHelper.ClearEditor(pageDictionary, GARSALIX.Components.PDF4NET.Core.PDFNames.Rotate) as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber;
			if (pdfCosNumber != null)
			{
				// Rotate is folded into 0..359 only for this check: -90 becomes -90 % 360 = -90,
				// plus 360 = 270; 450 becomes 90. A valid but unfolded value such as -90 stays in
				// the dictionary as written.
				int num = (int)pdfCosNumber.Value;
				num %= 360;
				if (num < 0)
				{
					num += 360;
				}
				switch (num)
				{
				case 0:
				case 90:
				case 180:
				case 270:
					break;
				// A value that is not a multiple of 90, such as 45, is replaced through the
				// Rotation setter. That setter writes Rotate 0, because the getter reads 45, which
				// differs from 0. No canvas exists yet, so only the dictionary changes.
				default:
					this.Rotation = 0;
					break;
				}
			}
		}
		/// <summary>
		/// Builds a group object for each /OCG entry in this page's Resources/Properties and sets
		/// its default state and lock from the ON, OFF and Locked arrays of ocProperties. A null
		/// ocProperties, or one without these arrays, turns every group On and locks none of them.
		/// </summary>
		internal void ToggleDrive(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary ocProperties)
		{
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray = null;
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray2 = null;
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray3 = null;
			if (ocProperties != null)
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary = ocProperties[GARSALIX.Components.PDF4NET.Core.PDFNames.D] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
				if (pdfCosDictionary != null)
				{
					pdfCosArray = (pdfCosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.ON] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray);
					pdfCosArray2 = (pdfCosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.OFF] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray);
					pdfCosArray3 = (pdfCosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Locked] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray);
				}
			}
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary2 = base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Resources] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
			if (pdfCosDictionary2 != null)
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary3 = pdfCosDictionary2[GARSALIX.Components.PDF4NET.Core.PDFNames.Properties] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
				if (pdfCosDictionary3 != null)
				{
					// AddAddin stays true while the loaded groups are added and is reset right
					// after the loop.
					this.optionalContentGroups.AddAddin = true;
					foreach (string text in pdfCosDictionary3.Keys)
					{
						GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer pdfCosDictionaryContainer = pdfCosDictionary3[text] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer;
						if (pdfCosDictionaryContainer != null && pdfCosDictionaryContainer.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Type, "") == "/OCG")
						{
							GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroup pdfOptionalContentGroup = new GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroup(pdfCosDictionaryContainer);
							this.optionalContentGroups.OpenIcon(text, pdfOptionalContentGroup);
							// Groups are matched to array entries by the indirect reference's
							// ObjectNumber against the group's OriginalObjectNumber. Direct
							// dictionaries inside the arrays never match.
							if (pdfCosArray != null)
							{
								for (int i = 0; i < pdfCosArray.Length; i++)
								{
									GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference pdfCosIndirectReference = pdfCosArray[i] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference;
									if (pdfCosIndirectReference != null && pdfCosIndirectReference.ObjectNumber == pdfCosDictionaryContainer.OriginalObjectNumber)
									{
										pdfOptionalContentGroup.DefaultState = GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroupDefaultState.On;
									}
								}
							}
							else
							{
								pdfOptionalContentGroup.DefaultState = GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroupDefaultState.On;
							}
							// The OFF check runs after the ON check, so a group listed in both
							// arrays ends up Off. For example, ON=[5 0 R] and OFF=[5 0 R] leave
							// group 5 Off.
							if (pdfCosArray2 != null)
							{
								for (int j = 0; j < pdfCosArray2.Length; j++)
								{
									GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference pdfCosIndirectReference2 = pdfCosArray2[j] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference;
									if (pdfCosIndirectReference2 != null && pdfCosIndirectReference2.ObjectNumber == pdfCosDictionaryContainer.OriginalObjectNumber)
									{
										pdfOptionalContentGroup.DefaultState = GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroupDefaultState.Off;
									}
								}
							}
							if (pdfCosArray3 != null)
							{
								for (int k = 0; k < pdfCosArray3.Length; k++)
								{
									GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference pdfCosIndirectReference3 = pdfCosArray3[k] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference;
									if (pdfCosIndirectReference3 != null && pdfCosIndirectReference3.ObjectNumber == pdfCosDictionaryContainer.OriginalObjectNumber)
									{
										pdfOptionalContentGroup.Locked = true;
									}
								}
							}
						}
					}
					this.optionalContentGroups.AddAddin = false;
				}
			}
		}
		/// <summary>
		/// Brings Contents into array form, then wraps the existing content in a save/restore pair
		/// of graphics-state operators. The background canvas's objects go in front of that pair
		/// and the foreground canvas's objects go after it. With flags 3 the result is [bg objects,
		/// q-stream, old content, Q-stream, fg objects].
		/// </summary>
		internal void JoinDockingPane(int canvasFlags)
		{
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray = null;
			if (base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] == null)
			{
				pdfCosArray = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray();
				base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] = pdfCosArray;
			}
			else
			{
				pdfCosArray = (base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray);
			}
			// Reached when Contents exists but is not an array. A single stream or indirect
			// reference becomes the only element. Any other value is replaced by an empty array.
			if (pdfCosArray == null)
			{
				pdfCosArray = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray();
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream = base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
				if (pdfCosStream != null)
				{
					pdfCosArray.Add(pdfCosStream);
				}
				else
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference pdfCosIndirectReference = base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference;
					if (pdfCosIndirectReference != null)
					{
						pdfCosArray.Add(pdfCosIndirectReference);
					}
				}
				base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] = pdfCosArray;
			}
			if ((canvasFlags & 2) == 2)
			{
				this.backgroundCanvas = new GARSALIX.Components.PDF4NET.Graphics.PDFPageCanvas(this);
				this.backgroundCanvas.UncheckForm.StrokeColorSpace = null;
				this.backgroundCanvas.UncheckForm.FillColorSpace = null;
				// If both bits are set, the foreground block below runs later, so canvas ends up
				// on the foreground canvas.
				this.canvas = this.backgroundCanvas;
			}
			if ((canvasFlags & 1) == 1)
			{
				this.foregroundCanvas = new GARSALIX.Components.PDF4NET.Graphics.PDFPageCanvas(this);
				this.foregroundCanvas.UncheckForm.StrokeColorSpace = null;
				this.foregroundCanvas.UncheckForm.FillColorSpace = null;
				this.canvas = this.foregroundCanvas;
			}
			// The q stream is tagged with a private Type key so it can be told apart from the
			// page's own streams. q and Q are the PDF operators that save and restore the graphics
			// state, so transforms in the old content do not carry into the foreground canvas.
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream2 = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream();
			pdfCosStream2["/PDF4NET:Type"] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName("/PageEnvelope");
			pdfCosStream2.InternalStream = new GARSALIX.Components.PDF4NET.Core.PDFBlockStream();
			GARSALIX.Components.PDF4NET.NetStandard.AspectType.CloneServer(pdfCosStream2.InternalStream, " q\n");
			pdfCosArray.Insert(0, pdfCosStream2);
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream3 = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream();
			pdfCosStream3.InternalStream = new GARSALIX.Components.PDF4NET.Core.PDFBlockStream();
			GARSALIX.Components.PDF4NET.NetStandard.AspectType.CloneServer(pdfCosStream3.InternalStream, " Q\n");
			pdfCosArray.Add(pdfCosStream3);
			if ((canvasFlags & 2) == 2)
			{
				// These inserts at 0, 1 and 2 run after the q stream is placed at 0, which pushes
				// the q stream to index 3, after the background streams.
				pdfCosArray.Insert(0, this.backgroundCanvas.FindTreeNode);
				pdfCosArray.Insert(1, this.backgroundCanvas.ClearEditor);
				pdfCosArray.Insert(2, this.backgroundCanvas.IncreaseDirectory);
				this.backgroundCanvas.InsertQueue((this.cropBox != null) ? this.cropBox : this.mediaBox);
			}
			if ((canvasFlags & 1) == 1)
			{
				pdfCosArray.Add(this.foregroundCanvas.FindTreeNode);
				pdfCosArray.Add(this.foregroundCanvas.ClearEditor);
				pdfCosArray.Add(this.foregroundCanvas.IncreaseDirectory);
				this.foregroundCanvas.InsertQueue((this.cropBox != null) ? this.cropBox : this.mediaBox);
			}
		}
		/// <summary>
		/// Builds annotation objects from Annots, which may be a direct array or an indirect
		/// reference resolved through the document's reader. The annotation collection must already
		/// exist, and Document must be set whenever a reference has to be resolved. Entries that
		/// are neither dictionaries nor references are skipped.
		/// </summary>
		internal void ExtractIcon()
		{
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray = base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Annots] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (pdfCosArray == null)
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference pdfCosIndirectReference = base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Annots] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference;
				if (pdfCosIndirectReference != null)
				{
					pdfCosArray = (this.document.BuildEmulator.Reader.RegisterWindow(pdfCosIndirectReference, this.document.BuildEmulator.Reader.BuildEmulator, true, "") as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray);
				}
			}
			if (pdfCosArray == null)
			{
				return;
			}
			for (int i = 0; i < pdfCosArray.Length; i++)
			{
				GARSALIX.Components.PDF4NET.Annotations.PDFAnnotation pdfAnnotation = null;
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary = pdfCosArray[i] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
				if (pdfCosDictionary == null)
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference pdfCosIndirectReference2 = pdfCosArray[i] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosIndirectReference;
					if (pdfCosIndirectReference2 != null)
					{
						pdfCosDictionary = (this.document.BuildEmulator.Reader.RegisterWindow(pdfCosIndirectReference2, this.document.BuildEmulator.Reader.BuildEmulator, true, "") as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary);
					}
				}
				if (pdfCosDictionary != null)
				{
					// Each annotation dictionary gets its P entry pointed back at this page's
					// dictionary.
					pdfCosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P] = base.ContentStreamContainer;
					string keyValueAsString = pdfCosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Subtype, "");
					if (keyValueAsString == "")
					{
						// An entry with no Subtype and no /Annot Type is treated as a container.
						// Its direct dictionary Kids are spliced in right after it, and the entry
						// is removed from Annots itself. For example, [A, F, B] with
						// F.Kids=[k1,k2] becomes [A, k1, k2, B]. The i-- makes k1 the next entry
						// handled.
						if (pdfCosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Type, "") != "/Annot")
						{
							GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray2 = pdfCosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Kids] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
							if (pdfCosArray2 != null)
							{
								int num = 0;
								for (int j = 0; j < pdfCosArray2.Length; j++)
								{
									GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary2 = pdfCosArray2[j] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
									if (pdfCosDictionary2 != null)
									{
										pdfCosArray.Insert(i + num + 1, pdfCosDictionary2);
										num++;
									}
								}
							}
							pdfCosArray.RemoveAt(i);
							i--;
							continue;
						}
					}
					// A widget first tries to join a field already in the collection. Otherwise a
					// field is built from the dictionary and its first widget is used. If that
					// field has no widgets, the generic CopyActivator path below handles it.
					// Widgets on a page with no field collection also go to CopyActivator.
					if (keyValueAsString == "/Widget" && this.fields != null)
					{
						pdfAnnotation = this.fields.ConnectQueue(pdfCosDictionary);
						if (pdfAnnotation == null)
						{
							GARSALIX.Components.PDF4NET.Forms.PDFField pdfField = GARSALIX.Components.PDF4NET.NetStandard.MethodSerializer.UncheckForm(pdfCosDictionary, false);
							if (pdfField.Widgets.Count > 0)
							{
								pdfAnnotation = pdfField.Widgets[0];
							}
						}
					}
					if (pdfAnnotation == null)
					{
						pdfAnnotation = GARSALIX.Components.PDF4NET.Annotations.PDFAnnotation.CopyActivator(pdfCosDictionary);
					}
					this.annotations.Add(pdfAnnotation);
					pdfCosDictionary.UpdateTemplate = false;
				}
			}
			// Second pass, after all annotations exist: each popup with a Parent entry is linked
			// to the first annotation whose FindFunction equals that entry by ==. Popups whose
			// parent is not found keep no Parent.
			int k = 0;
			while (k < this.annotations.Count)
			{
				if (this.annotations[k].Type == GARSALIX.Components.PDF4NET.Annotations.PDFAnnotationType.Popup)
				{
					GARSALIX.Components.PDF4NET.Annotations.PDFPopupAnnotation pdfPopupAnnotation = this.annotations[k] as GARSALIX.Components.PDF4NET.Annotations.PDFPopupAnnotation;
					if (pdfPopupAnnotation.FindFunction[GARSALIX.Components.PDF4NET.Core.PDFNames.Parent] != null)
					{
						for (int l = 0; l < this.annotations.Count; l++)
						{
							if (pdfPopupAnnotation.FindFunction[GARSALIX.Components.PDF4NET.Core.PDFNames.Parent] == this.annotations[l].FindFunction)
							{
								pdfPopupAnnotation.Parent = this.annotations[l];
								break;
							}
						}
					}
				}
				k++;
			}
		}
		/// <summary>
		/// Turns each widget annotation into a form field bound to acroForm. The widget is replaced
		/// in place by the new field's first widget, so annotation indexes stay stable. Needs both
		/// collections, which a loaded page has only when created with loadAnnotations and
		/// loadFields.
		/// </summary>
		internal void AllocateBuilder(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary acroForm)
		{
			this.fields.ResolvePartition = true;
			for (int i = 0; i < this.annotations.Count; i++)
			{
				if (this.annotations[i].FindFunction.QuoteContext("/Subtype", "") == "/Widget")
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary = GARSALIX.Components.PDF4NET.NetStandard.MethodSerializer.OpenIcon(this.annotations[i].FindFunction);
					if (pdfCosDictionary != null)
					{
						pdfCosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.AcroForm] = acroForm;
						GARSALIX.Components.PDF4NET.Forms.PDFField pdfField = GARSALIX.Components.PDF4NET.NetStandard.MethodSerializer.UncheckForm(pdfCosDictionary, true);
						this.annotations[i] = pdfField.Widgets[0];
						this.fields.Add(pdfField);
					}
				}
			}
			this.fields.ResolvePartition = false;
		}
		/// <summary>
		/// Returns the page's Contents as an array. A missing Contents entry or a single stream
		/// is replaced by a stored array that holds it.
		/// </summary>
		internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray ContentsArray()
		{
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray = base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (pdfCosArray == null)
			{
				pdfCosArray = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray();
				if (base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] != null)
				{
					pdfCosArray.Add(base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents]);
				}
				base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] = pdfCosArray;
			}
			return pdfCosArray;
		}
		/// <summary>
		/// Draws visible form widgets into one marked content stream and removes all widgets from
		/// the page. A stream already marked with the ProcessService key and value is reused, the
		/// last one found if there are several. Otherwise a new stream is created and appended only
		/// if something was drawn. Needs the field collection, which is cleared afterwards.
		/// </summary>
		internal void UncheckAddin(bool option)
		{
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream = null;
			bool flag = true;
			if (base.ContentStreamContainer != null)
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray = this.ContentsArray();
				for (int i = 0; i < pdfCosArray.Length; i++)
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream2 = pdfCosArray[i] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
					if (pdfCosStream2 != null && pdfCosStream2.GetKeyValueAsString(GARSALIX.Components.PDF4NET.NetStandard.ProcessService.parentSyncObject, "") == GARSALIX.Components.PDF4NET.NetStandard.ProcessService.parentUri.Value)
					{
						pdfCosStream = pdfCosStream2;
						flag = false;
					}
				}
				if (pdfCosStream == null)
				{
					pdfCosStream = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream();
					pdfCosStream[GARSALIX.Components.PDF4NET.NetStandard.ProcessService.parentSyncObject] = GARSALIX.Components.PDF4NET.NetStandard.ProcessService.parentUri;
					pdfCosStream.InternalStream = new GARSALIX.Components.PDF4NET.Core.PDFBlockStream();
				}
				bool flag2 = false;
				int j = 0;
				while (j < this.annotations.Count)
				{
					GARSALIX.Components.PDF4NET.Forms.PDFFieldWidget pdfFieldWidget = this.annotations[j] as GARSALIX.Components.PDF4NET.Forms.PDFFieldWidget;
					if (pdfFieldWidget != null)
					{
						// A visibility of Visible or 0 counts as drawable. Hidden widgets are
						// removed without being drawn. For example, [W1 visible, Link, W2 hidden]
						// leaves [Link], with only W1 drawn.
						if (pdfFieldWidget.Visibility == GARSALIX.Components.PDF4NET.Forms.PDFFieldWidgetVisibility.Visible || pdfFieldWidget.Visibility == 0)
						{
							pdfFieldWidget.ExtractAddin(pdfCosStream.InternalStream, option);
							flag2 = true;
						}
						// Removing shifts the next annotation into slot j, so j advances only past
						// annotations that are kept.
						this.annotations.Remove(pdfFieldWidget);
					}
					else
					{
						j++;
					}
				}
				this.fields.Clear();
				// The new stream is added only when at least one widget was drawn (flag2) and no
				// marked stream was already in Contents (flag).
				if (flag2 & flag)
				{
					pdfCosArray.Add(pdfCosStream);
				}
			}
		}
		/// <summary>
		/// Passes the result of CloneMethod to NodeHelper.OpenIcon with a new mapping dictionary,
		/// so no mapping carries over between calls. Then JoinOptions is called on every annotation
		/// when the collection exists.
		/// </summary>
		internal void DetachResource()
		{
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary = this.CloneMethod();
			if (pdfCosDictionary != null)
			{
				System.Collections.Generic.Dictionary<GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary> mappingDictionary = new System.Collections.Generic.Dictionary<GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary>();
				GARSALIX.Components.PDF4NET.NetStandard.NodeHelper.OpenIcon(pdfCosDictionary, mappingDictionary);
			}
			if (this.annotations != null)
			{
				for (int i = 0; i < this.annotations.Count; i++)
				{
					this.annotations[i].JoinOptions();
				}
			}
		}
		/// <summary>
		/// Works on the current canvas's ClearEditor stream, so a canvas must be set. Canvas is
		/// null after Save or on a page loaded with no canvas flags.
		/// </summary>
		internal override void SortCommand()
		{
			GARSALIX.Components.PDF4NET.NetStandard.SelectionLoader.SplitSymbol(this.canvas.ClearEditor.InternalStream);
		}
		internal override void AddConnection()
		{
			GARSALIX.Components.PDF4NET.NetStandard.SelectionLoader.RemoveCondition(this.canvas.ClearEditor.InternalStream);
			// Passes the effective box, the crop box when set and else the media box, along with
			// the folded rotation.
			GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle pDFStandardRectangle = (this.cropBox != null) ? this.cropBox : this.mediaBox;
			GARSALIX.Components.PDF4NET.NetStandard.SelectionLoader.ChangeMemory(this.canvas.ClearEditor.InternalStream, pDFStandardRectangle.LLX, pDFStandardRectangle.LLY, pDFStandardRectangle.URX, pDFStandardRectangle.URY, this.Rotation);
		}
		internal override GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroup CopyCondition(string name)
		{
			// The name is a resource key under Properties, as used by ToggleDrive when it adds
			// each group.
			return this.OptionalContentGroups[name];
		}
		/// <summary>
		/// Walks the XObject dictionaries recursively and sets each image entry to null.
		/// visitedStreams stops the walk from entering a stream twice, so shared streams or streams
		/// whose resources refer back to one another cannot loop forever. Form streams stay, but
		/// their own resources are walked.
		/// </summary>
		private void RemoveImageXObjects(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary resources, System.Collections.Generic.Dictionary<GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream, bool> visitedStreams)
		{
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary = resources[GARSALIX.Components.PDF4NET.Core.PDFNames.XObject] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
			if (pdfCosDictionary != null)
			{
				foreach (string text in pdfCosDictionary.Keys)
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream = pdfCosDictionary[text] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
					if (pdfCosStream != null && !visitedStreams.ContainsKey(pdfCosStream))
					{
						visitedStreams[pdfCosStream] = true;
						if (pdfCosStream.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Subtype, "") == "/Image")
						{
							pdfCosDictionary[text] = null;
						}
						GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary2 = pdfCosStream[GARSALIX.Components.PDF4NET.Core.PDFNames.Resources] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
						if (pdfCosDictionary2 != null)
						{
							this.RemoveImageXObjects(pdfCosDictionary2, visitedStreams);
						}
					}
				}
			}
		}
		public GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary CosDictionary
		{
			get
			{
				// contentStreamContainer is the page dictionary held by the base class. Changes
				// made to the returned dictionary change the page.
				return this.contentStreamContainer;
			}
		}
		public PDFFixedDocument Document
		{
			get
			{
				return this.document;
			}
			internal set
			{
				this.document = value;
			}
		}
		public GARSALIX.Components.PDF4NET.Annotations.PDFAnnotationCollection Annotations
		{
			get
			{
				return this.annotations;
			}
		}
		public GARSALIX.Components.PDF4NET.Forms.PDFFieldCollection Fields
		{
			get
			{
				return this.fields;
			}
		}
		public GARSALIX.Components.PDF4NET.Graphics.PDFPageCanvas Canvas
		{
			get
			{
				return this.canvas;
			}
			internal set
			{
				// The only assignment that has an effect is null while the background canvas is
				// current. That switches drawing to the foreground canvas and drops the background
				// canvas. Every other value is ignored.
				if (this.canvas == this.backgroundCanvas && value == null)
				{
					this.canvas = this.foregroundCanvas;
					this.backgroundCanvas = null;
				}
			}
		}
		public GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle MediaBox
		{
			get
			{
				return this.mediaBox;
			}
			set
			{
				if (value == null)
				{
					// The media box cannot be removed, because later code reads mediaBox without
					// checking for null.
					throw new System.ArgumentNullException("MediaBox", "MediaBox cannot be null.");
				}
				// The dictionary is rewritten only when a different object is assigned. A box
				// changed in place and assigned again is not rewritten here.
				if (this.mediaBox != value)
				{
					this.mediaBox = value;
					base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.MediaBox] = this.mediaBox.CloneServer;
				}
				// Canvases follow the media box only while no crop box is set, because the crop
				// box otherwise sets the effective box.
				if (this.cropBox == null)
				{
					if (this.backgroundCanvas != null)
					{
						this.backgroundCanvas.InsertQueue(this.mediaBox);
					}
					if (this.foregroundCanvas != null)
					{
						this.foregroundCanvas.InsertQueue(this.mediaBox);
					}
				}
			}
		}
		public GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle CropBox
		{
			get
			{
				return this.cropBox;
			}
			set
			{
				// Null removes the CropBox entry through LoadNetwork, and the media box becomes
				// the effective box again.
				if (value == null)
				{
					base.ContentStreamContainer.LoadNetwork("/CropBox");
					this.cropBox = value;
				}
				else if (this.cropBox != value)
				{
					this.cropBox = value;
					base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.CropBox] = this.cropBox.CloneServer;
				}
				// Canvases are updated on every assignment, even when the same object is assigned
				// again, so they pick up any change made to the box in place.
				if (this.backgroundCanvas != null)
				{
					this.backgroundCanvas.InsertQueue((this.cropBox != null) ? this.cropBox : this.mediaBox);
				}
				if (this.foregroundCanvas != null)
				{
					this.foregroundCanvas.InsertQueue((this.cropBox != null) ? this.cropBox : this.mediaBox);
				}
			}
		}
		public GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle ArtBox
		{
			get
			{
				return this.artBox;
			}
			set
			{
				// Same pattern as CropBox: null removes the entry through LoadNetwork, and a
				// different object is written into the dictionary. This box does not affect
				// canvases.
				if (value == null)
				{
					base.ContentStreamContainer.LoadNetwork("/ArtBox");
					this.artBox = value;
				}
				else if (this.artBox != value)
				{
					this.artBox = value;
					base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.ArtBox] = this.artBox.CloneServer;
				}
			}
		}
		public GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle TrimBox
		{
			get
			{
				return this.trimBox;
			}
			set
			{
				if (value == null)
				{
					base.ContentStreamContainer.LoadNetwork("/TrimBox");
					this.trimBox = value;
				}
				else if (this.trimBox != value)
				{
					this.trimBox = value;
					base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.TrimBox] = this.trimBox.CloneServer;
				}
			}
		}
		public GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle BleedBox
		{
			get
			{
				return this.bleedBox;
			}
			set
			{
				if (value == null)
				{
					base.ContentStreamContainer.LoadNetwork("/BleedBox");
					this.bleedBox = value;
				}
				else if (this.bleedBox != value)
				{
					this.bleedBox = value;
					base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.BleedBox] = this.bleedBox.CloneServer;
				}
			}
		}
		/// <summary>
		/// Measured on the effective box. At 90 or 270 degrees the page is shown on its side, so
		/// the box's height is returned. For example, a 612x792 media box at rotation 90 has a
		/// Width of 792.
		/// </summary>
		public double Width
		{
			get
			{
				int num = System.Math.Abs(this.Rotation);
				GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle pDFStandardRectangle = this.CropBox;
				if (pDFStandardRectangle == null)
				{
					pDFStandardRectangle = this.MediaBox;
				}
				switch (num)
				{
				case 0:
				case 180:
					return pDFStandardRectangle.Width;
				default:
					return pDFStandardRectangle.Height;
				}
			}
			// Sets the page's display width. Values of zero or less throw. It changes the same
			// dimension that the getter reads, on both the crop box and the media box, and always
			// leaves a crop box set. Without a crop box, a copy of the media box becomes the new
			// crop box.
			set
			{
				if (value <= 0.0)
				{
					throw new System.ArgumentOutOfRangeException("Width");
				}
				int num = System.Math.Abs(this.Rotation);
				bool flag = num == 90 || num == 270;
				GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle pDFStandardRectangle = this.CropBox;
				if (pDFStandardRectangle == null)
				{
					pDFStandardRectangle = new GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle(this.mediaBox.LLX, this.mediaBox.LLY, this.mediaBox.URX, this.mediaBox.URY);
				}
				// At 90 or 270 degrees the display width is the box height. Setting Width 500 on a
				// page turned 90 degrees sets both boxes' Height to 500.
				if (flag)
				{
					pDFStandardRectangle.Height = value;
					this.mediaBox.Height = value;
				}
				else
				{
					pDFStandardRectangle.Width = value;
					this.mediaBox.Width = value;
				}
				// When a crop box already existed, the rectangle above is that same object, now
				// changed in place. The CropBox setter then sees no change and only updates the
				// canvases.
				this.CropBox = pDFStandardRectangle;
			}
		}
		/// <summary>
		/// Mirror of Width: returns the box width at 90 or 270 degrees and the box height
		/// otherwise. For example, a 612x792 box at rotation 0 has a Height of 792.
		/// </summary>
		public double Height
		{
			get
			{
				int num = System.Math.Abs(this.Rotation);
				GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle pDFStandardRectangle = this.CropBox;
				if (pDFStandardRectangle == null)
				{
					pDFStandardRectangle = this.MediaBox;
				}
				switch (num)
				{
				case 0:
				case 180:
					return pDFStandardRectangle.Height;
				default:
					return pDFStandardRectangle.Width;
				}
			}
			// Same steps as the Width setter, with the dimensions swapped. Values of zero or less
			// throw, and afterwards a crop box is always set.
			set
			{
				if (value <= 0.0)
				{
					throw new System.ArgumentOutOfRangeException("Height");
				}
				int num = System.Math.Abs(this.Rotation);
				bool flag = num == 90 || num == 270;
				GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle pDFStandardRectangle = this.CropBox;
				if (pDFStandardRectangle == null)
				{
					pDFStandardRectangle = new GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle(this.mediaBox.LLX, this.mediaBox.LLY, this.mediaBox.URX, this.mediaBox.URY);
				}
				if (flag)
				{
					pDFStandardRectangle.Width = value;
					this.mediaBox.Width = value;
				}
				else
				{
					pDFStandardRectangle.Height = value;
					this.mediaBox.Height = value;
				}
				this.CropBox = pDFStandardRectangle;
			}
		}
		public int Rotation
		{
			get
			{
				// A missing Rotate reads as 0. Stored values are folded into 0..359: -90 reads as
				// 270 and 720 reads as 0.
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber pdfCosNumber = GARSALIX.Components.PDF4NET.NetStandard.NodeHelper.ClearEditor(this.contentStreamContainer, GARSALIX.Components.PDF4NET.Core.PDFNames.Rotate) as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber;
				int num = (pdfCosNumber != null) ? ((int)pdfCosNumber.Value) : 0;
				num %= 360;
				if (num < 0)
				{
					num += 360;
				}
				return num;
			}
			set
			{
				// Only 0, 90, 180 and 270 are accepted. Other values, such as -90 or 360, throw
				// even though the getter can read them after folding.
				if (value != 0 && value != 90 && value != 180 && value != 270)
				{
					throw new System.ArgumentOutOfRangeException("Rotation");
				}
				// Rotate is written and the canvases updated only when the folded current value
				// differs, so setting the same rotation again does nothing.
				if (this.Rotation != value)
				{
					base.ContentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Rotate] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value);
					if (this.backgroundCanvas != null)
					{
						this.backgroundCanvas.InsertQueue((this.cropBox != null) ? this.cropBox : this.mediaBox);
					}
					if (this.foregroundCanvas != null)
					{
						this.foregroundCanvas.InsertQueue((this.cropBox != null) ? this.cropBox : this.mediaBox);
					}
				}
			}
		}
		public GARSALIX.Components.PDF4NET.Spatial.PDFViewportCollection Viewports
		{
			get
			{
				return this.viewports;
			}
			set
			{
				// A null value sets VP to null. A non-null value is stored as its CloneServer
				// output.
				this.viewports = value;
				if (this.viewports != null)
				{
					this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.VP] = this.viewports.CloneServer;
					return;
				}
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.VP] = null;
			}
		}
		public GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroupCollection OptionalContentGroups
		{
			get
			{
				return this.optionalContentGroups;
			}
			internal set
			{
				this.optionalContentGroups = value;
			}
		}
		public PDFPageTabOrder TabOrder
		{
			get
			{
				// A missing Tabs entry or an unknown name reads as Row.
				PDFPageTabOrder pdfpageTabOrder = PDFPageTabOrder.Row;
				string keyValueAsString = this.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Tabs, "");
                string text;
                if ((text = keyValueAsString) != null)
				{
					if (!(text == "/R"))
					{
						if (text != "/C")
						{
							if (text == "/S")
							{
								pdfpageTabOrder = PDFPageTabOrder.Structure;
							}
							else if (text == "/A")
							{
								pdfpageTabOrder = PDFPageTabOrder.Annotations;
							}
							else if (text == "/W")
							{
								pdfpageTabOrder = PDFPageTabOrder.Widgets;
							}
						}
						else
						{
							pdfpageTabOrder = PDFPageTabOrder.Column;
						}
					}
					else
					{
						pdfpageTabOrder = PDFPageTabOrder.Row;
					}
				}
				return pdfpageTabOrder;
			}
			set
			{
				string text = null;
				// Values outside the enum range from 0 to Widgets write null. Others are written
				// as "/" plus the first letter of the enum name: Structure gives /S and Column
				// gives /C, the same names the getter maps back.
				if (value >= 0 && value <= PDFPageTabOrder.Widgets)
				{
					text = "/" + value.ToString().Substring(0, 1);
				}
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Tabs] = ((text != null) ? new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName(text) : null);
			}
		}
		/// <summary>
		/// Joins all Contents streams into one stream. Each stream's decoded data is written in
		/// order with a space byte (32) after it, so tokens from neighbouring streams do not run
		/// together. The result goes through Filter.ConnectQueue, is labelled FlateDecode and
		/// replaces Contents. Runs only when Contents is an array, and every entry must be a direct
		/// stream.
		/// </summary>
		internal void PrintProject()
		{
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray = this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (pdfCosArray != null)
			{
				GARSALIX.Components.PDF4NET.Core.PDFBlockStream pdfBlockStream = new GARSALIX.Components.PDF4NET.Core.PDFBlockStream();
				for (int i = 0; i < pdfCosArray.Length; i++)
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream = pdfCosArray[i] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
					pdfCosStream.DecodedStream.WriteTo(pdfBlockStream);
					pdfBlockStream.WriteByte(32);
				}
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream2 = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream();
				pdfCosStream2.InternalStream = GARSALIX.Components.PDF4NET.Core.Filters.Filter.ConnectQueue(pdfBlockStream);
				pdfCosStream2[GARSALIX.Components.PDF4NET.Core.PDFNames.Filter] = GARSALIX.Components.PDF4NET.Core.PDFNames.FlateDecode;
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] = pdfCosStream2;
			}
		}
		/// <summary>
		/// Has no effect on a page without a background canvas, such as a new page. On such a page,
		/// drawing stays on the foreground canvas.
		/// </summary>
		public void SetCanvasPosition(GARSALIX.Components.PDF4NET.Graphics.PDFPageCanvasPosition canvasPosition)
		{
			if (this.backgroundCanvas != null)
			{
				this.canvas = ((canvasPosition == GARSALIX.Components.PDF4NET.Graphics.PDFPageCanvasPosition.OverExistingPageContent) ? this.foregroundCanvas : this.backgroundCanvas);
			}
		}
		/// <summary>
		/// Writes this page and every object it depends on, other than pages, to the open save,
		/// then cuts the page down to Parent, Resources and Type to free memory. After this,
		/// Annotations, Fields and Canvas return null. Document.BeginSave must have set CloneMethod
		/// first.
		/// </summary>
		public void Save()
		{
			if (this.document == null)
			{
				throw new System.InvalidOperationException("The page must be included in a document before it can be saved.");
			}
			if (this.document.CloneMethod == null)
			{
				throw new System.InvalidOperationException("Save procedure must be initiated using PDFDocument.BeginSave before saving the page.");
			}
			if (this.document.CloneMethod.UncheckForm != null)
			{
				this.document.CloneMethod.UncheckForm.UncheckForm(this.document, false);
			}
			System.Collections.Generic.Dictionary<GARSALIX.Components.PDF4NET.NetStandard.RegistryFactory, bool> dictionary = this.document.BuildEmulator.RootDictionary.GetDependentObjectsExcludingPages(this.contentStreamContainer);
			// Numbering starts at HideActivator. Each AssignObjectNumber call returns the next
			// free number, and ChangeMemory receives one less than the final value.
			long num = this.document.CloneMethod.HideActivator;
			foreach (System.Collections.Generic.KeyValuePair<GARSALIX.Components.PDF4NET.NetStandard.RegistryFactory, bool> current in dictionary)
			{
				num = current.Key.AssignObjectNumber(this.document.CloneMethod, num);
			}
			this.document.CloneMethod.ChangeMemory(num - 1L);
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer pdfCosDictionaryContainer = null;
			foreach (System.Collections.Generic.KeyValuePair<GARSALIX.Components.PDF4NET.NetStandard.RegistryFactory, bool> current2 in dictionary)
			{
				pdfCosDictionaryContainer = (current2.Key as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer);
				// Dictionary containers that have the ProcessService currentHandler key are
				// numbered but not written here.
				if (pdfCosDictionaryContainer == null || pdfCosDictionaryContainer[GARSALIX.Components.PDF4NET.NetStandard.ProcessService.currentHandler] == null)
				{
					current2.Key.Write(this.document.CloneMethod, current2.Key.Number);
				}
			}
			// Stores the next free number back, so the next page or image save continues the
			// numbering from there.
			this.document.CloneMethod.HideActivator = num;
			this.annotations = null;
			this.fields = null;
			this.backgroundCanvas = null;
			this.foregroundCanvas = null;
			this.canvas = null;
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary = this.contentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Resources] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
			// Parent and Resources are read before EnablePciture and written back after it, and
			// Type is set to Page again.
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject value = this.contentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Parent];
			this.contentStreamContainer.EnablePciture();
			this.contentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Parent] = value;
			this.contentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Resources] = pdfCosDictionary;
			this.contentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = GARSALIX.Components.PDF4NET.Core.PDFNames.Page;
			// Images were written above as dependents, so their entries are removed from the kept
			// resources. Form XObjects stay.
			if (pdfCosDictionary != null)
			{
				System.Collections.Generic.Dictionary<GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream, bool> dictionary2 = new System.Collections.Generic.Dictionary<GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream, bool>();
				this.RemoveImageXObjects(pdfCosDictionary, dictionary2);
				dictionary2.Clear();
			}
		}
		/// <summary>
		/// Writes every object that a Resources/XObject stream depends on, forms as well as images,
		/// to the open save ahead of the page. The written streams then drop their InternalStream
		/// data. Needs the same BeginSave setup as Save.
		/// </summary>
		public void SaveImages()
		{
			if (this.document == null)
			{
				throw new System.InvalidOperationException("The page must be included in a document before images can be saved.");
			}
			if (this.document.CloneMethod == null)
			{
				throw new System.InvalidOperationException("Save procedure must be initiated using PDFDocument.BeginSave before saving the images.");
			}
			System.Collections.Generic.List<GARSALIX.Components.PDF4NET.NetStandard.RegistryFactory> list = new System.Collections.Generic.List<GARSALIX.Components.PDF4NET.NetStandard.RegistryFactory>();
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary = this.contentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Resources] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
			if (pdfCosDictionary != null)
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pdfCosDictionary2 = pdfCosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.XObject] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
				if (pdfCosDictionary2 != null)
				{
					foreach (string text in pdfCosDictionary2.Keys)
					{
						GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream = pdfCosDictionary2[text] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
						if (pdfCosStream != null)
						{
							foreach (System.Collections.Generic.KeyValuePair<GARSALIX.Components.PDF4NET.NetStandard.RegistryFactory, bool> current in this.document.BuildEmulator.RootDictionary.GetDependentObjectsExcludingPages(pdfCosStream))
							{
								list.Add(current.Key);
							}
						}
					}
				}
			}
			// Numbering works as in Save: it starts at HideActivator, ChangeMemory gets one less
			// than the final value, and the final value is stored back.
			long num = this.document.CloneMethod.HideActivator;
			for (int i = 0; i < list.Count; i++)
			{
				num = list[i].AssignObjectNumber(this.document.CloneMethod, num);
			}
			this.document.CloneMethod.ChangeMemory(num - 1L);
			for (int j = 0; j < list.Count; j++)
			{
				list[j].Write(this.document.CloneMethod, list[j].Number);
			}
			this.document.CloneMethod.HideActivator = num;
			for (int k = 0; k < list.Count; k++)
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream2 = list[k] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
				if (pdfCosStream2 != null)
				{
					pdfCosStream2.InternalStream = null;
				}
			}
		}
		/// <summary>
		/// Writes the filtered direct streams in Contents to the open save early and drops their
		/// data. Streams without a Filter entry, and entries that are not direct streams, are left
		/// for the page save. Nothing happens, HideActivator included, when Contents is not an
		/// array.
		/// </summary>
		public void SaveCanvas()
		{
			if (this.document == null)
			{
				throw new System.InvalidOperationException("The page must be included in a document before images can be saved.");
			}
			if (this.document.CloneMethod == null)
			{
				throw new System.InvalidOperationException("Save procedure must be initiated using PDFDocument.BeginSave before saving the images.");
			}
			long num = this.document.CloneMethod.HideActivator;
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pdfCosArray = this.contentStreamContainer[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (pdfCosArray == null)
			{
				return;
			}
			for (int i = 0; i < pdfCosArray.Length; i++)
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream = pdfCosArray[i] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
				if (pdfCosStream != null && pdfCosStream[GARSALIX.Components.PDF4NET.Core.PDFNames.Filter] != null)
				{
					// BuildEmulator returns the next free number, which is handed to the next
					// stream, as AssignObjectNumber does in Save.
					num = pdfCosStream.BuildEmulator(this.document.CloneMethod, num);
				}
			}
			this.document.CloneMethod.ChangeMemory(num - 1L);
			for (int j = 0; j < pdfCosArray.Length; j++)
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream pdfCosStream = pdfCosArray[j] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
				if (pdfCosStream != null && pdfCosStream[GARSALIX.Components.PDF4NET.Core.PDFNames.Filter] != null)
				{
					pdfCosStream.InsertTreeNode(this.document.CloneMethod, pdfCosStream.DisableCondition);
					pdfCosStream.InternalStream = null;
				}
			}
			this.document.CloneMethod.HideActivator = num;
		}
		/// <summary>
		/// Conversion depends on this page, passed to NodeHelper, so page settings in effect at
		/// call time apply.
		/// </summary>
		public GARSALIX.Components.PDF4NET.Graphics.PDFPoint ConvertDisplayPointToStandardPoint(GARSALIX.Components.PDF4NET.Graphics.PDFPoint point)
		{
			return GARSALIX.Components.PDF4NET.NetStandard.NodeHelper.CloneServer(point, this);
		}
		public GARSALIX.Components.PDF4NET.Graphics.PDFPoint ConvertStandardPointToDisplayPoint(GARSALIX.Components.PDF4NET.Graphics.PDFPoint point)
		{
			return GARSALIX.Components.PDF4NET.NetStandard.NodeHelper.GenerateContext(point, this);
		}
		public GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle ConvertDisplayRectangleToStandardRectangle(GARSALIX.Components.PDF4NET.Graphics.PDFDisplayRectangle visualRectangle)
		{
			// Converts two opposite corners and then takes the min and max of each axis. The
			// result has its lower-left and upper-right corners in order even when the conversion
			// flips an axis. For example, Left 10, Top 20, Width 100, Height 50 converts (10,20)
			// and (110,70).
			GARSALIX.Components.PDF4NET.Graphics.PDFPoint pDFPoint = this.ConvertDisplayPointToStandardPoint(new GARSALIX.Components.PDF4NET.Graphics.PDFPoint(visualRectangle.Left, visualRectangle.Top));
			GARSALIX.Components.PDF4NET.Graphics.PDFPoint pDFPoint2 = this.ConvertDisplayPointToStandardPoint(new GARSALIX.Components.PDF4NET.Graphics.PDFPoint(visualRectangle.Left + visualRectangle.Width, visualRectangle.Top + visualRectangle.Height));
			return new GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle(System.Math.Min(pDFPoint.X, pDFPoint2.X), System.Math.Min(pDFPoint.Y, pDFPoint2.Y), System.Math.Max(pDFPoint.X, pDFPoint2.X), System.Math.Max(pDFPoint.Y, pDFPoint2.Y));
		}
		public GARSALIX.Components.PDF4NET.Graphics.PDFDisplayRectangle ConvertStandardRectangleToDisplayRectangle(GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle standardRectangle)
		{
			GARSALIX.Components.PDF4NET.Graphics.PDFPoint pDFPoint = this.ConvertStandardPointToDisplayPoint(standardRectangle.LL);
			GARSALIX.Components.PDF4NET.Graphics.PDFPoint pDFPoint2 = this.ConvertStandardPointToDisplayPoint(standardRectangle.UR);
			// Left and Top are the smaller converted coordinates, and Width and Height are
			// absolute differences, so the size is never negative whichever way the axes run.
			return new GARSALIX.Components.PDF4NET.Graphics.PDFDisplayRectangle(System.Math.Min(pDFPoint.X, pDFPoint2.X), System.Math.Min(pDFPoint.Y, pDFPoint2.Y), System.Math.Abs(pDFPoint2.X - pDFPoint.X), System.Math.Abs(pDFPoint2.Y - pDFPoint.Y));
		}
	}
}
