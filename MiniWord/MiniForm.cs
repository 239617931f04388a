/*
 * Shows a borderless, topmost window that has no taskbar entry and whose whole visible surface is
 * a text image with a shadow, drawn with per-pixel alpha through the Win32 layered-window API.
 * GetMaskImage renders text with the current font, brush and shadow offset into a bitmap. OnLoad
 * and RePaint size the form to that bitmap, select it into a memory DC, push it to the window with
 * UpdateLayeredWindow, then free the GDI handles. The mouse handlers drag the window and report
 * its top-centre point to the Form1 held in Tag, and a double-click calls that form's SetWordOkay.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace MiniWord
{
    /// <summary>
	/// Summary description for MiniForm.
	/// </summary>
	public class MiniForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Flag for UpdateLayeredWindow: blend with the bitmap's own alpha channel instead of a
        /// colour key.
        /// </summary>
        private const int ULW_ALPHA = 0x00000002;
        /// <summary>
        /// Extended style that makes this a layered window; it is required before
        /// UpdateLayeredWindow can draw it.
        /// </summary>
        private const int WS_EX_LAYERED = 0x00080000;

        /// <summary>
        /// pblend is a BLENDFUNCTION packed into an Int32, so its four bytes must match that
        /// struct's field order.
        /// </summary>
        [DllImport("user32", EntryPoint = "UpdateLayeredWindow")]
        private static extern bool UpdateLayeredWindow(
                                          IntPtr hwnd,
                                          IntPtr hdcDst,
                                          ref Point pptDst,
                                          ref Size psize,
                                          IntPtr hdcSrc,
                                          ref Point pprSrc,
                                          Int32 crKey,
                                          ref Int32 pblend,
                                          Int32 dwFlags);
        [DllImport("gdi32", EntryPoint = "CreateCompatibleDC")]
        private static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("user32", EntryPoint = "GetDC")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32", EntryPoint = "DeleteDC")]
        private static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32", EntryPoint = "SelectObject")]
        private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
        [DllImport("gdi32", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);


        /// <summary>
        /// Disposes the designer container if one was set, then lets the base Form release the
        /// window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Screen point of the cursor at mouse-down; with mouseDownLocation it fixes the grab
		/// offset kept during a drag.
		/// </summary>
		Point mouseDownPoint=Point.Empty;
		Point mouseDownLocation=Point.Empty;

		/// <summary>
		/// Default text font, Arial 28 regular, used by GetMaskImage until TextFont is set.
		/// </summary>
		Font _textFont=new Font("Arial",28,FontStyle.Regular);
		Brush _brush=Brushes.Black;
		System.ComponentModel.IContainer components;
		/// <summary>
		/// Shadow offset passed to TextShadow; (0,0) puts the shadow directly under the text.
		/// </summary>
		Point _distance=new Point(0,0);

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MiniForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 141);
            this.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MiniForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MiniForm";
            this.TopMost = true;
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MiniForm_MouseUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MiniForm_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MiniForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MiniForm_MouseMove);
            this.ResumeLayout(false);
        }

		public MiniForm()
		{
			InitializeComponent();

			this.TopMost = true;
		}
		/// <summary>
		/// Font for the text 
		/// </summary>
		public Font TextFont
		{
			get
			{
				return _textFont;
			}
			set
			{
				_textFont=value;
			}
		}

		/// <summary>
		/// brush for the text color
		/// </summary>
		public Brush TextBrush
		{
			get
			{
				return _brush;
			}
			set
			{
				_brush=value;
			}
		}

		/// <summary>
		/// offset of shadow of the text
		/// </summary>
		public Point ShadowDistance
		{
			get
			{
				return _distance;
			}
			set
			{
				_distance=value;
			}
		}
        /// <summary>
        /// Adds the layered style, plus one more extended flag, to every window handle created for
        /// this form.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x8000000;
                cp.ExStyle |= WS_EX_LAYERED;
                return cp;
            }
        }

		/// <summary>
		/// Redraws the window with new text; it also clears mouseDown, so any drag in progress
		/// stops until the next press.
		/// </summary>
		public void RePaint(string text)
		{
            mouseDown = false;
			Bitmap bmp=GetMaskImage(text);
            // The window is resized to the rendered image so both use the same size.
            this.Size = bmp.Size;

            //define blending options
            byte op = 0;//BlendOp
            byte flags = 0;//BlendFlags
            byte alpha = 255;  //SourceConstantAlpha
            byte format = 1;   //AlphaFormat
            // Bytes {0, 0, 255, 1} read as a little-endian Int32 give 0x01FF0000, laying out
            // BlendOp, BlendFlags, SourceConstantAlpha and AlphaFormat in struct order.
            int blend = BitConverter.ToInt32(new byte[4] { op, flags, alpha, format }, 0);

            Size size = bmp.Size;
            Point topPos = new Point(0, 0);
            IntPtr screenDc = IntPtr.Zero;
            IntPtr memDc = IntPtr.Zero;
            IntPtr oldBits = IntPtr.Zero;
            IntPtr hBitmap = IntPtr.Zero;
            try
            {
                screenDc = GetDC(IntPtr.Zero);
                memDc = CreateCompatibleDC(screenDc);
                // The GDI bitmap is a separate copy that must be freed with DeleteObject; the
                // Bitmap is disposed on its own.
                hBitmap = bmp.GetHbitmap(Color.FromArgb(0));
                oldBits = SelectObject(memDc, hBitmap);
                UpdateLayeredWindow(
                         this.Handle, //IntPtr一个handle to使用的分层窗口在其中，窗口需要 注册一个 分层窗口 在创建函数
                                      //或者传递一个 WS_EX_LAYERED 风格到 SetWindowLong在后面的 创建==
                         screenDc, //IntPtr一个从daesktop中调用的图像上下文
                         ref topPos,
                         ref size,
                         memDc, //IntPtr
                         ref topPos,
                         0, //int一个 RGB 值，之下指定一个 透明的颜色
                         ref blend,
                         ULW_ALPHA //Int32 指示使用 透明度 分层窗口
                );

                // Puts the DC's old bitmap back so hBitmap is no longer selected when it is
                // deleted in the finally block.
                SelectObject(memDc, oldBits);
            }
            finally
            {
                // Runs even if a call above throws. It frees the GDI bitmap and memory DC,
                // releases the screen DC taken by GetDC and disposes the rendered image.
                DeleteObject(hBitmap);
                DeleteDC(memDc);
                ReleaseDC(IntPtr.Zero, screenDc);
                bmp.Dispose();
            }
		}
        /// <summary>
        /// Draws the first image from the form's Text property, which is "MiniForm" unless changed
        /// before loading.
        /// </summary>
        protected override void OnLoad(EventArgs e) 
        {
            Bitmap bmp = GetMaskImage(Text);
            this.Size = bmp.Size;

            //define blending options
            byte op = 0;//BlendOp
            byte flags = 0;//BlendFlags
            byte alpha = 255;//SourceConstantAlpha
            byte format = 1;//AlphaFormat

            int blend = BitConverter.ToInt32(new byte[4] { op, flags, alpha, format }, 0);

            Size size = bmp.Size;
            Point topPos = new Point(0, 0);
            IntPtr screenDc = IntPtr.Zero;
            IntPtr memDc = IntPtr.Zero;
            IntPtr oldBits = IntPtr.Zero;
            IntPtr hBitmap = IntPtr.Zero;
            try
            {
                screenDc = GetDC(IntPtr.Zero);
                memDc = CreateCompatibleDC(screenDc);
                hBitmap = bmp.GetHbitmap(Color.FromArgb(0));
                oldBits = SelectObject(memDc, hBitmap);
                UpdateLayeredWindow(
                         this.Handle, //IntPtr一个handle to使用的分层窗口在其中，窗口需要 注册一个 分层窗口 在创建函数
                                      //或者传递一个 WS_EX_LAYERED 风格到 SetWindowLong在后面的 创建==
                         screenDc, //IntPtr一个从daesktop中调用的图像上下文
                         ref topPos,
                         ref size,
                         memDc, //IntPtr
                         ref topPos,
                         0, //int一个 RGB 值，之下指定一个 透明的颜色
                         ref blend,
                         ULW_ALPHA //Int32 指示使用 透明度 分层窗口
                );

                SelectObject(memDc, oldBits);
            }
            finally
            {
                // Same cleanup as RePaint, done whether or not the calls above throw.
                DeleteObject(hBitmap);
                DeleteDC(memDc);
                ReleaseDC(IntPtr.Zero, screenDc);
                bmp.Dispose();
            }
            // The window is minimised and then restored right after the first layered draw, before
            // the load completes.
            WindowState = FormWindowState.Minimized;
            WindowState = FormWindowState.Normal;

        }

		/// <summary>
		/// Returns a new Bitmap that the caller owns and must dispose; a Graphics from this form is
		/// lent to TextShadow, with a blur radius of 3, only for the call.
		/// </summary>
		public Bitmap GetMaskImage(string text)
		{
			TextShadow ts=new TextShadow();
			ts.Radius=3;
            using (Graphics g = this.CreateGraphics())
                return ts.DrawImage(g, text, TextFont, TextBrush, ShadowDistance, StringFormat.GenericDefault);
		}

        bool mouseDown = false;
		private void MiniForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Keeps the form position and the cursor's screen point so MouseMove can preserve the
			// grab offset.
			this.mouseDownLocation=this.Location;
			this.mouseDownPoint=this.PointToScreen(e.Location);
            this.mouseDown = true;
			// The Default cursor marks a drag in progress; MouseMove moves the window only while
			// it is set.
			this.Cursor=Cursors.Default;
		}

		private void MiniForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.mouseDown && this.Cursor==Cursors.Default)
			{
				// Form at (100,50) pressed at screen (130,60) gives offset (30,10); moving the
				// cursor to (200,90) places the form at (170,80).
				Point pt=this.PointToScreen(e.Location);
				this.Location=new Point(
					pt.X-(this.mouseDownPoint.X-this.mouseDownLocation.X),
					pt.Y-(this.mouseDownPoint.Y-this.mouseDownLocation.Y));

                // The cast needs Tag to be a Form1, which is told the new top-centre point on each
                // move.
                Form1 f = (Form1)this.Tag;
                f.SetCenterTopPoint(new Point( this.Left + this.Width/2, this.Top));
			}
			else
			{
				// A move without a valid press clears the flag, so a stale drag cannot resume.
				this.mouseDown=false;
			}
		}


		private void MiniForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(mouseDown) //如果鼠标已经按下，释放鼠标后设置窗体的位置
			{
				mouseDown=false;
				// Restores the SizeAll cursor and sends the final top-centre point to Form1.
				this.Cursor=Cursors.SizeAll;

                Form1 f = (Form1)this.Tag;
                f.SetCenterTopPoint(new Point(this.Left + this.Width / 2, this.Top));

			}
		}


		private void MiniForm_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            // A double-click anywhere on the text is passed to Form1's SetWordOkay.
            Form1 f = (Form1)this.Tag;
            f.SetWordOkay();
		}
	}
}
