using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Destinations
{
    /// <summary>
    /// Represents the abstraction of the PDF 32000-1 destinations
    /// </summary>
    public abstract class PDFDestination
    {
        private PDFCosArray array;

        protected PDFDestinationType type;

        /// <summary>
        /// Default explicit array: null page, /XYZ, left 0, top 792, zoom 1. The page slot is left
        /// for subclasses to set.
        /// </summary>
        public PDFDestination()
        {
            array = new PDFCosArray();
            array.Add(PDFCosNull.AttachPane);
            array.Add(PDFNames.XYZ);
            array.Add(new PDFCosNumber(0));
            array.Add(new PDFCosNumber(792));
            array.Add(new PDFCosNumber(1));
        }
        internal PDFCosArray ResolveDisk
        {
            get { return array; }
            set { array = value; }
        }
        /// <summary>
        /// Gets the type of the destination. Based on the value of this type the destination object may be
        /// cast to the appropriate destination class
        /// </summary>
        public PDFDestinationType Type
        {
            get { return type; }
        }
    }
    /// <summary>
    /// Represents the implementation of the 12.3.2.3 named destination prescribed by the PDF 32000-1
    /// </summary>
    public class PDFNamedDestination : PDFDestination
    {
        private PDFCosDictionary dictionary;
        private PDFCosObject dictkey;
        private PDFDestination destination;

        /// <summary>
        /// Initializes a new instance of the PDFNamedDestination class
        /// </summary>
        public PDFNamedDestination()
        {
            // A named destination is written as a dictionary, not an array, so the base array is
            // cleared.
            ResolveDisk = null; //no array since we don't know the target
            // The default name is a new GUID, so each instance gets a distinct name.
            dictkey = new PDFCosString(Guid.NewGuid().ToString());
            dictionary = new PDFCosDictionaryContainer();
            type = PDFDestinationType.NamedDestination;
        }
        /// <summary>
        /// Initializes a new instance of the PDFNamedDestination class
        /// </summary>
        /// <param name="name">The destination name (label)</param>
        public PDFNamedDestination(string name)
        {
            // Names made only of white space are rejected like null, through
            // ArgumentNullException.
            if (name == null || name.Trim() == "")
            {
                throw new ArgumentNullException("name");
            }
            ResolveDisk = null;    //no array since we don't know the target
            dictkey = new PDFCosString(name);
            dictionary = new PDFCosDictionaryContainer();
            type = PDFDestinationType.NamedDestination;
        }
        /// <summary>
        /// Initializes a new instance of the PDFNamedDestination
        /// </summary>
        /// <param name="dictionary">The Cos Dictionary of this class. A type-safe class will be 
        /// selected based on the type of destination</param>
        internal PDFNamedDestination(PDFCosDictionary dictionary)
        {
            ResolveDisk = null;    //no array since we don't know the target
            this.dictionary = dictionary;
            // /D is read as an explicit array; a number in the first slot means a page index,
            // anything else a page reference. A missing /D leaves Destination null.
            PDFCosArray target = dictionary[PDFNames.D] as PDFCosArray;
            if (target != null)
            {
                if (target[0] is PDFCosNumber)
                {
                    destination = new PDFPageNumberDestination(target);
                }
                else
                {
                    destination = new PDFPageDirectDestination(target);
                }
            }
            type = PDFDestinationType.NamedDestination;
        }
        internal PDFCosDictionary ClearEditor
        {
            get { return dictionary; }
        }
        internal PDFCosObject UncheckForm
        {
            get { return dictkey; }
            set { dictkey = value; }
        }
        /// <summary>
        /// Gets/Sets the name (method) of this destination
        /// </summary>
        public string Name
        {
            get
            {
                string name = "";
                // Keys that are neither string nor name return "".
                switch (dictkey.Type)
                {
                    default:
                        break;
                    case PDFCosObjectType.String:
                        name = (dictkey as PDFCosString).Value;
                        break;
                    case PDFCosObjectType.Name:
                        name = (dictkey as PDFCosName).Value;
                        break;
                }
                return name;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("Name");
                }
                // Changes the existing key object in place, keeping its type; other key types
                // ignore the new value.
                switch (dictkey.Type)
                {
                    case PDFCosObjectType.String:
                        (dictkey as PDFCosString).Value = value;
                        break;
                    case PDFCosObjectType.Name:
                        (dictkey as PDFCosName).Value = value;
                        break;
                }
            }
        }
        /// <summary>
        /// Gets/Sets the explicit destination of this named destination object
        /// </summary>
        public PDFDestination Destination
        {
            get
            {
                return destination;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Destination");
                }
                destination = value;
                // Stores the target's array in /D by reference, so later changes to that
                // destination show up in this dictionary.
                dictionary[PDFNames.D] = destination.ResolveDisk;
            }
        }
    }
}
