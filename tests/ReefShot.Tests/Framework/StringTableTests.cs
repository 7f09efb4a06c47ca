/*
 * Checks StringTable.Load on a strings.csv written to a temporary file. The header row is skipped,
 * ids map to the Text column with CSV quoting, and an absent id gives "(id=missing)". Duplicate
 * ids make Load throw, while LoadOrDefault gives an empty table.
 */
using System;
using System.IO;
using System.Text;
using Engine.Framework;
using Xunit;

namespace ReefShot.Tests.Framework
{
    // Every page and the on-screen display read their texts from strings.csv through the string table.
    public class StringTableTests : IDisposable
    {
        private readonly string path_ = Path.Combine(Path.GetTempPath(), "strings-" + Guid.NewGuid().ToString("N") + ".csv");

        public void Dispose()
        {
            File.Delete(path_);
        }

        [Fact]
        public void LoadsIdsAndTextsSkippingTheHeader()
        {
            File.WriteAllText(path_,
                "ID,Comment,Text\r\n" +
                "title_menu_play,button,Play\r\n" +
                "options_done,\"quoted, with comma\",\"Done, \"\"saved\"\"\"\r\n" +
                "credits,,\"two\nlines\"\r\n" +
                "empty_last,Fallback,\n",
                new UTF8Encoding(true));

            StringTable table = StringTable.Load(path_);

            // Five lines minus the header give four entries, and the last row's empty text is
            // expected to fall back to its comment, "Fallback".
            Assert.Equal(4, table.Count);
            Assert.Equal("Play", table.GetValue("title_menu_play"));
            Assert.Equal("Done, \"saved\"", table.GetValue("options_done"));
            Assert.Equal("two\nlines", table.GetValue("credits"));
            Assert.Equal("Fallback", table.GetValue("empty_last"));
            Assert.Equal("(id=missing)", table.GetValue("missing"));
        }

        [Fact]
        public void DuplicateIdsLeaveTheTableEmpty()
        {
            File.WriteAllText(path_, "a,one\na,two\n");

            Assert.Throws<ArgumentException>(() => StringTable.Load(path_));
            // LoadOrDefault reports the same failure as an empty table instead of an exception.
            Assert.Empty(StringTable.LoadOrDefault(path_));
        }
    }
}
