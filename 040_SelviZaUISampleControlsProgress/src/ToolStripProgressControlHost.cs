/*
 * Hosts a new CancelableProgressControl as a ToolStrip item, created with the host, and exposes it
 * through a typed property.
 */
using System;
using System.Windows.Forms;

namespace SelviZa.UISample.Controls.Progress
{
    public class ToolStripProgressControlHost : ToolStripControlHost
    {
        public ToolStripProgressControlHost()
            : base(new CancelableProgressControl())
        {
        }

        public CancelableProgressControl ProgressControl
        {
            // The as cast returns null if Control is not a CancelableProgressControl.
            get { return Control as CancelableProgressControl; }
        }
    }
}
