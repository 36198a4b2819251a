/*
 * Merges duplicate IconSet entries across a page tree so that equal sets end up sharing one
 * instance. Both CopyEmulator overloads gather root nodes, one from a rebuilt TextFileAttribute
 * list and the other from the pages of an IconInfo. Each root goes to ShowBuilder along with a
 * dictionary and a visited set that last for the whole call. ShowBuilder compares the IconSets
 * under rootKeywords with the sets already seen, swaps in the first equal one, or registers the
 * set under a new key. It then recurses into child nodes found under nextUrl.
 */
using System.Collections.Generic;
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class BitmapInfo
    {
        internal BitmapInfo()
        {
        }
        internal static void CopyEmulator(TextFileAttribute nextValues)
        {
            // modus and mode are shared by all roots of this call, so a set seen under one page is
            // reused on later pages and a node reached twice is expanded only once.
            Dictionary<string,IconSet> modus = new Dictionary<string,IconSet>();
            HashSet<PathEditor> mode = new HashSet<PathEditor>();
            AddinStack input = nextValues.AddEditor[ConfigDictionary.optionsInitialized] as AddinStack;
            // UncheckEditor is cleared before CleanBitmap runs with the AddEditor entry, so the
            // loop below walks only the entries present after that call.
            nextValues.UncheckEditor.Clear();
            nextValues.CleanBitmap(input);
            for (int i = AspectSettings.DisposeTreeNode(5412); i < nextValues.UncheckEditor.Count; i+=AspectSettings.DisposeTreeNode(5416))
            {
                AddinStack infos = nextValues.UncheckEditor[i];
                AddinStack emulatorOptions = infos[ConfigDictionary.idCollection] as AddinStack;
                if (emulatorOptions!=null)
                {
                    ShowBuilder(emulatorOptions,modus,mode);
                }
            }
        }
        internal static void CopyEmulator(IconInfo nextValues)
        {
            Dictionary<string,IconSet> modus = new Dictionary<string,IconSet>();
            HashSet<PathEditor> mode = new HashSet<PathEditor>();
            for (int i = AspectSettings.DisposeTreeNode(5420); i < nextValues.OpenPage.Count; i+=AspectSettings.DisposeTreeNode(5424))
            {
                AddinStack option = nextValues.OpenPage[i].ReplaceAssembly[ConfigDictionary.idCollection] as AddinStack;
                if (option!=null)
                {
                    ShowBuilder(option,modus,mode);
                }
            }
        }
        private static void ShowBuilder(AddinStack nextValues, Dictionary<string, IconSet> keywordsToken, HashSet<PathEditor> addressPosition)
        {
            AddinStack outputStream = nextValues[ConfigDictionary.rootKeywords] as AddinStack;
            if (outputStream!=null)
            {
                string[] keys = outputStream.ReplaceAssembly;
                for (int k = AspectSettings.DisposeTreeNode(5428); k < keys.Length; k+=AspectSettings.DisposeTreeNode(5444))
                {
                    string key = keys[k];
                    IconSet editorOptions=outputStream[key];
                    // view starts at one constant and is reset to another when an equal set is
                    // found; the test below compares it with a third constant to decide whether
                    // editorOptions is registered as a new shared set.
                    bool view=AspectSettings.DisposeTreeNode(5432) != 0;
                    foreach(KeyValuePair<string,IconSet> entry in keywordsToken)
                    {
                        if (DisposeTreeNode(entry.Value,editorOptions))
                        {
                            // The slot under key now holds the earlier equal instance instead of
                            // its own copy, and the scan stops at the first match.
                            outputStream[key]=entry.Value;
                            view=AspectSettings.DisposeTreeNode(5436) != 0;
                            break;
                        }
                    }
                    if ((view?1:0) == AspectSettings.DisposeTreeNode(5440))
                    {
                        // Keys are the fixed prefix plus the dictionary's current Count; entries
                        // are only added here, so Count grows by one each time and, with 2
                        // entries, the new key ends in "2" and cannot collide.
                        keywordsToken[string.Concat(TextFileSerializer.ShowBuilder(15384),keywordsToken.Count.ToString())]=editorOptions;
                    }
                }
            }
            AddinStack option1= nextValues[ConfigDictionary.nextUrl] as AddinStack;
            if (option1!=null)
            {
                string[] keys1 = option1.ReplaceAssembly;
                for (int k = AspectSettings.DisposeTreeNode(5448); k < keys1.Length; k+=AspectSettings.DisposeTreeNode(5452))
                {
                    string key1 = keys1[k];
                    PathEditor option = option1[key1] as PathEditor;
                    if (option!=null)
                    {
                        // Only child nodes whose filterPosition value equals this marker string
                        // are descended into; GenerateDrive is given an empty default.
                        string text=option.GenerateDrive(ConfigDictionary.filterPosition,"");
                        if (text==TextFileSerializer.ShowBuilder(15373))
                        {
                            AddinStack option3 = option[ConfigDictionary.idCollection] as AddinStack;
                            // The visited set stops a node reached through several parents, or
                            // through a cycle, from being expanded again, which would otherwise
                            // recurse without end.
                            if (addressPosition.Contains(option))
                            {
                                continue;
                            }
                            bool add=addressPosition.Add(option);
                            if (option3!=null)
                            {
                                ShowBuilder(option3,keywordsToken,addressPosition);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Equality test used for merging; it defers entirely to ResolveStore on the first set.
        /// </summary>
        private static bool DisposeTreeNode(IconSet nextValues, IconSet keywordsToken)
        {
            return nextValues.ResolveStore(keywordsToken);
        }
    }
}
