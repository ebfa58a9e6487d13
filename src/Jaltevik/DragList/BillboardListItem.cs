/*
 * Draws one DragList row with an image on the left and word-wrapped text to its right. The
 * constructor turns the image size into pixels from the parent's row height. UpdateDimensions must
 * run before Render, because Render lays the row out from the Width and Height it sets.
 * OnMouseDown returns false, and the click and other mouse handlers do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Jaltevik.DragList
{
    public class BillboardListItem : DragListItem
    {
        private Image image;

        private Font font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Regular);
        public string text;
        private int imgSize;

        public BillboardListItem()
        {

        }

        public BillboardListItem(DragList parent, int index, float imageSize, Image img, string text, bool selectable)
            : base(parent, index)
        {
            this.Selectable = selectable;

            this.image = img;
            this.text = text;
            // imageSize is a fraction of the parent's row height. For example, rowHeight 40 and
            // imageSize 0.5f give imgSize 20. That value is the drawn image height and also the
            // width of the image column in Render.
            this.imgSize = (int) Math.Round(Parent.rowHeight * imageSize);
        }

        public override void UpdateDimensions()
        {
            this.Width = Parent.Width;
            
            // Measured in the font and width that Render draws the text with, right of the image.
            Size size = CFMeasureString.MeasureString(Parent, text, new Rectangle(0, 0, Width - imgSize - 4, Parent.rowHeight), font);
            // The row is as tall as the taller of text and image, plus two pixels; Render draws
            // the separator on the last pixel row. For example, text 30 pixels high beside a
            // 20-pixel image gives Height 32.
            this.Height = Math.Max(size.Height, imgSize) + 2;
        }

        public override void Render(int y)
        {
            Parent.Graphics.DrawLine(blackPen, 0, y + Height - 1, Width, y + Height - 1);
            Global.PutImageTargetHeight(Parent.Graphics, image, 0, y, imgSize);

            Brush usedBrush = Selected ? backBrushSelected : backBrush;

            // Fills only the strip below the image in the image column, down to the separator, so
            // the image drawn above is not painted over.
            Parent.Graphics.FillRectangle(usedBrush,
                0, y + imgSize, imgSize, Height - imgSize - 1);

            // Background of the text column, which covers the full row height except the separator
            // line.
            Parent.Graphics.FillRectangle(usedBrush,
                imgSize, y, Width - imgSize, Height - 1);

            Parent.Graphics.DrawString(text, font, blackBrush,
                new Rectangle(imgSize + 4, y, Width - imgSize - 4, Height - 1));
        }

        public override void RenderPeriodicUpdate(int y)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void OnClick(int x, int y)
        {
            
        }

        public override void OnMouseUp(int x, int y)
        {
            
        }

        public override bool OnMouseDown(int x, int y)
        {
            return false;
        }

        public override void OnMouseMove(int x, int y)
        {
            
        }
    }
}
