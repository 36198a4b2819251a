/*
 * Gathers metadata rows for a set of repository entries and writes them out as an HTML table, an
 * HTML list, delimited text or an Excel workbook. GenerateReport first calls GetReportRows and
 * then RenderResults. GetReportRows reads one of four sources: the recycle bin, a search result, a
 * starred user area, or a folder plus picked entries. Each row is a ReportDatum array in m_columns
 * order. When subfolders are included, folder rows are expanded depth-first by GetFolderRows,
 * which shares a visited-folder list and reports progress against m_totalFolderCount.
 * GetEffectiveRowDatum turns each listing cell into display text plus a raw value, and every stage
 * stops early once the parent operation reports cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.RepositoryAccess;
using System.Data;
using System.IO;
using System.Globalization;
using System.Web;
using ClosedXML.Excel;
using System.Diagnostics.CodeAnalysis;
using Obnevio.RepositoryAccess.Records;

namespace Obnevio.Client.ClientHelper
{
    /// <summary>
    /// Keeps the request it was built with, plus state that grows during a run: the field cache and
    /// the folder total that drives progress percentages.
    /// </summary>
    internal class MetadataReport
    {
        /// <summary>
        /// Every repository call and every locale-based date format in this class goes through this
        /// session.
        /// </summary>
        private ISession m_session;
        /// <summary>
        /// Supplies cancellation checks, progress updates, the temp folder, the CSV delimiter and
        /// output-file registration, and is consulted throughout collection and rendering.
        /// </summary>
        private GenerateReportHelper m_parentOperation;
        /// <summary>
        /// The position of each column here is the index of its datum in every row array, and it is
        /// also the header order in all four output formats.
        /// </summary>
        private List<ColumnDef> m_columns;
        /// <summary>
        /// When null, the listing keeps its own order. It is applied only to the search, entries
        /// and starred sources; the recycle bin always sorts by deleted time.
        /// </summary>
        private ColumnSpecifier m_sortColumn;
        /// <summary>
        /// Used only by the Entries source, and only when greater than zero; zero or less means no
        /// folder listing, just the picked entries.
        /// </summary>
        private int m_folderId;
        /// <summary>
        /// Read by the Entries source through Count, so that source needs a non-null list (it may
        /// be empty).
        /// </summary>
        private List<int> m_entryIds;
        private Search m_search;
        /// <summary>
        /// Field definitions keyed by field name, so each multi-value field is looked up in the
        /// repository once per report instance and not once per row.
        /// </summary>
        private Dictionary<String, FieldInfo> m_fieldCache = new Dictionary<string,FieldInfo>();
        /// <summary>
        /// Must be "RecycleBin", "Search", "Entries" or "Starred". Any other value makes
        /// GetReportRows throw before any listing is opened.
        /// </summary>
        private String m_reportSource;
        /// <summary>
        /// Denominator for the percent passed to UpdateProgress in GetFolderRows. It starts at 1;
        /// the Search source resets it to 0 before counting, while the other sources add to the
        /// initial 1.
        /// </summary>
        private int m_totalFolderCount = 1;
        /// <summary>
        /// Selects the renderer: "table", "list", "text" or "excel". Any other value throws an
        /// ArgumentException in RenderResults.
        /// </summary>
        private String m_reportFormat;
        /// <summary>
        /// Affects only the HTML table output: it sets both the body direction and the header cell
        /// alignment.
        /// </summary>
        private Boolean m_rtl;
        private Boolean m_sortAsc;
        /// <summary>
        /// Controls both folder counting for progress and the recursive expansion of folder and
        /// record-series rows into their contents.
        /// </summary>
        private Boolean m_includeSubfolders;
        /// <summary>
        /// Read only for keys of the form TemplateDisplayName_ followed by a template id, which
        /// override the template name shown for entries with that template.
        /// </summary>
        private Dictionary<String, String> m_options;

        /// <summary>
        /// Only stores its arguments; nothing is validated here, so a missing search or entry list
        /// shows up later, when GetReportRows uses it.
        /// </summary>
        public MetadataReport(
            ISession session,
            GenerateReportHelper parentOperation,
            List<ColumnDef> columns, 
            ColumnSpecifier sortColumn,
            Boolean sortAsc,
            int folderId,
            List<int> entryIds,
            Search search,
            string reportSource,
            string reportFormat,
            Boolean rtl,
            Boolean includeSubfolders,
            Dictionary<string, string> options)
        {
            m_session = session;
            m_parentOperation = parentOperation;
            m_columns = columns;
            m_sortColumn = sortColumn;
            m_sortAsc = sortAsc;
            m_folderId = folderId;
            m_entryIds = entryIds;
            m_search = search;
            m_reportSource = reportSource;
            m_reportFormat = reportFormat;
            m_rtl = rtl;
            m_includeSubfolders = includeSubfolders;
            m_options = options;
        }

        /// <summary>
        /// Rendering is skipped if collection was cancelled, so a cancelled run registers no output
        /// file.
        /// </summary>
        public void GenerateReport()
        {
            var rows = GetReportRows();

            if (!m_parentOperation.IsCanceled())
            {
                // The fixed name becomes the display name of the output, with an extension added
                // by RenderResults, e.g. My Report.xlsx; the file on disk gets a random name.
                this.RenderResults(rows, "My Report");
            }
        }

        /// <summary>
        /// Returns one ReportDatum array per output row, each the length of m_columns. Rows
        /// gathered before a cancellation are still returned. The recycle bin is read directly; the
        /// other sources go through listings and GetEffectiveRowDatum.
        /// </summary>
        public List<ReportDatum[]> GetReportRows()
        {
            EntryListingBaseSettings baseSettings;

            // The recycle bin rows are filled field by field from the listing row. A column type
            // with no case below is left as an empty ReportDatum with null text and raw value.
            if (m_reportSource == "RecycleBin")
            {
                var sortDirection = SortDirection.Ascending;
                if (m_sortAsc)
                    sortDirection = m_sortAsc ? SortDirection.Ascending : SortDirection.Descending;

                // The recycle bin is always sorted by deleted time; the requested sort column is
                // not used for this source.
                RecycleBinColumn sortRecycleBinColumn = RecycleBinColumn.DeletedTime;
                var sessionLocale = m_session.GetSessionLocale();
                // The session locale is read once, before the loop, and reused for every date cell
                // of the listing.
                RecycleBinListing listing = RecycleBin.GetListing(sortRecycleBinColumn, sortDirection, m_session);
                var rows = new List<ReportDatum[]>();

                foreach (RecycleBinListingRow listingRow in listing)
                {
                    var datums = new List<ReportDatum>();

                    foreach (ColumnDef colDef in m_columns)
                    {
                        var datum = new ReportDatum();

                        switch (colDef.ColumnSpec.ColumnType)
                        {
                            case SystemColumn.Name:
                            case SystemColumn.ShortName:
                                datum.strVal = listingRow.Name;
                                break;
                            // The raw value keeps the numeric id for typed output, while the text
                            // form comes from the listing row.
                            case SystemColumn.EntryId:
                                {
                                    datum.rawVal = listingRow.EntryId;
                                    datum.strVal = listingRow.EntryIdAsString;
                                    break;
                                }
                            case SystemColumn.PageNumber:
                                {
                                    datum.rawVal = listingRow.PageNumber;
                                    // A page number of zero or less shows as empty text, but the
                                    // raw number is still kept in rawVal.
                                    datum.strVal = listingRow.PageNumber > 0 ? listingRow.PageNumberAsString : String.Empty;
                                    break;
                                }
                            case SystemColumn.PageCount:
                                {
                                    datum.rawVal = listingRow.PageCount;
                                    datum.strVal = listingRow.PageCount > 0 ? listingRow.PageCountAsString : String.Empty;
                                    break;
                                }
                            case SystemColumn.ParentPath:
                                datum.strVal = listingRow.ParentPath;
                                break;
                            case SystemColumn.FileSize:
                                datum.rawVal = listingRow.FileSize;
                                // A size of zero leaves the text null, which the HTML table shows
                                // as a non-breaking space and the CSV writer as an empty field.
                                if (listingRow.FileSize != 0)
                                {
                                    datum.strVal = Util.ConvertBytesToString(listingRow.FileSize, 2);
                                }
                                break;
                            case SystemColumn.DeleterUserName:
                                datum.strVal = listingRow.DeleterName;
                                break;
                            case SystemColumn.DeletedTime:
                                {
                                    datum.rawVal = listingRow.DeletedTime;
                                    // Recycle bin times are formatted as they come from the
                                    // listing, with the short date and short time patterns joined
                                    // by a space and no conversion to local time.
                                    datum.strVal = sessionLocale.FormatCustom(listingRow.DeletedTime, sessionLocale.ShortDatePattern + " " + sessionLocale.ShortTimePattern);
                                    break;
                                }
                            case SystemColumn.CreationTime:
                                {
                                    datum.rawVal = listingRow.CreatedTime;
                                    datum.strVal = sessionLocale.FormatCustom(listingRow.CreatedTime, sessionLocale.ShortDatePattern + " " + sessionLocale.ShortTimePattern);
                                    break;
                                }
                            case SystemColumn.EntryType:
                                {
                                    if (listingRow.ObjectType == RecycleBinObjectType.Page)
                                    {
                                        datum.strVal = StringTable.GetString("ENTRY_TYPE_PAGE");
                                    }
                                    else if (listingRow.ObjectType == RecycleBinObjectType.Edoc)
                                    {
                                        datum.strVal = StringTable.GetString("ENTRY_TYPE_EDOC");
                                    }
                                    else
                                    {
                                        // Passing flags 0 means a folder in the recycle bin is
                                        // always labelled as a plain folder, because the
                                        // record-folder bit can never be set.
                                        datum.strVal = GetRawEntryType(listingRow.EntryType, 0);
                                    }
                                    break;
                                }
                        }
                        datums.Add(datum);
                    }
                    rows.Add(datums.ToArray());
                    // The row is appended before this check, so a cancelled listing still returns
                    // every row read so far.
                    if (m_parentOperation.IsCanceled())
                    {
                        break;
                    }
                }
                return rows;
            }
            else
            {
                // Search uses search listing settings, while Entries and Starred share entry
                // listing settings, so the casts below match the source chosen here.
                baseSettings = null;
                if (m_reportSource == "Search")
                    baseSettings = new SearchListingSettings();
                else if (m_reportSource == "Entries")
                    baseSettings = new EntryListingSettings();
                else if (m_reportSource == "Starred")
                    baseSettings = new EntryListingSettings();
                else
                    throw new Exception("Invalid ReportSource");

                // ParentPath is not a listing column: it is built later from ParentId, so it is
                // left out of the request.
                baseSettings.GroupByEntryType = true;
                baseSettings.OmitOldVersions = false;
                foreach (ColumnDef colDef in m_columns)
                {
                    if (colDef.ColumnSpec.ColumnType != SystemColumn.ParentPath)
                        baseSettings.AddColumn(colDef.ColumnSpec);
                }

                // always include these columns, they are needed for the rows later and so we must always retrieve them
                baseSettings.AddColumn(SystemColumn.ParentId);
                // These support columns are appended after the requested ones, so the requested
                // columns keep their own positions in the listing.
                baseSettings.AddColumn(SystemColumn.ShortName);
                baseSettings.AddColumn(SystemColumn.Name);
                baseSettings.AddColumn(SystemColumn.ShortInfoFlags);
                baseSettings.AddColumn(SystemColumn.TemplateId);

                List<ListingWrapper> listings = new List<ListingWrapper>();

                // find folders to operate on
                ISessionLocale sessionLocale = m_session.GetSessionLocale();
                // The direction is only set together with a sort column; with no sort column,
                // m_sortAsc has no effect on these sources.
                if (m_sortColumn != null)
                {
                    baseSettings.SortColumn = m_sortColumn;
                    baseSettings.SortDirection = m_sortAsc ? SortDirection.Ascending : SortDirection.Descending; ;
                }

                // perform search or folder listing
                if (m_reportSource == "Search")
                {
                    // The search source has exactly one listing. Resetting the count to 0 means
                    // only folders found in the results add to the progress total.
                    listings.Add(new ListingWrapper { listing = m_search.GetResultListing((SearchListingSettings)baseSettings) });
                    m_totalFolderCount = 0;
                    if (m_includeSubfolders)
                    {
                        // in search mode we need to initialize the folder total amount
                        for (int i = 0; i < listings[0].listing.RowCount; i++)
                        {
                            // Listing rows are addressed from 1, hence i + 1 for the zero-based
                            // loop counter.
                            EntryType baseEntryType = (EntryType)listings[0].listing.GetDatum(i + 1, SystemColumn.EntryType);
                            if (baseEntryType == EntryType.Folder || baseEntryType == EntryType.RecordSeries)
                            {
                                // The type is checked again on the full entry info before
                                // counting. A folder with 3 child folders adds 1 here and then 1 +
                                // 3 from CountChildFolders, 5 in total.
                                EntryInfo entryInfo = Entry.GetEntryInfo((int)listings[0].listing.GetDatum(i + 1, SystemColumn.EntryId), m_session);

                                if (entryInfo.EntryType == EntryType.Folder || entryInfo.EntryType == EntryType.RecordSeries)
                                {
                                    m_totalFolderCount++;
                                    // The percent argument is -1 while folders are being counted;
                                    // only the status text shows the position, e.g. 2/10 and the
                                    // folder name.
                                    m_parentOperation.UpdateProgress(-1, String.Format("{0}/{1} ({2})", i + 1, listings[0].listing.RowCount, entryInfo.Name));
                                    m_totalFolderCount += this.CountChildFolders(entryInfo);
                                }
                            }

                            if (m_parentOperation.IsCanceled())
                            {
                                break;
                            }
                        }
                    }
                }
                else if (m_reportSource == "Starred")
                {
                    // Starred entries are read from a user area found by a fixed identifier.
                    // Unlike Search, the folder total is not reset and so starts from its initial
                    // 1.
                    UserAreaInfo starsArea = UserArea.GetInfo("{0EB41B85-BF6A-4fdf-A0D3-B219BF738E75}", m_session);
                    listings.Add(new ListingWrapper { listing = starsArea.GetEntryListing((EntryListingSettings)baseSettings) });

                    if (m_includeSubfolders)
                    {
                        // initialize the folder total amount
                        for (int i = 0; i < listings[0].listing.RowCount; i++)
                        {
                            // Same counting as in the search branch, this time over the starred
                            // listing's rows.
                            EntryType baseEntryType = (EntryType)listings[0].listing.GetDatum(i + 1, SystemColumn.EntryType);
                            if (baseEntryType == EntryType.Folder || baseEntryType == EntryType.RecordSeries)
                            {
                                EntryInfo entryInfo = Entry.GetEntryInfo((int)listings[0].listing.GetDatum(i + 1, SystemColumn.EntryId), m_session);

                                if (entryInfo.EntryType == EntryType.Folder || entryInfo.EntryType == EntryType.RecordSeries)
                                {
                                    m_totalFolderCount++;
                                    m_parentOperation.UpdateProgress(-1, String.Format("{0}/{1} ({2})", i + 1, listings[0].listing.RowCount, entryInfo.Name));
                                    m_totalFolderCount += this.CountChildFolders(entryInfo);
                                }
                            }

                            if (m_parentOperation.IsCanceled())
                            {
                                break;
                            }
                        }
                    }
                }
                else if (m_reportSource == "Entries")
                {
                    // operating context
                    if (m_folderId > 0)
                    {
                        // based on folder id, open folder and listing with filtering according to requested columns
                        FolderInfo fi = Folder.GetFolderInfo(m_folderId, m_session);
                        // The folder name is shown as the status while its listing is opened.
                        m_parentOperation.UpdateProgress(-1, fi.Name);

                        // The folder's contents become one listing, whose rows are read in the
                        // main loop below.
                        listings.Add(new ListingWrapper { listing = fi.OpenFolderListing((EntryListingSettings)baseSettings) });
                        if (m_includeSubfolders)
                        {
                            // Adds the folder itself plus its child folders to the progress total.
                            m_totalFolderCount += this.CountChildFolders(fi);
                        }
                    }

                    // Each picked entry becomes a wrapper that holds only its entry info. Its
                    // listing is built later, so every picked entry's own row comes first.
                    for (int i = 0; i < m_entryIds.Count; i++)
                    {
                        EntryInfo info = Entry.GetEntryInfo(m_entryIds[i], m_session);
                        listings.Add(new ListingWrapper { entry = info });

                        m_parentOperation.UpdateProgress(-1, String.Format("{0}/{1} ({2})", (i + 1), m_entryIds.Count, info.Name));

                        // The entry fetched in this pass is already in the list when cancellation
                        // stops the loop, and then the check after the loop returns no rows.
                        if (m_parentOperation.IsCanceled())
                        {
                            break;
                        }

                        // Folder entries count toward the total only when subfolders are included;
                        // every non-folder entry adds exactly one.
                        if (info is FolderInfo)
                        {
                            if (m_includeSubfolders)
                            {
                                m_totalFolderCount += this.CountChildFolders(info as FolderInfo);
                            }
                        }
                        else
                        {
                            m_totalFolderCount++;
                        }
                    }
                }

                // iterate over folders to output, recursively adding folder rows
                List<ReportDatum[]> rows = new List<ReportDatum[]>();
                // Shared by reference through every GetFolderRows call. Its size is the progress
                // numerator, and its contents keep a folder from being queued again during an
                // expansion.
                List<int> visitedFolders = new List<int>();
                // Built once and reused for every nested folder listing, so all folder rows carry
                // the same column layout as the top-level listings.
                EntryListingSettings elparams = this.GetFolderListingSettings();
                // Maps a parent folder id to its path, so each parent folder is looked up only
                // once across the whole report, whatever the number of rows it holds.
                Dictionary<int, String> folderIdPathCache = new Dictionary<int, String>();

                // Checked after the counting passes, which may have stopped early, so nothing is
                // listed after a cancel.
                if (m_parentOperation.IsCanceled())
                {
                    return rows;
                }

                for (int i = 0; i < listings.Count; i++)
                {
                    ListingWrapper listing = listings[i];

                    if (listing.entry != null)
                    {
                        // Per-wrapper progress is shown only for picked entries; source listings
                        // have no single name to display.
                        m_parentOperation.UpdateProgress(-1, String.Format("{0}/{1} ({2})", (i + 1), listings.Count, listing.entry.Name));
                    }

                    List<EntryListingRow> folderRows = new List<EntryListingRow>();

                    // build a list of listings containing entry
                    List<EntryListingBase> listingsList = new List<EntryListingBase>();
                    // Gathers the listings to read for this wrapper: a source listing, or for a
                    // picked entry, a one-row listing of the entry itself, plus its folder
                    // contents when subfolders are included.
                    if (listing.listing != null)
                    {
                        listingsList.Add(listing.listing);
                    }
                    if (listing.entry != null)
                    {
                        // Wrapping the single entry in a listing with the same settings gives its
                        // row the same columns as every other row.
                        listingsList.Add(new SingleEntryListing(listing.entry.Id, (EntryListingSettings)baseSettings, m_session));
                        if (m_includeSubfolders)
                        {
                            FolderInfo fi = listing.entry as FolderInfo;
                            if (fi != null)
                            {
                                listingsList.Add(fi.OpenFolderListing((EntryListingSettings)baseSettings));
                            }
                        }
                    }

                    foreach (EntryListingBase baseListing in listingsList)
                    {
                        // iterate over entries, resolving metadata for them
                        for (int j = 0; j < baseListing.RowCount; j++)
                        {
                            // Row data is fetched 1-based, while j stays 0-based for
                            // GetEffectiveRowDatum's multi-value lookup, which adds 1 itself.
                            EntryListingRow row = baseListing.GetRowData(j + 1);

                            // Shared by every column of this row: the first multi-value column
                            // loads the entry's field values into it and the later ones reuse
                            // them.
                            FieldValueCollection fvc = null;

                            List<ReportDatum> datums = new List<ReportDatum>();
                            for (int k = 0; k < this.m_columns.Count; k++)
                            {
                                // we separate the column 'Folder' to be able to display the path without extra queries
                                ColumnDef colDef = this.m_columns[k];
                                ColumnSpecifier colSpec = colDef.ColumnSpec;
                                if (colSpec.IsSystemColumn && colSpec.ColumnType == SystemColumn.ParentPath)
                                {
                                    // ParentId is always requested, so this cast can read it
                                    // whether or not the user asked for that column.
                                    int parentFolderId = (int)row[SystemColumn.ParentId];
                                    if (!folderIdPathCache.ContainsKey(parentFolderId)){
                                        folderIdPathCache[parentFolderId] = Folder.GetFolderInfo(parentFolderId, m_session).Path;
                                    }
                                    datums.Add(new ReportDatum { strVal = folderIdPathCache[parentFolderId] });
                                }
                                else
                                {
                                    int tempInt = 0;
                                    if (colSpec.IsSystemColumn)
                                    {
                                        // GetColumnNumber is 1-based; the index is made zero-based
                                        // because GetEffectiveRowDatum uses it against the
                                        // settings' column list and adds 1 back for the text
                                        // value.
                                        tempInt = baseListing.GetColumnNumber(colSpec.ColumnType) - 1;
                                    }
                                    else
                                    {
                                        tempInt = baseListing.GetColumnNumber(colSpec.FieldName) - 1;
                                    }

                                    ReportDatum datum = this.GetEffectiveRowDatum(row, j, baseListing, tempInt, colDef, ref fvc);
                                    datums.Add(datum);
                                }
                            }
                            // One datum has been added per column, so every row array has the
                            // length of m_columns, which the renderers rely on when indexing by
                            // column.
                            rows.Add(datums.ToArray());

                            EntryType entryType = (EntryType)row[SystemColumn.EntryType];
                            int entryId = (int)row[SystemColumn.EntryId];
                            // Folders and record series are collected here and expanded only after
                            // the whole listing has been read. A picked folder whose children are
                            // listed next is not expanded itself, so they are written once.
                            if ((entryType == EntryType.Folder || entryType == EntryType.RecordSeries) && !(baseListing is SingleEntryListing && listingsList.Count > 1))
                            {
                                // Example: a picked folder with subfolders on produces a two-entry
                                // listingsList; its own row is skipped here, and its children,
                                // read from the folder listing, are added and expanded instead.
                                folderRows.Add(row);
                            }

                            // Stops this listing's rows. The checks after the expansion and after
                            // the listing then carry the stop outward to the wrapper loop.
                            if (m_parentOperation.IsCanceled())
                            {
                                break;
                            }
                        } // for row

                        // iterate over folder entries, adding children where necessary (complete folder or page)
                        if (m_includeSubfolders)
                        {
                            // Expansion starts only after the whole listing has been read, so a
                            // listing with folders F1 and F2 gives all its own rows, then F1's
                            // subtree, then F2's subtree.
                            foreach (EntryListingRow folderRow in folderRows)
                            {
                                int folderId = (int)folderRow[SystemColumn.EntryId];
                                String folderName = (String)folderRow[SystemColumn.ShortName];
                                rows.AddRange(this.GetFolderRows(folderId, folderName, elparams, ref visitedFolders));

                                if (m_parentOperation.IsCanceled())
                                {
                                    break;
                                }
                            }
                        }

                        if (m_parentOperation.IsCanceled())
                        {
                            break;
                        }

                        // Each listing is disposed once its rows and any folder expansions have
                        // been read.
                        baseListing.Dispose();
                    }
                    if (m_parentOperation.IsCanceled())
                    {
                        break;
                    }
                } // for baserow

                return rows;
            }
        }

        /// <summary>
        /// Mirrors the column set of the base settings, so nested folder listings resolve columns
        /// the same way. No sort column is set, so nested folders use the listing's default order.
        /// </summary>
        private EntryListingSettings GetFolderListingSettings()
        {
            EntryListingSettings elparams = new EntryListingSettings();
            elparams.GroupByEntryType = true;
            elparams.OmitOldVersions = false;
            foreach (ColumnDef colDef in m_columns)
            {
                if (colDef.ColumnSpec.ColumnType != SystemColumn.ParentPath)
                    elparams.AddColumn(colDef.ColumnSpec);
            }

            // always include these columns, they are needed for the rows later and so we must always retrieve them
            elparams.AddColumn(SystemColumn.ParentId);
            elparams.AddColumn(SystemColumn.ShortName);
            elparams.AddColumn(SystemColumn.Name);
            elparams.AddColumn(SystemColumn.ShortInfoFlags);
            elparams.AddColumn(SystemColumn.TemplateId);

            return elparams;
        }

        /// <summary>
        /// Returns 1 + the child folder count for a folder, e.g. 4 child folders give 5, and 0 for
        /// anything that is not a FolderInfo.
        /// </summary>
        private int CountChildFolders(EntryInfo entry)
        {
            FolderInfo fi = entry as FolderInfo;

            if (fi != null)
            {
                FolderStatistics fs = fi.GetStatistics(EntryDepth.IncludeChildrenOnly);
                return 1 + fs.ChildFolderCount;
            }

            return 0;
        }

        /// <summary>
        /// Lists one folder and then, in row order, the subtree of each child folder or record
        /// series not yet visited. Any failure is logged and the rows gathered so far are returned,
        /// so one unreadable folder does not stop the report.
        /// </summary>
        private List<ReportDatum[]> GetFolderRows(int folderId, string folderName, EntryListingSettings elparams, ref List<int> visitedFolders)
        {
            var result = new List<ReportDatum[]>();
            FolderInfo folderInfo = null;
            try
            {
                var sessionLocale = m_session.GetSessionLocale();
                folderInfo = Folder.GetFolderInfo(folderId, m_session);

                // Progress is the share of visited folders in the counted total, shown with the
                // current folder's path.
                var percent = Util.GetPercent(visitedFolders.Count, m_totalFolderCount);
                m_parentOperation.UpdateProgress(percent, String.Format(StringTable.GetString("CURRENT_FOLDER_FORMATTER"), folderInfo.Path));

                // Keyed by listing row index, so the recursion below can walk the child folders in
                // the same order their rows appear.
                var folderSearches = new Dictionary<int, EntryListingRow>();
                using (FolderListing folderListing = folderInfo.OpenFolderListing(elparams, 500))
                {
                    // The folder is marked visited before its rows are read, so a child listed
                    // during this run that has already been visited is never queued.
                    visitedFolders.Add(folderInfo.Id);

                    if (m_parentOperation.IsCanceled())
                    {
                        return result;
                    }

                    for (int j = 0; j < folderListing.RowCount; j++)
                    {
                        var rowDatums = new List<ReportDatum>();
                        FieldValueCollection fvc = null;
                        EntryListingRow datarow = folderListing.GetRowData(j + 1);

                        if (m_includeSubfolders)
                        {
                            var entryType = (EntryType)datarow[SystemColumn.EntryType];
                            if (entryType == EntryType.Folder || entryType == EntryType.RecordSeries)
                            {
                                var entryId = (int)datarow[SystemColumn.EntryId];
                                if (!visitedFolders.Contains(entryId))
                                {
                                    // Only folders and record series not yet visited are queued;
                                    // other rows are written but not expanded.
                                    folderSearches[j] = datarow;
                                }
                            }
                        }

                        for (int k = 0; k < this.m_columns.Count; k++)
                        {
                            // we separate the column 'Folder' to be able to display the path without extra queries
                            ColumnDef colDef = this.m_columns[k];
                            ColumnSpecifier colSpec = colDef.ColumnSpec;
                            if (colSpec.IsSystemColumn && colSpec.ColumnType == SystemColumn.ParentPath)
                            {
                                // Every row in this listing shares the same parent, so the path
                                // comes from this folder with no lookup.
                                rowDatums.Add(new ReportDatum { strVal = folderInfo.Path });
                            }
                            else
                            {
                                int tempInt = 0;
                                if (colSpec.IsSystemColumn)
                                {
                                    tempInt = folderListing.GetColumnNumber(colSpec.ColumnType) - 1;
                                }
                                else
                                {
                                    tempInt = folderListing.GetColumnNumber(colSpec.FieldName) - 1;
                                }

                                // The same cell conversion as top-level rows, with a fresh field
                                // value collection for each row.
                                ReportDatum datum = this.GetEffectiveRowDatum(datarow, j, folderListing, tempInt, colDef, ref fvc);
                                rowDatums.Add(datum);
                            }
                        }

                        // The row in progress is dropped on cancel, so result holds only complete
                        // rows.
                        if (m_parentOperation.IsCanceled())
                        {
                            break;
                        }
                        result.Add(rowDatums.ToArray());
                    }
                }
                // The count is taken before recursion appends more rows. Because one row is added
                // per listing index, result index i matches folderSearches key i; e.g. folders at
                // rows 1 and 3 of 5 give rows 0–4, then row 1's subtree, then row 3's.
                var count = result.Count;
                for (var i = 0; i < count; i++)
                {
                    if (m_includeSubfolders && folderSearches.ContainsKey(i))
                    {
                        var folderId2 = (int)folderSearches[i][SystemColumn.EntryId];
                        var folderName2 = (string)folderSearches[i][SystemColumn.ShortName];
                        result.AddRange(GetFolderRows(folderId2, folderName2, elparams, ref visitedFolders));
                    }

                    if (m_parentOperation.IsCanceled())
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in this folder or below is logged at the informational level and is
                // not rethrown; the caller receives whatever rows were built.
                Logger.Log(ex, Logger.LogLevel.Informational);
            }

            return result;
        }

        /// <summary>
        /// Known disposition values map to fixed string keys; any other value uses its enum name in
        /// upper case as the key.
        /// </summary>
        static string Localize(DispositionType dt)
        {
            switch (dt)
            {
            case DispositionType.Accession: return StringTable.GetString("ACCESSION");
            case DispositionType.Destroy: return StringTable.GetString("DESTROY");
            case DispositionType.None: return StringTable.GetString("NONE");
            default: return StringTable.GetString(dt.ToString().ToUpper());
            }
        }

        /// <summary>
        /// Same mapping scheme as the disposition overload: fixed keys for the listed retention
        /// types, the upper-cased enum name for anything else.
        /// </summary>
        static string Localize(RetentionType rt)
        {
            switch(rt){
                case RetentionType.Event: return StringTable.GetString("EVENT");
                case RetentionType.Interval: return StringTable.GetString("INTERVAL");
                case RetentionType.IntervalAndEvent: return StringTable.GetString("INTERVALANDEVENT");
                case RetentionType.LinkedDisposition: return StringTable.GetString("LINKEDDISPOSITION");
                case RetentionType.Superseded:return StringTable.GetString("SUPERSEDED");
                case RetentionType.Time:return StringTable.GetString("TIME");
                case RetentionType.TimeAndEvent:return StringTable.GetString("TIMEANDEVENT");
                case RetentionType.Unknown:return StringTable.GetString("UNKNOWN");
                default: return StringTable.GetString(rt.ToString().ToUpper());
            }
        }
        
        /// <summary>
        /// Converts a raw listing value to display text according to its system column. A null
        /// value gives null; DBNull gives empty text or null depending on the column.
        /// </summary>
        public static string ColumnToString(Object o, SystemColumn type)
        {
            if (o == null)
                return null;

            switch (type)
            {
                case SystemColumn.PageCount:
                    if (o is DBNull)
                    {
                        return String.Empty;
                    }
                    // A page count of 0 returns null rather than empty text, which the HTML table
                    // shows as a non-breaking space.
                    int iVal = (int)o;

                    if (iVal == 0)
                    {
                        return null;
                    }

                    return iVal.ToString(CultureInfo.CurrentCulture);

                case SystemColumn.FileSize:
                case SystemColumn.EdocSize:
                    {
                        double size = -1;
                        string text = o.ToString();
                        // Sizes are read back from their text form; for example 2048 is formatted
                        // by ConvertBytesToString with 2 decimals, while empty, non-numeric or
                        // non-positive values give empty text.
                        if (text.Length == 0 || !double.TryParse(text, out size) || size <= 0)
                        {
                            return "";
                        }
                        else
                        {
                            return Util.ConvertBytesToString(size, 2);
                        }
                    }

                case SystemColumn.VersionCount:
                    {
                        int number = -1;
                        string text = o.ToString();
                        // Zero, negative or non-numeric version counts are shown as empty;
                        // positive ones keep their original text unchanged.
                        if (text.Length == 0 || !int.TryParse(text, out number) || number <= 0)
                        {
                            return "";
                        }
                        return text;
                    }

                case SystemColumn.EntryRights:
                    try
                    {
                        // A value that cannot be cast to EntryRights, or fails to format, gives
                        // empty text rather than an error.
                        return EntrySecurity.EntryRightsToString((EntryRights)o);
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                case SystemColumn.Edoc:
                case SystemColumn.PageImage:
                case SystemColumn.HasText:
                case SystemColumn.IsCheckedOut:
                case SystemColumn.IsLocked:
                case SystemColumn.IsVital:
                case SystemColumn.IsCutoff:
                case SystemColumn.IsClosed:
                case SystemColumn.IsFrozen:
                case SystemColumn.CanDelete:
                case SystemColumn.CanRename:
                case SystemColumn.CanCopy:
                case SystemColumn.CanMove:
                case SystemColumn.CanSetAcl:
                    {
                        if (!(o is DBNull))
                        {
                            // Flag columns show the localized YES or NO; a DBNull flag shows
                            // nothing.
                            return StringTable.GetString(((bool)o) ? "YES" : "NO");
                        }
                        return "";
                    }
                
                case SystemColumn.RecordRetentionType:
                    if (o is DBNull)
                    {
                        return string.Empty;
                    }
                    // DBNull is ruled out first, because only a real value can be cast to the enum
                    // and localized.
                    return Localize((RetentionType)o);
                case SystemColumn.RecordDisposition:
                    if (o is DBNull)
                    {
                        return string.Empty;
                    }
                    return Localize((DispositionType)o);
                case SystemColumn.DispositionEventDate:
                case SystemColumn.DispositionExecutedDate:
                case SystemColumn.DispositionDate:
                case SystemColumn.CutoffDate:
                case SystemColumn.CloseDate:
                case SystemColumn.DispositionApproved:
                case SystemColumn.DispositionNearingDate:
                    {
                        if (o == null || (o is DBNull))
                        {
                            return string.Empty;
                        }
                        // These record dates use the current culture's short date format, not the
                        // session locale. GetEffectiveRowDatum formats DateTime values itself, so
                        // this case is used only when ColumnToString is called directly.
                        var dt = (DateTime)o;
                        return dt.ToShortDateString();
                    }
                default:
                    // Other columns fall back to the current culture's default DateTime text or
                    // plain ToString, with DBNull mapped to null.
                    if (o.GetType() == typeof(System.DateTime))
                        return ((System.DateTime)o).ToString();
                    else if (o is DBNull)
                        return null;
                    else
                        return o.ToString();
            }
        }

        /// <summary>
        /// The same seven columns handled as dates in ColumnToString; GetEffectiveRowDatum uses
        /// this test to format them as date only, with no time-zone conversion.
        /// </summary>
        private static Boolean IsRMDateColumn(SystemColumn type)
        {
            // these are not relative to UTC, they're plain local time strings
            if (type == SystemColumn.DispositionEventDate
                || type == SystemColumn.DispositionExecutedDate
                || type == SystemColumn.DispositionDate
                || type == SystemColumn.CutoffDate
                || type == SystemColumn.CloseDate
                || type == SystemColumn.DispositionApproved
                || type == SystemColumn.DispositionNearingDate)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds one cell: the text comes from the listing, and the raw value stays typed unless
        /// the text was chosen here, in which case the raw value becomes that text. The column
        /// index is zero-based.
        /// </summary>
        ReportDatum GetEffectiveRowDatum(EntryListingRow row, int rowIndex, EntryListingBase listing, int colIndex, ColumnDef colDef, ref FieldValueCollection fvc)
        {
            var sessionLocale = m_session.GetSessionLocale();
            ReportDatum datum = new ReportDatum();
            Boolean successfullyDeterminedType = false;
            ColumnSpecifier colSpec = listing.Settings.Columns[colIndex];

            // Default text from the listing, kept as is for custom fields that are not multi-value
            // and for template names with no override.
            datum.strVal = row.GetDatumAsString(colIndex + 1);

            // for system columns, get raw values
            datum.rawVal = row[colIndex];

            if (colSpec.IsSystemColumn)
            {
                switch (colSpec.ColumnType)
                {
                    case SystemColumn.EntryType:
                    case SystemColumn.DispositionLevel:
                    {
                        // ShortInfoFlags is always requested, so the record-folder bit can be read
                        // for every row's entry type label.
                        int flags = (int)row[SystemColumn.ShortInfoFlags];
                        datum.strVal = GetRawEntryType((EntryType)row[colIndex], flags);
                        successfullyDeterminedType = true;
                        break;
                    }
                    case SystemColumn.OcrState:
                        {
                            datum.strVal = "";
                            if (datum.rawVal != null)
                            {
                                // OCR states other than the three checked give empty text.
                                var state = (OcrState)datum.rawVal;
                                if (state == OcrState.OcrTrue)
                                {
                                    datum.strVal = StringTable.GetString("OCR_ALLPAGES");
                                }
                                else if (state == OcrState.WithoutOcr)
                                {
                                    datum.strVal = StringTable.GetString("OCR_NONE");
                                }
                                else if (state == OcrState.SomePagesOcred)
                                {
                                    datum.strVal = StringTable.GetString("OCR_SOMEPAGES");
                                }
                            }

                            successfullyDeterminedType = true;
                            break;
                        }
                    case SystemColumn.TemplateName:
                        {
                            if (datum.strVal.Length > 0)
                            {
                                // TemplateId is always requested, so the template override can be
                                // looked up for any row whose name text is non-empty.
                                var tid = (int)row[SystemColumn.TemplateId];
                                string displayName = "";
                                String key = "TemplateDisplayName_" + tid.ToString();
                                // With no matching option, the listing's template name and its raw
                                // value are both kept.
                                if (!m_options.TryGetValue(key, out displayName))
                                {
                                    break;
                                }
                                datum.strVal = displayName;
                                datum.rawVal = displayName;
                            }
                            break;
                        }
                    default:
                        {
                            // Record dates show the short date only, without local conversion.
                            // Other dates are converted with the session locale and shown as short
                            // date plus short time.
                            if (datum.rawVal is System.DateTime)
                            {
                                if (MetadataReport.IsRMDateColumn(colSpec.ColumnType))
                                {
                                    datum.strVal = sessionLocale.FormatCustom((System.DateTime)datum.rawVal, sessionLocale.ShortDatePattern);
                                }
                                else
                                {
                                    datum.strVal = sessionLocale.FormatCustom(sessionLocale.ToLocalTime((System.DateTime)datum.rawVal), sessionLocale.ShortDatePattern + " " + sessionLocale.ShortTimePattern);
                                }
                            }
                            else
                            {
                                // Non-date system values go through ColumnToString while rawVal
                                // keeps its typed value, so numbers can still be written as
                                // numbers.
                                datum.strVal = MetadataReport.ColumnToString(datum.rawVal, colSpec.ColumnType);
                            }
                            break;
                        }
                }
            }
            else if (colDef.IsMultiValue)
            {
                // Multi-value cells always end as text. The value in the listing row is only
                // checked for emptiness; the full set of values comes from the entry's field
                // values.
                successfullyDeterminedType = true;
                if (listing.GetValueCount(rowIndex + 1, colDef.ColumnSpec.FieldName) > 0)
                {
                    object fieldValue = row[colDef.ColumnSpec.FieldName];
                    bool isNullOrEmpty = false;

                    if (fieldValue == null)
                    {
                        isNullOrEmpty = true;
                    }
                    else if (fieldValue is string)
                    {
                        if (string.IsNullOrEmpty((string)fieldValue))
                        {
                            isNullOrEmpty = true;
                        }
                    }

                    if (isNullOrEmpty)
                    {
                        datum.strVal = "";
                    }
                    else
                    {
                        // The entry id is always in the listing, and fvc is filled on the first
                        // call for this row and then reused.
                        List<string> fieldDataArray = this.GetFieldDataArrayFromEntryId((int)row[SystemColumn.EntryId], colDef.ColumnSpec.FieldName, ref fvc);
                        if (fieldDataArray != null)
                        {
                            // Values are joined with a semicolon and a space, e.g. A and B give
                            // "A; B"; a null result gives empty text.
                            datum.strVal = String.Join("; ", fieldDataArray.ToArray());
                        }
                        else
                        {
                            datum.strVal = "";
                        }
                    }
                }
                else
                {
                    datum.strVal = "";
                }
            }

            if (successfullyDeterminedType)
            {
                // Columns formatted here switch their raw value to the text, so the Excel writer
                // stores them as text, not as typed values.
                datum.rawVal = datum.strVal;
            }
            return datum;
        }

        /// <summary>
        /// Returns the non-blank text values of a field for an entry, or null when the field has no
        /// value or any step fails.
        /// </summary>
        public List<string> GetFieldDataArrayFromEntryId(int entryId, string fieldName, ref FieldValueCollection fvc)
        {
            try
            {
                FieldInfo field = null;
                if (!m_fieldCache.TryGetValue(fieldName, out field))
                {
                    // Cached by field name, so later rows with the same field skip the repository
                    // lookup.
                    field = m_fieldCache[fieldName] = Field.GetInfo(fieldName, m_session);
                }

                // if this is a shortcut, resolve it to its target first
                if (fvc == null)
                {
                    // A shortcut is swapped for its target entry, so the values shown are the
                    // target's values.
                    EntryInfo entry = Entry.GetEntryInfo(entryId, m_session);
                    if (entry.EntryType == EntryType.Shortcut)
                    {
                        entry = Entry.GetEntryInfo(((ShortcutInfo)entry).TargetId, m_session);
                    }
                    // Assigning the ref parameter lets every later multi-value column in the same
                    // row reuse this collection.
                    fvc = entry.GetFieldValues();
                }

                var fieldValueCollection = fvc[fieldName];
                // A field with no value in the collection yields null, which the caller shows as
                // empty text.
                if (fieldValueCollection is null)
                {
                    return null;
                }
                object[] array;
                if (fieldValueCollection is System.Array)
                {
                    // An array value holds several values; a single value is wrapped into a
                    // one-element array so both cases run through the same formatting.
                    array = (object[])fieldValueCollection;
                }
                else
                {
                    array = new object[1];
                    array[0] = fieldValueCollection;
                }

                string[] arrayOfStringFromObject = null;
                switch (field.FieldType)
                {
                    case FieldType.DateTime:
                    case FieldType.Date:
                    case FieldType.Time:
                        {
                            // Date and time fields are formatted with the field's own format and
                            // pattern in the session locale.
                            arrayOfStringFromObject = Util.GetFieldStrings(field.Format, field.FormatPattern, array, m_session.GetSessionLocale());
                            break;
                        }
                    default:
                        {
                            arrayOfStringFromObject = new string[array.Length];
                            for (int i = 0; i < array.Length; i++)
                            {
                                // Other field types use ToString, with null elements turned into
                                // empty text.
                                arrayOfStringFromObject[i] = array[i] == null ? "" : array[i].ToString();
                            }
                            break;
                        }
                }
                //skip blank values
                return arrayOfStringFromObject.ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
            }
            catch (Exception ex)
            {
                // Any failure is logged at the informational level, and null is returned, which
                // the caller shows as an empty cell.
                Logger.Log(ex, Logger.LogLevel.Informational);
            }
            return null;
        }

        /// <summary>
        /// HTML and CSV outputs are registered under the display name before they are written, then
        /// filled through a UTF-16 writer that is closed when rendering ends. Excel registers its
        /// file only after a successful save.
        /// </summary>
        public void RenderResults(List<ReportDatum[]> data, String outputFileName)
        {
            m_parentOperation.UpdateProgress(-1, StringTable.GetString("WRITING_FILE"));
            switch (m_reportFormat)
            {
                case "table":
                    {
                        // The file on disk gets a random name in the temp folder, while the
                        // registered name is the display name plus .html.
                        string htmlFilePath = Path.Combine(m_parentOperation.GetTempFolder(), Guid.NewGuid().ToString() + ".html");
                        m_parentOperation.AddOutputFile(outputFileName + ".html", htmlFilePath);
                        using (TextWriter reportWriter = new StreamWriter(htmlFilePath, false, System.Text.Encoding.Unicode))
                        {
                            RenderHtmlTableResults(data, reportWriter);
                        }
                        break;
                    }
                case "list":
                    {
                        string htmlFilePath = Path.Combine(m_parentOperation.GetTempFolder(), Guid.NewGuid().ToString() + ".html");
                        m_parentOperation.AddOutputFile(outputFileName + ".html", htmlFilePath);
                        using (TextWriter reportWriter = new StreamWriter(htmlFilePath, false, System.Text.Encoding.Unicode))
                        {
                            RenderHtmlListResults(data, reportWriter);
                        }
                        break;
                    }
                case "text":
                    {
                        // Text output is written to a .csv file, with separators from the parent
                        // operation's delimiter.
                        string csvFilePath = Path.Combine(m_parentOperation.GetTempFolder(), Guid.NewGuid().ToString() + ".csv");
                        m_parentOperation.AddOutputFile(outputFileName + ".csv", csvFilePath);
                        using (TextWriter reportWriter = new StreamWriter(csvFilePath, false, System.Text.Encoding.Unicode))
                        {
                            RenderCsvResults(data, reportWriter);
                        }
                        break;
                    }
                case "excel":
                    {
                        RenderExcelResults(data, outputFileName);
                        break;
                    }
                default:
                    // Thrown after the writing-file progress message, and before any file is
                    // created or registered.
                    throw new ArgumentException("unknown report type: " + m_reportFormat);
            }
            
        }

        /// <summary>
        /// Writes an HTML document in UTF-16 with a styled table, headers from the column display
        /// names and one row per datum array. A cancel returns before the closing tags are written.
        /// </summary>
        public void RenderHtmlTableResults(List<ReportDatum[]> data, TextWriter reportWriter)
        {
            var alignment = m_rtl ? "right" : "left";
            reportWriter.Write(@"<html><head><title></title>
                        <STYLE type=""text/css"">
                        body, table { font-family: Arial, Sans-Serif; }
                        table { border: 1px solid #AAAAAA; }
                        td, th{ border-right: 1px solid #AAAAAA; border-bottom: 1px solid #AAAAAA; }
                        th { background-color: #DDDDDD; }
                        .Alt{ background-color: #F8F8F8; }
                        span.CHClass { font-weight : bold; }
                        </STYLE>
                        <meta charset=""UTF-16"">
                        </head><body dir=""" + (m_rtl ? "rtl" : "ltr") + "\">");

            reportWriter.Write("<table cellpadding=3 cellspacing=0>");

            // print columns
            reportWriter.Write("<tr>");
            for (int i = 0; i < m_columns.Count; i++)
            {
                // Header alignment follows the reading direction: right for right-to-left, left
                // otherwise.
                reportWriter.Write(String.Format("<th align={0}>{1}</th>", alignment, HttpUtility.HtmlEncode(m_columns[i].DisplayName)));
            }
            reportWriter.Write("</tr>\n");

            Boolean odd = true;
            foreach (ReportDatum[] datums in data)
            {
                // Rows alternate starting with a plain row, so the second, fourth and later even
                // rows get the Alt background.
                if (!odd)
                {
                    reportWriter.Write("<tr class=Alt>");
                }
                else
                {
                    reportWriter.Write("<tr>");
                }

                for (int i = 0; i < this.m_columns.Count; i++)
                {
                    // Cell text is HTML-encoded, so values containing markup appear as literal
                    // text.
                    var value = HttpUtility.HtmlEncode(datums[i].strVal);

                    if (String.IsNullOrEmpty(value))
                    {
                        // An encoded null or empty value becomes &nbsp;.
                        value = "&nbsp;"; // ensure that every cell generates at least some height in table
                    }

                    // Columns marked numeric are right-aligned; the others take the table's
                    // default alignment.
                    reportWriter.Write(String.Format("<td {1}>{0}</td>", value, this.m_columns[i].IsNumeric ? "style=\"text-align:right\"" : ""));
                }
                reportWriter.Write("</tr>\n");

                odd = !odd;

                if (m_parentOperation.IsCanceled())
                {
                    return;
                }
            }
            reportWriter.Write("</table>");
            reportWriter.Write("</body>");
            reportWriter.Write("</html>");
        }

        /// <summary>
        /// Writes each row as label and value pairs separated by line breaks, with a blank line
        /// between rows. No html, head or body tags are written here.
        /// </summary>
        public void RenderHtmlListResults(List<ReportDatum[]> data, TextWriter reportWriter)
        {
            foreach (ReportDatum[] datums in data)
            {
                for (int j = 0; j < this.m_columns.Count; j++)
                {
                    // Both the column name and the value are HTML-encoded; a null value gives
                    // empty text.
                    reportWriter.Write(String.Format("<span class=\"CHClass\">{0}:</span><span class=\"CDClass\"> {1}</span><br />\n",
                        HttpUtility.HtmlEncode(m_columns[j].DisplayName),
                        HttpUtility.HtmlEncode(datums[j].strVal)));
                }
                reportWriter.Write("<br />\n");

                if (m_parentOperation.IsCanceled())
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Writes a header line and then one line per row, joined by the parent operation's
        /// delimiter. Empty values leave an empty field between delimiters.
        /// </summary>
        public void RenderCsvResults(List<ReportDatum[]> data, TextWriter reportWriter)
        {
            // write header names

            for (int i = 0; i < this.m_columns.Count; i++)
            {
                // The delimiter goes before every column except the first, so no line ends with a
                // trailing delimiter.
                if (i != 0)
                {
                    reportWriter.Write(m_parentOperation.GetDelimiter());
                }

                String header = this.m_columns[i].DisplayName;
                // Header names are escaped the same way as values.
                reportWriter.Write(EscapeCsvString(header));
            }

            reportWriter.Write("\n");

            foreach (ReportDatum[] datums in data)
            {
                for (int i = 0; i < this.m_columns.Count; i++)
                {
                    if (i != 0)
                    {
                        reportWriter.Write(m_parentOperation.GetDelimiter());
                    }

                    string strVal = datums[i].strVal;
                    if (!string.IsNullOrEmpty(strVal))
                    {
                        // Carriage returns and line feeds are removed, so each row stays on one
                        // physical line.
                        strVal = strVal.Replace("\r", "");
                        strVal = strVal.Replace("\n", "");
                        reportWriter.Write(EscapeCsvString(strVal));
                    }
                }

                if (m_parentOperation.IsCanceled())
                {
                    // On cancel the row just written gets no line ending, and no more rows follow.
                    return;
                }

                reportWriter.Write("\n");
            }
        }

        /// <summary>
        /// Builds the workbook in memory, with headers in row 1 and data from row 2, then saves it
        /// to a random temp file and registers it, unless the operation was cancelled.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        public void RenderExcelResults(List<ReportDatum[]> data, string outputFileName)
        {
            var sessionLocale = m_session.GetSessionLocale();
            var workbook = new XLWorkbook();
            var sheet = workbook.Worksheets.Add("Obnevio Report");

            // write headers
            for (int i = 0; i < m_columns.Count; i++)
            {
                // Column i of m_columns goes to sheet column i + 1, because Excel cells are
                // 1-based.
                sheet.Cell(1, i+1).Value = m_columns[i].DisplayName;
                sheet.Cell(1, i+1).Style.Font.Bold = true;
            }

            // A local cache, kept apart from m_fieldCache, keyed by the column display name and
            // used to find date-only fields.
            var fieldCache = new Dictionary<String, FieldInfo>();
            for (int row = 0; row < data.Count; row++)
            {
                // Progress is updated on rows 0, 100, 200 and so on, shown as 1, 101, 201 of the
                // total.
                if (row % 100 == 0)
                {
                    m_parentOperation.UpdateProgress(-1, String.Format("{0} ({1}/{2})", StringTable.GetString("WRITING_FILE"), (row+1), data.Count));
                }

                // Each processed row is set to null in the caller's list after it is written, so
                // the data list cannot be rendered again after this call.
                ReportDatum[] rowData = data[row];
                for (var col = 0; col < m_columns.Count; col++)
                {
                    object value = null;
                    Object rowDatumValue = rowData[col].rawVal;
                    // Typed values are written only when both the raw and the text values exist
                    // and the column is not multi-value; every other cell falls back to its text.
                    if (rowDatumValue != null && rowData[col].strVal != null && !m_columns[col].IsMultiValue)
                    {
                        if (rowDatumValue is DateTime)
                        {
                            var dt = (DateTime)rowDatumValue;

                            // system columns are converted to local time, date fields keep only the date part
                            if (!m_columns[col].IsField)
                            {
                                // Date system columns are converted to local time with the session
                                // locale before being stored as Excel dates.
                                value = sessionLocale.ToLocalTime(dt);
                            }
                            else
                            {
                                var fieldName = m_columns[col].DisplayName;
                                if (!fieldCache.ContainsKey(fieldName))
                                {
                                    // The field is looked up by display name, which for field
                                    // columns is used as the field name.
                                    fieldCache[fieldName] = Field.GetInfo(fieldName, m_session);
                                }

                                if (fieldCache[fieldName].FieldType == FieldType.Date)
                                {
                                    // Fields of type Date store only the date part, so no time
                                    // appears in the cell.
                                    value = dt.Date;
                                }
                                else
                                {
                                    value = dt;
                                }
                            }
                        }
                        else if (rowDatumValue is int || rowDatumValue is Int32 || rowDatumValue is Double || rowDatumValue is Decimal)
                        {
                            // Integers, doubles and decimals are stored as numbers; any other raw
                            // type, such as long or bool, falls back to text.
                            value = rowDatumValue;
                        }
                    }

                    // if we couldn't find a typed value, just use the string value
                    if (value == null)
                    {
                        // SetValue stores the text as a string value, so text that looks numeric
                        // keeps its exact form.
                        sheet.Cell(row + 2, col + 1).SetValue(rowData[col].strVal);
                    }
                    else
                    {
                        sheet.Cell(row + 2, col + 1).Value = value;
                    }

                    if (m_parentOperation.IsCanceled())
                    {
                        return;
                    }
                }

                // Free up memory used by processed rows
                data[row] = null;
            }

            // Column widths are fitted only when not cancelled, and each is held between 10 and
            // 100.
            if (!m_parentOperation.IsCanceled())
            {
                m_parentOperation.UpdateProgress(-1, StringTable.GetString("WRITING_FILE"));
                // Dynamically adjust column to contents
                sheet.Columns().AdjustToContents(10d, 100d);
            }

            if (!m_parentOperation.IsCanceled())
            {
                // we save to a random name, the 'output file name' we add to the package is just the metadata to display in the browser
                string finalPath = Path.Combine(m_parentOperation.GetTempFolder(), Guid.NewGuid().ToString() + ".xlsx");
                // The workbook is saved only when not cancelled, and registered only after the
                // save.
                workbook.SaveAs(finalPath);
                m_parentOperation.AddOutputFile(outputFileName + ".xlsx", finalPath);
            }
        }

        /// <summary>
        /// Example: a"b becomes "a""b", and x,y becomes "x,y". Other text, including text with the
        /// delimiter character when that is not a comma, is written unquoted. Null or empty input
        /// returns empty text.
        /// </summary>
        internal static string EscapeCsvString(string columnString)
        {
            if (String.IsNullOrEmpty(columnString))
            {
                return "";
            }
            if (columnString.Contains(",") || columnString.Contains("\""))
            {
                columnString = "\"" + columnString.Replace("\"", "\"\"") + "\"";
            }
            return columnString;
        }

        /// <summary>
        /// Maps an entry type to a localized label. For folders, the 0x40 bit of the flags picks
        /// the record-folder label over the plain folder label.
        /// </summary>
        public static string GetRawEntryType(EntryType entryType, int flags)
        {
            String key = String.Empty;
            switch (entryType)
            {
            case EntryType.Document: 
                key = "ENTRY_TYPE_DOCUMENT";
                break;
            case EntryType.Shortcut: 
                key = "ENTRY_TYPE_SHORTCUT";
                break;
            case EntryType.Folder:
                // check if it's a record folder
                if ((flags & 0x40) != 0)
                {
                    // The flags come from ShortInfoFlags in listings; the recycle bin passes 0, so
                    // it never takes this branch.
                    key = "RECORD_FOLDER";
                }
                else
                {
                    key = "ENTRY_TYPE_FOLDER";
                }
                break;
            case EntryType.RecordSeries:
                key = "RECORD_SERIES";
                break;
            }
            return StringTable.GetString(key);
        }

        /// <summary>
        /// Describes one report column. IsField selects Excel's date handling, IsNumeric
        /// right-aligns HTML table cells, and IsMultiValue sends the cell through per-entry field
        /// values and makes Excel store it as text.
        /// </summary>
        public class ColumnDef
        {
            public String DisplayName;
            public ColumnSpecifier ColumnSpec;
            public Boolean IsField;
            public Boolean IsNumeric;
            public Boolean IsMultiValue;
        }

        /// <summary>
        /// GetReportRows sets exactly one member: listing for a search, starred or folder listing,
        /// or entry for a picked entry that gets its own listings later.
        /// </summary>
        class ListingWrapper
        {
            public EntryListingBase listing;
            public EntryInfo entry;
        }
    }
}
