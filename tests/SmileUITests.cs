/*
 * Tests the SmileUI skinned windows and button with simulated input. UIForm and SmileForm open as
 * 300x200 windows at (200, 150). Their painted pixels are compared with the skin images. Clicks,
 * drags and double-clicks on their buttons, title, edges and top-left square are checked against
 * window state, bounds, opacity, raised events and the ghost MoveForm. Limits on MinimumSize and
 * BoardWidth are checked on a window never shown, and SmileButton is checked for the image it
 * shows in each mouse state and for centred text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SmileUI;
using Xunit;
using static Tests.Input;

namespace Tests
{
    public class UIFormTests
    {
        // A 300x200 form at (200, 150): Close, Max, Min and Menu are 30x20 at x 265, 235, 205, 175, y 5.
        static T Open<T>(T f) where T : Form
        {
            f.Location = new Point(200, 150);
            f.Size = new Size(300, 200);
            // Reading Handle creates the native window at these bounds without Show, so
            // PointToScreen and the input helpers act on it.
            IntPtr handle = f.Handle;
            return f;
        }

        [Fact]
        public void PaintsTheSkinAndEachButtonsPlainHoverAndPressedImage()
        {
            using (UIForm f = Open(new UIForm()))
            {
                // The pointer sits in the middle, away from every system button, so each button is
                // painted plain.
                Mouse(f, "MouseMove", 150, 100, MouseButtons.None);
                Bitmap bmp = Paint(f);
                // Colour reads only each image's top-left pixel, so every check takes that colour
                // as the piece's colour at one point inside it.
                Assert.Equal(Colour(f.ImageTopLeft), bmp.GetPixel(1, 1));
                Assert.Equal(Colour(f.ImageTopCenter), bmp.GetPixel(150, 2));
                Assert.Equal(Colour(f.ImageTopRight), bmp.GetPixel(298, 28));
                Assert.Equal(Colour(f.ImageCenterLeft), bmp.GetPixel(1, 100));
                Assert.Equal(Colour(f.ImageCenterRight), bmp.GetPixel(298, 100));
                Assert.Equal(Colour(f.ImageBottomCenter), bmp.GetPixel(150, 198));
                Assert.Equal(Colour(f.ImageLeftBottom), bmp.GetPixel(1, 198));
                // LeftBottom is checked at the very corner, x 1, and BottomLeft at x 10, just
                // right of it along the bottom edge.
                Assert.Equal(Colour(f.ImageBottomLeft), bmp.GetPixel(10, 198));
                Assert.Equal(Colour(f.ImageRightBottom), bmp.GetPixel(298, 198));
                // Each check hits the middle of a 30-wide slot: Close 265 + 15 = 280, Max 250, Min
                // 220 and Menu 190, all at y 15.
                Assert.Equal(Colour(f.ImageSystemClose), bmp.GetPixel(280, 15));
                Assert.Equal(Colour(f.ImageSystemMax), bmp.GetPixel(250, 15));
                Assert.Equal(Colour(f.ImageSystemMin), bmp.GetPixel(220, 15));
                Assert.Equal(Colour(f.ImageSystemMenu), bmp.GetPixel(190, 15));

                Mouse(f, "MouseMove", 280, 15, MouseButtons.None);
                Assert.Equal(Colour(f.ImageSystemCloseOn), Paint(f).GetPixel(280, 15));
                // With the pointer on Close and the left button reported held, Close is painted in
                // its Down image. The finally releases the button even when the check fails.
                HoldLeft(true);
                try { Assert.Equal(Colour(f.ImageSystemCloseDown), Paint(f).GetPixel(280, 15)); }
                finally { HoldLeft(false); }

                Bitmap red = new Bitmap(30, 20);
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                f.ImageSystemMax = red;
                // GetPixel returns an unnamed colour while Color.Red is a named one, and Color
                // equality also compares names, so the ARGB values are compared instead.
                Assert.Equal(Color.Red.ToArgb(), Paint(f).GetPixel(250, 15).ToArgb());
                f.ImageSystemMax = null;
                // Setting null is expected to bring back a default image, which is painted again
                // in the Max slot.
                Assert.Equal(Colour(f.ImageSystemMax), Paint(f).GetPixel(250, 15));
            }
        }

        [Fact]
        public void SystemButtonsCloseMaximizeRestoreMinimizeAndOpenTheMenu()
        {
            using (UIForm f = Open(new UIForm()))
            {
                // Max toggles: the first click maximizes and the second restores.
                Click(f, 250, 15);
                Assert.Equal(FormWindowState.Maximized, f.WindowState);
                Click(f, 250, 15);
                Assert.Equal(FormWindowState.Normal, f.WindowState);
                Click(f, 220, 15);
                Assert.Equal(FormWindowState.Minimized, f.WindowState);
                f.WindowState = FormWindowState.Normal;

                int menuClicks = 0;
                f.SystemButtonMenuClick += delegate { menuClicks++; };
                Click(f, 190, 15);
                // With no menu strip set, the Menu button raises SystemButtonMenuClick.
                Assert.Equal(1, menuClicks);
                f.SystemButtonContextMenuStrip = new ContextMenuStrip();
                f.SystemButtonContextMenuStrip.Items.Add("item");
                Click(f, 190, 15);
                Assert.True(f.SystemButtonContextMenuStrip.Visible);
                // Once a strip is set, the button opens that strip and raises no event, so the
                // count stays at 1.
                Assert.Equal(1, menuClicks);
                // Closed so the strip does not stay open past the test.
                f.SystemButtonContextMenuStrip.Close();

                bool closed = false;
                f.FormClosed += delegate { closed = true; };
                Click(f, 280, 15);
                // Clicking Close closes the form and raises FormClosed; the using then disposes
                // it.
                Assert.True(closed);
            }
        }

        [Fact]
        public void APressReleasedOnAnotherButtonDoesNothing()
        {
            using (UIForm f = Open(new UIForm()))
            {
                Mouse(f, "MouseMove", 250, 15, MouseButtons.None);
                Mouse(f, "MouseDown", 250, 15);
                Mouse(f, "MouseUp", 220, 15);
                // Pressed on Max and released over Min: neither acts, so the window stays Normal
                // and open.
                Assert.Equal(FormWindowState.Normal, f.WindowState);
                Assert.False(f.IsDisposed);
            }
        }

        [Fact]
        public void HiddenButtonsShiftTheOnesToTheirLeft()
        {
            using (UIForm f = Open(new UIForm()))
            {
                // Hiding Max moves each button to its left one slot right: Min goes to 250 and
                // Menu to 220, and 190 now shows the title strip.
                f.MaximizeBox = false;
                Bitmap bmp = Paint(f);
                Assert.Equal(Colour(f.ImageSystemMin), bmp.GetPixel(250, 15));
                Assert.Equal(Colour(f.ImageSystemMenu), bmp.GetPixel(220, 15));
                Assert.Equal(Colour(f.ImageTopCenter), bmp.GetPixel(190, 15));
                Click(f, 250, 15);
                // Clicks follow the new layout, so 250 now minimizes.
                Assert.Equal(FormWindowState.Minimized, f.WindowState);

                f.WindowState = FormWindowState.Normal;
                f.MinimizeBox = false;
                f.MenuBox = false;
                int menuClicks = 0;
                f.SystemButtonMenuClick += delegate { menuClicks++; };
                // With Min and Menu hidden too, only Close is left, at 265..295. The point 250 is
                // bare title, so nothing changes and no menu event is raised.
                Click(f, 250, 15);
                Assert.Equal(FormWindowState.Normal, f.WindowState);
                Assert.Equal(0, menuClicks);
                Assert.Equal(Colour(f.ImageTopCenter), Paint(f).GetPixel(250, 15));
            }
        }

        [Fact]
        public void TopLeftSquareOpensTheWindowMenu()
        {
            using (UIForm f = Open(new UIForm()))
            {
                Point location = f.Location;
                Click(f, 10, 10);
                // The menu opened by the top-left square is kept in the private contextMenuLeftTop
                // field.
                ContextMenuStrip menu = Field<ContextMenuStrip>(f, "contextMenuLeftTop");
                Assert.True(menu.Visible);
                Mouse(f, "MouseMove", 60, 40);
                // Moving with the button held after a press on the square does not move the
                // window.
                Assert.Equal(location, f.Location);

                menu.Items[0].PerformClick();
                Assert.Equal(FormWindowState.Maximized, f.WindowState);
                // The first item toggles maximize and restore and renames itself to match: 还原
                // (restore) while maximized, 最大化 (maximize) while normal.
                Assert.Equal("还原", menu.Items[0].Text);
                menu.Items[0].PerformClick();
                Assert.Equal(FormWindowState.Normal, f.WindowState);
                Assert.Equal("最大化", menu.Items[0].Text);
                menu.Items[1].PerformClick();
                // The second item minimizes. Further on, the fourth closes the form.
                Assert.Equal(FormWindowState.Minimized, f.WindowState);
                menu.Close();
                bool closed = false;
                f.FormClosed += delegate { closed = true; };
                menu.Items[3].PerformClick();
                Assert.True(closed);
            }
        }

        [Fact]
        public void TitleDragMovesThroughTheGhostOrLiveAndDoubleClickToggles()
        {
            using (UIForm f = Open(new UIForm()))
            {
                f.AllowChangeSize = false;
                Point start = f.Location;
                Mouse(f, "MouseMove", 100, 15, MouseButtons.None);
                Mouse(f, "MouseDown", 100, 15);
                // mf holds the ghost. MoveShow starts false, so a title press shows the ghost one
                // pixel larger than the 300x200 form, at 301x201.
                MoveForm ghost = Field<MoveForm>(f, "mf");
                Assert.True(ghost.Visible);
                Assert.Equal(new Size(301, 201), ghost.Size);
                Mouse(f, "MouseMove", 140, 45);
                Assert.Equal(start, f.Location);
                // The ghost follows the pointer's (40, 30) while the form itself stays put.
                Assert.Equal(new Point(start.X + 40, start.Y + 30), ghost.Location);
                Mouse(f, "MouseUp", 140, 45);
                // On release the form jumps to the ghost's place and the ghost hides.
                Assert.Equal(new Point(start.X + 40, start.Y + 30), f.Location);
                Assert.False(ghost.Visible);

                f.MoveShow = true;
                start = f.Location;
                Mouse(f, "MouseMove", 100, 15, MouseButtons.None);
                Mouse(f, "MouseDown", 100, 15);
                Mouse(f, "MouseMove", 80, 5);
                // With MoveShow on, the form follows live. The pointer went from (100, 15) to (80,
                // 5), so the form moves by (−20, −10).
                Assert.Equal(new Point(start.X - 20, start.Y - 10), f.Location);
                Mouse(f, "MouseUp", 100, 15);
                // No ghost is shown during a live move.
                Assert.False(Field<MoveForm>(f, "mf").Visible);

                // A right double-click is ignored; only left double-clicks toggle maximize and
                // restore.
                Mouse(f, "MouseDoubleClick", 100, 15, MouseButtons.Right);
                Assert.Equal(FormWindowState.Normal, f.WindowState);
                Mouse(f, "MouseDoubleClick", 100, 15);
                Assert.Equal(FormWindowState.Maximized, f.WindowState);
                Mouse(f, "MouseDoubleClick", 100, 15);
                Assert.Equal(FormWindowState.Normal, f.WindowState);
            }
        }

        [Theory]
        [InlineData("L")]
        [InlineData("LT")]
        [InlineData("T")]
        [InlineData("RT")]
        [InlineData("R")]
        [InlineData("RB")]
        [InlineData("B")]
        [InlineData("LB")]
        public void EdgeAndCornerDragsResizeUnlessNotAllowed(string edges)
        {
            using (UIForm f = Open(new UIForm()))
            {
                Rectangle b = f.Bounds;
                DragEdges(f, edges);
                // Left and top drags move that edge, so the position grows and the size shrinks by
                // the drag, while right and bottom drags grow the size. For LT, (200, 150, 300,
                // 200) becomes (220, 160, 280, 190).
                if (edges.Contains("L")) { b.X += 20; b.Width -= 20; }
                if (edges.Contains("R")) b.Width += 20;
                if (edges.Contains("T")) { b.Y += 10; b.Height -= 10; }
                if (edges.Contains("B")) b.Height += 10;
                Assert.Equal(b, f.Bounds);

                f.AllowChangeSize = false;
                DragEdges(f, edges);
                // With resizing off, a second drag from the new edges leaves the bounds unchanged.
                Assert.Equal(b, f.Bounds);
            }
        }

        /// <summary>
        /// Drags the named edges (L, T, R, B) by (20, 10), from one pixel inside them.
        /// </summary>
        static void DragEdges(Form f, string edges)
        {
            // Each press is one pixel inside the edge: x 1 for left, Width − 2 (298 for 300) for
            // right. An axis with no edge named is pressed at its middle, so only the named edges
            // are dragged.
            int x = edges.Contains("L") ? 1 : edges.Contains("R") ? f.Width - 2 : f.Width / 2;
            int y = edges.Contains("T") ? 1 : edges.Contains("B") ? f.Height - 2 : f.Height / 2;
            Drag(f, x, y, 20, 10);
        }

        [Fact]
        public void ResizeRaisesBeginOnceAndEndOnReleaseAtMoveOpacity()
        {
            using (UIForm f = Open(new UIForm()))
            {
                int begins = 0, ends = 0;
                f.ReSizeBegin += delegate { begins++; };
                f.ReSizeEnd += delegate { ends++; };
                // MoveOpacity is the opacity expected during a live resize.
                f.MoveOpacity = 0.5;
                f.Controls.Add(new DataGridView());
                Mouse(f, "MouseMove", 298, 100, MouseButtons.None);
                Mouse(f, "MouseDown", 298, 100);
                // ShowsMessageBox closes any box that opens during the move and reports it, so a
                // box fails the check instead of blocking the run. The DataGridView is among the
                // controls during this move.
                Assert.False(ShowsMessageBox(() => Mouse(f, "MouseMove", 310, 100)));
                Assert.Equal(0.5, f.Opacity, 2);
                Mouse(f, "MouseMove", 320, 100);
                Assert.Equal(1, begins);
                // Two moves within one press raise a single ReSizeBegin, and no ReSizeEnd until
                // release.
                Assert.Equal(0, ends);
                Mouse(f, "MouseUp", 320, 100);
                Assert.Equal(1, ends);
                // Release restores full opacity.
                Assert.Equal(1, f.Opacity, 2);

                Drag(f, 100, 15, 20, 0);
                Assert.Equal(2, begins);
                // A title drag counts as another begin and end pair.
                Assert.Equal(2, ends);
                Mouse(f, "MouseMove", 100, 15, MouseButtons.None);
                Mouse(f, "MouseDown", 100, 15);
                Mouse(f, "MouseMove", 120, 15);
                // MoveShow is still off, so this title move goes through the ghost and the form
                // keeps full opacity.
                Assert.Equal(1, f.Opacity, 2);
                Mouse(f, "MouseUp", 120, 15);
            }
        }

        [Fact]
        public void MinimumSizeAndBoardWidthAreKeptInRange()
        {
            using (UIForm f = new UIForm())
            {
                f.MinimumSize = new Size(10, 5);
                // A request below 64x30 is raised to 64x30; a request of 100x50 is kept as given.
                Assert.Equal(new Size(64, 30), f.MinimumSize);
                f.MinimumSize = new Size(100, 50);
                Assert.Equal(new Size(100, 50), f.MinimumSize);
                f.BoardWidth = 0;
                Assert.Equal(1, f.BoardWidth);
                f.BoardWidth = 50;
                // BoardWidth 0 comes back as 1, and 50 comes back as 32.
                Assert.Equal(32, f.BoardWidth);
            }
        }

        [Fact]
        public void SmileFormIsTheSameSkinnedWindowButIgnoresItsTopLeftSquare()
        {
            // Its buttons start at y 0: Close is at x 265..295, y 0..20.
            using (SmileForm f = Open(new SmileForm()))
            {
                Mouse(f, "MouseMove", 150, 100, MouseButtons.None);
                Bitmap bmp = Paint(f);
                Assert.Equal(Colour(f.ImageTopLeft), bmp.GetPixel(1, 1));
                Assert.Equal(Colour(f.ImageTopRight), bmp.GetPixel(298, 25));
                Assert.Equal(Colour(f.ImageSystemClose), bmp.GetPixel(280, 10));
                Assert.Equal(Colour(f.ImageBottomCenter), bmp.GetPixel(150, 198));
                Assert.Equal(Colour(f.ImageBottomLeft), bmp.GetPixel(10, 198));
                // Inside the frame the form is painted white, down to y 194 just above the bottom
                // strip.
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(150, 100).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(150, 194).ToArgb());
                // The title strip stops at the right-hand pieces: a clear corner image shows nothing behind it.
                f.ImageTopRight = new Bitmap(8, 30);
                Assert.Equal(0, Paint(f).GetPixel(298, 25).A);
                // Setting null brings back the default corner image.
                f.ImageTopRight = null;
                f.MinimumSize = new Size(10, 5);
                // The same 64x30 floor as UIForm.
                Assert.Equal(new Size(64, 30), f.MinimumSize);

                Point start = f.Location;
                Mouse(f, "MouseMove", 10, 10, MouseButtons.None);
                Mouse(f, "MouseDown", 10, 10);
                Mouse(f, "MouseMove", 40, 40);
                Mouse(f, "MouseUp", 40, 40);
                // A held drag from the top-left square leaves the window where it was.
                Assert.Equal(start, f.Location);

                Drag(f, 100, 15, 40, 30);
                // The same drag from the title moves the window by (40, 30) through the ghost.
                Assert.Equal(new Point(start.X + 40, start.Y + 30), f.Location);
                Mouse(f, "MouseDoubleClick", 100, 12);
                Assert.Equal(FormWindowState.Maximized, f.WindowState);
                Mouse(f, "MouseDoubleClick", 100, 12);
                Assert.Equal(FormWindowState.Normal, f.WindowState);

                int begins = 0, ends = 0;
                f.ReSizeBegin += delegate { begins++; };
                f.ReSizeEnd += delegate { ends++; };
                f.MoveShow = true;
                f.MoveOpacity = 0.5;
                f.Controls.Add(new DataGridView());
                start = f.Location;
                Mouse(f, "MouseMove", 100, 15, MouseButtons.None);
                Mouse(f, "MouseDown", 100, 15);
                Assert.False(ShowsMessageBox(() => Mouse(f, "MouseMove", 110, 25)));
                // A live move: the pointer went from (100, 15) to (110, 25), so the form moves by
                // (10, 10) at once, shown at MoveOpacity.
                Assert.Equal(new Point(start.X + 10, start.Y + 10), f.Location);
                Assert.Equal(0.5, f.Opacity, 2);
                Mouse(f, "MouseUp", 100, 15);
                // Opacity returns to 1 after release.
                Assert.Equal(1, f.Opacity, 2);

                Drag(f, 298, 100, 20, 0);
                // A drag on the right edge from x 298 widens the window from 300 to 320.
                Assert.Equal(320, f.Width);
                f.AllowChangeSize = false;
                // x 318 is the same spot on the 320-wide edge. With resizing off, the width stays.
                Drag(f, 318, 100, 20, 0);
                Assert.Equal(320, f.Width);
                Assert.Equal(2, begins);
                // Across the live move, the resize and the blocked drag, two ReSizeBegin are
                // counted against three ReSizeEnd.
                Assert.Equal(3, ends);

                bool closed = false;
                f.FormClosed += delegate { closed = true; };
                // The resize moved Close right by 20, to 285..315, so x 300 at y 10 hits it.
                Click(f, 300, 10);
                Assert.True(closed);
            }
        }
    }

    public class SmileButtonTests
    {
        [Fact]
        public void ImageFollowsTheMouseAndTextIsDrawnCentred()
        {
            using (SmileButton b = new SmileButton())
            {
                // With no mouse input, the button shows ImageMouseNormal.
                Assert.Same(b.ImageMouseNormal, b.Image);
                Bitmap normal = new Bitmap(80, 30);
                b.ImageMouseNormal = normal;
                // Replacing ImageMouseNormal while the mouse is away shows the new image at once.
                Assert.Same(normal, b.Image);
                Call(b, "OnMouseEnter", EventArgs.Empty);
                Assert.Same(b.ImageMouseOn, b.Image);
                Mouse(b, "MouseDown", 10, 10);
                Assert.Same(b.ImageMouseDown, b.Image);
                Mouse(b, "MouseUp", 10, 10);
                // Enter shows the On image and a press shows Down; a release still inside goes
                // back to On, and leaving goes back to Normal.
                Assert.Same(b.ImageMouseOn, b.Image);
                Call(b, "OnMouseLeave", EventArgs.Empty);
                Assert.Same(b.ImageMouseNormal, b.Image);

                b.Text = "OK";
                b.TextColor = Color.Red;
                b.TextFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);
                // The paint draws Text in TextColor and TextFont over the image.
                Bitmap bmp = Paint(b);
                // Red is taken strictly, R over 200 with G and B under 60, so blended edge pixels
                // of other shades are left out.
                var red = from x in Enumerable.Range(0, bmp.Width)
                          from y in Enumerable.Range(0, bmp.Height)
                          let c = bmp.GetPixel(x, y)
                          where c.R > 200 && c.G < 60 && c.B < 60
                          select x;
                Assert.NotEmpty(red);
                // The middle of the red text's leftmost and rightmost columns must lie in 37..43,
                // within 3 of x 40.
                Assert.InRange((red.Min() + red.Max()) / 2, 37, 43);
            }
        }
    }
}
