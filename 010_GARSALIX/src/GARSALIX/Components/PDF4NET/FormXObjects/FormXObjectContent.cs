/*
 * Builds a PDF form XObject from an optional imported page plus whatever was drawn on its canvas,
 * and emits it as two objects: the form stream and a separate resources dictionary that /Resources
 * points to. Two save paths exist. WriteObject with WriteXRef numbers objects through a running
 * ref counter and writes xref entries directly. AssignObjectID, AssignObjectToFirstPage and
 * SaveObject instead work per save session, with IDs assigned beforehand and object lengths
 * registered on the document. In both paths the group, optional content and imported resources are
 * handled before the form itself, and imported page content is wrapped in q/Q with a transform
 * derived from the page's Rotate value, its MediaBox and the mirroring flags, with the canvas
 * content following it.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Groups;
using GARSALIX.Components.PDF4NET.ResourceObjects;

namespace GARSALIX.Components.PDF4NET.FormXObjects
{
    internal class FormXObjectContent
        : PDFObject
    {
        /// <summary>
        /// Values of assignMode that AssignObjectID compares against: 0 numbers the object
        /// unconditionally, 1 only when it is a first-page object in the session, 2 only when it is
        /// not.
        /// </summary>
        private const int InternalAssignMode = 0;
        private const int FirstPageAssignMode = 1;
        private const int PagedAssignMode = 2;

        /// <summary>
        /// Set to a unique "XObject_" name at construction; the /Name entry actually written is
        /// built from the object number, so changing this field does not alter the emitted
        /// dictionary.
        /// </summary>
        private string name;
        private int index;
        /// <summary>
        /// PDF array text copied verbatim into /Matrix at save time, so it must be a complete
        /// six-number array such as the identity default.
        /// </summary>
        private string matrix;
        /// <summary>
        /// Explicit /BBox array text; an empty string makes both save paths compute the box from
        /// the imported MediaBox origin and the form's width and height.
        /// </summary>
        private string bbox;
        private Graphics.Shapes.PDFFormXObject formXObject;
        private ContentGroup group;
        private OptionalContentGroup optionalContent;
        private PDFDocument document;
        /// <summary>
        /// Page content imported from another document; when set it supplies the MediaBox, the
        /// size, the Rotate value, the content operations and the extra resource entries used at
        /// save time.
        /// </summary>
        internal PDFImportedContent importedContent;
        /// <summary>
        /// Flag value tested bitwise: the X and Y bits can be combined, while NoMirroring is
        /// matched by equality in the rotated cases.
        /// </summary>
        private ContentMirroring mirroring;
        private PDFSeparationInfo separationInfo;
        internal LinkedPDFObject linkedObject;
        /// <summary>
        /// Object number of the separate resources dictionary, taken from the counter right after
        /// this object's own number in AssignObjectID or WriteObject.
        /// </summary>
        private int resourcesObjectID;
        /// <summary>
        /// Stream position where WriteObject began the resources object; WriteXRef turns it into
        /// that object's xref entry, so WriteObject must run before WriteXRef on the same stream.
        /// </summary>
        private int resourcesOffset;
        /// <summary>
        /// Drawing surface owned by this form; its content and its font, image, form, pattern,
        /// graphics-state and color-space lists feed the stream and the resources dictionary.
        /// </summary>
        private PDFBasicCanvas canvas;

        public FormXObjectContent(GARSALIX.Components.PDF4NET.Graphics.Shapes.PDFFormXObject formXObject)
            : base()
        {
            objectID = -1;
            this.formXObject = formXObject;
            // The canvas is given this object as owner, so drawing done through Canvas ends up in
            // this form's content and resource lists.
            this.canvas = new GARSALIX.Components.PDF4NET.PDFBasicCanvas(this);
            this.mirroring = ContentMirroring.NoMirroring;
            // PDFObject.GetUniqueID supplies the suffix that keeps names distinct between
            // instances.
            this.name = "XObject_" + PDFObject.GetUniqueID();
            this.matrix = "[1 0 0 1 0 0]";
            // An empty bbox is the signal to compute the box at save time.
            this.bbox = "";
        }
        
        #region Properties
        internal string Name
        {
            get { return name; }
            set { name = value; }
        }

        internal int Index
        {
            get { return index; }
            set { index = value; }
        }

        internal string Matrix
        {
            get { return matrix; }
            set { matrix = value; }
        }

        internal string BBox
        {
            get { return bbox; }
            set { bbox = value; }
        }

        internal Graphics.Shapes.PDFFormXObject FormXObject
        {
            get { return formXObject; }
        }

        internal ContentGroup Group
        {
            get { return group; }
            set { group = value; }
        }

        internal OptionalContentGroup OptionalContent
        {
            get { return optionalContent; }
            set { optionalContent = value; }
        }

        internal PDFDocument OwnerDocument
        {
            get { return document; }
            set { document = value; }
        }

        internal PDFImportedContent ImportedContent
        {
            get { return importedContent; }
            set { importedContent = value; }
        }
        
        internal ContentMirroring Mirroring
        {
            get { return mirroring; }
            set { mirroring = value; }
        }

        internal PDFSeparationInfo SeparationInfo
        {
            get { return separationInfo; }
            set { separationInfo = value; }
        }

        internal LinkedPDFObject LinkedObject
        {
            get { return linkedObject; }
            set { linkedObject = value; }
        }

        internal GARSALIX.Components.PDF4NET.PDFBasicCanvas Canvas
        {
            get { return canvas; }
        }
        #endregion

        internal override void WriteObject(Stream stream, ref int objectNumber)
        {
            // Writing twice to the same stream is skipped; a different stream resets the guard, so
            // the same form can be written into more than one output.
            if (isObjectSaved && lastSaveObjectStream == stream)
                return;
            isObjectSaved = true;
            lastSaveObjectStream = stream;
            
            // Group and optional content are written first so their ObjectNumber values exist when
            // the header below emits /Group and /OC references.
            if (group != null)
                group.SavePDFObject(document, stream, ref objectNumber);
            if (optionalContent != null)
                optionalContent.SavePDFObject(document, stream, ref objectNumber);
            int contentNumber = 0;
            byte[] streamData = null;
            float bboxX = 0;
            float bboxY = 0;
            float bboxWidth = 0;
            float bboxHeight = 0;

            if (canvas.ImportedResources != null)
            {
                // The document link is set only for the duration of this write and reset to null
                // afterwards.
                canvas.ImportedResources.Document = document;
                canvas.ImportedResources.WriteObject(stream, ref objectNumber);
                canvas.ImportedResources.Document = null;
            }
            MemoryStream content = new MemoryStream();
            if (importedContent != null)
            {
                // The computed bbox starts at the imported MediaBox's lower-left corner, so
                // content keeps its original coordinates.
                bboxX = importedContent.MediaBox.LLX;
                bboxY = importedContent.MediaBox.LLY;
                // The form's size is overwritten by the imported page size on every save, which
                // also drives the computed bbox further down.
                formXObject.Width = importedContent.Width;
                formXObject.Height = importedContent.Height;
                importedContent.Document = document;
                // The imported content object goes into the file before the form, in the same
                // order WriteXRef later lists it.
                importedContent.WriteObject(stream, ref objectNumber);
                // Try to handle rotation
                writeStringToStream(content, "q\n");
                // The q written just above and the Q after the imported operations confine these
                // transforms, so canvas content appended later is not affected. With Rotate 0 and
                // no flags nothing is emitted. With both flags and MediaBox 0 0 612 792 it writes
                // a translate by (612, 792) then a flip on both axes, so (x, y) ends at (612 - x,
                // 792 - y).
                if (importedContent.Rotate == 0)
                {
                    if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring
                        && (mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n", Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX), Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                        writeStringToStream(content, "-1 0 0 -1 0 0 cm\n");
                    }
                    else if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring)
                    {
                        // X mirroring alone: translate up by |URY + LLY| then flip y; with
                        // MediaBox 0 0 612 792 a point (x, y) ends at (x, 792 - y).
                        writeStringToStream(content, string.Format("1 0 0 1 0 {0:0.####} cm\n", Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                        writeStringToStream(content, "1 0 0 -1 0 0 cm\n");
                    }
                    else if ((mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        // Y mirroring alone: translate right by |URX + LLX| then flip x; with
                        // MediaBox 0 0 612 792 a point (x, y) ends at (612 - x, y).
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} 0 cm\n", Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX)));
                        writeStringToStream(content, "-1 0 0 1 0 0 cm\n");
                    }
                }
                // For -90 and 270 the angle is negated before sin and cos, giving a quarter-turn
                // matrix of 0 1 -1 0. With no mirroring the translate follows by -(URY + LLY);
                // with MediaBox 0 0 612 792 a point (x, y) ends at (792 - y, x), back inside
                // positive coordinates.
                if (importedContent.Rotate == -90 || importedContent.Rotate == 270)
                {
                    double sin = Math.Sin(-importedContent.Rotate * Math.PI / 180);
                    double cos = Math.Cos(-importedContent.Rotate * Math.PI / 180);
                    writeStringToStream(content, string.Format("{0:0.####} {1:0.####} {2:0.####} {3:0.####} 0 0 cm\n", cos, sin, -sin, cos));
                    // This translation only applies without mirroring; the mirrored branches below
                    // supply their own translations instead.
                    if (mirroring == ContentMirroring.NoMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n",
                        0, -Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                    }
                    // Little strange but the two mirroring come from last transformation in case of not mirroring operation.
                    if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring
                        && (mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, "-1 0 0 -1 0 0 cm\n");
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} 0 cm\n", -Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX)));
                    }
                    else if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n", Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX), -Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                        writeStringToStream(content, "-1 0 0 1 0 0 cm\n");
                    }
                    else if ((mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, "1 0 0 -1 0 0 cm\n");
                    }
                }
                // For 90 and -270, sin(-90°) = -1 gives the matrix 0 -1 1 0. The no-mirroring
                // translate of -(URX + LLX) then brings content back; with MediaBox 0 0 612 792 a
                // point (x, y) ends at (y, 612 - x).
                if (importedContent.Rotate == 90 || importedContent.Rotate == -270)
                {
                    double sin = Math.Sin(-importedContent.Rotate * Math.PI / 180);
                    double cos = Math.Cos(-importedContent.Rotate * Math.PI / 180);
                    writeStringToStream(content, string.Format("{0:0.####} {1:0.####} {2:0.####} {3:0.####} 0 0 cm\n", cos, sin, -sin, cos));
                    if (mirroring == ContentMirroring.NoMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n", -(importedContent.MediaBox.URX + importedContent.MediaBox.LLX), 0));
                    }
                    // Little strange but the two mirroring come from last transformation in case of not mirroring operation.
                    if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring
                        && (mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, "-1 0 0 -1 0 0 cm\n");
                        writeStringToStream(content, string.Format("1 0 0 1 0 {0:0.####} cm\n", -Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                    }
                    else if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring)
                    {
                        writeStringToStream(content, "-1 0 0 1 0 0 cm\n");
                    }
                    else if ((mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n", -Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX), Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                        writeStringToStream(content, "1 0 0 -1 0 0 cm\n");
                    }
                }
                // For 180 and -180 the angle is not negated, which makes no difference here: cos
                // is -1 and sin is zero either way. Without mirroring the translate by -(URX +
                // LLX, URY + LLY) maps (x, y) to (612 - x, 792 - y) for MediaBox 0 0 612 792. Any
                // Rotate value outside the listed ones, such as 360, gets no transform at all.
                if (importedContent.Rotate == 180 || importedContent.Rotate == -180)
                {
                    double sin = Math.Sin(importedContent.Rotate * Math.PI / 180);
                    double cos = Math.Cos(importedContent.Rotate * Math.PI / 180);
                    writeStringToStream(content, string.Format("{0:0.####} {1:0.####} {2:0.####} {3:0.####} 0 0 cm\n", cos, sin, -sin, cos));
                    if (mirroring == ContentMirroring.NoMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n", -(importedContent.MediaBox.URX + importedContent.MediaBox.LLX), -(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                    }
                    // Little strange but the two mirroring come from last transformation in case of not mirroring operation.
                    if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring && (mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, "-1 0 0 -1 0 0 cm\n");
                    }
                    else if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} 0 cm\n", -Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX)));
                        writeStringToStream(content, string.Format("1 0 0 -1 0 0 cm\n"));
                    }
                    else if ((mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 0 {0:0.####} cm\n", -Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                        writeStringToStream(content, string.Format("-1 0 0 1 0 0 cm\n"));
                    }
                }

                // Each parsed operation is re-encoded to bytes and written on its own line, so the
                // imported page's drawing replays inside the transform set up above.
                if (importedContent.ContentOperations != null)
                {
                    for (int i = 0; i < importedContent.ContentOperations.Count; i++)
                    {
                        ContentOperation operation = (ContentOperation)importedContent.ContentOperations[i];
                        byte[] operationData = StreamEncoder.EncodeOperation(operation.Operands, operation.Operator);
                        content.Write(operationData, 0, operationData.Length);
                        writeStringToStream(content, "\n");
                    }
                }
                writeStringToStream(content, "Q\n");
            }
            // Canvas drawing is appended after the Q, in the form's own untransformed space;
            // without imported content it is the whole stream.
            canvas.WriteContent(content, ref contentNumber);
            // The /Filter entry and the choice of encoder follow the same UseCompression flag, so
            // the header always matches how the bytes were produced.
            string filter = document.UseCompression ? "/Filter /FlateDecode\n" : "";
            if (document.UseCompression)
                streamData = StreamEncoder.CompressAndEncrypt(content.ToArray(), document.SecurityManager, objectNumber);
            else
                streamData = StreamEncoder.Encrypt(document.SecurityManager, objectNumber, 0, content.ToArray());

            // Width and height come from the form object, which the imported branch above may
            // already have replaced with the page size.
            bboxWidth = formXObject.Width;
            bboxHeight = formXObject.Height;
            // Metafile forms get two extra units in each direction, so a 50 by 30 metafile without
            // imported content yields [0 0 52 32].
            if (formXObject is Graphics.Shapes.PDFMetafile)
            {
                bboxWidth = bboxWidth + 2;
                bboxHeight = bboxHeight + 2;
            }

            // An explicit bbox is used as is; otherwise the box runs from the origin to origin
            // plus size. For example, MediaBox LLX 10 and LLY 20 with size 100 by 200 give [10 20
            // 110 220].
            string bboxString = bbox;
            if (bboxString == "")
                bboxString = string.Format("[{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####}]", bboxX, bboxY, bboxX + bboxWidth, bboxY + bboxHeight);

            // After base.WriteObject, the counter value is taken as the resources dictionary's
            // number and then incremented below, so later objects do not reuse it.
            base.WriteObject(stream, ref objectNumber);
            StringBuilder header = new StringBuilder(64);
            resourcesObjectID = objectNumber;
            // /Name is built from the object number rather than the Name property, and /Resources
            // points at the dictionary object written after this stream.
            header.AppendFormat("{0} 0 obj\n<</Type /XObject\n/Subtype /Form\n/Name /XObject{0}\n/BBox {1}\n/Length {2}\n/FormType 1\n/Matrix {3}\n{4}/Resources {5} 0 R\n",
                this.ObjectNumber, bboxString, streamData.Length, matrix, filter, resourcesObjectID);
            objectNumber = objectNumber + 1;
            if (group != null)
                header.AppendFormat("/Group {0} 0 R\n", group.ObjectNumber);
            if (optionalContent != null)
                header.AppendFormat("/OC {0} 0 R\n", optionalContent.ObjectNumber);

            header.Append(">>\nstream\n");
            // The header, raw stream bytes and trailer are written straight to the output, with
            // /Length equal to the encoded byte count.
            writeStringToStream(stream, header.ToString());
            stream.Write(streamData, 0, streamData.Length); 
            writeStringToStream(stream, "\nendstream\nendobj\n");

            StringBuilder resources = new StringBuilder(128);
            string resourceXObject = "";
            string resourceFont = "";
            string resourceColorSpace = "";
            string resourcePattern = "";
            string resourceGState = "";
            string resourceShading = "";
            string resourceProperties = "";

            // The imported page's own resource entries are merged with the canvas's. XObject,
            // Font, Pattern and ExtGState entries go through the Build methods, while ColorSpace,
            // Shading and Properties are wrapped here only when non-empty.
            if (importedContent != null)
            {
                resourceXObject = importedContent.GetResourceEntries("/XObject");
                resourceFont = importedContent.GetResourceEntries("/Font");
                resourcePattern = importedContent.GetResourceEntries("/Pattern");
                resourceGState = importedContent.GetResourceEntries("/ExtGState");
                resourceColorSpace = importedContent.GetResourceEntries("/ColorSpace");
                if (resourceColorSpace != "")
                    resourceColorSpace = "/ColorSpace <<\n" + resourceColorSpace + ">>\n";
                resourceShading = importedContent.GetResourceEntries("/Shading");
                if (resourceShading != "")
                    resourceShading = "/Shading <<\n" + resourceShading + ">>\n";
                resourceProperties = importedContent.GetResourceEntries("/Properties");
                if (resourceProperties != "")
                    resourceProperties = "/Properties <<\n" + resourceProperties + ">>\n";
            }

            // Each Build call returns an empty string when neither the canvas nor the imported
            // content has entries of that kind, so the key is omitted entirely.
            string resourceXObjectString = BuildXObjectResources(resourceXObject);
            string resourceFontString = BuildFontResources(resourceFont);
            string resourcePatternString = BuildPatternResources(resourcePattern);
            string resourceGStateString = BuildExtGStateResources(resourceGState);

            // The resources object carries a fixed ProcSet followed by whichever sub-dictionaries
            // are non-empty, numbered with resourcesObjectID.
            resources.AppendFormat("{0} 0 obj\n<<\n/ProcSet [/PDF /Text /ImageC /ImageB /ImageI]\n{1}{2}{3}{4}{5}{6}{7}>>\nendobj\n", 
                resourcesObjectID, resourceXObjectString, resourceFontString, resourcePatternString, resourceGStateString,
                resourceShading, resourceProperties, resourceColorSpace);
            // The position is recorded before writing, so WriteXRef can point at the first byte of
            // this object.
            resourcesOffset = (int)stream.Position;
            writeStringToStream(stream, resources.ToString());
        }

        #region Resource preparing methods
        /// <summary>
        /// The /XObject key is emitted when the canvas has images or forms, when imported entries
        /// exist, or when the imported resources hold an XObjects collection. With no images, no
        /// forms, empty entries and no imported resources, the result is "" and the key is left
        /// out.
        /// </summary>
        protected string BuildXObjectResources(string entries)
        {
            StringBuilder result = new StringBuilder("");
            if (canvas.ImageResourceCount > 0 || canvas.FormResourceCount > 0 || entries != ""
                || (canvas.ImportedResources != null && canvas.ImportedResources.XObjects != null))
            {
                result.Append("/XObject << ");
                result.Append(canvas.GetImageResources());
                result.Append(canvas.GetFormResources());
                result.Append(entries);
                result.Append(">>\n");
            }
            return result.ToString();
        }

        /// <summary>
        /// Same rule as the XObject case, driven by the canvas font table and the imported Fonts
        /// collection.
        /// </summary>
        protected string BuildFontResources(string entries)
        {
            StringBuilder result = new StringBuilder("");
            if (canvas.Fonts.Count > 0 || entries != ""
                || (canvas.ImportedResources != null && canvas.ImportedResources.Fonts != null))
            {
                result.Append("/Font << ");
                result.Append(canvas.GetFontResources());
                result.Append(entries);
                result.Append(">>\n");
            }
            return result.ToString();
        }

        /// <summary>
        /// Same rule, driven by the canvas pattern list and the imported Patterns collection.
        /// </summary>
        protected string BuildPatternResources(string entries)
        {
            StringBuilder result = new StringBuilder("");
            if (canvas.Patterns.Count > 0 || entries != ""
                || (canvas.ImportedResources != null && canvas.ImportedResources.Patterns != null))
            {
                result.Append("/Pattern << ");
                result.Append(canvas.GetPatternResources());
                result.Append(entries);
                result.Append(">>\n");
            }
            return result.ToString();
        }

        /// <summary>
        /// Same rule, driven by the canvas graphics-state list and the imported ExtGStates
        /// collection.
        /// </summary>
        protected string BuildExtGStateResources(string entries)
        {
            StringBuilder result = new StringBuilder("");
            if (canvas.ExtGStates.Count > 0 || entries != ""
                || (canvas.ImportedResources != null && canvas.ImportedResources.ExtGStates != null))
            {
                result.Append("/ExtGState << ");
                result.Append(canvas.GetExtGStateResources());
                result.Append(entries);
                result.Append(">>\n");
            }
            return result.ToString();
        }
        #endregion

        /// <summary>
        /// Emits xref entries in the same order WriteObject wrote the objects: group, optional
        /// content, imported resources, imported content, this form, then the resources dictionary.
        /// Keeping both orders in step keeps entries aligned with the numbers handed out in
        /// WriteObject.
        /// </summary>
        internal override void WriteXRef(Stream stream)
        {
            // As in WriteObject, repeated calls for the same stream write nothing the second time.
            if (isXrefSaved && lastSaveXrefStream == stream)
                return;
            isXrefSaved = true;
            lastSaveXrefStream = stream;

            if (group != null)
                group.SaveXRef(stream);
            if (optionalContent != null)
                optionalContent.SaveXRef(stream);
            if (canvas.ImportedResources != null)
            {
                canvas.ImportedResources.Document = document;
                canvas.ImportedResources.WriteXRef(stream);
                canvas.ImportedResources.Document = null;
            }
            if (importedContent != null)
                importedContent.WriteXRef(stream);
            base.WriteXRef(stream);
            StringBuilder entry = new StringBuilder(20);
            // The offset is padded to ten digits, so an offset of 1234 becomes "0000001234 00000 n
            // \n", a 20-byte entry.
            entry.AppendFormat("{0:0000000000} 00000 n \n", resourcesOffset);
            writeStringToStream(stream, entry.ToString());
        }

        /// <summary>
        /// Propagates the first-page marker to this object and to everything it references, so all
        /// of them fall into the same group when AssignObjectID runs with the first-page mode.
        /// </summary>
        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            base.AssignObjectToFirstPage(firstPageID);
            if (optionalContent != null)
                optionalContent.AssignObjectToFirstPage(firstPageID);
            if (group != null)
                group.AssignObjectToFirstPage(firstPageID);
            if (separationInfo != null)
                separationInfo.AssignObjectToFirstPage(firstPageID);
            if (linkedObject != null)
                linkedObject.AssignObjectToFirstPage(firstPageID);
            AssignResourcesToFirstPage(firstPageID);
            if (canvas.ImportedResources != null)
                canvas.ImportedResources.AssignObjectToFirstPage(firstPageID);
        }
        /// <summary>
        /// Walks the same canvas collections as AssignResourceObjectIDs and SaveResources; any new
        /// resource kind must be added to all three.
        /// </summary>
        internal virtual void AssignResourcesToFirstPage(int firstPageID)
        {
            foreach (DictionaryEntry entry in canvas.Fonts)
            {
                EmbeddedFont font = entry.Value as EmbeddedFont;
                font.AssignObjectToFirstPage(firstPageID);
            }

            // A list entry may be an image or a nested form; nested forms recurse through their
            // own FormContent, so the marker reaches the whole form tree.
            for (int i = 0; i < canvas.XObjects.Count; i++)
            {
                Graphics.Shapes.PDFImage image = canvas.XObjects[i] as Graphics.Shapes.PDFImage;
                if (image != null)
                    image.ImageObject.AssignObjectToFirstPage(firstPageID);
                Graphics.Shapes.PDFFormXObject form = canvas.XObjects[i] as Graphics.Shapes.PDFFormXObject;
                if (form != null)
                    form.FormContent.AssignObjectToFirstPage(firstPageID);
            }
            for (int i = 0; i < canvas.Patterns.Count; i++)
            {
                PDFCustomBrush brush = (PDFCustomBrush)canvas.Patterns[i];
                brush.PatternObject.AssignObjectToFirstPage(firstPageID);
            }
            for (int i = 0; i < canvas.ExtGStates.Count; i++)
            {
                ExtGState graphicsState = (ExtGState)canvas.ExtGStates[i];
                graphicsState.AssignObjectToFirstPage(firstPageID);
            }
            // Imported separation color spaces are marked through their underlying imported object
            // rather than the wrapper.
            for (int i = 0; i < canvas.ColorSpaces.Count; i++)
            {
                Graphics.ColorSpaces.PDFColorSpace colorSpace = (Graphics.ColorSpaces.PDFColorSpace)canvas.ColorSpaces[i];
                Graphics.ColorSpaces.PDFImportedSeparationColorSpace separation = colorSpace as Graphics.ColorSpaces.PDFImportedSeparationColorSpace;
                if (separation != null)
                    separation.ImportedObject.AssignObjectToFirstPage(firstPageID);
                else
                    colorSpace.AssignObjectToFirstPage(firstPageID);
            }
            if (importedContent != null)
                importedContent.Resources.AssignObjectToFirstPage(firstPageID);
        }

        /// <summary>
        /// References are numbered before this object, so they take lower IDs than the form when
        /// they are assigned in the same pass.
        /// </summary>
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            if (group != null)
                group.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            if (optionalContent != null)
                optionalContent.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            AssignResourceObjectIDs(saveSessionID, ref pdfObjectID, assignMode);
            if (canvas.ImportedResources != null)
                canvas.ImportedResources.AssignObjectIDs(saveSessionID, ref pdfObjectID, assignMode);

            // With mode 0 numbering always happens, with mode 1 only for first-page objects, and
            // with mode 2 only for the rest. The session check below stops a form reached through
            // several paths from being numbered twice.
            bool assign = ((assignMode == InternalAssignMode)
                || (assignMode == FirstPageAssignMode && IsFirstPageObject(saveSessionID)) ||
                (assignMode == PagedAssignMode && !IsFirstPageObject(saveSessionID)));
            if (assign && assignSessionID != saveSessionID)
            {
                base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                // The resources dictionary takes the counter value left after base assignment, and
                // the counter advances past it. If base leaves it at 42, resources gets 42 and the
                // next object gets 43.
                resourcesObjectID = (int)pdfObjectID;
                pdfObjectID++;
            }
        }
        /// <summary>
        /// The traversal mirrors AssignResourcesToFirstPage, so every object that receives the
        /// first-page marker also receives an ID under the same mode rules.
        /// </summary>
        internal virtual void AssignResourceObjectIDs(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            foreach (DictionaryEntry entry in canvas.Fonts)
            {
                EmbeddedFont font = entry.Value as EmbeddedFont;
                font.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            for (int i = 0; i < canvas.XObjects.Count; i++)
            {
                Graphics.Shapes.PDFImage image = canvas.XObjects[i] as Graphics.Shapes.PDFImage;
                if (image != null)
                    image.ImageObject.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                Graphics.Shapes.PDFFormXObject form = canvas.XObjects[i] as Graphics.Shapes.PDFFormXObject;
                if (form != null)
                    form.FormContent.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            for (int i = 0; i < canvas.Patterns.Count; i++)
            {
                PDFCustomBrush customBrush = (PDFCustomBrush)canvas.Patterns[i];
                customBrush.PatternObject.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            for (int i = 0; i < canvas.ExtGStates.Count; i++)
            {
                ExtGState graphicsState = (ExtGState)canvas.ExtGStates[i];
                graphicsState.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            for (int i = 0; i < canvas.ColorSpaces.Count; i++)
            {
                Graphics.ColorSpaces.PDFColorSpace colorSpace = (Graphics.ColorSpaces.PDFColorSpace)canvas.ColorSpaces[i];
                Graphics.ColorSpaces.PDFImportedSeparationColorSpace separation = colorSpace as Graphics.ColorSpaces.PDFImportedSeparationColorSpace;
                if (separation != null)
                    separation.ImportedObject.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                else
                    colorSpace.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            if (importedContent != null)
                importedContent.Resources.AssignObjectIDs(saveSessionID, ref pdfObjectID, assignMode);
        }

        /// <summary>
        /// Session-based save: references and canvas resources are saved first, then this form
        /// stream, then its resources dictionary, each using IDs from AssignObjectID.
        /// </summary>
        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            // A form already saved in this session returns at once, which also ends recursion
            // through shared nested forms.
            if (IsSaved(doc.SaveSessionID))
                return;

            if (group != null)
                group.SaveObject(doc, pdfStream);
            if (optionalContent != null)
                optionalContent.SaveObject(doc, pdfStream);
            SaveResources(doc, pdfStream);
            if (canvas.ImportedResources != null)
                canvas.ImportedResources.SaveObjects(doc, pdfStream);
            base.SaveObject(doc, pdfStream);
            byte[] streamData = null;
            
            float bboxX = 0;
            float bboxY = 0;
            float bboxHeight = 0;
            float bboxWidth = 0;
            MemoryStream content = new MemoryStream();
            // Same transform building as in WriteObject, but the imported content object is not
            // written here; its resources are saved through SaveResources.
            if (importedContent != null)
            {
                bboxX = importedContent.MediaBox.LLX;
                bboxY = importedContent.MediaBox.LLY;
                formXObject.Width = importedContent.Width;
                formXObject.Height = importedContent.Height;

                writeStringToStream(content, "q\n");
                if (importedContent.Rotate == 0)
                {
                    if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring
                        && (mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n", Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX), Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                        writeStringToStream(content, "-1 0 0 -1 0 0 cm\n");
                    }
                    else if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 0 {0:0.####} cm\n", Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                        writeStringToStream(content, "1 0 0 -1 0 0 cm\n");
                    }
                    else if ((mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} 0 cm\n", Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX)));
                        writeStringToStream(content, "-1 0 0 1 0 0 cm\n");
                    }
                }
                if (importedContent.Rotate == -90 || importedContent.Rotate == 270)
                {
                    double sin = Math.Sin(-importedContent.Rotate * Math.PI / 180);
                    double cos = Math.Cos(-importedContent.Rotate * Math.PI / 180);
                    writeStringToStream(content, string.Format("{0:0.####} {1:0.####} {2:0.####} {3:0.####} 0 0 cm\n", cos, sin, -sin, cos));
                    if (mirroring == ContentMirroring.NoMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n",
                        0, -Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                    }
                    // Little strange but the two mirroring come from last transformation in case of not mirroring operation.
                    if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring
                        && (mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, "-1 0 0 -1 0 0 cm\n");
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} 0 cm\n", -Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX)));
                    }
                    else if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n", Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX), -Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                        writeStringToStream(content, "-1 0 0 1 0 0 cm\n");
                    }
                    else if ((mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, "1 0 0 -1 0 0 cm\n");
                    }
                }
                if (importedContent.Rotate == 90 || importedContent.Rotate == -270)
                {
                    double sin = Math.Sin(-importedContent.Rotate * Math.PI / 180);
                    double cos = Math.Cos(-importedContent.Rotate * Math.PI / 180);
                    writeStringToStream(content, string.Format("{0:0.####} {1:0.####} {2:0.####} {3:0.####} 0 0 cm\n", cos, sin, -sin, cos));
                    if (mirroring == ContentMirroring.NoMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n", -(importedContent.MediaBox.URX + importedContent.MediaBox.LLX), 0));
                    }
                    // Little strange but the two mirroring come from last transformation in case of not mirroring operation.
                    if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring
                        && (mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, "-1 0 0 -1 0 0 cm\n");
                        writeStringToStream(content, string.Format("1 0 0 1 0 {0:0.####} cm\n", -Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                    }
                    else if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring)
                    {
                        writeStringToStream(content, "-1 0 0 1 0 0 cm\n");
                    }
                    else if ((mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n", -Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX), Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                        writeStringToStream(content, "1 0 0 -1 0 0 cm\n");
                    }
                }
                if (importedContent.Rotate == 180 || importedContent.Rotate == -180)
                {
                    double sin = Math.Sin(importedContent.Rotate * Math.PI / 180);
                    double cos = Math.Cos(importedContent.Rotate * Math.PI / 180);
                    writeStringToStream(content, string.Format("{0:0.####} {1:0.####} {2:0.####} {3:0.####} 0 0 cm\n", cos, sin, -sin, cos));
                    if (mirroring == ContentMirroring.NoMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} {1:0.####} cm\n", -(importedContent.MediaBox.URX + importedContent.MediaBox.LLX), -(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                    }
                    // Little strange but the two mirroring come from last transformation in case of not mirroring operation.
                    if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring && (mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, "-1 0 0 -1 0 0 cm\n");
                    }
                    else if ((mirroring & ContentMirroring.XAxisMirroring) == ContentMirroring.XAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 {0:0.####} 0 cm\n", -Math.Abs(importedContent.MediaBox.URX + importedContent.MediaBox.LLX)));
                        writeStringToStream(content, string.Format("1 0 0 -1 0 0 cm\n"));
                    }
                    else if ((mirroring & ContentMirroring.YAxisMirroring) == ContentMirroring.YAxisMirroring)
                    {
                        writeStringToStream(content, string.Format("1 0 0 1 0 {0:0.####} cm\n", -Math.Abs(importedContent.MediaBox.URY + importedContent.MediaBox.LLY)));
                        writeStringToStream(content, string.Format("-1 0 0 1 0 0 cm\n"));
                    }
                }

                if (importedContent.ContentOperations != null)
                {
                    for (int i = 0; i < importedContent.ContentOperations.Count; i++)
                    {
                        ContentOperation operation = (ContentOperation)importedContent.ContentOperations[i];
                        byte[] operationData = StreamEncoder.EncodeOperation(operation.Operands, operation.Operator);

                        content.Write(operationData, 0, operationData.Length);
                        writeStringToStream(content, "\n");
                    }
                }
                writeStringToStream(content, "Q\n");
            }
            // Canvas drawing is appended after the restored state, as in WriteObject.
            canvas.SaveObject(doc, content);
            
            // The pre-assigned objectID serves both as the encryption object number and as the
            // number in the header.
            if (doc.UseCompression)
                streamData = StreamEncoder.CompressAndEncrypt(content.ToArray(), doc.SecurityManager, (int)objectID);
            else
                streamData = StreamEncoder.Encrypt(doc.SecurityManager, (int)objectID, 0, content.ToArray());

            bboxWidth = formXObject.Width;
            bboxHeight = formXObject.Height;
            if (formXObject is Graphics.Shapes.PDFMetafile)
            {
                bboxWidth = bboxWidth + 2;
                bboxHeight = bboxHeight + 2;
            }

            string bboxString = bbox;
            if (bboxString == "")
                bboxString = string.Format("[{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####}]", bboxX, bboxY, bboxX + bboxWidth, bboxY + bboxHeight);

            StringBuilder header = new StringBuilder(128);
            string filter = doc.UseCompression ? "/Filter /FlateDecode\n" : "";
            header.AppendFormat("{0} 0 obj\n<</Type /XObject\n/Subtype /Form\n/Name /XObject{0}\n/BBox {1}\n/Length {2}\n/FormType 1\n/Matrix {3}\n{4}/Resources {5} 0 R\n",
                 objectID, bboxString, streamData.Length, matrix, filter, resourcesObjectID);
            if (group != null)
                header.AppendFormat("/Group {0} 0 R\n", group.ObjectNumber);
            if (optionalContent != null)
                header.AppendFormat("/OC {0} 0 R\n", optionalContent.ObjectNumber);

            header.Append(">>\nstream\n");
            // The byte span from header start to endobj is registered as this object's length on
            // the document.
            long startPosition = pdfStream.Position;
            WriteObjectToStream(pdfStream, header);
            pdfStream.Write(streamData, 0, streamData.Length);
            WriteObjectToStream(pdfStream, "\nendstream\nendobj\n");
            long endPosition = pdfStream.Position;
            doc.RegisterObjectLength(objectID, endPosition - startPosition);

            StringBuilder resources = new StringBuilder(128);
            string resourceXObject = "";
            string resourceFont = "";
            string resourceColorSpace = "";
            string resourcePattern = "";
            string resourceGState = "";
            string resourceShading = "";

            if (importedContent != null)
            {
                resourceXObject = importedContent.GetResourceEntries("/XObject");
                resourceFont = importedContent.GetResourceEntries("/Font");
                resourcePattern = importedContent.GetResourceEntries("/Pattern");
                resourceGState = importedContent.GetResourceEntries("/ExtGState");
                resourceColorSpace = importedContent.GetResourceEntries("/ColorSpace");
                if (resourceColorSpace != "")
                    resourceColorSpace = "/ColorSpace <<\n" + resourceColorSpace + ">>\n";
                resourceShading = importedContent.GetResourceEntries("/Shading");
                if (resourceShading != "")
                    resourceShading = "/Shading <<\n" + resourceShading + ">>\n";
            }

            string resourceXObjectString = BuildXObjectResources(resourceXObject);
            string resourceFontString = BuildFontResources(resourceFont);
            string resourcePatternString = BuildPatternResources(resourcePattern);
            string resourceGStateString = BuildExtGStateResources(resourceGState);
            string resourceProperties = "";

            // Properties are collected after the Build calls but still placed at the same spot in
            // the dictionary as in WriteObject.
            if (importedContent != null)
            {
                resourceProperties = importedContent.GetResourceEntries("/Properties");
                if (resourceProperties != "")
                    resourceProperties = "/Properties <<\n" + resourceProperties + ">>\n";
            }

            resources.AppendFormat("{0} 0 obj\n<<\n/ProcSet [/PDF /Text /ImageC /ImageB /ImageI]\n{1}{2}{3}{4}{5}{6}{7}>>\nendobj\n",
                resourcesObjectID, resourceXObjectString, resourceFontString, resourcePatternString,
                resourceGStateString,  resourceShading, resourceProperties, resourceColorSpace);
            // The resources dictionary's byte span is registered under resourcesObjectID in the
            // same way.
            startPosition = pdfStream.Position;
            WriteObjectToStream(pdfStream, resources);
            endPosition = pdfStream.Position;
            doc.RegisterObjectLength(resourcesObjectID, endPosition - startPosition);
        }
        /// <summary>
        /// Saves every object the canvas content refers to: fonts, images, nested forms, patterns,
        /// graphics states and color spaces, then the imported page's resources. SaveObject calls
        /// this before writing the form.
        /// </summary>
        internal void SaveResources(PDFDocument doc, Stream pdfStream)
        {
            foreach (DictionaryEntry entry in canvas.Fonts)
            {
                EmbeddedFont font = entry.Value as EmbeddedFont;
                font.SaveObject(doc, pdfStream);
            }
            for (int i = 0; i < canvas.XObjects.Count; i++)
            {
                Graphics.Shapes.PDFImage image = canvas.XObjects[i] as Graphics.Shapes.PDFImage;
                if (image != null)
                    image.ImageObject.SaveObject(doc, pdfStream);
                Graphics.Shapes.PDFFormXObject form = canvas.XObjects[i] as Graphics.Shapes.PDFFormXObject;
                if (form != null)
                    form.FormContent.SaveObject(doc, pdfStream);
            }
            for (int i = 0; i < canvas.Patterns.Count; i++)
            {
                PDFCustomBrush brush = (PDFCustomBrush)canvas.Patterns[i];
                brush.PatternObject.SaveObject(doc, pdfStream);
            }
            for (int i = 0; i < canvas.ExtGStates.Count; i++)
            {
                ExtGState graphicsState = (ExtGState)canvas.ExtGStates[i];
                graphicsState.SaveObject(doc, pdfStream);
            }
            for (int i = 0; i < canvas.ColorSpaces.Count; i++)
            {
                Graphics.ColorSpaces.PDFColorSpace colorSpace = (Graphics.ColorSpaces.PDFColorSpace)canvas.ColorSpaces[i];
                Graphics.ColorSpaces.PDFImportedSeparationColorSpace separation = colorSpace as Graphics.ColorSpaces.PDFImportedSeparationColorSpace;
                if (separation != null)
                    separation.ImportedObject.SaveObject(doc, pdfStream);
                else
                    colorSpace.SaveObject(doc, pdfStream);
            }
            if (importedContent != null)
                importedContent.Resources.SaveObjects(doc, pdfStream);
        }
    }
}
