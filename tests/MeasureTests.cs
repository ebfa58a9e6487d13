/*
 * Checks that CFMeasureString wraps text within the given width, grows with font size, and adds a
 * fixed margin when its flag is set.
 */
using System.Drawing;
using System.Windows.Forms;
using Jaltevik;
using Xunit;

public class MeasureTests
{
    [Fact]
    public void LongerTextMeasuresTallerInTheSameWidth()
    {
        using (Form form = new Form())
        {
            Rectangle rect = new Rectangle(0, 0, 120, 20);
            Size shortText = CFMeasureString.MeasureString(form, "one word", rect);
            Size longText = CFMeasureString.MeasureString(form, "many words that cannot fit on one line of this narrow width", rect);
            Assert.True(shortText.Height > 0);
            // At 120 pixels wide, the long text wraps onto at least three lines yet stays inside
            // the width.
            Assert.True(longText.Height >= 3 * shortText.Height);
            Assert.True(longText.Width <= 120);

            Size small = CFMeasureString.MeasureString(form, "one word", rect, new Font(FontFamily.GenericSansSerif, 8));
            Size large = CFMeasureString.MeasureString(form, "one word", rect, new Font(FontFamily.GenericSansSerif, 20));
            Assert.True(large.Height > 2 * small.Height);

            // Setting the flag to true adds exactly 6 pixels to the measured height.
            using (Graphics graphics = form.CreateGraphics())
                Assert.Equal(CFMeasureString.MeasureString(graphics, "one word", rect, false).Height + 6, CFMeasureString.MeasureString(graphics, "one word", rect, true).Height);
        }
    }
}
