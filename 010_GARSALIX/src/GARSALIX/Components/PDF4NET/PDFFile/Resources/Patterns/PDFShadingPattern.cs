/*
 * Models a PDF pattern dictionary and writes it out as an indirect object. Optional entries are
 * kept in fields with "unset" values (-1 for integers and steps, an empty string for text, null
 * for object references), and writeToStream emits a key only when its field differs from that
 * value. writeToStream writes the referenced shading, ExtGState and resources objects first, then
 * writes its own dictionary, which points to them through their ObjectID. WriteDependencies walks
 * the same three children through their own dependency methods, and countObject adds up the
 * children not yet counted for a given Guid. Any stream content is passed through StreamEncryptor,
 * and the encrypted length becomes /Length.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using GARSALIX.Components.PDF4NET.PDFFile.Resources;

namespace GARSALIX.Components.PDF4NET.PDFFile.Resources.Patterns
{
    /// <summary>
    /// Pattern object (tiling or shading pattern).
    /// </summary>
    internal class PDFShadingPattern : PDFImportedObject
    {
        #region Variables

        /// <summary>
        /// Stream bytes.
        /// </summary>
        private byte[] stream = null;
        /// <summary>
        /// Stream
        /// </summary>
        public byte[] Stream
        {
            // Raw stream content; it is encrypted only at write time, and null means no stream
            // section unless PatternType is 1.
            get { return stream; }
            set { stream = value; }
        }
        /// <summary>
        /// The filter type
        /// </summary>
        private string filter = "";
        /// <summary>
        /// Filter
        /// </summary>
        public string Filter
        {
            // Written verbatim after /Filter, so it must already be a PDF name or array, for
            // example "/FlateDecode".
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// The pattern name
        /// </summary>
        private string name = "";
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The pattern type
        /// </summary>
        private int patternType = -1;
        /// <summary>
        /// PatternType
        /// </summary>
        public int PatternType
        {
            // -1 means unset, and writeToStream then omits /PatternType; any other value,
            // including 0, is written.
            get { return patternType; }
            set { patternType = value; }
        }

        /// <summary>
        /// The paint type
        /// </summary>
        private int paintType = -1;
        /// <summary>
        /// PaintType
        /// </summary>
        public int PaintType
        {
            get { return paintType; }
            set { paintType = value; }
        }

        /// <summary>
        /// The tiling type
        /// </summary>
        private int tilingType = -1;
        /// <summary>
        /// TilingType
        /// </summary>
        public int TilingType
        {
            get { return tilingType; }
            set { tilingType = value; }
        }

        /// <summary>
        /// A parameter for the BBox string
        /// </summary>
        private string bBox = "";
        /// <summary>
        /// BBox
        /// </summary>
        public string BBox
        {
            // Inserted verbatim, so the caller supplies full PDF array syntax such as "[0 0 100
            // 100]"; an empty string omits /BBox.
            get { return bBox; }
            set { bBox = value; }
        }

        /// <summary>
        /// The horizontal step
        /// </summary>
        private float xStep = -1f;
        /// <summary>
        /// XStep
        /// </summary>
        public float XStep
        {
            // Compared exactly against -1f, so only that value suppresses /XStep.
            get { return xStep; }
            set { xStep = value; }
        }

        /// <summary>
        /// The vertical step
        /// </summary>
        private float yStep = -1f;
        /// <summary>
        /// YStep
        /// </summary>
        public float YStep
        {
            get { return yStep; }
            set { yStep = value; }
        }

        /// <summary>
        /// The resources object
        /// </summary>
        private ResourcesObject resources = null;
        /// <summary>
        /// Resources
        /// </summary>
        public ResourcesObject Resources
        {
            get { return resources; }
            set { resources = value; }
        }

        /// <summary>
        /// The Matrix
        /// </summary>
        private string matrix = "";
        /// <summary>
        /// Matrix
        /// </summary>
        public string Matrix
        {
            get { return matrix; }
            set { matrix = value; }
        }

        /// <summary>
        /// The ExtGState object
        /// </summary>
        private ExtGStateObject extGState = null;
        /// <summary>
        /// ExtGState
        /// </summary>
        public ExtGStateObject ExtGState
        {
            get { return extGState; }
            set { extGState = value; }
        }

        /// <summary>
        /// A parameter for the Shading object
        /// </summary>
        private ShadingObject shading = null;
        /// <summary>
        /// Shading
        /// </summary>
        public ShadingObject Shading
        {
            get { return shading; }
            set { shading = value; }
        }

        #endregion

        /// <summary>
        /// A new pattern keeps every optional entry unset, so writing it before setting any
        /// properties emits only /Type /Pattern.
        /// </summary>
        public PDFShadingPattern()
            : base()
        {
          
            bBox = "";
            shading =null ;

        }
      
        //============================ Writing Pattern Object Methods ==============================================			

        /// <summary>
        /// Writes the pattern object and the objects it depends on to the stream.
        /// <param name="stream">Output stream</param>
        /// </summary>
        internal override void writeToStream(Stream stream, ref int ref_num)
        {
            // Skips the write when this object was already saved to this same stream; saving to a
            // different stream writes it again.
            if (this.isObjectSaved && this.lastSaveObjectStream == stream)
                return;

            // Each child receives this pattern's document before it writes itself, and it is
            // written ahead of the dictionary that refers to it.
            if (shading != null)
            {
                shading.Document = document;
                shading.writeToStream(stream, ref ref_num);
            }
            if (extGState != null)
            {
                extGState.Document = document;
                extGState.writeToStream(stream, ref ref_num);
            }
            if (resources != null)
            {
                resources.Document = document;
                resources.WriteResources(stream, ref ref_num);
            }
            // The base write runs before the dictionary text is built.
            base.writeToStream(stream, ref ref_num);

            StringBuilder outputString = new StringBuilder();
            // With objectID 12, the header is "12 0 obj\n<<\n/Type /Pattern\n".
            outputString.AppendFormat("{0} 0 obj\n<<\n/Type /Pattern\n", objectID);

            if (patternType != -1)
                outputString.AppendFormat("/PatternType {0}\n", patternType);
            if (paintType != -1)
                outputString.AppendFormat("/PaintType {0}\n", paintType);
            if (tilingType != -1)
                outputString.AppendFormat("/TilingType {0}\n", tilingType);
            if (bBox != "")
                outputString.AppendFormat("/BBox {0}\n", bBox);
            // InvariantCulture keeps a dot as the decimal separator, so 12.5 is written as "/XStep
            // 12.5" under any locale.
            if (xStep != -1f)
                outputString.AppendFormat(CultureInfo.InvariantCulture, "/XStep {0}\n", xStep);
            if (yStep != -1f)
                outputString.AppendFormat(CultureInfo.InvariantCulture, "/YStep {0}\n", yStep);
            if (matrix != "")
                outputString.AppendFormat("/Matrix {0}\n", matrix);
            // Children are written as indirect references with generation 0, using the ObjectID
            // read through the PDFImportedObject cast.
            if (resources != null)
                outputString.AppendFormat("/Resources {0} 0 R\n", ((PDFImportedObject)resources).ObjectID);
            // Indirect type
            if (shading != null)
                outputString.AppendFormat("/Shading {0} 0 R\n", ((PDFImportedObject)shading).ObjectID);
            if (extGState != null)
                outputString.AppendFormat("/ExtGState {0} 0 R\n", ((PDFImportedObject)extGState).ObjectID);
            if (filter != "")
                outputString.AppendFormat("/Filter {0}\n", this.filter);
            // decStream holds the encrypted bytes, and /Length reports their length, because these
            // are the bytes actually written. If there is no stream and PatternType is 1, /Length
            // 0 is written, since a tiling pattern is a stream object in PDF.
            byte[] decStream = null;
            if (this.stream != null)
            {
                decStream = StreamEncryptor.EncryptData(document.SecurityManager, objectID, 0, this.stream);
                outputString.AppendFormat("/Length {0}\n", decStream.Length);
            }
            else if (patternType == 1)
                outputString.Append("/Length 0\n");
            outputString.Append(">>\n");

            // The stream
            writeStringToStream(stream, outputString.ToString());

            // The newline before "endstream" follows the data and is not counted in /Length.
            if (this.stream != null)
            {
                writeStringToStream(stream, "stream\n");

                stream.Write(decStream, 0, decStream.Length);

                writeStringToStream(stream, "\nendstream\n");
            }
            else if (patternType == 1)
            {
                // Type-1 pattern without content: an empty stream section keeps the object well
                // formed as a stream.
                writeStringToStream(stream, "stream\nendstream\n");
            }

            // Closes the indirect object opened by the header.
            writeStringToStream(stream, "endobj\n");
        }

        /// <summary>
        /// Writes the objects this pattern depends on.
        /// <param name="stream">Output stream</param>
        /// </summary>
        internal override void WriteDependencies(Stream stream)
        {
            // The shading goes through PrepareChildren, while ExtGState and resources use their
            // own dependency-writing methods; the base class call comes last.
            if (shading != null)
                shading.PrepareChildren(stream);
            if (extGState != null)
                extGState.WriteDependencies(stream);
            if (resources != null)
                resources.WriteResources(stream);

            base.WriteDependencies(stream);
        }

        /// <summary>
        /// For each child not yet counted for the Guid, adds 1 for the child and then whatever that
        /// child reports for its own children. Example: an uncounted shading that reports 2, with
        /// no ExtGState or resources, returns 3. The pattern itself is not included in the returned
        /// count.
        /// </summary>
        internal override int countObject(Guid country)
        {
            int count = 0;
            if (shading != null && !shading.IsObjectCountedFor(country))
            {
                count++;
                count += shading.countObject(country);
            }
            if (extGState != null && !extGState.IsObjectCountedFor(country))
            {
                count++;
                count += extGState.countObject(country);
            }

            if (resources != null && !resources.IsObjectCountedFor(country))
            {
                count++;
                count += resources.countObject(country);
            }

            // Sets the flag without reference to the Guid argument.
            isObjectCounted = true;

            return count;
        }
    }
}
