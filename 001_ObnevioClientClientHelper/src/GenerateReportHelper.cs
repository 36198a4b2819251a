using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using Obnevio.RepositoryAccess;

namespace Obnevio.Client.ClientHelper
{
    /// <summary>
    /// Runs one report requested over the pipe. Options: SerializedConnection, ReportType
    /// (Metadata or UserEffectiveRights), ReportFormat (table, list, text, excel), EntryIDs
    /// (comma list), IncludeSubfolders, RTL, TempFolder, Delimiter. Metadata reports also take
    /// ReportSource (Entries, Search, Starred, RecycleBin), FolderID, SearchCommand, SortColumn or
    /// SortField, SortAscending and Columns, a JSON list of
    /// {DisplayName, Column (system column) or Field, IsNumeric, IsMultiValue}. Rights reports
    /// take Trustees, a JSON list of {DisplayName, SID, TrusteeType, IsUser}, and Rights (comma
    /// list of EntryRights names, default all).
    /// </summary>
    public class GenerateReportHelper : WorkerOperation
    {
        private Dictionary<string, string> m_status = new Dictionary<string, string>();
        private List<KeyValuePair<string, string>> m_outputFiles = new List<KeyValuePair<string, string>>();

        public GenerateReportHelper(string operationId)
            : base(operationId)
        {
        }

        public override void DoWork()
        {
            try
            {
                UpdateProgress(0, null);
                if (!m_options.ContainsKey("SerializedConnection"))
                {
                    throw new Exception("Serialized connection not specified");
                }
                var session = Session.CreateFromSerializedLFConnectionString(m_options["SerializedConnection"]);
                session.AutoReconnect = false;

                string reportFormat = GetStringOptionValue("ReportFormat");
                bool rtl = GetBooleanOptionValue("RTL", false);
                bool includeSubfolders = GetBooleanOptionValue("IncludeSubfolders", false);
                List<int> entryIds = GetStringOptionValue("EntryIDs").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();

                if (GetStringOptionValue("ReportType") == "UserEffectiveRights")
                {
                    var trustees = GetJsonListOptionValue("Trustees");
                    List<GroupedTrusteeListItem> trusteeItems = trustees.Select(t => new GroupedTrusteeListItem(
                        t.ContainsKey("DisplayName") ? (string)t["DisplayName"] : null,
                        null,
                        t.ContainsKey("SID") ? (string)t["SID"] : null,
                        t.ContainsKey("TrusteeType") ? (TrusteeType)Enum.Parse(typeof(TrusteeType), (string)t["TrusteeType"]) : TrusteeType.LFUser,
                        !t.ContainsKey("IsUser") || (bool)t["IsUser"])).ToList();
                    string rightsOption = GetStringOptionValue("Rights");
                    List<EntryRights> rights = string.IsNullOrEmpty(rightsOption)
                        ? Enum.GetValues(typeof(EntryRights)).Cast<EntryRights>().ToList()
                        : rightsOption.Split(',').Select(r => (EntryRights)Enum.Parse(typeof(EntryRights), r.Trim())).ToList();

                    trusteeItems = SecurityReportManager.ExpandGroups(session, trusteeItems);
                    new UserEffectiveRightsReport(session, this, trusteeItems, rights, reportFormat, rtl, entryIds, includeSubfolders).GenerateReport();
                }
                else
                {
                    var columns = GetJsonListOptionValue("Columns")
                        .Select(c => new MetadataReport.ColumnDef
                        {
                            DisplayName = (string)c["DisplayName"],
                            IsField = c.ContainsKey("Field"),
                            ColumnSpec = c.ContainsKey("Field") ? new ColumnSpecifier((string)c["Field"]) : new ColumnSpecifier((SystemColumn)Enum.Parse(typeof(SystemColumn), (string)c["Column"])),
                            IsNumeric = c.ContainsKey("IsNumeric") && (bool)c["IsNumeric"],
                            IsMultiValue = c.ContainsKey("IsMultiValue") && (bool)c["IsMultiValue"]
                        }).ToList();
                    ColumnSpecifier sortColumn = null;
                    if (m_options.ContainsKey("SortColumn"))
                    {
                        sortColumn = new ColumnSpecifier((SystemColumn)Enum.Parse(typeof(SystemColumn), m_options["SortColumn"]));
                    }
                    else if (m_options.ContainsKey("SortField"))
                    {
                        sortColumn = new ColumnSpecifier(m_options["SortField"]);
                    }
                    string reportSource = GetStringOptionValue("ReportSource");
                    Search search = reportSource == "Search" ? new Search(session, GetStringOptionValue("SearchCommand")) : null;

                    new MetadataReport(session, this, columns, sortColumn, GetBooleanOptionValue("SortAscending", true), GetIntOptionValue("FolderID", 0),
                        entryIds, search, reportSource, reportFormat, rtl, includeSubfolders, m_options).GenerateReport();
                }

                if (!IsCanceled())
                {
                    lock (this)
                    {
                        m_status["MessageType"] = "State";
                        m_status["State"] = "Done";
                        m_status["Progress"] = "100";
                        m_status["OutputFileCount"] = m_outputFiles.Count.ToString();
                        for (int i = 0; i < m_outputFiles.Count; i++)
                        {
                            m_status["OutputFileName" + i] = m_outputFiles[i].Key;
                            m_status["OutputFilePath" + i] = m_outputFiles[i].Value;
                        }
                        UpdateStatus(m_status);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex, Logger.LogLevel.Informational);
                SetError(ex);
            }
        }

        /// <summary>
        /// A percent below 0 keeps the last percent and only changes the message.
        /// </summary>
        public void UpdateProgress(int percent, string message)
        {
            lock (this)
            {
                m_status["MessageType"] = "Progress";
                m_status["State"] = "Running";
                if (percent >= 0)
                {
                    m_status["Progress"] = percent.ToString();
                }
                m_status["Message"] = message ?? "";
                UpdateStatus(m_status);
            }
        }

        public string GetTempFolder()
        {
            string folder = GetStringOptionValue("TempFolder");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Path.GetTempPath(), "ClientHelper", m_operationId);
            }
            Directory.CreateDirectory(folder);
            return folder;
        }

        public void AddOutputFile(string name, string path)
        {
            lock (this)
            {
                m_outputFiles.Add(new KeyValuePair<string, string>(name, path));
            }
        }

        private List<Dictionary<string, object>> GetJsonListOptionValue(string key)
        {
            string value = GetStringOptionValue(key);
            return string.IsNullOrEmpty(value) ? new List<Dictionary<string, object>>() : new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(value);
        }

        public string GetDelimiter()
        {
            string delimiter = GetStringOptionValue("Delimiter");
            return string.IsNullOrEmpty(delimiter) ? "," : delimiter;
        }
    }
}
