/*
 * Merges equal ToolboxCollection objects found under nextUrl across a page tree, in the same way
 * the IconSet pass does for its type. The two CopyEmulator overloads gather root nodes from either
 * a rebuilt TextFileAttribute list or the pages of an IconInfo. Each root goes to ShowBuilder
 * along with a dictionary and a visited set that last for the whole call. ShowBuilder points a
 * matching entry at the first equal instance already registered and registers new entries under a
 * counter-based key. It descends into child nodes carrying the filterPosition marker.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class ContextResolver
    {
        internal ContextResolver()
        {
        }
        internal static void CopyEmulator(TextFileAttribute nextValues)
        {
            Dictionary<string,ToolboxCollection> modus = new Dictionary<string,ToolboxCollection>();
            HashSet<PathEditor> mode = new HashSet<PathEditor>();
            AddinStack input = nextValues.AddEditor[ConfigDictionary.optionsInitialized] as AddinStack;
            // UncheckEditor is emptied before CleanBitmap runs with the AddEditor entry, so the
            // loop walks only entries present after that call.
            nextValues.UncheckEditor.Clear();
            nextValues.CleanBitmap(input);
            for (int i = AspectSettings.DisposeTreeNode(5456); i < nextValues.UncheckEditor.Count; i+=AspectSettings.DisposeTreeNode(5460))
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
            Dictionary<string,ToolboxCollection> modus = new Dictionary<string,ToolboxCollection>();
            HashSet<PathEditor> mode = new HashSet<PathEditor>();
            for (int i = AspectSettings.DisposeTreeNode(5464); i < nextValues.OpenPage.Count; i+=AspectSettings.DisposeTreeNode(5468))
            {
                AddinStack option = nextValues.OpenPage[i].ReplaceAssembly[ConfigDictionary.idCollection] as AddinStack;
                if (option!=null)
                {
                    ShowBuilder(option,modus,mode);
                }
            }
        }
        /// <summary>
        /// Both the merged entries and the descended entries come from the same nextUrl dictionary,
        /// and each entry's filterPosition text selects merging, descent, or neither.
        /// </summary>
        private static void ShowBuilder(AddinStack nextValues, Dictionary<string, ToolboxCollection> keywordsToken, HashSet<PathEditor> addressPosition)
        {
            AddinStack option1= nextValues[ConfigDictionary.nextUrl] as AddinStack;
            if (option1!=null)
            {
                string[] keys1 = option1.ReplaceAssembly;
                for (int k = AspectSettings.DisposeTreeNode(5472); k < keys1.Length; k+=AspectSettings.DisposeTreeNode(5488))
                {
                    string key1 = keys1[k];
                    ToolboxCollection option = option1[key1] as ToolboxCollection;
                    if (option!=null)
                    {
                        string text=option.GenerateDrive(ConfigDictionary.filterPosition,"");
                        if (text==TextFileSerializer.ShowBuilder(14374))
                        {
                            bool resultSet=AspectSettings.DisposeTreeNode(5476) != 0;
                            // The comparison uses this class's DisposeTreeNode overload; on the
                            // first match the slot under key1 is pointed at the registered
                            // instance and the scan stops.
                            foreach(KeyValuePair<string,ToolboxCollection> one in keywordsToken)
                            {
                                if (DisposeTreeNode(one.Value,option))
                                {
                                    option1[key1]=one.Value;
                                    resultSet=AspectSettings.DisposeTreeNode(5480) != 0;
                                    break;
                                }
                            }
                            if ((resultSet?1:0) == AspectSettings.DisposeTreeNode(5484))
                            {
                                // Unmatched entries are registered under the prefix plus the
                                // current Count, which only grows here, so the keys stay distinct.
                                keywordsToken[string.Concat(TextFileSerializer.ShowBuilder(15389),keywordsToken.Count.ToString())]=option;
                            }
                        }
                        if (text==TextFileSerializer.ShowBuilder(15373))
                        {
                            AddinStack option3 = option[ConfigDictionary.idCollection] as AddinStack;
                            // The explicit PathEditor cast throws if the entry isn't one; the
                            // shared visited set stops repeated or cyclic descent.
                            if (addressPosition.Contains((PathEditor)option))
                            {
                                continue;
                            }
                            bool add=addressPosition.Add((PathEditor)option);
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
