// Stand-in for the repository SDK's entry, field, listing, search, user-area and recycle-bin
// classes, working on the in-memory repository of the session.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LfPortable.Security.Principal;

namespace Obnevio.RepositoryAccess
{
    public class EntryInfo : IDisposable
    {
        internal ISession Session;
        internal EntryRecord Record;

        public int Id { get { return Record.Id; } }
        public string Name { get { return Record.Name; } }
        public EntryType EntryType { get { return Record.Type; } }
        public string Path { get { return Repo.GetPath(Record); } }
        internal Repository Repo { get { return RepositoryAccess.Session.Repo(Session); } }

        public FieldValueCollection GetFieldValues()
        {
            return new FieldValueCollection { Values = Record.Fields };
        }

        public void Dispose()
        {
        }
    }

    public class FolderInfo : EntryInfo
    {
        public FolderListing OpenFolderListing(EntryListingSettings settings)
        {
            return new FolderListing(Session, settings, Repo.Children(Id));
        }

        public FolderListing OpenFolderListing(EntryListingSettings settings, int rowsPerRequest)
        {
            return OpenFolderListing(settings);
        }

        public FolderStatistics GetStatistics(EntryDepth depth)
        {
            var repo = Repo;
            Func<EntryRecord, bool> isFolder = e => e.Type == EntryType.Folder || e.Type == EntryType.RecordSeries;
            List<EntryRecord> folders = repo.Children(Id).Where(isFolder).ToList();
            if (depth == EntryDepth.ChildrenSubtree)
            {
                for (int i = 0; i < folders.Count; i++)
                    folders.AddRange(repo.Children(folders[i].Id).Where(isFolder));
            }
            return new FolderStatistics { ChildFolderCount = folders.Count };
        }
    }

    public class DocumentInfo : EntryInfo
    {
        internal string LockToken;

        public void ImbueLock(string lockToken)
        {
            LockToken = lockToken;
        }

        public void ForgetLock()
        {
            LockToken = null;
        }
    }

    public class ShortcutInfo : EntryInfo
    {
        public int TargetId { get { return Record.TargetId; } }
    }

    public class FolderStatistics
    {
        public int ChildFolderCount { get; internal set; }
    }

    /// <summary>A field's value, an object[] for a multi-value field, or null when unset.</summary>
    public class FieldValueCollection
    {
        internal Dictionary<string, object> Values;

        public object this[string fieldName]
        {
            get { object value; return Values.TryGetValue(fieldName, out value) ? value : null; }
        }
    }

    public class FieldInfo
    {
        public FieldType FieldType { get; internal set; }
        public FieldFormat Format { get; internal set; }
        public string FormatPattern { get; internal set; }
    }

    public static class Field
    {
        public static FieldInfo GetInfo(string fieldName, ISession session)
        {
            FieldInfo info;
            if (!Session.Repo(session).Fields.TryGetValue(fieldName, out info))
                throw new Exception("Field not found: " + fieldName);
            return info;
        }
    }

    public static class Entry
    {
        public static EntryInfo GetEntryInfo(int id, ISession session)
        {
            EntryRecord record = Session.Repo(session).GetEntry(id);
            EntryInfo info;
            switch (record.Type)
            {
                case EntryType.Document: info = new DocumentInfo(); break;
                case EntryType.Shortcut: info = new ShortcutInfo(); break;
                default: info = new FolderInfo(); break;
            }
            info.Session = session;
            info.Record = record;
            return info;
        }

        public static EntryRights GetEffectiveRights(int id, LFSecurityIdentifier sid, ISession session)
        {
            return Session.Repo(session).GetEffectiveRights(id, sid);
        }

        public static Dictionary<int, Dictionary<LFSecurityIdentifier, int>> BatchGetEffectiveRights(List<int> ids, List<LFSecurityIdentifier> sids, ISession session)
        {
            var repo = Session.Repo(session);
            return ids.Where(repo.Entries.ContainsKey).Distinct().ToDictionary(id => id, id => sids.Distinct().ToDictionary(sid => sid, sid => (int)repo.GetEffectiveRights(id, sid)));
        }
    }

    public static class Folder
    {
        public static FolderInfo GetFolderInfo(int id, ISession session)
        {
            FolderInfo info = Entry.GetEntryInfo(id, session) as FolderInfo;
            if (info == null)
                throw new Exception("Entry " + id + " is not a folder");
            return info;
        }
    }

    public static class Document
    {
        public static DocumentInfo GetDocumentInfo(int id, ISession session)
        {
            DocumentInfo info = Entry.GetEntryInfo(id, session) as DocumentInfo;
            if (info == null)
                throw new Exception("Entry " + id + " is not a document");
            return info;
        }
    }

    public static class EntrySecurity
    {
        public static string EntryRightsToString(EntryRights rights)
        {
            return rights.ToString();
        }
    }

    public class ColumnSpecifier
    {
        public SystemColumn ColumnType { get; private set; }
        public string FieldName { get; private set; }
        public bool IsSystemColumn { get { return FieldName == null; } }

        public ColumnSpecifier(SystemColumn column)
        {
            ColumnType = column;
        }

        public ColumnSpecifier(string fieldName)
        {
            FieldName = fieldName;
        }
    }

    public class EntryListingBaseSettings
    {
        public List<ColumnSpecifier> Columns { get; private set; }
        public ColumnSpecifier SortColumn { get; set; }
        public SortDirection SortDirection { get; set; }
        public bool GroupByEntryType { get; set; }
        public bool OmitOldVersions { get; set; }

        public EntryListingBaseSettings()
        {
            Columns = new List<ColumnSpecifier>();
        }

        public void AddColumn(SystemColumn column)
        {
            Columns.Add(new ColumnSpecifier(column));
        }

        public void AddColumn(ColumnSpecifier column)
        {
            Columns.Add(column);
        }

        public void SetSortColumn(ColumnSpecifier column, SortDirection direction)
        {
            SortColumn = column;
            SortDirection = direction;
        }
    }

    public class EntryListingSettings : EntryListingBaseSettings
    {
    }

    public class SearchListingSettings : EntryListingBaseSettings
    {
    }

    /// <summary>
    /// Rows of entries with the settings' columns, sorted by the sort column (by name when none),
    /// folders first when GroupByEntryType is set. Row and column numbers are one-based.
    /// </summary>
    public class EntryListingBase : IDisposable
    {
        internal ISession Session;
        internal List<EntryRecord> Rows;

        public EntryListingBaseSettings Settings { get; private set; }
        public int RowCount { get { return Rows.Count; } }

        internal EntryListingBase(ISession session, EntryListingBaseSettings settings, IEnumerable<EntryRecord> entries)
        {
            Session = session;
            Settings = settings;
            ColumnSpecifier sort = settings.SortColumn ?? new ColumnSpecifier(SystemColumn.Name);
            var ordered = entries.OrderBy(e => settings.GroupByEntryType && e.Type != EntryType.Folder && e.Type != EntryType.RecordSeries ? 1 : 0);
            Func<EntryRecord, object> key = e => Value(e, sort);
            Rows = (settings.SortDirection == SortDirection.Descending ? ordered.ThenByDescending(key, Comparer<object>.Default) : ordered.ThenBy(key, Comparer<object>.Default)).ToList();
        }

        internal object Value(EntryRecord entry, ColumnSpecifier column)
        {
            if (column.IsSystemColumn)
                return RepositoryAccess.Session.Repo(Session).GetColumnValue(entry, column.ColumnType);
            object value;
            entry.Fields.TryGetValue(column.FieldName, out value);
            return value is object[] ? ((object[])value).FirstOrDefault() : value;
        }

        public EntryListingRow GetRowData(int row)
        {
            return new EntryListingRow { Listing = this, Record = Rows[row - 1] };
        }

        public object GetDatum(int row, SystemColumn column)
        {
            return GetRowData(row)[column];
        }

        public int GetColumnNumber(SystemColumn column)
        {
            return Settings.Columns.FindIndex(c => c.IsSystemColumn && c.ColumnType == column) + 1;
        }

        public int GetColumnNumber(string fieldName)
        {
            return Settings.Columns.FindIndex(c => !c.IsSystemColumn && string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) + 1;
        }

        public int GetValueCount(int row, string fieldName)
        {
            object value;
            Rows[row - 1].Fields.TryGetValue(fieldName, out value);
            return value is object[] ? ((object[])value).Length : (value == null ? 0 : 1);
        }

        public void Dispose()
        {
        }
    }

    public class FolderListing : EntryListingBase
    {
        internal FolderListing(ISession session, EntryListingBaseSettings settings, IEnumerable<EntryRecord> entries)
            : base(session, settings, entries)
        {
        }
    }

    public class SingleEntryListing : EntryListingBase
    {
        public SingleEntryListing(int id, EntryListingSettings settings, ISession session)
            : base(session, settings, new[] { RepositoryAccess.Session.Repo(session).GetEntry(id) })
        {
        }
    }

    public class EntryListingRow
    {
        internal EntryListingBase Listing;
        internal EntryRecord Record;

        public object this[SystemColumn column]
        {
            get { return Session.Repo(Listing.Session).GetColumnValue(Record, column); }
        }

        /// <summary>Zero-based position in the listing's columns.</summary>
        public object this[int column]
        {
            get { return Listing.Value(Record, Listing.Settings.Columns[column]); }
        }

        public object this[string fieldName]
        {
            get { return Listing.Value(Record, new ColumnSpecifier(fieldName)); }
        }

        /// <summary>One-based column number; the text is in the session's culture, dates with its short date and time.</summary>
        public string GetDatumAsString(int column)
        {
            object value = this[column - 1];
            ISessionLocale locale = Listing.Session.GetSessionLocale();
            return value == null ? "" : locale.FormatCustom(value, value is DateTime ? locale.ShortDatePattern + " " + locale.ShortTimePattern : null);
        }
    }

    /// <summary>
    /// A search over entry names and field values: every entry below the root whose name or
    /// field text contains the command text, ignoring case.
    /// </summary>
    public class Search
    {
        private ISession m_session;
        private string m_command;

        public Search(ISession session, string command)
        {
            m_session = session;
            m_command = command ?? "";
        }

        public EntryListingBase GetResultListing(SearchListingSettings settings)
        {
            Func<object, bool> matches = v => v != null && Convert.ToString(v, CultureInfo.InvariantCulture).IndexOf(m_command, StringComparison.OrdinalIgnoreCase) >= 0;
            var hits = Session.Repo(m_session).Entries.Values.Where(e => e.ParentId != 0 &&
                (matches(e.Name) || e.Fields.Values.SelectMany(v => v is object[] ? (object[])v : new[] { v }).Any(matches)));
            return new EntryListingBase(m_session, settings, hits);
        }
    }

    public class UserAreaInfo
    {
        internal ISession Session;
        internal List<int> EntryIds;

        public EntryListingBase GetEntryListing(EntryListingSettings settings)
        {
            var repo = RepositoryAccess.Session.Repo(Session);
            return new EntryListingBase(Session, settings, EntryIds.Where(repo.Entries.ContainsKey).Select(repo.GetEntry));
        }
    }

    /// <summary>A user area is a list of entry ids kept under a GUID (e.g. starred entries).</summary>
    public static class UserArea
    {
        public static UserAreaInfo GetInfo(string areaId, ISession session)
        {
            List<int> ids;
            Session.Repo(session).UserAreas.TryGetValue(areaId, out ids);
            return new UserAreaInfo { Session = session, EntryIds = ids ?? new List<int>() };
        }
    }

    public class RecycleBinListingRow
    {
        public string Name { get; internal set; }
        public int EntryId { get; internal set; }
        public string EntryIdAsString { get { return EntryId.ToString(CultureInfo.CurrentCulture); } }
        public int PageNumber { get; internal set; }
        public string PageNumberAsString { get { return PageNumber.ToString(CultureInfo.CurrentCulture); } }
        public int PageCount { get; internal set; }
        public string PageCountAsString { get { return PageCount.ToString(CultureInfo.CurrentCulture); } }
        public string ParentPath { get; internal set; }
        public long FileSize { get; internal set; }
        public string DeleterName { get; internal set; }
        public DateTime DeletedTime { get; internal set; }
        public DateTime CreatedTime { get; internal set; }
        public RecycleBinObjectType ObjectType { get; internal set; }
        public EntryType EntryType { get; internal set; }
    }

    public class RecycleBinListing : IEnumerable<RecycleBinListingRow>
    {
        internal List<RecycleBinListingRow> Rows;

        public IEnumerator<RecycleBinListingRow> GetEnumerator()
        {
            return Rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class RecycleBin
    {
        public static RecycleBinListing GetListing(RecycleBinColumn sortColumn, SortDirection direction, ISession session)
        {
            var rows = Session.Repo(session).RecycleBin;
            return new RecycleBinListing { Rows = (direction == SortDirection.Descending ? rows.OrderByDescending(r => r.DeletedTime) : rows.OrderBy(r => r.DeletedTime)).ToList() };
        }
    }
}
