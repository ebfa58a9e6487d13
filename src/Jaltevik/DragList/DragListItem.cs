using System.Drawing;

namespace Jaltevik.DragList
{
    /// <summary>
    /// A row of a DragList. StartY and EndY are its place in the list; VisibleHeight is how much
    /// of it shows, which an animation may make smaller than Height.
    /// </summary>
    public abstract class DragListItem
    {
        protected static Pen blackPen = new Pen(Color.Black);
        protected static Brush blackBrush = new SolidBrush(Color.Black);
        protected static Brush whiteBrush = new SolidBrush(Color.White);
        protected static Brush backBrush = new SolidBrush(Color.White);
        protected static Brush backBrushSelected = new SolidBrush(Color.LightSteelBlue);

        public DragList Parent;
        public int Index;
        public int Width;
        public int Height;
        public int StartY;
        public int EndY;
        public int VisibleHeight;
        public bool Selected;
        public bool Selectable;

        public DragListItem()
        {
        }

        public DragListItem(DragList parent, int index)
        {
            this.Parent = parent;
            this.Index = index;
        }

        public abstract void UpdateDimensions();
        public abstract void Render(int y);
        public abstract void RenderPeriodicUpdate(int y);
        public abstract void OnClick(int x, int y);
        public abstract bool OnMouseDown(int x, int y);
        public abstract void OnMouseUp(int x, int y);
        public abstract void OnMouseMove(int x, int y);
    }
}
