/*
 * Scrolls a WebBrowser through two offsets that it keeps itself. Each step changes an offset,
 * clamps it at zero from below and scrolls the page's window to both offsets. The page's actual
 * position is never read back, so the offsets follow only the steps made here.
 */
using System;
using System.Windows.Forms;

namespace Jaltevik.Libs
{
    /// <summary>
    /// Scrolls a web browser's page by steps, as its scroll bars would.
    /// </summary>
    public class ScrollBarHelper
    {
        private WebBrowser browser;
        public int VPosition;
        public int HPosition;

        public ScrollBarHelper(WebBrowser browser)
        {
            this.browser = browser;
        }

        public void SetVPositionDelta(int delta)
        {
            VPosition = Math.Max(0, VPosition + delta);
            Scroll();
        }

        public void SetHPositionDelta(int delta)
        {
            HPosition = Math.Max(0, HPosition + delta);
            Scroll();
        }

        private void Scroll()
        {
            // Before a page has loaded there is no Document, so the step is only stored and takes
            // effect with the next step after loading.
            if (browser.Document != null && browser.Document.Window != null)
                browser.Document.Window.ScrollTo(HPosition, VPosition);
        }
    }
}
