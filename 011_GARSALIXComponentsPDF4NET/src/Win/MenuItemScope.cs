/*
 * Converts between raw PDF form-field dictionaries and the field objects of the forms layer, and
 * prepares widget appearances for output. ListBuilder walks a Fields array recursively, telling
 * hierarchy nodes from terminal fields, and hands each terminal dictionary to PrintQueue, which
 * picks a field class through ConnectTemplate's FT/Ff mapping. ReduceStore and QuoteAssistant work
 * in opposite directions: the first folds inherited ancestor entries and a dotted name into a
 * standalone dictionary, and the second rebuilds a parent chain from a dotted T. FindConnection
 * resolves default-appearance font names, and ConnectForm swaps fonts for encodable replacements
 * cached in a caller-supplied dictionary. ViewRegistry appends operators that draw a widget's
 * appearance stream, located by ExtractPackage, into a page content stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Forms;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Annotations;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Every member is static and the class has no fields, so no state is shared between calls; any
    /// caching lives in dictionaries the caller passes in.
    /// </summary>
    internal class MenuItemScope
    {
        /// <summary>
        /// Returns the widget annotation dictionary for a field: either the field itself when field
        /// and widget are merged, or a newly created single kid widget that takes over the field's
        /// widget-level entries.
        /// </summary>
        internal static PDFCosDictionary CleanVector(PDFCosDictionary lastTimer)
        {
            string subType = lastTimer.CheckDrive("Subtype", "");
            string sT = lastTimer.CheckDrive(PDFNames.T, "");
            PDFCosDictionaryContainer dic = null;
            var karr = lastTimer[PDFNames.Kids] as PDFCosArray;
            // A dictionary with no Kids that is a Widget with an empty T is a field merged with
            // its only widget, so it is returned unchanged and nothing is moved.
            if (karr == null)
            {
                if (subType == PDFNames.Widget)
                {
                    if (sT == "")
                    {//Merged widget + parent field
                        dic = lastTimer as PDFCosDictionaryContainer;
                        return dic;
                    }
                }
            }

            // Every other dictionary reaches this point, including a Widget that has a T. The Kids
            // entry is replaced by a fresh array, so kids listed earlier are no longer referenced
            // from this dictionary.
            karr = new PDFCosArray();
            lastTimer[PDFNames.Kids] = karr;

            //Widget is not created yet, we need to create single FieldIndex widget for a field
            dic = new PDFCosDictionaryContainer();
            dic[PDFNames.Type] = PDFNames.Annot;
            dic[PDFNames.Subtype] = PDFNames.Widget;
            // The Parent link lets Parent-chain walks such as ConnectBuilder and the DR search in
            // FindConnection get from the widget back to the field.
            dic[PDFNames.Parent] = lastTimer;
            karr.Add(dic);

            // Moves each listed entry from the field to the widget and skips absent ones. Because
            // Subtype is moved too, a Subtype already on the field overwrites the Widget value set
            // above.
            DisablePackage("AA", lastTimer, dic);
            DisablePackage("Subtype", lastTimer, dic);
            DisablePackage("Ff", lastTimer, dic);
            DisablePackage("DA", lastTimer, dic);
            DisablePackage("Q", lastTimer, dic);
            DisablePackage("DS", lastTimer, dic);
            DisablePackage("DV", lastTimer, dic);
            DisablePackage("V", lastTimer, dic);
            DisablePackage("RV", lastTimer, dic);
            DisablePackage("Opt", lastTimer, dic);

            return dic;
        }

        /// <summary>
        /// Moves the entry named lastTimer from reasonCount to sessionList only when it is present.
        /// The source entry is set to null and any value already in the destination is overwritten.
        /// </summary>
        private static void DisablePackage(string lastTimer, PDFCosDictionary reasonCount, PDFCosDictionary sessionList)
        {
            PDFCosObject cosObj = reasonCount[lastTimer];
            if (cosObj != null)
            {
                reasonCount[lastTimer] = null;
                sessionList[lastTimer] = cosObj;
            }
        }

        /// <summary>
        /// Returns the dictionary's own non-empty T, or else the first non-empty T found walking up
        /// Parent links, or "" when none exists. For example, a widget without T whose parent has T
        /// "name" yields "name".
        /// </summary>
        internal static string ConnectBuilder(PDFCosDictionary lastTimer)
        {
            PDFCosDictionary crDic = lastTimer[PDFNames.Parent] as PDFCosDictionary;
            string fldName = lastTimer.CheckDrive("T", "");
            while (fldName == "" && crDic != null)
            {
                fldName = crDic.CheckDrive("T", "");
                crDic = crDic[PDFNames.Parent] as PDFCosDictionary;
            }

            return fldName;
        }

        /// <summary>
        /// Resolves the font resource named reasonCount. It looks first in the object's own normal
        /// appearance resources, then in DR font dictionaries up the Parent chain, then falls back
        /// to built-in Type1 dictionaries for a few standard names; otherwise it returns null.
        /// </summary>
        internal static PDFCosDictionary FindConnection(PDFCosDictionary lastTimer, string reasonCount)
        {
            PDFCosDictionary res = null;

            //Search on AP
            {
                // The appearance search looks only at lastTimer itself, following AP, then N, then
                // Resources, then Font. A non-dictionary N, such as a state dictionary of streams,
                // ends this search.
                var apDic = lastTimer[PDFNames.AP] as PDFCosDictionary;
                if (apDic != null)
                {
                    PDFCosDictionary nDic = apDic[PDFNames.N] as PDFCosDictionary;
                    if (nDic != null)
                    {
                        PDFCosDictionary resDic = nDic[PDFNames.Resources] as PDFCosDictionary;
                        if (resDic != null)
                        {
                            PDFCosDictionary fontDic = resDic[PDFNames.Font] as PDFCosDictionary;
                            if (fontDic != null)
                            {
                                res = fontDic[reasonCount] as PDFCosDictionary;
                            }
                        }
                    }
                }
            }

            // These are the DR lookup candidates in priority order: the requested name first, then
            // TiRo, then Cour as substitutes.
            var reqFonts = new string[] { reasonCount, "TiRo", "Cour" };

            //Search on DR
            int i = 0;
            // For each candidate, the loop walks from lastTimer up the Parent chain and checks
            // every DR Font dictionary; the first hit ends both loops. If the appearance search
            // already succeeded, the inner walk is skipped and the loop breaks on its first pass.
            do
            {
                PDFCosDictionary parentDic = lastTimer;
                if (res == null)
                {
                    while (parentDic != null)
                    {
                        PDFCosDictionary drDic = parentDic[PDFNames.DR] as PDFCosDictionary;
                        if (drDic != null)
                        {
                            PDFCosDictionary fontDic = drDic[PDFNames.Font] as PDFCosDictionary;
                            if (fontDic != null)
                            {
                                res = fontDic.ExitDomain(reqFonts[i],
                                    null);//don't try resolve as resource
                            }
                        }
                        if (res != null)
                            break;
                        parentDic = parentDic[PDFNames.Parent] as PDFCosDictionary;
                    }
                }
                if (res != null)
                    break;
                i++;
            } while (i != reqFonts.Length);

            //We have a better HELV Font to show
            if (res == null)
            {
                // Names are compared case-sensitively, so only these spellings match. TiRo and
                // Cour also map to Helvetica here, and any other unresolved name returns null.
                if (reasonCount == "Helv" || reasonCount == "HELV" || reasonCount == "TiRo" || reasonCount == "Cour")
                {
                    res = new PDFCosDictionaryContainer();
                    res[PDFNames.Type] = PDFNames.Font;
                    res[PDFNames.Subtype] = PDFNames.Type1;
                    res[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
                    res[PDFNames.BaseFont] = PDFNames.Helvetica;
                }
                else if (reasonCount == "ZaDb" || reasonCount == "ZADB")
                {
                    res = new PDFCosDictionaryContainer();
                    res[PDFNames.Type] = PDFNames.Font;
                    res[PDFNames.Subtype] = PDFNames.Type1;
                    res[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
                    res[PDFNames.BaseFont] = PDFNames.ZapfDingbats;
                }
            }

            return res;
        }

        /// <summary>
        /// Builds a standalone copy of a terminal field: it has no Parent, carries the full dotted
        /// name, and holds entries inherited from ancestors. It returns null for null input or when
        /// neither the field nor any ancestor walked has an FT.
        /// </summary>
        internal static PDFCosDictionary ReduceStore(PDFCosDictionary lastTimer)
        {
            if (lastTimer == null)
                return null;

            // Clearing Parent on the result detaches it from the hierarchy, so inherited values
            // must be copied in explicitly below.
            PDFCosDictionaryContainer fieldDic = new PDFCosDictionaryContainer(lastTimer);
            fieldDic[PDFNames.Parent] = null;

            //Collect terminal field name
            string fldName = lastTimer.CheckDrive("T", "");
            string fldType = lastTimer.CheckDrive("FT", "");
            var crDic = lastTimer[PDFNames.Parent] as PDFCosDictionary;
            while (crDic != null)
            {
                if (fldType == "")
                    fldType = crDic.CheckDrive("FT", "");

                string fldParent = crDic.CheckDrive("T", "");
                // The walk stops at the first ancestor without a T, so names and entries above it
                // are not collected.
                if (fldParent == "")
                    break;//Node is broken

                if (fldType == "")
                    fldType = crDic.CheckDrive("FT", "");


                // Each ancestor's T is prefixed to the name: leaf "b" under parent "a" under root
                // "form" becomes "form.a.b".
                fldName = fldName != "" ? fldParent + "." + fldName : fldParent;
                // Inheritance rule: any ancestor key except Kids and T that the result still lacks
                // is copied in through PublishEditor. Nearer ancestors are visited first, so their
                // values win.
                foreach (string key in crDic.Keys)
                {
                    if (key != "Kids" && //Deprecate kids
                        key != "T") //Deprecate name
                    {
                        if (fieldDic[key] == null)
                        {
                            fieldDic[key] = crDic[key].PublishEditor();
                        }
                        else if (key == PDFNames.Subtype || //Subtype is replaceable
                        crDic[PDFNames.AA] != null)//Merge additional actions
                        {
                            // When the key is already present, the ancestor's AA entries are
                            // copied into the result's AA, replacing entries with the same key
                            // rather than keeping the nearer one.
                            PDFCosDictionary aa = fieldDic[PDFNames.AA] as PDFCosDictionary;
                            if (aa == null)
                                aa = new PDFCosDictionary();

                            PDFCosDictionary src = crDic[PDFNames.AA] as PDFCosDictionary;

                            foreach (string key2 in src.Keys)
                            {
                                aa[key2] = src[key2].PublishEditor();
                            }

                            // A newly created AA dictionary is attached only when it received at
                            // least one entry.
                            if (aa.Count > 0)
                                fieldDic[PDFNames.AA] = aa;

                        }
                    }
                }

                crDic = crDic[PDFNames.Parent] as PDFCosDictionary;//Next
            }

            // The result is only returned when some FT was found on the field or an ancestor;
            // otherwise null is returned.
            if (fldType != "")
            {
                // The dotted name replaces the leaf T that was carried over from lastTimer.
                fieldDic[PDFNames.T] = new PDFCosString(fldName);
            }
            else
            {
                fieldDic = null;
            }
            return fieldDic;
        }

        /// <summary>
        /// Recursively converts a Fields or Kids array into PDFField objects added to reasonCount.
        /// Entries that are not dictionaries are skipped.
        /// </summary>
        internal static void ListBuilder(PDFCosArray lastTimer, PDFFieldCollection reasonCount)
        {
            for (int i = 0; i < lastTimer.Length; i++)
            {
                var fd = lastTimer[i] as PDFCosDictionary;
                if (fd != null)
                {
                    var kids = fd[PDFNames.Kids] as PDFCosArray;
                    // An absent or empty Kids array marks the dictionary as a terminal field.
                    bool hKids = kids != null && kids.Length > 0;
                    if (hKids)
                    {
                        // Only the first kid is inspected. If it is a Widget without T, the kids
                        // are widgets of this field and not child fields; a first kid that is not
                        // a dictionary also makes the entry terminal.
                        var childs = kids[0] as PDFCosDictionary;

                        if (childs != null)
                        {
                            var subType2 = childs.CheckDrive("Subtype", "");
                            string sT2 = childs.CheckDrive(PDFNames.T, "");
                            if (subType2 == PDFNames.Widget && sT2.Length == 0)
                            {//Its not a hierarchie node
                                hKids = false;
                            }
                        }
                        else
                        {//Its not a hierarchie node
                            hKids = false;
                        }
                    }

                    if (hKids)
                    {//Node
                        // Recursion depth equals the depth of the field hierarchy.
                        ListBuilder(kids, reasonCount);
                    }
                    else
                    {//Field
                        // Terminal fields are created with false as the second PrintQueue
                        // argument.
                        var field = PrintQueue(fd, false);
                        reasonCount.PrintQueue(field);
                    }
                }
            }
        }



        /// <summary>
        /// Splits a dotted T into a chain of new parent dictionaries and returns the topmost one.
        /// For "a.b.c", lastTimer gets T "c" and parent "b"; "b" gets parent "a"; each parent lists
        /// its child as its only kid, and "a" is returned.
        /// </summary>
        internal static PDFCosDictionary QuoteAssistant(PDFCosDictionary lastTimer)
        {
            string fldName = lastTimer.CheckDrive("T", "");
            string[] parts = fldName.Split('.');

            var dic = lastTimer;
            // For a name without dots, Split gives a single part, the loop does not run, and
            // lastTimer itself is returned with its T unchanged. Otherwise any existing Parent is
            // overwritten.
            lastTimer[PDFNames.T] = new PDFCosString(parts[parts.Length - 1]);
            for (int i = parts.Length - 2; i >= 0; i--)//Create hierarchy tree
            {
                PDFCosDictionaryContainer parentDic = new PDFCosDictionaryContainer();
                parentDic[PDFNames.T] = new PDFCosString(parts[i]);
                dic[PDFNames.Parent] = parentDic;
                PDFCosArray karr = new PDFCosArray();
                karr.Add(dic);
                parentDic[PDFNames.Kids] = karr;
                dic = parentDic;//Next parent
            }

            return dic;

        }


        /// <summary>
        /// Creates the PDFField subclass that matches the dictionary's FT and Ff. The name and
        /// reasonCount are passed to the constructor, and lastTimer is passed to every type except
        /// Unknown.
        /// </summary>
        internal static PDFField PrintQueue(PDFCosDictionary lastTimer, bool reasonCount)
        {
            string fldName = lastTimer.CheckDrive("T", "");
            string ft = lastTimer.CheckDrive(PDFNames.FT, "");
            int ff = lastTimer.RebuildContext("Ff", 0);
            PDFFieldType ftr = ConnectTemplate(ft, ff);
            // When the type cannot be determined from lastTimer, the immediate parent's FT and Ff
            // are used instead; only one level up is checked.
            if (ftr == PDFFieldType.Unknown)
            {//Try located it
                if (lastTimer[PDFNames.Parent] != null)
                {
                    var parentDic = lastTimer[PDFNames.Parent] as PDFCosDictionary;
                    if (parentDic != null)
                    {
                        // On this fallback the name always becomes the parent's T, even when
                        // lastTimer has its own T.
                        fldName = parentDic.CheckDrive("T", "");
                        string ft2 = parentDic.CheckDrive("FT", "");
                        ff = parentDic.RebuildContext("Ff", 0);
                        ftr = ConnectTemplate(ft2, ff);
                    }
                }
            }
            // A field with no usable name gets a random GUID string, so names differ between runs.
            if (fldName == "")
            {
                var guid = Guid.NewGuid();
                fldName = guid.ToString();
            }

            PDFField res = null;
            switch (ftr)
            {
                case PDFFieldType.TextBox:
                    res = new PDFTextBoxField(fldName, lastTimer, reasonCount);
                    break;
                case PDFFieldType.PushButton:
                    res = new PDFPushButtonField(fldName, lastTimer, reasonCount);
                    break;
                case PDFFieldType.CheckBox:
                    res = new PDFCheckBoxField(fldName, lastTimer, reasonCount);
                    break;
                case PDFFieldType.RadioButton:
                    res = new PDFRadioButtonField(fldName, lastTimer, reasonCount);
                    break;
                case PDFFieldType.ComboBox:
                    res = new PDFDropDownListField(fldName, lastTimer, reasonCount);
                    break;
                case PDFFieldType.ListBox:
                    res = new PDFListBoxField(fldName, lastTimer, reasonCount);
                    break;
                case PDFFieldType.Signature:
                    res = new PDFSignatureField(fldName, lastTimer, reasonCount);
                    break;
                // Unknown produces a bare PDFField carrying only the name, not bound to lastTimer
                // or to the flag.
                case PDFFieldType.Unknown:
                    res = new PDFField(fldName);
                    break;
            }
            return res;
        }

        /// <summary>
        /// Field type
        /// </summary>
        private static PDFFieldType ConnectTemplate(string lastTimer, int reasonCount)
        {
            // Maps FT plus Ff bits to a field type. Within each FT value the conditions are
            // mutually exclusive, so at most one assignment applies; an unmatched FT stays
            // Unknown.
            PDFFieldType res = PDFFieldType.Unknown;
            if (lastTimer == PDFNames.FieldText)
            {
                res = PDFFieldType.TextBox;
            }

            // For buttons, the 0x10000 bit means push button and takes priority. For example, Ff
            // 0x18000 gives PushButton even though the 0x8000 bit is set. Without it, 0x8000
            // selects RadioButton and its absence selects CheckBox.
            if (lastTimer == PDFNames.FieldButton &&
                (reasonCount & 0x00010000) == 0x00010000)
            {
                res = PDFFieldType.PushButton;
            }
            if (lastTimer == PDFNames.FieldButton &&
                (reasonCount & 0x00010000) != 0x00010000 &&
                (reasonCount & 0x00008000) != 0x00008000)
            {
                res = PDFFieldType.CheckBox;
            }
            if (lastTimer == PDFNames.FieldButton &&
                (reasonCount & 0x00010000) != 0x00010000 &&
                (reasonCount & 0x00008000) == 0x00008000)
            {
                res = PDFFieldType.RadioButton;
            }

            // For choice fields, the 0x20000 bit selects ComboBox; otherwise the field is a
            // ListBox.
            if (lastTimer == PDFNames.FieldChoice &&
                (reasonCount & 0x00020000) == 0x00020000)
            {
                res = PDFFieldType.ComboBox;
            }
            if (lastTimer == PDFNames.FieldChoice &&
                (reasonCount & 0x00020000) != 0x00020000)
            {
                res = PDFFieldType.ListBox;
            }

            // Signature fields ignore Ff.
            if (lastTimer == PDFNames.FieldSignature)
            {
                res = PDFFieldType.Signature;
            }
            return res;
        }


        /// <summary>
        /// Returns a font that can encode text for the mode computed from reasonCount. Replacement
        /// fonts are cached in sessionList under string keys so repeated calls share one instance.
        /// A null or empty reasonCount, or an unhandled mode, returns the original font.
        /// </summary>
        internal static PDFFont ConnectForm(PDFFont lastTimer, string reasonCount, Dictionary<string, object> sessionList)
        {
            PDFFont res = lastTimer;
            if (!string.IsNullOrEmpty(reasonCount))
            {
                // Mode values 1 to 4 are handled below; any other value leaves res as the original
                // font.
                var enc = ActivatorEventArgs.CleanVector(reasonCount);
                switch (enc)
                {
                    case 1: //Try reformat font encoding

                        // Mode 1: standard fonts are replaced by TrueType files loaded from fixed
                        // Windows font paths, with arial.ttf used for faces not listed.
                        var sfnt = lastTimer as PDFStandardFont;
                        if (sfnt != null)
                        {
                            string fnt = "C:\\Windows\\Fonts\\arial.ttf";
                            switch (sfnt.FontFace)
                            {
                                case PDFStandardFontFace.Helvetica:
                                    fnt = "C:\\Windows\\Fonts\\arial.ttf";
                                    break;
                                case PDFStandardFontFace.Courier:
                                    fnt = "C:\\Windows\\Fonts\\cour.ttf";
                                    break;
                                case PDFStandardFontFace.TimesRoman:
                                    fnt = "C:\\Windows\\Fonts\\times.ttf";
                                    break;
                            }

                            // Cache key is "TTF_" plus the file path, so all standard fonts that
                            // map to the same file share one TrueType instance.
                            if (sessionList.ContainsKey("TTF_" + fnt))
                            {
                                res = sessionList["TTF_" + fnt] as PDFTrueTypeFont;
                                break;
                            }

                            // If the stream cannot be obtained, the original standard font is
                            // returned.
                            Stream fontStream = OtfParser.ExtractPackage(fnt, 0);//Uncached, often
                            if (fontStream == null)
                                break;
                            res = new PDFTrueTypeFont(fontStream, 0, 10, true, true, null);
                            // The new font starts at size 10 in its constructor and is then given
                            // the original font's size. A cached instance keeps the size of the
                            // first font it replaced.
                            res.Size = lastTimer.Size;//Copy font size

                            fontStream = null;//Font shares stream

                            sessionList["TTF_" + fnt] = res;
                        }
                        else
                        {
                            // A TrueType font is replaced only when OpenPage is true, using
                            // CleanResource and caching under "TTF_" plus ListLine. Otherwise the
                            // font is returned unchanged.
                            var ttf = lastTimer as PDFTrueTypeFont;
                            if (ttf != null && ttf.OpenPage)
                            {//We can't encode this font, substitute it with a better one

                                if (sessionList.ContainsKey("TTF_" + ttf.ListLine))
                                {
                                    res = sessionList["TTF_" + ttf.ListLine] as PDFTrueTypeFont;
                                    break;
                                }

                                res = ttf.CleanResource();
                                sessionList["TTF_" + ttf.ListLine] = res;
                            }

                        }
                        break;

                    case 3:
                        {
                            // Modes 3, 4 and 2 share one pattern: a font whose UnregisterPartition
                            // is an IconEditor is kept, and any other font is replaced by a
                            // DirectoryResolver built from a different QueueHelper field and
                            // cached under its own key.
                            if (lastTimer.UnregisterPartition != null && lastTimer.UnregisterPartition as IconEditor != null)
                            {
                                res = lastTimer;//LookAside Font that is already encodeable
                            }
                            else
                            {
                                if (sessionList.ContainsKey("PDF4Net_FontEncoder1"))
                                {
                                    res = sessionList["PDF4Net_FontEncoder1"] as DirectoryResolver;
                                    break;
                                }

                                // Only one resolver exists per cache key, created with the size of
                                // the first font requested. Later calls reuse it whatever the size
                                // of their font.
                                res = new DirectoryResolver(QueueHelper.lineAvailable, lastTimer.Size);//Exceed encoder for stanard fonts
                                sessionList["PDF4Net_FontEncoder1"] = res;
                            }
                        }
                        break;
                    case 4:
                        {
                            if (lastTimer.UnregisterPartition != null)
                            {
                                if (lastTimer.UnregisterPartition as IconEditor != null)
                                {
                                    res = lastTimer;//LookAside Font that is already encodeable
                                    break;
                                }
                            }

                            if (sessionList.ContainsKey("PDF4Net_FontEncoder2"))
                            {
                                res = sessionList["PDF4Net_FontEncoder2"] as DirectoryResolver;
                                break;
                            }

                            res = new DirectoryResolver(QueueHelper.urlInitialized, lastTimer.Size);//Exceed encoder for special fonts
                            sessionList["PDF4Net_FontEncoder2"] = res;

                        }
                        break;
                    case 2:
                        {
                            if (lastTimer.UnregisterPartition != null)
                            {
                                if (lastTimer.UnregisterPartition as IconEditor != null)
                                {
                                    res = lastTimer;//LookAside Font that is already encodeable
                                    break;
                                }
                            }
                            if (sessionList.ContainsKey("PDF4Net_FontEncoder3"))
                            {
                                res = sessionList["PDF4Net_FontEncoder3"] as DirectoryResolver;
                                break;
                            }

                            res = new DirectoryResolver(QueueHelper.uriCache, lastTimer.Size);//Exceed encoder for open type fonts
                            sessionList["PDF4Net_FontEncoder3"] = res;

                        }
                        break;
                }
            }

            return res;
        }

        /// <summary>
        /// Returns the normal appearance stream of widget dictionary reasonCount, or null if none
        /// can be found. When AP is missing and an annotation is given, DeleteDevice is called on
        /// it and AP is read again.
        /// </summary>
        internal static PDFCosStream ExtractPackage(PDFAnnotation lastTimer, PDFCosDictionary reasonCount)
        {
            PDFCosStream res = null;
            var apDic = reasonCount[PDFNames.AP] as PDFCosDictionary;

            if (apDic == null)
            {//Exceptional case, create default appearance
                if (lastTimer != null)
                {
                    lastTimer.DeleteDevice();

                    apDic = reasonCount[PDFNames.AP] as PDFCosDictionary;//Re-Try
                }
            }

            if (apDic != null)
            {//AP must have N
                PDFCosDictionary nDic = apDic[PDFNames.N] as PDFCosDictionary;

                // When AS names a state, N is treated as a state dictionary and the stream for
                // that state is taken; a missing state gives null.
                string n = reasonCount.GetKeyValueAsString(PDFNames.AS, "");
                if (n != "" && nDic != null) //Always N stream for choice fields
                {
                    nDic = nDic[n] as PDFCosDictionary;
                }

                res = nDic as PDFCosStream;
            }

            // The found stream is marked as a Form XObject because ViewRegistry draws it with Do.
            if (res != null) //Must subtype exists
                res[PDFNames.Subtype] = PDFNames.Form;

            return res;
        }


        /// <summary>
        /// Appends to content stream sessionList the operators that draw a widget's appearance
        /// stream, scaled and translated to fill its Rect, and registers the stream as a page
        /// XObject. When categoryList is true, text fields with no value and no MK background or
        /// border colour are skipped.
        /// </summary>
        internal static void ViewRegistry(PDFAnnotation lastTimer, PDFCosDictionary reasonCount,
            Stream sessionList, bool categoryList)
        {

            #region Collect Box Info
            // The field type comes from the widget itself or from its immediate parent. The value
            // falls back to the parent's V when the widget's own V is absent or empty.
            if (categoryList)
            {//Write Widget Ap if not exists
                string fType = "";
                bool hParent = false;
                if (reasonCount[PDFNames.FT] != null)
                {//This field has been specified FT
                    fType = reasonCount.GetKeyValueAsString(PDFNames.FT, "");
                }
                else
                {//Find in parent chain
                    var prt = reasonCount[PDFNames.Parent] as PDFCosDictionary;
                    if (prt != null)
                    {
                        fType = prt.GetKeyValueAsString(PDFNames.FT, "");
                        hParent = true;
                    }
                }

                if (fType == PDFNames.FieldText)
                {
                    string v = "";
                    if (reasonCount[PDFNames.V] != null)
                    {
                        v = reasonCount.GetKeyValueAsString(PDFNames.V, "");
                        if (v == "" && hParent)
                            v = (reasonCount[PDFNames.Parent] as PDFCosDictionary).GetKeyValueAsString(PDFNames.V, "");
                    }
                    else if (hParent)
                        v = (reasonCount[PDFNames.Parent] as PDFCosDictionary).GetKeyValueAsString(PDFNames.V, "");

                    // An empty text field is drawn only when MK defines a BG or BC array;
                    // otherwise the method returns before touching the page.
                    if (v == "")
                    {

                        var mk = reasonCount[PDFNames.MK] as PDFCosDictionary;

                        if (mk == null)
                            return;//Nothing to be done

                        var bkCspDic = mk[PDFNames.BG] as PDFCosArray;
                        var borderCspDic = mk[PDFNames.BC] as PDFCosArray;

                        if (bkCspDic == null && borderCspDic == null)
                            return;//Appearance is Handling Draw
                    }
                }

            }

            var rectArr = reasonCount[PDFNames.Rect] as PDFCosArray;
            // A Rect that is missing or does not have exactly four numbers is ignored.
            if (rectArr == null || rectArr.Length != 4)
                return;

            double x1 = rectArr.GetElementAsNumber(0);
            double y1 = rectArr.GetElementAsNumber(1);
            double x2 = rectArr.GetElementAsNumber(2);
            double y2 = rectArr.GetElementAsNumber(3);

            // Corners are normalized so Rect works in either corner order: [300 250 100 200] gives
            // origin (100,200), width 200 and height 50.
            double ax = Math.Min(x1, x2);
            double ay = Math.Min(y1, y2);

            double width = Math.Abs(x2 - x1);
            double height = Math.Abs(y2 - y1);
            #endregion

            var resApDic = ExtractPackage(lastTimer, reasonCount);

            if (resApDic != null && width > 0 && height > 0)
            {
                var pageDic = reasonCount[PDFNames.P] as PDFCosDictionary;

                // Resources are taken from the page, then inherited from the nearest ancestor page
                // tree node through Parent. A new dictionary is attached to the page only when
                // none is found anywhere.
                var resDic = pageDic[PDFNames.Resources] as PDFCosDictionary;
                if (resDic == null)
                {
                    /*Resource must be single (not array) dictionary*/
                    var parentDic = pageDic;
                    resDic = parentDic[PDFNames.Resources] as PDFCosDictionary;
                    while (resDic == null)
                    {
                        parentDic = parentDic[PDFNames.Parent] as PDFCosDictionary;
                        if (parentDic == null)
                            break;
                        resDic = parentDic[PDFNames.Resources] as PDFCosDictionary;
                    }

                    if (resDic == null)
                    {
                        resDic = new PDFCosDictionary();
                        pageDic[PDFNames.Resources] = resDic;
                    }
                }

                var xobjDic = resDic[PDFNames.XObject] as PDFCosDictionary;

                if (xobjDic == null)
                {
                    xobjDic = new PDFCosDictionary();
                    resDic[PDFNames.XObject] = xobjDic;
                }
                var resMatrix = new PDFMatrix();

                //Calulate XObject Cm matrix
                var frmMatrixArr = resApDic[PDFNames.Matrix] as PDFCosArray;
                double[] resMatr = null;
                if (frmMatrixArr != null)
                {
                    resMatr = frmMatrixArr.DisconnectCondition();
                    // A Matrix with fewer than six numbers is padded with zeros and written back
                    // to the stream.
                    if (resMatr.Length < 6)
                    {
                        var m = new double[6];
                        Array.Copy(resMatr, m, resMatr.Length);
                        resMatr = m;
                        resApDic[PDFNames.Matrix] = new PDFCosArray(resMatr);
                    }
                    resMatrix = new PDFMatrix(resMatr[0], resMatr[1], resMatr[2],
                       resMatr[3], resMatr[4], resMatr[5]);
                }

                //Calculate XObject Bbox
                var bboxArr = resApDic[PDFNames.BBox] as PDFCosArray;
                // A missing BBox defaults to the unit square and is stored on the stream.
                if (bboxArr == null)
                {
                    bboxArr = new PDFCosArray(new double[] { 0, 0, 1, 1 });
                    resApDic[PDFNames.BBox] = bboxArr;
                }
                var bboxMetric = bboxArr.DisconnectCondition();


                // The BBox is transformed by the form matrix so the scale applies to the form's
                // drawn extent in form space.
                bboxMetric = resMatrix.TransformRectangle(bboxMetric[0], bboxMetric[1], bboxMetric[2], bboxMetric[3]);


                // Scale maps the transformed box onto Rect. For a Rect of 200 by 50 at (100,200)
                // and a box [10 5 110 30], the scale is 2 by 2 and the translation is (80,190),
                // which sends (10,5) to (100,200). A zero-width box gives scale 0.
                double xScale = bboxMetric[2] == bboxMetric[0] ? 0 : width / (bboxMetric[2] - bboxMetric[0]);
                double yScale = bboxMetric[3] == bboxMetric[1] ? 0 : height / (bboxMetric[3] - bboxMetric[1]);

                double xTrans = ax - bboxMetric[0] * xScale;
                double yTrans = ay - bboxMetric[1] * yScale;

                // Writing starts at the stream end, so existing page content is kept and the
                // widget is drawn on top of it, wrapped in q/Q so the cm does not leak.
                var stmLength = sessionList.Seek(0, SeekOrigin.End);//Append a new content
                BuilderType.DisablePackage(sessionList, "\nq\n");
                BuilderType.FindConnection(sessionList,
                    new double[] { xScale, 0, 0, yScale, xTrans, yTrans });
                BuilderType.DisablePackage(sessionList, " cm\n");

                //Register XObject to Page Resources
                int seq = 1;
                // Picks the first unused name FRM1, FRM2, and so on in the XObject dictionary, so
                // earlier forms are never overwritten.
                string xobject = "FRM" + seq.ToString();
                while (xobjDic[xobject] != null)
                {
                    seq++;
                    xobject = "FRM" + seq.ToString();
                }
                BuilderType.DisablePackage(sessionList, xobject + " Do\n");
                BuilderType.DisablePackage(sessionList, "Q\n");
                // The name is bound to the appearance stream after the Do operator referencing it
                // has been written.
                xobjDic[xobject] = resApDic;
            }
        }

    }
}
