/*
 * Writes an item's state to a stream through ClientHelper calls, with the fields of
 * MethodConverter acting as a cache of what was last written. Each ProcessActivity overload first
 * resolves a name string through FileManager.JoinEmulator, an optional caption through
 * FileManager.RegisterConfig and an optional array. It then tests the item against cached fields,
 * updates those fields and emits the matching ClientHelper call. The MenuItemInfo overload also
 * handles four further values in the same way, and the PathLoader overload keeps its own cache in
 * logCount and nodeInitialized. UnregisterTemplate derives a string from the handlerEnabled
 * dictionary.
 */
using System;
using System.Windows.Forms;

using System.Resources;

using DevExpress.XtraTreeList;

using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MethodConverter
    {
        internal void ProcessActivity(System.IO.Stream keywordsID, MenuItemInfo windowAvailable, FileManager firstCategory)
        {
            // A null item writes nothing and leaves every cached field unchanged.
            if (windowAvailable == null) return;


            if (windowAvailable.DeleteDomain != null)
            {
                string childValues = "";
                string captionRead = null;
                double[] platformID = null;

                // This branch runs when the ExitDevice value equals a looked-up code. In that case
                // NavigateAssembly must be a DomainLoader, because otherwise the as-cast on the
                // next line yields null and reading FindDialog throws NullReferenceException.
                if ((int)windowAvailable.DeleteDomain.NavigateAssembly.ExitDevice == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433142))
                {
                    MenuItemAttribute bookmarkNumber = (windowAvailable.DeleteDomain.NavigateAssembly as DomainLoader).FindDialog;
                    if (bookmarkNumber != null)
                    {
                        // For a MenuLoader the item must be a DomainCollection that has a
                        // DeployEditor. If it is another type, the as-cast gives null and reading
                        // DeployEditor throws; if DeployEditor is missing, the ArgumentException
                        // below is raised.
                        if (bookmarkNumber is MenuLoader)
                        {
                            DomainCollection windowHistory = windowAvailable as DomainCollection;

                            if (windowHistory.DeployEditor == null)
                            {
                                throw new System.ArgumentException(GARSALIX.Applications.PDFXplorer.LineManager.ExtractControl(413830));
                            }

                            // platformID takes the DeployEditor array, which later selects the
                            // AllocateNode call that passes an array together with its Length.
                            platformID = windowHistory.DeployEditor.UncheckTextFile;

                            string groupRead = firstCategory.JoinEmulator(windowHistory.DeployEditor.NavigateAssembly);
                            childValues = firstCategory.JoinEmulator(windowAvailable.DeleteDomain.NavigateAssembly);

                            DomainLoader fileID = windowAvailable.DeleteDomain.NavigateAssembly as DomainLoader;
                            // This changes the item itself before anything is written: the
                            // DomainLoader's JoinTextFile entry under a looked-up key is replaced
                            // by a GroupEditor built from the DeployEditor's resolved name.
                            fileID.JoinTextFile[GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433146)] = new GroupEditor(groupRead);
                        }
                        else
                        {
                            // Any other attribute type gets a fixed LineManager string instead of
                            // a FileManager name.
                            childValues = GARSALIX.Applications.PDFXplorer.LineManager.ExtractControl(15851);
                        }

                        // captionRead is assigned only here, so when no FindDialog exists it stays
                        // null and the UncheckTextFile call is chosen below.
                        captionRead = firstCategory.RegisterConfig(bookmarkNumber);
                    }
                }
                else
                {
                    // When ExitDevice does not match, only the name is resolved, and both
                    // captionRead and platformID stay null.
                    childValues = firstCategory.JoinEmulator(windowAvailable.DeleteDomain.NavigateAssembly);
                }

                // AllocateNode receives the cached rootVariable array. Its result, matched against
                // a looked-up value, decides whether anything about DeleteDomain is written or
                // cached.
                if ((windowAvailable.DeleteDomain.AllocateNode(rootVariable) ? 1 : 0) == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433150))
                {
                    // SaveComponent writes childValues only on the branch chosen by comparing
                    // NavigateAssembly with the cached versionMap, and this comparison must run
                    // before versionMap is overwritten.
                    if ((windowAvailable.DeleteDomain.NavigateAssembly.Equals(versionMap) ? 1 : 0) == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433154))
                    {
                        ClientHelper.SaveComponent(keywordsID, childValues);
                    }

                    // The cache is updated before the writes, so the ClientHelper calls below
                    // receive the new array and object, and the next call compares against them.
                    rootVariable = windowAvailable.DeleteDomain.UncheckTextFile;
                    versionMap = windowAvailable.DeleteDomain.NavigateAssembly;

                    if (captionRead == null)
                    {
                        // The whole cached array is passed with its Length as the count; for
                        // example, a three-element array gives a count of 3.
                        ClientHelper.UncheckTextFile(keywordsID, versionMap, rootVariable, GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433158), rootVariable.Length);
                    }
                    else
                    {
                        // platformID is non-null only on the MenuLoader path. Without it the call
                        // gets a null array and two looked-up numbers in place of a length.
                        if (platformID == null)
                        {
                            ClientHelper.AllocateNode(keywordsID, versionMap, captionRead, null, GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433162), GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433166));
                        }
                        else
                        {
                            ClientHelper.AllocateNode(keywordsID, versionMap, captionRead, platformID, GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433170), platformID.Length);
                        }
                    }
                }
            }


            // Each of these three blocks pairs one item value with one cached field. When a block
            // is taken, the field is replaced first and then written, so it holds the last value
            // sent to keywordsID.
            if ((windowAvailable.LoadOutline == cancelAvailable ? 1 : 0) == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433174))
            {
                cancelAvailable = windowAvailable.LoadOutline;
                ClientHelper.CheckBookmark(keywordsID, cancelAvailable);
            }

            if ((windowAvailable.IncreaseXmlFile == rootReason ? 1 : 0) == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433178))
            {
                rootReason = windowAvailable.IncreaseXmlFile;
                // rootReason and wrapperInitialized are written as ints, matching the int casts
                // used for their defaults.
                ClientHelper.OpenOutline(keywordsID, (int)rootReason);
            }

            if ((windowAvailable.ToggleBitmap == wrapperInitialized ? 1 : 0) == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433182))
            {
                wrapperInitialized = windowAvailable.ToggleBitmap;
                ClientHelper.JoinStub(keywordsID, (int)wrapperInitialized);
            }


            // If OpenNetwork differs from the cache, the looked-up value alone decides. Otherwise
            // ListActivity is compared with dataMap, and == on double[] compares references, not
            // contents.
            if ((windowAvailable.OpenNetwork != propStoreInitialized ? GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433190) : ((windowAvailable.ListActivity == dataMap ? 1 : 0) == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433186) ? 1 : 0)) != 0)
            {
                propStoreInitialized = windowAvailable.OpenNetwork;
                // The array is cloned so that later changes to the item's ListActivity do not
                // alter the cached dataMap; a null ListActivity is cached as null.
                dataMap = windowAvailable.ListActivity != null ? (double[])(windowAvailable.ListActivity.Clone()) : null;
                ClientHelper.FormatTextFile(keywordsID, dataMap, propStoreInitialized);
            }
        }

        internal void ProcessActivity(System.IO.Stream keywordsID, PathLoader windowAvailable, FileManager firstCategory)
        {
            // A non-null item whose SearchFile is null returns here. For a null item, the outcome
            // depends on the looked-up value.
            if ((windowAvailable == null ? GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433194) : (windowAvailable.SearchFile == null ? 1 : 0)) != 0) return;


            string captionRead = "";
            string platformID = null;
            double[] childValues = null;

            // This resolves the same way as the MenuItemInfo overload, but the variable roles are
            // swapped: captionRead holds the name, platformID the RegisterConfig result and
            // childValues the RebuildToolbar array.
            if ((int)windowAvailable.SearchFile.NavigateAssembly.ExitDevice == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433198))
            {
                MenuItemAttribute bookmarkNumber = (windowAvailable.SearchFile.NavigateAssembly as DomainLoader).FindDialog;
                if (bookmarkNumber != null)
                {
                    if (bookmarkNumber is MenuLoader)
                    {
                        // For a MenuLoader the item must be a PcitureProvider that has a
                        // RebuildToolbar; otherwise the cast gives null or the ArgumentException
                        // below is thrown.
                        PcitureProvider windowHistory = windowAvailable as PcitureProvider;

                        if (windowHistory.RebuildToolbar == null)
                        {
                            throw new System.ArgumentException(GARSALIX.Applications.PDFXplorer.LineManager.ExtractControl(414030));
                        }

                        childValues = windowHistory.RebuildToolbar.UncheckTextFile;

                        string groupRead = firstCategory.JoinEmulator(windowHistory.RebuildToolbar.NavigateAssembly);
                        captionRead = firstCategory.JoinEmulator(windowAvailable.SearchFile.NavigateAssembly);

                        DomainLoader fileID = windowAvailable.SearchFile.NavigateAssembly as DomainLoader;
                        fileID.JoinTextFile[GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433202)] = new GroupEditor(groupRead);
                    }
                    else
                    {
                        captionRead = GARSALIX.Applications.PDFXplorer.LineManager.ExtractControl(15851);
                    }

                    platformID = firstCategory.RegisterConfig(bookmarkNumber);
                }
            }
            else
            {
                captionRead = firstCategory.JoinEmulator(windowAvailable.SearchFile.NavigateAssembly);
            }

            // This is the same cache test as in the other overload, but against logCount and
            // nodeInitialized, so the two overloads keep separate state.
            if ((windowAvailable.SearchFile.AllocateNode(logCount) ? 1 : 0) == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433206))
            {
                if ((windowAvailable.SearchFile.NavigateAssembly.Equals(nodeInitialized) ? 1 : 0) == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433210))
                {
                    // The name is written through ClientHelper.NavigateAssembly here rather than
                    // SaveComponent.
                    ClientHelper.NavigateAssembly(keywordsID, captionRead);
                }

                logCount = windowAvailable.SearchFile.UncheckTextFile;
                nodeInitialized = windowAvailable.SearchFile.NavigateAssembly;

                // With no RegisterConfig result, EnableWindow writes the whole logCount array;
                // otherwise SearchLine is called, with or without the childValues array and its
                // length.
                if (platformID == null)
                {
                    ClientHelper.EnableWindow(keywordsID, nodeInitialized, logCount, GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433214), logCount.Length);
                }
                else
                {
                    if (childValues == null)
                    {
                        ClientHelper.SearchLine(keywordsID, nodeInitialized, platformID, null, GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433218), GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433222));
                    }
                    else
                    {
                        ClientHelper.SearchLine(keywordsID, nodeInitialized, platformID, childValues, GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433226), childValues.Length);
                    }
                }
            }
        }




        /// <summary>
        /// Returns an empty string while handlerEnabled is null. JoinEmulator never sets
        /// handlerEnabled; only CheckServer or NavigateTextFile do.
        /// </summary>
        internal string UnregisterTemplate()
        {
            string keywordsID = "";

            if (handlerEnabled != null)
            {
                // The value is read by a LineManager key, with an empty string passed as the
                // second argument.
                keywordsID = handlerEnabled.BuildEmulator(GARSALIX.Applications.PDFXplorer.LineManager.ExtractControl(408158), "");

                // IndexOf returns -1 when the marker is absent. The check below against a
                // looked-up bound decides whether to keep the text that starts a looked-up offset
                // after the marker.
                int windowAvailable = keywordsID.IndexOf(GARSALIX.Applications.PDFXplorer.LineManager.ExtractControl(348004));
                if ((windowAvailable < GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433230) ? 1 : 0) == GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433234))
                {
                    keywordsID = keywordsID.Substring(windowAvailable + GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433238));
                }
                else if (keywordsID.StartsWith(GARSALIX.Applications.PDFXplorer.LineManager.ExtractControl(2002)))
                {
                    // Otherwise, if the text starts with a known prefix, a looked-up number of
                    // characters is cut from the front. If neither branch applies, the value is
                    // returned as read.
                    keywordsID = keywordsID.Substring(GARSALIX.Applications.PDFXplorer.QueueHelper.SearchFile(1433242));
                }
            }

            return keywordsID;
        }
    }
}
