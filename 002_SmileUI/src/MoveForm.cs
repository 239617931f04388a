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
            // Only the outline is drawn; the key colour lets the inside show through.
            this.BackColor = Color.Magenta;
            this.TransparencyKey = Color.Magenta;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, this.Width - 1, this.Height - 1);
        }
    }
}
