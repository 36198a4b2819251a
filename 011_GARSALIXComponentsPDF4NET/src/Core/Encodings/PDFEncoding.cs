using System.Collections.ObjectModel;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Encodings
{
    /// <summary>
    /// Represents a character encoding.
    /// </summary>
    public class PDFEncoding
    {
        protected string name;
        /// <summary>
        /// If encoding describes font's encoding for a vertical writing mode font or encoding is identity-v
        /// </summary> 
        protected bool isVertical;

        public PDFEncoding() { }

        /// <summary>
        /// Loads a PDF encoding from its description in a file
        /// </summary> 
        public static PDFEncoding CreateEncoding(string path)
        {
            // The file is opened read-only with shared read access and closed once the encoding
            // has been read.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                return CreateEncoding(stream);
        }

        /// <summary>
        /// Loads a PDF encoding from its description stored in a stream
        /// </summary> 
        public static PDFEncoding CreateEncoding(Stream stream)
        {
            //encoding to be returned
            EditorLoader encoding = new EditorLoader();
            //byte array reprsenting the attribute value
            byte[] attribute = new byte[32];
            int length = 0;

            //read the encoding name
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
                attribute[length++] = (byte)b;

            // Passes length - 1, so the last byte before the newline is not part of the name.
            encoding.FindControl = ViewManager.FormatActivity.DeleteToolbar(attribute, 0, length - 1);

            int code = 0, uni = 0;
        
            while (stream.Read(attribute, 0, 4) == 4)
            {
                //first two bytes are code for the character
                code = attribute[0] * (1 << 8) + attribute[1];
                //second two bytes are Unicode value for this character 
                uni = attribute[2] * (1 << 8) + attribute[3];
                encoding.OrderNetwork(code, ((char)uni).ToString());
            }

            return encoding;
        }

        /// <summary>
        /// Gets appropriate encoding based on its name. If encoding name can't be recognized the 
        /// method returns the default encoding.
        /// </summary> 
        internal static PDFEncoding DisconnectCondition(string encName)
        {
            PDFEncoding encoding = new ViewManager();

            if (encName != null)
            {
                if (encName == TreeNodeStack.SortEmulator(25207) ||
                    encName == TreeNodeStack.SortEmulator(69705) ||
                    encName == TreeNodeStack.SortEmulator(562982) ||
                    encName == TreeNodeStack.SortEmulator(69618) ||
                    encName == TreeNodeStack.SortEmulator(563011) ||
                    encName == TreeNodeStack.SortEmulator(562698) ||
                    encName == TreeNodeStack.SortEmulator(69647) ||
                    encName == TreeNodeStack.SortEmulator(69734) ||
                    encName == TreeNodeStack.SortEmulator(69678))
                    encoding = new EditorStack(false);
                else if (encName == TreeNodeStack.SortEmulator(418887))
                    encoding = new EditorStack(true);
                else if (encName == TreeNodeStack.SortEmulator(414481))
                    encoding = new ToolboxSerializer();
            }

            return encoding;
        }

        /// <summary>
        /// Gets appropriate encoding based on pdf object. If encoding can't be recognized the method 
        /// returns the default encoding.
        /// </summary> 
        internal static PDFEncoding ShowTextFile(PDFCosObject encObject)
        {
            PDFEncoding encoding = new ViewManager();

            PDFCosName nameObj = encObject as PDFCosName;
            if (nameObj != null)
            {
                encoding = PDFEncoding.DisconnectCondition(nameObj.Value);
            }
            else if (encObject is PDFCosDictionary)
            {
                PDFCosDictionary encDict = encObject as PDFCosDictionary;
                PDFCosObject obj = encDict[PDFNames.BaseEncoding];
                nameObj = obj as PDFCosName;
                if (nameObj != null)//base encoding is an encoding identifier
                    encoding = PDFEncoding.DisconnectCondition(nameObj.Value);

                PDFCosArray array = encDict[PDFNames.Differences] as PDFCosArray;

                if (array != null)//there're non-standart glyphs used in encoding
                {
                    int pos = 0;
                    // Differences is a flat list in which a number sets the current code and each
                    // following name fills successive codes, for example [32 /a /b] maps 32 to a
                    // and 33 to b.
                    for (int i = 0; i < array.Length; i++)
                    {
                        PDFCosNumber position = array[i] as PDFCosNumber;
                        if (position != null)
                            pos = (int) (position).Value;
                        PDFCosName symbolName = array[i] as PDFCosName;
                        if (symbolName != null)//we have a glyph code now, need to put it in encoding
                        {
                            // Substring(1) drops the leading character of the stored name. A
                            // one-character name is skipped but still advances the code.
                            if (symbolName.Value.Length > 1)//if input char is valid
                            {
                                char ch = (char)PDFAdobeGlyphList.LookupGlyphCode(symbolName.Value.Substring(1));//value of the encoding character
                                //if added character code already lies in encoding previous value is overwritten

                                encoding.OrderNetwork(pos, ch.ToString());
                            }
                            //each following glyph name takes the next code
                            pos++;
                        }
                    }
                }

            }
            return encoding;
        }

        /// <summary>
        /// Name of encoding if it exists.
        /// </summary> 
        internal string FindControl
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// If encoding describes font's encoding for a vertical writing mode font or encoding is identity-v
        /// </summary> 
        internal bool DisposeMemory
        {
            get
            {
                return isVertical;
            }
        }

        /// <summary>
        /// Adds encoding for additional character to the encoding
        /// using character code as defined in underlying character set. Overwrites previous value if any.
        /// </summary> 
        internal virtual void OrderNetwork(int code, string character) { }

        /// <summary>
        /// Gets offset of this character in encoding's table.
        /// </summary> 
        internal virtual int TestPartition(char ch) { return -1; }

        /// <summary>
        /// Gets unicode value for the character.
        /// </summary> 
        internal virtual char[] HideReference(int codePosition) {
            return null;
        }


        /// <summary>
        /// Gets code for the character.
        /// </summary> 
        internal virtual byte[] DetachQueue(string text) {
            return null;
        }


        /// <summary>
        /// Converts multiple character text into array of bytes that can be rendered by font. 
        /// </summary> 
        internal virtual int DetachQueue(string text, byte[] buffer, int offset) {
            return 0;
        }

        /// <summary>
        /// Gets Unicode equivalent of a string encoded in a buffer.
        /// </summary> 
        internal string DeleteToolbar(byte[] buffer) 
        {
            if (buffer == null)
                return null;
            return DeleteToolbar(buffer, 0, buffer.Length);
        }


        /// <summary>
        /// Gets Unicode equivalent of a string encoded in buffer
        /// </summary> 
        internal virtual string DeleteToolbar(byte[] buffer, int offset, int length) {
            return null;
        }

        /// <summary>
        /// Checks if string can be encoded in this font.
        /// </summary>
        internal virtual bool BuildForm(string text)
        {
            return true;
        }

        /// <summary>
        /// Checks if the text holds characters outside the single byte range.
        /// </summary> 
        internal static bool CheckAssembly(string encText)
        {
            if (encText == null)
                return false;
            for (int i = 0; i < encText.Length; i++)
            {
                if ((int)encText[i] > 0xff)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Constructor is internal, so only the library creates these collections.
    /// </summary>
    public class PDFEncodingCollection : Collection<PDFEncoding>
    {
        internal PDFEncodingCollection()
            : base()
        {

        }
    }


}
