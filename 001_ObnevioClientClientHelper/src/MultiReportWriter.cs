using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using ClosedXML.Excel;
using Obnevio.RepositoryAccess;

namespace Obnevio.Client.ClientHelper
{
    /// <summary>
    /// One cell of a report: the raw value (used for typed spreadsheet cells) and its display text.
    /// </summary>
    public class ReportDatum
    {
        public object rawVal;
        public string strVal;
    }

    /// <summary>
    /// One titled table of a multi-report file; each row holds one datum per column.
    /// </summary>
    public class EntryRightsReport
    {
        public List<string> columnNames;
        public List<bool> columnIsNumeric;
        public List<ReportDatum[]> reportRows;
        public string reportTitle;
        public string reportSubtitle;
        public string reportName;
    }

    public static class EffectiveRightsHelpers
    {
        public static string GetRawEntryType(EntryType entryType, int flags)
        {
            return MetadataReport.GetRawEntryType(entryType, flags);
        }
    }

    /// <summary>
    /// Writes several reports into one file: "table" and "list" give HTML, "text" gives CSV and
    /// "excel" gives one worksheet per report. The file name comes from the name formatter.
    /// </summary>
    public class MultiReportWriter
    {
        private string m_format;
        private FormatReportFileName m_nameFormatter;
        private ReportListRowFormatter m_rowFormatter;
        private string m_tempFolder;
        private bool m_rtl;
        private TextWriter m_writer;
        private XLWorkbook m_workbook;
        private HashSet<string> m_sheetNames = new HashSet<string>();

        public string ReportPath { get; private set; }

        public MultiReportWriter(ISession session, string format, FormatReportFileName nameFormatter, ReportListRowFormatter rowFormatter, string tempFolder, bool rtl)
        {
            m_format = format;
            m_nameFormatter = nameFormatter;
            m_rowFormatter = rowFormatter;
            m_tempFolder = tempFolder;
            m_rtl = rtl;
        }

        private void Open()
        {
            if (ReportPath != null)
            {
                return;
            }
            string extension;
            switch (m_format)
            {
                case "table":
                case "list": extension = ".html"; break;
                case "text": extension = ".csv"; break;
                case "excel": extension = ".xlsx"; break;
                default: throw new ArgumentException("unknown report type: " + m_format);
            }
            ReportPath = Path.Combine(m_tempFolder, m_nameFormatter(null) + extension);
            if (m_format == "excel")
            {
                m_workbook = new XLWorkbook();
                return;
            }
            m_writer = new StreamWriter(ReportPath, false, System.Text.Encoding.Unicode);
            if (m_format != "text")
            {
                m_writer.Write("<html><head><meta charset=\"UTF-16\"><style type=\"text/css\">body, table { font-family: Arial, Sans-Serif; } td, th { border: 1px solid #AAAAAA; } th { background-color: #DDDDDD; }</style></head><body dir=\""
                    + (m_rtl ? "rtl" : "ltr") + "\">\n");
            }
        }

        /// <summary>
        /// Enumerates the reports one by one and writes each as it comes; stops when cancel
        /// returns true.
        /// </summary>
        public void RenderReport(IEnumerable<EntryRightsReport> reports, Func<bool> cancel)
        {
            Open();
            foreach (EntryRightsReport report in reports)
            {
                if (cancel())
                {
                    return;
                }
                List<ReportDatum[]> rows = report.reportRows ?? new List<ReportDatum[]>();
                switch (m_format)
                {
                    case "table": WriteHtmlTable(report, rows); break;
                    case "list": WriteHtmlList(report, rows); break;
                    case "text": WriteCsv(report, rows); break;
                    case "excel": WriteWorksheet(report, rows); break;
                }
            }
        }

        public void FinishReport()
        {
            Open();
            if (m_workbook != null)
            {
                if (m_sheetNames.Count == 0)
                {
                    m_workbook.Worksheets.Add("Report");
                }
                m_workbook.SaveAs(ReportPath);
                m_workbook.Dispose();
                m_workbook = null;
            }
            if (m_writer != null)
            {
                if (m_format != "text")
                {
                    m_writer.Write("</body></html>");
                }
                m_writer.Dispose();
                m_writer = null;
            }
        }

        private void WriteHtmlTable(EntryRightsReport report, List<ReportDatum[]> rows)
        {
            string alignment = m_rtl ? "right" : "left";
            m_writer.Write(string.Format("<h2>{0}</h2><h3>{1}</h3>\n<table cellpadding=3 cellspacing=0><tr>", HttpUtility.HtmlEncode(report.reportTitle), HttpUtility.HtmlEncode(report.reportSubtitle)));
            foreach (string name in report.columnNames)
            {
                m_writer.Write(string.Format("<th align={0}>{1}</th>", alignment, HttpUtility.HtmlEncode(name)));
            }
            m_writer.Write("</tr>\n");
            foreach (ReportDatum[] row in rows)
            {
                m_writer.Write("<tr>");
                for (int i = 0; i < row.Length; i++)
                {
                    string value = HttpUtility.HtmlEncode(row[i].strVal);
                    m_writer.Write(string.Format("<td {1}>{0}</td>", string.IsNullOrEmpty(value) ? "&nbsp;" : value, report.columnIsNumeric[i] ? "style=\"text-align:right\"" : ""));
                }
                m_writer.Write("</tr>\n");
            }
            m_writer.Write("</table>\n");
        }

        private void WriteHtmlList(EntryRightsReport report, List<ReportDatum[]> rows)
        {
            m_writer.Write(string.Format("<h2>{0}</h2><h3>{1}</h3>\n", HttpUtility.HtmlEncode(report.reportTitle), HttpUtility.HtmlEncode(report.reportSubtitle)));
            string[] names = report.columnNames.ToArray();
            foreach (ReportDatum[] row in rows)
            {
                string[] data = row.Select(d => d.strVal).ToArray();
                if (m_rowFormatter != null)
                {
                    m_writer.Write(m_rowFormatter(names, data));
                }
                else
                {
                    for (int i = 0; i < names.Length; i++)
                    {
                        m_writer.Write(string.Format("<span class=\"CHClass\">{0}:</span><span class=\"CDClass\"> {1}</span><br />\n", HttpUtility.HtmlEncode(names[i]), HttpUtility.HtmlEncode(data[i])));
                    }
                }
                m_writer.Write("<br />\n");
            }
        }

        private void WriteCsv(EntryRightsReport report, List<ReportDatum[]> rows)
        {
            m_writer.Write(EscapeCsv(report.reportTitle) + "\n" + EscapeCsv(report.reportSubtitle) + "\n");
            m_writer.Write(string.Join(",", report.columnNames.Select(EscapeCsv)) + "\n");
            foreach (ReportDatum[] row in rows)
            {
                m_writer.Write(string.Join(",", row.Select(d => EscapeCsv(d.strVal))) + "\n");
            }
            m_writer.Write("\n");
        }

        private static string EscapeCsv(string value)
        {
            return MetadataReport.EscapeCsvString(value == null ? null : value.Replace("\r", "").Replace("\n", ""));
        }

        private void WriteWorksheet(EntryRightsReport report, List<ReportDatum[]> rows)
        {
            // Excel refuses these characters in sheet names.
            string baseName = string.IsNullOrEmpty(report.reportName) ? "Report" : new string(report.reportName.Select(c => ":\\/?*[]".IndexOf(c) >= 0 ? '_' : c).ToArray());
            string sheetName = Util.GetWorksheetName(baseName, m_sheetNames);
            m_sheetNames.Add(sheetName);
            var sheet = m_workbook.Worksheets.Add(sheetName);
            sheet.Cell(1, 1).SetValue(report.reportTitle);
            sheet.Cell(1, 1).Style.Font.Bold = true;
            sheet.Cell(2, 1).SetValue(report.reportSubtitle);
            for (int i = 0; i < report.columnNames.Count; i++)
            {
                sheet.Cell(3, i + 1).SetValue(report.columnNames[i]);
                sheet.Cell(3, i + 1).Style.Font.Bold = true;
            }
            for (int r = 0; r < rows.Count; r++)
            {
                for (int c = 0; c < rows[r].Length; c++)
                {
                    object raw = rows[r][c].rawVal;
                    if (report.columnIsNumeric[c] && (raw is int || raw is long || raw is double || raw is decimal))
                    {
                        sheet.Cell(r + 4, c + 1).Value = raw;
                    }
                    else
                    {
                        sheet.Cell(r + 4, c + 1).SetValue(rows[r][c].strVal);
                    }
                }
            }
            sheet.Columns().AdjustToContents(10d, 100d);
        }
    }
}
