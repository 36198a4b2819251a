using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// AP section
    /// </summary>
    internal class AspectSettings : PDFCosDictionaryContainer
    {
        #region Private members
        PDFBaseDigitalSignature _owner;
        long _objectEndPos;
        long _signatureEndPos;
        long _signatureStartPos;
        #endregion

        #region Constructors
        internal AspectSettings(PDFBaseDigitalSignature owner)
        {
            // The owner supplies the placeholder length when the dictionary is written; a
            // dictionary copied from an existing signature has no owner and keeps its values.
            _owner = owner;
        }

        internal AspectSettings(PDFCosDictionary dictionary)
        {
            //
            // create the new shallow copy
            //
            foreach (string key in dictionary.Keys)
            {
                // Each value goes through ViewContext, which for names and numbers yields a new
                // object and for other types may return the same instance.
                this[key] = dictionary[key].ViewContext();
            }

            //
            // clone Contents
            //
            PDFCosString contents = dictionary[PDFNames.Contents] as PDFCosString;

            if (contents != null)
            {
                // Contents is rebuilt from its binary value as a RawCosString, so it is written as
                // stored text rather than re-encoded as a COS string.
                string value = DomainFactory.AddAddin(contents.BinaryValue);
                this[PDFNames.Contents] = new RawCosString(value);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the start position of the Contents value.
        /// </summary>
        internal long ContentsStart
        {
            get
            {
                // The names of the backing fields do not match the properties: ContentsStart reads
                // the field set where the Contents value begins.
                return _signatureEndPos;
            }
            set
            {
                _signatureEndPos = value;
            }
        }

        internal long ByteRangeStart
        {
            get
            {
                return _signatureStartPos;
            }
            set
            {
                _signatureStartPos = value;
            }
        }

        /// <summary>
        /// Gets or sets the end position of the Contents value.
        /// </summary>
        internal long ByteRangeLength
        {
            // Despite its name, this holds the stream position just after the Contents value, not
            // a length.
            get { return _objectEndPos; }
            set { _objectEndPos = value; }
        }
        #endregion
        #region Internal methods
        /// <summary>
        /// Intercepts save calls to the appearance dictionnary to insert the digital signature.
        /// </summary>
        internal override void InsertTreeNode(QueueOptions executionContext, long parentSyncObject)
        {
            // Routed through WriteNoCheck so that the reserved Contents and ByteRange positions
            // are captured.
            WriteNoCheck(executionContext, parentSyncObject);
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Intercepts save calls to the appearance dictionnary to insert the digital signature.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void WriteNoCheck(object saveContextObj, long objectNumber)
        {
            QueueOptions saveContext = saveContextObj as QueueOptions;

            if (_owner != null)
            {
                // compute the placeholder length
                int placeholderLength = _owner.ResolvePartition();

                // The placeholder is built from an all-zero buffer of the owner's length, so the
                // space reserved for the signature is fixed before any bytes are written.
                string zeroString = DomainFactory.AddAddin(new byte[placeholderLength]);

                this[PDFNames.Contents] = new RawCosString(zeroString);

                // The blank-filled array reserves room for the real byte range, which is written
                // over these bytes later; the replacement must not be longer than this text.
                this[PDFNames.ByteRange] = new RawCosString("[                                ]");
            }

            // save the start of the dictionary
            saveContext.ConnectResource[DisableCondition] = saveContext.ConnectQueue.Position;

            // write the object and dictionnary
            AspectType.OpenIcon(saveContext.ConnectQueue, new long[] { DisableCondition });
            AspectType.CloneServer(saveContext.ConnectQueue, "0 obj\n");
            AspectType.CloneServer(saveContext.ConnectQueue, "<<\n");

            // Entries that are dictionary containers are written as indirect references; all other
            // values are written inline, which is where the recorded positions come from.
            foreach (KeyValuePair<PDFCosName, PDFCosObject> item in this.DetachResource)
            {
                PDFCosDictionaryContainer cosContainer = item.Value as PDFCosDictionaryContainer;

                if (cosContainer != null)
                {
                    switch (item.Key.Value)
                    {
                        default:
                            {
                                AspectType.CloneServer(saveContext.ConnectQueue, item.Key.Value + " ");
                                AspectType.OpenIcon(saveContext.ConnectQueue, new long[] { cosContainer.DisableCondition });
                                AspectType.CloneServer(saveContext.ConnectQueue, "0 R\n");

                                break;
                            }
                    }

                }
                else
                {
                    AspectType.CloneServer(saveContext.ConnectQueue, $"{item.Key.Value} ");

                    // save the positions of the ByteRange and Contents values
                    if (item.Key.Equals(PDFNames.ByteRange))
                    {
                        // Recorded after the key and its trailing space, so the position points at
                        // the first byte of the ByteRange value.
                        _signatureStartPos = saveContext.ConnectQueue.Position;
                    }

                    if (item.Key.Equals(PDFNames.Contents))
                    {
                        _signatureEndPos = saveContext.ConnectQueue.Position;
                    }

                    // save the item
                    item.Value.InsertTreeNode(saveContext, objectNumber);

                    // save the end position of the Contents value
                    if (item.Key.Equals(PDFNames.Contents))
                    {
                        // Taken after the value is written, so the Contents value spans from
                        // ContentsStart up to this position.
                        _objectEndPos = saveContext.ConnectQueue.Position;
                    }
                }
            }

            AspectType.CloneServer(saveContext.ConnectQueue, ">>");

            // write the end of the object
            AspectType.CloneServer(saveContext.ConnectQueue, "\nendobj\r\n");
        }
        #endregion
    }
}
