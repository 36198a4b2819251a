using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Obnevio.Client.ClientHelper;
using Obnevio.RepositoryAccess;
using Xunit;

namespace ClientHelper.Tests
{
    public class RuleTests
    {
        [Fact]
        public void StreamStringFramesUtf16TextAndRejectsBrokenFrames()
        {
            var stream = new MemoryStream();
            var framing = new StreamString(stream);
            Assert.Equal(12, framing.WriteString("héllo"));
            framing.WriteString(null);
            byte[] bytes = stream.ToArray();
            Assert.Equal(new byte[] { 0x04, 0xDD, 0x71, 0x52, 0, 0, 0, 10, (byte)'h', 0, 0xE9, 0 }, bytes.Take(12));
            Assert.Equal(new byte[] { 0x04, 0xDA, 0x71, 0x52 }, bytes.Skip(18).Take(4));

            stream.Position = 0;
            Assert.Equal("héllo", framing.ReadString());
            Assert.Equal("", framing.ReadString());

            byte[] badEnd = (byte[])bytes.Clone();
            badEnd[21] ^= 1;
            Assert.Equal("Invalid magic number", Assert.Throws<Exception>(() => new StreamString(new MemoryStream(badEnd)).ReadString()).Message);
            Assert.Equal("Invalid stream state", Assert.Throws<Exception>(() => new StreamString(new MemoryStream(bytes.Take(12).ToArray())).ReadString()).Message);
            Assert.Equal(-2, new StreamString(new MemoryStream(new byte[] { 0xFF, 0xFF, 0xFF, 0xFE })).ReadInt());
        }

        private class ChunkedStream : MemoryStream
        {
            public ChunkedStream(byte[] bytes) : base(bytes) { }

            public override int Read(byte[] buffer, int offset, int count)
            {
                return base.Read(buffer, offset, Math.Min(count, 1000));
            }
        }

        [Fact]
        public void StreamStringReadsAStringThatArrivesInChunks()
        {
            var stream = new MemoryStream();
            string text = new string('x', 3000);
            new StreamString(stream).WriteString(text);
            Assert.Equal(text, new StreamString(new ChunkedStream(stream.ToArray())).ReadString());
        }

        [Fact]
        public void UtilConversions()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("1.5 KB", Util.ConvertBytesToString(1536, 1));
            Assert.Equal("2 GB", Util.ConvertBytesToString(2L << 30, 2));
            Assert.Equal("", Util.ConvertBytesToString(-1, 2));
            Assert.Equal(37, Util.GetPercent(3, 8));
            Assert.Equal(100, Util.GetPercent(10, 8));
            Assert.Equal(0, Util.GetPercent(5, 0));

            Assert.Equal("Report2", Util.GetWorksheetName("Report", new HashSet<string> { "Report" }));
            string longName = new string('A', 31);
            Assert.Equal(new string('A', 30) + "2", Util.GetWorksheetName(longName + "B", new HashSet<string> { longName }));
            Assert.Equal("a_b", Util.RemoveIllegalFileNameChar("a/b"));

            foreach (SystemColumn column in Enum.GetValues(typeof(SystemColumn)))
            {
                if (Util.RAtoLFSOColumn(column) != 0)
                {
                    Assert.Equal(column, Util.LFSOtoRAColumn(Util.RAtoLFSOColumn(column)));
                }
            }
            Assert.Equal(Util.LFSOColumnType.COLUMN_TYPE_PATH, Util.RAtoLFSOColumn(SystemColumn.Path));
            Assert.Equal((SystemColumn)0, Util.LFSOtoRAColumn(Util.LFSOColumnType.COLUMN_TYPE_LANGUAGE));

            var locale = Session.CreateFromSerializedLFConnectionString(HelperClient.Connection).GetSessionLocale();
            var date = new DateTime(2024, 3, 1, 9, 5, 0);
            Assert.Equal("2024-03-01", Util.GetFieldString(FieldFormat.ShortDate, "yyyy-MM-dd", date, locale));
            Assert.Equal("Friday, March 1, 2024", Util.GetFieldString(FieldFormat.LongDate, "", date, locale));
            Assert.Equal(new[] { "3/1/2024", null }, Util.GetFieldStrings(FieldFormat.None, null, new object[] { date, null }, locale));
        }
    }
}
