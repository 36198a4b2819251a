/*
 * Builds an effective-rights report for each trustee over a chosen set of repository entries and
 * passes the reports to a MultiReportWriter for output. GenerateReport creates the per-trustee
 * reports lazily. InitializeUserEffectiveRightsDatum fixes each report's columns, and
 * GetUserEffectiveRights fills its rows by walking the entries; for folders it also walks their
 * children and, if asked, their subfolders through the recursive GetFolderEffectiveRights. Each
 * row has three descriptive cells followed by one yes/no cell per requested right, in column
 * order. Progress and cancellation travel through a FolderCrawledDelegate closure, which reads
 * per-trustee state shared with GenerateReport and polls the parent worker.
 */
using Obnevio.DocumentServices;
using Obnevio.RepositoryAccess;
using LfPortable.Security.Principal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Obnevio.Client.ClientHelper
{
    /// <summary>
    /// Holds the options for one report run. Only GenerateReport uses the instance state; the
    /// static methods work from their arguments alone.
    /// </summary>
    internal class UserEffectiveRightsReport
    {
        /// <summary>
        /// Callback used while crawling: foldersProcessed is the running count of crawled folders,
        /// currentFolderPath may be null, errorMessage is non-null only when a failure is being
        /// reported, and the callee sets cancel to true to make the crawl return early.
        /// </summary>
        public delegate void FolderCrawledDelegate(int foldersProcessed, string currentFolderPath, ref bool cancel, string errorMessage);
        private ISession m_session;
        private GenerateReportHelper m_parentWorker;
        List<GroupedTrusteeListItem> m_trustees;
        private List<EntryRights> m_includedRights;
        private string m_reportFormat;
        private bool m_rtl;
        private List<int> m_entryIds;
        private bool m_includeSubfolders;
        /// <summary>
        /// Denominator for per-trustee folder progress. GenerateReport recomputes it before each
        /// trustee is crawled, and the progress delegate reads it.
        /// </summary>
        private int m_totalFolderCount = 1;

        private DateTime m_reportTime = DateTime.Now;

        /// <summary>
        /// Arguments are stored as given with no checks. GenerateReport later reads the trustee and
        /// entry lists directly, so both must be non-null.
        /// </summary>
        public UserEffectiveRightsReport(ISession session, GenerateReportHelper parentWorker, List<GroupedTrusteeListItem> trustees, List<EntryRights> includedRights, String reportFormat, bool rtl, List<int> entryIds, bool includeSubfolders)
        {
            m_session = session;
            m_parentWorker = parentWorker;
            m_trustees = trustees;
            m_includedRights = includedRights;
            m_reportFormat = reportFormat;
            m_rtl = rtl;
            m_entryIds = entryIds;
            m_includeSubfolders = includeSubfolders;
        }

        public void GenerateReport()
        {
            // Captured once, so every file name produced in this run carries the same timestamp.
            DateTime reportTime = System.DateTime.Now;
            int currentProgress = 0;
            // Each trustee gets two progress units. Math.Max keeps the value at least 1, so an
            // empty trustee list does not cause a division by zero in the progress math.
            int totalProgress = Math.Max(m_trustees.Count * 2, 1);
            // Builds a file name from the localized prefix, the timestamp and an optional base
            // name. Spaces in the base name become underscores, and illegal file-name characters
            // are removed from the result.
            FormatReportFileName nameFormatter = delegate(string baseName)
            {
                StringBuilder output = new StringBuilder();
                output.Append(StringTable.GetString("USER_RIGHTS_REPORT_FILENAME"));
                output.AppendFormat(StringTable.GetString("SECURITY_REPORT_NAME_TIMESTAMP_FORMATTER"), reportTime);
                if (!String.IsNullOrEmpty(baseName))
                {
                    output.AppendFormat("_{0}", baseName.Replace(' ', '_'));
                }
                return Util.RemoveIllegalFileNameChar(output.ToString());
            };
            MultiReportWriter outputGenerator = new MultiReportWriter(m_session, m_reportFormat, nameFormatter, null, m_parentWorker.GetTempFolder(), m_rtl);

            // Converts crawl progress into an overall percentage and forwards cancellation from
            // the parent worker back to the crawler through the ref flag.
            FolderCrawledDelegate progressDelegate = delegate(int foldersProcessed, string currentFolderPath, ref bool cancel, string errorMessage)
            {
                int progress = 0;
                int totalFolders = Math.Max(m_totalFolderCount, 1);
                if (foldersProcessed <= totalFolders)
                {
                    // The trustee's base share plus its fraction of folders, capped at 99; the
                    // final writing step reports -1 instead. Example: 3 trustees gives
                    // totalProgress 6; for trustee i=1, currentProgress is 2, so the base is 33;
                    // with 5 of 10 folders done, 5*(100/6)/10 truncates to 8, giving 41.
                    progress = Math.Min((int)(currentProgress * 100d / totalProgress) + (int)((float)foldersProcessed * (100d / totalProgress) / (float)totalFolders), 99);
                }
                string currentFolder = null;
                if (currentFolderPath != null)
                {
                    currentFolder = String.Format(StringTable.GetString("CURRENT_FOLDER_FORMATTER"), currentFolderPath);
                }
                // The flag is reset on every call, so it reflects only the worker's current cancel
                // state.
                cancel = false;
                if (m_parentWorker.IsCanceled())
                {
                    cancel = true;
                }
                // An error message, when present, replaces the current-folder text in the status.
                m_parentWorker.UpdateProgress(progress, errorMessage ?? currentFolder);

            };

            int i = 0;
            // Select is deferred, so this body runs only when RenderReport enumerates reportData.
            // That is why i, currentProgress and m_totalFolderCount change during rendering, one
            // trustee at a time. A canceled trustee yields null, and the Where below drops it.
            IEnumerable<EntryRightsReport> reportData = m_trustees.Select(delegate(GroupedTrusteeListItem trustee)
            {
                if (m_parentWorker.IsCanceled())
                {
                    return null;
                }
                // Two units per trustee: trustee 0 starts at 0, trustee 1 at 2, and so on.
                currentProgress = i * 2;

                // Create trustee username (for report title)
                AccountReference trusteeUser = new AccountReference(new LFSecurityIdentifier(trustee.SID), m_session);

                //Calculate totalFolderCount
                this.m_totalFolderCount = 0;
                // A folder adds the child-folder count from its subtree statistics, with a minimum
                // of 1; any other entry adds 1. Example: one folder reporting 4 plus one document
                // gives 5.
                foreach (int entryId in m_entryIds)
                {
                    FolderInfo folderInfo = Entry.GetEntryInfo(entryId, m_session) as FolderInfo;
                    if (folderInfo != null)
                    {
                        FolderStatistics folderStats = folderInfo.GetStatistics(EntryDepth.ChildrenSubtree);
                        m_totalFolderCount += Math.Max(folderStats.ChildFolderCount, 1);
                    }
                    else
                    {
                        m_totalFolderCount += 1;
                    }
                }

                // Generate Report
                EntryRightsReport trusteeReport = new EntryRightsReport();
                // Columns must be set up before rows are added, because rows are built with the
                // same three-plus-rights layout.
                InitializeUserEffectiveRightsDatum(m_session, m_includedRights, trusteeReport, m_reportFormat);
                GetUserEffectiveRights(m_session, trusteeReport, m_entryIds, m_includedRights, new LFSecurityIdentifier(trustee.SID), m_includeSubfolders, progressDelegate, this);

                // Get friendly name (we will first try LDAP friendly name and then try account name)
                string friendlyName = trusteeUser.LdapFriendlyName;
                if (String.IsNullOrEmpty(friendlyName))
                {
                    friendlyName = trusteeUser.AccountName;
                }

                // The subtitle shows the trustee's security identifier string, while the title
                // uses the friendly name.
                string trusteeName = trusteeUser.ToSecurityIdentifier().ToString();

                trusteeReport.reportTitle = String.Format(StringTable.GetString("ENTRY_RIGHTS_REPORT_TITLE_FORMATTER"), friendlyName);
                trusteeReport.reportSubtitle = String.Format(StringTable.GetString("USER_RIGHTS_REPORT_SUBTITLE_FORMATTER"), trusteeName);
                // Cancellation during the crawl leaves the report partly filled, so the trustee is
                // dropped instead of rendered.
                if (m_parentWorker.IsCanceled())
                {
                    return null;
                }
                // Moves progress to this trustee's second unit; the next trustee resets
                // currentProgress to i*2.
                currentProgress += 1;
                ++i;
                trusteeReport.reportName = friendlyName;
                return trusteeReport;
            }).Where(item => item != null);

            if (!m_parentWorker.IsCanceled())
            {
                // The writer also receives a cancel query, which it can poll while it consumes the
                // lazily built reports.
                outputGenerator.RenderReport(reportData, delegate()
                {
                    return m_parentWorker.IsCanceled();
                });
            }

            // The file is finished and registered with the worker only if no cancel happened
            // during rendering.
            if (!m_parentWorker.IsCanceled())
            {
                m_parentWorker.UpdateProgress(-1, StringTable.GetString("WRITING_FILE"));
                outputGenerator.FinishReport();
                m_parentWorker.AddOutputFile("My Report", outputGenerator.ReportPath);
            }
        }

        /// <summary>
        /// Replaces any existing column lists with display name, path and entry type, followed by
        /// one column per requested right in list order. The "table" format uses short
        /// abbreviations for rights; every other format uses full display names. All columns are
        /// marked non-numeric.
        /// </summary>
        public static void InitializeUserEffectiveRightsDatum(ISession session, List<EntryRights> rightsColumns, EntryRightsReport report, String reportFormat)
        {
            report.columnNames = new List<string>();
            report.columnIsNumeric = new List<bool>();

            report.columnNames.Add(StringTable.GetString("COLUMN_DISPLAYNAME"));
            report.columnIsNumeric.Add(false);

            report.columnNames.Add(StringTable.GetString("COLUMN_PATH"));
            report.columnIsNumeric.Add(false);

            report.columnNames.Add(StringTable.GetString("COLUMN_ENTRYTYPE"));
            report.columnIsNumeric.Add(false);

            // Columns for fetching rights for the entries
            foreach (EntryRights right in rightsColumns)
            {
                report.columnNames.Add((reportFormat != "table") ? SecurityReportManager.GetEntryAccessRightDisplayName(right) : SecurityReportManager.GetEntryAccessRightAbbreviation(right));
                report.columnIsNumeric.Add(false);
            }
        }


        /// <summary>
        /// Fills data.reportRows with one row per requested entry. For a folder entry it adds a row
        /// for the folder itself, rows for its direct children, and, when includeSubfolders is set,
        /// the rows of each queued subfolder. A cancel at any checkpoint returns data without
        /// assigning the rows collected so far.
        /// </summary>
        public static EntryRightsReport GetUserEffectiveRights(ISession session, EntryRightsReport data, List<int> entryIds, List<EntryRights> rights, LFSecurityIdentifier trusteeSid, bool includeSubfolders, FolderCrawledDelegate progressDelegate, Object context)
        {
            List<int> foldersProcessed = new List<int>();
            if (progressDelegate != null)
            {
                bool cancel = false;
                // Initial call with zero folders and no path, so a cancel that is already pending
                // stops the work before any query runs.
                progressDelegate(foldersProcessed.Count, null, ref cancel, null);
                if (cancel)
                {
                    return data;
                }
            }

            session.GetSessionLocale();

            List<ReportDatum[]> reportRows = new List<ReportDatum[]>();

            foreach (int id in entryIds)
            {
                EntryInfo entryInfo = Entry.GetEntryInfo(id, session);

                //set up current entry
                List<EntryListingRow> folderDatums = new List<EntryListingRow>(); //list to deep crawl into
                EntryListingSettings settings = new EntryListingSettings();
                settings.AddColumn(SystemColumn.EntryName);
                settings.AddColumn(SystemColumn.FullPath);
                settings.AddColumn(SystemColumn.EntryType);
                settings.AddColumn(SystemColumn.CreationType);
                settings.AddColumn(SystemColumn.EntryEditDisposition);
                settings.AddColumn(SystemColumn.TargetId);
                // Three descriptive columns plus one per right, matching
                // InitializeUserEffectiveRightsDatum.
                int numCols = 3 + rights.Count;

                // A shortcut is replaced by its target's info for the folder test, and the
                // shortcut's own info object is disposed.
                if (entryInfo is ShortcutInfo)
                {
                    EntryInfo oldEntryInfo = entryInfo;
                    entryInfo = Entry.GetEntryInfo(((ShortcutInfo)entryInfo).TargetId, session);
                    oldEntryInfo.Dispose();
                }

                if (entryInfo is FolderInfo) //if it's a folder, also crawl thru all child folders recursively
                {
                    FolderInfo folderInfo = entryInfo as FolderInfo;

                    // Row for the listed entry itself, with rights queried for that entry alone.
                    using (var el = new SingleEntryListing(id, settings, session))
                    {
                        EntryListingRow rowData = el.GetRowData(1);
                        ReportDatum[] row = ProcessEffectiveRightsRow(session, rights, trusteeSid, numCols, rowData);
                        reportRows.Add(row);
                    }

                    // Lists direct children. The first pass records every child id for one batched
                    // rights query and, if subfolders are wanted, queues the folder-like children.
                    using (var fl = folderInfo.OpenFolderListing(settings, 500))
                    {
                        List<int> folderIds = new List<int>();
                        for (int j = 0; j < fl.RowCount; j++)
                        {
                            if (progressDelegate != null)
                            {
                                bool cancel = false;
                                progressDelegate(foldersProcessed.Count, folderInfo.Path, ref cancel, null);
                                if (cancel)
                                {
                                    // Rows gathered so far stay local, and data.reportRows is left
                                    // untouched.
                                    return data;
                                }
                            }
                            EntryListingRow rowData = fl.GetRowData(j + 1);
                            folderIds.Add((int)rowData[SystemColumn.EntryId]);
                            if (includeSubfolders)
                            {
                                EntryType itemEntryType = (EntryType)rowData[SystemColumn.EntryType];
                                if (itemEntryType == EntryType.Folder || itemEntryType == EntryType.Template)
                                {
                                    folderDatums.Add(rowData);
                                }
                                else if (itemEntryType == EntryType.Shortcut && ((EntryType)rowData[SystemColumn.EntryEditDisposition]) == EntryType.Folder)
                                {
                                    // A shortcut to a folder is queued through a single-entry
                                    // listing of its target, so the recursion runs on the target
                                    // folder's id.
                                    SingleEntryListing Sel = new SingleEntryListing((int)rowData[SystemColumn.TargetId], settings, session);
                                    folderDatums.Add(Sel.GetRowData(1));
                                }
                            }
                        }
                        // One batched rights call covers all direct children. Only children
                        // present in the result for this trustee get a row.
                        if (folderIds.Count > 0)
                        {
                            // Get effective rights for batch of folders
                            var batchRights = Entry.BatchGetEffectiveRights(folderIds, new List<LFSecurityIdentifier>() { trusteeSid }, session);
                            for (int j = 0; j < fl.RowCount; j++)
                            {
                                EntryListingRow rowData = fl.GetRowData(j + 1);
                                int entryId = (int)rowData[SystemColumn.EntryId];
                                if (batchRights.ContainsKey(entryId) && batchRights[entryId].ContainsKey(trusteeSid))
                                {
                                    ReportDatum[] row = ProcessUserRightsRow(rights, rowData, (EntryRights)batchRights[entryId][trusteeSid]);
                                    reportRows.Add(row);
                                }
                            }
                        }
                        // Each queued subfolder is crawled recursively, and its rows are appended
                        // after all direct-child rows. foldersProcessed is shared by reference, so
                        // its count keeps growing across the whole walk.
                        foreach (EntryListingRow folderDatum in folderDatums)
                        {
                            if (progressDelegate != null)
                            {
                                bool cancel = false;
                                progressDelegate(foldersProcessed.Count, folderInfo.Path, ref cancel, null);
                                if (cancel)
                                {
                                    return data;
                                }
                            }
                            var folderId = (int)folderDatum[SystemColumn.EntryId];
                            var folderName = (string)folderDatum[SystemColumn.Name];
                            reportRows.AddRange(GetFolderEffectiveRights(session, folderId, folderName, trusteeSid, settings, rights, includeSubfolders, ref foldersProcessed, progressDelegate, context));
                        }
                    }
                }
                else
                {
                    using (var el = new SingleEntryListing(id, settings, session))
                    {
                        EntryListingRow rowData = el.GetRowData(1);
                        ReportDatum[] row = ProcessEffectiveRightsRow(session, rights, trusteeSid, numCols, rowData);
                        reportRows.Add(row);
                    }
                }
            }
            // Reached only without cancellation. It replaces any rows the report held before.
            data.reportRows = reportRows;
            return data;
        }

        /// <summary>
        /// Builds a row for one entry with its own rights query, cell by cell, in column order.
        /// </summary>
        private static ReportDatum[] ProcessEffectiveRightsRow(ISession session, List<EntryRights> rights, LFSecurityIdentifier trusteeSid, int numCols, EntryListingRow RowData)
        {
            ReportDatum[] row = new ReportDatum[numCols];
            var effectiveRights = GetEntryEffectiveRights((int)RowData[SystemColumn.EntryId], trusteeSid, session);
            for (var cIndex = 0; cIndex < numCols; ++cIndex)
            {
                ReportDatum datum = new ReportDatum();
                if (cIndex == 0)
                {
                    datum.rawVal = RowData[SystemColumn.EntryName];
                    datum.strVal = datum.rawVal.ToString();
                }
                else if (cIndex == 1)
                {
                    datum.rawVal = RowData[SystemColumn.FullPath];
                    datum.strVal = datum.rawVal.ToString();
                }
                else if (cIndex == 2)
                {
                    datum.rawVal = EffectiveRightsHelpers.GetRawEntryType((EntryType)RowData[SystemColumn.EntryType], (int)RowData[SystemColumn.CreationType]);
                    datum.strVal = datum.rawVal.ToString();
                }
                else
                {
                    EntryRights right = rights[cIndex - 3];
                    // A right counts as held only when every one of its bits is in the mask.
                    // Example: for a right with bits 4 and 8, a mask holding only 4 gives "---".
                    bool hasRights = (effectiveRights & right) == right;
                    datum.rawVal = hasRights;
                    // YES and --- are string-table keys, so the cell text is localized.
                    datum.strVal = StringTable.GetString(hasRights ? "YES": "---");
                }

                row[cIndex] = datum;
            }
            return row;
        }

        /// <summary>
        /// Any exception from the rights query yields 0, so every right cell for that entry shows
        /// "---" instead of stopping the report.
        /// </summary>
        private static EntryRights GetEntryEffectiveRights(int entryId, LFSecurityIdentifier sid, ISession session)
        {
            EntryRights effectiveRights = 0;
            try
            {
                effectiveRights = Entry.GetEffectiveRights(entryId, sid, session);
            }
            catch (Exception)
            {
            }

            return effectiveRights;
        }

        /// <summary>
        /// Same row layout as ProcessEffectiveRightsRow, but uses a mask already fetched by a batch
        /// call, so no per-entry query is made. The entry-type string is both the raw and the
        /// display value.
        /// </summary>
        private static ReportDatum[] ProcessUserRightsRow(List<EntryRights> rights, EntryListingRow RowData, EntryRights effectiveRights)
        {
            int numCols = rights.Count + 3;
            ReportDatum[] row = new ReportDatum[numCols];
            row[0] = new ReportDatum() { rawVal = RowData[SystemColumn.EntryName], strVal = RowData[SystemColumn.EntryName].ToString() };
            row[1] = new ReportDatum() { rawVal = RowData[SystemColumn.FullPath], strVal = RowData[SystemColumn.FullPath].ToString() };
            var entryTypeString = EffectiveRightsHelpers.GetRawEntryType((EntryType)RowData[SystemColumn.EntryType], (int)RowData[SystemColumn.CreationType]);
            row[2] = new ReportDatum() { rawVal = entryTypeString, strVal = entryTypeString};
            for (var cIndex = 3; cIndex < numCols; ++cIndex)
            {
                EntryRights right = rights[cIndex - 3];
                bool hasRights = (effectiveRights & right) == right;
                row[cIndex] = new ReportDatum() { rawVal = hasRights, strVal = StringTable.GetString(hasRights ? "YES" : "---") };
            }
            return row;
        }


        /// <summary>
        /// Returns one row per direct child of folderId, followed by the rows of each unvisited
        /// subfolder, appended depth-first by recursion. Any exception is reported through the
        /// progress delegate and logged, and the rows gathered until then are still returned.
        /// Because each recursive call catches its own exceptions, a failing subfolder does not
        /// stop its siblings.
        /// </summary>
        private static List<ReportDatum[]> GetFolderEffectiveRights(ISession session, int folderId, string folderName, LFSecurityIdentifier trusteeSid, EntryListingBaseSettings parentELsettings, List<EntryRights> rights, bool includeSubfolders, ref List<int> visitedFolders, FolderCrawledDelegate progressDelegate, Object context)
        {
            bool cancel = false;
            List<ReportDatum[]> reportData = new List<ReportDatum[]>();
            FolderInfo folderInfo = null;
            try
            {
                folderInfo = Folder.GetFolderInfo(folderId, session);
                if (progressDelegate != null)
                {
                    // Reports progress before the listing opens, so the UI shows this folder's
                    // path while it loads.
                    progressDelegate(visitedFolders.Count, folderInfo.Path, ref cancel, null);
                    if (cancel) { return reportData; }
                }

                EntryListingSettings settings = new EntryListingSettings();
                // Copies the parent's columns and sort order, so child listings expose the same
                // fields the row builder reads.
                foreach (ColumnSpecifier column in parentELsettings.Columns)
                {
                    settings.AddColumn(column);
                }
                settings.SetSortColumn(parentELsettings.SortColumn, parentELsettings.SortDirection);

                var folderDatums = new Dictionary<int, EntryListingRow>(); //list to deep crawl into 
                using (var fl = folderInfo.OpenFolderListing(settings, 500))
                {
                    // Marks this folder as visited before its children are examined, so a child
                    // with the same id is not queued again.
                    visitedFolders.Add(folderInfo.Id);
                    // Gather folder ids
                    List<int> folderIds = new List<int>();
                    for (int i = 0; i < fl.RowCount; i++)
                    {
                        // Progress and cancel are checked on rows 0, 100, 200 and so on, not on
                        // every row.
                        if (i % 100 == 0 && progressDelegate != null)
                        {
                            progressDelegate(visitedFolders.Count, folderInfo.Path, ref cancel, null);
                            if (cancel) { return reportData; }
                        }
                        var folderIdDatum = (int)fl.GetDatum(i + 1, SystemColumn.EntryId);
                        folderIds.Add(folderIdDatum);
                    }
                    //Get rights for batch of folders
                    Dictionary<int, Dictionary<LFSecurityIdentifier, int>> allEffectiveRightsByFolderId = new Dictionary<int, Dictionary<LFSecurityIdentifier, int>>();
                    while (folderIds.Count > 0)
                    {
                        if (progressDelegate != null)
                        {
                            progressDelegate(visitedFolders.Count, folderInfo.Path, ref cancel, null);
                            if (cancel) { return reportData; }
                        }
                        // Ids are sent in chunks of at most 500. Example: 1203 ids go out as 500,
                        // 500 and 203, and the results are merged by id.
                        List<int> batchFolderIds = folderIds.GetRange(0, Math.Min(500, folderIds.Count));
                        folderIds.RemoveRange(0, batchFolderIds.Count);
                        Dictionary<int, Dictionary<LFSecurityIdentifier, int>> batchEffectiveRights = Entry.BatchGetEffectiveRights(batchFolderIds, new List<LFSecurityIdentifier>() { trusteeSid }, session);

                        foreach(int folderId2 in batchEffectiveRights.Keys)
                        {
                            allEffectiveRightsByFolderId[folderId2] = batchEffectiveRights[folderId2];
                        }
                    }
                    // Second pass: builds each child's row and, if subfolders are wanted, notes
                    // unvisited folders and templates by their row index. Unlike the top level,
                    // shortcuts are not followed here.
                    for (int i = 0; i < fl.RowCount; i++)
                    {
                        if (i % 100 == 0 && progressDelegate != null)
                        {
                            progressDelegate(visitedFolders.Count, folderInfo.Path, ref cancel, null);
                            if (cancel) { return reportData; }
                        }

                        int numCols = rights.Count + 3;
                        ReportDatum[] row = new ReportDatum[numCols];
                        EntryListingRow RowData = fl.GetRowData(i + 1);
                        int entryIdDatum = (int)fl.GetDatum(i + 1, SystemColumn.EntryId);

                        // The key is the listing row index i, which equals the row's position in
                        // reportData, because exactly one row is added per listing row.
                        if (includeSubfolders)
                        {
                            var itemEntryType = (EntryType)RowData[SystemColumn.EntryType];
                            if (itemEntryType == EntryType.Folder)
                            {
                                var itemEntryId = (int)RowData[SystemColumn.EntryId];
                                if (!visitedFolders.Contains(itemEntryId))
                                {
                                    folderDatums[i] = RowData;
                                }
                            }
                            else if (itemEntryType == EntryType.Template)
                            {
                                var itemEntryId = (int)RowData[SystemColumn.EntryId];
                                if (!visitedFolders.Contains(itemEntryId))
                                {
                                    folderDatums[i] = RowData;
                                }
                            }
                        }

                        for (var cIndex = 0; cIndex < numCols; ++cIndex)
                        {
                            ReportDatum datum = new ReportDatum();
                            if (cIndex == 0)
                            {
                                datum.rawVal = RowData[SystemColumn.EntryName];
                                datum.strVal = datum.rawVal.ToString();
                            }
                            else if (cIndex == 1)
                            {
                                datum.rawVal = RowData[SystemColumn.FullPath];
                                datum.strVal = datum.rawVal.ToString();
                            }
                            else if (cIndex == 2)
                            {
                                datum.rawVal = EffectiveRightsHelpers.GetRawEntryType((EntryType)RowData[SystemColumn.EntryType], (int)RowData[SystemColumn.CreationType]);
                                datum.strVal = datum.rawVal.ToString();
                            }
                            else
                            {
                                EntryRights right = rights[cIndex - 3];
                                // An id or trustee missing from the batch result is treated as
                                // holding no rights, so the row shows "---" and the folder goes on.
                                Dictionary<LFSecurityIdentifier, int> trusteeRights;
                                int rightsMask = 0;
                                if (allEffectiveRightsByFolderId.TryGetValue(entryIdDatum, out trusteeRights))
                                {
                                    trusteeRights.TryGetValue(trusteeSid, out rightsMask);
                                }
                                bool hasRights = (rightsMask & (int)right) == (int)right;
                                datum.rawVal = hasRights;
                                datum.strVal = StringTable.GetString(hasRights ? "YES" : "---");
                            }

                            row[cIndex] = datum;
                        }
                        reportData.Add(row);
                    }
                }

                // Counted before any recursion appends rows, so the loop covers only this folder's
                // direct-child rows, whose indices match the keys in folderDatums.
                int foldersTotal = reportData.Count;
                for (int index = 0; index < foldersTotal; index++)
                {
                    if (includeSubfolders)
                    {
                        if (folderDatums.ContainsKey(index))
                        {
                            var subFolderId = (int)folderDatums[index][SystemColumn.EntryId];
                            var subFolderName = (string)folderDatums[index][SystemColumn.Name];
                            // The same parent settings are passed down, so every level copies
                            // identical columns and sort order.
                            reportData.AddRange(GetFolderEffectiveRights(session, subFolderId, subFolderName, trusteeSid, parentELsettings, rights, includeSubfolders, ref visitedFolders, progressDelegate, context));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error message is prefixed with the folder path when the folder info was
                // loaded, with the passed name when it was not, and is the bare message when
                // neither is available. It is sent with a null path, so the status shows the error
                // text.
                if (progressDelegate != null)
                {
                    string errorMessage = null;
                    if (folderInfo != null)
                    {
                        errorMessage = String.Format("{0}: {1}", folderInfo.Path, ex.Message);
                    }
                    else if(folderName != null)
                    {
                        errorMessage = String.Format("{0}: {1}", folderName, ex.Message);
                    }
                    else
                    {
                        errorMessage = ex.Message;
                    }
                    progressDelegate(visitedFolders.Count, null, ref cancel, errorMessage);
                }

                // Logged at informational level, and the walk continues with the caller's next
                // folder.
                Logger.Log(ex, Logger.LogLevel.Informational);
            }
            // On success this holds the full subtree. After a cancel or an error it holds whatever
            // rows were built before that point.
            return reportData;
        }
    }
}
