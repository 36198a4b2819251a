/*
 * Reshapes PDF form field and widget dictionaries at the COS level and turns them into PDFField
 * objects. Several helpers climb Parent links. They find inherited values and fonts in DR
 * resources, merge ancestor entries into a detached copy named by its joined path, and, in
 * reverse, rebuild a parent chain from a dotted name. A field array is walked recursively, and
 * each terminal field is classified by its type value and flag bits before the matching PDFField
 * subclass is created. Widgets can be drawn onto their page by registering the normal appearance
 * stream as an XObject and appending painting operators to a caller's stream. Font substitutes are
 * kept in a cache dictionary that the caller supplies on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Defines the relating to memory provider class.
	/// </summary>
	internal class MemoryProvider
	{		
		
		/// <summary>
		/// MemoryProvider holds no instance state. Every member below is static, so an instance
		/// built here carries nothing.
		/// </summary>
		public MemoryProvider()
		{			
		}


		/// <summary>
		/// Returns the widget annotation dictionary for a field dictionary. The dictionary itself
		/// serves as its widget when it has no Kids, its entry under
		/// TreeNodeStack.SortEmulator(484) equals TreeNodeStack.SortEmulator(12881), and its entry
		/// under TreeNodeStack.SortEmulator(22354) is empty. Any other dictionary is split: a new
		/// widget becomes its only kid, and the listed entries are moved onto it.
		/// </summary>
		internal static PDFCosDictionary ShowPane(PDFCosDictionary lastHandler)
        {            
            string fieldValue = lastHandler.UpdateDevice(TreeNodeStack.SortEmulator(484), "");
            string title = lastHandler.UpdateDevice(TreeNodeStack.SortEmulator(22354), "");
            
			PDFCosDictionaryContainer widget = null;
            PDFCosArray kids = lastHandler[PDFNames.Kids] as PDFCosArray;
            // All three tests must hold. Otherwise the else branch runs, even for a dictionary
            // that already has Kids.
            if (kids == null
                && fieldValue == TreeNodeStack.SortEmulator(12881)
                && title == "")
            {
                // The as cast yields null when lastHandler is a PDFCosDictionary but not a
                // PDFCosDictionaryContainer, and that null is what the method then returns.
                widget = lastHandler as PDFCosDictionaryContainer;
            }
            else
            {
                // An existing Kids array is replaced, not extended, so after this call the field's
                // only kid is the new widget.
                kids = new PDFCosArray();
                lastHandler[PDFNames.Kids] = kids;
                
                widget = new PDFCosDictionaryContainer();
                widget[PDFNames.Type] = PDFNames.Annot;
                widget[PDFNames.Subtype] = PDFNames.Widget;
                // Parent links the widget back to the field, and the field's Kids holds the
                // widget, so the two refer to each other.
                widget[PDFNames.Parent] = lastHandler;

                kids.Add(widget);

                // Each call moves one entry from the field to the widget only when the field has
                // it. Absent keys leave both dictionaries unchanged, so the order of these calls
                // does not change the result.
                MemoryProvider.SortEmulator(TreeNodeStack.SortEmulator(23646), lastHandler, widget);
                MemoryProvider.SortEmulator(TreeNodeStack.SortEmulator(484), lastHandler, widget);
                MemoryProvider.SortEmulator(TreeNodeStack.SortEmulator(24185), lastHandler, widget);
                MemoryProvider.SortEmulator(TreeNodeStack.SortEmulator(24196), lastHandler, widget);
                MemoryProvider.SortEmulator(TreeNodeStack.SortEmulator(24203), lastHandler, widget);
                MemoryProvider.SortEmulator(TreeNodeStack.SortEmulator(24210), lastHandler, widget);
                MemoryProvider.SortEmulator(TreeNodeStack.SortEmulator(14), lastHandler, widget);
                MemoryProvider.SortEmulator(TreeNodeStack.SortEmulator(24217), lastHandler, widget);
                MemoryProvider.SortEmulator(TreeNodeStack.SortEmulator(24224), lastHandler, widget);
                MemoryProvider.SortEmulator(TreeNodeStack.SortEmulator(927), lastHandler, widget);
            }
            return widget;
        }


        /// <summary>
        /// Moves the entry named lastHandler from managerMap to messageCount: it is read, cleared
        /// in the source by assigning null, and written to the destination. A missing entry is
        /// skipped, so no null is ever written into messageCount.
        /// </summary>
        private static void SortEmulator(string lastHandler,PDFCosDictionary managerMap, PDFCosDictionary messageCount)
        {
            PDFCosObject item = managerMap[lastHandler];
            if (item != null)
            {
                managerMap[lastHandler] = null;
                messageCount[lastHandler] = item;
            }
        }


		/// <summary>
		/// Returns the first non-empty value under TreeNodeStack.SortEmulator(24231), starting at
		/// the dictionary itself and climbing Parent links. It returns an empty string when no
		/// dictionary on the chain has one, or when a Parent entry is missing or is not a
		/// dictionary.
		/// </summary>
		internal static string FindProject(PDFCosDictionary lastHandler)
        {
            string title = lastHandler.UpdateDevice(TreeNodeStack.SortEmulator(24231), "");
            PDFCosDictionary parent = lastHandler[PDFNames.Parent] as PDFCosDictionary;
            while (title == "" && parent != null)
            {

                title = parent.UpdateDevice(TreeNodeStack.SortEmulator(24231), "");
                parent = parent[PDFNames.Parent] as PDFCosDictionary;
            }
            return title;

        }

		/// <summary>
		/// Resolves the font dictionary named managerMap for a widget. The widget's own normal
		/// appearance resources are checked first. Then the DR font resources of the widget and its
		/// ancestors are searched for each name in fontPriority in turn. A font found by climbing
		/// is copied into the widget's own DR under managerMap. If nothing is found, a few known
		/// names get a built-in Type1 font, and any other name yields null.
		/// </summary>
		internal static PDFCosDictionary ToggleFunction(PDFCosDictionary lastHandler, string managerMap)
        {            
            PDFCosDictionary font = null;
            PDFCosDictionary AP = lastHandler[PDFNames.AP] as PDFCosDictionary;
			PDFCosDictionary N;
			PDFCosDictionary resources;
            PDFCosDictionary fonts;

            // Each level of AP, N, Resources and Font must be a dictionary. A missing or
            // differently typed level leaves font null and falls through to the DR search.
            if (AP != null)
            {
                N = AP[PDFNames.N] as PDFCosDictionary;
                if (N != null)
                {

                    resources = N[PDFNames.Resources] as PDFCosDictionary;
                    if (resources != null)
                    {
                        fonts = resources[PDFNames.Font] as PDFCosDictionary;
                        if (fonts != null)
                        {
                            font = fonts[managerMap] as PDFCosDictionary;
                        }
                    }
                }
            }            

            // The requested name is tried first, then two fallback names. A font found under a
            // fallback is still returned, and when copied down it is stored under managerMap.
            string[] fontPriority = new[] { managerMap, TreeNodeStack.SortEmulator(24238), TreeNodeStack.SortEmulator(24249) };
            int index = 0;
            // delegated records that the search stepped above lastHandler at least once. It is
            // never reset, so it stays true for later names even if a later name is found on
            // lastHandler itself.
            bool delegated = false;
            do
            {
				// Each name restarts the climb from lastHandler.
				PDFCosDictionary necessary = lastHandler;
                if (font == null)
                {
					while (necessary != null)
                    {
                        PDFCosDictionary resources_ = necessary[PDFNames.DR] as PDFCosDictionary;
                        if (resources_ != null)
                        {
							PDFCosDictionary fonts_ = resources_[PDFNames.Font] as PDFCosDictionary;
                            if (fonts_ != null)
                            {
                                // PublishEmulator is called with a null fallback, so a missing
                                // name leaves font null and the climb goes on.
                                font = fonts_.PublishEmulator(fontPriority[index], null) as PDFCosDictionary;
                            }
                        }

                        // Break if something found
                        if (font != null || necessary[PDFNames.Parent] == necessary)
                        {
                            break;
                        }

                        // When Parent is missing or not a dictionary, necessary becomes null and
                        // the while loop ends for this name. The test above stops at a dictionary
                        // that names itself as its Parent.
                        necessary = necessary[PDFNames.Parent] as PDFCosDictionary;
                        delegated = true;
                    }
                }
                
                if (font != null)
                {
                    break;
                }
                // Example: with no match anywhere, index runs 0, 1, 2, and the loop ends at 3,
                // which is fontPriority.Length.
                index++;

            }
            while (index != fontPriority.Length);
            // The built-in dictionaries below are returned but not written into any DR, so each
            // call for a missing font builds a new one.
            if (font == null)
            {
				// Four names map to Helvetica and two map to Courier, both Type1 with
				// WinAnsiEncoding. Any other unresolved name leaves font null.
				if (managerMap == TreeNodeStack.SortEmulator(24270)
                        || managerMap == TreeNodeStack.SortEmulator(24283)
                        || managerMap == TreeNodeStack.SortEmulator(24238)
                        || managerMap == TreeNodeStack.SortEmulator(24249))
                {
                    font = new PDFCosDictionaryContainer();                    

                    font[PDFNames.Type] = PDFNames.Font;
                    font[PDFNames.Subtype] = PDFNames.Type1;
                    font[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
                    font[PDFNames.BaseFont] = PDFNames.Helvetica;
                }
                else if (managerMap == TreeNodeStack.SortEmulator(24300)
                        || managerMap == TreeNodeStack.SortEmulator(24311))
                {
                    font = new PDFCosDictionaryContainer();

                    font[PDFNames.Type] = PDFNames.Font;
                    font[PDFNames.Subtype] = PDFNames.Type1;
                    font[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
                    font[PDFNames.BaseFont] = PDFNames.Courier;
                }
            }
            else

                if (delegated)
                {
					// Only fonts found by climbing are copied down. DR and its Font dictionary are
					// created on lastHandler when missing, and any existing entry under managerMap
					// is overwritten.
					PDFCosDictionary resources_ = lastHandler[PDFNames.DR] as PDFCosDictionary;
                    
                    if (resources_ == null)
                    {
                        resources_ = new PDFCosDictionary();
						lastHandler[PDFNames.DR] = resources_;
                    }
					PDFCosDictionary fonts_ = resources_[PDFNames.Font] as PDFCosDictionary;
                    if (fonts_ == null)
                    {
                        fonts_ = new PDFCosDictionary();
						resources_[PDFNames.Font] = fonts_;
                    }
                    fonts_[managerMap] = font;
                }
            return font;
        }


        /// <summary>
        /// Builds a standalone copy of a field, with inherited entries merged in from its ancestors
        /// and its name replaced by the full name joined from every named level. Returns null for
        /// null input, or when no level supplies a value under TreeNodeStack.SortEmulator(22354).
        /// </summary>
        internal static PDFCosDictionary SaveConfig(PDFCosDictionary lastHandler)
        {
            if (lastHandler == null)
            {
                return null;
            } 
            
			// The new container is built from lastHandler and detached from the hierarchy by
			// clearing its Parent. lastHandler's own Parent is left intact and drives the climb
			// below.
			PDFCosDictionaryContainer field = new PDFCosDictionaryContainer(lastHandler);
            field[PDFNames.Parent] = null;
            // Take field name
            string name = lastHandler.UpdateDevice(TreeNodeStack.SortEmulator(22684), "");
            string title = lastHandler.UpdateDevice(TreeNodeStack.SortEmulator(22354), "");

            // Travel up by hierarchy
			PDFCosDictionary parent = lastHandler[PDFNames.Parent] as PDFCosDictionary;
            while (parent != null)
            {
                // This check runs before the name test, so an unnamed ancestor can still supply
                // the value under TreeNodeStack.SortEmulator(22354) even though the climb stops
                // there.
                if (title == "")
                {
                    title = parent.UpdateDevice(TreeNodeStack.SortEmulator(22354), "");
                }

				string parentName = parent.UpdateDevice(TreeNodeStack.SortEmulator(22684), "");
                // The climb ends at the first ancestor without a name. That ancestor's entries are
                // not merged, and higher ancestors are not visited.
                if (parentName == "")
                {
                    break;
                }

                if (title == "")
                {
                    title = parent.UpdateDevice(TreeNodeStack.SortEmulator(22354), "");
                }

                // Example: with names a on the field, b on its parent and c on the grandparent,
                // the result is c, separator, b, separator, a, where the separator is
                // TreeNodeStack.SortEmulator(24328). An empty field name becomes just the parent's
                // name.
                name = name != "" ? parentName + TreeNodeStack.SortEmulator(24328) + name : parentName;

                foreach (string key in parent.Keys)
                {
                    // Two keys are never taken from ancestors. For any other key, an ancestor's
                    // value fills the field only when the field has none, so the nearest level
                    // wins.
                    if (key != TreeNodeStack.SortEmulator(24331)
                        && key != TreeNodeStack.SortEmulator(24342))
                    {
                        if (field[key] == null)
                        {
                            field[key] = parent[key].TestBookmark();
                        }
                        else if ((key == TreeNodeStack.SortEmulator(24203)
                            || parent[PDFNames.AA] != null)
                            && parent[PDFNames.AA] is PDFCosDictionary)
                        {
                            // The second test already needs the ancestor's AA to be a dictionary,
                            // so this merge runs for any key the field already has whenever that
                            // ancestor has an AA dictionary. Ancestor entries overwrite field
                            // entries with the same key, and AA is written back only when it is
                            // non-empty.
                            PDFCosDictionary aa = field[PDFNames.AA] as PDFCosDictionary;
                            if (aa == null)
                            {
                                aa = new PDFCosDictionary();
                            }

							PDFCosDictionary parentAA = parent[PDFNames.AA] as PDFCosDictionary;
                            foreach (string s in parentAA.Keys)
                            {
                                aa[s] = parentAA[s].TestBookmark();
                            }

                            if (aa.Count > 0)
                            {
                                field[PDFNames.AA] = aa;
                            }
                        }
                    }
                }

                parent = parent[PDFNames.Parent] as PDFCosDictionary;
            }

            // The joined name goes into T only when a title was found. Otherwise the whole copy is
            // discarded and null is returned.
            if (title != "")
            {
                field[PDFNames.T] = new PDFCosString(name);
            }
            else
            {
                field = null;
            }

            return field;
        }


		/// <summary>
		/// Walks an array of field dictionaries and adds one PDFField to managerMap for each
		/// terminal field, recursing into fields whose kids are child fields. Entries that are not
		/// dictionaries are skipped, and fields that recurse are not added themselves.
		/// </summary>
		internal static void AddBuilder(PDFCosArray lastHandler, PDFFieldCollection managerMap)
        {
            int ki;
            for (ki = 0; ki < lastHandler.Length; ki++)
            {
                PDFCosDictionary field = lastHandler[ki] as PDFCosDictionary;
                if (field != null)
                {                    
                    PDFCosArray kids = field[PDFNames.Kids] as PDFCosArray;
					// Only the first kid is inspected to decide whether the kids are child fields
					// or widgets of this field.
					bool hasChildFields = kids != null && kids.Length != 0;
					if (hasChildFields)
					{
						PDFCosDictionary widget = kids[0] as PDFCosDictionary;
						if (widget != null)
						{
                            string fieldValue = widget.UpdateDevice(TreeNodeStack.SortEmulator(484), "");
                            string name = widget.UpdateDevice(TreeNodeStack.SortEmulator(22684), "");
                            // A first kid whose entry under TreeNodeStack.SortEmulator(484) equals
                            // TreeNodeStack.SortEmulator(12881) and which has no name is treated
                            // as a widget, so the field itself becomes terminal. A first kid that
                            // is not a dictionary has the same effect.
                            if (fieldValue == TreeNodeStack.SortEmulator(12881)
                                && name.Length == 0)
                            {
								hasChildFields = false;
							}
						}
						else
						{
							hasChildFields = false;
						}
                    }
					if (hasChildFields)
					{
						AddBuilder(kids, managerMap);
					}
					else
					{
						// false is passed as the second argument of ReduceFunction, which hands it
						// on to the typed field constructor.
						PDFField handlerUpdate = MemoryProvider.ReduceFunction(field, false);
						managerMap.ReduceFunction(handlerUpdate);
					}
                }
            }
        }


		/// <summary>
		/// Rebuilds a field hierarchy from the dot-separated name stored under
		/// TreeNodeStack.SortEmulator(22684). Example: for a.b.c, lastHandler gets T c, a new
		/// parent with T b holds it in Kids, a new grandparent with T a holds that parent, and the
		/// grandparent is returned. A name without dots, including an empty one, only sets T and
		/// returns lastHandler.
		/// </summary>
		internal static PDFCosDictionary CleanMemory(PDFCosDictionary lastHandler)
        {
            // The entry under TreeNodeStack.SortEmulator(22684) is left in place. Only T, and for
            // names with dots also Parent, are set on lastHandler.
            string[] names = lastHandler.UpdateDevice(TreeNodeStack.SortEmulator(22684), "").Split(new[] { '.' });
			PDFCosDictionary file = lastHandler;
            lastHandler[PDFNames.T] = new PDFCosString(names[names.Length - 1]);

            // The loop runs from the innermost parent segment outward, so file always holds the
            // topmost dictionary built so far.
            for (int i = names.Length - 2; i >= 0; i--)
            {
                PDFCosDictionaryContainer parent = new PDFCosDictionaryContainer();

                parent[PDFNames.T] = new PDFCosString(names[i]);
                file[PDFNames.Parent] = parent;

                PDFCosArray kids = new PDFCosArray();
                kids.Add(file);
                parent[PDFNames.Kids] = kids;
                file = parent;
            }
			PDFCosDictionary field = file;
            return field;
        }

		/// <summary>
		/// Creates the typed PDFField for a field dictionary. EditPath gets the value under
		/// TreeNodeStack.SortEmulator(22354) and the flags under TreeNodeStack.SortEmulator(24357),
		/// which default to 0. If that gives Unknown and Parent is a dictionary, name, type value
		/// and flags are all read again from the parent, so the field then takes the parent's name.
		/// </summary>
		internal static PDFField ReduceFunction(PDFCosDictionary lastHandler, bool managerMap)
        {            
            string name = lastHandler.UpdateDevice(TreeNodeStack.SortEmulator(22684), "");
            string title = lastHandler.UpdateDevice(TreeNodeStack.SortEmulator(22354), "");

            // Get flags
            int flags = lastHandler.PrintSolution(TreeNodeStack.SortEmulator(24357), 0);

            PDFFieldType fieldType = MemoryProvider.EditPath(title, flags);
            if (fieldType == PDFFieldType.Unknown)
            {
                if (lastHandler[PDFNames.Parent] != null)
                {
					PDFCosDictionary parent = lastHandler[PDFNames.Parent] as PDFCosDictionary;
					if (parent != null)
					{
						name = parent.UpdateDevice(TreeNodeStack.SortEmulator(22684), "");
						title = parent.UpdateDevice(TreeNodeStack.SortEmulator(22354), "");

						// Get flags
						flags = parent.PrintSolution(TreeNodeStack.SortEmulator(24357), 0);
						fieldType = MemoryProvider.EditPath(title, flags);
					}
                }
            }

			// A missing name, whether from the field or from its parent, is replaced by a new
			// random Guid string, so each such field gets a distinct name.
			if (name == "")
			{
				Guid fieldName = Guid.NewGuid();
				name = fieldName.ToString();
			}

            PDFField field = null;
            switch (fieldType)
            {                
                case PDFFieldType.TextBox:
                    field = new PDFTextBoxField(name, lastHandler, managerMap);
                    break;
                case PDFFieldType.PushButton:
                    field = new PDFPushButtonField(name, lastHandler, managerMap);
                    break;
                case PDFFieldType.CheckBox:
                    field = new PDFCheckBoxField(name, lastHandler, managerMap);
                    break;
                case PDFFieldType.RadioButton:
                    field = new PDFRadioButtonField(name, lastHandler, managerMap);
                    break;
                case PDFFieldType.ComboBox:
                    field = new PDFDropDownListField(name, lastHandler, managerMap);
                    break;
                case PDFFieldType.ListBox:
                    field = new PDFListBoxField(name, lastHandler, managerMap);
                    break;
                case PDFFieldType.Signature:
                    field = new PDFSignatureField(name, lastHandler, managerMap);
                    break;
                // Unknown produces a bare PDFField built from the name only. lastHandler and
                // managerMap are not passed on.
                case PDFFieldType.Unknown:
                    field = new PDFField(name);
                    break;
            }
            return field;
        }


		/// <summary>
		/// Maps a type value and a flag word to a PDFFieldType; 65536 is 1 &lt;&lt; 16, 32768 is 1
		/// &lt;&lt; 15 and 131072 is 1 &lt;&lt; 17. Example: for TreeNodeStack.SortEmulator(24371),
		/// flags 98304 (65536 + 32768) give PushButton, because CheckBox and RadioButton both need
		/// bit 65536 clear. With flags 32768 the result is RadioButton.
		/// </summary>
		private static PDFFieldType EditPath(string lastHandler,int managerMap)
        {
            // Unknown is kept when the type value matches none of the tests. The tests are
            // independent ifs, so a later match overwrites an earlier one. For one type value the
            // flag tests exclude each other.
            PDFFieldType result = PDFFieldType.Unknown;

            // Text field
            if (lastHandler == (TreeNodeStack.SortEmulator(24364)))
            {
                result = PDFFieldType.TextBox;
            }

            //Push Button
            if (lastHandler == (TreeNodeStack.SortEmulator(24371))
                && (managerMap & 65536) == 65536)
            {
                result = PDFFieldType.PushButton;

            }

            //Check Box
            if (lastHandler == (TreeNodeStack.SortEmulator(24371))
                && (managerMap & 65536) != 65536
                && (managerMap & 32768) != 32768)
            {
                result = PDFFieldType.CheckBox;
            }

            //Radio Button
            if (lastHandler == (TreeNodeStack.SortEmulator(24371))
                && (managerMap & 65536) != 65536
                && (managerMap & 32768) == 32768)
            {
                result = PDFFieldType.RadioButton;
            }

            //Combo Box
            if (lastHandler == (TreeNodeStack.SortEmulator(24380))
                && (managerMap & 131072) == 131072)
            {
                result = PDFFieldType.ComboBox;
            }

            //List box
            if (lastHandler == (TreeNodeStack.SortEmulator(24380) )
                && (managerMap & 131072) != 131072)
            {
                result = PDFFieldType.ListBox;
            }

            // Signature depends on the type value alone; flags are ignored.
            if (lastHandler == (TreeNodeStack.SortEmulator(24387)))
            {
                result = PDFFieldType.Signature;
            }
            return result;
        }

		/// <summary>
		/// Picks a substitute font for the text in managerMap, chosen by the code from
		/// FileInvoker.ShowPane. Code 1 turns standard fonts into embedded TrueType fonts, and
		/// codes 2, 3 and 4 each swap in a BitmapInfo font. messageCount caches every substitute
		/// under a string key so later calls reuse it. An empty managerMap, any other code, or a
		/// case that does not apply returns the original font.
		/// </summary>
		internal static PDFFont UncheckAspect(PDFFont lastHandler, string managerMap, Dictionary<string, object> messageCount)
        {
            // emulator keeps the original font, so its Size can be copied and it can be returned
            // when a case falls back.
            PDFFont emulator = lastHandler;
            if (String.IsNullOrEmpty(managerMap) == false)
            {
				int checkboxImage = FileInvoker.ShowPane(managerMap);

                switch (checkboxImage)
                {
                    case 1:
						{
                            PDFStandardFont standardFont = lastHandler as PDFStandardFont;
                            if (standardFont != null)
                            {
                                // The Helvetica path is the default, so faces not listed in the
                                // switch also use it.
                                string fontPath = TreeNodeStack.SortEmulator(24396);

                                PDFStandardFontFace fontFace = standardFont.FontFace;
                                switch (fontFace)
                                {
                                    case PDFStandardFontFace.Helvetica:
                                        fontPath = TreeNodeStack.SortEmulator(24396);
                                        break;
                                    case PDFStandardFontFace.Courier:
                                        fontPath = TreeNodeStack.SortEmulator(24407);
                                        break;
                                    case PDFStandardFontFace.TimesRoman:
                                        fontPath = TreeNodeStack.SortEmulator(24430);
                                        break;
                                }

                                // The cache key joins a fixed prefix with the font path, so each
                                // face is loaded only once per cache. A cached font comes back
                                // with the size it had when first built.
                                if ((messageCount.ContainsKey(TreeNodeStack.SortEmulator(24461) + fontPath)))
                                {
                                    lastHandler = messageCount[TreeNodeStack.SortEmulator(24461) + fontPath] as PDFTrueTypeFont;
                                    break;
                                }

								// When no stream is returned, lastHandler stays the original
								// standard font and nothing is cached.
								Stream workingDir = OtfParser.CleanProcess(fontPath, 0);
                                if (workingDir != null)
                                {                                    
                                    lastHandler = new PDFTrueTypeFont(workingDir, 0, 10, true, true, null);
                                    lastHandler.Size = emulator.Size;
                                    workingDir = null;
                                    messageCount[TreeNodeStack.SortEmulator(24461) + fontPath] = lastHandler;
                                }
                                break;
                            }

                            PDFTrueTypeFont trueTypeFont = lastHandler as PDFTrueTypeFont;
                            // Only TrueType fonts whose DisableQueue is true are replaced: the
                            // result of BatchBuildMenu is cached under the prefix plus FreeStream.
                            // Other font types fall through unchanged.
                            if (trueTypeFont != null && trueTypeFont.DisableQueue)
							{
                                string key = TreeNodeStack.SortEmulator(24461) + trueTypeFont.FreeStream;
                                if ((messageCount.ContainsKey(key)))
                                {
                                    lastHandler = messageCount[key] as PDFTrueTypeFont;
                                    break;
                                }

                                lastHandler = trueTypeFont.BatchBuildMenu();
                                messageCount[key] = lastHandler;
                                break;
                            }

                        break;
						}
                    case 3:
						{
                            // In cases 2, 3 and 4, a font whose SortPartition is an EditorStack
                            // keeps the original font.
                            if (lastHandler.SortPartition != null)
							{
                                if (lastHandler.SortPartition is EditorStack)
								{
                                    lastHandler = emulator;
                                    break;
                                }
                            }
                            
							// Cases 3, 4 and 2 each use their own cache key and NodeCollection
							// source. A cached BitmapInfo keeps the size of the font it was first
							// built for.
							if ((messageCount.ContainsKey(TreeNodeStack.SortEmulator(24472))))
							{
                                lastHandler = messageCount[TreeNodeStack.SortEmulator(24472)] as BitmapInfo;
							}
							else
							{
                                lastHandler = new BitmapInfo(NodeCollection.previousLine, emulator.Size);
                                messageCount[TreeNodeStack.SortEmulator(24472)] = lastHandler;
                            }
							break;
						}
                    case 4:
						{
                            if (lastHandler.SortPartition != null && lastHandler.SortPartition is EditorStack)
							{
                                lastHandler = emulator;
								break;
							}
                            
							if ((messageCount.ContainsKey(TreeNodeStack.SortEmulator(24517))))
							{
                                lastHandler = messageCount[TreeNodeStack.SortEmulator(24517)] as BitmapInfo;
							}
							else
							{
                                lastHandler = new BitmapInfo(NodeCollection.variableID, emulator.Size);
                                messageCount[TreeNodeStack.SortEmulator(24517)] = lastHandler;
                            } 
							break;
						}
                    case 2:
						{
                            if (lastHandler.SortPartition != null)
							{
                                if (lastHandler.SortPartition is EditorStack)
								{
                                    lastHandler = emulator;
									break;
								}
                            }
                            
							if ((messageCount.ContainsKey(TreeNodeStack.SortEmulator(24564))))
							{
                                lastHandler = messageCount[TreeNodeStack.SortEmulator(24564)] as BitmapInfo;
							}
							else
							{
                                lastHandler = new BitmapInfo(NodeCollection.filterAvailable, emulator.Size);
                                messageCount[TreeNodeStack.SortEmulator(24564)] = lastHandler;
                            }
							break;
						}  
                    default:
                        break;
                }
            }
            return lastHandler;
        }
         
        /// <summary>
        /// Returns the normal appearance stream for the widget dictionary managerMap, or null. When
        /// AP is missing, lastHandler.PublishEmulator() is called and AP is read again. Without an
        /// annotation, or if AP is still missing, the result is null.
        /// </summary>
        internal static PDFCosStream CleanProcess(PDFAnnotation lastHandler, PDFCosDictionary managerMap)
        {
            PDFCosStream result = null;
			PDFCosDictionary N;

            PDFCosDictionary AP = managerMap[PDFNames.AP] as PDFCosDictionary;
            if (AP == null)
            {
                if (lastHandler != null)
                {
                    lastHandler.PublishEmulator();
                    AP = managerMap[PDFNames.AP] as PDFCosDictionary;
                }
            }

            if (AP != null)
            {
                N = AP[PDFNames.N] as PDFCosDictionary;

				// When AS names a state, N is treated as a state dictionary and the stream under
				// that state is picked. With no AS, N itself must be a stream.
				string current = managerMap.GetKeyValueAsString(PDFNames.AS, "");
				if (current != "" && N != null)
                {
                    N = N[current] as PDFCosDictionary;
                }
                result = N as PDFCosStream;
            }

            // The stream is marked with Subtype Form before InsertDisk registers it under the
            // page's XObject resources.
            if (result != null)
            {
                result[PDFNames.Subtype] = PDFNames.Form; 
            }
            return result;
        }


		/// <summary>
		/// Draws a widget's normal appearance onto its page. The appearance stream is registered in
		/// the page's XObject resources under a fresh name, and operators that scale it into Rect
		/// and paint it are appended to messageCount. With managerPosition set, a field of type
		/// TreeNodeStack.SortEmulator(24364) with an empty value is skipped unless its MK has a BG
		/// or BC array.
		/// </summary>
		internal static void InsertDisk(PDFAnnotation lastHandler, PDFCosDictionary managerMap, Stream messageCount, bool managerPosition)
        {
			if (managerPosition)
			{
                string fieldType = "";
                // delegated is set when FT is read from the parent. In that case the parent also
                // supplies the value when the widget's own value is empty or absent.
                bool delegated = false;
				
                if (managerMap[PDFNames.FT] != null)
                {
					fieldType = managerMap.GetKeyValueAsString(PDFNames.FT, "");
                }
                else
                {
					PDFCosDictionary parentDict = managerMap[PDFNames.Parent] as PDFCosDictionary;
                    if (parentDict != null)
                    {
						fieldType = parentDict.GetKeyValueAsString(PDFNames.FT, "");
						delegated = true; 
                    }
                }

                if (fieldType == (TreeNodeStack.SortEmulator(24364)))
                {					
					string value = "";
                    if (managerMap[PDFNames.V] != null)
                    {
						value = managerMap.GetKeyValueAsString(PDFNames.V, "");
                        // & evaluates both sides, which here gives the same result as &&. The
                        // parent cast is non-null because delegated is only set after Parent was
                        // found to be a dictionary.
                        if (value == "" & delegated)
                        {
							value = (managerMap[PDFNames.Parent] as PDFCosDictionary).GetKeyValueAsString(PDFNames.V, "");
                        }
                    }
                    else if (delegated)
                    {
						value = (managerMap[PDFNames.Parent] as PDFCosDictionary).GetKeyValueAsString(PDFNames.V, "");
                    }

                    if (value == "")
                    {						
						PDFCosDictionary MK = managerMap[PDFNames.MK] as PDFCosDictionary;
						if (MK == null)
						{
							return;
						}
                        
						PDFCosArray bg = MK[PDFNames.BG] as PDFCosArray;
						PDFCosArray bc = MK[PDFNames.BC] as PDFCosArray;
                        if (bg == null && bc == null)
                        {
                            return;
                        }
                    }
                }
			}
				
			// Rect must be an array of exactly four numbers. Example: Rect [100 700 50 720] gives
			// xp 50, yp 700, w 50 and h 20, whatever corner order the numbers use.
			PDFCosArray rect = managerMap[PDFNames.Rect] as PDFCosArray;
            if (rect == null || rect.Length != 4)
            {
                return;
            }
            
			double x1 = rect.GetElementAsNumber(0);
			double y1 = rect.GetElementAsNumber(1);
			double x2 = rect.GetElementAsNumber(2);
			double y2 = rect.GetElementAsNumber(3);		
			double xp = Math.Min(x1, x2);
			double yp = Math.Min(y1, y2);
			double w = Math.Abs(x2 - x1);
			double h = Math.Abs(y2 - y1);

            // Nothing is drawn when there is no appearance stream, or when the rectangle has zero
            // width or height.
            PDFCosStream form = CleanProcess(lastHandler, managerMap);
            if (form != null && w > 0 && h > 0)
            {				
				// The page is taken from the widget's P entry, else from the annotation's page;
				// without either nothing is drawn.
				PDFCosDictionary page = managerMap[PDFNames.P] as PDFCosDictionary;
				if ((page == null) && (lastHandler != null) && (lastHandler.Page != null))
				{
					page = lastHandler.Page.ContentStreamContainer;
				}
				if (page == null)
				{
					return;
				}
				// A page without Resources uses the nearest ancestor's Resources dictionary
				// directly, so the new XObject entry lands there. Only when no ancestor has one is
				// a new dictionary attached to the page.
				PDFCosDictionary pageResources = page[PDFNames.Resources] as PDFCosDictionary;
                if (pageResources == null)
                {
					PDFCosDictionary temp = page;
					PDFCosDictionary res = temp[PDFNames.Resources] as PDFCosDictionary;
						
					while (res == null)
					{						
						temp = temp[PDFNames.Parent] as PDFCosDictionary;
                        if (temp == null)
                        {
                            break;
                        }
                        
						res = temp[PDFNames.Resources] as PDFCosDictionary;
					}
                    if (res == null)
                    {
                        pageResources = new PDFCosDictionary();
						page[PDFNames.Resources] = pageResources;
                    }
                    else
                    {
                        pageResources = res;
                    }
                }
            	
				PDFCosDictionary pageXobjects = pageResources[PDFNames.XObject] as PDFCosDictionary;
                if (pageXobjects == null)
                {
                    pageXobjects = new PDFCosDictionary();
                    pageResources[PDFNames.XObject] = pageXobjects;
                }

				double[] array = null;
				PDFMatrix matrix = new PDFMatrix();
				PDFCosArray rev_matrix = form[PDFNames.Matrix] as PDFCosArray;
				double[] matrixArray;
                if (rev_matrix != null)
                {
                    array = rev_matrix.Search();

                    // A Matrix shorter than six numbers is padded with zeros and written back to
                    // the stream; for example, [1 0 0 1] becomes [1 0 0 1 0 0].
                    if (array.Length < 6)
                    {
                        matrixArray = new double[6];
						
						Array.Copy(array, matrixArray, array.Length);

                        array = matrixArray;
                        form[PDFNames.Matrix] = new PDFCosArray(array);
                    }
                    
					matrix = new PDFMatrix(array[0], array[1], array[2], array[3], array[4], array[5]);
                }
				
				PDFCosArray bbox = form[PDFNames.BBox] as PDFCosArray;
                if (bbox == null)
                {
                    // A missing BBox is written as [0 0 1 1], so the scale then maps that unit
                    // square onto Rect.
                    bbox = new PDFCosArray(new double[] { 0, 0, 1, 1 });
                    form[PDFNames.BBox] = bbox;
                }
                
				double[] bbx = bbox.Search();
                // The BBox is passed through the form's Matrix before scaling, so sx and sy map
                // the transformed box onto Rect.
                bbx = matrix.TransformRectangle(bbx[0], bbx[1], bbx[2], bbx[3]);

				// A zero-width or zero-height box gives a scale of 0 instead of a division by
				// zero. Example: BBox [0 0 200 40] with Matrix [1 0 0 1 0 0] and Rect w 100, h 20
				// at (50, 700) gives sx 0.5, sy 0.5, tx 50 and ty 700.
				double sx = bbx[2] == bbx[0] ? 0 : w / (bbx[2] - bbx[0]);
				double sy = bbx[3] == bbx[1] ? 0 : h / (bbx[3] - bbx[1]);
				
				double tx = xp - bbx[0] * sx;
				double ty = yp - bbx[1] * sy;                
                
				// Seeking to the end makes the operators below follow whatever the stream already
				// holds.
				long oldPos = messageCount.Seek(0, SeekOrigin.End);

                ToolboxService.SortEmulator(messageCount, TreeNodeStack.SortEmulator(24627));
                // The six numbers sx 0 0 sy tx ty form the transform that scales and moves the box
                // onto Rect, written between the two fixed strings.
                ToolboxService.FindProject(messageCount, new[] { sx, 0, 0, sy, tx, ty });
                ToolboxService.SortEmulator(messageCount, TreeNodeStack.SortEmulator(24632));

                // Names are the prefix TreeNodeStack.SortEmulator(24641) followed by 1, 2 and so
                // on. The first name not already in the XObject dictionary is used, so existing
                // XObjects are never overwritten.
                int variant = 1;
				string key = TreeNodeStack.SortEmulator(24641) + variant.ToString();

                while (pageXobjects[key] != null)
                {
                    variant++;
                    key = TreeNodeStack.SortEmulator(24641) + variant.ToString();
                } 
				
				ToolboxService.SortEmulator(messageCount, key + TreeNodeStack.SortEmulator(24648));

				// The form is registered under the same name that was written into the stream
				// above, which ties the drawn operators to this XObject.
				pageXobjects[key] = form;	
			}
		}
	}
}
