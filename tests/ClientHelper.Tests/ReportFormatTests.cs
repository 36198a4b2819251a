using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ClosedXML.Excel;
using Obnevio.Client.ClientHelper;
using Xunit;

namespace ClientHelper.Tests
{
    /// <summary>
    /// The other report sources and formats, run in-process through ClientHelperService.
    /// </summary>
    public class ReportFormatTests
    {
        static ReportFormatTests()
        {
            WorkerOperation.Initialize(4);
        }

        private static Dictionary<string, string> Run(Dictionary<string, string> options)
        {
            string id = ClientHelperService.BeginOperation("GenerateReport", options)["OperationID"];
            for (int i = 0; i < 600; i++)
            {
                var status = ClientHelperService.GetOperationStatus(id);
                if (status.ContainsKey("ErrorMessage") || (status.ContainsKey("State") && status["State"] == "Done"))
                {
                    Assert.False(status.ContainsKey("ErrorMessage"), status.ContainsKey("ErrorMessage") ? status["ErrorMessage"] : "");
                    return status;
                }
                Thread.Sleep(20);
            }
            throw new TimeoutException();
        }

        private const string NameAndType = "[{'DisplayName':'Name','Column':'Name'},{'DisplayName':'Type','Column':'EntryType'}]";

        [Fact]
        public void HtmlTableOfASearchRightToLeft()
        {
            var status = Run(JobTests.Report("Search", "table", NameAndType, "SearchCommand", "invoice", "RTL", "true"));
            Assert.Equal("My Report.html", status["OutputFileName0"]);
            string html = File.ReadAllText(status["OutputFilePath0"]);
            Assert.Contains("<body dir=\"rtl\"><table cellpadding=3 cellspacing=0><tr><th align=right>Name</th><th align=right>Type</th></tr>\n" +
                "<tr><td >Invoice 1001</td><td >Document</td></tr>\n<tr class=Alt><td >Invoice 1002</td><td >Document</td></tr>\n</table></body></html>", html);
        }

        [Fact]
        public void HtmlListOfStarredEntries()
        {
            var status = Run(JobTests.Report("Starred", "list", NameAndType));
            Assert.Equal("<span class=\"CHClass\">Name:</span><span class=\"CDClass\"> HR</span><br />\n<span class=\"CHClass\">Type:</span><span class=\"CDClass\"> Folder</span><br />\n<br />\n" +
                "<span class=\"CHClass\">Name:</span><span class=\"CDClass\"> Invoice 1001</span><br />\n<span class=\"CHClass\">Type:</span><span class=\"CDClass\"> Document</span><br />\n<br />\n",
                File.ReadAllText(status["OutputFilePath0"]));
        }

        [Fact]
        public void ExcelOfTheRecycleBin()
        {
            var status = Run(JobTests.Report("RecycleBin", "excel",
                "[{'DisplayName':'Name','Column':'Name'},{'DisplayName':'Type','Column':'EntryType'},{'DisplayName':'Size','Column':'FileSize'},{'DisplayName':'Deleted','Column':'DeletedTime'}]"));
            Assert.Equal("My Report.xlsx", status["OutputFileName0"]);
            using (var workbook = new XLWorkbook(status["OutputFilePath0"]))
            {
                var sheet = workbook.Worksheet("Obnevio Report");
                Assert.Equal("Deleted", sheet.Cell(1, 4).GetString());
                Assert.True(sheet.Cell(1, 4).Style.Font.Bold);
                // Sorted by deletion time: the deleted page first, then the document.
                Assert.Equal(new[] { "Invoice 1001", "Page", "" }, new[] { sheet.Cell(2, 1).GetString(), sheet.Cell(2, 2).GetString(), sheet.Cell(2, 3).GetString() });
                Assert.Equal(new[] { "Draft.pdf", "Document", "1.5 KB" }, new[] { sheet.Cell(3, 1).GetString(), sheet.Cell(3, 2).GetString(), sheet.Cell(3, 3).GetString() });
                Assert.Equal(new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc).ToLocalTime(), sheet.Cell(3, 4).GetDateTime());
            }
        }
    }
}
