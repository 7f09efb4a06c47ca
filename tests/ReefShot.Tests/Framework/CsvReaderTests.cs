/*
 * Checks how CsvReader splits rows: quoted fields keep their commas and line breaks, doubled
 * quotes become one, rows end at \r\n or \n, and ReadRow returns null after the last row.
 */
using System.IO;
using System.Text;
using Engine.Framework;
using Xunit;

namespace ReefShot.Tests.Framework
{
    // The string table's rows come from CsvReader.
    public class CsvReaderTests
    {
        [Fact]
        public void SplitsRowsAtCommasOutsideQuotes()
        {
            byte[] data = new UTF8Encoding(true).GetBytes(
                "plain,\"a, b\",\"say \"\"hi\"\"\"\r\n\"multi\r\nline\",ü\n\nlast");
            using (var reader = new CsvReader(new MemoryStream(data), Encoding.UTF8, true))
            {
                Assert.Equal(new[] { "plain", "a, b", "say \"hi\"" }, reader.ReadRow());
                Assert.Equal(new[] { "multi\r\nline", "ü" }, reader.ReadRow());
                // The blank line in "\n\n" is a row with a single empty field, and "last" counts
                // as a row even though no newline ends it.
                Assert.Equal(new[] { "" }, reader.ReadRow());
                Assert.Equal(new[] { "last" }, reader.ReadRow());
                Assert.Null(reader.ReadRow());
            }
        }
    }
}
