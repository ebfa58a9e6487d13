using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jaltevik.Views
{
    /// <summary>
    /// The main window: holds the views, shows one at a time and scrolls it as its client.
    /// </summary>
    public class TabContainerView : Form
    {
        private List<ViewPanel> views = new List<ViewPanel>();
        private ViewPanel current;

        public TabContainerView()
        {
            Text = "Geocaching";
        }

        public void AddView(ViewPanel view)
        {
            views.Add(view);
            Control control = (Control)view;
            control.Visible = false;
            Controls.Add(control);
        }

        public void ShowView(ViewPanel view)
        {
            if (current != null)
            {
                current.OnHide();
                ((Control)current).Visible = false;
            }
            current = view;
            Control control = (Control)view;
            control.Location = new System.Drawing.Point(0, 0);
            control.Width = ClientSize.Width;
            control.Visible = true;
            view.OnShow();
        }

        /// <summary>
        /// Scrolls the shown view by delta pixels, within its height.
        /// </summary>
        public void MoveClientRelative(int delta)
        {
            Control client = (Control)current;
            int position = Math.Max(0, Math.Min(-client.Top + delta, client.Height - ClientSize.Height));
            client.Top = -position;
        }

        /// <summary>
        /// Hands a locator's new data to every view, on the window's thread.
        /// </summary>
        public void OnLocationDataReceived(Locator.Locator sender)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Locator.LocationDataReceivedEventHandler(OnLocationDataReceived), sender);
                return;
            }
            foreach (ViewPanel view in views)
                view.OnLocationDataReceived(sender);
        }
    }
}
