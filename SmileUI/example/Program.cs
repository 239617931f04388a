using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmileUI.Example
{
    /// <summary>
    /// Opens a UIForm holding a SmileButton; the button, and the start, open a SmileForm.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            UIForm form = new UIForm();
            form.Text = "SmileUI example";
            SmileButton button = new SmileButton();
            button.Text = "SmileForm";
            button.Location = new Point(20, 50);
            EventHandler open = delegate { new SmileForm().Show(form); };
            button.Click += open;
            form.Shown += open;
            form.Controls.Add(button);
            Application.Run(form);
        }
    }
}
