/*
 * Base user control for panels that drag their parent tab container vertically with the mouse and
 * refresh their language text when translations change. Mouse down records the pointer's Y, each
 * move while dragging passes the negated Y change to the container, and mouse up ends the drag.
 */
using Jaltevik.Locator;
using Jaltevik.Components;
using System.Windows.Forms;

namespace Jaltevik.Views
{
    public class DraggableViewPanel : UserControl, ViewPanel
    {
        private TabContainerView parentContainer;
        public bool IsVisible;
        private bool dragging;
        private int dragStartY;

        internal bool langSeted;

        public DraggableViewPanel()
            : this(null)
        {
        }

        public DraggableViewPanel(TabContainerView parent)
        {
            this.parentContainer = parent;
            // Dispose removes this same handler, so the global event stops holding this panel.
            Global.Translations.LangChanged += new languageChangedEventHandler(this.Translations_LangChanged);
        }

        public virtual void OnLocationDataReceived(Locator.Locator sender)
        {
        }

        public virtual void OnPositionChanged(Locator.Locator sender)
        {
        }

        public virtual void OnShow()
        {
            this.IsVisible = true;
            this.setLanguage();
        }

        public virtual void OnHide()
        {
            this.IsVisible = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            dragging = true;
            dragStartY = e.Y;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                // Example: start Y 40, pointer at Y 55 gives delta 15, so the container moves by
                // -15.
                var delta = e.Y - dragStartY;

                parentContainer.MoveClientRelative(-delta);
                // Resetting the start makes each move report only the change since the previous
                // event.
                dragStartY = e.Y;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragging = false;
            base.OnMouseUp(e);
        }

        protected override void Dispose(bool disposing)
        {
            Global.Translations.LangChanged -= new languageChangedEventHandler(this.Translations_LangChanged);
            base.Dispose(disposing);
        }


        internal void Translations_LangChanged()
        {
            // langSeted is reset before setLanguage runs for the new language.
            this.langSeted = false;
            this.setLanguage();
        }

        protected virtual void setLanguage()
        {
        }
    }
}
