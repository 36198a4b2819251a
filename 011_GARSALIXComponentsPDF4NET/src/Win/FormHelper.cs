/*
 * Writes a signature dictionary as an indirect object and records, during that write, the output
 * positions where the ByteRange and Contents values land. Callers read those positions through
 * LoadForm, SortMethod and UncheckDrive. One constructor takes a signature, and the value its
 * RebuildDeployment returns sizes the Contents reservation. The other constructor copies an
 * existing dictionary, replacing Contents with the string form of its bytes and ByteRange with a
 * fixed token. The three positions stay 0 until ClonePciture has run.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.DigitalSignatures;

namespace GARSALIX.Components.PDF4NET.Win
{
    class FormHelper : PDFCosDictionaryContainer
    {
        PDFDigitalSignature signature;
        /// <summary>
        /// Positions taken from context.FreePackage.Position during ClonePciture.
        /// </summary>
        long contentsStart;
        long contentsEnd;
        long byteRangeStart;

        internal FormHelper(PDFDigitalSignature signature)
        {
            this.signature = signature;
        }

        internal FormHelper(PDFCosDictionary obj)
        {

            //first copy all the key-values	
            foreach (string key in obj.Keys)
            {
                // Every key is taken over first, so the two assignments below overwrite the copied
                // Contents and ByteRange entries.
                this[key] = obj[key].BatchBuildTextFile();
            }
            PDFCosString contents = obj[PDFNames.Contents] as PDFCosString;
            if (contents != null)
            {


                string hexString = ActivatorOptions.BatchBuildPath(contents.BinaryValue);
                this[PDFNames.Contents] = new MethodAttribute(hexString);
            }
            // ByteRange is set to the fixed token whether or not obj had one.
            this[PDFNames.ByteRange] = new MethodAttribute(ConditionType.CloneToolbox(97285));
        }

        internal long LoadForm
        {
            get { return contentsStart; }
            set { contentsStart = value; }
        }

        internal long SortMethod
        {
            get { return contentsEnd; }
            set { contentsEnd = value; }
        }

        internal long UncheckDrive
        {
            get { return byteRangeStart; }
            set { byteRangeStart = value; }
        }

        internal override void ClonePciture(ConditionSettings context, long length)
        {
            // The Contents span is sized by the number signature.RebuildDeployment() returns, not
            // by any signature bytes.
            string hexString = ActivatorOptions.BatchBuildPath(new byte[signature.RebuildDeployment()]);

            //reserve space for the digital signature
            this[PDFNames.Contents] = new MethodAttribute(hexString);
            // Records where this object starts in the output, under its TestDomain key, before
            // anything of it is written.
            context.ClearDatabase[TestDomain] = context.FreePackage.Position;
            ProcessToken.SortWindow(context.FreePackage, new long[] { TestDomain });
            ProcessToken.CloneToolbox(context.FreePackage, ConditionType.CloneToolbox(265922));
            ProcessToken.CloneToolbox(context.FreePackage, ConditionType.CloneToolbox(30297));

            foreach (KeyValuePair<PDFCosName, PDFCosObject> pair in ViewTextFile)
            {
                // Values that are dictionary containers are written through SortWindow by their
                // TestDomain instead of inline.
                PDFCosDictionaryContainer container =
                    pair.Value as PDFCosDictionaryContainer;
                if (container != null)
                {
                    ProcessToken.CloneToolbox(context.FreePackage, pair.Key.Value +
                                                               ConditionType.CloneToolbox(16970));
                    ProcessToken.SortWindow(context.FreePackage, new long[] { container.TestDomain });
                    ProcessToken.CloneToolbox(context.FreePackage, ConditionType.CloneToolbox(266457));
                }
                else //just an object
                {
                    ProcessToken.CloneToolbox(context.FreePackage, pair.Key.Value +
                                                               ConditionType.CloneToolbox(16970));
                    //we will need placeholders later
                    if (pair.Key.Equals(PDFNames.ByteRange))
                    {
                        // Taken before the value is written, so it points at the start of the
                        // ByteRange value.
                        this.byteRangeStart = context.FreePackage.Position;
                    }
                    if (pair.Key.Equals(PDFNames.Contents))
                    {
                        this.contentsStart = context.FreePackage.Position;
                    }
                    // For Contents this writes the reserved string, so contentsEnd minus
                    // contentsStart is its written length.
                    pair.Value.ClonePciture(context, length);
                    if (pair.Key.Equals(PDFNames.Contents))
                    {
                        //remember where the contents end
                        this.contentsEnd = context.FreePackage.Position;
                    }
                }
            }
            ProcessToken.CloneToolbox(context.FreePackage, ConditionType.CloneToolbox(266447));
            ProcessToken.CloneToolbox(context.FreePackage, ConditionType.CloneToolbox(266466));
        }

    }
}
