/*
 * Shows a status line above a progress bar; ProgressChanged updates both and then pumps pending
 * messages so the form can redraw while the caller keeps working on the same thread.
 */
using System;
using System.Windows.Forms;

namespace Jaltevik
{
    /// <summary>
    /// Shows the progress of a pocket query download.
    /// </summary>
    public class FormImportPocketQuery : Form
    {
        private Label labelStatus = new Label();
        private ProgressBar progressBar = new ProgressBar();

        public FormImportPocketQuery()
        {
            Text = "Pocket Query";
            labelStatus.Dock = DockStyle.Top;
            progressBar.Dock = DockStyle.Top;
            Controls.Add(progressBar);
            Controls.Add(labelStatus);
        }

        public void ProgressChanged(string text, int value, int maximum)
        {
            labelStatus.Text = text;
            // Raising the maximum to the value keeps the value in range, since ProgressBar throws
            // when Value exceeds Maximum.
            progressBar.Maximum = Math.Max(maximum, value);
            progressBar.Value = value;
            Application.DoEvents();
        }
    }
}
