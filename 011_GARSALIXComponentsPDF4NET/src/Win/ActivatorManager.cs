using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.DigitalSignatures;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>Represents Digital signature dictionary as defined in PDF specification.</summary>
    internal class ActivatorManager : PDFCosDictionaryContainer
    {
        #region The digital signature subdictionary

        /// <summary> The digital signature linked to this dictionary
        /// </summary>
        private PDFBaseDigitalSignature digitalSignature;

        /// <summary> Determines the position right after the Contents item value
        /// </summary>
        private long contentsEndPosition;

        /// <summary> Determines the position of Contents item in the dictionary object
        /// </summary>
        private long contentItemPosition;

        /// <summary> Determines the position of ByteRange item in the dictionary object
        /// </summary>
        private long byteRangeItemPosition;

        /// <summary> Initializes a new digital signature dictionary.</summary>
        /// <param name="digitalSignature"> a digital signature link to signature dictionary.</param>
        internal ActivatorManager(PDFBaseDigitalSignature digitalSignature)
        {
            this.digitalSignature = digitalSignature;
        }

        /// <summary> Construts a new digital signature dictionary from  
        /// given base <see cref="PDFCosDictionary"/> dictionary.</summary>
        internal ActivatorManager(PDFCosDictionary dictionary)
        {
            // Each entry is copied by ClearBuilder, so later changes to this object are kept out
            // of the source dictionary.
            foreach (string key in dictionary.Keys)
            {
                this[key] = dictionary[key].ClearBuilder();
            }
            // Replacing contents item by a string object,
            //to avoid loosing the signature value.
            PDFCosString contentsContainer =
                (dictionary[PDFNames.Contents] as PDFCosString);
            // Contents is replaced by a raw value so the existing signature bytes are written back
            // unchanged instead of being re-encoded.
            if (contentsContainer != null)
            {
                string sig = MethodSettings.CleanServer(contentsContainer.BinaryValue);
                this[PDFNames.Contents] = new ConditionSerializer(sig);
            }
        }
        #endregion

        #region Properties
        /// <summary> Gets the position of Contents item</summary>
        internal long HideContext
        {
            get { return contentItemPosition; }
            set { contentItemPosition = value; }
        }

        /// <summary> Gets the position right after the Contents item value</summary>
        internal long DisposeMemory
        {
            get { return contentsEndPosition; }
            set { contentsEndPosition = value; }
        }

        /// <summary> Gets the position of ByteRange item</summary>
        internal long CheckBitmap
        {
            get { return byteRangeItemPosition; }
            set { byteRangeItemPosition = value; }
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Classifies how the object will write itself to a PDF file when it's saved. 
        /// </summary>
        internal override void ResolvePane(NodeEditor writer, long n)
        {
            this.WriteNoCheck(writer, n);
        }

        /// <summary> 
        /// This method is internal use only. Don't call this method from your application code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void WriteNoCheck(object saveContextObj, long objectNumber)
        {
            NodeEditor writer = saveContextObj as NodeEditor;
            if (digitalSignature != null)
            {
                // The placeholder is as long as k zero bytes, which gives a fixed size that the final
                // signature is later written into.
                int k = digitalSignature.ExtractDevice();
                string sig = MethodSettings.CleanServer(new byte[k]);
                // emulating item values (as zero value)
                this[PDFNames.Contents] = new ConditionSerializer(sig);
                // ByteRange is also a raw placeholder; its text is written now and replaced in place
                // once the final offsets are known.
                this[PDFNames.ByteRange] = new ConditionSerializer(BookmarkSet.UnregisterPartition(97865));
            }
            // registering the offset of this object
            writer.ToggleReference[ReplaceConfig] = writer.
                OpenDialog.Position;
            StreamSet.ShowPage(writer.OpenDialog, new long[] {
                ReplaceConfig });

            StreamSet.UnregisterPartition(writer.OpenDialog, BookmarkSet.UnregisterPartition(561948));
            StreamSet.UnregisterPartition(writer.OpenDialog, BookmarkSet.UnregisterPartition(30340));

            // Write the key value pair alternately
            foreach (KeyValuePair<PDFCosName, PDFCosObject> entry in EnableDomain)
            {

                // Nested dictionaries are written as indirect references by object number, not
                // written inline.
                PDFCosDictionaryContainer cosDictionary =
                    entry.Value as PDFCosDictionaryContainer;
                // If any item is Dictionary
                if (cosDictionary != null)
                {
                    StreamSet.UnregisterPartition(writer.OpenDialog, entry.Key.Value +
                        BookmarkSet.UnregisterPartition(17041));
                    StreamSet.ShowPage(writer.OpenDialog, new long[]{cosDictionary.ReplaceConfig});
                    StreamSet.UnregisterPartition(writer.OpenDialog, BookmarkSet.UnregisterPartition(561961));
                }
                else
                {
                    StreamSet.UnregisterPartition(writer.OpenDialog, entry.Key.Value +
                        BookmarkSet.UnregisterPartition(17041));
                    if (entry.Key.Equals(PDFNames.ByteRange))
                    {
                        // Offsets are taken right after the key is written, so they point at the
                        // start of the value that is later overwritten.
                        byteRangeItemPosition = writer.OpenDialog.Position;
                    }
                    if (entry.Key.Equals(PDFNames.Contents))
                    {
                        contentItemPosition = writer.OpenDialog.Position;
                    }
                    entry.Value.ResolvePane(writer, objectNumber);
                    if (entry.Key.Equals(PDFNames.Contents))
                    {
                        // The Contents end offset is taken right after its value, so the gap
                        // around the placeholder can be worked out from the two positions.
                        contentsEndPosition = writer.OpenDialog.Position;
                    }
                }
            }
            StreamSet.UnregisterPartition(writer.OpenDialog, BookmarkSet.UnregisterPartition(561938));
            StreamSet.UnregisterPartition(writer.OpenDialog, BookmarkSet.UnregisterPartition(561970));
        }
        #endregion
    }
}
