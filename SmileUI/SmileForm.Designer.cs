namespace SmileUI
{
    partial class SmileForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SmileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(71)))), ((int)(((byte)(191)))));
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SmileForm";
            this.Text = "SmileForm";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(71)))), ((int)(((byte)(191)))));
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SmileForm_MouseUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SmileForm_MouseDoubleClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SmileForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SmileForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SmileForm_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
