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
            Assert.True(longText.Height >= 3 * shortText.Height);
            Assert.True(longText.Width <= 120);
        }
    }
}
