using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// Provides additional information for page separation.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Separation information identifies the pages that belong to
    /// the same separation, together with the device colorant and
    /// the color space of that separation.
    /// </para>
    /// </remarks>
    public class PDFSeparationInfo
    {
        // COS dictionary corresponding to the current pages separation item.
        private PDFCosDictionary cosDictionary;

        // Pages array.
        private int[] pages;

        // Device colorant color space
        private PDFColorSpace colorSpace;

        /// <summary>
        /// Creates new pages separation info.
        /// </summary>
        public PDFSeparationInfo()
        {
            // A new instance has no pages array, so Pages returns null until it is set. The
            // colorant default is written as a name.
            this.cosDictionary = new PDFCosDictionary();
            this.cosDictionary["DeviceColorant"] = new PDFCosName("None");
        }

        /// <summary>
        /// Creates new pages separation info from COS structure
        /// in document catalog and corresponding pages array.
        /// </summary>
        /// <param name="cosDictionary">COS dictionary.</param>
        /// <param name="pageMap">
        /// Pages map referrenced from the document catalog.
        /// </param>
        internal PDFSeparationInfo(
            PDFCosDictionary cosDictionary,
            ConditionAttribute pageMap)
        {
            this.cosDictionary = cosDictionary;
            // The Pages entry is expected to be an array. If it is missing, reading Length throws.
            PDFCosArray cosPages = cosDictionary[PDFNames.Pages] as PDFCosArray;
            this.pages = new int[cosPages.Length];
            for (int i = 0; i < this.pages.Length; i++)
            {
                // -1 marks an entry that is neither a reference nor a container. It is kept as -1
                // and never passed to pageMap.
                long cosPageNumber = -1;
                PDFCosIndirectReference cosReference = cosPages[i] as PDFCosIndirectReference;
                if (cosReference != null)
                {
                    cosPageNumber = cosReference.ObjectNumber;
                }
                else
                {
                    PDFCosDictionaryContainer cosContainer =
                        cosPages[i] as PDFCosDictionaryContainer;
                    if (cosContainer != null)
                    {
                        cosPageNumber = cosContainer.OriginalObjectNumber;
                    }
                }
                if (cosPageNumber != -1)
                {
                    cosPageNumber = pageMap.ProcessServer(cosPageNumber);
                }
                // The long is narrowed to int by the cast.
                this.pages[i] = (int)cosPageNumber;
            }

            PDFCosArray cosColorSpace =
                cosDictionary[PDFNames.ColorSpace] as PDFCosArray;
            // ColorSpace is optional. When it is absent, the property stays null.
            if (cosColorSpace != null)
            {
                this.colorSpace =
                    PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
            }
        }

        /// <summary>
        /// Gets/sets COS dictionary coresponding to the pages separation item.
        /// </summary>
        /// <remarks>
        /// <para>
        /// COS dictionary is referenced form the SeparationInfo entry
        /// of the page.
        /// </para>
        /// <para>
        /// It contains the Pages entry and optional ColorSpace entry.
        /// </para>
        /// </remarks>
        internal PDFCosDictionary CosDictionary
        {
            get { return this.cosDictionary; }
            set { this.cosDictionary = value; }
        }

        /// <summary>
        /// Gets/sets pages map which determines pages to be printed on the
        /// same type of print medium, such as sheet of paper of specific
        /// type.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Pages array provides the zero-based page numbers very similar to
        /// page indices in collection of pages. In other words, if page map
        /// contains index 0 it determines that first page will be print on
        /// specific sheet of paper, if it contains index 1 it determines that
        /// second page will be print on same type of sheet of paper etc.
        /// </para>
        /// </remarks>
        public int[] Pages
        {
            get { return this.pages; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value", "Property value cannot be null.");
                }
                // Only the field changes here; the Pages entry of the COS dictionary is not
                // rewritten by this setter.
                this.pages = value;
            }
        }

        /// <summary>
        /// Gets/sets the name of the device colorant of the separation.
        /// </summary>
        public string DeviceColorant
        {
            get
            {
                // The leading slash is stripped only from name values, and CleanMemory is applied
                // only to those. String values are returned unchanged.
                string name = this.cosDictionary.UpdateDevice("DeviceColorant", "");
                if (name.Length > 0)
                {
                    if (name[0] == '/')
                    {
                        name = name.Substring(1);
                        name = ReferenceSettings.CleanMemory(name);
                    }
                }
                return name;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value", "Property value cannot be null or empty.");
                }
                // A value starting with "/" is stored as a name and any other value as a string,
                // so the getter gives back "X" for "/X" and "X" for "X".
                if (value.StartsWith("/"))
                {
                    this.cosDictionary["DeviceColorant"] = new PDFCosName(value);
                }
                else
                {
                    this.cosDictionary["DeviceColorant"] = new PDFCosString(value);
                }
            }
        }

        /// <summary>
        /// Gets/sets the color space of the separation.
        /// </summary>
        public PDFColorSpace ColorSpace
        {
            get 
            { 
                return this.colorSpace; 
            }
            set 
            { 
                this.colorSpace = value;
                // A null value goes through ToggleCondition instead of storing a null entry.
                if (this.colorSpace == null)
                {
                    cosDictionary.ToggleCondition("ColorSpace");
                }
                else
                {
                    this.cosDictionary[PDFNames.ColorSpace] = 
                        value.CosObject;
                }
            }
        }
    }
}
