/*
 * Checks bbStdReader over UTF-8 text in a memory stream: a quoted string unescapes a doubled
 * quote, ReadNext peeks without consuming, and ReadString throws when no quote opens the input.
 */
using System.IO;
using System.Text;
using lornerex.IO;
using Xunit;

namespace WELMERIO.Tests.lornerexTests
{
    public class bbStdReaderTests
    {
        static bbStdReader Reader(string text) =>
            new bbStdReader(new MemoryStream(Encoding.UTF8.GetBytes(text)), Encoding.UTF8);

        [Fact]
        public void ReadString_UnescapesDoubledQuote_AndReadNextDoesNotConsume()
        {
            var r = Reader("  'it''s' next");
            Assert.Equal("it's", r.ReadString());
            // ReadNext only peeks, so the ReadWord below still gets the same word.
            Assert.Equal("next", r.ReadNext());
            Assert.Equal("next", r.ReadWord());
        }

        [Fact]
        public void ReadString_WithoutQuote_Throws()
        {
            Assert.Throws<ApplicationException>(() => Reader("word").ReadString());
        }
    }
}
