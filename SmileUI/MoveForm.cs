using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmileUI
{
    /// <summary>
    /// The ghost outline that UIForm and SmileForm drag in place of themselves while MoveShow is
    /// false. The caller sizes it one pixel larger than the form, shows it, moves it with the
    /// pointer and hides it on release.
    /// </summary>
    public class MoveForm : Form
    {
        public MoveForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.BackColor = Color.Gray;
        }

        /// <summary>
        /// Keeps only a two-pixel frame of the window, so what lies under the outline shows through.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Region outline = new Region(new Rectangle(Point.Empty, this.Size));
            outline.Exclude(new Rectangle(2, 2, this.Width - 4, this.Height - 4));
            this.Region = outline;
        }
    }
}
