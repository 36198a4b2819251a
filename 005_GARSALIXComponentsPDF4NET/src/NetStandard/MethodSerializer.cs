/*
 * Prepares the dictionaries of interactive form fields and their widgets, maps them to typed field
 * objects, picks fonts for them and draws widget appearances into page content. Every method is
 * static and the class has no fields, so all state travels through the arguments. Field trees are
 * walked recursively: each terminal dictionary becomes a typed field chosen from its own FT and Ff
 * entries, or from its direct parent's. Several lookups climb Parent links so that a nearer
 * dictionary wins for inherited entries such as DA, DR, FT and AA. Substitute fonts are cached in
 * a caller-owned dictionary so that repeated calls reuse one font object. The chosen normal
 * appearance stream is registered as an XObject and appended to a content stream as a scaled Do
 * call.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Annotations;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Макет преобразователя потока для поддержки Pdf формы.
    /// </summary>
    /// <remarks>2020-11-13</remarks>
    class MethodSerializer
    {

        /// <summary>
        /// Генерация контекста виджета
        /// </summary>
        /// <param name="parent">Словарь формы</param>
        /// <returns>Словарь словоря виджета</returns>
        internal static PDFCosDictionary GenerateContext(PDFCosDictionary parent)
        {
            // Missing entries read as empty strings, and the branch tests below compare against
            // that empty value.
            string subtype = parent.QuoteContext(PDFNames.Subtype, "");
            string widgetType = parent.QuoteContext(PDFNames.FT, "");

            PDFCosDictionaryContainer widget = null;
            PDFCosArray kidsArray = parent[PDFNames.Kids] as PDFCosArray;
            // A widget without Kids, of subtype Widget and without its own FT is used as is. A
            // field that already has Kids keeps them and null is returned. Any other dictionary is
            // treated as a field: its Kids become a new array holding one new widget, and the
            // widget keys are moved to that widget.
            if ((kidsArray == null) && (subtype == "/Widget") && (widgetType == ""))
            {
                widget = parent as PDFCosDictionaryContainer;
            }
            else if (kidsArray == null)
            {
                // The new Kids array is attached to the parent before anything is moved, so
                // afterwards the parent stays in the field role and the single new widget becomes
                // its only kid.
                kidsArray = new PDFCosArray();
                parent[PDFNames.Kids] = kidsArray;
                widget = new PDFCosDictionaryContainer();
                widget[PDFNames.Type] = PDFNames.Annot;
                widget[PDFNames.Subtype] = PDFNames.Widget;
                widget[PDFNames.Parent] = parent;
                kidsArray.Add(widget);

                // The keys are moved after the widget has been given Annot and Widget, so a Type
                // or Subtype that the parent has overwrites them. For example, a parent with
                // /Subtype /Widget and FT /Tx loses its Subtype, and the widget keeps /Widget.
                CloneServer(PDFNames.Type, parent, widget);
                CloneServer(PDFNames.Subtype, parent, widget);
                CloneServer(PDFNames.Rect, parent, widget);
                CloneServer(PDFNames.AP, parent, widget);
                CloneServer(PDFNames.AA, parent, widget);
                CloneServer(PDFNames.AS, parent, widget);
                CloneServer(PDFNames.F, parent, widget);
                CloneServer(PDFNames.MK, parent, widget);
                CloneServer(PDFNames.BS, parent, widget);
                CloneServer(PDFNames.P, parent, widget);
            }



            // The result is null when the parent already had a Kids array, and neither that array
            // nor the parent is changed.
            return widget;
        }

        /// <summary>
        /// Клонирование объекта заданного имени, в случае выявления конфликта перемещение данного объекта
        /// </summary>
        /// <param name="key">Имя объекта подлежащего клонированию</param>
        /// <param name="parent">Исходный словарь</param>
        /// <param name="dest">Целевой словарь</param>
        private static void CloneServer(string key, PDFCosDictionary parent, PDFCosDictionary dest)
        {

            // This is a move, not a copy: the entry is cleared in the source. A missing or null
            // entry leaves the destination untouched, so its preset values survive.
            PDFCosObject value = parent[key];
            if (value != null)
            {
                parent[key] = null;
                dest[key] = value;
            }
        }

        /// <summary>
        /// Предоставление дополнительных данных по форме
        /// </summary>
        /// <param name="parent">Словарь виджета</param>
        /// <returns>данные по форме</returns>
        internal static string AddAddin(PDFCosDictionary parent)
        {

            // Returns the first non-empty DA string, starting at the widget and then climbing its
            // Parent chain, or an empty string when none is found.
            PDFCosDictionary thisparent = parent[PDFNames.Parent] as PDFCosDictionary;
            string text = parent.QuoteContext(PDFNames.DA, "");
            // Example: a widget without DA whose parent has no DA and whose grandparent has DA
            // "/Helv 0 Tf" returns the grandparent's string.
            while ((text == "") && (thisparent != null))
            {
                text = thisparent.QuoteContext(PDFNames.DA, "");
                thisparent = thisparent[PDFNames.Parent] as PDFCosDictionary;
            }

            return text;
        }

        /// <summary>
        /// Определение словаря раздела при его отсутствии генерация 
        /// </summary>
        /// <param name="parent">Словарь виджета</param>
        /// <param name="fontName">Имя раздела</param>
        /// <returns>Словарь раздела</returns>
        internal static PDFCosDictionary ResolvePartition(PDFCosDictionary parent, string fontName)
        {

            PDFCosDictionary fontDict = null;

            // Step one looks only in the widget's normal appearance resources, AP, then N, then
            // Resources, then Font, under the exact requested name.
            PDFCosDictionary ap = parent[PDFNames.AP] as PDFCosDictionary;
            if (ap != null)
            {

                PDFCosDictionary ap_n = ap[PDFNames.N] as PDFCosDictionary;
                if (ap_n != null)
                {

                    PDFCosDictionary ap_n_resources = ap_n[PDFNames.Resources] as PDFCosDictionary;
                    if (ap_n_resources != null)
                    {

                        PDFCosDictionary ap_n_resources_fonts = ap_n_resources[PDFNames.Font] as PDFCosDictionary;
                        if (ap_n_resources_fonts != null)
                        {
                            fontDict = ap_n_resources_fonts[fontName] as PDFCosDictionary;
                        }
                    }
                }
            }

            // Step two tries the candidate names in order. Each name is searched up the whole DR
            // chain before the next name is tried, so a requested name in a distant ancestor beats
            // "/Helv" in the widget itself.
            string[] fountFamily = new[] { fontName, "/Helv", "/Helvetica" };

            for (int i = 0; i < fountFamily.Length; i++)
            {
                PDFCosDictionary current_parent = parent;

                if (fontDict == null)
                {
                    while (current_parent != null)
                    {
                        PDFCosDictionary DR = current_parent[PDFNames.DR] as PDFCosDictionary;
                        if (DR != null)
                        {
                            PDFCosDictionary DR_FONTS = DR[PDFNames.Font] as PDFCosDictionary;
                            if (DR_FONTS != null)
                            {
                                // The result of DisconnectGroup for the candidate name counts as
                                // found when it is non-null, and that ends both loops.
                                fontDict = DR_FONTS.DisconnectGroup(fountFamily[i], null);
                            }
                        }
                        if (fontDict != null) break;
                        current_parent = current_parent[PDFNames.Parent] as PDFCosDictionary;
                    }
                }
                if (fontDict != null) break;
            }


            // Step three applies only when no dictionary was found. It builds a new Type1 font
            // dictionary with WinAnsiEncoding for the listed names; it is not stored in any
            // resources.
            if (fontDict == null)
            {
                switch (fontName)
                {
                    case "/Helv":
                    case "/Arial":
                    case "/ArialMT":
                    case "/Helvetica":
                        fontDict = new PDFCosDictionaryContainer();
                        fontDict[PDFNames.Type] = PDFNames.Font;
                        fontDict[PDFNames.Subtype] = PDFNames.Type1;
                        fontDict[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
                        fontDict[PDFNames.BaseFont] = PDFNames.Helvetica;
                        break;
                    case "/Cour":
                    case "/Courier":
                        fontDict = new PDFCosDictionaryContainer();
                        fontDict[PDFNames.Type] = PDFNames.Font;
                        fontDict[PDFNames.Subtype] = PDFNames.Type1;
                        fontDict[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
                        fontDict[PDFNames.BaseFont] = PDFNames.Courier;
                        break;
                    // Any other name with no dictionary found returns null, for example "/TiRo"
                    // when no candidate exists anywhere.
                    default:
                        break;
                }
            }

            return fontDict;
        }

        /// <summary>
        /// Генерация иконки виджета в базовой позиции, в основном начертании сколько рассчитано системой форм. 
        /// Нежелательные объекты форм удалены
        /// </summary>
        /// <param name="parent">Словарь иконки виджета</param>
        /// <returns>Словарь иконки виджета в базовой позиции</returns>
        internal static PDFCosDictionary OpenIcon(PDFCosDictionary parent)
        {
            // Builds a detached copy of a terminal field dictionary. Inherited entries from titled
            // ancestors are merged in and T is set to the full dotted name.
            if (parent == null) return null;

            PDFCosDictionaryContainer dict = new PDFCosDictionaryContainer(parent);
            // The copy's Parent is cleared, so the result is not linked into the tree.
            dict[PDFNames.Parent] = null;

            string name = parent.QuoteContext(PDFNames.T, "");
            string ft = parent.QuoteContext(PDFNames.FT, "");

            PDFCosDictionary current_parent = parent[PDFNames.Parent] as PDFCosDictionary;
            while (current_parent != null)
            {
                // FT is read before the T check, so an untitled ancestor can still provide FT even
                // though its other keys are not merged and the walk stops there.
                if (ft == "") ft = current_parent.QuoteContext(PDFNames.FT, "");
                string parent_name = current_parent.QuoteContext(PDFNames.T, "");
                if (parent_name == "") break;

                if (ft == "") ft = current_parent.QuoteContext(PDFNames.FT, "");

                // Example: a widget T "city" under "addr" under "form" gives "form.addr.city". An
                // untitled widget under "form" gives "form".
                name = (name == "") ? parent_name : parent_name + "." + name;

                foreach (string key in current_parent.Keys)
                {
                    if (key == PDFNames.Kids) continue;
                    if (key == PDFNames.Parent) continue;
                    // Nearer dictionaries win: an inherited key is copied only when the copy lacks
                    // it, except AA, where ancestor actions are merged in only for trigger keys the
                    // copy lacks.
                    if (dict[key] == null)
                    {
                        // The ancestor's value is taken through ViewContext and stored only when
                        // the copy has no such entry, so the nearest level wins.
                        dict[key] = current_parent[key].ViewContext();
                        continue;
                    }
                    if ((key == PDFNames.AA) && (current_parent[PDFNames.AA] != null))
                    {
                        PDFCosDictionary aa = dict[PDFNames.AA] as PDFCosDictionary;
                        if (aa == null) aa = new PDFCosDictionary();

                        PDFCosDictionary aa_current = current_parent[PDFNames.AA] as PDFCosDictionary;
                        foreach (string akey in aa_current.Keys)
                        {
                            if (aa[akey] == null) aa[akey] = aa_current[akey].ViewContext();
                        }
                        if (aa.Count > 0) dict[PDFNames.AA] = aa;
                        continue;
                    }
                }


                current_parent = current_parent[PDFNames.Parent] as PDFCosDictionary;
            }

            // When no FT is found on the widget or on the titled ancestors walked, the dictionary
            // is not treated as a field and null is returned.
            if (ft != "")
            {
                dict[PDFNames.T] = new PDFCosString(name);
            }
            else { dict = null; }


            return dict;
        }

        /// <summary>
        /// Разбор дерева кидов
        /// </summary>
        /// <param name="parent">Массив кидов</param>
        /// <param name="list">Коллекция полей</param>
        internal static void ResolveDisk(PDFCosArray parent, PDFFieldCollection list)
        {
            // Walks a Kids array depth-first and adds one field object to the list for each
            // terminal entry. Entries that are not dictionaries are skipped.
            for (int i = 0; i < parent.Length; i++)
            {
                PDFCosDictionary widget = parent[i] as PDFCosDictionary;
                if (widget != null)
                {
                    PDFCosArray kids = widget[PDFNames.Kids] as PDFCosArray;

                    // An entry counts as non-terminal only when Kids is non-empty and its first
                    // element is a dictionary. Only that first element is examined.
                    bool isfield = (kids != null) && (kids.Length > 0);
                    if (isfield)
                    {
                        PDFCosDictionary kid = kids[0] as PDFCosDictionary;
                        if (kid != null)
                        {
                            string subtype = kid.QuoteContext(PDFNames.Subtype, "");
                            string name = kid.QuoteContext(PDFNames.T, "");
                            if (subtype == "/Widget")
                            {
                                // A first kid of subtype /Widget with no T means the kids are just
                                // widgets, so this entry is the terminal field itself.
                                if (name.Length == 0) isfield = false;
                            }
                        }
                        else { isfield = false; }
                    }

                    if (isfield)
                    {
                        ResolveDisk(kids, list);
                    }
                    else
                    {
                        // Terminal entries are converted with memory false and passed to the
                        // collection's own UncheckForm.
                        PDFField field = UncheckForm(widget, false);
                        list.UncheckForm(field);
                    }

                }
            }
        }

        /// <summary>
        /// Генерация цикла для поля
        /// </summary>
        /// <param name="parent">Словарь поля</param>
        /// <returns>Словарь цикла</returns>
        internal static PDFCosDictionary ClearEditor(PDFCosDictionary parent)
        {
            // Turns a dotted T into a chain of new ancestors and returns the top one. Example:
            // "a.b.c" sets T "c" on the given dictionary, then creates "b" with Kids [given] and
            // "a" with Kids ["b"], each child pointing to it through Parent; "a" is returned and
            // has no Parent.
            string[] subname = parent.QuoteContext(PDFNames.T, "").Split(new[] { '.' });

            PDFCosDictionary dict = parent;
            // With no dot, or an empty T, the loop does not run and the given dictionary is
            // returned with T unchanged in value.
            parent[PDFNames.T] = new PDFCosString(subname[subname.Length - 1]);
            for (int i = subname.Length - 2; i >= 0; i--)
            {
                PDFCosDictionaryContainer parent_dict = new PDFCosDictionaryContainer();
                parent_dict[PDFNames.T] = new PDFCosString(subname[i]);
                // The child is linked upward before the new parent gets its Kids array, so after
                // each pass both directions of the link exist.
                dict[PDFNames.Parent] = parent_dict;
                PDFCosArray kids = new PDFCosArray();
                kids.Add(dict);
                parent_dict[PDFNames.Kids] = kids;
                dict = parent_dict;
            }


            return dict;
        }


        /// <summary>
        /// Определение поля соответствующего виджету.
        /// </summary>
        /// <param name="parent">Словарь виджета</param>
        /// <param name="memory"> хранение соответствия имен двух полей в алгоритме связывания полей   false = для записи true = для чтения </param>
        /// <returns>Форма соответствующая заданному виджету</returns>
        internal static PDFField UncheckForm(PDFCosDictionary parent, bool memory)
        {

            // Creates the typed field object for a widget or field dictionary. The memory flag is
            // passed unchanged to the field constructor.
            string name = parent.QuoteContext(PDFNames.T, "");
            string ft = parent.QuoteContext(PDFNames.FT, "");
            // A missing Ff reads as 0, which with /Btn selects a checkbox and with /Ch a list box.
            int ff = parent.RegisterWindow(PDFNames.Ff, 0);


            PDFFieldType fieldType;
            fieldType = AddProcess(ft, ff);


            // The fallback reads only the direct parent, not further ancestors. The name is then
            // taken from that parent even if it is empty.
            if (fieldType == PDFFieldType.Unknown)
            {
                if (parent[PDFNames.Parent] != null)
                {
                    PDFCosDictionary thisparent = parent[PDFNames.Parent] as PDFCosDictionary;
                    if (thisparent != null)
                    {
                        name = thisparent.QuoteContext(PDFNames.T, "");

                        string thisft = thisparent.QuoteContext(PDFNames.FT, "");
                        int thisff = thisparent.RegisterWindow(PDFNames.Ff, 0);

                        fieldType = AddProcess(thisft, thisff);
                    }
                }
            }


            // An empty name gets a new random Guid string, so such fields never share a name and
            // the name differs on each call.
            if (name == "") { name = Guid.NewGuid().ToString(); }
            PDFField field = null;
            // Unknown yields a bare PDFField; any enum value not listed here leaves the result
            // null.
            switch (fieldType)
            {
                case PDFFieldType.TextBox: field = new PDFTextBoxField(name,
                    parent,
                    memory);
                    break;

                case PDFFieldType.PushButton: field = new PDFPushButtonField(
                    name,
                    parent,
                    memory);
                    break;

                case PDFFieldType.CheckBox: field = new PDFCheckBoxField(
                    name,
                    parent,
                    memory);
                    break;

                case PDFFieldType.RadioButton: field = new PDFRadioButtonField(
                    name,
                    parent,
                    memory);
                    break;

                case PDFFieldType.ComboBox: field = new PDFDropDownListField(
                    name,
                    parent,
                    memory);
                    break;

                case PDFFieldType.ListBox: field = new PDFListBoxField(
                    name,
                    parent,
                    memory);
                    break;

                case PDFFieldType.Signature: field = new PDFSignatureField(
                    name,
                    parent,
                    memory);
                    break;

                case PDFFieldType.Unknown: field = new PDFField(name);
                    break;
                default:
                    break;
            }

            return field;
        }

        private static PDFFieldType AddProcess(string ft, int ff)
        {
            // The conditions exclude each other, so at most one assignment runs. An unrecognized
            // or empty FT stays Unknown.
            PDFFieldType type = PDFFieldType.Unknown;
            if (ft == "/Tx") { type = PDFFieldType.TextBox; }
            // Example with /Btn: Ff 65536 gives PushButton even when bit 32768 is also set; 32768
            // alone gives RadioButton; neither bit gives CheckBox.
            if ((ft == "/Btn") &&
                ((ff & 65536) == 65536)) { type = PDFFieldType.PushButton; }
            if ((ft == "/Btn") &&
                ((ff & 65536) != 65536) &&
                ((ff & 32768) != 32768)) { type = PDFFieldType.CheckBox; }
            if ((ft == "/Btn") &&
                ((ff & 65536) != 65536) &&
                ((ff & 32768) == 32768)) { type = PDFFieldType.RadioButton; }
            if ((ft == "/Ch") &&
                ((ff & 131072) == 131072)) { type = PDFFieldType.ComboBox; }
            if ((ft == "/Ch") &&
                ((ff & 131072) != 131072)) { type = PDFFieldType.ListBox; }
            if (ft == "/Sig") { type = PDFFieldType.Signature; }
            return type;
        }

        /// <summary>
        /// Определение шрифта для формы с поддержкой недостающих глифов
        /// </summary>
        /// <param name="font">Шрифт формы</param>
        /// <param name="defaultFontName">Данные по форме</param>
        /// <param name="fontHandler">хранитель соответствий шрифтов при обработке потока</param>
        /// <returns>Шрифт для формы</returns>
        internal static PDFFont ConnectQueue(PDFFont font, string defaultFontName, Dictionary<string, object> fontHandler)
        {
            // Returns the input font unless the code for defaultFontName asks for a substitute.
            // Substitutes are stored in fontHandler under "Font:" keys and reused on later calls.
            PDFFont nfont = font;

            // A null or empty name returns the font unchanged, without calling DatabaseList.
            if (!string.IsNullOrEmpty(defaultFontName))
            {
                int nn = DatabaseList.GenerateContext(defaultFontName);
                // The integer from DatabaseList.GenerateContext selects the branch. Zero and any
                // value that is not listed keep the original font.
                switch (nn)
                {
                    case 0:
                        break;
                    case 1:
                        // A standard font is replaced by a TrueType font loaded by family name.
                        // The name is chosen from the font face, and a face that is not listed
                        // keeps the first name.
                        PDFStandardFont fnt = font as PDFStandardFont;
                        if (fnt != null)
                        {
                            string fontName = "Arial";
                            switch (fnt.FontFace)
                            {
                                case PDFStandardFontFace.Helvetica:
                                    fontName = "Arial";
                                    break;
                                case PDFStandardFontFace.Courier:
                                    fontName = "Courier New";
                                    break;
                                case PDFStandardFontFace.TimesRoman:
                                    fontName = "Times New Roman";
                                    break;
                            }
                            // A cached entry is returned as it is, so it keeps the size of the
                            // font that first created it rather than the current font's size.
                            if (fontHandler.ContainsKey("Font:" + fontName))
                            {
                                nfont = fontHandler["Font:" + fontName] as PDFTrueTypeFont;
                                break;
                            }

                            // When OtfParser returns no stream, the standard font is kept.
                            Stream stream = OtfParser.ClearEditor(fontName, 0);
                            if (stream == null) break;
                            nfont = new PDFTrueTypeFont(stream, 0, 10, true, true, null);
                            // The new font copies the requested size before it is cached, so this
                            // size is the one later cache hits get.
                            nfont.Size = font.Size;
                            stream = null;

                            fontHandler["Font:" + fontName] = nfont;
                            break;
                        }

                        // A TrueType font is replaced only when SplitSymbol is set. The
                        // EnableOutline result is cached under its DisableCondition value.
                        PDFTrueTypeFont tfnt = font as PDFTrueTypeFont;
                        if ((tfnt == null) || (!tfnt.SplitSymbol)) break;
                        if (fontHandler.ContainsKey("Font:" + tfnt.DisableCondition))
                        {
                            nfont = fontHandler["Font:" + tfnt.DisableCondition] as PDFTrueTypeFont;
                            break;
                        }
                        nfont = tfnt.EnableOutline();
                        fontHandler["Font:" + tfnt.DisableCondition] = nfont;
                        break;
                    case 3:
                        // A font already built with a TwoByteEncoding emulator is kept as it is, so it
                        // is not replaced by the CJK fallback.
                        if ((font.BuildEmulator != null) && (font.BuildEmulator is TwoByteEncoding))
                        {
                            nfont = font;
                            break;
                        }
                        // The fallback font is shared per key. Like the other cache hits, it keeps
                        // the size passed when it was first created.
                        if (fontHandler.ContainsKey("Font:SinoTypeSongLight"))
                        {
                            nfont = fontHandler["Font:SinoTypeSongLight"] as AsianStandardFont;
                            break;

                        }
                        nfont = new AsianStandardFont(IconQueue.messageHandle, font.Size);
                        fontHandler["Font:SinoTypeSongLight"] = nfont;
                        break;
                    case 4:
                        // Same rule as the previous branch: a font with a TwoByteEncoding emulator
                        // is kept; otherwise a shared fallback under its own key is used.
                        if ((font.BuildEmulator != null) && (font.BuildEmulator is TwoByteEncoding))
                        {
                            nfont = font;
                            break;
                        }
                        if (fontHandler.ContainsKey("Font:KozMinProVIRegular"))
                        {
                            nfont = fontHandler["Font:KozMinProVIRegular"] as AsianStandardFont;
                            break;
                        }
                        nfont = new AsianStandardFont(IconQueue.addressInitialized, font.Size);
                        fontHandler["Font:KozMinProVIRegular"] = nfont;
                        break;
                    case 2:
                        // Same pattern once more, with a separate cache key and font constant.
                        if ((font.BuildEmulator != null) && (font.BuildEmulator is TwoByteEncoding))
                        {
                            nfont = font;
                            break;
                        }
                        if (fontHandler.ContainsKey("Font:HanyangSystemsGothicMedium"))
                        {
                            nfont = fontHandler["Font:HanyangSystemsGothicMedium"] as AsianStandardFont;
                            break;
                        }
                        nfont = new AsianStandardFont(IconQueue.containerToken, font.Size);
                        fontHandler["Font:HanyangSystemsGothicMedium"] = nfont;
                        break;
                    default: break;
                }


            }


            // The result can be the input font, a cached font or a newly created one, and it can
            // be null when a cache entry is not of the cast type.
            return nfont;
        }

        /// <summary>
        /// Выделение иконки аннотации для выполнения формы
        /// </summary>
        /// <param name="annotation">Аннотация формы</param>
        /// <param name="widget">Словарь формы</param>
        /// <returns> Потоковый объект соответствующий обычной иконки поля формы</returns>
        internal static PDFCosStream BuildTextFile(PDFAnnotation annotation, PDFCosDictionary widget)
        {

            // Returns the widget's normal appearance stream for its current state and marks it as
            // a Form XObject, or null when there is none.
            PDFCosStream streamObj = null;



            PDFCosDictionary ap = widget[PDFNames.AP] as PDFCosDictionary;

            if (ap == null)
            {
                if (annotation != null)
                {
                    // A missing AP is generated through ProcessStub on the annotation and then
                    // read again. Without an annotation, the result stays null.
                    annotation.ProcessStub();
                    ap = widget[PDFNames.AP] as PDFCosDictionary;
                }
            }


            if (ap != null)
            {
                PDFCosDictionary n = ap[PDFNames.N] as PDFCosDictionary;
                // When AS is non-empty, N is treated as a state dictionary and the entry for that
                // state is used. Example: AS /Off selects N /Off.
                string AS = widget.GetKeyValueAsString(PDFNames.AS, "");
                if ((AS != "") && (n != null))
                {
                    n = n[AS] as PDFCosDictionary;
                }
                // If N, or the selected state entry, is not a stream, the result is null.
                streamObj = n as PDFCosStream;
            }

            if (streamObj != null)
            {
                // This changes the stream in the document itself, not a copy, so the change
                // persists.
                streamObj[PDFNames.Subtype] = PDFNames.Form;
            }



            return streamObj;
        }

        /// <summary>
        /// Выделение иконки аннотации для выполнения формы
        /// </summary>
        /// <param name="annotation">Аннотация формы</param>
        /// <param name="widget">Словарь формы</param>
        /// <param name="stream">Поток записи данных</param>
        /// <param name="clear">Актуальность поля</param>
        internal static void ConnectResource(PDFAnnotation annotation, PDFCosDictionary widget, Stream stream, bool clear)
        {

            // With clear set, a text field that has no value and no MK BG or BC array is skipped
            // entirely. Other field types, and text fields with a value, are drawn.
            if (clear)
            {
                string ft = "";

                bool parent = false;
                // FT is taken from the widget, or else from its direct parent. In the second case,
                // V may also come from the parent when the widget's own V is empty or missing.
                if (widget[PDFNames.FT] != null)
                {
                    ft = widget.GetKeyValueAsString(PDFNames.FT, "");
                }
                else
                {
                    PDFCosDictionary thisparent = widget[PDFNames.Parent] as PDFCosDictionary;
                    if (thisparent != null)
                    {
                        ft = thisparent.GetKeyValueAsString(PDFNames.FT, "");
                        parent = true;
                    }
                }

                if (ft == "/Tx")
                {
                    string v = "";
                    if (widget[PDFNames.V] != null)
                    {
                        v = widget.GetKeyValueAsString(PDFNames.V, "");
                        if ((v == "") && parent)
                        {
                            v = (widget[PDFNames.Parent] as PDFCosDictionary).GetKeyValueAsString(PDFNames.V, "");
                        }
                    }
                    else { if (parent) v = (widget[PDFNames.Parent] as PDFCosDictionary).GetKeyValueAsString(PDFNames.V, ""); }

                    // An empty value is still drawn when MK gives a background or border color, so
                    // the box remains visible.
                    if (v == "")
                    {
                        PDFCosDictionary mk = widget[PDFNames.MK] as PDFCosDictionary;
                        if (mk == null) return;
                        PDFCosArray bg = mk[PDFNames.BG] as PDFCosArray;
                        PDFCosArray bc = mk[PDFNames.BC] as PDFCosArray;
                        if ((bg == null) && (bc == null)) return;
                    }


                }
            }

            PDFCosArray rect = widget[PDFNames.Rect] as PDFCosArray;
            // Only a four-number Rect is used; anything else draws nothing.
            if ((rect == null) || (rect.Length != 4)) return;

            double ax = rect.GetElementAsNumber(0);
            double ay = rect.GetElementAsNumber(1);
            double bx = rect.GetElementAsNumber(2);
            double by = rect.GetElementAsNumber(3);

            // Corners may come in any order. Example: Rect [100 200 50 180] gives origin (50,
            // 180), width 50 and height 20. A zero width or height skips drawing below.
            double absX = System.Math.Min(ax, bx);
            double absY = System.Math.Min(ay, by);
            double width = System.Math.Abs(bx - ax);
            double height = System.Math.Abs(by - ay);

            // BuildTextFile may generate the appearance and sets the stream's Subtype to Form
            // before the stream is registered.
            PDFCosStream streamObj = BuildTextFile(annotation, widget);

            if ((streamObj != null) && (width > 0) && (height > 0))
            {
                // The page is taken from the widget's P entry, else from the annotation's page;
                // without either nothing is drawn.
                PDFCosDictionary page = widget[PDFNames.P] as PDFCosDictionary;
                if ((page == null) && (annotation != null) && (annotation.Page != null)) page = annotation.Page.ContentStreamContainer;
                if (page == null) return;
                PDFCosDictionary resources = page[PDFNames.Resources] as PDFCosDictionary;
                // A page without its own Resources uses the nearest ancestor's Resources,
                // following Parent. If no ancestor has them, an empty dictionary is created on the
                // page itself.
                if (resources == null)
                {
                    PDFCosDictionary current_page = page;
                    PDFCosDictionary current_res = current_page[PDFNames.Resources] as PDFCosDictionary;
                    while (current_res == null)
                    {
                        current_page = current_page[PDFNames.Parent] as PDFCosDictionary;
                        if (current_page == null) break;
                        current_res = current_page[PDFNames.Resources] as PDFCosDictionary;

                    }


                    if (current_res == null)
                    {
                        resources = new PDFCosDictionary();
                        page[PDFNames.Resources] = resources;
                    }
                    else
                    {
                        resources = current_res;
                    }



                }

                // An XObject dictionary is created when it is missing, so the Do name below can
                // always be registered.
                PDFCosDictionary xobject = resources[PDFNames.XObject] as PDFCosDictionary;

                if (xobject == null)
                {
                    xobject = new PDFCosDictionary();
                    resources[PDFNames.XObject] = xobject;
                }


                double[] streamMatrix = null;
                PDFMatrix streamM = new PDFMatrix();
                // A Matrix with fewer than six numbers is padded with zeros and written back to
                // the stream, so the six-element constructor always gets valid indices. A missing
                // Matrix means the default PDFMatrix.
                PDFCosArray matrix = streamObj[PDFNames.Matrix] as PDFCosArray;
                if (matrix != null)
                {
                    streamMatrix = matrix.AllocateBuilder();

                    if (streamMatrix.Length < 6)
                    {
                        double[] streamMatrix_2 = new double[6];
                        System.Array.Copy(streamMatrix, streamMatrix_2, streamMatrix.Length);
                        streamMatrix = streamMatrix_2;
                        streamObj[PDFNames.Matrix] = new PDFCosArray(streamMatrix);
                    }
                    streamM = new PDFMatrix(streamMatrix[0], streamMatrix[1], streamMatrix[2], streamMatrix[3], streamMatrix[4], streamMatrix[5]);

                }
                PDFCosArray bboxArray = streamObj[PDFNames.BBox] as PDFCosArray;
                if (bboxArray == null)
                {
                    // A missing BBox is set to the unit square and written back to the stream.
                    bboxArray = new PDFCosArray(new[] { 0d, 0d, 1d, 1d });
                    streamObj[PDFNames.BBox] = bboxArray;
                }
                double[] bbox = bboxArray.AllocateBuilder();

                // Apply form's matrix to bbox in order to get the bounding rectangle
                bbox = streamM.TransformRectangle(bbox[0], bbox[1], bbox[2], bbox[3]);

                // The scale maps the transformed BBox onto the Rect size. Example: BBox [0 0 100
                // 40] into width 50 and height 20 gives 0.5 on each axis. A BBox with zero width
                // or height gives scale 0 on that axis.
                double scalex = (bbox[2] == bbox[0]) ? 0 : (width / (bbox[2] - bbox[0]));
                double scaley = (bbox[3] == bbox[1]) ? 0 : (height / (bbox[3] - bbox[1]));

                // The translation moves the transformed BBox origin to the Rect's lower-left
                // corner. Example: BBox x 10 at scale 0.5 with Rect x 50 gives 45.
                double transX = absX - (bbox[0] * scalex);
                double transY = absY - (bbox[1] * scaley);

                // The drawing operators are appended at the end of the output stream, after
                // anything already written to it.
                long streamPos = stream.Seek(0, SeekOrigin.End);

                // The q and Q pair keeps the cm transform from affecting content written after
                // this call.
                AspectType.CloneServer(stream, "q ");

                AspectType.ResolvePartition(stream, new[] {
                    scalex, 0, 0, scaley, transX, transY
                });

                AspectType.CloneServer(stream, " cm ");
                // Picks the first unused name, /An1, /An2 and so on. Example: with /An1 and /An2
                // already taken, /An3 is used.
                int cnt = 1;
                string streamRes = "/An" + cnt;
                while (xobject[streamRes] != null)
                {
                    cnt++;
                    streamRes = "/An" + cnt;
                }

                AspectType.CloneServer(stream, streamRes + " Do Q\n");

                // The stream is registered under the same name that the Do operator refers to, so
                // the written content resolves to this appearance.
                xobject[streamRes] = streamObj;

            }

        }
    }
}
