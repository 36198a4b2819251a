// Stand-in for the repository server: entries, fields, trustees and rights kept in memory, loaded
// once per data file (JSON, see RepositoryData.json) and shared by the sessions of one process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using LfPortable.Security.Principal;
using Obnevio.RepositoryAccess.Records;

namespace Obnevio.RepositoryAccess
{
    internal class EntryRecord
    {
        public int Id, ParentId, TargetId, TemplateId;
        public string Name;
        public EntryType Type;
        public Dictionary<string, object> Values = new Dictionary<string, object>();
        public Dictionary<string, object> Fields = new Dictionary<string, object>();
        public List<KeyValuePair<LFSecurityIdentifier, EntryRights>> Acl = new List<KeyValuePair<LFSecurityIdentifier, EntryRights>>();
    }

    internal class TrusteeRecord
    {
        public string Name, Type, FriendlyName;
        public object TrusteeId;
        public LFSecurityIdentifier Sid;
        public TrusteeType TrusteeType;
        public List<LFSecurityIdentifier> Members = new List<LFSecurityIdentifier>();
        public List<LFSecurityIdentifier> LinkedAccounts = new List<LFSecurityIdentifier>();
    }

    internal class Repository
    {
        private static Dictionary<string, Repository> g_loaded = new Dictionary<string, Repository>();

        public Dictionary<int, EntryRecord> Entries = new Dictionary<int, EntryRecord>();
        public List<TrusteeRecord> Trustees = new List<TrusteeRecord>();
        public Dictionary<string, FieldInfo> Fields = new Dictionary<string, FieldInfo>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<int, string> Templates = new Dictionary<int, string>();
        public Dictionary<string, List<int>> UserAreas = new Dictionary<string, List<int>>(StringComparer.OrdinalIgnoreCase);
        public List<RecycleBinListingRow> RecycleBin = new List<RecycleBinListingRow>();
        public List<KeyValuePair<string, string>> NamedUsers = new List<KeyValuePair<string, string>>();

        public static Repository Load(string path)
        {
            path = Path.GetFullPath(path);
            lock (g_loaded)
            {
                Repository repo;
                if (!g_loaded.TryGetValue(path, out repo))
                {
                    repo = new Repository();
                    repo.Read((Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(File.ReadAllText(path)));
                    g_loaded[path] = repo;
                }
                return repo;
            }
        }

        private static IEnumerable<Dictionary<string, object>> List(Dictionary<string, object> d, string key)
        {
            return d.ContainsKey(key) ? ((IEnumerable)d[key]).Cast<Dictionary<string, object>>() : Enumerable.Empty<Dictionary<string, object>>();
        }

        private static T Get<T>(Dictionary<string, object> d, string key, T defVal)
        {
            if (!d.ContainsKey(key) || d[key] == null) return defVal;
            if (typeof(T).IsEnum) return (T)Enum.Parse(typeof(T), d[key].ToString());
            return (T)Convert.ChangeType(d[key], typeof(T), CultureInfo.InvariantCulture);
        }

        private static List<LFSecurityIdentifier> Sids(Dictionary<string, object> d, string key)
        {
            return d.ContainsKey(key) ? ((IEnumerable)d[key]).Cast<string>().Select(s => new LFSecurityIdentifier(s)).ToList() : new List<LFSecurityIdentifier>();
        }

        internal static DateTime ParseDate(object value)
        {
            return DateTime.Parse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        /// <summary>
        /// Converts a seeded value to the type the SDK hands out for that column: enums for the
        /// enum columns, DateTime for ISO date strings, object[] for lists.
        /// </summary>
        private static object ColumnValue(string column, object value)
        {
            switch (column)
            {
                case "OcrState": return Enum.Parse(typeof(OcrState), (string)value);
                case "RecordRetentionType": return Enum.Parse(typeof(RetentionType), (string)value);
                case "RecordDisposition": return Enum.Parse(typeof(DispositionType), (string)value);
                case "EntryRights": return Enum.Parse(typeof(EntryRights), (string)value);
            }
            DateTime date;
            if (value is string && ((string)value).Length >= 10 && ((string)value)[4] == '-' && DateTime.TryParse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out date))
                return date;
            if (value is ArrayList)
                return ((ArrayList)value).ToArray();
            return value;
        }

        private void Read(Dictionary<string, object> data)
        {
            foreach (var t in List(data, "Trustees"))
            {
                Trustees.Add(new TrusteeRecord
                {
                    Name = (string)t["Name"],
                    Sid = new LFSecurityIdentifier((string)t["Sid"]),
                    Type = Get(t, "Type", "U"),
                    TrusteeType = Get(t, "TrusteeType", TrusteeType.LFUser),
                    TrusteeId = t.ContainsKey("TrusteeId") ? t["TrusteeId"] : null,
                    FriendlyName = Get<string>(t, "FriendlyName", null),
                    Members = Sids(t, "Members"),
                    LinkedAccounts = Sids(t, "LinkedAccounts")
                });
            }
            foreach (var u in List(data, "NamedUsers"))
                NamedUsers.Add(new KeyValuePair<string, string>((string)u["Name"], (string)u["Sid"]));
            foreach (var f in List(data, "Fields"))
                Fields[(string)f["Name"]] = new FieldInfo { FieldType = Get(f, "Type", FieldType.String), Format = Get(f, "Format", FieldFormat.None), FormatPattern = Get(f, "FormatPattern", "") };
            foreach (var t in List(data, "Templates"))
                Templates[Get(t, "Id", 0)] = (string)t["Name"];
            if (data.ContainsKey("UserAreas"))
                foreach (var area in (Dictionary<string, object>)data["UserAreas"])
                    UserAreas[area.Key] = ((IEnumerable)area.Value).Cast<int>().ToList();
            foreach (var e in List(data, "Entries"))
            {
                var entry = new EntryRecord
                {
                    Id = Get(e, "Id", 0),
                    Name = Get(e, "Name", ""),
                    ParentId = Get(e, "Parent", 0),
                    Type = Get(e, "Type", EntryType.Document),
                    TargetId = Get(e, "Target", 0),
                    TemplateId = Get(e, "Template", 0)
                };
                if (e.ContainsKey("Values"))
                    foreach (var v in (Dictionary<string, object>)e["Values"])
                        entry.Values[v.Key] = ColumnValue(v.Key, v.Value);
                if (e.ContainsKey("Fields"))
                    foreach (var v in (Dictionary<string, object>)e["Fields"])
                        entry.Fields[v.Key] = FieldValue(v.Key, v.Value);
                foreach (var ace in List(e, "Acl"))
                    entry.Acl.Add(new KeyValuePair<LFSecurityIdentifier, EntryRights>(new LFSecurityIdentifier((string)ace["Sid"]), Get(ace, "Rights", (EntryRights)0)));
                Entries[entry.Id] = entry;
            }
            foreach (var r in List(data, "RecycleBin"))
            {
                RecycleBin.Add(new RecycleBinListingRow
                {
                    Name = Get(r, "Name", ""),
                    EntryId = Get(r, "EntryId", 0),
                    PageNumber = Get(r, "PageNumber", 0),
                    PageCount = Get(r, "PageCount", 0),
                    ParentPath = Get(r, "ParentPath", ""),
                    FileSize = Get(r, "FileSize", 0L),
                    DeleterName = Get(r, "Deleter", ""),
                    DeletedTime = ParseDate(r["DeletedTime"]),
                    CreatedTime = ParseDate(r["CreatedTime"]),
                    ObjectType = Get(r, "ObjectType", RecycleBinObjectType.Entry),
                    EntryType = Get(r, "EntryType", EntryType.Document)
                });
            }
        }

        private object FieldValue(string field, object value)
        {
            FieldInfo info;
            bool isDate = Fields.TryGetValue(field, out info) && (info.FieldType == FieldType.Date || info.FieldType == FieldType.DateTime || info.FieldType == FieldType.Time);
            bool isNumber = info != null && info.FieldType == FieldType.Number;
            Func<object, object> convert = v => v == null ? v : isDate ? ParseDate(v) : isNumber ? Convert.ToDecimal(v, CultureInfo.InvariantCulture) : v;
            if (value is ArrayList)
                return ((ArrayList)value).Cast<object>().Select(convert).ToArray();
            return convert(value);
        }

        public EntryRecord GetEntry(int id)
        {
            EntryRecord entry;
            if (!Entries.TryGetValue(id, out entry))
                throw new Exception("Entry not found: " + id);
            return entry;
        }

        public TrusteeRecord FindTrustee(LFSecurityIdentifier sid)
        {
            return Trustees.FirstOrDefault(t => t.Sid.Equals(sid));
        }

        public string GetPath(EntryRecord entry)
        {
            if (entry.ParentId == 0 || !Entries.ContainsKey(entry.ParentId))
                return "\\";
            string parentPath = GetPath(Entries[entry.ParentId]);
            return (parentPath == "\\" ? "" : parentPath) + "\\" + entry.Name;
        }

        public IEnumerable<EntryRecord> Children(int id)
        {
            return Entries.Values.Where(e => e.ParentId == id && e.Id != id).OrderBy(e => e.Id);
        }

        /// <summary>
        /// The trustee and every group that holds it, directly, through nested groups or as a
        /// linked account.
        /// </summary>
        public HashSet<LFSecurityIdentifier> Memberships(LFSecurityIdentifier sid)
        {
            var result = new HashSet<LFSecurityIdentifier> { sid };
            bool added = true;
            while (added)
            {
                added = false;
                foreach (var group in Trustees.Where(t => t.Members.Concat(t.LinkedAccounts).Any(result.Contains)))
                    added |= result.Add(group.Sid);
            }
            return result;
        }

        /// <summary>
        /// Rights granted on the entry or inherited from its parent folders to the trustee or any
        /// of its groups.
        /// </summary>
        public EntryRights GetEffectiveRights(int id, LFSecurityIdentifier sid)
        {
            var sids = Memberships(sid);
            EntryRights rights = 0;
            for (EntryRecord entry = GetEntry(id); entry != null; entry = entry.ParentId != 0 && Entries.ContainsKey(entry.ParentId) ? Entries[entry.ParentId] : null)
            {
                foreach (var ace in entry.Acl.Where(a => sids.Contains(a.Key)))
                    rights |= ace.Value;
            }
            return rights;
        }

        /// <summary>
        /// The value of a system column for an entry; columns that the entry does not carry give
        /// its seeded value or null.
        /// </summary>
        public object GetColumnValue(EntryRecord entry, SystemColumn column)
        {
            switch (column)
            {
                case SystemColumn.Id:
                case SystemColumn.EntryId: return entry.Id;
                case SystemColumn.Name:
                case SystemColumn.EntryName:
                case SystemColumn.ShortName:
                case SystemColumn.Displayname: return entry.Name;
                case SystemColumn.Path:
                case SystemColumn.FullPath: return GetPath(entry);
                case SystemColumn.ParentPath: return entry.ParentId != 0 && Entries.ContainsKey(entry.ParentId) ? GetPath(Entries[entry.ParentId]) : "";
                case SystemColumn.ParentId: return entry.ParentId;
                case SystemColumn.EntryType: return entry.Type;
                case SystemColumn.TargetId: return entry.TargetId;
                case SystemColumn.EntryEditDisposition: return entry.Type == EntryType.Shortcut && Entries.ContainsKey(entry.TargetId) ? Entries[entry.TargetId].Type : entry.Type;
                case SystemColumn.TemplateId: return entry.TemplateId;
                case SystemColumn.TemplateName: return Templates.ContainsKey(entry.TemplateId) ? Templates[entry.TemplateId] : "";
                case SystemColumn.HasChildFolders: return Children(entry.Id).Any(c => c.Type == EntryType.Folder || c.Type == EntryType.RecordSeries);
                case SystemColumn.ShortInfoFlags:
                case SystemColumn.CreationType: return entry.Values.ContainsKey(column.ToString()) ? entry.Values[column.ToString()] : 0;
            }
            object value;
            return entry.Values.TryGetValue(column.ToString(), out value) ? value : null;
        }
    }
}
