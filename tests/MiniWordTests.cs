/*
 * Drives the MiniWord program as a user would. Each test writes a fresh words.txt beside the
 * program and builds a Form1, which reads that file and opens its floating MiniForm. Mouse and
 * paint input then goes through the Input helpers, and the tests check positions, painted pixels,
 * raised events and the saved file. Every form a test built, and every MiniForm still open, is
 * disposed after each test. All tests share the one file, so the assembly runs them one at a time.
 * The TextShadow and MiniForm tests use those classes directly, without a Form1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiniWord;
using MiniWord.Properties;
using Xunit;
using static Tests.Input;

namespace Tests
{
    public class MiniWordTests : IDisposable
    {
        /// <summary>
        /// The same path Form1 reads at construction and rewrites in SetWordOkay, so the tests see
        /// every save.
        /// </summary>
        readonly string wordsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "words.txt");
        /// <summary>
        /// Forms a test builds itself. The MiniForms that Form1 opens are not listed here; Dispose
        /// finds them through Application.OpenForms.
        /// </summary>
        readonly List<Form> forms = new List<Form>();

        public MiniWordTests()
        {
            // xUnit makes a new instance for each test, so every test starts from these three
            // words in this order, whatever an earlier test removed or saved.
            File.WriteAllLines(wordsPath, new[] { "alpha", "beta", "gamma" });
        }

        public void Dispose()
        {
            // Concat is lazy, so the MiniForms are listed only after the test's own forms are
            // disposed. ToList copies that list before any MiniForm is disposed, because a
            // disposed form leaves Application.OpenForms while the loop would still be reading it.
            foreach (Form f in forms.Concat(Application.OpenForms.OfType<MiniForm>().ToList()))
                f.Dispose();
        }

        /// <summary>
        /// The main window as the program starts it.
        /// </summary>
        Form1 Start()
        {
            Form1 main = new Form1();
            forms.Add(main);
            // Show raises Load. There Form1_Load puts the first word into the MiniForm, shows it
            // and places it, so a test that uses Start finds the word already on screen.
            main.Show();
            return main;
        }

        static MiniForm Mini(Form1 main)
        {
            // Form1's constructor sets its MiniForm's Tag to itself. Single fails the test if this
            // window has no MiniForm open, or more than one.
            return Application.OpenForms.OfType<MiniForm>().Single(m => m.Tag == main);
        }

        static Point TopCentre(Form f)
        {
            // The inverse of Form1's placement. Left is set to X − Width/2, so Left + Width/2
            // gives back X exactly. For example, X 960 and Width 101 give Left 910, and 910 + 50 =
            // 960.
            return new Point(f.Left + f.Width / 2, f.Top);
        }

        /// <summary>
        /// Presses a toolbar button: 0 ShowNewWord (left); 1 AddWord, 2 Sound, 3 Search (from the right).
        /// </summary>
        static void Toolbar(Form1 main, int button)
        {
            // Buttons 1, 2 and 3 are pressed at x Width − 17, Width − 45 and Width − 73, which are
            // 28 apart and are the same points the paint checks read. Button 0 is pressed at x 17,
            // and every button at y 36.
            Click(main, button == 0 ? 17 : main.Width - 3 - 28 * button + 14, 36);
        }

        [Fact]
        public void StartShowsTheMainWindowAndTheFirstWordAtTheTopCentre()
        {
            Form1 main = Start();
            MiniForm mini = Mini(main);
            Assert.True(main.Visible);
            Assert.True(mini.Visible);
            // The file's first line, read and trimmed by Form1's constructor.
            Assert.Equal("alpha", mini.Text);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Nothing has been dragged yet, so the top centre is still the working area's. For a
            // 1920-wide area at the origin that is (960, 0).
            Assert.Equal(new Point(area.Left + area.Width / 2, area.Top), TopCentre(mini));
        }

        [Fact]
        public void MainWindowIsSkinnedAndMovesResizesAndMaximizes()
        {
            // Built and sized by hand rather than through Start, so the checks below work from a
            // 400x300 window at (200, 150).
            Form1 main = new Form1();
            forms.Add(main);
            main.Location = new Point(200, 150);
            main.Size = new Size(400, 300);
            // Reading Handle creates the native window without Show, so PointToScreen, the mouse
            // input and the painting below act on a real window at those bounds.
            IntPtr handle = main.Handle;
            int begins = 0, ends = 0;
            main.ReSizeBegin += delegate { begins++; };
            main.ReSizeEnd += delegate { ends++; };

            // The pointer rests away from the title and toolbar buttons, so each one is painted in
            // its plain state.
            Mouse(main, "MouseMove", 200, 200, MouseButtons.None);
            Bitmap bmp = Paint(main);
            // Colour reads only each image's top-left pixel, so each check compares that one
            // colour with a pixel inside the piece's painted area.
            Assert.Equal(Colour(main.ImageTopLeft), bmp.GetPixel(1, 1));
            Assert.Equal(Colour(main.ImageSystemClose), bmp.GetPixel(381, 9));
            Assert.Equal(Colour(main.ImageSystemMenu), bmp.GetPixel(297, 9));
            Assert.Equal(Colour(main.ImageCenterLeft), bmp.GetPixel(1, 150));
            Mouse(main, "MouseMove", 381, 9, MouseButtons.None);
            // Hovering the close button swaps in its On image at the same spot.
            Assert.Equal(Colour(main.ImageSystemCloseOn), Paint(main).GetPixel(381, 9));

            Drag(main, 100, 12, 30, 20);
            // A title drag of (30, 20) moves the window from (200, 150) to (230, 170).
            Assert.Equal(new Point(230, 170), main.Location);
            Drag(main, 398, 150, 20, 0);
            Assert.Equal(420, main.Width);
            // The move and the resize each raised one ReSizeBegin and one ReSizeEnd.
            Assert.Equal(2, begins);
            Assert.Equal(2, ends);
            main.AllowChangeSize = false;
            // x 418 is the same spot on the widened 420-pixel right edge that 398 was on the old
            // one. With resizing off, the drag leaves the width alone.
            Drag(main, 418, 150, 20, 0);
            Assert.Equal(420, main.Width);

            Click(main, 373, 9);
            // This point is expected to hit the maximize button. A left double-click on the title
            // then restores the window.
            Assert.Equal(FormWindowState.Maximized, main.WindowState);
            Mouse(main, "MouseDoubleClick", 100, 12);
            Assert.Equal(FormWindowState.Normal, main.WindowState);
            main.MinimumSize = new Size(10, 5);
            // The requested 10x5 is raised to 64x22 for this window, where a plain UIForm gives
            // 64x30.
            Assert.Equal(new Size(64, 22), main.MinimumSize);

            Click(main, 10, 10);
            Assert.True(Field<ContextMenuStrip>(main, "contextMenuLeftTop").Visible);
            // The menu is closed here so it does not stay open into later tests.
            Field<ContextMenuStrip>(main, "contextMenuLeftTop").Close();
        }

        [Fact]
        public void ToolbarButtonsAreDrawnInTheirStatesAndRaiseTheirEvents()
        {
            Form1 main = Start();
            List<string> raised = new List<string>();
            main.AddWord_Click += delegate { raised.Add("AddWord"); };
            main.Sound_Click += delegate { raised.Add("Sound"); };
            main.Search_Click += delegate { raised.Add("Search"); };
            Toolbar(main, 1);
            Toolbar(main, 2);
            Toolbar(main, 3);
            // Each button raised only its own event, in the order the buttons were pressed.
            Assert.Equal(new[] { "AddWord", "Sound", "Search" }, raised);
            Mouse(main, "MouseMove", main.Width - 17, 36, MouseButtons.None);
            Mouse(main, "MouseDown", main.Width - 17, 36);
            // Pressed on AddWord and released on Sound. Neither raises its event, so the count
            // stays at 3.
            Mouse(main, "MouseUp", main.Width - 45, 36);
            Assert.Equal(3, raised.Count);
            Toolbar(main, 0);
            // ShowNewWord moves from index 0 to (0 + 1) % 3 = 1.
            Assert.Equal("beta", Mini(main).Text);

            int w = main.Width;
            Mouse(main, "MouseMove", 200, 150, MouseButtons.None);
            Bitmap bmp = Paint(main);
            Assert.Equal(Colour(Resources.ShowNewWord), bmp.GetPixel(17, 36));
            Assert.Equal(Colour(Resources.AddWord), bmp.GetPixel(w - 17, 36));
            Assert.Equal(Colour(Resources.Sound), bmp.GetPixel(w - 45, 36));
            // Search is expected to show its On image even with the pointer away.
            Assert.Equal(Colour(Resources.SearchOn), bmp.GetPixel(w - 73, 36));
            Mouse(main, "MouseMove", 17, 36, MouseButtons.None);
            Assert.Equal(Colour(Resources.ShowNewWordOn), Paint(main).GetPixel(17, 36));
            // HoldLeft makes Control.MouseButtons report the left button held, and the hovered
            // button is then painted in its Down image. The finally clears it so later tests do
            // not start with a held button.
            HoldLeft(true);
            try { Assert.Equal(Colour(Resources.ShowNewWordDown), Paint(main).GetPixel(17, 36)); }
            finally { HoldLeft(false); }
        }

        [Fact]
        public void TextShadowDrawsTheWordWithASoftShadowOnTransparency()
        {
            using (Bitmap scratch = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(scratch))
            {
                TextShadow ts = new TextShadow();
                ts.Radius = 3;
                // Radius 3 and offset (4, 4) add 2·3 + 4 = 10 pixels to the rounded-up text size
                // on each axis. A measured width of 80.4 gives 81 + 6 + 4 = 91, hence the +10
                // check.
                Bitmap bmp = ts.DrawImage(g, "Word", new Font("Arial", 28), Brushes.Red, new Point(4, 4), StringFormat.GenericDefault);
                Assert.Equal(PixelFormat.Format32bppArgb, bmp.PixelFormat);
                SizeF text = g.MeasureString("Word", new Font("Arial", 28), PointF.Empty, StringFormat.GenericDefault);
                Assert.True(bmp.Width >= text.Width + 10 && bmp.Height >= text.Height + 10);
                Color[] pixels = Pixels(bmp).ToArray();
                // The text is drawn from 3 pixels in and the shadow from 7, and the shadow's blur
                // spreads only 3 pixels, so the top-left corner stays clear.
                Assert.Equal(0, bmp.GetPixel(0, 0).A);
                // The red text is drawn after the blur, with no blurring, so some of its pixels
                // are fully opaque and red.
                Assert.Contains(pixels, c => c.A == 255 && c.R > 200 && c.G < 60);
                // Blur writes only alpha and leaves red, green and blue at zero. The shadow's soft
                // edge is therefore dark and partly transparent.
                Assert.Contains(pixels, c => c.A > 0 && c.A < 200 && c.R < 60);
            }
        }

        [Theory]
        [InlineData(6)]
        [InlineData(-6)]
        public void TheShadowIsMovedByTheOffsetInsideTheBitmap(int offset)
        {
            using (Bitmap scratch = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(scratch))
            {
                TextShadow ts = new TextShadow();
                ts.Radius = 1;
                // With Radius 1 and offset 6, the text is drawn at (1, 1) and the shadow at (7,
                // 7). For −6 they swap: the text goes to (7, 7) and the shadow to (1, 1).
                Bitmap bmp = ts.DrawImage(g, "Wo", new Font("Arial", 28), Brushes.Red, new Point(offset, offset), StringFormat.GenericDefault);
                var points = from x in Enumerable.Range(0, bmp.Width)
                             from y in Enumerable.Range(0, bmp.Height)
                             select new { x, y, c = bmp.GetPixel(x, y) };
                var text = points.Where(p => p.c.A > 128 && p.c.R > 200).ToList();
                var shadow = points.Where(p => p.c.A > 128 && p.c.R < 60).ToList();
                // The text hides the shadow pixels beneath it, so the mean positions differ from
                // the offset only roughly; the check allows ±2.
                Assert.InRange(shadow.Average(p => p.x) - text.Average(p => p.x), offset - 2, offset + 2);
                Assert.InRange(shadow.Average(p => p.y) - text.Average(p => p.y), offset - 2, offset + 2);
                // Some of the margin stays fully transparent.
                Assert.Contains(points, p => p.c.A == 0);
            }
        }

        [Fact]
        public void MiniFormTakesTheSizeOfEachWordsBitmap()
        {
            MiniForm mini = new MiniForm();
            forms.Add(mini);
            mini.Text = "a";
            mini.Show();
            // After the first Show, the form must be exactly the size of the word's drawing.
            Assert.Equal(mini.GetMaskImage("a").Size, mini.Size);
            mini.RePaint("a much longer word");
            // RePaint must resize the form too, since Form1's ShowWord uses it for every word
            // after the first.
            Assert.Equal(mini.GetMaskImage("a much longer word").Size, mini.Size);
        }

        [Fact]
        public void DraggingTheWordReportsItsTopCentreForTheNextWord()
        {
            Form1 main = Start();
            MiniForm mini = Mini(main);
            Point start = mini.Location;
            Mouse(mini, "MouseDown", 10, 10);
            Mouse(mini, "MouseMove", 60, 40);
            // Moving with the left button held drags the word by the pointer's travel, (50, 30)
            // here.
            Assert.Equal(new Point(start.X + 50, start.Y + 30), mini.Location);
            Mouse(mini, "MouseUp", 10, 10);
            Point reported = TopCentre(mini);

            Toolbar(main, 0);
            Assert.Equal("beta", mini.Text);
            // Form1 places each word from centerTopPoint, and only SetCenterTopPoint changes that
            // value after the constructor. "beta" is narrower than "alpha", so it keeping the same
            // top centre shows the drag's point reached Form1.
            Assert.Equal(reported, TopCentre(mini));
        }

        [Fact]
        public void DoubleClickingTheWordRemovesAndSavesItAndShowsTheNext()
        {
            File.WriteAllLines(wordsPath, new[] { "alpha", "beta" });
            Form1 main = Start();
            MiniForm mini = Mini(main);
            // A double-click marks "alpha" as known. SetWordOkay removes index 0, saves "beta" and
            // shows index 0 % 1 = 0.
            Mouse(mini, "MouseDoubleClick", 10, 10);
            Assert.Equal("beta", mini.Text);
            Assert.Equal(new[] { "beta" }, File.ReadAllLines(wordsPath));
            Mouse(mini, "MouseDoubleClick", 10, 10);
            // With the last word gone, the file is written empty and the MiniForm is hidden rather
            // than shown with a word.
            Assert.Empty(File.ReadAllLines(wordsPath));
            Assert.False(mini.Visible);
        }

        [Fact]
        public void TheWordListWrapsAroundAtItsEnd()
        {
            Form1 main = Start();
            MiniForm mini = Mini(main);
            Toolbar(main, 0);
            Toolbar(main, 0);
            // Two presses step the index 0 → 1 → 2.
            Assert.Equal("gamma", mini.Text);
            Toolbar(main, 0);
            // (2 + 1) % 3 = 0 wraps back to the start.
            Assert.Equal("alpha", mini.Text);
            Toolbar(main, 0);
            Toolbar(main, 0);
            // Two more presses bring the index back to 2, so "gamma" is removed. The list is now
            // alpha and beta, and index 2 % 2 = 0 shows "alpha".
            Mouse(mini, "MouseDoubleClick", 10, 10);
            Assert.Equal("alpha", mini.Text);
            Assert.Equal(new[] { "alpha", "beta" }, File.ReadAllLines(wordsPath));
        }

        static IEnumerable<Color> Pixels(Bitmap bmp)
        {
            // The pixels come column by column, and the sequence is lazy, so each enumeration
            // reads the bitmap again.
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    yield return bmp.GetPixel(x, y);
        }
    }
}
