/*
 * Draws a borderless, image-skinned window and gives it its own title-bar buttons, moving and edge
 * resizing. Every repaint goes through DrawUI, which builds the title bar in an off-screen bitmap
 * from the image properties (each falling back to a bundled resource), then paints the side
 * borders, the bottom row and a white interior. Mouse handling works in phases. While no press is
 * active, MouseMove sorts the cursor into a zone stored in MouseDownSign and repaints button hover
 * states. MouseDown records anchor points and sets mouseDown; later MouseMove calls move or resize
 * from those anchors, and MouseUp either activates a system button or ends the drag. Title drags
 * either move the form live or move a separate MoveForm outline that the form jumps to on release,
 * as chosen by MoveShow.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using SmileUI.Properties;


namespace SmileUI
{
    public partial class SmileForm : Form
    {

        #region 基本变量
        //定义控件操作记号

        bool _MenuBox = true;



        /// <summary>
        /// Context menu shown under the menu button on release; when it is null, MouseUp raises
        /// SystemButtonMenuClick instead.
        /// </summary>
        private ContextMenuStrip _SystemButtonMenu;
        /// <summary>
        /// Checked only by the resize branches of MouseMove; title drags and system buttons work
        /// regardless of it.
        /// </summary>
        private bool _AllowChangeSize = true;
        [Category("行为"), Description("指示用户是否可以调整窗体口大小")]
        public bool AllowChangeSize
        {
            get { return _AllowChangeSize; }
            set { _AllowChangeSize = value; }
        }
        /// <summary>
        /// Keys into the form's Events handler list; each custom event's add, remove and raise use
        /// the same object, so the three must stay distinct instances.
        /// </summary>
        private readonly object _SystemButtonMenuClick = new object();
        private readonly object _ReSizeBegin = new object();
        private readonly object _ReSizeEnd = new object();//窗体重新设置大小开始和结束事件
        /// <summary>
        /// X is the gap from the right edge of the form to the right side of the close button, and
        /// Y is the top of every system button; the buttons are laid out leftward from this point.
        /// </summary>
        private Point _SystemButtonPossition = new Point(3+2, 0);//第一个图标的位置
        /// <summary>
        /// Thickness in pixels of the edge zones that start a resize; the border hit tests use
        /// inclusive bounds, so 3 gives zones four pixels wide (0 to 3).
        /// </summary>
        private int Board_Width = 3; //cross over mouse board width 鼠标可拖动的边宽度
        /// <summary>
        /// Opacity applied while the form itself moves or resizes; MouseUp sets Opacity back to 1.
        /// No range is enforced here.
        /// </summary>
        private double _MoveOpacity = 1;
        /// <summary>
        /// 移动的透明度
        /// </summary>
        [DefaultValue(1)]
        public double MoveOpacity
        {
            get { return _MoveOpacity; }
            set { _MoveOpacity = value; }
        }
        /// <summary>
        /// When false, title drags move the MoveForm outline and the form jumps to it on release;
        /// when true, the form follows the cursor live.
        /// </summary>
        private bool _MoveShow;
        #endregion


        #region  重写方法

        /// <summary>
        /// Layout, colors and event wiring all come from InitializeComponent.
        /// </summary>
        public SmileForm()
            : base()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Client coordinates of the last press; MouseMove subtracts it to keep the grab offset,
        /// and MouseUp checks it so that a system button fires only when it was both pressed and
        /// released on.
        /// </summary>
        private Point mouseDownPoint = new Point();//记录实际鼠标按下的位置
        /// <summary>
        /// Screen position of the press; the left and top resize branches measure cursor travel
        /// from it.
        /// </summary>
        private Point mouseDownScreenPoint=new Point();//未移动前的屏幕绝对位置
        private Point mouseDownLocation = new Point();//移动前窗体相对于屏幕的位置
        /// <summary>
        /// Size at the press; the resize branches add the cursor travel to it or subtract it,
        /// rather than accumulating changes move by move.
        /// </summary>
        private Size mouseDownSize = new Size();//移动前大小
        /// <summary>
        /// Outline window dragged in place of the form when MoveShow is false; MouseDown disposes
        /// it and replaces it before each such drag.
        /// </summary>
        MoveForm mf = new MoveForm();
        /// <summary>
        /// Reset on each press so that ReSizeBegin fires at most once per press, on the first move
        /// that changes the form or the outline.
        /// </summary>
        bool _firstMove = true;

        /// <summary>
        /// 系统菜单按钮单击的事件
        /// </summary>
        public event EventHandler SystemButtonMenuClick
        {
            // Handlers live in the form's Events list; MouseUp raises this with null EventArgs,
            // and only when no SystemButtonContextMenuStrip is set.
            add { this.Events.AddHandler(_SystemButtonMenuClick, value); }
            remove { this.Events.RemoveHandler(_SystemButtonMenuClick, value); }
        }
        public event EventHandler ReSizeBegin
        {
            // Raised from MouseMove on the first effective move of a press, for title drags as
            // well as resizes, with null EventArgs.
            add { this.Events.AddHandler(_ReSizeBegin, value); }
            remove { this.Events.RemoveHandler(_ReSizeBegin, value); }
        }
        public event EventHandler ReSizeEnd
        {
            // Raised on every release that ends a press outside the system buttons and the icon,
            // even when nothing moved, so it can arrive without a matching ReSizeBegin.
            add { this.Events.AddHandler(_ReSizeEnd, value); }
            remove { this.Events.RemoveHandler(_ReSizeEnd, value); }
        }


        /// <summary>
        /// Clamps the requested minimum so that the frame pieces still fit.
        /// </summary>
        public override Size MinimumSize
        {
            get
            {
                return base.MinimumSize;
            }
            set
            {
                // Width is at least 64 and height at least the title strip; for example, a request
                // of 40x10 with a 30-pixel ImageTopCenter becomes 64x30.
                base.MinimumSize = new Size(Math.Max(64, value.Width), Math.Max(this.ImageTopCenter.Height, value.Height));
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// Used by DrawUI for the title text, which is always drawn in white.
        /// </summary>
        private Font title_Font = new Font("Arial", 9, FontStyle.Bold);
        public Font TitleFont
        {
            get { return title_Font; }
            set { title_Font = value; }
        }
        /// <summary>
        /// Each image property below returns its field when one is set and a bundled resource
        /// otherwise, so assigning null restores the default.
        /// </summary>
        private Image Image_TopLeft;
        public Image ImageTopLeft
        {
            get
            {
                if (Image_TopLeft != null) return Image_TopLeft;
                else return Resources.TopLeft;
            }
            set { Image_TopLeft = value; }
        }
        private Image Image_TopLeft1;
        /// <summary>
        /// Second left title piece, drawn right after ImageTopLeft; unless set, it repeats
        /// ImageTopCenter, so the tiled middle seems to start earlier.
        /// </summary>
        public Image ImageTopLeft1
        {
            get
            {
                if (Image_TopLeft1 != null) return Image_TopLeft1;
                else return ImageTopCenter;
            }
            set { Image_TopLeft1 = value; }
        }
        private Image Image_TopCenter;
        public Image ImageTopCenter
        {
            get
            {
                if (Image_TopCenter != null) return Image_TopCenter;
                else return Resources.TopCenter;
            }
            set { Image_TopCenter = value; }
        }
        private Image Image_TopRight;
        public Image ImageTopRight
        {
            get
            {
                if (Image_TopRight != null) return Image_TopRight;
                else return Resources.TopRight;
            }
            set { Image_TopRight = value; }
        }
        private Image Image_TopRight1;
        /// <summary>
        /// Mirror of ImageTopLeft1 on the right side, drawn just left of ImageTopRight; it defaults
        /// to ImageTopCenter.
        /// </summary>
        public Image ImageTopRight1
        {
            get
            {
                if (Image_TopRight1 != null) return Image_TopRight1;
                else return ImageTopCenter;
            }
            set { Image_TopRight1 = value; }
        }
        private Image Image_CenterLeft;
        public Image ImageCenterLeft
        {
            get
            {
                if (Image_CenterLeft != null) return Image_CenterLeft;
                else return Resources.CenterLeft;
            }
            set { Image_CenterLeft = value; }
        }
        private Image Image_CenterRight;
        public Image ImageCenterRight
        {
            get
            {
                if (Image_CenterRight != null) return Image_CenterRight;
                else return Resources.CenterRight;
            }
            set { Image_CenterRight = value; }
        }
        private Image Image_BottomLeft;
        public Image ImageBottomLeft
        {
            get
            {
                if (Image_BottomLeft != null) return Image_BottomLeft;
                else return Resources.BottomLeft;
            }
            set { Image_BottomLeft = value; }
        }
        private Image Image_BottomCenter;
        public Image ImageBottomCenter
        {
            get
            {
                if (Image_BottomCenter != null) return Image_BottomCenter;
                else return Resources.BottomCenter;
            }
            set { Image_BottomCenter = value; }
        }
        private Image Image_BottomRight;
        public Image ImageBottomRight
        {
            get
            {
                if (Image_BottomRight != null) return Image_BottomRight;
                else return Resources.BottomRight;
            }
            set { Image_BottomRight = value; }
        }
        /// <summary>
        /// Clamped to 1..32, so 0 becomes 1 and 50 becomes 32; PointInTitle, the border tests and
        /// the icon placement all read it.
        /// </summary>
        public int BoardWidth
        {
            get { return Board_Width; }
            set { Board_Width = Math.Max(1, Math.Min(32, value)); }
        }
        private Image Image_LeftBottom;
        /// <summary>
        /// Outermost bottom-left corner piece; ImageBottomLeft is drawn just to its right, and the
        /// right side mirrors this with ImageRightBottom and ImageBottomRight.
        /// </summary>
        public Image ImageLeftBottom
        {
            get
            {
                if (Image_LeftBottom != null) return Image_LeftBottom;
                else return Resources.LeftBottom;
            }
            set { Image_LeftBottom = value; }
        }
        private Image Image_RightBottom;
        public Image ImageRightBottom
        {
            get
            {
                if (Image_RightBottom != null) return Image_RightBottom;
                else return Resources.RightBottom1;
            }
            set { Image_RightBottom = value; }
        }
        private Image Image_SystemClose;
        /// <summary>
        /// Close, Max, Min and Menu each have a plain image, an On image for hover and a Down image
        /// for a held left button; their widths also set the hit areas and the layout.
        /// </summary>
        public Image ImageSystemClose
        {
            get
            {
                if (Image_SystemClose != null) return Image_SystemClose;
                else return Resources.Close;
            }
            set { Image_SystemClose = value; }
        }
        private Image Image_SystemCloseOn;
        public Image ImageSystemCloseOn
        {
            get
            {
                if (Image_SystemCloseOn != null) return Image_SystemCloseOn;
                else return Resources.CloseOn;
            }
            set { Image_SystemCloseOn = value; }
        }
        private Image Image_SystemCloseDown;
        public Image ImageSystemCloseDown
        {
            get
            {
                if (Image_SystemCloseDown != null) return Image_SystemCloseDown;
                else return Resources.CloseDown;
            }
            set { Image_SystemCloseDown = value; }
        }
        private Image Image_SystemMax;
        public Image ImageSystemMax
        {
            get
            {
                if (Image_SystemMax != null) return Image_SystemMax;
                else return Resources.Max; 
            }
            set { Image_SystemMax = value; }
        }
        private Image Image_SystemMaxOn;
        public Image ImageSystemMaxOn
        {
            get
            {
                if (Image_SystemMaxOn != null) return Image_SystemMaxOn;
                else return Resources.MaxOn; 
            }
            set { Image_SystemMaxOn = value; }
        }
        private Image Image_SystemMaxDown;
        public Image ImageSystemMaxDown
        {
            get
            {
                if (Image_SystemMaxDown != null) return Image_SystemMaxDown;
                else return Resources.MaxDown;
            }
            set { Image_SystemMaxDown = value; }
        }
        private Image Image_SystemMin;
        public Image ImageSystemMin
        {
            get
            {
                if (Image_SystemMin != null) return Image_SystemMin;
                else return Resources.Min; 
            }
            set { Image_SystemMin = value; }
        }
        private Image Image_SystemMinOn;
        public Image ImageSystemMinOn
        {
            get { if (Image_SystemMinOn != null) return Image_SystemMinOn; else return Resources.MinOn; }
            set { Image_SystemMinOn = value; }
        }
        private Image Image_SystemMinDown;
        public Image ImageSystemMinDown
        {
            get
            {
                if (Image_SystemMinDown != null) return Image_SystemMinDown;
                else return Resources.MinDown;
            }
            set { Image_SystemMinDown = value; }
        }
        private Image Image_SystemMenu;
        public Image ImageSystemMenu
        {
            get
            {
                if (Image_SystemMenu != null) return Image_SystemMenu;
                else return Resources.Menu;
            }
            set { Image_SystemMenu = value; }
        }
        private Image Image_SystemMenuOn;
        public Image ImageSystemMenuOn
        {
            get
            {
                if (Image_SystemMenuOn != null) return Image_SystemMenuOn;
                else return Resources.MenuOn;
            }
            set { Image_SystemMenuOn = value; }
        }
        private Image Image_SystemMenuDown;
        public Image ImageSystemMenuDown
        {
            get
            {
                if (Image_SystemMenuDown != null) return Image_SystemMenuDown;
                else return Resources.MenuDown;
            }
            set { Image_SystemMenuDown = value; }
        }

        /// <summary>
        /// 第一个图标距离第一边的距离和title的距离
        /// </summary>
        public Point SystemButtonPossition
        {
            // Read on every layout and hit test, so a change takes effect at the next repaint or
            // mouse event.
            get { return _SystemButtonPossition; }
            set { _SystemButtonPossition = value; }
        }



        /// <summary>
        /// Hiding the menu button removes the leftmost button from drawing and hit tests; the other
        /// buttons keep their places.
        /// </summary>
        public bool MenuBox
        {
            get { return _MenuBox; }
            set { _MenuBox = value; }
        }

        /// <summary>
        /// Selects live moving (true) or outline moving (false) for title drags.
        /// </summary>
        public bool MoveShow
        {
            get { return _MoveShow; }
            set { _MoveShow = value; }
        }
        #endregion

        #region  事件

        /// <summary>
        /// When set, a click on the menu button shows this strip just under the button instead of
        /// raising SystemButtonMenuClick.
        /// </summary>
        public ContextMenuStrip SystemButtonContextMenuStrip
        {
            get { return _SystemButtonMenu; }
            set { _SystemButtonMenu = value; }
        }
        #endregion

        #region 窗体绘画

        /// <summary>
        /// Paints the whole frame onto g, both from Paint and directly through CreateGraphics on
        /// mouse events. The title strip is built in a bitmap as wide as the form and as tall as
        /// ImageTopCenter, then copied at the origin; the sides, the bottom row and the white
        /// interior are drawn straight onto g.
        /// </summary>
        private void DrawUI(Graphics g)
        {
            Image image = new Bitmap(this.Width, ImageTopCenter.Height);
            Graphics titlegraphics = Graphics.FromImage(image);
            SolidBrush tcr = new SolidBrush(Color.FromArgb(0, 0, 0, 0));
            titlegraphics.FillRectangle(tcr, 0, 0, image.Width, image.Height);
            // Starts from fully transparent pixels, so anything the pieces leave uncovered keeps
            // what was painted beneath it; since the designer sets the back color equal to
            // TransparencyKey, those areas show through.
            titlegraphics.Clear(Color.FromArgb(0, 0, 0, 0));
            titlegraphics.DrawImage(ImageTopLeft, 0, 0);
            titlegraphics.DrawImage(ImageTopLeft1, ImageTopLeft.Width, 0);
            // Tiles ImageTopCenter across the gap between the two left and the two right pieces;
            // with width 292 and pieces of 10, 30, 30 and 10 pixels, it fills 212 pixels starting
            // at x 40.
            using (TextureBrush tc = new TextureBrush(ImageTopCenter))
                titlegraphics.FillRectangle(tc, ImageTopLeft.Width + ImageTopLeft1.Width, 0, this.Width - ImageTopRight.Width - ImageTopRight1.Width - ImageTopLeft.Width - ImageTopLeft1.Width, this.ImageTopCenter.Height);
            titlegraphics.DrawImage(ImageTopRight1, this.Width - ImageTopRight.Width - ImageTopRight1.Width, 0);
            titlegraphics.DrawImage(ImageTopRight, this.Width - ImageTopRight.Width, 0);
            // The 16x16 icon is centered in the title height below the border: with a 30-pixel
            // title and BoardWidth 3, (30-16-3)/2+3 gives 8 for both x and y.
            titlegraphics.DrawIcon(this.Icon, new Rectangle((ImageTopCenter.Height - 16 - BoardWidth) / 2 + BoardWidth, (ImageTopCenter.Height - 16 - BoardWidth) / 2 + BoardWidth, 16, 16));
            // The text box starts 18 pixels right of the icon (26 in the same example), and its
            // width is the form width less BoardWidth, the title height and 3.
            titlegraphics.DrawString(Text, TitleFont, Brushes.White, new Rectangle((ImageTopCenter.Height - 16 - BoardWidth) / 2 + BoardWidth + 18, (ImageTopCenter.Height - 16 - BoardWidth) / 2 + BoardWidth, image.Width -BoardWidth - ImageTopCenter.Height - 3, image.Height - BoardWidth), StringFormat.GenericDefault);
            // Each button uses its Down image when the cursor is over it with the left button
            // held, its On image when only hovered, and its plain image otherwise; Close is always
            // drawn, the others only when their box is enabled.
            Point point = GetSystemButtonLocation(SystemButtons.Close);
            if (PointInSystemButton(this.PointToClient(MousePosition), SystemButtons.Close))
            {
                if (MouseButtons == MouseButtons.Left)
                    titlegraphics.DrawImage(ImageSystemCloseDown, point);
                else
                    titlegraphics.DrawImage(ImageSystemCloseOn, point);
            }
            else
            {
                titlegraphics.DrawImage(ImageSystemClose, point);
            }
            if (MaximizeBox)
            {
                point = GetSystemButtonLocation(SystemButtons.Max);
                if (PointInSystemButton(this.PointToClient(MousePosition), SystemButtons.Max))
                {
                    if (MouseButtons== MouseButtons.Left)
                        titlegraphics.DrawImage(ImageSystemMaxDown, point);
                    else
                        titlegraphics.DrawImage(ImageSystemMaxOn, point);
                }
                else
                {
                    titlegraphics.DrawImage(ImageSystemMax, point);
                }
            }
            if (MinimizeBox)
            {
                point = GetSystemButtonLocation(SystemButtons.Min);
                if (PointInSystemButton(this.PointToClient(MousePosition), SystemButtons.Min))
                {
                    if (MouseButtons == MouseButtons.Left)
                        titlegraphics.DrawImage(ImageSystemMinDown, point);
                    else
                        titlegraphics.DrawImage(ImageSystemMinOn, point);
                }
                else
                {
                    titlegraphics.DrawImage(ImageSystemMin, point);
                }
            }
            if (MenuBox)
            {
                point = GetSystemButtonLocation(SystemButtons.Menu);
                if (PointInSystemButton(this.PointToClient(MousePosition), SystemButtons.Menu))
                {
                    if (MouseButtons == MouseButtons.Left)
                        titlegraphics.DrawImage(ImageSystemMenuDown, point);
                    else
                        titlegraphics.DrawImage(ImageSystemMenuOn, point);
                }
                else
                {
                    titlegraphics.DrawImage(ImageSystemMenu, point);
                }
            }
            // The finished strip is copied in one call, after which the bitmap, its Graphics and
            // the clearing brush are released.
            titlegraphics.Save();
            g.DrawImage(image, 0, 0);
            titlegraphics.Dispose();
            image.Dispose();
            tcr.Dispose();





            // The side strips run from below the top pieces to above the bottom pieces and are
            // tiled from their images.
            using (TextureBrush leftBrush = new TextureBrush(ImageCenterLeft))
                g.FillRectangle(leftBrush, 0, ImageTopLeft.Height, ImageCenterLeft.Width, this.Height - ImageTopLeft.Height - ImageBottomLeft.Height);
            TextureBrush rightBrush = new TextureBrush(ImageCenterRight);
            // Moves the tiling origin to the strip's corner so that the right image lines up with
            // the strip rather than with the form origin.
            rightBrush.TranslateTransform(this.Width - ImageCenterRight.Width, ImageTopRight.Height);
            g.FillRectangle(rightBrush, this.Width - ImageCenterRight.Width, ImageTopRight.Height, ImageCenterRight.Width, this.Height - ImageTopRight.Height - ImageBottomRight.Height);
            rightBrush.Dispose();
            // Bottom row, left to right: ImageLeftBottom at the corner, then ImageBottomLeft, the
            // tiled middle, ImageBottomRight, and ImageRightBottom at the far corner; each piece
            // is aligned to the bottom.
            g.DrawImage(ImageLeftBottom, 0, this.Height - ImageLeftBottom.Height);
            g.DrawImage(ImageBottomLeft, ImageLeftBottom.Width, this.Height - ImageBottomLeft.Height);
            TextureBrush bottomBrush = new TextureBrush(ImageBottomCenter);
            // The bottom strip runs between the corner and bottom pieces on both sides.
            bottomBrush.TranslateTransform(ImageLeftBottom.Width + ImageBottomLeft.Width, this.Height - ImageBottomCenter.Height);
            // Example: width 292 with pieces of 5, 10, 10 and 5 pixels tiles 262 pixels starting
            // at x 15.
            g.FillRectangle(bottomBrush, ImageLeftBottom.Width + ImageBottomLeft.Width, this.Height - ImageBottomCenter.Height, this.Width - ImageLeftBottom.Width - ImageBottomLeft.Width - ImageBottomRight.Width - ImageRightBottom.Width, ImageBottomCenter.Height);
            bottomBrush.Dispose();
            g.DrawImage(ImageRightBottom, this.Width - ImageRightBottom.Width, this.Height - ImageRightBottom.Height);
            g.DrawImage(ImageBottomRight, this.Width - ImageBottomRight.Width - ImageRightBottom.Width, this.Height - ImageBottomRight.Height);
            // The interior between the side strips, and between the title and bottom heights, is
            // painted white last, over anything beneath it.
            using (SolidBrush white = new SolidBrush(Color.White))
                g.FillRectangle(white, ImageCenterLeft.Width, ImageTopCenter.Height, this.Width - ImageCenterRight.Width - ImageCenterLeft.Width, this.Height - ImageBottomCenter.Height - ImageTopCenter.Height);



        }
        #endregion

        #region  一系列的测试方法

        /// <summary>
        /// 判断一个点是否属于title区域,也包括了系统按钮区域
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool PointInTitle(Point point)
        {
            // The title area spans the full width less BoardWidth on each side, from BoardWidth
            // down to the title height; it includes the system buttons, so callers that must tell
            // them apart test the buttons or the borders first.
            if (point.X >= BoardWidth && point.X <= this.Width - BoardWidth && point.Y >= BoardWidth && point.Y <= this.ImageTopCenter.Height)
                return true;
            else return false;
        }
        /// <summary>
        /// 判断一个点是否属于矩形
        /// </summary>
        /// <param name="point"></param>
        /// <param name="rec"></param>
        /// <returns></returns>
        private bool PointInRec(Point point, Rectangle rec)
        {
            // Edges are inclusive, so a rectangle of width w accepts w+1 columns.
            if (point.X >= rec.Left && point.X <= rec.Left + rec.Width
                && point.Y >= rec.Top && point.Y <= rec.Top + rec.Height)
                return true;
            return false;
        }
        /// <summary>
        /// 判断一个点是否在窗体left边上
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool pointInLeftBoard(Point point)
        {
            // The four edge tests use inclusive bounds along the whole side, so corner points
            // satisfy two of them; MouseMove relies on that overlap to detect the corner zones.
            if (point.X >= 0 && point.X <= BoardWidth && point.Y >= 0 && point.Y <= this.Height)
                return true;
            return false;

        }
        /// <summary>
        /// 判断一个点是否在窗体Top边上
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool pointInTopBoard(Point point)
        {
            if (point.X >= 0 && point.X <= this.Width && point.Y >= 0 && point.Y <= BoardWidth)
                return true;
            return false;

        }
        /// <summary>
        /// 判断一个点是否在窗体Right边上
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool pointInRightBoard(Point point)
        {
            if (point.X >= this.Width - BoardWidth && point.X <= this.Width && point.Y >= 0 && point.Y <= this.Height)
                return true;
            return false;

        }
        /// <summary>
        /// 判断一个点是否在窗体Bottom边上
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool pointInBottomBoard(Point point)
        {
            if (point.X >= 0 && point.X <= this.Width && point.Y >= this.Height - BoardWidth && point.Y <= this.Height)
                return true;
            return false;

        }

        #endregion

        /// <summary>
        /// 鼠标双击窗体，以最大化、还原窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmileForm_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click inside the title toggles the state; any state other than
            // Normal, Minimized included, goes back to Normal.
            if (PointInTitle(e.Location) && e.Button == MouseButtons.Left)
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    // Text is saved, blanked while the state changes and then restored, so the
                    // title reads the same afterwards; the Max button in MouseUp follows the same
                    // steps.
                    String text = this.Text;
                    this.Text = "";
                    this.WindowState = FormWindowState.Maximized;
                    this.Text = text;
                }
                else
                {
                    String text = this.Text;
                    this.Text = "";
                    this.WindowState = FormWindowState.Normal;
                    this.Text = text;
                }
            }
        }





        /// <summary>
        /// Closes the form when attached to a click event.
        /// </summary>
        private void smileButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Names the four title buttons; the layout runs right to left in the order Close, Max,
        /// Min, Menu.
        /// </summary>
        enum SystemButtons
        {
            Close=0,
            Max=1,
            Min=2,
            Menu=3
        }


        /// <summary>
        /// 判断某个点是否在系统按钮上
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool PointInSystemButton(Point point, SystemButtons button)
        {
            // Hit test for one button in client coordinates, using the same right-to-left layout
            // as GetSystemButtonLocation. The bounds are strict, so the outermost rows and columns
            // of each image do not count, and a button whose box is off never matches.
            switch (button)
            {
                case SystemButtons.Close:
                    // Example: width 292, SystemButtonPossition (5,0) and a 30x20 close image put
                    // the image at x 257; X hits for 258..286 and Y hits for 1..19.
                    if (point.X > this.Width - this.SystemButtonPossition.X - ImageSystemClose.Width
                        && point.X < this.Width - this.SystemButtonPossition.X
                        && point.Y > this.SystemButtonPossition.Y
                        && point.Y < this.SystemButtonPossition.Y + ImageSystemClose.Height)
                        return true;
                    return false;
                case SystemButtons.Max:
                    if (MaximizeBox)
                    {
                        if (point.X > this.Width - this.SystemButtonPossition.X - ImageSystemClose.Width - ImageSystemMax.Width
                              && point.X < this.Width - this.SystemButtonPossition.X - ImageSystemClose.Width
                              && point.Y > this.SystemButtonPossition.Y
                              && point.Y < this.SystemButtonPossition.Y + ImageSystemMax.Height)
                            return true;
                    }
                    return false;
                case SystemButtons.Min:
                    if (MinimizeBox)
                    {
                        // Min sits left of Close, and also left of Max only when the Max button is
                        // shown.
                        int x = this.Width - this.SystemButtonPossition.X - ImageSystemClose.Width;
                        if (MaximizeBox)
                            x -= ImageSystemMax.Width;
                        if (point.X > x - ImageSystemMin.Width
                            && point.X < x
                            && point.Y > this.SystemButtonPossition.Y
                            && point.Y < this.SystemButtonPossition.Y + ImageSystemMin.Height)
                            return true;
                        return false;
                    }
                    else return false;
                case SystemButtons.Menu:
                    if (MenuBox)
                    {
                        // Menu sits left of every shown button, so its place moves with
                        // MaximizeBox and MinimizeBox.
                        int x = this.Width - this.SystemButtonPossition.X - ImageSystemClose.Width;
                        if (MaximizeBox)
                            x -= ImageSystemMax.Width;
                        if (MinimizeBox)
                            x -= ImageSystemMin.Width;
                        if (point.X > x - ImageSystemMenu.Width
                            && point.X < x
                            && point.Y > this.SystemButtonPossition.Y
                            && point.Y < this.SystemButtonPossition.Y + ImageSystemMenu.Height)
                            return true;
                        return false;
                    }
                    else return false;

                // Reached only for values outside the four names, such as a cast integer; it shows
                // a message box and reports no hit.
                default: MessageBox.Show("逻辑出错"); return false;
            }
        }
        /// <summary>
        /// Gives the top-left corner where DrawUI draws the given button; hidden buttons give
        /// Point.Empty, which DrawUI never draws because it checks the same flags.
        /// </summary>
        private Point GetSystemButtonLocation(SystemButtons button)
        {
            switch (button)
            {
                case SystemButtons.Close:
                    return new Point(this.Width - this.SystemButtonPossition.X - ImageSystemClose.Width, this.SystemButtonPossition.Y);
                case SystemButtons.Max:
                    if (MaximizeBox)
                        return new Point(this.Width - this.SystemButtonPossition.X - ImageSystemClose.Width - ImageSystemMax.Width, this.SystemButtonPossition.Y);
                    else return Point.Empty;
                case SystemButtons.Min:
                    if (MinimizeBox)
                    {
                        int x = this.Width - this.SystemButtonPossition.X - ImageSystemClose.Width;
                        if (MaximizeBox)
                            x -= ImageSystemMax.Width;
                        return new Point(x - ImageSystemMin.Width, this.SystemButtonPossition.Y);
                    }
                    else return Point.Empty;
                case SystemButtons.Menu:
                    if (MenuBox)
                    {
                        int x = this.Width - this.SystemButtonPossition.X - ImageSystemClose.Width;
                        if (MaximizeBox)
                            x -= ImageSystemMax.Width;
                        if (MinimizeBox)
                            x -= ImageSystemMin.Width;
                        return new Point(x - ImageSystemMenu.Width, this.SystemButtonPossition.Y);
                    }
                    else return Point.Empty;
                default: MessageBox.Show("逻辑出错"); return Point.Empty;
            }
        }
        #region 鼠标事件
        /// <summary>
        /// The zone under the cursor, chosen by MouseMove while no press is active and then used to
        /// decide what a drag does.
        /// </summary>
        enum MDSign
        {
            Default,
            Left,
            LeftTop,
            LeftBottom,
            Right,
            RightTop,
            RightBottom,
            Top,
            Bottom,
            Title
        }
        /// <summary>
        /// All painting goes through DrawUI.
        /// </summary>
        private void SmileForm_Paint(object sender, PaintEventArgs e)
        {
            DrawUI(e.Graphics);
        }

        private void SmileForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Presses on the square that holds the icon, starting at (BoardWidth, BoardWidth) with
            // the title height as its side, are ignored: nothing is recorded and mouseDown stays
            // false.
            if (PointInRec(e.Location, new Rectangle(BoardWidth, BoardWidth, ImageTopCenter.Height, ImageTopCenter.Height)))
                 return;
            // A press on a visible system button repaints it with its Down image and records only
            // mouseDownPoint; mouseDown stays false so that no drag starts, and MouseUp decides
            // whether the button fires.
            if (PointInSystemButton(e.Location, SystemButtons.Close) ||
               PointInSystemButton(e.Location, SystemButtons.Menu) ||
                   PointInSystemButton(e.Location, SystemButtons.Max) ||
                   PointInSystemButton(e.Location, SystemButtons.Min))
            {
                using (Graphics g = CreateGraphics()) DrawUI(g);
                mouseDownPoint = e.Location;
                return;
                //其他事件交给相应的处理方法
            }

            // Anchors for the drag; MouseMove computes every new position and size from these, not
            // from the previous move.
            mouseDownPoint = e.Location;
            mouseDownScreenPoint = this.PointToScreen(e.Location);
            mouseDownSize = this.Size;
            mouseDownLocation = this.Location;
            // A fresh outline is created for an outline drag started in the title, but only when
            // none is already showing; it sits at the form's location and is one pixel larger in
            // each direction.
            if (mf.Visible == false && MoveShow == false && PointInTitle(e.Location))
            {
                mf.Dispose();
                mf = new MoveForm();
                
                mf.Size = new Size(Size.Width + 1, Size.Height + 1);
                mf.Location = Location;
                mf.Opacity = 0;
                mf.Show();
                mf.Opacity = 1;

            }
            
            // Set for any mouse button, not only the left one, so a press with another button also
            // starts a move or resize.
            this.mouseDown = true;
            _firstMove = true;
        }
        /// <summary>
        /// MouseDown does not change this; the zone from the last move made without a press decides
        /// what the drag does.
        /// </summary>
        MDSign MouseDownSign;
        /// <summary>
        /// True from a press outside the icon and the buttons until the next MouseUp.
        /// </summary>
        bool mouseDown;
        private void SmileForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)//左键按下，窗体相关操作
            {
                if (this.MouseDownSign == MDSign.Title)
                {
                    if (!MoveShow)
                    {
                        // Only the outline follows the cursor; its top-left is the cursor's screen
                        // point less the grab offset, so a cursor at (500,300) grabbed at (40,10)
                        // places it at (460,290).
                        mf.Left = this.PointToScreen(e.Location).X - mouseDownPoint.X;
                        mf.Top = this.PointToScreen(e.Location).Y - mouseDownPoint.Y;
                    }
                    else
                    {
                        // A live move applies the same grab-offset formula to the form itself.
                        Location = new Point(this.PointToScreen(e.Location).X - mouseDownPoint.X, this.PointToScreen(e.Location).Y - mouseDownPoint.Y);
                    }
                }
                else if (this.MouseDownSign == MDSign.RightBottom && this.AllowChangeSize)
                {
                    // The right and bottom edges keep the form's origin, so travel in client
                    // coordinates from the press is enough: a 300-wide form grabbed at x 298 and
                    // dragged to x 320 becomes 322 wide.
                    this.Width = mouseDownSize.Width + e.Location.X - mouseDownPoint.X;
                    this.Height = mouseDownSize.Height + e.Location.Y - mouseDownPoint.Y;
                    // Drawn at once through CreateGraphics rather than waiting for a Paint
                    // message.
                    using (Graphics g = this.CreateGraphics()) DrawUI(g);
                }
                else if (this.MouseDownSign == MDSign.Bottom && this.AllowChangeSize)
                {
                    this.Height = mouseDownSize.Height + e.Location.Y - mouseDownPoint.Y;
                    using (Graphics g = this.CreateGraphics()) DrawUI(g);
                }
                else if (this.MouseDownSign == MDSign.Right && this.AllowChangeSize)
                {
                    this.Width = mouseDownSize.Width + e.Location.X - mouseDownPoint.X;
                    using (Graphics g = this.CreateGraphics()) DrawUI(g);
                }
                else if (this.MouseDownSign == MDSign.LeftTop && this.AllowChangeSize)
                {
                    // The left and top edges move the origin, so client coordinates shift under
                    // the cursor; these branches use the screen cursor position instead. Example:
                    // width 300, pressed at screen x 100 and client x 2, cursor now at 90: Left
                    // becomes 88 and Width 310, keeping the right edge at 398.
                    this.Left = MousePosition.X - mouseDownPoint.X;
                    this.Top = MousePosition.Y - mouseDownPoint.Y;
                    this.Width = mouseDownSize.Width - (MousePosition.X - mouseDownScreenPoint.X);
                    this.Height = mouseDownSize.Height - (MousePosition.Y - mouseDownScreenPoint.Y);


                    using (Graphics g = this.CreateGraphics()) DrawUI(g);
                }
                else if (this.MouseDownSign == MDSign.Left && this.AllowChangeSize)
                {
                    // The left edge alone follows the same screen-based rule.
                    this.Width = mouseDownSize.Width - (MousePosition.X - mouseDownScreenPoint.X);
                    this.Left = MousePosition.X - mouseDownPoint.X;
                    using (Graphics g = this.CreateGraphics()) DrawUI(g);
                }
                else if (this.MouseDownSign == MDSign.Top && this.AllowChangeSize)
                {
                    // Top edge: the origin moves by the cursor's screen travel, and the height
                    // shrinks by the same amount.
                    this.Top = MousePosition.Y - mouseDownPoint.Y;
                    this.Height = mouseDownSize.Height - (MousePosition.Y - mouseDownScreenPoint.Y);
                    using (Graphics g = this.CreateGraphics()) DrawUI(g);
                }
                else if (this.MouseDownSign == MDSign.LeftBottom && this.AllowChangeSize)
                {
                    this.Left = MousePosition.X - mouseDownPoint.X;
                    this.Width = mouseDownSize.Width - (MousePosition.X - mouseDownScreenPoint.X);
                    this.Height = mouseDownSize.Height + (MousePosition.Y - mouseDownScreenPoint.Y);
                    using (Graphics g = this.CreateGraphics()) DrawUI(g);
                }
                else if (this.MouseDownSign == MDSign.RightTop && this.AllowChangeSize)
                {
                    this.Top = MousePosition.Y - mouseDownPoint.Y;
                    // Right-top combines the two rules: width grows with the screen travel, while
                    // top and height follow the top-edge rule.
                    this.Width = mouseDownSize.Width + (MousePosition.X - mouseDownScreenPoint.X);
                    this.Height = mouseDownSize.Height - (MousePosition.Y - mouseDownScreenPoint.Y);
                    using (Graphics g = this.CreateGraphics()) DrawUI(g);
                }
                else return;//未修改大小和位置就return;
                // A live move or a resize shows the form at MoveOpacity; MouseUp restores it.
                if (this.MouseDownSign != MDSign.Title || MoveShow)
                    Opacity = MoveOpacity;
                // Raised only on the first effective move of a press, and only then are
                // DataGridView children repainted; _firstMove stays true while no handler is
                // attached.
                EventHandler eventhander = (EventHandler)Events[_ReSizeBegin];//触发窗体大小改变事件
                if (eventhander != null && _firstMove == true)
                {
                    _firstMove = false;
                    eventhander(sender, null);
                    // The type check is exact, so controls derived from DataGridView are not
                    // invalidated.
                    foreach (Control control in Controls)
                        if (control.GetType() == typeof(DataGridView))
                        {
                            control.Invalidate();
                        }
                }
            }
            else//未按左键
            {
                // Corners are tested before single edges and edges before the title, so a point in
                // two border zones counts as a corner; with BoardWidth 3, the point (2,1) is
                // LeftTop.
                if (pointInLeftBoard(e.Location) && pointInTopBoard(e.Location))
                {
                    this.Cursor = Cursors.SizeNWSE;
                    MouseDownSign = MDSign.LeftTop;
                }
                else if (pointInLeftBoard(e.Location) && pointInBottomBoard(e.Location))
                {
                    this.Cursor = Cursors.SizeNESW;
                    MouseDownSign = MDSign.LeftBottom;
                }
                else if (pointInTopBoard(e.Location) && pointInRightBoard(e.Location))
                {
                    this.Cursor = Cursors.SizeNESW;
                    MouseDownSign = MDSign.RightTop;
                }
                else if (pointInRightBoard(e.Location) && pointInBottomBoard(e.Location))
                {
                    this.Cursor = Cursors.SizeNWSE;
                    MouseDownSign = MDSign.RightBottom;
                }
                else if (pointInLeftBoard(e.Location))
                {
                    this.Cursor = Cursors.SizeWE;
                    MouseDownSign = MDSign.Left;
                }
                else if (pointInRightBoard(e.Location))
                {
                    this.Cursor = Cursors.SizeWE;
                    MouseDownSign = MDSign.Right;
                }
                else if (pointInTopBoard(e.Location))
                {
                    this.Cursor = Cursors.SizeNS;
                    MouseDownSign = MDSign.Top;
                }
                else if (pointInBottomBoard(e.Location))
                {
                    this.Cursor = Cursors.SizeNS;
                    MouseDownSign = MDSign.Bottom;
                }
                else if (PointInTitle(e.Location))
                {
                    this.Cursor = Cursors.Default;
                    MouseDownSign = MDSign.Title;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    MouseDownSign = MDSign.Default;
                }
                // Hover repaints happen only while neither main button is held, so the Down image
                // drawn by MouseDown stays until release.
                if (MouseButtons != MouseButtons.Left && MouseButtons != MouseButtons.Right)//设置系统按钮背景
                    using (Graphics g = CreateGraphics()) DrawUI(g);
            }
        }

        private void SmileForm_MouseUp(object sender, MouseEventArgs e)
        {
            // A button fires only when both the press and the release fall on it; Close is tested
            // first and is always enabled.
            if (PointInSystemButton(e.Location, SystemButtons.Close) && PointInSystemButton(mouseDownPoint, SystemButtons.Close))
            {
                this.Close();
            }
            else if (PointInSystemButton(e.Location, SystemButtons.Max) && PointInSystemButton(mouseDownPoint, SystemButtons.Max))
            {
                // Toggles between Maximized and Normal with the same text-blanking steps as the
                // double-click handler, then repaints the buttons.
                if (WindowState == FormWindowState.Maximized)
                {
                    String text = Text;
                    Text = "";
                    WindowState = FormWindowState.Normal;
                    Text = text;
                }
                else
                {
                    String text = Text;
                    Text = "";
                    WindowState = FormWindowState.Maximized;
                    Text = text;
                }
                using (Graphics g = CreateGraphics()) DrawUI(g);
            }
            else if (PointInSystemButton(e.Location, SystemButtons.Min) && PointInSystemButton(mouseDownPoint, SystemButtons.Min))
            {
                // Returns straight away; the form does not repaint here.
                WindowState = FormWindowState.Minimized;
                return;
                //其他事件交给相应的处理方法
            }
            else if (PointInSystemButton(e.Location, SystemButtons.Menu) && PointInSystemButton(mouseDownPoint, SystemButtons.Menu))
            {
                // The strip opens just under the button, offset by the title height, and the
                // return means SystemButtonMenuClick is not raised.
                if (SystemButtonContextMenuStrip != null)
                {
                    Point p = GetSystemButtonLocation(SystemButtons.Menu);
                    p.Offset(0, ImageTopCenter.Height);
                    SystemButtonContextMenuStrip.Show(this, p);
                    return;
                }

                EventHandler eventhander = (EventHandler)Events[_SystemButtonMenuClick];//触发系统菜单按钮单击事件
                if (eventhander != null)
                    eventhander(sender, null);
            }
            else if (mouseDown)
            {
                // Ends a drag that began in MouseDown.
                mouseDown = false;
                if (this.MouseDownSign == MDSign.Title && !MoveShow)
                {
                    // An outline drag is committed here: the form jumps to the outline's position
                    // and the outline is hidden; every other drag only needs Opacity restored.
                    Location = mf.Location;
                    mf.Visible = false;
                }
                else if (Opacity < 1)
                    Opacity = 1;
                // Raised for every ended press that reaches this branch, whether or not anything
                // moved.
                EventHandler eventhander = (EventHandler)Events[_ReSizeEnd];//触发窗体大小改变事件
                if (eventhander != null)
                    eventhander(sender, null);
            }

        }
        
        #endregion
    }
}
