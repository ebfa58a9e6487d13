/*
 * A scrolling list control that draws all its items into one off-screen bitmap and copies that
 * bitmap to the screen on paint. UpdateDimensions stacks the items top to bottom by their heights,
 * and Repaint renders the ones that overlap the scrolled window. The mouse handlers either pass a
 * press to the item under it or, once the pointer has moved past the threshold, scroll the list.
 * One timer drives the per-item animation callbacks, and the list repaints when any callback
 * reports a change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevik.DragList
{
    /// <summary>
    /// Called on every tick of an item's animation with the milliseconds since it started.
    /// </summary>
    public delegate bool ClientAnimationCallback(long elapsed);

    /// <summary>
    /// A list that scrolls when dragged. It lays its items out one below the other, paints them
    /// into its buffer and hands presses and clicks to the item under them.
    /// </summary>
    public class DragList : Control
    {
        /// <summary>A press that moves less than this is a click, not a drag.</summary>
        private const int dragThreshold = 5;

        public List<DragListItem> Items = new List<DragListItem>();
        public int rowHeight = 20;
        public int DefaultHeight = 40;
        public int Indent = 4;

        private Bitmap buffer;
        private Graphics graphics;
        /// <summary>
        /// Pixels of list content above the top edge; ScrollBy keeps it between 0 and the content
        /// height minus the control height.
        /// </summary>
        private int scrollY;

        private bool mouseDown;
        private bool moved;
        /// <summary>
        /// True when the pressed item's OnMouseDown accepted the press; moves then go to that item
        /// and the list does not scroll, and since moved stays false the release counts as a click.
        /// </summary>
        private bool itemTakesPress;
        private int downY;
        private int lastY;
        private DragListItem pressedItem;

        /// <summary>The running animations: each item's callback and the tick count it started at.</summary>
        private class ClientAnimation
        {
            public ClientAnimationCallback Callback;
            public long Start;
        }

        private Dictionary<DragListItem, ClientAnimation> animations = new Dictionary<DragListItem, ClientAnimation>();
        private Timer animationTimer = new Timer();

        public DragList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            animationTimer.Interval = 25;
            animationTimer.Tick += new EventHandler(animationTimer_Tick);
        }

        /// <summary>The buffer that the items render into.</summary>
        public Graphics Graphics
        {
            get
            {
                // The buffer is rebuilt whenever the control size changes. Math.Max(1, ...) keeps
                // the bitmap at least 1x1, because a Bitmap of zero width or height throws, and a
                // control can be that size before layout.
                if (buffer == null || buffer.Width != Math.Max(1, Width) || buffer.Height != Math.Max(1, Height))
                {
                    // The Graphics draws on the old bitmap, so it is disposed before that bitmap.
                    if (graphics != null) graphics.Dispose();
                    if (buffer != null) buffer.Dispose();
                    buffer = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
                    graphics = Graphics.FromImage(buffer);
                }
                return graphics;
            }
        }

        /// <summary>Measures every item and places it below the one before.</summary>
        public void UpdateDimensions()
        {
            int y = 0;
            foreach (DragListItem item in Items)
            {
                item.UpdateDimensions();
                item.StartY = y;
                // Layout resets each row to its full height, so any height an animation set is
                // lost here. For example, heights 40 and 20 give rows 0..40 and 40..60.
                item.VisibleHeight = item.Height;
                y += item.Height;
                item.EndY = y;
            }
            Repaint();
        }

        public void Repaint()
        {
            Graphics g = Graphics;
            g.Clear(BackColor);
            foreach (DragListItem item in Items)
            {
                int y = item.StartY - scrollY;
                // The row is skipped if it is hidden, wholly above the view or starts below it.
                // With scrollY 50, a row spanning 0..40 has EndY - scrollY = -10 and is skipped.
                if (item.VisibleHeight <= 0 || item.EndY - scrollY < 0 || y > Height)
                    continue;
                // The clip stops an item from drawing past its visible height into the next row.
                g.SetClip(new Rectangle(0, y, Width, item.VisibleHeight));
                item.Render(y);
                g.ResetClip();
            }
            // Only the buffer has changed so far; Invalidate makes OnPaint copy it to the screen.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (buffer == null) Repaint();
            e.Graphics.DrawImage(buffer, 0, 0);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateDimensions();
        }

        private DragListItem ItemAt(int y)
        {
            // Turns a control y into a list y; EndY is exclusive, so a point on a boundary belongs
            // to the lower row.
            y += scrollY;
            foreach (DragListItem item in Items)
            {
                if (item.VisibleHeight > 0 && y >= item.StartY && y < item.EndY)
                    return item;
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            mouseDown = true;
            moved = false;
            downY = lastY = e.Y;
            pressedItem = ItemAt(e.Y);
            // Items get coordinates relative to their own top. With scrollY 30 and a press at y 15
            // on an item whose StartY is 40, the item sees y 5.
            itemTakesPress = pressedItem != null && pressedItem.OnMouseDown(e.X, e.Y + scrollY - pressedItem.StartY);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (mouseDown)
            {
                if (itemTakesPress)
                {
                    pressedItem.OnMouseMove(e.X, e.Y + scrollY - pressedItem.StartY);
                }
                else
                {
                    // The test measures from the press point, not the last point, and moved is
                    // only reset on the next press. Once the pointer has gone more than 5 px, the
                    // gesture stays a drag even if it comes back.
                    if (Math.Abs(e.Y - downY) > dragThreshold)
                        moved = true;
                    if (moved)
                        ScrollBy(lastY - e.Y);
                    lastY = e.Y;
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (mouseDown && pressedItem != null)
            {
                int y = e.Y + scrollY - pressedItem.StartY;
                pressedItem.OnMouseUp(e.X, y);
                // The item always gets OnMouseUp, but it gets OnClick (and selection) only when
                // the press did not turn into a drag.
                if (!moved)
                {
                    if (pressedItem.Selectable)
                    {
                        // Only one item is selected at a time: a click on a selectable item clears
                        // all the others.
                        foreach (DragListItem item in Items)
                            item.Selected = false;
                        pressedItem.Selected = true;
                    }
                    pressedItem.OnClick(e.X, y);
                }
                Repaint();
            }
            mouseDown = false;
            pressedItem = null;
            base.OnMouseUp(e);
        }

        /// <summary>Scrolls by delta pixels, within the height of the items.</summary>
        private void ScrollBy(int delta)
        {
            int total = Items.Count == 0 ? 0 : Items[Items.Count - 1].EndY;
            // When the content is shorter than the control, total - Height is negative and Max
            // turns it into 0. For example, with 60 px of items in a 100 px control, Min gives -40
            // and scrollY becomes 0.
            scrollY = Math.Max(0, Math.Min(scrollY + delta, total - Height));
            Repaint();
        }

        public void StartClientAnimation(DragListItem item, ClientAnimationCallback callback)
        {
            // A second start for the same item replaces its callback and restarts its elapsed time
            // from zero.
            animations[item] = new ClientAnimation { Callback = callback, Start = Environment.TickCount };
            animationTimer.Start();
        }

        public void StopClientAnimation(DragListItem item)
        {
            animations.Remove(item);
            // The timer runs only while at least one animation is registered.
            if (animations.Count == 0)
                animationTimer.Stop();
        }

        private void animationTimer_Tick(object sender, EventArgs e)
        {
            bool changed = false;
            // A copy, since a callback may stop its own animation.
            foreach (ClientAnimation animation in new List<ClientAnimation>(animations.Values))
            {
                // |= rather than || makes sure every callback is called on each tick, even after
                // an earlier one has reported a change.
                changed |= animation.Callback(Environment.TickCount - animation.Start);
            }
            if (changed)
                Repaint();
        }
    }
}
