/*
 * Merges PathEditor entries that share a name across a page tree, keeping the first entry seen for
 * each name. Root nodes come from a rebuilt TextFileAttribute list or from the pages of an
 * IconInfo. Each root goes to ShowBuilder together with a name map and a visited set that last for
 * the whole CopyEmulator call. ShowBuilder first handles the containerInitialized dictionary,
 * keyed by each entry's nameAvailable value. It then descends through nextUrl into child nodes
 * whose filterPosition equals the marker string.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class NetworkList
    {
        internal NetworkList()
        {
        }
        internal static void CopyEmulator(TextFileAttribute nextValues)
        {
            // The name map and visited set start empty on each call, so no merging carries over
            // from one call to the next.
            Dictionary<string,AddinStack> modus = new Dictionary<string,AddinStack>();
            HashSet<PathEditor> mode = new HashSet<PathEditor>();
            AddinStack input = nextValues.AddEditor[ConfigDictionary.optionsInitialized] as AddinStack;
            // UncheckEditor is emptied before CleanBitmap runs with the AddEditor entry, so the
            // loop walks only entries present after that call.
            nextValues.UncheckEditor.Clear();
            nextValues.CleanBitmap(input);
            for (int i = AspectSettings.DisposeTreeNode(5088); i < nextValues.UncheckEditor.Count; i+=AspectSettings.DisposeTreeNode(5092))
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
            Dictionary<string,AddinStack> modus = new Dictionary<string,AddinStack>();
            HashSet<PathEditor> mode = new HashSet<PathEditor>();
            for (int i = AspectSettings.DisposeTreeNode(5096); i < nextValues.OpenPage.Count; i+=AspectSettings.DisposeTreeNode(5100))
            {
                AddinStack option = nextValues.OpenPage[i].ReplaceAssembly[ConfigDictionary.idCollection] as AddinStack;
                if (option!=null)
                {
                    ShowBuilder(option,modus,mode);
                }
            }
        }
        private static void ShowBuilder(AddinStack nextValues, Dictionary<string, AddinStack> keywordsToken, HashSet<PathEditor> addressPosition)
        {
            AddinStack option1 = nextValues[ConfigDictionary.containerInitialized] as AddinStack;
            if (option1!=null)
            {
                string[] keys = option1.ReplaceAssembly;
                for (int k = AspectSettings.DisposeTreeNode(5104); k < keys.Length; k+=AspectSettings.DisposeTreeNode(5108))
                {
                    string key = keys[k];
                    PathEditor option = option1[key] as PathEditor;
                    if (option!=null)
                    {
                        // Entries are grouped by their nameAvailable value; an empty result is
                        // treated as no name and the entry is left as it is.
                        string text=option.GenerateDrive(ConfigDictionary.nameAvailable,"");
                        if (text!="")
                        {
                            if (keywordsToken.ContainsKey(text))
                            {
                                // For a name seen before, the entry is swapped for the registered
                                // one only when DisposeTreeNode agrees; otherwise both stay and
                                // the map keeps the first.
                                if (DisposeTreeNode(keywordsToken[text],option))
                                {
                                    option1[key]=keywordsToken[text];
                                }
                            }
                            else
                            {
                                // The first entry seen with a given name becomes the one later
                                // entries are compared against.
                                keywordsToken[text]=option;
                            }
                        }
                    }
                }
            }
            AddinStack option2= nextValues[ConfigDictionary.nextUrl] as AddinStack;
            if (option2!=null)
            {
                string[] keys2 = option2.ReplaceAssembly;
                for (int k = AspectSettings.DisposeTreeNode(5112); k < keys2.Length; k+=AspectSettings.DisposeTreeNode(5116))
                {
                    string key2 = keys2[k];
                    PathEditor option = option2[key2] as PathEditor;
                    if (option!=null)
                    {
                        // A node is marked visited before its filterPosition is checked, so a node
                        // reached again is skipped whether or not it matched, which also breaks
                        // cycles.
                        if (addressPosition.Contains(option))
                        {
                            continue;
                        }
                        addressPosition.Add(option);
                        string text=option.GenerateDrive(ConfigDictionary.filterPosition,"");
                        if (text==TextFileSerializer.ShowBuilder(15373))
                        {
                            AddinStack option3 = option[ConfigDictionary.idCollection] as AddinStack;
                            if (option3!=null)
                            {
                                ShowBuilder(option3,keywordsToken,addressPosition);
                            }
                        }
                    }
                }
            }
        }
    }
}
