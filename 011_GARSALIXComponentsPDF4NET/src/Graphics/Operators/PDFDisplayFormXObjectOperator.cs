namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    using System;
    using System.IO;
    using System.Text;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Win;

    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    /// This class represents the Do PDF Content Stream Operator.
    /// Do operator causes the named XObject to be painted. The only XObject
    /// that can be painted using this operator is a Form XObject.
    /// </summary>
    public class PDFDisplayFormXObjectOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// Only this name is written by Save. The resolved form object is never serialized by this
        /// operator.
        /// </summary>
        private PDFCosName m_FormXObjectID;
        /// <summary>
        /// Cached after the first successful lookup, so later changes to the resource dictionaries
        /// are not seen.
        /// </summary>
        private PDFFormXObject m_FormXObject;

        /// <summary>
        /// Constructs an instance of a Display Form XObject operator
        /// </summary>
        public PDFDisplayFormXObjectOperator()
            : base(PDFContentStreamOperatorType.DisplayXObject)
        {
        }

        /// <summary>
        /// Constructs an instance of a Display Form XObject operator
        /// </summary>
        /// <param name="formXObjectID">Refrence to Form XObject from Content Stream resource dictionary</param>
        public PDFDisplayFormXObjectOperator(PDFCosName formXObjectID)
            : base(PDFContentStreamOperatorType.DisplayXObject)
        {
            m_FormXObjectID = formXObjectID;
        }

        /// <summary>
        /// Gets or sets the form XObject ID. This case occurs when we 
        /// draw forms from the resource dictionary. It represents the reference
        /// to form XObject from content stream resource dictionary
        /// </summary>
        public PDFCosName FormXObjectID
        {
            get
            {
                return m_FormXObjectID;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(SR.GetString(SR.Key133));
                }
                m_FormXObjectID = value;
            }
        }

        /// <summary>
        /// Gets or sets the form XObject. When not set, it is looked up
        /// in the resource dictionaries of the content stream and its parents.
        /// </summary>
        public PDFFormXObject FormXObject
        {
            get
            {
                if (m_FormXObject == null)
                {
                    // Cleared when a form stream is found or when no Parent link remains,
                    // whichever comes first.
                    Boolean stillSearching = true;

                    // Try to find resource dictionary in the current or parent
                    // content stream.
                    PDFCosDictionary cosDictionary = Context.ContentStreamContainer;
                    while (stillSearching)
                    {
                        PDFCosDictionary resourceDictionary = cosDictionary[PDFNames.Resources] as PDFCosDictionary;
                        // Climbs Parent links until a dictionary with a Resources entry is found
                        // or the chain ends.
                        while (stillSearching && resourceDictionary == null)
                        {
                            cosDictionary = cosDictionary[PDFNames.Parent] as PDFCosDictionary;
                            if (cosDictionary == null)
                            {
                                stillSearching = false;
                            }
                            else
                            {
                                resourceDictionary = cosDictionary[PDFNames.Resources] as PDFCosDictionary;
                            }
                        }

                        if (resourceDictionary != null)
                        {
                            PDFCosDictionary xobjectDictionary = resourceDictionary[PDFNames.XObject] as PDFCosDictionary;

                            if (xobjectDictionary != null)
                            {
                                // Lookup is by FormXObjectID. If that ID is null, the behavior
                                // depends on the dictionary indexer.
                                PDFCosStream formStream = xobjectDictionary[m_FormXObjectID] as PDFCosStream;
                                // Entries that are not streams are passed over, and the search
                                // moves on to the next parent.
                                if (formStream != null)
                                {
                                    m_FormXObject = new PDFFormXObject(formStream);
                                    stillSearching = false;
                                }
                            }
                        }

                        // Search content stream parent for Form XObject
                        if (m_FormXObject == null && cosDictionary != null)
                        {
                            // A cycle in the Parent links would keep this loop running
                            // indefinitely, since visited dictionaries are not tracked.
                            cosDictionary = cosDictionary[PDFNames.Parent] as PDFCosDictionary;
                            stillSearching = (cosDictionary != null);
                        }
                    }
                }

                // Null when no ancestor's XObject resources hold a stream under this ID.
                return m_FormXObject;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(86301));
                }
                m_FormXObject = value;
            }
        }

        /// <summary>
        /// Save the operator so it can be 
        /// written to the driver...
        /// </summary>
        /// <param name="outStream">Output stream where the operstor has to be written</param>
        internal override void Save(Stream outStream)
        {
            //
            // check only for the formXObjectID since we are not going to 
            // save the FormXObject...
            if (m_FormXObjectID != null)
            {
                // The ID is written through its raw Value, then a space (byte 32) before the
                // operator code.
                ToolboxService.SortEmulator(outStream, m_FormXObjectID.Value);
                // and separate the rest by a space
                outStream.WriteByte(32);

                base.Save(outStream);
            }
        }
    }
}
