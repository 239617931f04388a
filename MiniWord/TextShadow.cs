using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace MiniWord
{
    /// <summary>
    /// Draws a text with a soft shadow into a bitmap with a transparent background.
    /// </summary>
    public class TextShadow
    {
        /// <summary>
        /// How many pixels the shadow is blurred over.
        /// </summary>
        public int Radius { get; set; }

        /// <summary>
        /// Returns a 32-bit ARGB bitmap, transparent but for the text and its shadow. The shadow is
        /// the text's shape blurred over Radius pixels and moved by offset; g measures the text.
        /// </summary>
        public Bitmap DrawImage(Graphics g, string text, Font font, Brush brush, Point offset, StringFormat format)
        {
            SizeF textSize = g.MeasureString(text, font, PointF.Empty, format);
            int width = (int)Math.Ceiling(textSize.Width) + 2 * Radius + Math.Abs(offset.X);
            int height = (int)Math.Ceiling(textSize.Height) + 2 * Radius + Math.Abs(offset.Y);
            // The text sits Radius in from the edges, and further in on the side the shadow is moved to.
            PointF textPoint = new PointF(Radius + Math.Max(0, -offset.X), Radius + Math.Max(0, -offset.Y));

            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(bmp))
            {
                graphics.Clear(Color.Transparent);
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                graphics.DrawString(text, font, Brushes.Black, textPoint.X + offset.X, textPoint.Y + offset.Y, format);
            }
            Blur(bmp);
            using (Graphics graphics = Graphics.FromImage(bmp))
            {
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                graphics.DrawString(text, font, brush, textPoint, format);
            }
            return bmp;
        }

        /// <summary>
        /// Box-blurs the alpha channel over Radius pixels, across and then down, and makes the
        /// shadow black.
        /// </summary>
        private void Blur(Bitmap bmp)
        {
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData data = bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            int[] pixels = new int[bmp.Width * bmp.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);

            int[] alpha = new int[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
                alpha[i] = (pixels[i] >> 24) & 0xFF;
            alpha = BoxBlur(alpha, bmp.Width, bmp.Height, 1, bmp.Width);
            alpha = BoxBlur(alpha, bmp.Height, bmp.Width, bmp.Width, 1);
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = alpha[i] << 24;

            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            bmp.UnlockBits(data);
        }

        /// <summary>
        /// Averages each value with the Radius values on either side along one direction: length
        /// values a line, step apart, lines lineStep apart.
        /// </summary>
        private int[] BoxBlur(int[] source, int length, int lines, int step, int lineStep)
        {
            int[] result = new int[source.Length];
            int span = 2 * Radius + 1;
            for (int line = 0; line < lines; line++)
            {
                int start = line * lineStep;
                int sum = 0;
                for (int i = -Radius; i <= Radius; i++)
                    if (i >= 0 && i < length) sum += source[start + i * step];
                for (int i = 0; i < length; i++)
                {
                    result[start + i * step] = sum / span;
                    int leaving = i - Radius, entering = i + Radius + 1;
                    if (leaving >= 0) sum -= source[start + leaving * step];
                    if (entering < length) sum += source[start + entering * step];
                }
            }
            return result;
        }
    }
}
