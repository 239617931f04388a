/*
 * A PictureBox that works as an image button: it swaps among three pictures as the mouse enters,
 * presses, releases and leaves, and paints centered text over whichever picture is showing. The
 * constructor first runs InitializeComponent, which wires the mouse and Paint handlers, then shows
 * the normal picture and sizes the control. The hover and pressed setters only store a picture for
 * the handlers to read at the next mouse event. Setting Text, TextColor, TextFont or
 * ImageMouseNormal invalidates the control so Paint redraws it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace SmileUI
{
    public class SmileButton : PictureBox
    {
        #region 属性,变量
        public SmileButton()
        {
            InitializeComponent();
            // Assigning through ImageMouseNormal makes Image the same object as _MouseNormal,
            // which the reference comparison in that property's setter relies on.
            Image = ImageMouseNormal;                                           //Set Control DEfault IMAGE
            // The size comes from the resource, not from ImageMouseNormal, so replacing the normal
            // picture later does not resize the control.
            Size = Properties.Resources.buttonNormal.Size;                       //control set DEfault Size
        }
        /// <summary>
        /// Mouse Event
        /// </summary>
        Image _MouseOn = Properties.Resources.buttonIn;
        Image _MouseDown = SmileUI.Properties.Resources.buttonDown;
        Image _MouseNormal = SmileUI.Properties.Resources.buttonNormal;
        Color _textColor = Color.Black;
        Font _textFont = new Font("宋体", 10.5f, FontStyle.Regular);
        [Category("外观")]
        public Color TextColor
        {
            set
            {
                _textColor = value;
                Invalidate();
            }
            get
            {
                return _textColor;
            }
        }
        [Category("外观")]
        public Font TextFont
        {
            set
            {
                _textFont = value;
                Invalidate();
            }
            get
            {
                return _textFont;
            }
        }


        /// <summary>
        /// Browsable(true) makes the inherited Text appear in the designer's property grid, and the
        /// setter repaints because the text is drawn by the Paint handler.
        /// </summary>
        [System.ComponentModel.Browsable(true), Category("外观")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }
        /// <summary>
        /// MouseOn
        /// </summary>
        [Category("外观")]
        public Image ImageMouseOn
        {
            get { return _MouseOn; }
            set
            {
                // No repaint here: a new hover picture appears only on the next MouseEnter or
                // MouseUp.
                _MouseOn = value;
            }
        }
        /// <summary>
        /// MouseDown
        /// </summary>
        [Category("外观")]
        public Image ImageMouseDown
        {
            get { return _MouseDown; }
            set
            {
                _MouseDown = value;
            }
        }
        /// <summary>
        /// MouseNormal
        /// </summary>
        [Category("外观")]
        public Image ImageMouseNormal
        {
            get { return _MouseNormal; }
            set
            {
                // A button in its normal state shows the new picture at once.
                if (Image == _MouseNormal)
                    Image = value;
                // The field is updated after the comparison, so the check above still sees the
                // previous normal picture.
                _MouseNormal = value;
                Invalidate();
            }
        }

        #endregion

        #region  create

        /// <summary>
        /// during Close ,Relase Control
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Each handler is attached once here, so calling this method again would make every
        /// handler run twice per event.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // SmileButton
            // 
            this.BackColor = Color.Transparent;
            this.ErrorImage = global::SmileUI.Properties.Resources.buttonNormal;
            this.Image = global::SmileUI.Properties.Resources.buttonNormal;
            //Bind Events
            this.MouseLeave += new System.EventHandler(this.SmileButton_MouseLeave);
            this.MouseDown += new MouseEventHandler(this.SmileButton_MouseDown);
            this.Paint += new PaintEventHandler(this.SmileButton_Paint);
            this.MouseUp += new MouseEventHandler(this.SmileButton_MouseUp);
            this.MouseEnter += new EventHandler(this.SmileButton_MouseEnter); 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion 
        #region 自定义Event

        /// <summary>
        /// MouseEnter Custom Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmileButton_MouseEnter(object sender, EventArgs e)
        {
            Image = ImageMouseOn;
        }
        /// <summary>
        /// Mouse Down Custom Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmileButton_MouseDown(object sender, MouseEventArgs e)
        {
            Image = ImageMouseDown;
        }
        /// <summary>
        /// Mouse Leave 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmileButton_MouseLeave(object sender, EventArgs e)
        {
            Image = ImageMouseNormal;
        }
        /// <summary>
        /// Mouse Up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmileButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing returns to the hover picture rather than the normal one, and only
            // MouseLeave restores the normal picture.
            Image = ImageMouseOn;
        }
        /// <summary>
        /// Paint--Draw String
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmileButton_Paint(object sender, PaintEventArgs e)
        {
            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(TextColor))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                // The text box starts 3 pixels down and is 3 pixels shorter, so for Height 30 the
                // text is centered at 16.5 instead of 15. Width and Height are read on each paint,
                // so the text stays centered after a resize.
                e.Graphics.DrawString(Text, TextFont, brush, new RectangleF(0, 3, Width, Height - 3), format);
            }
        }
        #endregion 
        
    }


}
