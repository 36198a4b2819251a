using System;
using System.Text;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
    /// <summary>
    /// Dedicated class to wrap raw binary strings.
    /// </summary>
    public class PDFCosBinaryString : PDFCosObject
    {
        private byte[] lastHandler;

        /// <summary>
        /// Default constructor
        /// </summary> 
        public PDFCosBinaryString()
            : base()
        {
            nextLock = PDFCosObjectType.String;
        }

        /// <summary>
        /// Constructor with value
        /// </summary> 
        public PDFCosBinaryString(byte[] value)
            : this()
        {
            this.lastHandler = value;
        }

        /// <summary>
        /// Gets and sets value for the object.
        /// </summary> 
        public byte[] Value
        {
            get { return lastHandler; }
            set { lastHandler = value; }
        }

        /// <summary>
        /// Write user-friendly string implementation of the object.
        /// </summary> 
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            if (lastHandler != null)
                for (int i = 0; i < lastHandler.Length; i++)
                    builder.AppendFormat(TreeNodeStack.SortEmulator(70390), lastHandler[i]);

            return TreeNodeStack.SortEmulator(23342) + builder.ToString() + TreeNodeStack.SortEmulator(23345);
        }

        /// <summary>
        /// Every object should be able save itself back into disk in PDF format
        /// </summary> 
        internal override void SaveDirectory(MethodSite saveContext, long objectNumber)
        {
            string hex = TreeNodeStack.SortEmulator(565332);
            // The bytes are passed through the save context's processor with the object number
            // before they are written, so the written bytes may differ from Value.
            byte[] binary = saveContext.CleanProcess.DisconnectCondition(lastHandler, (int)objectNumber, 0);

            saveContext.UncheckAspect.WriteByte((byte)'<');

            if (binary != null)
            {
                for (int i = 0; i < binary.Length; i++)
                {
                    // Each byte becomes two hex digits, high nibble first, so 0x3A is written as
                    // the digits for 3 and A.
                    int tmp = ((binary[i] >> 4) & 0xF);
                    saveContext.UncheckAspect.WriteByte((byte)hex[tmp]);
                    tmp = (binary[i] & 0xF);
                    saveContext.UncheckAspect.WriteByte((byte)hex[tmp]);
                }
            }

            saveContext.UncheckAspect.WriteByte((byte)'>');
        }

        /// <summary>
        /// Binary strings never match another object logically.
        /// </summary> 
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            // Always false, so binary strings are never merged with another object.
            return false;
        }

        internal override PDFCosObject TestBookmark()
        {
            // The new object shares the same array rather than a copy.
            return new PDFCosBinaryString(lastHandler);
        }
    }
}
