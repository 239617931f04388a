/*
 * Draws a borderless form's whole frame from skin images and runs its own system buttons, window
 * moves and edge resizing from raw mouse events. Mouse moves with no button held hit-test the
 * pointer, set the cursor and store the zone in MouseDownSign. MouseDown records where the press
 * started, the form's size and its position, and for a title press may show the MoveForm instance
 * mf as a drag preview. MouseMove then moves or resizes from those saved values, and MouseUp
 * applies the move, restores opacity and raises ReSizeEnd. Each repaint goes through UI_Paint,
 * which reads the live pointer state to pick each button's image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices; //为窗体提供消息事件用到该名称空间

namespace SmileUI
{
    public partial class UIForm : Form
    {
        public UIForm()
        {
            // Only designer setup runs here; the Load, Paint and mouse handlers it wires do all of
            // the skinning and hit-testing.
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// Private keys for the form's EventHandlerList. Each custom event below stores its
        /// handlers under one of these instances, and the raise sites look the handlers up with the
        /// same object.
        /// </summary>
        private readonly object _SystemButtonMenuClick = new object();

        private readonly object _ReSizeBegin = new object();

        private readonly object _ReSizeEnd = new object();

        /// <summary>
        /// Backing fields for the skin images. A null field makes the matching property getter
        /// return a built-in resource instead, so setting a property to null brings back the
        /// default image.
        /// </summary>
        private Image Image_TopLeft;

        private Image Image_TopLeft1;

        private Image Image_TopCenter;

        private Image Image_TopRight;

        private Image Image_TopRight1;

        private Image Image_CenterLeft;

        private Image Image_CenterRight;

        private Image Image_BottomLeft;

        private Image Image_BottomCenter;

        private Image Image_BottomRight;

        private Image Image_LeftBottom;

        private Image Image_RightBottom;

        private Image Image_SystemClose;

        private Image Image_SystemCloseOn;

        private Image Image_SystemCloseDown;

        private Image Image_SystemMax;

        private Image Image_SystemMaxOn;

        private Image Image_SystemMaxDown;

        private Image Image_SystemMin;

        private Image Image_SystemMinOn;

        private Image Image_SystemMinDown;

        private Image Image_SystemMenu;

        private Image Image_SystemMenuOn;

        private Image Image_SystemMenuDown;

        /// <summary>
        /// When this is set, releasing the mouse on the menu button shows this strip below the
        /// button, and SystemButtonMenuClick is not raised.
        /// </summary>
        private ContextMenuStrip _SystemButtonMenu;

        /// <summary>
        /// X is the gap between the form's right edge and the right side of the Close button, and Y
        /// is the top offset of every button. With the default (5,5), a form 300 wide and a Close
        /// image 20 wide, Close is drawn at x=275, y=5.
        /// </summary>
        private Point _SystemButtonPossition = new Point(5, 5);

        /// <summary>
        /// Controls both drawing and hit-testing of the menu button, and it also moves nothing
        /// else, because Menu is the leftmost button.
        /// </summary>
        private bool _MenuBox = true;

        /// <summary>
        /// Thickness in pixels of the edge band that counts as a resize grip. It also offsets the
        /// icon and the title. The BoardWidth setter keeps it between 1 and 32.
        /// </summary>
        private int Board_Width = 3;

        /// <summary>
        /// Read only during a drag. When false, a press on an edge or corner falls to the default
        /// case in MouseMove, so the form neither resizes nor raises ReSizeBegin.
        /// </summary>
        private bool _AllowChangeSize = true;

        /// <summary>
        /// Opacity applied to the form during a resize or a live move. MouseUp sets the opacity
        /// back to 1 if it is below 1.
        /// </summary>
        private double _MoveOpacity = 1;

        /// <summary>
        /// When false, a title drag moves the mf preview window and the form jumps to it on
        /// release. When true, the form itself follows the pointer.
        /// </summary>
        private bool _MoveShow = false;

        [Category("行为"), Description("指示用户是否可以调整窗体口大小")]
        public bool AllowChangeSize
        {
            get { return _AllowChangeSize; }
            set { _AllowChangeSize = value; }
        }

        /// <summary>
        /// The attribute only tells the designer the default. The field's initial value of 1 is
        /// what the form actually starts with.
        /// </summary>
        [DefaultValue(1)]
        public double MoveOpacity
        {
            get { return _MoveOpacity; }
            set { _MoveOpacity = value; }
        }

        public bool MoveShow
        {
            get { return _MoveShow; }
            set { _MoveShow = value; }
        }

        /// <summary>
        /// Raised from MouseUp when the menu button is pressed and released with no
        /// SystemButtonContextMenuStrip set. The handler gets the form as sender and null as
        /// EventArgs.
        /// </summary>
        public event EventHandler SystemButtonMenuClick
        {
            add
            {
                Events.AddHandler(_SystemButtonMenuClick, value);
            }
            remove
            {
                Events.RemoveHandler(_SystemButtonMenuClick, value);
            }
        }

        /// <summary>
        /// Raised at most once per drag, on the first MouseMove that moves or resizes. The
        /// _firstMove flag enforces this, and the EventArgs passed is null.
        /// </summary>
        public event EventHandler ReSizeBegin
        {
            add
            {
                Events.AddHandler(_ReSizeBegin, value);
            }
            remove
            {
                Events.RemoveHandler(_ReSizeBegin, value);
            }
        }

        /// <summary>
        /// Raised on every MouseUp that ends a press recorded by MouseDown, even a plain click that
        /// moved nothing. The EventArgs passed is null.
        /// </summary>
        public event EventHandler ReSizeEnd
        {
            add
            {
                Events.AddHandler(_ReSizeEnd, value);
            }
            remove
            {
                Events.RemoveHandler(_ReSizeEnd, value);
            }
        }

        /// <summary>
        /// The setter clamps the value. Width is at least 64, and height is at least the height of
        /// the title strip image.
        /// </summary>
        public override Size MinimumSize
        {
            get
            {
                return base.MinimumSize;
            }
            set
            {
                // For example, setting (10,10) when ImageTopCenter is 30 high stores (64,30). The
                // getter returns the stored value unchanged.
                base.MinimumSize = new Size(Math.Max(64, value.Width), Math.Max(this.ImageTopCenter.Height, value.Height));
            }
        }

        /// <summary>
        /// Font used by UI_Paint for the caption, which is always drawn in white.
        /// </summary>
        private Font title_Font = new Font("Arial", 9, FontStyle.Bold);
        public Font TitleFont
        {
            get { return title_Font; }
            set { title_Font = value; }
        }

        public Image ImageTopLeft
        {
            get
            {
                if (Image_TopLeft == null)
                    return SmileUI.Properties.Resources.TopLeft;
                return Image_TopLeft;
            }
            set { Image_TopLeft = value; }
        }
        /// <summary>
        /// When unset, this falls back to ImageTopCenter rather than to a resource. The slot after
        /// ImageTopLeft then shows one more copy of the centre tile.
        /// </summary>
        public Image ImageTopLeft1
        {
            get
            {
                if (Image_TopLeft1 == null)
                    return ImageTopCenter;
                return Image_TopLeft1;
            }
            set { Image_TopLeft1 = value; }
        }
        /// <summary>
        /// The height of this image defines the title strip. It sets the top padding, the title hit
        /// area, the lowest allowed MinimumSize height, the icon placement and the height of the
        /// off-screen bitmap in UI_Paint.
        /// </summary>
        public Image ImageTopCenter
        {
            get
            {
                if (Image_TopCenter == null)
                    return SmileUI.Properties.Resources.TopCenter;
                return Image_TopCenter;
            }
            set { Image_TopCenter = value; }
        }
        public Image ImageTopRight
        {
            get
            {
                if (Image_TopRight == null)
                    return SmileUI.Properties.Resources.TopRight;
                return Image_TopRight;
            }
            set { Image_TopRight = value; }
        }
        /// <summary>
        /// Mirrors ImageTopLeft1. When unset, the slot left of ImageTopRight repeats the centre
        /// tile.
        /// </summary>
        public Image ImageTopRight1
        {
            get
            {
                if (Image_TopRight1 == null)
                    return ImageTopCenter;
                return Image_TopRight1;
            }
            set { Image_TopRight1 = value; }
        }
        /// <summary>
        /// Its width becomes the left Padding in UIForm_Load and the width of the tiled left
        /// border.
        /// </summary>
        public Image ImageCenterLeft
        {
            get
            {
                if (Image_CenterLeft == null)
                    return SmileUI.Properties.Resources.CenterLeft;
                return Image_CenterLeft;
            }
            set { Image_CenterLeft = value; }
        }
        public Image ImageCenterRight
        {
            get
            {
                if (Image_CenterRight == null)
                    return SmileUI.Properties.Resources.CenterRight;
                return Image_CenterRight;
            }
            set { Image_CenterRight = value; }
        }
        public Image ImageBottomLeft
        {
            get
            {
                if (Image_BottomLeft == null)
                    return SmileUI.Properties.Resources.BottomLeft;
                return Image_BottomLeft;
            }
            set { Image_BottomLeft = value; }
        }
        /// <summary>
        /// Its height becomes the bottom Padding, and the bottom border strip is tiled with this
        /// image.
        /// </summary>
        public Image ImageBottomCenter
        {
            get
            {
                if (Image_BottomCenter == null)
                    return SmileUI.Properties.Resources.BottomCenter;
                return Image_BottomCenter;
            }
            set { Image_BottomCenter = value; }
        }
        public Image ImageBottomRight
        {
            get
            {
                if (Image_BottomRight == null)
                    return SmileUI.Properties.Resources.BottomRight;
                return Image_BottomRight;
            }
            set { Image_BottomRight = value; }
        }
        public int BoardWidth//窗口边缘大小，为了可以使窗体调整大小
        {
            get { return Board_Width; }
            // Clamped into 1..32. A value of 0 stores 1, 50 stores 32, and 5 stays 5.
            set { Board_Width = Math.Max(1, Math.Min(32, value)); }
        }
        //第二排
        public Image ImageLeftBottom
        {
            get
            {
                if (Image_LeftBottom == null)
                    return SmileUI.Properties.Resources.LeftBottom;
                return Image_LeftBottom;
            }
            set { Image_LeftBottom = value; }
        }
        public Image ImageRightBottom//这里是右下角那个45度的图片
        {
            get
            {
                if (Image_RightBottom == null)
                    return SmileUI.Properties.Resources.RightBottom1;
                return Image_RightBottom;
            }
            set { Image_RightBottom = value; }
        }
        //窗体系统键，顾名思义啦
        public Image ImageSystemClose
        {
            // The width of the Close image anchors every other button. Max, Min and Menu are each
            // placed left of Close by subtracting widths from this one.
            get
            {
                if (Image_SystemClose == null)
                    return SmileUI.Properties.Resources.Close;
                return Image_SystemClose;
            }
            set { Image_SystemClose = value; }
        }
        public Image ImageSystemCloseOn
        {
            get
            {
                if (Image_SystemCloseOn == null)
                    return SmileUI.Properties.Resources.CloseOn;
                return Image_SystemCloseOn;
            }
            set { Image_SystemCloseOn = value; }
        }
        public Image ImageSystemCloseDown
        {
            get
            {
                if (Image_SystemCloseDown == null)
                    return SmileUI.Properties.Resources.CloseDown;
                return Image_SystemCloseDown;
            }
            set { Image_SystemCloseDown = value; }
        }
        public Image ImageSystemMax
        {
            get
            {
                if (Image_SystemMax == null)
                    return SmileUI.Properties.Resources.Max;
                return Image_SystemMax;
            }
            set { Image_SystemMax = value; }
        }
        public Image ImageSystemMaxOn
        {
            get
            {
                if (Image_SystemMaxOn == null)
                    return SmileUI.Properties.Resources.MaxOn;
                return Image_SystemMaxOn;
            }
            set { Image_SystemMaxOn = value; }
        }
        public Image ImageSystemMaxDown
        {
            get
            {
                if (Image_SystemMaxDown == null)
                    return SmileUI.Properties.Resources.MaxDown;
                return Image_SystemMaxDown;
            }
            set { Image_SystemMaxDown = value; }
        }
        public Image ImageSystemMin
        {
            get
            {
                if (Image_SystemMin == null)
                    return SmileUI.Properties.Resources.Min;
                return Image_SystemMin;
            }
            set { Image_SystemMin = value; }
        }
        public Image ImageSystemMinOn
        {
            get
            {
                if (Image_SystemMinOn == null)
                    return SmileUI.Properties.Resources.MinOn;
                return Image_SystemMinOn;
            }
            set { Image_SystemMinOn = value; }
        }
        public Image ImageSystemMinDown
        {
            get
            {
                if (Image_SystemMinDown == null)
                    return SmileUI.Properties.Resources.MinDown;
                return Image_SystemMinDown;
            }
            set { Image_SystemMinDown = value; }
        }
        public Image ImageSystemMenu
        {
            get
            {
                if (Image_SystemMenu == null)
                    return SmileUI.Properties.Resources.Menu;
                return Image_SystemMenu;
            }
            set { Image_SystemMenu = value; }
        }
        public Image ImageSystemMenuOn
        {
            get
            {
                if (Image_SystemMenuOn == null)
                    return SmileUI.Properties.Resources.MenuOn;
                return Image_SystemMenuOn;
            }
            set { Image_SystemMenuOn = value; }
        }
        public Image ImageSystemMenuDown
        {
            get
            {
                if (Image_SystemMenuDown == null)
                    return SmileUI.Properties.Resources.MenuDown;
                return Image_SystemMenuDown;
            }
            set { Image_SystemMenuDown = value; }
        }

        /// <summary>
        /// Read on every paint and hit-test, so a change takes effect on the next repaint.
        /// </summary>
        public Point SystemButtonPossition//窗体系统按钮（关闭，最大化，最小化，菜单）在右上角的坐标
        {
            get { return _SystemButtonPossition; }
            set { _SystemButtonPossition = value; }
        }
        /// <summary>
        /// When false, the menu button is neither drawn nor hit-tested, and pressing its area does
        /// nothing special.
        /// </summary>
        public bool MenuBox//是否显示菜单按钮
        {
            get { return _MenuBox; }
            set { _MenuBox = value; }
        }

        /// <summary> 
        /// 鼠标在窗体上点击的方向
        /// </summary>
        private enum MDSign { Default, Left, LeftTop, LeftBottom, Right, RightTop, RightBottom, Top, Bottom, Title };

        /// <summary>
        /// 窗体系统的按钮
        /// </summary>
        private enum SystemButtons { Close, Max, Min, Menu };

        /// <summary>
        /// Setting this to null makes a menu button release raise SystemButtonMenuClick instead of
        /// showing a menu.
        /// </summary>
        public ContextMenuStrip SystemButtonContextMenuStrip//系统按钮的菜单项
        {
            get { return _SystemButtonMenu; }
            set { _SystemButtonMenu = value; }
        }






        #endregion

        #region 无边框窗体移动与大小调整方法

        /// <summary>
        /// 当鼠标在窗体上按下时，（改变大小或者移动）可以理解为鼠标相对于窗体客户端开始点击的坐标不变，不管怎么变化，这个坐标固定。
        /// </summary>
        private Point mouseDownPoint = new Point();

        /// <summary>
        /// 鼠标点击时距离屏幕左上角坐标
        /// 用于调整窗体大小，让窗体勇往直前，就是说，鼠标拉大窗体时，点击方向的对应顶角坐标固定，其他顶角坐标可变。
        /// </summary>
        private Point mouseDownScreenPoint = new Point();

        /// <summary>
        /// 鼠标点击时窗体位置，
        /// 用于调整窗体大小，让窗体勇往直前，就是说，鼠标拉大窗体时，点击方向的对应顶角坐标固定，其他顶角坐标可变。
        /// </summary>
        Point mouseDownLocation = new Point();

        /// <summary>
        /// 鼠标点击时窗体大小
        /// 用于调整窗体大小，让窗体勇往直前，就是说，鼠标拉大窗体时，点击方向的对应顶角坐标固定，其他顶角坐标可变。
        /// </summary>
        Size mouseDownSize = new Size();

        /// <summary>
        /// 鼠标点击后，鼠标是否按下的标志。
        /// </summary>
        bool mouseDown = false;

        /// <summary>
        /// 鼠标点击的方向。
        /// </summary>
        MDSign MouseDownSign;

        #endregion

        #region 窗体移动方法

        /// <summary>
        /// Drag-preview window for title moves when MoveShow is false. MouseDown disposes it and
        /// creates a fresh instance for each such press.
        /// </summary>
        MoveForm mf = new MoveForm();

        #endregion

        #region 初始化，设置窗体大小可调整大事件上的刷新顺序事件

        /// <summary>
        /// Set to true by every MouseDown. It is cleared only when a ReSizeBegin handler is
        /// actually invoked, so the event fires once per drag.
        /// </summary>
        bool _firstMove = true;
        #endregion

        #region 与窗体加载和绘图相关的方法
        /// <summary>
        /// 当窗体加载时，设置其客户端边界。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UIForm_Load(object sender, EventArgs e)
        {
            //设置窗体客户端的大小
            this.Padding = new Padding(this.ImageCenterLeft.Width, this.ImageTopCenter.Height, this.ImageCenterRight.Width, this.ImageBottomCenter.Height);
        }

        /// <summary>
        /// 这里设置绘图。重载父类的OnpaintBackGround事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //这里不调用基类的OnPaintBackground
        }

        /// <summary>
        /// 窗体一刷新，就绘制背景
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UIForm_Paint(object sender, PaintEventArgs e)
        {
            //背景可能会绘制，比较暗，这里是一个空间一个大小，然后用专门绘图的类封装设备场景对应的每个像素。
            UI_Paint(e.Graphics);
        }

        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="g"></param>
        private void UI_Paint(Graphics g)
        {
            #region 创建画布（实际上是空间），然后全部抹黑一下 

            // The whole title strip is composed on this bitmap and copied to the form in one
            // DrawImage call. The icon is placed at (H-16-B)/2+B on both axes, where H is the
            // strip height and B is BoardWidth. With H=30 and B=3 that is 11/2+3 = 8 after integer
            // division, and the title starts 18 px further right, at x=26.
            Image tmp = new Bitmap(this.Width, this.ImageTopCenter.Height);
            //利用图像类创建gr对象（这个对象有点像java编程，屏幕画布临摹技术）
            Graphics gr = Graphics.FromImage(tmp);
            SolidBrush sb = new SolidBrush(Color.FromArgb(0, 0, 0, 0));
            //把tmp用透明色填满
            gr.FillRectangle(sb, 0, 0, tmp.Width, tmp.Height);
            // Clear sets every pixel of the strip to transparent. Only the images and text drawn
            // next carry colour, and gaps they leave do not change the form surface when tmp is
            // copied.
            gr.Clear(Color.FromArgb(0, 0, 0, 0));

            #endregion

            //窗体顶部
            gr.DrawImage(ImageTopLeft, 0, 0);
            //临摹技术，先在这个tmp上，然后扣住窗体最左边缘和最上边缘
            gr.DrawImage(ImageTopLeft1, ImageTopLeft.Width, 0);

            //四边角落描绘铺展上去
            using (TextureBrush tb = new TextureBrush(ImageTopCenter))
                gr.FillRectangle(tb,
                    ImageTopLeft.Width + ImageTopLeft1.Width,
                    0,
                    this.Width - ImageTopRight.Width - ImageTopRight1.Width - ImageTopLeft.Width - ImageTopLeft1.Width,
                    ImageTopCenter.Height);
            //又临摹一遍
            gr.DrawImage(ImageTopRight1, this.Width - ImageTopRight.Width - ImageTopRight1.Width, 0);
            // The left pieces sit at x=0, the right pieces are anchored to the right edge, and the
            // centre tile fills what lies between. With a width of 300 and left and right pieces
            // of 10 and 20 each, the tile runs from x=30 for 240 px, ImageTopRight1 sits at 270
            // and ImageTopRight at 290.
            gr.DrawImage(ImageTopRight, this.Width - ImageTopRight.Width, 0);

            //画图标
            gr.DrawIcon(Icon, new Rectangle(
                (ImageTopCenter.Height - 16 - BoardWidth) / 2 + BoardWidth,
                 (ImageTopCenter.Height - 16 - BoardWidth) / 2 + BoardWidth,
                16,
                16
                ));

            //画标题
            gr.DrawString(Text, TitleFont, Brushes.White,
                new System.Drawing.Rectangle(
                (ImageTopCenter.Height - 16 - BoardWidth) / 2 + BoardWidth + 18,
                (ImageTopCenter.Height - 16 - BoardWidth) / 2 + BoardWidth,
                tmp.Width - (BoardWidth + ImageTopCenter.Height + 3),
                tmp.Height - BoardWidth)
                ,
                System.Drawing.StringFormat.GenericDefault
                );

            #region 画系统按钮

            // Each button has three looks chosen at paint time from Control.MousePosition and
            // Control.MouseButtons: Down while the left button is held over it, On while hovering,
            // and normal otherwise. Any repaint therefore shows the current pointer state.
            Point point;
            //鼠标悬浮按钮上
            point = GetSystemButtonLocation(SystemButtons.Close);
            // Close is always drawn. Max, Min and Menu are drawn only when MaximizeBox,
            // MinimizeBox and MenuBox are true.
            if (PointInSystemButton(this.PointToClient(Control.MousePosition), SystemButtons.Close))
            {
                if (Control.MouseButtons == MouseButtons.Left) //鼠标按下按钮
                    gr.DrawImage(ImageSystemCloseDown, point);
                else gr.DrawImage(ImageSystemCloseOn, point); //悬浮按钮上
            }
            else gr.DrawImage(ImageSystemClose, point);


            //画最大化按钮
            if (MaximizeBox)
            {
                // GetSystemButtonLocation and PointInSystemButton use the same right-to-left
                // layout, so each drawn image and its hit area line up.
                point = GetSystemButtonLocation(SystemButtons.Max);
                if (PointInSystemButton(this.PointToClient(Control.MousePosition), SystemButtons.Max))
                {
                    if (Control.MouseButtons == MouseButtons.Left) //鼠标按下按钮
                        gr.DrawImage(ImageSystemMaxDown, point);
                    else gr.DrawImage(ImageSystemMaxOn, point); //悬浮按钮上

                }
                else gr.DrawImage(ImageSystemMax, point);
            }
            //画最小化按钮
            if (MinimizeBox)
            {
                // Min moves left past the Max image only when MaximizeBox is true, so hiding Max
                // leaves no gap.
                point = GetSystemButtonLocation(SystemButtons.Min);
                if (PointInSystemButton(this.PointToClient(Control.MousePosition), SystemButtons.Min))
                {
                    if (Control.MouseButtons == MouseButtons.Left) //鼠标按下按钮
                        gr.DrawImage(ImageSystemMinDown, point);
                    else gr.DrawImage(ImageSystemMinOn, point); //悬浮按钮上
                }
                else gr.DrawImage(ImageSystemMin, point);
            }

            //如果存在菜单系统按钮
            if (MenuBox)
            {
                // Menu is the leftmost button, shifted past whichever of Max and Min are shown.
                point = GetSystemButtonLocation(SystemButtons.Menu);
                //鼠标悬浮在菜单系统按钮之上
                if (PointInSystemButton(this.PointToClient(Control.MousePosition), SystemButtons.Menu))
                {
                    //如果鼠标按下按钮
                    if (Control.MouseButtons == MouseButtons.Left) //鼠标按下按钮
                        gr.DrawImage(ImageSystemMenuDown, point);
                    else //悬浮按钮上
                        gr.DrawImage(ImageSystemMenuOn, point);
                }
                else
                    gr.DrawImage(ImageSystemMenu, point);
            }
            #endregion
            gr.Save();
            //最后添加
            g.DrawImage(tmp, 0, 0);
            // tmp has to stay alive until it has been drawn onto g. Only after that are the
            // bitmap, its Graphics and the brush released.
            gr.Dispose();
            tmp.Dispose();
            sb.Dispose();

            #region 扣住全背景边边角角的地方，然后最上一层一层描材料覆盖在背景和那张纸张上面。
            //控制窗体边界大小,左边，然后从头上第一个像素点开始平铺
            using (TextureBrush leftBrush = new TextureBrush(ImageCenterLeft))
                g.FillRectangle(leftBrush,
                    0,
                    ImageTopLeft.Height,
                    ImageCenterLeft.Width,
                    this.Height - ImageTopLeft.Height - ImageBottomLeft.Height);
            //平铺右边边界
            TextureBrush rightBrush = new TextureBrush(ImageCenterRight);
            // TextureBrush tiles from the graphics origin. This shift starts the pattern at the
            // right strip's own top-left corner. The left strip sits at x=0 and needs no
            // horizontal shift.
            rightBrush.TranslateTransform(this.Width - ImageCenterRight.Width, ImageTopRight.Height);
            //填充多边形。
            g.FillRectangle(rightBrush,
                this.Width - ImageCenterRight.Width,
                ImageTopRight.Height,
                ImageCenterRight.Width,
                this.Height - ImageTopRight.Height - ImageBottomRight.Height);
            // The right brush is created without a using block, so it is disposed here by hand
            // once the strip is filled.
            rightBrush.Dispose();


            //螺丝贴在左下角
            g.DrawImage(ImageLeftBottom, 0, this.Height - ImageLeftBottom.Height);
            // ImageLeftBottom sits in the very corner, and ImageBottomLeft sits just right of it.
            // The tiled bottom strip starts after both.
            g.DrawImage(ImageBottomLeft, ImageLeftBottom.Width, this.Height - ImageBottomLeft.Height);

            //中心部分贴边框
            TextureBrush bottomBrush = new TextureBrush(ImageBottomCenter);
            // The tiling is aligned the same way here so the bottom pattern starts at the
            // rectangle's top-left corner rather than at (0, 0). The strip runs between the
            // corner and bottom pieces on both sides.
            bottomBrush.TranslateTransform(ImageLeftBottom.Width + ImageBottomLeft.Width, this.Height - ImageBottomCenter.Height);
            // With a width of 300, LeftBottom 10, BottomLeft 20, BottomRight 20 and RightBottom
            // 10, the strip starts at x=30 and is 240 wide.
            g.FillRectangle(bottomBrush,
                ImageLeftBottom.Width + ImageBottomLeft.Width, this.Height - ImageBottomCenter.Height,
                this.Width - ImageLeftBottom.Width - ImageBottomLeft.Width - ImageBottomRight.Width - ImageRightBottom.Width,
                ImageBottomCenter.Height
                );
            bottomBrush.Dispose();
            //右下角那个45度底角
            g.DrawImage(ImageRightBottom, this.Width - ImageRightBottom.Width, this.Height - ImageRightBottom.Height);
            // ImageBottomRight sits immediately left of the corner image, mirroring the pair on
            // the left side.
            g.DrawImage(ImageBottomRight, this.Width - ImageBottomRight.Width - ImageRightBottom.Width, this.Height - ImageBottomRight.Height);

            #endregion
        }

        #endregion

        #region 鼠标事件重载
        //鼠标按下时
        private void UIForm_MouseDown(object sender, MouseEventArgs e)
        {
            //如果鼠标按下在窗体左上角区域，那么就把左键菜单显示在这个区域下方。
            if (PointInRec(e.Location, new Rectangle(BoardWidth, BoardWidth, ImageTopCenter.Height, ImageTopCenter.Height)))
            {
                // The hot area is a square as tall as the title strip with its corner at (B,B).
                // The menu opens just below the strip at (B, strip height).
                this.contextMenuLeftTop.Show(this, new Point(BoardWidth, ImageTopCenter.Height));
                // Returning here leaves mouseDown unchanged, so clicking the icon area starts no
                // drag.
                return;
            }

            //如果点击了，窗口系统按钮（最大化，最小化，，菜单）
            if (PointInSystemButton(e.Location, SystemButtons.Close) ||
                PointInSystemButton(e.Location, SystemButtons.Menu) ||
                PointInSystemButton(e.Location, SystemButtons.Max) ||
                PointInSystemButton(e.Location, SystemButtons.Min)
                )
            {
                // Repaints at once so the pressed image shows, because Control.MouseButtons
                // already reports Left during this event.
                using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                // Stored so MouseUp can require the press and the release to be on the same
                // button. mouseDown is not set, so no drag follows.
                mouseDownPoint = e.Location;
                return;
            }

            //上面两种情况，如果都没有发生的话，就记录鼠标按下时的位置和窗体大小。
            mouseDownPoint = e.Location;
            // The screen point is what the left and top resize cases measure the pointer's travel
            // against, since e.Location shifts whenever the form moves.
            mouseDownScreenPoint = this.PointToScreen(e.Location);
            mouseDownSize = this.Size;
            mouseDownLocation = this.Location;

            // A new preview is created only when none is showing, live moves are off and the press
            // lands in the title rectangle.
            if (!mf.Visible &&
                MoveShow == false &&
                this.PointInTitle(e.Location))
            {
                // The old preview is disposed before a new one is made, so only one instance
                // exists at a time.
                mf.Dispose();
                mf = new MoveForm();
                // The preview is one pixel larger than the form in each direction and starts at
                // the form's location. It is shown at opacity 0 and then raised to 1.
                mf.Size = new Size(this.Size.Width + 1, this.Size.Height + 1);
                mf.Location = this.Location;
                mf.Opacity = 0;
                mf.Show();
                mf.Opacity = 1;

            }
            // From here on MouseMove treats the gesture as a drag, and the next mouse-up finishes
            // it.
            mouseDown = true;
            // Lets this drag raise ReSizeBegin once, on its first effective move.
            _firstMove = true;
        }

        //鼠标抬起时
        private void UIForm_MouseUp(object sender, MouseEventArgs e)
        {
            //如果是系统关闭按钮，点击按键被松开。
            if (PointInSystemButton(e.Location, SystemButtons.Close) &&
                PointInSystemButton(mouseDownPoint, SystemButtons.Close)
                )
            {
                // Closing needs both the press and the release inside Close, so sliding off the
                // button before releasing cancels it.
                this.Close();
                return;
            }
            //如果是点击窗口最大化
            if (PointInSystemButton(e.Location, SystemButtons.Max) &&
                PointInSystemButton(mouseDownPoint, SystemButtons.Max)
                )
            {
                //如果此时窗口状态是正常的话
                if (this.WindowState == FormWindowState.Normal)
                {
                    // Text is blanked while WindowState changes and put back afterwards. The title
                    // double-click runs the same sequence.
                    string str = Text;
                    Text = "";
                    this.WindowState = FormWindowState.Maximized;
                    // The menu item's caption is kept in step here, because
                    // 最大化ToolStripMenuItem_Click decides its direction from this caption.
                    this.最大化ToolStripMenuItem.Text = "还原";
                    Text = str;
                }
                //如果此时窗口状态是最大化的话
                else
                {
                    string str = Text;
                    Text = "";
                    this.WindowState = FormWindowState.Normal;
                    this.最大化ToolStripMenuItem.Text = "最大化";
                    Text = str;
                }
                // Repaints right away so the frame and button positions match the new window size.
                using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                return;
            }
            //如果是点击窗口最小化
            if (PointInSystemButton(e.Location, SystemButtons.Min) &&
                PointInSystemButton(mouseDownPoint, SystemButtons.Min)
                )
            {
                // Minimizes without touching the maximize caption, so restoring returns the form
                // to its previous state.
                this.WindowState = FormWindowState.Minimized;
                return;
            }
            //如果是点击窗口菜单键
            if (PointInSystemButton(e.Location, SystemButtons.Menu) &&
                PointInSystemButton(mouseDownPoint, SystemButtons.Menu)
                )
            {
                // The menu opens below the menu button: its drawn location pushed down by the
                // strip height.
                if (this.SystemButtonContextMenuStrip != null)
                {
                    Point p = GetSystemButtonLocation(SystemButtons.Menu);
                    p.Offset(0, ImageTopCenter.Height);
                    SystemButtonContextMenuStrip.Show(this, p);
                    return;
                }
                else
                {
                    // Handlers are read from the Events list under the same key used by the add
                    // accessor.
                    EventHandler evh = (EventHandler)Events[_SystemButtonMenuClick];
                    if (evh != null) evh(sender, null);
                    //将事件分发到外用对象的事件上
                    return;
                }
            }
            // Only presses that got through the whole of MouseDown set mouseDown. Icon and system
            // button presses return earlier and skip this block.
            if (mouseDown)
            {
                mouseDown = false;

                // For a preview move, the form jumps to wherever the preview ended up, and the
                // preview is hidden rather than disposed.
                if (MouseDownSign == MDSign.Title && MoveShow == false)
                {
                    this.Location = mf.Location;
                    mf.Visible = false;
                }
                else
                {
                    // Undoes the MoveOpacity applied during a resize or a live move.
                    if (this.Opacity < 1)
                        this.Opacity = 1;
                }
                // Raised for every finished press, including ones that only clicked without
                // moving.
                EventHandler evh2 = (EventHandler)Events[_ReSizeEnd];
                if (evh2 != null) evh2(sender, null);
            }
        }

        private void UIForm_MouseMove(object sender, MouseEventArgs e)
        {
            #region 移动窗体方法
            // The drag branch works from the state MouseDown saved. The hover branch below sets
            // the cursor and MouseDownSign.
            if (mouseDown)
            {
                // MouseDownSign is set only while no button is held, so it stays fixed for the
                // whole drag and the edge being dragged cannot switch mid-gesture. With
                // AllowChangeSize false an edge or corner press acts as Default; the title still moves.
                switch (MouseDownSign == MDSign.Title || AllowChangeSize ? MouseDownSign : MDSign.Default)
                {
                    case MDSign.Title:
                        if (MoveShow == false)
                        {
                            // Keeps the grab point under the pointer. For a press at client
                            // (40,10) with the pointer now at screen (500,300), the preview goes
                            // to (460,290).
                            mf.Left = this.PointToScreen(e.Location).X - mouseDownPoint.X;
                            mf.Top = this.PointToScreen(e.Location).Y - mouseDownPoint.Y;
                        }
                        else
                        {
                            // Moves the form itself with the same offset calculation, when
                            // MoveShow is true.
                            this.Left = this.PointToScreen(e.Location).X - mouseDownPoint.X;
                            this.Top = this.PointToScreen(e.Location).Y - mouseDownPoint.Y;
                        }
                        break;
                    // The form's origin does not move here, so client coordinates measure the
                    // pointer's travel directly. A 300×200 form pressed at (298,198) and dragged
                    // to (320,210) becomes 322×212.
                    case MDSign.RightBottom:
                        //设置宽度，用于鼠标右侧下侧拉伸
                        this.Width = mouseDownSize.Width + e.Location.X - mouseDownPoint.X;
                        //高度
                        this.Height = mouseDownSize.Height + e.Location.Y - mouseDownPoint.Y;
                        using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                        break;
                    // Only the height changes, by the vertical travel since the press.
                    case MDSign.Bottom://鼠标在窗体下边
                        //设置高度，用于鼠标下侧拉伸
                        this.Height = mouseDownSize.Height + e.Location.Y - mouseDownPoint.Y;
                        using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                        break;
                    // Only the width changes, by the horizontal travel since the press.
                    case MDSign.Right:
                        //设置宽度，用于鼠标右侧拉伸
                        this.Width = mouseDownSize.Width + e.Location.X - mouseDownPoint.X;
                        using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                        break;
                    // Left and Top follow the pointer, and width and height shrink by the
                    // pointer's screen travel, so the right and bottom edges stay put. A pointer
                    // moved 10 px left widens a 300-wide form to 310 and moves its left edge 10 px
                    // left.
                    case MDSign.LeftTop:
                        //窗体右下角触底
                        this.Left = Control.MousePosition.X - mouseDownPoint.X;
                        this.Top = Control.MousePosition.Y - mouseDownPoint.Y;

                        this.Width = mouseDownSize.Width - (Control.MousePosition.X - mouseDownScreenPoint.X);
                        this.Height = mouseDownSize.Height - (MousePosition.Y - mouseDownScreenPoint.Y);

                        using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                        break;
                    // Moving the left edge uses screen coordinates, because the form's origin
                    // moves during the drag.
                    case MDSign.Left:
                        this.Width = mouseDownSize.Width - (Control.MousePosition.X - mouseDownScreenPoint.X);
                        this.Left = Control.MousePosition.X - mouseDownPoint.X;
                        using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                        break;
                    // Same as Left, on the vertical axis: Top follows the pointer and the height
                    // shrinks by the travel.
                    case MDSign.Top:
                        this.Top = Control.MousePosition.Y - mouseDownPoint.Y;
                        this.Height = mouseDownSize.Height - (Control.MousePosition.Y - mouseDownScreenPoint.Y);
                        using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                        break;
                    // The left edge moves with the pointer, and the bottom edge follows the
                    // downward screen travel.
                    case MDSign.LeftBottom:
                        this.Left = Control.MousePosition.X - mouseDownPoint.X;
                        this.Width = mouseDownSize.Width - (Control.MousePosition.X - mouseDownScreenPoint.X);
                        this.Height = mouseDownSize.Height + (Control.MousePosition.Y - mouseDownScreenPoint.Y);
                        using (Graphics g = this.CreateGraphics()) UI_Paint(g);

                        break;
                    // The top edge moves with the pointer, and the right edge follows the
                    // horizontal screen travel.
                    case MDSign.RightTop:
                        this.Top = Control.MousePosition.Y - mouseDownPoint.Y;
                        this.Width = mouseDownSize.Width + Control.MousePosition.X - mouseDownScreenPoint.X;
                        this.Height = mouseDownSize.Height - (Control.MousePosition.Y - mouseDownScreenPoint.Y);
                        using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                        break;
                    // Default presses, and edge presses while AllowChangeSize is false, end here
                    // without changing opacity or raising ReSizeBegin.
                    default:
                        return;
                }

                // A live move or a resize shows the form at MoveOpacity; MouseUp restores it.
                if (MouseDownSign != MDSign.Title || MoveShow)
                    this.Opacity = MoveOpacity;

                // Handlers are looked up fresh on each move, but they are invoked only while
                // _firstMove is still true.
                EventHandler evh = (EventHandler)Events[_ReSizeBegin];

                if (evh != null && _firstMove)
                {
                    _firstMove = false;
                    evh(sender, null);
                    // Only direct children whose type is exactly DataGridView are invalidated.
                    // Nested or derived grids are not.
                    foreach (Control ctr in this.Controls)
                    {
                        if (ctr.GetType() == typeof(DataGridView))
                        {
                            ctr.Invalidate();
                        }
                    }
                }
            }
            #endregion
            #region 鼠标悬浮在窗体上时，指针的设置
            else   //如果鼠标没有按下的话，那么久可以确定指针是否设置为箭头指针，十字线指针这几个状态。
            {
                /*下面部分用于判断鼠标能不能调整窗体大小*/
                if (pointInLeftBoard(e.Location) && pointInTopBoard(e.Location))
                {
                    // Corners are tested before single edges, so the B×B squares where two bands
                    // overlap get diagonal cursors. With B=3, point (2,2) lies in both the left
                    // and the top band and becomes LeftTop.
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
                else
                {
                    // Outside every edge band, the title rectangle still gets the default cursor
                    // but records Title, so a press there moves the form.
                    if (PointInTitle(e.Location))
                    {
                        this.Cursor = Cursors.Default;
                        MouseDownSign = MDSign.Title;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        MouseDownSign = MDSign.Default;
                    }
                }

                // Repaints on hover only while neither the left nor the right button is held, so
                // the button hover images follow the pointer.
                if (MouseButtons != MouseButtons.Left &&  //鼠标左右按钮都没有按下
                     MouseButtons != MouseButtons.Right)
                {
                    using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                }
            }
            #endregion
        }

        #endregion

        #region 界面控制
        /*下面是几个逻辑判断点，如果点击的点在这个范围，则返回不同方向的按钮，鼠标指针状态属性*/
        private bool PointInTitle(Point point)
        {
            //标题不能和图标部分靠得太近
            if (point.X >= Board_Width &&
                point.X <= this.Width - Board_Width &&
                point.Y >= Board_Width &&

                point.Y <= this.ImageTopCenter.Height)
                return true;
            // All four bounds are inclusive. With a width of 300, B=3 and a strip height of 30, x
            // from 3 to 297 and y from 3 to 30 count as title, which includes the icon and the
            // buttons. MouseDown checks those two first, and the hover code checks the edges
            // first.
            return false;
        }
        /// <summary>
        /// 在某个矩形范围（rec）点击，就可以返回真
        /// </summary>
        /// <param name="point"></param>
        /// <param name="rec"></param>
        /// <returns></returns>
        private bool PointInRec(Point point, Rectangle rec)
        {
            // Right and bottom are inclusive here, unlike Rectangle.Contains, so a rectangle of
            // width W accepts W+1 columns.
            if (point.X >= rec.Left &&
                point.X <= rec.Left + rec.Width &&

                point.Y >= rec.Top &&
                point.Y <= rec.Top + rec.Height)
                return true;
            return false;
        }

        #region 嵌套函数

        /// <summary>
        /// 点击时，捕获鼠标移动的坐标是否在左边边界上
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool pointInLeftBoard(Point point)
        {
            // The band is inclusive, so with B=3 the columns x=0 through 3 count as the left edge
            // over the full height.
            if (point.X >= 0 &&
                point.X <= Board_Width &&

                point.Y >= 0 &&
                point.Y <= this.Height
                )
                return true;
            return false;
        }
        /// <summary>
        /// 点击时，捕获的坐标时候在上面边界
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool pointInTopBoard(Point point)
        {
            // The top band covers rows 0..B across the full width, which overlaps the top of the
            // title rectangle.
            if (point.X >= 0 &&
                point.X <= this.Width &&

                point.Y >= 0 &&
                point.Y <= Board_Width
                )
                return true;
            return false;
        }
        /// <summary>
        /// 点击时，捕获的坐标是否在右边边界上
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool pointInRightBoard(Point point)
        {
            // The right band is the columns from Width-B to Width, over the full height.
            if (point.X >= this.Width - Board_Width &&
                point.X <= this.Width &&

                point.Y >= 0 &&
                point.Y <= this.Height
                )
                return true;
            return false;
        }
        /// <summary>
        /// 点击时，捕获的坐标是否在下面边界上
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool pointInBottomBoard(Point point)
        {
            // The bottom band is the rows from Height-B to Height, across the full width.
            if (point.X >= 0 &&
                point.X <= this.Width &&

                point.Y >= this.Height - Board_Width &&
                point.Y <= this.Height
                )
                return true;
            return false;
        }

        #endregion

        #region 弹窗
        private void 最大化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The direction of the toggle depends only on this item's caption, not on WindowState;
            // the Max button and the title double-click keep the caption in step.
            if (this.最大化ToolStripMenuItem.Text == "最大化")
            {
                this.WindowState = FormWindowState.Maximized;
                this.最大化ToolStripMenuItem.Text = "还原";
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                this.最大化ToolStripMenuItem.Text = "最大化";
            }
        }

        /// <summary>
        /// Minimizes the form; the maximize caption is left as it is.
        /// </summary>
        private void 最小化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Closes the form the same way a release on the Close button does.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #endregion

        /// <summary>
        /// A left double-click in the title toggles between maximized and normal, using the same
        /// steps as the Max button.
        /// </summary>
        private void UIForm_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // With no braces, this condition guards the whole if/else that follows, so other
            // double-clicks do nothing.
            if (this.PointInTitle(e.Location) && e.Button == MouseButtons.Left)
                if (this.WindowState == FormWindowState.Normal)
                {
                    string str = Text;
                    Text = "";
                    this.WindowState = FormWindowState.Maximized;
                    this.最大化ToolStripMenuItem.Text = "还原";
                    Text = str;
                }
                else
                {
                    string str = Text;
                    Text = "";
                    this.WindowState = FormWindowState.Normal;
                    this.最大化ToolStripMenuItem.Text = "最大化";
                    Text = str;
                }
        }

        /// <summary>
        /// Closes the form whenever it is invoked as a click handler.
        /// </summary>
        private void smileButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 系统按钮
        /// <summary>
        /// 判断鼠标当前位置某系统按钮上的真值函数
        /// </summary>
        /// <param name="point"></param>
        /// <param name="button"></param>
        /// <returns></returns>
        private bool PointInSystemButton(Point point, SystemButtons button)
        {
            // Buttons are laid out from the right: Close, then Max, Min and Menu. The comparisons
            // are strict, so edge pixels do not count. With a width of 300, position (5,5) and
            // 20-wide images, Close hits for x in (275,295) and Max for x in (255,275).
            switch (button)
            {
                case SystemButtons.Close:
                    if (point.X > this.Width - SystemButtonPossition.X - ImageSystemClose.Width)
                        if (point.X < this.Width - SystemButtonPossition.X)
                            if (point.Y > SystemButtonPossition.Y)
                                if (point.Y < SystemButtonPossition.Y + ImageSystemClose.Height)
                                    return true;
                    return false;
                case SystemButtons.Max:
                    // Max is hit-tested only when MaximizeBox is true, so a hidden Max never
                    // reacts.
                    if (MaximizeBox)
                        if (point.X > this.Width - SystemButtonPossition.X - ImageSystemClose.Width - ImageSystemMax.Width)
                            if (point.X < this.Width - SystemButtonPossition.X - ImageSystemClose.Width)
                                if (point.Y > SystemButtonPossition.Y)
                                    if (point.Y < SystemButtonPossition.Y + ImageSystemMax.Height)
                                        return true;
                    return false;
                case SystemButtons.Min:
                    if (MinimizeBox)
                    {
                        // Min's right edge is Close's left edge, moved further left by the Max
                        // width only when Max is shown.
                        int x = (this.Width - SystemButtonPossition.X - ImageSystemClose.Width);
                        if (MaximizeBox)
                            x -= ImageSystemMax.Width;
                        if (point.X > x - ImageSystemMin.Width)
                            if (point.X < x)
                                if (point.Y > SystemButtonPossition.Y)
                                    if (point.Y < SystemButtonPossition.Y + ImageSystemMin.Height)
                                        return true;
                        return false;
                    }
                    else
                        return false;
                case SystemButtons.Menu:
                    if (MenuBox)
                    {
                        // Menu's right edge steps past Close and then past each shown Max and Min.
                        int x = (this.Width - SystemButtonPossition.X - ImageSystemClose.Width);
                        if (MaximizeBox)
                            x -= ImageSystemMax.Width;
                        if (MinimizeBox)
                            x -= ImageSystemMin.Width;
                        if (point.X > x - ImageSystemMenu.Width)
                            if (point.X < x)
                                if (point.Y > SystemButtonPossition.Y)
                                    if (point.Y < SystemButtonPossition.Y + ImageSystemMenu.Height)
                                        return true;
                        return false;
                    }
                    else
                        return false;
                // SystemButtons has four members and each is handled above, so only a cast value
                // reaches this branch.
                default:
                    MessageBox.Show("逻辑出错");
                    return false;
            }

        }

        /// <summary>
        /// 获取系统按钮在客户端窗体上贴贴图标的坐标
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        private Point GetSystemButtonLocation(SystemButtons button)
        {
            // Returns the top-left corner for drawing each button, with the same spacing as the
            // hit test. Hidden buttons give Point.Empty, which UI_Paint never draws because it
            // checks the flags first.
            switch (button)
            {
                case SystemButtons.Close:
                    return new Point(this.Width - SystemButtonPossition.X - ImageSystemClose.Width,
                        SystemButtonPossition.Y);
                case SystemButtons.Max:
                    if (MaximizeBox)
                        return new Point(this.Width - SystemButtonPossition.X - ImageSystemClose.Width - ImageSystemMax.Width,
                            SystemButtonPossition.Y);
                    else
                        return Point.Empty;
                case SystemButtons.Min:
                    if (MinimizeBox)
                    {
                        int x = (this.Width - SystemButtonPossition.X - ImageSystemClose.Width);
                        if (MaximizeBox)
                            x -= ImageSystemMax.Width;
                        return new Point(x - ImageSystemMin.Width, SystemButtonPossition.Y);
                    }
                    else
                        return Point.Empty;
                case SystemButtons.Menu:
                    if (MenuBox)
                    {
                        int x = (this.Width - SystemButtonPossition.X - ImageSystemClose.Width);
                        if (MaximizeBox)
                            x -= ImageSystemMax.Width;
                        if (MinimizeBox)
                            x -= ImageSystemMin.Width;
                        return new Point(x - ImageSystemMenu.Width, SystemButtonPossition.Y);
                    }
                    else
                        return Point.Empty;
                default:
                    MessageBox.Show("逻辑出错");
                    return Point.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Repaints when the pointer leaves the form, so the button images go back to their normal
        /// look.
        /// </summary>
        private void UIForm_MouseLeave(object sender, EventArgs e)
        {
            using (Graphics g = this.CreateGraphics()) UI_Paint(g);
        }
    }
}
