using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace MiniWord
{
    /// <summary>
    /// SmileUI
    /// </summary>
    partial class SmileUI_MiniWord
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip contextMenuLeftTop;
        private System.Windows.Forms.ToolStripMenuItem 最大化ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 最小化ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuSystem;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuLeftTop = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.最大化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.最小化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSystem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuLeftTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuLeftTop
            // 
            this.contextMenuLeftTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.最大化ToolStripMenuItem,
            this.最小化ToolStripMenuItem,
            this.toolStripSeparator1,
            this.关闭ToolStripMenuItem});
            this.contextMenuLeftTop.Name = "contextMenuLeftTop";
            this.contextMenuLeftTop.ShowImageMargin = false;
            this.contextMenuLeftTop.Size = new System.Drawing.Size(86, 76);
            // 
            // 最大化ToolStripMenuItem
            // 
            this.最大化ToolStripMenuItem.Name = "最大化ToolStripMenuItem";
            this.最大化ToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.最大化ToolStripMenuItem.Text = "最大化";
            this.最大化ToolStripMenuItem.Click += new System.EventHandler(this.最大化ToolStripMenuItem_Click);
            // 
            // 最小化ToolStripMenuItem
            // 
            this.最小化ToolStripMenuItem.Name = "最小化ToolStripMenuItem";
            this.最小化ToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.最小化ToolStripMenuItem.Text = "最小化";
            this.最小化ToolStripMenuItem.Click += new System.EventHandler(this.最小化ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(82, 6);
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // contextMenuSystem
            // 
            this.contextMenuSystem.Name = "contextMenuSystem";
            this.contextMenuSystem.Size = new System.Drawing.Size(61, 4);
            // 
            // UIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.ClientSize = new System.Drawing.Size(557, 331);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SmileUI_MiniWord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UIForm";
            this.Load += new System.EventHandler(this.UIForm_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UIForm_MouseUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UIForm_MouseDoubleClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UIForm_Paint);
            this.SizeChanged += new System.EventHandler(this.UIForm_SizeChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UIForm_MouseDown);
            this.MouseLeave += new System.EventHandler(this.UIForm_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UIForm_MouseMove);
            this.contextMenuLeftTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region prop and argument

        /// <summary>
        /// 新单词自定义窗体
        /// 新单词 event
        /// </summary>
        private readonly object _ShowNewWord = new object();
        /// <summary>
        /// 搜索自定义窗体
        /// 搜索事件 event
        /// </summary>
        private readonly object _Search = new object();
        /// <summary>
        /// 发音自定义窗体
        /// 发音事件 event
        /// </summary>
        private readonly object _Sound = new object();
        /// <summary>
        /// 添加自定义窗体
        /// 添加单词 event
        /// </summary>
        private readonly object _AddWord = new object();

        private bool _MenuBox = true;
        private bool _AllowChangeSize = true;

        private readonly object _SystemButtonMenuClick = new object();
        private readonly object _ReSizeBegin = new object();
        private readonly object _ReSizeEnd = new object();


        /// <summary>
        /// 左上系统菜单位置	默认(5,0)
        /// </summary>
        private System.Drawing.Point _SystemButtonPossition = new System.Drawing.Point(5, 0);
        /// <summary>
        /// 窗体边框大小	默认3
        /// </summary>
        private int Board_Width = 3;
        /// <summary>
        /// 鼠标按下位置
        /// </summary>
        private System.Drawing.Point mouseDownPoint = new System.Drawing.Point();
        /// <summary>
        /// 鼠标按下时屏幕位置
        /// </summary>
        private System.Drawing.Point mouseDownScreenPoint = new System.Drawing.Point();
        /// <summary>
        /// 鼠标按下时窗体位置
        /// </summary>
        private System.Drawing.Point mouseDownLocation = new System.Drawing.Point();
        /// <summary>
        /// 鼠标按下时窗体大小
        /// </summary>
        private System.Drawing.Size mouseDownSize = new System.Drawing.Size();

        private double _MoveOpacity = 1.0;



        #endregion prop


        #region on load

        private void UIForm_Load(object sender, EventArgs e)
        {
            this.Padding = new Padding(ImageCenterLeft.Width, ImageTopCenter.Height, ImageCenterRight.Width, ImageBottomCenter.Height);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The shift is undone afterwards: Mono hands the same Graphics on to Paint.
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(0, 28);

            Rectangle clientRec = new Rectangle(e.ClipRectangle.Left, e.ClipRectangle.Top + 28,
                e.ClipRectangle.Width, e.ClipRectangle.Height - 28);
            PaintEventArgs ee = new PaintEventArgs(e.Graphics, clientRec);
            base.OnPaintBackground(ee);
            e.Graphics.Restore(state);
        }

        private void UIForm_Paint(object sender, PaintEventArgs e)
        {
            UI_Paint(e.Graphics);

            Menu_Paint(e.Graphics);
        }

        /// <summary>
        /// 绘制图形
        /// </summary>
        /// <param name="g"></param>
        private void UI_Paint(System.Drawing.Graphics g)
        {
            Image TopImage = new Bitmap(this.Width, ImageTopCenter.Height);
            Graphics graphic = Graphics.FromImage(TopImage);

            SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0, 0, 0, 0));
            graphic.FillRectangle(b, 0, 0, TopImage.Width, TopImage.Height);

            graphic.Clear(System.Drawing.Color.FromArgb(0, 0, 0, 0));
            graphic.DrawImage(ImageTopLeft, 0, 0);
            graphic.DrawImage(ImageTopLeft1, ImageTopLeft.Width, 0);
            using (TextureBrush topBrush = new TextureBrush(ImageTopCenter))
                graphic.FillRectangle(topBrush, ImageTopLeft.Width + ImageTopLeft1.Width, 0, Width - ImageTopRight.Width - ImageTopRight1.Width - ImageTopLeft.Width - ImageTopLeft1.Width, ImageTopCenter.Height);
            graphic.DrawImage(ImageTopRight1, Width - ImageTopRight.Width - ImageTopRight1.Width, 0);
            graphic.DrawImage(ImageTopRight, Width - ImageTopRight.Width, 0);
            if (this.ShowIcon)
            {
                graphic.DrawIcon(Icon, new Rectangle(((ImageTopCenter.Height) - 16 - BoardWidth) / 2 + BoardWidth, ((ImageTopCenter.Height) - 16 - BoardWidth) / 2 + BoardWidth, 16, 16));
            }

            graphic.DrawString(Text, TitleFont, Brushes.White,
                new Rectangle(((ImageTopCenter.Height) - 16 - BoardWidth) / 2 + BoardWidth + (ShowIcon ? 18 : 0), ((ImageTopCenter.Height) - 16 - BoardWidth) / 2 + BoardWidth,
                TopImage.Width - (BoardWidth + ImageTopCenter.Height + 3), TopImage.Height - BoardWidth),
                StringFormat.GenericDefault);

            Point p = GetSystemButtonLocation(SystemButtons.Close);
            if (PointInSystemButton(PointToClient(Control.MousePosition), SystemButtons.Close))
            {

                if (Control.MouseButtons == MouseButtons.Left)//按下
                {
                    graphic.DrawImage(ImageSystemCloseDown, p);
                }
                else//移入
                {
                    graphic.DrawImage(ImageSystemCloseOn, p);
                }
            }
            else
            {
                //正常
                graphic.DrawImage(ImageSystemClose, p);
            }

            if (this.MaximizeBox)
            {
                p = GetSystemButtonLocation(SystemButtons.Max);
                if (PointInSystemButton(PointToClient(Control.MousePosition), SystemButtons.Max))
                {

                    if (Control.MouseButtons == MouseButtons.Left)//按下
                    {
                        graphic.DrawImage(ImageSystemMaxDown, p);
                    }
                    else//移入
                    {
                        graphic.DrawImage(ImageSystemMaxOn, p);
                    }
                }
                else
                {
                    //正常
                    graphic.DrawImage(ImageSystemMax, p);
                }
            }

            if (this.MinimizeBox)
            {
                p = GetSystemButtonLocation(SystemButtons.Min);
                if (PointInSystemButton(PointToClient(Control.MousePosition), SystemButtons.Min))
                {

                    if (Control.MouseButtons == MouseButtons.Left)//按下
                    {
                        graphic.DrawImage(ImageSystemMinDown, p);
                    }
                    else//移入
                    {
                        graphic.DrawImage(ImageSystemMinOn, p);
                    }
                }
                else
                {
                    //正常
                    graphic.DrawImage(ImageSystemMin, p);
                }
            }

            if (this.MenuBox)
            {
                p = GetSystemButtonLocation(SystemButtons.Menu);
                if (PointInSystemButton(PointToClient(Control.MousePosition), SystemButtons.Menu))
                {

                    if (Control.MouseButtons == MouseButtons.Left)//按下
                    {
                        graphic.DrawImage(ImageSystemMenuDown, p);
                    }
                    else//移入
                    {
                        graphic.DrawImage(ImageSystemMenuOn, p);
                    }
                }
                else
                {
                    //正常
                    graphic.DrawImage(ImageSystemMenu, p);
                }
            }

            graphic.Save();
            g.DrawImage(TopImage, 0, 0);
            graphic.Dispose();
            TopImage.Dispose();
            b.Dispose();
            using (TextureBrush leftBrush = new TextureBrush(ImageCenterLeft))
                g.FillRectangle(
                    leftBrush, 0, this.ImageTopLeft.Height,
                    ImageCenterLeft.Width, Height - ImageTopLeft.Height - ImageBottomLeft.Height);

            TextureBrush rightBrush = new TextureBrush(ImageCenterRight);
            rightBrush.TranslateTransform(Width - ImageCenterRight.Width, ImageTopRight.Height);
            g.FillRectangle(
                rightBrush, Width - ImageCenterRight.Width,
                ImageTopRight.Height, ImageCenterRight.Width, Height - ImageTopRight.Height - ImageBottomRight.Height);
            rightBrush.Dispose();

            g.DrawImage(ImageLeftBottom, 0, this.Height - ImageLeftBottom.Height);
            g.DrawImage(ImageBottomLeft, ImageLeftBottom.Width, this.Height - ImageBottomLeft.Height);

            TextureBrush bottomBrush = new TextureBrush(ImageBottomCenter);
            bottomBrush.TranslateTransform(ImageLeftBottom.Width + ImageBottomLeft.Width, Height - ImageBottomCenter.Height);

            g.FillRectangle(
                bottomBrush,
                ImageLeftBottom.Width + ImageBottomLeft.Width, Height - ImageBottomCenter.Height,
                Width - ImageLeftBottom.Width - ImageBottomLeft.Width - ImageBottomRight.Width - ImageRightBottom.Width, ImageBottomCenter.Height);
            bottomBrush.Dispose();

            g.DrawImage(ImageRightBottom, Width - ImageRightBottom.Width, Height - ImageRightBottom.Height);
            g.DrawImage(ImageBottomRight, Width - ImageBottomRight.Width - ImageRightBottom.Width, Height - ImageBottomRight.Height);
        }


        private MDSign MouseDownSign;
        private bool mouseDown = false;
        private bool _firstMove = true;


        /// <summary>
        /// 按下鼠标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UIForm_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownSize = this.Size;
            if (this.PointInRec(e.Location, new Rectangle(BoardWidth, BoardWidth, ImageTopCenter.Height, ImageTopCenter.Height)))
            {
                contextMenuLeftTop.Show(this, new Point(BoardWidth, ImageTopCenter.Height));
            }
            else if (PointInSystemButton(e.Location, SystemButtons.Close) || PointInSystemButton(e.Location, SystemButtons.Menu) || PointInSystemButton(e.Location, SystemButtons.Max) || PointInSystemButton(e.Location, SystemButtons.Min))
            {
                using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                mouseDownPoint = e.Location;
            }
            else
            {
                using (Graphics g = this.CreateGraphics()) Menu_Paint(g);
                mouseDownPoint = e.Location;
                mouseDownScreenPoint = this.PointToScreen(e.Location);
                mouseDownLocation = this.Location;
                mouseDown = true;
                _firstMove = true;
            }
        }

        /// <summary>
        /// 放开鼠标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UIForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (PointInSystemButton(e.Location, SystemButtons.Close) && PointInSystemButton(mouseDownPoint, SystemButtons.Close) && mouseDownSize.Equals(this.Size))
            {
                this.Close();
            }
            else if (PointInSystemButton(e.Location, SystemButtons.Max) && PointInSystemButton(mouseDownPoint, SystemButtons.Max) && mouseDownSize.Equals(this.Size))
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    string text = this.Text;
                    this.Text = "";
                    this.WindowState = FormWindowState.Maximized;
                    最大化ToolStripMenuItem.Text = "还原";
                    this.Text = text;
                }
                else
                {
                    string text = this.Text;
                    this.Text = "";
                    this.WindowState = FormWindowState.Normal;
                    最大化ToolStripMenuItem.Text = "最大化";
                    this.Text = text;
                }
                using (Graphics g = this.CreateGraphics()) UI_Paint(g);
            }
            else if (PointInSystemButton(e.Location, SystemButtons.Min) && PointInSystemButton(mouseDownPoint, SystemButtons.Min) && mouseDownSize.Equals(this.Size))
            {
                this.WindowState = FormWindowState.Minimized;
            }
            else if (PointInSystemButton(e.Location, SystemButtons.Menu) && PointInSystemButton(mouseDownPoint, SystemButtons.Menu)
                && mouseDownSize.Equals(this.Size))
            {
                if (SystemButtonContextMenuStrip != null)
                {
                    Point p = GetSystemButtonLocation(SystemButtons.Menu);
                    p.Offset(0, ImageTopCenter.Height);
                    SystemButtonContextMenuStrip.Show(this, p);
                }
                else
                {
                    EventHandler handler = Events[_SystemButtonMenuClick] as EventHandler;
                    if (handler != null)
                        handler(sender, null);
                }
            }
            else if (mouseDown)
            {
                EventHandler handler = this.Events[_ReSizeEnd] as EventHandler;
                if (handler != null)
                    handler(sender, null);

                mouseDown = false;
            }
            Point p2 = e.Location;
            Rectangle r = new Rectangle(BoardWidth, 22, Properties.Resources.ShowNewWord.Width, Properties.Resources.ShowNewWord.Height);

            if (PointInRec(mouseDownPoint, r) && PointInRec(p2, r))
            {
                EventHandler handler = this.Events[_ShowNewWord] as EventHandler;
                if (handler != null)
                    handler(sender, null);
            }

            r = new Rectangle(Width - BoardWidth - Properties.Resources.AddWord.Width, 22, Properties.Resources.AddWord.Width, Properties.Resources.AddWord.Height);

            if (PointInRec(mouseDownPoint, r) && PointInRec(p2, r))
            {
                EventHandler handler = this.Events[_AddWord] as EventHandler;
                if (handler != null)
                    handler(sender, null);
            }

            r = new Rectangle(Width - BoardWidth - Properties.Resources.AddWord.Width - Properties.Resources.Sound.Width, 22, Properties.Resources.Sound.Width, Properties.Resources.Sound.Height);

            if (PointInRec(mouseDownPoint, r) && PointInRec(p2, r))
            {
                EventHandler handler = this.Events[_Sound] as EventHandler;
                if (handler != null)
                    handler(sender, null);
            }

            r = new Rectangle(Width - BoardWidth - Properties.Resources.AddWord.Width - Properties.Resources.Sound.Width - Properties.Resources.SearchOn.Width, 22, Properties.Resources.SearchOn.Width, Properties.Resources.SearchOn.Height);

            if (PointInRec(mouseDownPoint, r) && PointInRec(p2, r))
            {
                EventHandler handler = this.Events[_Search] as EventHandler;
                if (handler != null)
                    handler(sender, null);
            }

            mouseDownSize = this.Size;
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UIForm_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = e.Location;
            if (mouseDown)
            {
                if (MouseDownSign == MDSign.Title)
                {
                    Left = this.PointToScreen(p).X - mouseDownPoint.X;
                    Top = this.PointToScreen(p).Y - mouseDownPoint.Y;
                }
                else if (MouseDownSign == MDSign.RightBottom && this.AllowChangeSize)
                {
                    Width = mouseDownSize.Width + p.X - mouseDownPoint.X;
                    Height = mouseDownSize.Height + p.Y - mouseDownPoint.Y;
                    using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                }
                else if (MouseDownSign == MDSign.Bottom && this.AllowChangeSize)
                {
                    Height = mouseDownSize.Height + p.Y - mouseDownPoint.Y;
                    using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                }
                else if (MouseDownSign == MDSign.Right && this.AllowChangeSize)
                {
                    Width = mouseDownSize.Width + p.X - mouseDownPoint.X;
                    using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                }
                else if (MouseDownSign == MDSign.LeftTop && this.AllowChangeSize)
                {
                    this.Left = Control.MousePosition.X - mouseDownPoint.X;
                    this.Top = Control.MousePosition.Y - mouseDownPoint.Y;
                    this.Width = mouseDownSize.Width - (Control.MousePosition.X - mouseDownScreenPoint.X);
                    this.Height = mouseDownSize.Height - (Control.MousePosition.Y - mouseDownScreenPoint.Y);
                    using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                }
                else if (MouseDownSign == MDSign.Left && this.AllowChangeSize)
                {
                    Width = mouseDownSize.Width - (Control.MousePosition.X - mouseDownScreenPoint.X);
                    Left = Control.MousePosition.X - mouseDownPoint.X;
                    using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                }
                else if (MouseDownSign == MDSign.Top && this.AllowChangeSize)
                {
                    Top = Control.MousePosition.Y - mouseDownPoint.Y;
                    Height = mouseDownSize.Height - (Control.MousePosition.Y - mouseDownScreenPoint.Y);
                    using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                }
                else if (MouseDownSign == MDSign.LeftBottom && this.AllowChangeSize)
                {
                    Left = Control.MousePosition.X - mouseDownPoint.X;
                    Width = mouseDownSize.Width - (Control.MousePosition.X - mouseDownScreenPoint.X);
                    Height = mouseDownSize.Height + (Control.MousePosition.Y - mouseDownScreenPoint.Y);
                    using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                }
                else if (MouseDownSign == MDSign.RightTop && this.AllowChangeSize)
                {
                    Top = Control.MousePosition.Y - mouseDownPoint.Y;
                    Width = mouseDownSize.Width + (Control.MousePosition.X - mouseDownScreenPoint.X);
                    Height = mouseDownSize.Height - (Control.MousePosition.Y - mouseDownScreenPoint.Y);
                    using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                }
                else
                {
                    return;
                }
                EventHandler handler = this.Events[_ReSizeBegin] as EventHandler;
                if ((handler != null) && (_firstMove))
                {
                    _firstMove = false;
                    handler(sender, null);
                }

            }
            else
            {
                if (pointInLeftBoard(e.Location) && pointInTopBoard(e.Location))
                {
                    Cursor = Cursors.SizeNWSE;
                    MouseDownSign = MDSign.LeftTop;
                }
                else if (pointInLeftBoard(e.Location) && pointInBottomBoard(e.Location))
                {
                    Cursor = Cursors.SizeNESW;
                    MouseDownSign = MDSign.LeftBottom;
                }
                else if (pointInTopBoard(e.Location) && pointInRightBoard(e.Location))
                {
                    Cursor = Cursors.SizeNESW;
                    MouseDownSign = MDSign.RightTop;
                }
                else if (pointInRightBoard(e.Location) && pointInBottomBoard(e.Location))
                {
                    Cursor = Cursors.SizeNWSE;
                    MouseDownSign = MDSign.RightBottom;
                }
                else if (pointInLeftBoard(e.Location))
                {
                    Cursor = Cursors.SizeWE;
                    MouseDownSign = MDSign.Left;
                }
                else if (pointInRightBoard(e.Location))
                {
                    Cursor = Cursors.SizeWE;
                    MouseDownSign = MDSign.Right;
                }
                else if (pointInTopBoard(e.Location))
                {
                    Cursor = Cursors.SizeNS;
                    MouseDownSign = MDSign.Top;
                }
                else if (pointInBottomBoard(e.Location))
                {
                    Cursor = Cursors.SizeNS;
                    MouseDownSign = MDSign.Bottom;
                }
                else if (PointInTitle(e.Location))
                {
                    Cursor = Cursors.Default;
                    MouseDownSign = MDSign.Title;
                }
                else
                {
                    Cursor = Cursors.Default;
                    MouseDownSign = MDSign.Default;
                }
                if (Control.MouseButtons != MouseButtons.Left && Control.MouseButtons != MouseButtons.Right)
                {
                    using (Graphics g = this.CreateGraphics()) UI_Paint(g);
                    using (Graphics g = this.CreateGraphics()) Menu_Paint(g);
                }
            }
            using (Graphics g = this.CreateGraphics()) Menu_Paint(g);
        }
        /// <summary>
        /// 是否在窗体Title
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool PointInTitle(Point point)
        {
            if (point.X >= BoardWidth && point.X <= Width - BoardWidth && point.Y >= BoardWidth && point.Y <= ImageTopCenter.Height)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 是否在矩形内
        /// </summary>
        /// <param name="point">是否在矩形内</param>
        /// <param name="rec"></param>
        /// <returns></returns>
        private bool PointInRec(Point point, Rectangle rec)
        {
            if (point.X >= rec.Left && point.X <= rec.Left + rec.Width && point.Y >= rec.Top && point.Y <= rec.Top + rec.Height)
                return true;
            else
                return false;
        }
        private bool pointInLeftBoard(Point point)
        {
            if (point.X >= 0 && point.X <= BoardWidth && point.Y >= 0 && point.Y <= this.Height)
                return true;
            else
                return false;
        }
        private bool pointInTopBoard(Point point)
        {
            if (point.X >= 0 && point.X <= this.Width && point.Y >= 0 && point.Y <= BoardWidth)
                return true;
            else
                return false;
        }
        private bool pointInRightBoard(Point point)
        {
            if (point.X >= this.Width - BoardWidth && point.X <= this.Width && point.Y >= 0 && point.Y <= this.Height)
                return true;
            else
                return false;
        }
        private bool pointInBottomBoard(Point point)
        {
            if (point.X >= 0 && point.X <= this.Width && point.Y >= this.Height - BoardWidth && point.Y <= this.Height)
                return true;
            else
                return false;
        }

        private void 最大化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (最大化ToolStripMenuItem.Text == "最大化")
            {
                this.WindowState = FormWindowState.Maximized;
                最大化ToolStripMenuItem.Text = "还原";
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                最大化ToolStripMenuItem.Text = "最大化";
            }
            using (Graphics g = this.CreateGraphics()) UI_Paint(g);
        }

        private void 最小化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UIForm_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (PointInTitle(e.Location) && e.Button == MouseButtons.Left)
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    string text = this.Text;
                    this.Text = "";
                    this.WindowState = FormWindowState.Maximized;
                    最大化ToolStripMenuItem.Text = "还原";
                    this.Text = text;
                }
                else
                {
                    string text = this.Text;
                    this.Text = "";
                    this.WindowState = FormWindowState.Normal;
                    最大化ToolStripMenuItem.Text = "最大化";
                    this.Text = text;
                }
            }
        }

        private void smileButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region System Buttons
        private Font title_Font = new Font("Arial", 9, FontStyle.Bold);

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
        private Image Image_SystemClose, Image_SystemCloseOn, Image_SystemCloseDown;
        private Image Image_SystemMax, Image_SystemMaxOn, Image_SystemMaxDown;
        private Image Image_SystemMin, Image_SystemMinOn, Image_SystemMinDown;
        private Image Image_SystemMenu, Image_SystemMenuOn, Image_SystemMenuDown;

        private System.Windows.Forms.ContextMenuStrip _SystemButtonMenu;

        private enum SystemButtons
        {
            Close,
            Max,
            Min,
            Menu,
        }


        private bool PointInSystemButton(System.Drawing.Point point, SystemButtons button)
        {
            switch (button)
            {
                case SystemButtons.Close:
                    {
                        if (point.X > this.Width - SystemButtonPossition.X - this.ImageSystemClose.Width && point.X < this.Width - SystemButtonPossition.X
                            && point.Y > SystemButtonPossition.Y && point.Y < SystemButtonPossition.Y + this.ImageSystemClose.Height)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case SystemButtons.Max:
                    {
                        if (this.MaximizeBox)
                        {
                            if (point.X > this.Width - SystemButtonPossition.X - this.ImageSystemClose.Width - this.ImageSystemMax.Width && point.X < this.Width - SystemButtonPossition.X - this.ImageSystemClose.Width
                            && point.Y > SystemButtonPossition.Y && point.Y < SystemButtonPossition.Y + this.ImageSystemMax.Height)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                case SystemButtons.Min:
                    {
                        if (this.MinimizeBox)
                        {
                            int p = this.Width - SystemButtonPossition.X - this.ImageSystemClose.Width;
                            if (this.MaximizeBox)
                                p -= this.ImageSystemMax.Width;
                            if (point.X > p - this.ImageSystemMin.Width && point.X < p
                            && point.Y > SystemButtonPossition.Y && point.Y < SystemButtonPossition.Y + this.ImageSystemMin.Height)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                case SystemButtons.Menu:
                    {
                        if (this.MenuBox)
                        {
                            int p = this.Width - SystemButtonPossition.X - this.ImageSystemClose.Width;
                            if (this.MaximizeBox)
                                p -= this.ImageSystemMax.Width;
                            if (this.MinimizeBox)
                                p -= this.ImageSystemMin.Width;
                            if (point.X > p - this.ImageSystemMenu.Width && point.X < p
                            && point.Y > SystemButtonPossition.Y && point.Y < SystemButtonPossition.Y + this.ImageSystemMenu.Height)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                default:
                    MessageBox.Show("逻辑出错");
                    return false;
            }
        }

        private Point GetSystemButtonLocation(SystemButtons button)
        {
            switch (button)
            {
                case SystemButtons.Close:
                    return new Point(this.Width - SystemButtonPossition.X - this.ImageSystemClose.Width, SystemButtonPossition.Y);
                case SystemButtons.Max:
                    if (this.MaximizeBox)
                    {
                        return new Point(this.Width - SystemButtonPossition.X - this.ImageSystemClose.Width - this.ImageSystemMax.Width, SystemButtonPossition.Y);
                    }
                    else
                    {
                        return Point.Empty;
                    }
                case SystemButtons.Min:
                    {
                        if (this.MinimizeBox)
                        {
                            int p = this.Width - SystemButtonPossition.X - this.ImageSystemClose.Width;
                            if (this.MaximizeBox)
                                p -= this.ImageSystemMax.Width;
                            return new Point(p - this.ImageSystemMin.Width, SystemButtonPossition.Y);
                        }
                        else
                        {
                            return Point.Empty;
                        }
                    }
                case SystemButtons.Menu:
                    {
                        if (this.MenuBox)
                        {
                            int p = this.Width - SystemButtonPossition.X - this.ImageSystemClose.Width;
                            if (this.MaximizeBox)
                                p -= this.ImageSystemMax.Width;
                            if (this.MinimizeBox)
                                p -= this.ImageSystemMin.Width;

                            return new Point(p - this.ImageSystemMenu.Width, SystemButtonPossition.Y);
                        }
                        else
                        {
                            return Point.Empty;
                        }
                    }
                default:
                    MessageBox.Show("逻辑出错");
                    return Point.Empty;
            }
        }

        private void UIForm_MouseLeave(object sender, EventArgs e)
        {
            using (Graphics g = CreateGraphics()) UI_Paint(g);
            using (Graphics g = this.CreateGraphics()) Menu_Paint(g);
            Cursor = Cursors.Default;
        }
        #endregion prop

        #region Menu

        public bool MenuBox
        {
            get { return this._MenuBox; }
            set { _MenuBox = value; }
        }
        public event EventHandler ShowNewWordClick
        {
            add { Events.AddHandler(_ShowNewWord, value); }
            remove { Events.RemoveHandler(_ShowNewWord, value); }
        }
        public event EventHandler Search_Click
        {
            add { Events.AddHandler(_Search, value); }
            remove { Events.RemoveHandler(_Search, value); }
        }
        public event EventHandler Sound_Click
        {
            add { Events.AddHandler(_Sound, value); }
            remove { Events.RemoveHandler(_Sound, value); }
        }
        public event EventHandler AddWord_Click
        {
            add { Events.AddHandler(_AddWord, value); }
            remove { Events.RemoveHandler(_AddWord, value); }
        }
        private void Menu_Paint(Graphics g)
        {
            Point p = this.PointToClient(Control.MousePosition);
            Point point = Point.Empty;
            Size size = Size.Empty;

            using (Bitmap menuImage = new Bitmap(this.Width - 2 * BoardWidth, 28))
            {
                using (Graphics graphics = Graphics.FromImage(menuImage))
                {

                    using (TextureBrush menuBrush = new TextureBrush(Properties.Resources.MenuBackGround))
                        graphics.FillRectangle(menuBrush, 0, 0, menuImage.Width, menuImage.Height);

                    point = new Point(0, 22);
                    size = Properties.Resources.ShowNewWord.Size;
                    if (p.X > point.X && p.X < point.X + size.Width && p.Y > point.Y && p.Y < point.Y + size.Height)
                    {
                        if (Control.MouseButtons == MouseButtons.Left)//按下
                        {
                            graphics.DrawImage(Properties.Resources.ShowNewWordDown, point.X, 0);
                        }
                        else//移入
                        {
                            graphics.DrawImage(Properties.Resources.ShowNewWordOn, point.X, 0);
                        }
                    }
                    else
                    {
                        //正常
                        graphics.DrawImage(Properties.Resources.ShowNewWord, point.X, 0);
                    }

                    using (TextureBrush textBrush = new TextureBrush(Properties.Resources.TextBackGround))
                        graphics.FillRectangle(textBrush,
                            Properties.Resources.AddWord.Width + 5, 0,
                            menuImage.Width - Properties.Resources.AddWord.Width - Properties.Resources.SearchOn.Width - Properties.Resources.Sound.Width - Properties.Resources.ShowNewWord.Width, menuImage.Height);

                    point = new Point(menuImage.Width - Properties.Resources.Sound.Width - Properties.Resources.AddWord.Width - Properties.Resources.SearchOn.Width, 22);
                    size = Properties.Resources.SearchOn.Size;
                    if (p.X > point.X && p.X < point.X + size.Width && p.Y > point.Y && p.Y < point.Y + size.Height)
                    {
                        if (Control.MouseButtons == MouseButtons.Left)//按下
                        {
                            graphics.DrawImage(Properties.Resources.SearchDown, menuImage.Width - Properties.Resources.Sound.Width - Properties.Resources.AddWord.Width - Properties.Resources.SearchOn.Width, 0);
                        }
                        else//移入
                        {
                            graphics.DrawImage(Properties.Resources.SearchOn, menuImage.Width - Properties.Resources.Sound.Width - Properties.Resources.AddWord.Width - Properties.Resources.SearchOn.Width, 0);
                        }
                    }
                    else
                    {
                        //正常
                        graphics.DrawImage(Properties.Resources.SearchOn, menuImage.Width - Properties.Resources.Sound.Width - Properties.Resources.AddWord.Width - Properties.Resources.SearchOn.Width, 0);
                    }
                    //发音按钮
                    point = new Point(menuImage.Width - Properties.Resources.AddWord.Width - Properties.Resources.Sound.Width, 22);
                    size = Properties.Resources.Sound.Size;
                    if (p.X > point.X && p.X < point.X + size.Width && p.Y > point.Y && p.Y < point.Y + size.Height)
                    {
                        if (Control.MouseButtons == MouseButtons.Left)//按下
                        {
                            graphics.DrawImage(Properties.Resources.SoundDown, point.X, 0);
                        }
                        else//移入
                        {
                            graphics.DrawImage(Properties.Resources.SoundOn, point.X, 0);
                        }
                    }
                    else
                    {
                        //正常
                        graphics.DrawImage(Properties.Resources.Sound, point.X, 0);
                    }
                    //添加单词
                    point = new Point(menuImage.Width - Properties.Resources.AddWord.Width, 22);
                    size = Properties.Resources.AddWord.Size;
                    if (p.X > point.X && p.X < point.X + size.Width && p.Y > point.Y && p.Y < point.Y + size.Height)
                    {
                        if (Control.MouseButtons == MouseButtons.Left)//按下
                        {
                            graphics.DrawImage(Properties.Resources.AddWordDown, point.X, 0);
                        }
                        else//移入
                        {
                            graphics.DrawImage(Properties.Resources.AddWordOn, point.X, 0);
                        }
                    }
                    else
                    {
                        //正常
                        graphics.DrawImage(Properties.Resources.AddWord, point.X, 0);
                    }
                    graphics.Save();
                }
                g.DrawImage(menuImage, BoardWidth, 22);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Menu_Paint(e.Graphics);
        }

        private void UIForm_SizeChanged(object sender, EventArgs e)
        {
            using (Graphics g = this.CreateGraphics()) Menu_Paint(g);
        }
        #endregion
    }
}
