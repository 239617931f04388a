/*
 * A borderless, skinned form with its own title bar, border and system buttons. These properties
 * let callers replace each border, title-bar and system-button image, and a getter falls back to a
 * built-in resource while its field is null. UI_Paint, Menu_Paint and the hit tests read every
 * image through these getters, so they always get a usable image. The custom events keep their
 * handlers in the form's Events list, keyed by private objects, and the mouse handlers raise them
 * with null EventArgs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;


namespace MiniWord
{
    /// <summary>
    /// SmileUI
    /// </summary>
    public partial class SmileUI_MiniWord : Form
    {
        /// <summary>
        /// InitializeComponent wires the Load, Paint and mouse handlers, so painting and dragging
        /// work only after it has run.
        /// </summary>
        public SmileUI_MiniWord()
        {
            InitializeComponent();
        }

        #region System Buttons

        /// <summary>
        /// UIForm_MouseMove sets this while no drag is active, to record which border band, corner
        /// or title area lies under the cursor. A later drag reads it to choose between moving and
        /// resizing. Default makes the drag branch return early, so nothing moves and ReSizeBegin
        /// is not raised.
        /// </summary>
        private enum MDSign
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
            Title,
        }

        /// <summary>
        /// When false, dragging an edge or corner does nothing, but dragging the title still moves
        /// the form.
        /// </summary>
        [Category("行为"),
        Description("指示用户是否可以调整窗体口大小")]
        public bool AllowChangeSize
        {
            get { return this._AllowChangeSize; }
            set { _AllowChangeSize = value; }
        }

        [DefaultValue(1)]
        public double MoveOpacity
        {
            get { return this._MoveOpacity; }
            set { _MoveOpacity = value; }
        }

        /// <summary>
        /// Raised on release over the menu button only when SystemButtonContextMenuStrip is null.
        /// The press must also have started on that button, and the size must be unchanged since
        /// the press.
        /// </summary>
        public event EventHandler SystemButtonMenuClick
        {
            add { Events.AddHandler(_SystemButtonMenuClick, value); }
            remove { Events.RemoveHandler(_SystemButtonMenuClick, value); }
        }
        /// <summary>
        /// Raised at most once per drag, on the first move that moves or resizes the form, because
        /// _firstMove is cleared at that point. A plain title drag counts as well.
        /// </summary>
        public event EventHandler ReSizeBegin
        {
            add { Events.AddHandler(_ReSizeBegin, value); }
            remove { Events.RemoveHandler(_ReSizeBegin, value); }
        }
        /// <summary>
        /// Raised on release after any press outside the icon area and the system buttons, even if
        /// the mouse never moved.
        /// </summary>
        public event EventHandler ReSizeEnd
        {
            add { Events.AddHandler(_ReSizeEnd, value); }
            remove { Events.RemoveHandler(_ReSizeEnd, value); }
        }

        public override System.Drawing.Size MinimumSize
        {
            get
            {
                return base.MinimumSize;
            }
            set
            {
                // Clamps the width to at least 64 and the height to at least the title image
                // height. For example, with a 30 px title image, setting (10, 5) gives (64, 30).
                base.MinimumSize = new Size(Math.Max(64, value.Width), Math.Max(this.ImageTopCenter.Height, value.Height));
            }
        }

        public Font TitleFont
        {
            get { return title_Font; }
            set { title_Font = value; }
        }

        /// <summary>
        /// Each image getter returns its resource default while the field is null, so assigning
        /// null restores the default.
        /// </summary>
        public Image ImageTopLeft
        {
            get
            {
                return this.Image_TopLeft == null ? MiniWord.Properties.Resources.TopLeft : this.Image_TopLeft;
            }
            set { this.Image_TopLeft = value; }
        }
        /// <summary>
        /// Unset, this falls back to ImageTopCenter rather than its own resource. The tiled centre
        /// strip then simply starts earlier.
        /// </summary>
        public Image ImageTopLeft1
        {
            get { return this.Image_TopLeft1 == null ? ImageTopCenter : this.Image_TopLeft1; }
            set { this.Image_TopLeft1 = value; }
        }
        /// <summary>
        /// Its height is the title-bar height. Padding, PointInTitle, MinimumSize, icon placement
        /// and the left-top menu area all depend on it.
        /// </summary>
        public Image ImageTopCenter
        {
            get
            {
                return this.Image_TopCenter == null ? MiniWord.Properties.Resources.TopCenter : this.Image_TopCenter;
            }
            set { this.Image_TopCenter = value; }
        }

        public Image ImageTopRight
        {
            get
            {
                return this.Image_TopRight == null ? MiniWord.Properties.Resources.TopRight : this.Image_TopRight;
            }
            set { this.Image_TopRight = value; }
        }
        public Image ImageTopRight1
        {
            get { return this.Image_TopRight1 == null ? ImageTopCenter : this.Image_TopRight1; }
            set { this.Image_TopRight1 = value; }
        }
        /// <summary>
        /// UIForm_Load reads its width into the left Padding only once. Changing it after Load
        /// repaints the border but leaves Padding as it was.
        /// </summary>
        public Image ImageCenterLeft
        {
            get
            {
                return this.Image_CenterLeft == null ? MiniWord.Properties.Resources.CenterLeft : this.Image_CenterLeft;
            }
            set { this.Image_CenterLeft = value; }
        }
        public Image ImageCenterRight
        {
            get
            {
                return this.Image_CenterRight == null ? MiniWord.Properties.Resources.CenterRight : this.Image_CenterRight;
            }
            set { this.Image_CenterRight = value; }
        }
        public Image ImageBottomLeft
        {
            get
            {
                return this.Image_BottomLeft == null ? MiniWord.Properties.Resources.BottomLeft : this.Image_BottomLeft;
            }
            set { this.Image_BottomLeft = value; }
        }
        public Image ImageBottomCenter
        {
            get
            {
                return this.Image_BottomCenter == null ? MiniWord.Properties.Resources.BottomCenter : this.Image_BottomCenter;
            }
            set { this.Image_BottomCenter = value; }
        }

        public Image ImageBottomRight
        {
            get
            {
                return this.Image_BottomRight == null ? MiniWord.Properties.Resources.BottomRight : this.Image_BottomRight;
            }
            set { this.Image_BottomRight = value; }
        }

        /// <summary>
        /// Clamped to 1..32, so 0 becomes 1 and 50 becomes 32. It sets the thickness of the resize
        /// grip bands and the left inset of the menu strip. The field's default of 3 bypasses this
        /// clamp.
        /// </summary>
        public int BoardWidth
        {
            get { return this.Board_Width; }
            set { this.Board_Width = Math.Max(1, Math.Min(32, value)); }
        }

        public Image ImageLeftBottom
        {
            get
            {
                return this.Image_LeftBottom == null ? MiniWord.Properties.Resources.LeftBottom : this.Image_LeftBottom;
            }
            set { this.Image_LeftBottom = value; }
        }

        public Image ImageRightBottom
        {
            get
            {
                return this.Image_RightBottom == null ? MiniWord.Properties.Resources.RightBottom : this.Image_RightBottom;
            }
            set { this.Image_RightBottom = value; }
        }

        /// <summary>
        /// The width of this image decides where every other system button sits. Buttons are laid
        /// out leftwards from Width - SystemButtonPossition.X. For example, with a form 300 wide, X
        /// = 5 and a 30 px close image, Close covers x 265..295 and Max ends at 265.
        /// </summary>
        public Image ImageSystemClose
        {
            get { return this.Image_SystemClose == null ? MiniWord.Properties.Resources.Close : this.Image_SystemClose; }
            set { this.Image_SystemClose = value; }
        }
        public Image ImageSystemCloseOn
        {
            get { return this.Image_SystemCloseOn == null ? MiniWord.Properties.Resources.CloseOn : this.Image_SystemCloseOn; }
            set { this.Image_SystemCloseOn = value; }
        }
        public Image ImageSystemCloseDown
        {
            get { return this.Image_SystemCloseDown == null ? MiniWord.Properties.Resources.CloseDown : this.Image_SystemCloseDown; }
            set { this.Image_SystemCloseDown = value; }
        }
        public Image ImageSystemMax
        {
            get { return this.Image_SystemMax == null ? MiniWord.Properties.Resources.Max : this.Image_SystemMax; }
            set { this.Image_SystemMax = value; }
        }
        public Image ImageSystemMaxOn
        {
            get { return this.Image_SystemMaxOn == null ? MiniWord.Properties.Resources.MaxOn : this.Image_SystemMaxOn; }
            set { this.Image_SystemMaxOn = value; }
        }
        public Image ImageSystemMaxDown
        {
            get { return this.Image_SystemMaxDown == null ? MiniWord.Properties.Resources.MaxDown : this.Image_SystemMaxDown; }
            set { this.Image_SystemMaxDown = value; }
        }
        public Image ImageSystemMin
        {
            get { return this.Image_SystemMin == null ? MiniWord.Properties.Resources.Min : this.Image_SystemMin; }
            set { this.Image_SystemMin = value; }
        }
        public Image ImageSystemMinOn
        {
            get { return this.Image_SystemMinOn == null ? MiniWord.Properties.Resources.MinOn : this.Image_SystemMinOn; }
            set { this.Image_SystemMinOn = value; }
        }
        public Image ImageSystemMinDown
        {
            get { return this.Image_SystemMinDown == null ? MiniWord.Properties.Resources.MinDown : this.Image_SystemMinDown; }
            set { this.Image_SystemMinDown = value; }
        }
        public Image ImageSystemMenu
        {
            get { return this.Image_SystemMenu == null ? MiniWord.Properties.Resources.Menu : this.Image_SystemMenu; }
            set { this.Image_SystemMenu = value; }
        }
        public Image ImageSystemMenuOn
        {
            get { return this.Image_SystemMenuOn == null ? MiniWord.Properties.Resources.MenuOn : this.Image_SystemMenuOn; }
            set { this.Image_SystemMenuOn = value; }
        }
        public Image ImageSystemMenuDown
        {
            get { return this.Image_SystemMenuDown == null ? MiniWord.Properties.Resources.MenuDown : this.Image_SystemMenuDown; }
            set { this.Image_SystemMenuDown = value; }
        }

        /// <summary>
        /// X is the gap from the right edge to the close button, and Y is the top offset shared by
        /// all system buttons.
        /// </summary>
        public Point SystemButtonPossition
        {
            get { return this._SystemButtonPossition; }
            set { this._SystemButtonPossition = value; }
        }

        /// <summary>
        /// When set, releasing on the menu button shows this strip just under the button, offset by
        /// the title height. SystemButtonMenuClick is then not raised.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip SystemButtonContextMenuStrip
        {
            get { return this._SystemButtonMenu; }
            set { _SystemButtonMenu = value; }
        }
        #endregion prop








        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        extern static IntPtr GetWindowDC(IntPtr handle);
    }
}
