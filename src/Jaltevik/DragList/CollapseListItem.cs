/*
 * Draws a category header row in a DragList and animates the rows with indices startIndex through
 * endIndex open or shut when it is clicked. OnClick flips collapsed, sums the children's full
 * heights and registers animationCallback with the parent, which calls it with the elapsed
 * milliseconds. Each call shares a part of that summed height out to the children in order and
 * restacks StartY/EndY of every later row. The callback stops the animation itself once
 * transitionTime has passed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevik.DragList
{
    /// <summary>
    /// A collapsable list item that is used for separating categories.
    /// </summary>
    public class CollapseListItem : DragListItem
    {
        private const int transitionTime = 750;
        private static Brush background = new SolidBrush(Color.FromArgb(122, 122, 122));
        private static Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular);

        /// <summary>
        /// Inclusive range of Parent.Items indices that this header hides and shows. When endIndex
        /// is below startIndex the range is empty and animationCallback returns false at once.
        /// </summary>
        public int startIndex;
        public int endIndex;

        private SizeF size;
        public string title = string.Empty;

        public bool collapsed = false;
        private int childrenHeight = 0;

        public CollapseListItem(DragList parent, int index, string title, int startIndex, int endIndex) : base(parent, index)
        {
            this.title = title;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
        }

        public override void UpdateDimensions()
        {
            Graphics graphics = this.Parent.CreateGraphics();
            size = graphics.MeasureString(title, font);
            graphics.Dispose();

            this.Width = this.Parent.Width;
            // The header is one and a half text lines tall. The title is centered vertically in
            // Render, which leaves about a quarter line of padding above and below it.
            this.Height = (int) (size.Height * 1.5f);
        }

        public override void Render(int y)
        {
            Parent.Graphics.FillRectangle(background, 0, y, Width, Height);
            Parent.Graphics.DrawString(title, font, whiteBrush, Parent.Indent, y + (int)((Height - size.Height) / 2));

            Image img = collapsed ? Global.Icons[12] : Global.Icons[11];
            // The icon is drawn at half the header height, a quarter down, starting Height pixels
            // from the right edge. OnMouseDown accepts presses in that same right-hand square.
            Global.PutImageTargetHeight(Parent.Graphics, img, Width - Height, y + Height / 4, Height / 2 + 1);
            
            Parent.Graphics.DrawLine(blackPen, 0, y + Height - 1, Width, y + Height - 1);
        }

        public override void OnClick(int x, int y)
        {
            collapsed = !collapsed;
            // The sum uses each child's full Height, not its VisibleHeight, so the animation spans
            // the whole expanded size even when it starts from a partly open state.
            childrenHeight = 0;
            for (int i = startIndex; i <= endIndex; i++)
                childrenHeight += Parent.Items[i].Height;

            Parent.StartClientAnimation(this, animationCallback);
        }

        bool animationCallback(long elapsed)
        {
            if (endIndex < startIndex) return false;

            float f = (float)elapsed / transitionTime;
            // frac is the share of the children's height shown at this moment, clamped to the
            // range 0..1. It grows from 0 while expanding and shrinks from 1 while collapsing. For
            // example, 300 ms into a collapse gives f = 0.4 and frac = 0.6.
            float frac = Math.Min(1, Math.Max(0, collapsed ? 1 - f : f));

            int onPixels = (int) (childrenHeight * frac);
            int currentY = Parent.Items[startIndex].StartY;

            for (int i = startIndex; i <= endIndex; i++)
            {
                Parent.Items[i].StartY = currentY;

                // The visible pixels are handed out greedily in order. For example, 50 pixels over
                // child heights 30, 30, 30 give 30, then 20, then 0, so the top children reopen
                // first.
                int pixels = onPixels > Parent.Items[i].Height ? Parent.Items[i].Height : onPixels;
                onPixels -= pixels;

                currentY += pixels;
                Parent.Items[i].VisibleHeight = pixels;
                Parent.Items[i].EndY = currentY;
            }

            // Rows after the range move to follow the new bottom of the range and keep their own
            // VisibleHeight. Without this loop they would overlap the children or leave a gap.
            for (int i = endIndex + 1; i < Parent.Items.Count; i++)
            {
                Parent.Items[i].StartY = currentY;
                currentY += Parent.Items[i].VisibleHeight;
                Parent.Items[i].EndY = currentY;
            }

            if (f >= 1)
                Parent.StopClientAnimation(this);

            return true;
        }

        public override bool OnMouseDown(int x, int y)
        {
            return x > Width - Height;
        }

        public override void RenderPeriodicUpdate(int y)
        {
            
        }

        public override void OnMouseUp(int x, int y)
        {
            
        }

        public override void OnMouseMove(int x, int y)
        {
            
        }
    }
}
