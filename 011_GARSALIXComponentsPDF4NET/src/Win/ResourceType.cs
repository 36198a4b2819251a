/*
 * Writes a signature dictionary in which the Contents and ByteRange values are placeholders. While
 * writing, it records the output positions of those values so the signature can be patched in
 * later. The Contents placeholder length comes from the digital signature passed to the
 * constructor. A dictionary read from an existing document can also be copied, with its Contents
 * re-encoded in the same form. Dictionary-valued entries are written as indirect references by
 * object number rather than inline.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Utilities;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// represents the signature dictionary as specified in the PDF specification. When written, the signature contents 
    /// and the byte range are reserved as placeholders and their positions in the output are recorded, so that the 
    /// signature can be filled in afterwards.
    /// </summary>
    internal class ResourceType : PDFCosDictionaryContainer
    {
        /// <summary>
        /// Signature that decides how large the Contents placeholder must be.
        /// </summary>
        private PDFBaseDigitalSignature generatorEnabled;

        /// <summary>
        /// Output position just before the Contents value is written.
        /// </summary>
        private long containerEnabled;

        /// <summary>
        /// Output position just after the Contents value, so the Contents placeholder spans from
        /// the start field to this one.
        /// </summary>
        private long uriCache;

        /// <summary>
        /// Output position just before the ByteRange placeholder value.
        /// </summary>
        private long nameCollection;

        /// <summary>
        /// creates a new signature dictionary for the specified digital signature.
        /// </summary>
        /// <param name="cancelCache">the digital signature</param>
        internal ResourceType(PDFBaseDigitalSignature cancelCache)
        {
            generatorEnabled = cancelCache;
        }

        /// <summary>
        /// Copies each entry through ClearAssistant, then replaces a string Contents with a
        /// MenuContext built from its bytes by MemoryTable.UnregisterSolution. This is the same
        /// form WriteNoCheck uses for its placeholder.
        /// </summary>
        internal ResourceType(PDFCosDictionary cancelCache)
        {
            foreach (string name in cancelCache.Keys)
            {
                this[name] = cancelCache[name].ClearAssistant();
            }
            PDFCosString contents = cancelCache[PDFNames.Contents] as PDFCosString;
            if (contents != null)
            {
                string cryptoFilterName = MemoryTable.UnregisterSolution(contents.BinaryValue);
                this[PDFNames.Contents] = new MenuContext(cryptoFilterName);
            }
        }


        /// <summary>
        /// output position where the signature contents start
        /// </summary>
        internal long DeleteNetwork 
        {
            get
            {
                return containerEnabled;
            }
            set
            {
                containerEnabled = value;
            }
        }

        /// <summary>
        /// output position where the signature contents end
        /// </summary>
        internal long OrderPage 
        {
            get
            {
                return uriCache;
            }
            set
            {
                uriCache = value;
            }
        }

        /// <summary>
        /// output position where the byte range starts
        /// </summary>
        internal long RebuildPage 
        {
            get
            {
                return nameCollection;
            }
            set
            {
                nameCollection = value;
            }
        }

        internal override void JoinAspect(PaneInfo cancelCache, long messageLength)
        {
            WriteNoCheck(cancelCache, messageLength);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void WriteNoCheck(object saveContextObj, long objectNumber)
        {
            // The placeholder is made from a zero-filled byte array of the length the signature
            // reports, so its written size is fixed before the real signature exists.
            int numZeros = generatorEnabled.ReduceGroup();
            PaneInfo cosWriter = saveContextObj as PaneInfo;
            string cryptoFilterName = MemoryTable.UnregisterSolution(new byte[numZeros]);
            this[PDFNames.Contents] = new MenuContext(cryptoFilterName);
            // A fixed-length text placeholder that is later overwritten at the position recorded
            // in nameCollection.
            this[PDFNames.ByteRange] = new MenuContext("#%#%#%#%#%");
            // Stores the output position where this object starts under its NavigatePath in
            // DisposeMemory, before the object header is written.
            cosWriter.DisposeMemory[NavigatePath] = cosWriter.TestIcon.Position;
            ProcessList.FindMenu(cosWriter.TestIcon, new long[] { NavigatePath });
            ProcessList.RemoveWindow(cosWriter.TestIcon, " 0 obj");
            ProcessList.RemoveWindow(cosWriter.TestIcon, "<<");
            foreach (KeyValuePair<PDFCosName, PDFCosObject> pair in ExitDirectory)
            {
                // Entries holding a dictionary container are written as a reference ("key N 0 R")
                // using that dictionary's NavigatePath, so its contents are not written here.
                PDFCosDictionaryContainer d = pair.Value as PDFCosDictionaryContainer;
                if (d != null)
                {
                    ProcessList.RemoveWindow(cosWriter.TestIcon, pair.Key.Value + " ");
                    ProcessList.FindMenu(cosWriter.TestIcon, new long[] { d.NavigatePath });
                    ProcessList.RemoveWindow(cosWriter.TestIcon, "0 R");
                    continue;
                }
                ProcessList.RemoveWindow(cosWriter.TestIcon, pair.Key.Value + " ");
                if (pair.Key.Equals(PDFNames.ByteRange))
                {
                    // Taken after the key and before the value, so the position points at the
                    // start of the ByteRange placeholder.
                    nameCollection = cosWriter.TestIcon.Position;
                }
                if (pair.Key.Equals(PDFNames.Contents))
                {
                    containerEnabled = cosWriter.TestIcon.Position;
                }
                // Nested values receive the objectNumber argument, while this object's header uses
                // NavigatePath.
                pair.Value.JoinAspect(cosWriter, objectNumber);
                if (pair.Key.Equals(PDFNames.Contents))
                {
                    uriCache = cosWriter.TestIcon.Position;
                }
            }
            ProcessList.RemoveWindow(cosWriter.TestIcon, ">>");
            ProcessList.RemoveWindow(cosWriter.TestIcon, "endobj");
        }
    }
}
