using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ClosedXML.Excel;
using Obnevio.Client.ClientHelper;
using Xunit;

// As in the other test projects, whose Mono test hosts crashed now and then in native code while
// several test classes ran at once, the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientHelper.Tests
{
    /// <summary>
    /// One test per job, run the way a parent client runs it: start the helper, BeginOperation
    /// over the pipe, poll GetStatus, Exit.
    /// </summary>
    public class JobTests
    {
        internal static Dictionary<string, string> Report(string source, string format, string columns, params string[] more)
        {
            var options = new Dictionary<string, string>
            {
                { "OperationName", "GenerateReport" }, { "SerializedConnection", HelperClient.Connection },
                { "ReportSource", source }, { "ReportFormat", format }, { "Columns", columns }
            };
            for (int i = 0; i < more.Length; i += 2)
            {
                options[more[i]] = more[i + 1];
            }
            return options;
        }

        [Fact]
        public void HelperStatusCancelAndExit()
        {
            string fifo = Path.Combine(Path.GetTempPath(), "clienthelper_" + Guid.NewGuid().ToString("N"));
            Process.Start("mkfifo", fifo).WaitForExit();
            using (var helper = new HelperClient())
            {
                var status = helper.Send("GetHelperStatus");
                Assert.Equal("ok", status["Status"]);
                Assert.True(status.ContainsKey("Version"));

                // The helper runs with -operationlimit 1: a report reading a FIFO that nobody writes
                // yet holds the only slot, so the second report waits in the queue until cancelled.
                var blocking = Report("Entries", "text", "[]");
                blocking["SerializedConnection"] = "DataFile=" + fifo;
                string blockingId = helper.Send("BeginOperation", blocking)["OperationID"];
                var idArgs = new Dictionary<string, string> { { "OperationID", blockingId } };
                for (int i = 0; i < 200 && !helper.Send("GetStatus", idArgs).ContainsKey("State"); i++)
                {
                    Thread.Sleep(50);
                }
                string queuedId = helper.Send("BeginOperation", Report("Entries", "text", "[]"))["OperationID"];
                Assert.Empty(helper.Send("Cancel", new Dictionary<string, string> { { "OperationID", queuedId } }));
                Assert.Equal("Operation canceled", helper.WaitFor(queuedId)["ErrorMessage"]);

                File.WriteAllText(fifo, "{}");
                Assert.Equal("Done", helper.WaitFor(blockingId)["State"]);
                Assert.Equal("Unknown operation name 'Nothing'", helper.Send("BeginOperation", new Dictionary<string, string> { { "OperationName", "Nothing" } })["ErrorMessage"]);

                Assert.Empty(helper.Send("Exit"));
                Assert.True(helper.Process.WaitForExit(30000));
            }
            File.Delete(fifo);
        }

        [Fact]
        public void HelperExitsWhenItsParentEnds()
        {
            using (var parent = Process.Start("sleep", "1"))
            using (var helper = new HelperClient(parent.Id, false))
            {
                Assert.True(helper.Process.WaitForExit(20000));
            }
        }

        [Fact]
        public void PdfImportStopsAtTheLicenceCheck()
        {
            using (var helper = new HelperClient())
            {
                var status = helper.Run(new Dictionary<string, string>
                {
                    { "OperationName", "PdfImport" }, { "SerializedConnection", HelperClient.Connection }, { "DocumentID", "3" },
                    { "Mode", "ImportPDFFile" }, { "FileContents", Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n")) }
                });
                Assert.Equal("The PDF extractor licence key is not valid.", status["ErrorMessage"]);
                helper.Send("Exit");
            }
        }

        [Fact]
        public void MetadataReportOverAFolderWithSubfolders()
        {
            using (var helper = new HelperClient())
            {
                var status = helper.Run(Report("Entries", "text",
                    "[{'DisplayName':'Name','Column':'Name'},{'DisplayName':'Type','Column':'EntryType'},{'DisplayName':'Folder','Column':'ParentPath'}," +
                    "{'DisplayName':'Pages','Column':'PageCount','IsNumeric':true},{'DisplayName':'Amount','Field':'Amount','IsNumeric':true},{'DisplayName':'Tags','Field':'Tags','IsMultiValue':true}]",
                    "FolderID", "2", "IncludeSubfolders", "true", "SortField", "Amount"));
                helper.Send("Exit");

                Assert.Equal("Done", status["State"]);
                Assert.Equal("My Report.csv", status["OutputFileName0"]);
                Assert.Equal("Name,Type,Folder,Pages,Amount,Tags\n" +
                    "Archive,Record folder,\\Finance,,,\n" +
                    "Invoice 1002,Document,\\Finance,1,80,open\n" +
                    "Invoice 1001,Document,\\Finance,2,1250.5,paid; 2024\n" +
                    "\"Note, \"\"old\"\"\",Document,\\Finance\\Archive,,,\n", File.ReadAllText(status["OutputFilePath0"]));
            }
        }

        [Fact]
        public void MetadataReportOnAPickedFolderWithSubfoldersListsEachEntryOnce()
        {
            using (var helper = new HelperClient())
            {
                var status = helper.Run(Report("Entries", "text", "[{'DisplayName':'Name','Column':'Name'},{'DisplayName':'Folder','Column':'ParentPath'}]",
                    "EntryIDs", "2", "IncludeSubfolders", "true"));
                helper.Send("Exit");

                Assert.Equal("Done", status["State"]);
                Assert.Equal("Name,Folder\n" +
                    "Finance,\\\n" +
                    "Archive,\\Finance\n" +
                    "Invoice 1001,\\Finance\n" +
                    "Invoice 1002,\\Finance\n" +
                    "\"Note, \"\"old\"\"\",\\Finance\\Archive\n", File.ReadAllText(status["OutputFilePath0"]));
            }
        }

        [Fact]
        public void UserEffectiveRightsReportExpandsGroups()
        {
            using (var helper = new HelperClient())
            {
                var options = Report("Entries", "text", "[]", "ReportType", "UserEffectiveRights", "EntryIDs", "2", "IncludeSubfolders", "true",
                    "Rights", "Browse,ReadContent,WriteContent,DeleteEntry",
                    "Trustees", "[{'DisplayName':'Accounting','SID':'S-1-1000-10','TrusteeType':'LFGroup','IsUser':false}]");
                var status = helper.Run(options);
                helper.Send("Exit");

                Assert.Equal("Done", status["State"]);
                Assert.StartsWith("UserRightsReport_", Path.GetFileName(status["OutputFilePath0"]));
                string[] lines = File.ReadAllText(status["OutputFilePath0"]).Split('\n');
                // alice is a member, carol a linked account; rights come from Finance (Accounting)
                // and, through the nested group Auditors, from the root.
                string[] expected =
                {
                    "Name,Path,Entry type,Browse,Read,Write content,Delete",
                    "Finance,\\Finance,Folder,Yes,Yes,Yes,---",
                    "Archive,\\Finance\\Archive,Folder,Yes,Yes,Yes,---",
                    "Invoice 1001,\\Finance\\Invoice 1001,Document,Yes,Yes,Yes,---",
                    "Invoice 1002,\\Finance\\Invoice 1002,Document,Yes,Yes,Yes,---",
                    "\"Note, \"\"old\"\"\",\"\\Finance\\Archive\\Note, \"\"old\"\"\",Document,Yes,Yes,Yes,---",
                };
                Assert.Equal(new[] { "Effective rights of Alice Archer", "SID: S-1-1000-2" }.Concat(expected), lines.Take(8));
                Assert.Equal(new[] { "Effective rights of carol", "SID: S-1-1001-5" }.Concat(expected), lines.Skip(9).Take(8));
                Assert.Equal(19, lines.Length);
            }
        }
    }
}
