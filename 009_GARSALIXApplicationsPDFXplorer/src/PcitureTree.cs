/*
 * Builds a lookup from character codes to numbers, read from dictionaries nested under the
 * property store, and answers per-character queries from it. The constructor stores the settings
 * and calls LoadConnection once, which fills lastHandler and categoryCount and may also build a
 * ConnectionLoader into nextUrl from a second dictionary one level deeper. BuildDevice then reads
 * the map, falling back to categoryCount. IncreaseForm scales SaveConnection by a factor taken
 * from a similar nested path, and AllocateNode turns text into a byte array that starts with a
 * two-byte prefix.
 */
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    class PcitureTree : OptionsTree
    {
        /// <summary>
        /// Maps a character code to its value. It is filled only in LoadConnection, and a later
        /// entry for the same code replaces an earlier one.
        /// </summary>
        private Dictionary<int, int> lastHandler = null;
        /// <summary>
        /// Fallback value for codes not in lastHandler. It stays -1 if the settings dictionary is
        /// absent.
        /// </summary>
        private int categoryCount = -1;

        internal PcitureTree(PdfDictionary featureSettings)
        {
            activePropStore = featureSettings;
            // The map is created before LoadConnection runs, since that method writes into it.
            lastHandler = new Dictionary<int, int>();

            categoryCount = -1;

            LoadConnection();
        }

        internal override double IncreaseForm
        {
            get
            {
                double privKeywords = 1;
                PdfDictionary alertSettings;
                PdfArray contentMap;
                PdfDictionary authRequest;
                contentMap = TestNetwork[AspectSettings.queryAvailable] as PdfArray;
                // Each step of the lookup chain gives null if the one before it is missing, so an
                // absent link leads to the unscaled return below.
                authRequest = contentMap == null ? null : contentMap[QueueHelper.SearchFile(1426757)] as PdfDictionary;
                alertSettings = authRequest == null ? null : authRequest[AspectSettings.nextName] as PdfDictionary;
                if (alertSettings == null)
                {
                    return SaveConnection * privKeywords / 1;
                }
                // The first key defaults to 0, so when it is absent the second key, which defaults
                // to 1, is tried. Any result below 1 becomes 1. For example, a first value of 2
                // returns SaveConnection * 2, and a first value of 0 with no second key returns
                // SaveConnection.
                privKeywords = alertSettings.EnableSelection(LineManager.ExtractControl(405749), 0);
                if (privKeywords < 1)
                {
                    privKeywords = alertSettings.EnableSelection(LineManager.ExtractControl(405700), 1);
                    if (privKeywords < 1)
                    {
                        privKeywords = 1;
                    }
                }

                return SaveConnection * privKeywords / 1;
            }
        }

        internal override double SaveComponent
        {
            get
            {
                // Returns the base value without the factor that IncreaseForm applies.
                return this.SaveConnection;
            }
        }

        internal override bool NavigateAssembly
        {
            get
            {
                return false;
            }
        }

        private void LoadConnection()
        {
            PdfDictionary syncSettings = null;

            PdfArray featureMap;
            featureMap = TestNetwork[AspectSettings.queryAvailable] as PdfArray;
            if (featureMap != null)
            {
                syncSettings = featureMap[QueueHelper.SearchFile(1426813)] as PdfDictionary;
                if (syncSettings != null)
                {
                    // Taken from the dictionary when present, with a fixed default otherwise. It
                    // becomes the fallback in BuildDevice.
                    categoryCount = syncSettings.ToggleMemory(AspectSettings.syncObjectCount, QueueHelper.SearchFile(1426817));
                    PdfArray syncList;
                    syncList = syncSettings[AspectSettings.firstSyncObject] as PdfArray;
                    if (syncList != null)
                    {
                        int featureEntry, locationOfEntry, lengthOfEntry, segmentPos;
                        int i, j, last;
                        PdfObject tempEntry;
                        PdfArray nRef = null;
                        last = syncList.JoinTextFile;
                        // The list is read as a start code, then either an array of widths or a
                        // last code and a single width. A later entry for the same code overwrites
                        // an earlier one.
                        for (i = 0; i < last; i += 2)
                        {
                            featureEntry = (int)syncList.OrderTreeNode(i);
                            tempEntry = (PdfObject)syncList[i + 1];
                            nRef = tempEntry as PdfArray;
                            if (nRef != null)
                            {
                                segmentPos = nRef.JoinTextFile;
                                for (j = 0; j < segmentPos; j++)
                                {
                                    lengthOfEntry = (int)nRef.OrderTreeNode(j);
                                    lastHandler[featureEntry + j] = lengthOfEntry;
                                }
                            }
                            else
                            {
                                // In the range form, the entry at i+1 is the last code and the
                                // entry at i+2 is the value, so codes 10 through 12 with value 500
                                // fill three keys.
                                locationOfEntry = (int)syncList.OrderTreeNode(i + 1);
                                lengthOfEntry = (int)syncList.OrderTreeNode(i + 2);
                                for (j = featureEntry; j <= locationOfEntry; ++j)
                                {
                                    lastHandler[j] = lengthOfEntry;
                                }
                                // Together with the loop's step of 2, this moves past all three
                                // entries of a range, while the array form uses only two.
                                ++i;
                            }
                        }
                    }
                    // The nested dictionary replaces syncSettings, so the block below reads from
                    // it. It stays null when the outer array or dictionary is missing.
                    syncSettings = syncSettings[AspectSettings.nextName] as PdfDictionary;
                }
            }

            if (syncSettings != null)
            {
                // Drops the first character of the read string, or of its default, before it is
                // converted.
                string metaType = ToolboxSettings.BuildFile(syncSettings.BuildEmulator(LineManager.ExtractControl(405681), LineManager.ExtractControl(2002)).Substring(1));
                PdfArray featureSet;
                featureSet = syncSettings[AspectSettings.nextId] as PdfArray;
                if (featureSet == null)
                {
                    // A missing array is replaced by one of fixed length whose elements are all
                    // zero.
                    featureSet = new PdfArray(new double[QueueHelper.SearchFile(1426865)]);
                }
                // The first number defaults to 0 and the other eight default to 1. They are passed
                // to ConnectionLoader in this order.
                double pdfToVirutal = syncSettings.EnableSelection(LineManager.ExtractControl(405700), 0);
                double cmykArray = syncSettings.EnableSelection(LineManager.ExtractControl(405715), 1);
                double settingList = syncSettings.EnableSelection(LineManager.ExtractControl(405732), 1);
                double headDefinition = syncSettings.EnableSelection(LineManager.ExtractControl(405749), 1);
                double zoomRemove = syncSettings.EnableSelection(LineManager.ExtractControl(405770), 1);
                double envCheck = syncSettings.EnableSelection(LineManager.ExtractControl(405787), 1);
                double errorMessage = syncSettings.EnableSelection(LineManager.ExtractControl(405800), 1);
                double testArtifact = syncSettings.EnableSelection(LineManager.ExtractControl(405813), 1);
                double appDetails = syncSettings.EnableSelection(LineManager.ExtractControl(405832), 1);
                this.nextUrl =
                    new ConnectionLoader(metaType, pdfToVirutal, cmykArray,
                    settingList, headDefinition, zoomRemove, envCheck, errorMessage,
                    testArtifact, appDetails, featureSet.IncreaseDomain());
            }
        }

        internal override byte[] AllocateNode(string manufSettings, bool windowAvailable)
        {
            string priornities = CopyProcess(manufSettings);
            // Allows four bytes per character plus the two-byte prefix, and encoding starts at
            // offset 2.
            byte[] nodeCache = new byte[priornities.Length * 4 + 2];
            int i = DialogStream.PublishReference.ResolvePane(priornities, nodeCache, 2);
            // The first two bytes hold 0xFE and 0xFF ahead of the encoded text.
            nodeCache[0] = 0xFE; nodeCache[1] = 0xFF;
            // The result is trimmed to the count returned by ResolvePane plus the prefix. A
            // three-character string uses a 14-byte buffer, and a count of 6 gives 8 bytes.
            byte[] written = new byte[i + 2];
            Array.Copy(nodeCache, written, i + 2);
            return written;
        }

        public override double BuildDevice(char knownLength)
        {
            int tingSettings = categoryCount;
            // TryGetValue sets the out value to 0 on a miss, so the fallback has to be assigned
            // again. For example, 'A' (65) with no entry returns categoryCount.
            if (lastHandler.TryGetValue(((Convert.ToInt32(knownLength))), out tingSettings) == false)
            {
                tingSettings = categoryCount;
            }
            return tingSettings;
        }
    }
}
