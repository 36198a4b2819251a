/*
 * Holds a PDF color space imported from another document and writes it back out, either as text or
 * as an in-memory object tree. The ColorSpace string picks the family. A device family or Pattern
 * with an empty value becomes a bare name; every other case becomes an array that starts with the
 * family name and continues with family-specific operands: a nested space, an ICC stream, a high
 * index with lookup data, colorant names and a tint transform. SaveLink writes this object and its
 * dependents in one recursive pass, threading the object number by reference. A second path splits
 * the work over CountLink, AssignObjectToFirstPage, AssignObjectID and SaveObject, which branch on
 * the same family tests and recurse into the dependents. getPDFObject builds the same structure as
 * PDFPrimitive values, inlining nested spaces and lookup data instead of referencing them.
 */
using GARSALIX.Components.PDF4NET.PDFFile;
using System;
using System.Collections;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shading;
using GARSALIX.Components.PDF4NET.Graphics.PatternColor;
using GARSALIX.Components.PDF4NET.Functions;
using GARSALIX.Components.PDF4NET.IO;
using PDFObjectModel;
using PDFObjectParsing;
using PDFStreams;
using PDFPrimitives;
using PDFNames;
using PDFSecurity;
using PDFDictionaries;
using PDFStrings;

namespace PDFColorSpaces
{
    /// <summary>
    /// Color space definition of an imported PDF object.
    /// </summary>
    internal class ColorSpaceObject : PDFImportedObject
    {
        /// <summary>
        /// Family name including its leading slash, such as "/Indexed". Every method compares it
        /// with exact, case-sensitive string equality, so a value without the slash matches no
        /// branch.
        /// </summary>
        string lr = "";
        string ls = "";
        /// <summary>
        /// Raw PDF text for the family's operand. Cal, Lab and Pattern spaces without a nested
        /// object write it verbatim as a dictionary. Separation writes it as the colorant name, and
        /// DeviceN as the names array. An empty string lets a device family or Pattern be written
        /// as a bare name.
        /// </summary>
        string lt = "";
        /// <summary>
        /// Nested space: the base of Indexed, the alternate of Separation and DeviceN, or the
        /// operand of Cal, Lab and Pattern. Under Indexed, Separation and DeviceN, a nested device
        /// space is written inline as its name and recursion skips it; any other nested space is
        /// handled as a separate object.
        /// </summary>
        ColorSpaceObject lu = null;
        /// <summary>
        /// Highest valid index of an Indexed space, written as the number after the base space; it
        /// starts at -1 until set.
        /// </summary>
        int lv = -1;
        /// <summary>
        /// Lookup table held as a stream for an Indexed space; SaveLink and SaveObject reference it
        /// indirectly, while getPDFObject copies its decrypted bytes inline.
        /// </summary>
        PDFImportedStream lw = null;
        /// <summary>
        /// Lookup table held as raw bytes for an Indexed space, embedded as a string literal in the
        /// array rather than as a separate object.
        /// </summary>
        byte[] lx = null;
        /// <summary>
        /// Tint transform of a Separation or DeviceN space, saved as its own object and referenced
        /// after the alternate space.
        /// </summary>
        PDFFunction ly = null;
        /// <summary>
        /// ICC profile stream of an /ICCBased space. Every method dereferences it without a null
        /// test for that family, so it has to be set before any of them runs.
        /// </summary>
        PDFICCProfileStream lz = null;
        Hashtable ma = null;
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorSpaceObject"/> class.
        /// </summary>
        public ColorSpaceObject()
        {

        }

        /// <summary>
        /// Gets or sets the base color space.
        /// </summary>
        /// <value>The base color space.</value>
        public string ColorSpace
        {
            get
            {
                return lr;
            }
            set
            {
                lr = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the K color space key.
        /// </summary>
        /// <value>The name of the K color space key.</value>
        public string KColorSpaceKeyName
        {
            get
            {
                return ls;
            }
            set
            {
                ls = value;
            }
        }

        /// <summary>
        /// Gets or sets the color space value.
        /// </summary>
        /// <value>The color space value.</value>
        public string ColorSpaceValue
        {
            get
            {
                return lt;
            }
            set
            {
                lt = value;
            }
        }

        /// <summary>
        /// Gets or sets the color space.
        /// </summary>
        /// <value>The color space.</value>
        public ColorSpaceObject colorSpace
        {
            get
            {
                return lu;
            }
            set
            {
                lu = value;
            }
        }

        /// <summary>
        /// Gets or sets the HIVAL.
        /// </summary>
        /// <value>The HIVAL.</value>
        public int HIVAL
        {
            get
            {
                return lv;
            }
            set
            {
                lv = value;
            }
        }

        /// <summary>
        /// Gets or sets the stream.
        /// </summary>
        /// <value>The stream.</value>
        public PDFImportedStream Stream
        {
            get
            {
                return lw;
            }
            set
            {
                lw = value;
            }
        }

        /// <summary>
        /// Gets or sets the lookup.
        /// </summary>
        /// <value>The lookup.</value>
        public byte[] lookUp
        {
            get
            {
                return lx;
            }
            set
            {
                lx = value;
            }
        }

        /// <summary>
        /// Gets or sets the tint transform.
        /// </summary>
        /// <value>The tint transform.</value>
        public PDFFunction tintTransform
        {
            get
            {
                return ly;
            }
            set
            {
                ly = value;
            }
        }

        /// <summary>
        /// Gets or sets the stream2.
        /// </summary>
        /// <value>The stream2.</value>
        public PDFICCProfileStream Stream2
        {
            get
            {
                return lz;
            }
            set
            {
                lz = value;
            }
        }

        /// <summary>
        /// Gets or sets the color space param.
        /// </summary>
        /// <value>The color space param.</value>
        public Hashtable ColorSpaceParam
        {
            get
            {
                return ma;
            }
            set
            {
                ma = value;
            }
        }

        #region Engine Internal Methods
        /// <summary>
        /// Saves the link.
        /// </summary>
        /// <param name="pdfStream">The PDF stream.</param>
        /// <param name="objectNumber">The object number.</param>
        internal override void SaveLink(Stream pdfStream, ref int objectNumber)
        {
            // Returns early only when this object was already written to this same stream; writing
            // to a different stream outputs it again.
            if ((isObjectSaved) && (lastSaveObjectStream == pdfStream))
                return;

            //*** Assign new object number
            this.objectID = objectNumber;
            // Before the text is built, objectID takes the current objectNumber. In the array path
            // the number is left off the header until the end (see the Insert call), so the text
            // starts as " 0 obj\n[" plus the family name.
            StringBuilder sbContents = new StringBuilder();
            // A device family or Pattern with no operand text becomes a bare name object, for
            // example "5 0 obj\n/DeviceRGB\nendobj\n". This branch formats with objectNumber
            // directly and returns before any dependents are visited.
            if (((ColorSpace == "/DeviceGray") || (ColorSpace == "/DeviceRGB") || (ColorSpace == "/DeviceCMYK") || (ColorSpace == "/Pattern")) && (ColorSpaceValue == ""))
            {
                sbContents.AppendFormat("{0} 0 obj\n{1}\nendobj\n", objectNumber, ColorSpace);
                // As in the array path, the base SaveLink runs before this object's text is
                // written.
                base.SaveLink(pdfStream, ref objectNumber);
                this.writeStringToStream(pdfStream, sbContents.ToString());
                return;
            }
            else
                sbContents.AppendFormat(" 0 obj\n[{0} ", ColorSpace);

            // For Cal, Lab and Pattern, a nested object always becomes its own indirect object,
            // even when it names a device family. This is unlike Indexed, Separation and DeviceN,
            // which inline device names.
            if ((ColorSpace == "/CalGray") || (ColorSpace == "/CalRGB") || (ColorSpace == "/Lab") || (ColorSpace == "/Pattern"))
            {
                if (colorSpace != null)
                {
                    colorSpace.setPreferences(document);
                    colorSpace.SaveLink(pdfStream, ref objectNumber);
                    // The child was saved just above through the shared objectNumber counter, so
                    // its object ID is known when the reference "n 0 R" is appended here.
                    sbContents.AppendFormat("{0} 0 R ", colorSpace.GetObjectID());
                }
                else
                {
                    // Without a nested object, the stored operand text, usually a dictionary such
                    // as the CalRGB parameters, is copied verbatim into the array.
                    sbContents.AppendFormat("{0}", ColorSpaceValue);
                }
            }

            // The profile stream is prepared and saved first, so its ID exists when the array
            // refers to it as the second element.
            if (ColorSpace == "/ICCBased")
            {
                Stream2.prepareForSave(document);
                Stream2.SaveLink(pdfStream, ref objectNumber);
                sbContents.AppendFormat("{0} 0 R", Stream2.GetObjectID());
            }

            // The output order follows the Indexed array layout: family, base, high index, lookup.
            // If both the byte lookup and the lookup stream are set, both are appended.
            if (ColorSpace == "/Indexed")
            {
                if (colorSpace != null)
                {
                    // Device base spaces need no object of their own, so only their name is
                    // written, for example "[/Indexed /DeviceRGB 255 ...".
                    if ((colorSpace.ColorSpace == "/DeviceGray") || (colorSpace.ColorSpace == "/DeviceRGB") || (colorSpace.ColorSpace == "/DeviceCMYK"))
                    {
                        sbContents.AppendFormat("{0} ", colorSpace.ColorSpace);
                    }
                    else
                    {
                        colorSpace.setPreferences(document);
                        colorSpace.SaveLink(pdfStream, ref objectNumber);
                        sbContents.AppendFormat("{0} 0 R ", colorSpace.GetObjectID());
                    }
                }
                // HIVAL is written as-is, so an unset value appears as -1.
                sbContents.AppendFormat("{0} ", HIVAL);
                if (lookUp != null)
                {
                    // The lookup bytes are passed through the document's security manager with
                    // this object's ID and generation 0. The string is therefore produced after
                    // objectID has been assigned above.
                    String lookUpTmp = Crypto.encryptAndEmbedIntoByteArray(document.SecurityManager, (int)this.objectID, 0, lookUp);
                    // Every '<' in the returned text is followed by CR LF, so the embedded data
                    // begins on a new line inside the array.
                    lookUpTmp = lookUpTmp.Replace("<", "<\r\n");
                    sbContents.AppendFormat("{0}", lookUpTmp);
                }
                // A lookup held as a stream is saved as its own object and referenced instead of
                // being embedded.
                if (Stream != null)
                {
                    Stream.prepareForSave(document);
                    Stream.SaveLink(pdfStream, ref objectNumber);
                    sbContents.AppendFormat("{0} 0 R", Stream.GetObjectID());
                }
            }

            // The Separation array is built as family, colorant name, alternate space, tint
            // transform reference, with the name written as raw text from ColorSpaceValue.
            if (ColorSpace == "/Separation")
            {
                // ColorSpaceValue must already contain valid PDF name syntax, such as "/Spot1"; no
                // slash is added here.
                sbContents.AppendFormat("{0} ", ColorSpaceValue);
                if (colorSpace != null)
                {
                    if ((colorSpace.ColorSpace == "/DeviceGray") || (colorSpace.ColorSpace == "/DeviceRGB") || (colorSpace.ColorSpace == "/DeviceCMYK"))
                    {
                        sbContents.AppendFormat("{0} ", colorSpace.ColorSpace);
                    }
                    else
                    {
                        colorSpace.setPreferences(document);
                        colorSpace.SaveLink(pdfStream, ref objectNumber);
                        sbContents.AppendFormat("{0} 0 R ", colorSpace.GetObjectID());
                    }
                }
                // The tint transform is prepared and saved before its reference is appended, so
                // GetObjectID returns the number it was written under.
                if (tintTransform != null)
                {
                    tintTransform.prepareForSave(document);
                    tintTransform.SaveLink(pdfStream, ref objectNumber);
                    sbContents.AppendFormat("{0} 0 R", tintTransform.GetObjectID());
                }
            }

            // DeviceN mirrors Separation, except that ColorSpaceValue holds the whole names array
            // text, for example "[/Cyan /Spot1]".
            if (ColorSpace == "/DeviceN")
            {
                // The names array text is emitted unchanged; only getPDFObject parses it into
                // separate names.
                sbContents.AppendFormat("{0} ", ColorSpaceValue);
                if (colorSpace != null)
                {
                    if ((colorSpace.ColorSpace == "/DeviceGray") || (colorSpace.ColorSpace == "/DeviceRGB") || (colorSpace.ColorSpace == "/DeviceCMYK"))
                    {
                        sbContents.AppendFormat("{0} ", colorSpace.ColorSpace);
                    }
                    else
                    {
                        colorSpace.setPreferences(document);
                        colorSpace.SaveLink(pdfStream, ref objectNumber);
                        sbContents.AppendFormat("{0} 0 R ", colorSpace.GetObjectID());
                    }
                }
                if (tintTransform != null)
                {
                    tintTransform.prepareForSave(document);
                    tintTransform.SaveLink(pdfStream, ref objectNumber);
                    sbContents.AppendFormat("{0} 0 R", tintTransform.GetObjectID());
                }
            }
            // The closing bracket is appended only after all dependents have been written to
            // pdfStream, so their objects come before this one in the output.
            sbContents.Append("]\nendobj\n");
            base.SaveLink(pdfStream, ref objectNumber);
            // The object number is put in front of the header last, turning " 0 obj\n[/Separation
            // ..." into, for example, "12 0 obj\n[/Separation ...".
            sbContents.Insert(0, objectID);
            this.writeStringToStream(pdfStream, sbContents.ToString());
        }

        /// <summary>
        /// Prepares for save.
        /// </summary>
        /// <param name="pdfStream">The PDF stream.</param>
        internal override void prepareForSave(Stream pdfStream)
        {
            // Among Cal, Lab and Pattern, only Pattern's nested space is prepared here, and only
            // when it is not a device family.
            if ((ColorSpace == "/Pattern") && (colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK"))
            {
                colorSpace.prepareForSave(pdfStream);
            }
            // The ICC profile stream is prepared unconditionally for this family.
            if (ColorSpace == "/ICCBased")
            {
                Stream2.prepareForSave(pdfStream);
            }
            // Indexed prepares a non-device base space and the lookup stream; the byte lookup
            // needs no preparation.
            if (ColorSpace == "/Indexed")
            {
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK"))
                {
                    colorSpace.prepareForSave(pdfStream);
                }
                if (Stream != null)
                {
                    Stream.prepareForSave(pdfStream);
                }
            }
            if (ColorSpace == "/Separation")
            {
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK"))
                {
                    colorSpace.prepareForSave(pdfStream);
                }
                if (tintTransform != null)
                {
                    tintTransform.prepareForSave(pdfStream);
                }
            }
            if (ColorSpace == "/DeviceN")
            {
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK"))
                {
                    colorSpace.prepareForSave(pdfStream);
                }
                if (tintTransform != null)
                {
                    tintTransform.prepareForSave(pdfStream);
                }
            }
            // Dependents are prepared before the base call for this object.
            base.prepareForSave(pdfStream);
        }

        /// <summary>
        /// Counts the link.
        /// </summary>
        /// <param name="processID">The process ID.</param>
        /// <returns></returns>
        internal override int CountLink(Guid processID)
        {
            // The base call runs first; isObjectCounted is only set at the end.
            base.CountLink(processID);
            int ret = 0;
            // ICCBased, Indexed, Separation and DeviceN dependents are counted, as is a nested Cal,
            // Lab or Pattern space that SaveLink saves.
            if ((ColorSpace == "/CalGray") || (ColorSpace == "/CalRGB") || (ColorSpace == "/Lab") || (ColorSpace == "/Pattern"))
            {
                // IsCounted keeps a space shared by several parents from being counted twice
                // within one processID. Here a device-named nested space is counted too, because
                // SaveObject writes it as its own object.
                if ((colorSpace != null) && (!colorSpace.IsCounted(processID)))
                {
                    ret += 1;
                    // Each uncounted dependent adds 1 for itself plus what its own CountLink
                    // returns. For example, a nested space that returns 2 makes ret grow by 3.
                    ret += colorSpace.CountLink(processID);
                }
            }
            if (ColorSpace == "/ICCBased")
            {
                // The profile stream is tested and counted without a null check, in line with the
                // other ICCBased paths.
                if (!Stream2.IsCounted(processID))
                {
                    ret += 1;
                    ret += Stream2.CountLink(processID);
                }
            }
            if (ColorSpace == "/Indexed")
            {
                // Device base spaces are inlined by name, so they produce no object and are
                // excluded from the count.
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK") && (!colorSpace.IsCounted(processID)))
                {
                    ret += 1;
                    ret += colorSpace.CountLink(processID);
                }
                // A lookup stream adds 1 plus its own count. An Indexed space with a non-device
                // base whose CountLink returns 0 and an uncounted lookup stream whose count is 0
                // yields 2.
                if ((Stream != null) && (!Stream.IsCounted(processID)))
                {
                    ret += 1;
                    ret += Stream.CountLink(processID);
                }
            }
            if (ColorSpace == "/Separation")
            {
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK") && (!colorSpace.IsCounted(processID)))
                {
                    ret += 1;
                    ret += colorSpace.CountLink(processID);
                }
                // Functions use their own IsLinkCounted and GetObjLinkCount pair instead of
                // IsCounted and CountLink, but contribute the same way: 1 plus their dependents.
                if ((tintTransform != null) && (!tintTransform.IsLinkCounted(processID)))
                {
                    ret += 1;
                    ret += tintTransform.GetObjLinkCount(processID);
                }
            }
            if (ColorSpace == "/DeviceN")
            {
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK") && (!colorSpace.IsCounted(processID)))
                {
                    ret += 1;
                    ret += colorSpace.CountLink(processID);
                }
                if ((tintTransform != null) && (!tintTransform.IsLinkCounted(processID)))
                {
                    ret += 1;
                    ret += tintTransform.GetObjLinkCount(processID);
                }
            }
            // The return value covers only dependents; as the branches show, the caller adds the 1
            // for this object itself.
            isObjectCounted = true;
            return ret;
        }

        /// <summary>
        /// Assigns the object to first page.
        /// </summary>
        /// <param name="firstPageID">The first page ID.</param>
        protected override internal void AssignObjectToFirstPage(int firstPageID)
        {
            // The first page ID is passed on to the ICCBased, Indexed, Separation and DeviceN
            // dependents; a nested Cal, Lab or Pattern space, though counted, is not assigned here.
            base.AssignObjectToFirstPage(firstPageID);
            if (ColorSpace == "/ICCBased")
            {
                Stream2.AssignObjectToFirstPage(firstPageID);
            }
            if (ColorSpace == "/Indexed")
            {
                // Device base spaces have no object to assign, so they are skipped, as in
                // CountLink.
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK"))
                {
                    colorSpace.AssignObjectToFirstPage(firstPageID);
                }
                if (Stream != null)
                {
                    Stream.AssignObjectToFirstPage(firstPageID);
                }
            }
            if (ColorSpace == "/Separation")
            {
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK"))
                {
                    colorSpace.AssignObjectToFirstPage(firstPageID);
                }
                if (tintTransform != null)
                {
                    tintTransform.AssignObjectToFirstPage(firstPageID);
                }
            }
            if (ColorSpace == "/DeviceN")
            {
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK"))
                {
                    colorSpace.AssignObjectToFirstPage(firstPageID);
                }
                if (tintTransform != null)
                {
                    tintTransform.AssignObjectToFirstPage(firstPageID);
                }
            }
        }

        /// <summary>
        /// Assigns the object ID.
        /// </summary>
        /// <param name="saveSessionID">The save session ID.</param>
        /// <param name="pdfObjectID">The PDF object ID.</param>
        protected override internal void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            // IDs are handed out to dependents before the base call for this object. The same ref
            // counter is passed down, so every object in the tree draws from one sequence.
            if ((ColorSpace == "/CalGray") || (ColorSpace == "/CalRGB") || (ColorSpace == "/Lab") || (ColorSpace == "/Pattern"))
            {
                if (colorSpace != null)
                {
                    // For Cal, Lab and Pattern, the nested space receives an ID even when it is a
                    // device family, because SaveObject always writes it as its own object.
                    colorSpace.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
            }
            // The profile stream gets its ID without a null check.
            if (ColorSpace == "/ICCBased")
            {
                Stream2.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            // For Indexed, only a non-device base space and the lookup stream need IDs; a byte
            // lookup is embedded in this object.
            if (ColorSpace == "/Indexed")
            {
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK"))
                {
                    colorSpace.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
                if (Stream != null)
                {
                    Stream.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
            }
            if (ColorSpace == "/Separation")
            {
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK"))
                {
                    colorSpace.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
                if (tintTransform != null)
                {
                    tintTransform.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
            }
            if (ColorSpace == "/DeviceN")
            {
                if ((colorSpace != null) && (colorSpace.ColorSpace != "/DeviceGray") && (colorSpace.ColorSpace != "/DeviceRGB") && (colorSpace.ColorSpace != "/DeviceCMYK"))
                {
                    colorSpace.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
                if (tintTransform != null)
                {
                    tintTransform.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
            }
            // The base call comes after all dependents have been handled.
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

        /// <summary>
        /// Saves the object.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="pdfStream">The PDF stream.</param>
        protected override internal void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            // The session ID guards against writing the same object twice when several parents
            // share it within one save.
            if (IsSaved(doc.SaveSessionID))
                return;
            StringBuilder objectDef = new StringBuilder();
            long saveBegin, saveEnd;
            // The bare-name case uses objectID, which AssignObjectID has already set. The array
            // header is written in full at once because, unlike SaveLink, the number is not
            // changed by dependents.
            if (((ColorSpace == "/DeviceGray") || (ColorSpace == "/DeviceRGB") || (ColorSpace == "/DeviceCMYK") || (ColorSpace == "/Pattern")) && (ColorSpaceValue == ""))
            {
                objectDef.AppendFormat("{0} 0 obj\n{1}\nendobj\n", this.objectID, ColorSpace);
                base.SaveObject(doc, pdfStream);
                saveBegin = pdfStream.Position;
                this.WriteObjectToStream(pdfStream, objectDef);
                // The written length is measured from the stream position after the base call, so
                // it covers only the bytes written by WriteObjectToStream.
                saveEnd = pdfStream.Position;
                // SaveRef records this object's ID together with the byte length just written, for
                // the document's cross-reference bookkeeping.
                doc.SaveRef(objectID, saveEnd - saveBegin);
                return;
            }
            else
                objectDef.AppendFormat("{0} 0 obj\n[{1} ", this.objectID, ColorSpace);

            // The family branches match SaveLink, but dependents are written through SaveObject
            // and keep the IDs they received in AssignObjectID.
            if ((ColorSpace == "/CalGray") || (ColorSpace == "/CalRGB") || (ColorSpace == "/Lab") || (ColorSpace == "/Pattern"))
            {
                if (colorSpace != null)
                {
                    // The child is written to pdfStream before this object's text, since objectDef
                    // is only flushed at the end.
                    colorSpace.SaveObject(doc, pdfStream);
                    objectDef.AppendFormat("{0} 0 R ", colorSpace.GetObjectID());
                }
                else
                {
                    objectDef.AppendFormat("{0}", ColorSpaceValue);
                }
            }

            if (ColorSpace == "/ICCBased")
            {
                Stream2.SaveObject(doc, pdfStream);
                objectDef.AppendFormat("{0} 0 R", Stream2.GetObjectID());
            }

            // Indexed output: base name or reference, HIVAL, then the byte lookup and/or the
            // lookup stream reference, as in SaveLink.
            if (ColorSpace == "/Indexed")
            {
                if (colorSpace != null)
                {
                    if ((colorSpace.ColorSpace == "/DeviceGray") || (colorSpace.ColorSpace == "/DeviceRGB") || (colorSpace.ColorSpace == "/DeviceCMYK"))
                    {
                        objectDef.AppendFormat("{0} ", colorSpace.ColorSpace);
                    }
                    else
                    {
                        colorSpace.SaveObject(doc, pdfStream);
                        objectDef.AppendFormat("{0} 0 R ", colorSpace.GetObjectID());
                    }
                }
                objectDef.AppendFormat("{0} ", HIVAL);
                if (lookUp != null)
                {
                    // The lookup is run through the security manager with this object's ID and
                    // generation 0, then each '<' is followed by CR LF, exactly as in SaveLink.
                    String lookUpTmp = Crypto.encryptAndEmbedIntoByteArray(doc.SecurityManager, (int)this.objectID, 0, lookUp);
                    lookUpTmp = lookUpTmp.Replace("<", "<\r\n");
                    objectDef.AppendFormat("{0}", lookUpTmp);
                }
                // The lookup stream is written before this object and referenced by ID.
                if (Stream != null)
                {
                    Stream.SaveObject(doc, pdfStream);
                    objectDef.AppendFormat("{0} 0 R", Stream.GetObjectID());
                }
            }

            // The colorant name comes from ColorSpaceValue as raw text, followed by the alternate
            // space and the tint transform reference.
            if (ColorSpace == "/Separation")
            {
                objectDef.AppendFormat("{0} ", ColorSpaceValue);
                if (colorSpace != null)
                {
                    if ((colorSpace.ColorSpace == "/DeviceGray") || (colorSpace.ColorSpace == "/DeviceRGB") || (colorSpace.ColorSpace == "/DeviceCMYK"))
                    {
                        objectDef.AppendFormat("{0} ", colorSpace.ColorSpace);
                    }
                    else
                    {
                        colorSpace.SaveObject(doc, pdfStream);
                        objectDef.AppendFormat("{0} 0 R ", colorSpace.GetObjectID());
                    }
                }
                if (tintTransform != null)
                {
                    tintTransform.SaveObject(doc, pdfStream);
                    objectDef.AppendFormat("{0} 0 R", tintTransform.GetObjectID());
                }
            }

            // The DeviceN names array text is copied unchanged before the alternate space and the
            // tint transform.
            if (ColorSpace == "/DeviceN")
            {
                objectDef.AppendFormat("{0} ", ColorSpaceValue);
                if (colorSpace != null)
                {
                    if ((colorSpace.ColorSpace == "/DeviceGray") || (colorSpace.ColorSpace == "/DeviceRGB") || (colorSpace.ColorSpace == "/DeviceCMYK"))
                    {
                        objectDef.AppendFormat("{0} ", colorSpace.ColorSpace);
                    }
                    else
                    {
                        colorSpace.SaveObject(doc, pdfStream);
                        objectDef.AppendFormat("{0} 0 R ", colorSpace.GetObjectID());
                    }
                }
                if (tintTransform != null)
                {
                    tintTransform.SaveObject(doc, pdfStream);
                    objectDef.AppendFormat("{0} 0 R", tintTransform.GetObjectID());
                }
            }
            objectDef.Append("]\nendobj\n");

            // Dependents have already been written by this point, so this object's bytes follow
            // theirs in pdfStream.
            base.SaveObject(doc, pdfStream);
            saveBegin = pdfStream.Position;
            this.WriteObjectToStream(pdfStream, objectDef);
            saveEnd = pdfStream.Position;
            // Length recorded for this object: saveEnd minus saveBegin, for example 40 bytes if
            // the stream advanced from 1000 to 1040.
            doc.SaveRef(objectID, saveEnd - saveBegin);
        }

        /// <summary>
        /// Gets the PDF object.
        /// </summary>
        /// <returns></returns>
        internal PDFPrimitive getPDFObject()
        {
            // The bare-name rule matches the save paths: a device family or Pattern with an empty
            // ColorSpaceValue returns a single PDFName instead of an array.
            if ((ColorSpace == "/DeviceGray") || (ColorSpace == "/DeviceRGB") || (ColorSpace == "/DeviceCMYK") || (ColorSpace == "/Pattern"))
            {
                if (ColorSpaceValue == "")
                {
                    return new PDFName(ColorSpace);
                }
            }

            // Every other case becomes an array whose first element is the family name; the
            // remaining elements are added per family below.
            PDFArrayObject pdfArray = new PDFArrayObject();
            pdfArray.Value.Add(new PDFName(ColorSpace));

            // Nested spaces are inlined as their own object trees through getPDFObject instead of
            // being referenced.
            if ((ColorSpace == "/CalGray") || (ColorSpace == "/CalRGB") || (ColorSpace == "/Lab") || (ColorSpace == "/Pattern"))
            {
                if (colorSpace != null)
                {
                    pdfArray.Value.Add(colorSpace.getPDFObject());
                }
                else
                {
                    // Without a nested object, the operand text is turned into ASCII bytes and
                    // parsed. Only a dictionary produces an element; any other text adds nothing
                    // beyond the family name.
                    byte[] colorSpaceValueBuffer = Encoding.ASCII.GetBytes(ColorSpaceValue);
                    //if a dictionary is embedded then extract its entries
                    if (PDFObjectParser.GetObjectType(colorSpaceValueBuffer) == PDFObjectType.Dictionary)
                    {
                        // The parsed dictionary is not copied as a whole. Only the keys listed
                        // under each family are moved into a new dictionary, and any absent key is
                        // simply left out.
                        PDFParsedDictionary dicPDF = PDFObjectParser.ParseDictionary(colorSpaceValueBuffer, null);
                        PDFDictionaryObject dicArray = new PDFDictionaryObject();
                        // CalGray keeps WhitePoint and BlackPoint as float arrays and Gamma as a
                        // single float.
                        if (ColorSpace == "/CalGray")
                        {
                            //*** White Point
                            byte[] value = dicPDF.getByKey("/WhitePoint");
                            if (value != null)
                            {
                                float[] tmp = PDFObjectParser.ParseFloatArray(value);
                                dicArray.SetFloatArray("/WhitePoint", tmp);
                            }
                            //*** Balck Point
                            value = dicPDF.getByKey("/BlackPoint");
                            if (value != null)
                            {
                                float[] tmp = PDFObjectParser.ParseFloatArray(value);
                                dicArray.SetFloatArray("/BlackPoint", tmp);
                            }
                            //*** Gamma
                            value = dicPDF.getByKey("/Gamma");
                            if (value != null)
                            {
                                // Gamma is parsed with the invariant culture, so "2.2" reads as
                                // 2.2 whatever the current locale's decimal separator.
                                float tmp = Single.Parse(Encoding.ASCII.GetString(value), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                dicArray.SetFloat("/Gamma", tmp);
                            }
                        }
                        // CalRGB keeps WhitePoint, BlackPoint, Matrix and Gamma, all as float
                        // arrays; here Gamma is an array, unlike CalGray.
                        if (ColorSpace == "/CalRGB")
                        {
                            //*** White Point
                            byte[] value = dicPDF.getByKey("/WhitePoint");
                            if (value != null)
                            {
                                float[] tmp = PDFObjectParser.ParseFloatArray(value);
                                dicArray.SetFloatArray("/WhitePoint", tmp);
                            }
                            //*** Balck Point
                            value = dicPDF.getByKey("/BlackPoint");
                            if (value != null)
                            {
                                float[] tmp = PDFObjectParser.ParseFloatArray(value);
                                dicArray.SetFloatArray("/BlackPoint", tmp);
                            }
                            //*** Matrix
                            value = dicPDF.getByKey("/Matrix");
                            if (value != null)
                            {
                                float[] tmp = PDFObjectParser.ParseFloatArray(value);
                                dicArray.SetFloatArray("/Matrix", tmp);
                            }
                            //*** Gamma
                            value = dicPDF.getByKey("/Gamma");
                            if (value != null)
                            {
                                float[] tmp = PDFObjectParser.ParseFloatArray(value);
                                dicArray.SetFloatArray("/Gamma", tmp);
                            }
                        }
                        // Lab keeps WhitePoint, BlackPoint and Range as float arrays.
                        if (ColorSpace == "/Lab")
                        {
                            //*** White Point
                            byte[] value = dicPDF.getByKey("/WhitePoint");
                            if (value != null)
                            {
                                float[] tmp = PDFObjectParser.ParseFloatArray(value);
                                dicArray.SetFloatArray("/WhitePoint", tmp);
                            }
                            //*** Balck Point
                            value = dicPDF.getByKey("/BlackPoint");
                            if (value != null)
                            {
                                float[] tmp = PDFObjectParser.ParseFloatArray(value);
                                dicArray.SetFloatArray("/BlackPoint", tmp);
                            }
                            //*** Range
                            value = dicPDF.getByKey("/Range");
                            if (value != null)
                            {
                                float[] tmp = PDFObjectParser.ParseFloatArray(value);
                                dicArray.SetFloatArray("/Range", tmp);
                            }
                        }
                        // The dictionary is added even if none of the listed keys were found, in
                        // which case it is empty.
                        pdfArray.Value.Add((PDFPrimitive)dicArray);
                    }
                }
            }

            if (ColorSpace == "/ICCBased")
            {
                // The ICC stream contributes its own object tree instead of a reference.
                pdfArray.Value.Add(Stream2.getPDFObject());
            }

            if (ColorSpace == "/Indexed")
            {
                if (colorSpace != null)
                {
                    if ((colorSpace.ColorSpace == "/DeviceGray") || (colorSpace.ColorSpace == "/DeviceRGB") || (colorSpace.ColorSpace == "/DeviceCMYK"))
                    {
                        pdfArray.Value.Add(new PDFName(colorSpace.ColorSpace));
                    }
                    else
                    {
                        pdfArray.Value.Add(colorSpace.getPDFObject());
                    }
                }
                // HIVAL becomes a numeric element, converted through double; an unset value gives
                // -1.
                pdfArray.Value.Add(new PDFNumber((double)HIVAL));
                if (lookUp != null)
                {
                    // The byte lookup is stored as a string object from the raw bytes. The
                    // security manager is used only in the text save paths.
                    PDFStringObject pdfStringLookUp = new PDFStringObject();
                    pdfStringLookUp.SetBytes(lookUp);
                    pdfArray.Value.Add(pdfStringLookUp);
                }
                if (Stream != null)
                {
                    PDFStringObject pdfStringLookUp = new PDFStringObject();
                    // A lookup held in a stream is decrypted with that stream's object ID and
                    // placed inline as a string, so in the tree both lookup forms look the same.
                    pdfStringLookUp.SetBytes(Crypto.decryptStreamData(Stream.getStreamData(), Stream.getObjectID()));
                    pdfArray.Value.Add(pdfStringLookUp);
                }
            }

            if (ColorSpace == "/Separation")
            {
                // ColorSpaceValue is wrapped as a single name. For DeviceN, where the text written
                // in SaveObject is the names array, it is parsed into an array of names instead.
                pdfArray.Value.Add(new PDFName(ColorSpaceValue));
                if (colorSpace != null)
                {
                    if ((colorSpace.ColorSpace == "/DeviceGray") || (colorSpace.ColorSpace == "/DeviceRGB") || (colorSpace.ColorSpace == "/DeviceCMYK"))
                    {
                        pdfArray.Value.Add(new PDFName(colorSpace.ColorSpace));
                    }
                    else
                    {
                        pdfArray.Value.Add(colorSpace.getPDFObject());
                    }
                }
                if (tintTransform != null)
                {
                    // The tint transform is inlined through CreatePDFObject rather than
                    // referenced.
                    pdfArray.Value.Add(tintTransform.CreatePDFObject());
                }
            }

            if (ColorSpace == "/DeviceN")
            {
                // Unlike Separation, the DeviceN operand is split into separate names, so a text
                // such as "[/Cyan /Spot1]" becomes an array of two names.
                pdfArray.Value.Add(ParseNameArray(ColorSpaceValue));
                if (colorSpace != null)
                {
                    if ((colorSpace.ColorSpace == "/DeviceGray") || (colorSpace.ColorSpace == "/DeviceRGB") || (colorSpace.ColorSpace == "/DeviceCMYK"))
                    {
                        pdfArray.Value.Add(new PDFName(colorSpace.ColorSpace));
                    }
                    else
                    {
                        pdfArray.Value.Add(colorSpace.getPDFObject());
                    }
                }
                if (tintTransform != null)
                {
                    pdfArray.Value.Add(tintTransform.CreatePDFObject());
                }
            }
            return pdfArray;
        }

        /// <summary>
        /// Turns the raw names array text of a DeviceN space into a PDFArrayObject of names. Empty
        /// or whitespace-only text gives an empty array, and null text throws
        /// NullReferenceException from Trim.
        /// </summary>
        private static PDFArrayObject ParseNameArray(string text)
        {
            PDFArrayObject names = new PDFArrayObject();
            // Trim is applied before the bracket trims, because TrimStart and TrimEnd only remove
            // the bracket characters themselves. For "[ /Cyan  /Magenta ]" the split yields " ",
            // "Cyan  " and "Magenta "; empty entries are removed by the split option.
            string[] parts = text.Trim().TrimStart('[').TrimEnd(']').Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in parts)
            {
                string name = part.Trim();
                // Whitespace-only pieces such as " " trim to empty and are skipped; the rest get
                // their slash back, giving "/Cyan" and "/Magenta". Name escapes such as #20 are
                // kept as written.
                if (name.Length > 0)
                    names.Value.Add(new PDFName("/" + name));
            }
            return names;
        }
        #endregion
    }
}
