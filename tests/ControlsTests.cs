/*
 * These tests drive the program's WinForms controls without real input. They call protected mouse
 * handlers through reflection, or push window messages through Application.FilterMessage, then
 * check item layout, scroll positions and check state. Animated changes are checked by pumping the
 * message loop for set times between assertions. The last test draws arrows into a bitmap and
 * checks single pixels. Controls are created inside using blocks so each test disposes its window.
 * Global flags are set back right after use, so later tests see their usual values.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Jaltevik;
using Jaltevik.Components;
using Jaltevik.Components.Rendering;
using Jaltevik.DragList;
using Jaltevik.Libs;
using Jaltevik.Views;
using Xunit;

public class ControlsTests
{
    /// <summary>
    /// This looks up the non-public instance handler that takes MouseEventArgs and invokes it with
    /// a single left-button event at (x, y), so no real mouse or focus is needed. A misspelled
    /// handler name gets null from GetMethod, and Invoke then throws NullReferenceException.
    /// </summary>
    static void Mouse(Control control, string handler, int x, int y)
    {
        control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
            .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
    }

    /// <summary>
    /// Press and release at the same point with no move in between, which the controls count as a
    /// click and not a drag.
    /// </summary>
    static void Click(Control control, int x, int y)
    {
        Mouse(control, "OnMouseDown", x, y);
        Mouse(control, "OnMouseUp", x, y);
    }

    /// <summary>
    /// This processes pending window messages in a loop until the time is up, so timer-driven
    /// animations advance. The 10 ms sleep keeps it from spinning, so Pump(300) makes roughly 30
    /// passes.
    /// </summary>
    static void Pump(int milliseconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < milliseconds)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
    }

    /// <summary>
    /// The form must be shown so the list has a handle and a real size. With Dock.Fill, the list
    /// takes the whole 240 by 320 client area.
    /// </summary>
    static DragList ListInForm(Form form)
    {
        DragList list = new DragList();
        list.Dock = DockStyle.Fill;
        form.ClientSize = new Size(240, 320);
        form.Controls.Add(list);
        form.Show();
        return list;
    }

    [Fact]
    public void ClickOnAGpxFileTogglesItsCheckBox()
    {
        using (Form form = new Form())
        {
            DragList list = ListInForm(form);
            Bitmap icon = new Bitmap(8, 8);
            // This text is long enough to wrap at 240 pixels, which is why the height check below
            // expects more than one row.
            list.Items.Add(new BillboardListItem(list, 0, 1f, icon, "A billboard with a text that is long enough to wrap over several lines", false));
            GPXFilenameListItem file = new GPXFilenameListItem(list, 1, 1f, icon, 5, "berlin.gpx", new DateTime(2026, 12, 1), -1, true, false);
            list.Items.Add(file);
            list.UpdateDimensions();
            Assert.True(list.Items[0].Height > list.rowHeight + 2);
            // Items are stacked with no gap: each one starts where the previous one ends.
            Assert.Equal(list.Items[0].EndY, file.StartY);

            Click(list, 200, file.StartY + 5);
            Assert.True(file.Checked);
            Assert.True(file.Selected);
            Click(list, 200, file.StartY + 5);
            Assert.False(file.Checked);

            // A drag is no click.
            Mouse(list, "OnMouseDown", 200, file.StartY + 5);
            Mouse(list, "OnMouseMove", 200, file.StartY - 30);
            Mouse(list, "OnMouseUp", 200, file.StartY - 30);
            Assert.False(file.Checked);
        }
    }

    [Fact]
    public void CollapseHidesItsRowsAndMovesTheNextOnes()
    {
        using (Form form = new Form())
        {
            DragList list = ListInForm(form);
            Bitmap icon = new Bitmap(8, 8);
            CollapseListItem header = new CollapseListItem(list, 0, "Found", 1, 2);
            list.Items.Add(header);
            list.Items.Add(new BillboardListItem(list, 1, 1f, icon, "one", true));
            list.Items.Add(new BillboardListItem(list, 2, 1f, icon, "two", true));
            list.Items.Add(new CollapseListItem(list, 3, "Not found", 4, 3));
            list.UpdateDimensions();
            // This records the collapsible rows' total height and the fourth item's start before
            // collapsing, to measure the animation against.
            int rows = list.Items[1].Height + list.Items[2].Height;
            int next = list.Items[3].StartY;

            Click(list, 10, 5);
            // After 300 ms the fourth item must lie strictly between its old start and that start
            // minus the two rows, so the collapse is still animating rather than instant.
            Pump(300);
            Assert.True(list.Items[3].StartY < next && list.Items[3].StartY > next - rows);
            // 300 plus 700 ms lets the animation finish, and the next header then starts right at
            // this header's end.
            Pump(700);
            Assert.True(header.collapsed);
            Assert.Equal(0, list.Items[1].VisibleHeight);
            Assert.Equal(0, list.Items[2].VisibleHeight);
            Assert.Equal(header.EndY, list.Items[3].StartY);

            // A second click on the header expands it again, and after a second the fourth item is
            // back at its recorded start.
            Click(list, 10, 5);
            Pump(1000);
            Assert.Equal(next, list.Items[3].StartY);
            Assert.Equal(list.Items[1].Height, list.Items[1].VisibleHeight);
        }
    }

    /// <summary>
    /// This counts setLanguage calls, so the test can see when the container applies the language
    /// to the view.
    /// </summary>
    class LanguageView : DraggableViewPanel
    {
        public int Applied;
        public LanguageView(TabContainerView parent) : base(parent) { }
        protected override void setLanguage() { Applied++; }
    }

    [Fact]
    public void DragOnAPanelScrollsTheContainer()
    {
        using (TabContainerView container = new TabContainerView())
        {
            container.ClientSize = new Size(200, 200);
            LanguageView view = new LanguageView(container);
            view.Height = 1000;
            container.AddView(view);
            container.Show();
            container.ShowView(view);
            Assert.Equal(1, view.Applied);

            // The press at y 100 and moves to 60 and 50 add up to 50 pixels upward, and Top
            // follows to -50.
            Mouse(view, "OnMouseDown", 50, 100);
            Mouse(view, "OnMouseMove", 50, 60);
            Mouse(view, "OnMouseMove", 50, 50);
            Assert.Equal(-50, view.Top);
            Mouse(view, "OnMouseUp", 50, 50);
            // After the release, moving no longer scrolls.
            Mouse(view, "OnMouseMove", 50, 0);
            Assert.Equal(-50, view.Top);
            Mouse(view, "OnMouseDown", 50, 0);
            // Dragging 500 pixels down would put Top at 450, but it stops at 0.
            Mouse(view, "OnMouseMove", 50, 500);
            Assert.Equal(0, view.Top);

            // Changing the language applies it to the shown view once more, giving 2.
            Global.Translations.Language = "de";
            Assert.Equal(2, view.Applied);
        }
    }

    [Fact]
    public void BrowserScrollsByTheDragOfItsMessages()
    {
        using (Form form = new Form())
        using (WebBrowserEx browser = new WebBrowserEx())
        {
            browser.Size = new Size(240, 300);
            form.Controls.Add(browser);
            form.Show();
            // This reads the private helper to check scroll positions directly.
            ScrollBarHelper helper = (ScrollBarHelper)typeof(WebBrowserEx).GetField("helper", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(browser);
            MethodInfo filter = typeof(Application).GetMethod("FilterMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            // lParam packs y in the high 16 bits and x in the low ones. For example, (100, 200)
            // gives 200 * 65536 + 100 = 13107300.
            Func<int, int, int, bool> send = (msg, x, y) =>
            {
                Message message = Message.Create(browser.Handle, msg, IntPtr.Zero, (IntPtr)((y << 16) | x));
                return (bool)filter.Invoke(null, new object[] { message });
            };

            // Each message returns true, so the browser's filter consumes it. Moving from (100,
            // 200) to (90, 150) gives VPosition 50 and HPosition 10, the distances dragged.
            Assert.True(send(0x0201, 100, 200));
            Assert.True(send(0x0200, 90, 150));
            Assert.True(send(0x0202, 90, 150));
            Assert.Equal(50, helper.VPosition);
            Assert.Equal(10, helper.HPosition);

            // A 10-pixel drag at x 230, near the right edge of the 240-wide browser, lifts
            // VPosition from 50 to 80, so there a drag moves by more than its distance.
            send(0x0201, 230, 200);
            send(0x0200, 230, 190);
            send(0x0202, 230, 190);
            Assert.Equal(80, helper.VPosition);

            // With either static flag set, a press is not consumed. Each flag is reset at once
            // because it is shared by every test.
            Global.MakeSelection = true;
            Assert.False(send(0x0201, 100, 200));
            Global.MakeSelection = false;
            ClickContext.ContextExecuting = true;
            Assert.False(send(0x0201, 100, 200));
            ClickContext.ContextExecuting = false;
        }
    }

    [Fact]
    public void ArrowsPointTheirDirection()
    {
        using (Bitmap bitmap = new Bitmap(100, 100))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.Clear(Color.White);
            // At angle 0 with centre (50, 50) and size 40, the fill reaches (50, 20) above the
            // centre but not (50, 90) below, so the arrow points up.
            Arrow.FillArrow(graphics, Arrow.ClassicalArrow, Pens.Black, Brushes.Red, 50, 50, 40, 0);
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(50, 20).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(50, 90).ToArgb());

            graphics.Clear(Color.White);
            // At angle pi/2 the outline reaches (89, 50), so the heading bug points right. With no
            // brush, the pixel at (70, 50) stays white.
            Arrow.FillArrow(graphics, Arrow.HeadingBug, Pens.Black, null, 50, 50, 40, Math.PI / 2);
            Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(89, 50).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(70, 50).ToArgb());
        }
    }
}
