using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MiniWord
{
    /// <summary>
    /// The main window. It reads the word list, shows one word at a time in the floating MiniForm
    /// and takes the MiniForm's reports of where it was dragged and which word is known.
    /// </summary>
    public class Form1 : SmileUI_MiniWord
    {
        /// <summary>
        /// The word list, one word a line, beside the program.
        /// </summary>
        private readonly string wordsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "words.txt");
        private readonly List<string> words;
        private int wordIndex = 0;
        private readonly MiniForm miniForm = new MiniForm();
        /// <summary>
        /// Where the top centre of the floating word goes.
        /// </summary>
        private Point centerTopPoint;

        public Form1()
        {
            this.Text = "MiniWord";
            words = File.ReadAllLines(wordsPath).Select(w => w.Trim()).Where(w => w != "").ToList();
            miniForm.Tag = this;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            centerTopPoint = new Point(area.Left + area.Width / 2, area.Top);
            this.Load += Form1_Load;
            this.ShowNewWordClick += Form1_ShowNewWordClick;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            if (words.Count == 0)
                return;
            // MiniForm.OnLoad draws its Text and takes the drawing's size.
            miniForm.Text = words[wordIndex];
            miniForm.Show();
            PlaceMiniForm();
        }

        private void Form1_ShowNewWordClick(object sender, EventArgs e)
        {
            if (words.Count > 0)
                ShowWord((wordIndex + 1) % words.Count);
        }

        public void SetCenterTopPoint(Point point)
        {
            centerTopPoint = point;
        }

        /// <summary>
        /// The word shown is known: it leaves the list, the list is saved and the next word shown.
        /// </summary>
        public void SetWordOkay()
        {
            if (words.Count == 0)
                return;
            words.RemoveAt(wordIndex);
            File.WriteAllLines(wordsPath, words);
            if (words.Count == 0)
                miniForm.Hide();
            else
                ShowWord(wordIndex % words.Count);
        }

        private void ShowWord(int index)
        {
            wordIndex = index;
            miniForm.Text = words[index];
            miniForm.RePaint(words[index]);
            PlaceMiniForm();
        }

        private void PlaceMiniForm()
        {
            miniForm.Location = new Point(centerTopPoint.X - miniForm.Width / 2, centerTopPoint.Y);
        }
    }
}
