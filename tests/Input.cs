using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Mouse and paint input through a control's own On... methods, as Windows Forms delivers them.
    /// </summary>
    static class Input
    {
        /// <summary>
        /// Raises MouseMove, MouseDown, MouseUp or MouseDoubleClick at a client point, with the
        /// pointer put there first, since the forms also read Control.MousePosition.
        /// </summary>
        public static void Mouse(Control c, string what, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Cursor.Position = c.PointToScreen(new Point(x, y));
            Call(c, "On" + what, new MouseEventArgs(button, what == "MouseDoubleClick" ? 2 : 1, x, y, 0));
        }

        /// <summary>
        /// Hovers, presses, moves by (dx, dy) and releases.
        /// </summary>
        public static void Drag(Control c, int x, int y, int dx, int dy)
        {
            Mouse(c, "MouseMove", x, y, MouseButtons.None);
            Mouse(c, "MouseDown", x, y);
            Mouse(c, "MouseMove", x + dx, y + dy);
            Mouse(c, "MouseUp", x + dx, y + dy);
        }

        /// <summary>
        /// Presses and releases at one point, after hovering there.
        /// </summary>
        public static void Click(Control c, int x, int y)
        {
            Drag(c, x, y, 0, 0);
        }

        public static Bitmap Paint(Control c)
        {
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            using (Graphics g = Graphics.FromImage(bmp))
                Call(c, "OnPaint", new PaintEventArgs(g, new Rectangle(Point.Empty, c.Size)));
            return bmp;
        }

        /// <summary>
        /// The left button as Control.MouseButtons reports it, held or not (Mono keeps it in XplatUIX11).
        /// </summary>
        public static void HoldLeft(bool held)
        {
            typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11")
                .GetField("MouseState", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, held ? MouseButtons.Left : MouseButtons.None);
        }

        /// <summary>
        /// Runs an action and tells whether a message box opened during it; one that opens is closed.
        /// </summary>
        public static bool ShowsMessageBox(Action action)
        {
            bool shown = false;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown = true;
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        public static Color Colour(Image image)
        {
            return ((Bitmap)image).GetPixel(0, 0);
        }

        public static void Call(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(c, new object[] { e });
        }
    }
}
