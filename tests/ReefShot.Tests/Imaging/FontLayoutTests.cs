/*
 * Checks RenderableFont's text layout. BreakText turns spaces into line breaks so that each line
 * fits the given width, and GetTextHeight gives the line count times LineHeight.
 */
using System;
using Engine.Graphics;
using Xunit;

namespace ReefShot.Tests.Imaging
{
    // Briefing, cutscene captions and on-screen messages break their text to a width and measure
    // it to place it; the font file need not be there.
    public class FontLayoutTests
    {
        [Fact]
        public void TextWiderThanTheWidthBreaksIntoLinesThatFit()
        {
            using (var font = new RenderableFont("fonts\\missing.otf", 24))
            {
                string text = "The reef is home to many fish that hide between the corals at night";
                Assert.True(font.GetTextWidth(text) > 300);

                string broken = font.BreakText(text, 300);
                string[] lines = broken.Split('\n');

                Assert.True(lines.Length > 1);
                // Putting the spaces back gives the original text, so BreakText only replaces
                // spaces with breaks and drops no words.
                Assert.Equal(text, broken.Replace('\n', ' '));
                Assert.All(lines, line => Assert.True(font.GetTextWidth(line) <= 300, line));
                Assert.Equal(lines.Length * font.LineHeight, font.GetTextHeight(broken));
            }
        }

        [Fact]
        public void WordWiderThanTheWidthStaysWholeOnItsOwnLine()
        {
            using (var font = new RenderableFont("fonts\\missing.otf", 24))
            {
                string word = new string('w', 40);
                // A 40-letter word cannot fit in a width of 100, so it gets a line of its own and
                // is not split, and the short words around it stay on their own lines.
                Assert.Equal("a\n" + word + "\nb", font.BreakText("a " + word + " b", 100));
            }
        }
    }
}
