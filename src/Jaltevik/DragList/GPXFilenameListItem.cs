/*
 * Draws one list row for a file entry: an image on the left, the filename in bold, the import time
 * and a cache count in a smaller font, and a checkbox at the right edge. UpdateDimensions must run
 * before Render, because Render uses the Height and the text widths that UpdateDimensions
 * measures. A click anywhere on the row toggles Checked and repaints the parent list; the other
 * mouse events do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevik.DragList
{
    public class GPXFilenameListItem : DragListItem
    {
        #region Members
        /// <summary>
        /// The checkbox images are static, so they are loaded once and shared by every row.
        /// </summary>
        protected static Image imageChecked = Global.LoadRessourceBitmap("checkbox-checked.png");
        protected static Image imageUnchecked = Global.LoadRessourceBitmap("checkbox-unchecked.png");
        protected Image image;
        public bool Checked;
        public String Filename;
        public long Id;
        public DateTime Imported;
        public String text;
        public int CacheCount;
        /// <summary>
        /// Side length in pixels of the left image. The constructor sets it from the parent's row
        /// height.
        /// </summary>
        int imgSize;
        /// <summary>
        /// Measured in UpdateDimensions and used by Render to right-align the count text against
        /// the checkbox column.
        /// </summary>
        Size sizeCacheCount;
        Size sizeFilename;
        Size sizeAllCaches;
        Font font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Regular);
        Font fontSmall = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
        Font fontBold = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
        #endregion

        public GPXFilenameListItem() {}
        public GPXFilenameListItem(DragList parent, int index, float imageSize, Image img, long Id, string Filename,DateTime Imported, int CacheCount, bool selectable, bool Checked) : base(parent, index)
        {
            this.Checked = Checked;
            this.Selectable = selectable;
            this.image = img;
            this.Id = Id;
            this.Filename = Filename;
            this.Imported = Imported;
            this.CacheCount = CacheCount;
            // Example: Filename "a.gpx" with Id 7 gives "a.gpx (<import time>) - 7".
            this.text = Filename + " (" + Imported.ToString() + ") - " + Id.ToString();
            // imageSize is a fraction of the row height; for example, rowHeight 20 with imageSize
            // 1.5 gives imgSize 30.
            this.imgSize = (int)Math.Round(this.Parent.rowHeight * imageSize);
        }

        public override void UpdateDimensions()
        {
            Width = Parent.Width;

            // Switches the parent to the bold font before measuring, so the filename is measured
            // in the same weight Render draws it in. The parent keeps this font afterwards.
            Parent.Font = fontBold;
            // The width left for the filename excludes the checkbox column (DefaultHeight), twice
            // the image size and 8 pixels of padding. Long names therefore wrap, which raises the
            // measured height.
            this.sizeFilename = CFMeasureString.MeasureString(this.Parent, Filename, new Rectangle(0, 0, Width - this.Parent.DefaultHeight - 2*this.imgSize - 2*4, Parent.rowHeight));

            // Reserves one extra row under the filename for the date and count line, and is never
            // smaller than the image. Example: filename height 15, rowHeight 16 and imgSize 24
            // give 31; with DefaultHeight 30 the result is max(31,30)+2 = 33.
            Height = Math.Max(this.sizeFilename.Height + Parent.rowHeight, this.imgSize);
            Height = Math.Max(Height, Parent.DefaultHeight) + 2;       // + padding, min. Höhe = ListItemHeight

            this.sizeCacheCount = CFMeasureString.MeasureString(this.Parent, this.CacheCount.ToString() + " Caches", new Rectangle(0, 0, Width, Parent.rowHeight), this.fontSmall);
            this.sizeAllCaches = CFMeasureString.MeasureString(this.Parent, "All Caches", new Rectangle(0, 0, Width, Parent.rowHeight), this.fontSmall);
        }

        public override void Render(int y)
        {
            this.Parent.Graphics.DrawLine(blackPen, 0, y + Height - 1, Width, y + Height - 1);

            Global.PutImageTargetHeight(Parent.Graphics, image, 0, y, this.imgSize);

            Brush backBrushUsed = (Selected) ? DragListItem.backBrushSelected : DragListItem.backBrush;
            // Fills the background in two rectangles, one below the image and one to its right, so
            // the image is not painted over. The bottom pixel row is left for the separator line.
            Parent.Graphics.FillRectangle(backBrushUsed, 0, y + this.imgSize, this.imgSize, Height - this.imgSize - 1);
            Parent.Graphics.FillRectangle(backBrushUsed, this.imgSize, y, Width - this.imgSize, Height - 1);


            // draw check Symbol
            Global.PutImageTargetHeight(Parent.Graphics, this.Checked ? GPXFilenameListItem.imageChecked : GPXFilenameListItem.imageUnchecked, Width - this.Parent.DefaultHeight -1, y, this.Parent.DefaultHeight);
            
            // The text box stops rowHeight above the bottom, which keeps the small line clear, as
            // reserved in UpdateDimensions.
            Parent.Graphics.DrawString(Filename, this.fontBold, blackBrush,
                new Rectangle(imgSize + 4, y, Width - this.Parent.DefaultHeight - this.imgSize-4, Height - this.Parent.rowHeight - 1));

            // DateTime.MinValue stands for no import time, so no date is drawn.
            if (Imported != DateTime.MinValue)
                Parent.Graphics.DrawString(Imported.ToString(), fontSmall, blackBrush, imgSize + 4, y + Height - Parent.rowHeight);

            // A negative count shows "All Caches" instead. Both texts end 2 pixels left of the
            // checkbox column, using the widths measured in UpdateDimensions.
            if (CacheCount >= 0)
                Parent.Graphics.DrawString(CacheCount.ToString() + " Caches", fontSmall, blackBrush, Width - 2 - this.sizeCacheCount.Width - this.Parent.DefaultHeight, y + Height - Parent.rowHeight);
            else
                Parent.Graphics.DrawString("All Caches", fontSmall, blackBrush, Width - 2 - this.sizeAllCaches.Width - this.Parent.DefaultHeight, y + Height - Parent.rowHeight);
        }

        public override void RenderPeriodicUpdate(int y)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void OnClick(int x, int y)
        {
            this.Checked = !this.Checked;
            this.Parent.Repaint();
        }

        public override bool OnMouseDown(int x, int y)
        {
            return false;
        }
        public override void OnMouseUp(int x, int y) { }

        public override void OnMouseMove(int x, int y)
        {
        }
    }
}
