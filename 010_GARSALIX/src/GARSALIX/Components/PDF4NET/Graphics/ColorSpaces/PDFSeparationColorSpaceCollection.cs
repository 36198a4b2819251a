/*
 * Holds PDFSeparationColorSpace values in a typed list built on CollectionBase. Each member passes
 * straight through to the inner List, so indexes, duplicates and ordering follow that list's
 * rules.
 */
using System;
using System.Collections;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Actions;

namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces
{
    public class PDFSeparationColorSpaceCollection : CollectionBase
    {
        public PDFSeparationColorSpace this[int index]
        {
            // The getter casts the stored item back to PDFSeparationColorSpace.
            get { return ((PDFSeparationColorSpace)List[index]); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Returns the index the value was stored at; the value is appended to the end.
        /// </summary>
        public int Add(PDFSeparationColorSpace value)
        {
            return (List.Add(value));
        }

        public int IndexOf(PDFSeparationColorSpace value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, PDFSeparationColorSpace value)
        {
            List.Insert(index, value);
        }

        public void Remove(PDFSeparationColorSpace value)
        {
            // Removes only the first matching occurrence.
            List.Remove(value);
        }

        public bool Contains(PDFSeparationColorSpace value)
        {
            return (List.Contains(value));
        }
    }
}
