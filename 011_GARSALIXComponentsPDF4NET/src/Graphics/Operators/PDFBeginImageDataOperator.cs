namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Win;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// This class represents a PDF content stream operator that
    /// requires parameters to be set in a certain way.
    /// In the case of this class, the Begin Image Data operator
    /// requires three paramaters: Image Dictionary, Original ColorSpace, Image Data.
    /// <para></para>
    /// Image Dictionary refers to the dictionary that describes the image 
    /// you want to draw. The original ColorSpace refers to the ColorSpace that was
    /// assigned to the image before this image data object has set the image 
    /// color space to a device dependent color space (Gray, RGB, CMYK).
    /// Image data refers to the plain form (e.g. not encoded) of image data.
    /// </summary>
    public class PDFBeginImageDataOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// The dictionary is written entry by entry in Save; nothing is written at all while it is
        /// null.
        /// </summary>
        private PDFCosDictionary m_ImageDictionary;
        private PDFCosName m_OriginalColorSpaceID;
        /// <summary>
        /// Compared by reference in Save with the dictionary's ColorSpace entry to decide whether
        /// the name in OriginalColorSpaceID replaces it.
        /// </summary>
        private PDFCosObject m_OriginalColorSpace;
        /// <summary>
        /// Written raw, with no encoding, between the dictionary entries and the closing operator;
        /// must be non-null whenever a dictionary is set, because Save reads its Length.
        /// </summary>
        private byte[] m_ImageData;

        /// <summary>
        /// Constructs an instance of the Begin Image Data Operator.
        /// When using this constructor, make sure to set the parameters (properties) 
        /// properly using the Dictionary, OriginalColorSpace and ImageData properties.
        /// </summary>
        public PDFBeginImageDataOperator()
            : base(PDFContentStreamOperatorType.BeginImageData)
        {
        }

        /// <summary>
        /// Constructs an instance of the Begin Image Data Operator.
        /// </summary>
        /// <param name="imageDictionary">The refers to the dictionary that describes the image that is under construction.</param>
        /// <param name="imageData">The plain form (e.g, not encoded) image data.</param>
        public PDFBeginImageDataOperator(PDFCosDictionary imageDictionary, byte[] imageData)
            : base(PDFContentStreamOperatorType.BeginImageData)
        {
            // Neither argument is checked here, unlike the ImageDictionary setter, so a null
            // dictionary makes Save write nothing.
            m_ImageDictionary = imageDictionary;
            m_ImageData = imageData;
        }

        /// <summary>
        /// Gets or sets the image dictionary.
        /// </summary>
        public PDFCosDictionary ImageDictionary
        {
            get
            {
                return m_ImageDictionary;
            }
            set
            {
                // Rejecting null keeps Save from silently skipping the whole inline image once the
                // dictionary has been assigned through this property.
                if (value == null)
                {
                    throw new ArgumentNullException("ImageDictionary");
                }
                m_ImageDictionary = value;
            }
        }

        /// <summary>
        /// Gets or sets the original color space ID.
        /// </summary>
        public PDFCosName OriginalColorSpaceID
        {
            get
            {
                return m_OriginalColorSpaceID;
            }
            set
            {
                m_OriginalColorSpaceID = value;
            }
        }

        /// <summary>
        /// Gets or sets the original color space of this image.
        /// </summary>
        public PDFCosObject OriginalColorSpace
        {
            get
            {
                return m_OriginalColorSpace;
            }
            set
            {
                m_OriginalColorSpace = value;
            }
        }

        /// <summary>
        /// Gets or sets image data.
        /// </summary>
        public byte[] ImageData
        {
            get
            {
                return m_ImageData;
            }
            set
            {
                m_ImageData = value;
            }
        }

        /// <summary>
        /// Save the Begin Image Data operator. The generation of the Begin Image 
        /// Data operator in a content stream is relatively simple. All it needs
        /// is the Image Dictionary, the Original Color Space, the Image Data 
        /// which is plain form of the image data, and the Image Operator.
        /// </summary>
        /// <param name="outStream">Output stream where this operator needs to be written.</param>
        internal override void Save(Stream outStream)
        {
            // Without a dictionary the operator writes nothing at all, not even its operator code;
            // base.Save is never called here.
            if (m_ImageDictionary != null)
            {
                //
                // the image dictionary owns the true color space of the image.
                // When it still holds the original color space object and the
                // name of that color space is known, the name is written instead.
                if ((m_ImageDictionary[PDFNames.ColorSpace] == m_OriginalColorSpace)
                    && (m_OriginalColorSpaceID != null))
                {
                    // This replaces the entry in the caller's dictionary itself, so the dictionary
                    // keeps the name after Save returns.
                    m_ImageDictionary[PDFNames.ColorSpace] = m_OriginalColorSpaceID;
                }

                // Leading token before the dictionary entries; the entries, the image bytes and
                // the closing token must follow in this order.
                ToolboxService.SortEmulator(outStream, TreeNodeStack.SortEmulator(85851));

                // One save context is shared by every entry written directly in the loop below.
                MethodSite saveContext = new MethodSite(0, outStream, new BookmarkQueue(), false);
                foreach (KeyValuePair<PDFCosName, PDFCosObject> entry in m_ImageDictionary.ListMemory)
                {
                    // Each entry goes out as key, a space (byte 32), the value, then a newline
                    // (byte 10).
                    ToolboxService.SortEmulator(outStream, entry.Key.Value);
                    outStream.WriteByte(32);

                    // dictionary containers are written as references,
                    // all other values are written directly
                    PDFCosDictionaryContainer container = entry.Value as PDFCosDictionaryContainer;
                    if (container != null)
                    {
                        // The container's FreeEditor number is written in place of the dictionary
                        // content, followed by a second token.
                        ToolboxService.ToggleFunction(outStream, new long[] { container.FreeEditor });
                        ToolboxService.SortEmulator(outStream, TreeNodeStack.SortEmulator(85858));
                    }
                    else
                    {
                        // Entries that are not containers are written in place through the shared
                        // context.
                        entry.Value.SaveDirectory(saveContext, 0);
                    }
                    outStream.WriteByte(10);
                }

                ToolboxService.SortEmulator(outStream, TreeNodeStack.SortEmulator(85865));
                // Throws if ImageData is still null at this point.
                outStream.Write(m_ImageData, 0, m_ImageData.Length);
                // The newline (byte 10) separates the raw image bytes from the closing operator
                // token.
                outStream.WriteByte(10);

                // finally add the Image Data Operator
                ToolboxService.SortEmulator(outStream, TreeNodeStack.SortEmulator(85872));
            }
        }
    }
}
