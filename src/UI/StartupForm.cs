using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// Splash window showing the version; closes itself after 1.5 s.
    /// </summary>
    public class StartupForm : Form
    {
        private readonly Timer timer = new Timer { Interval = 1500 };

        public StartupForm(string message)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(420, 200);
            BackColor = Color.FromArgb(43, 60, 89);
            ForeColor = Color.White;
            Controls.Add(new Label { Text = message, Dock = DockStyle.Bottom, Height = 40, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(new Label { Text = "iMotion2.0", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 24f) });
            timer.Tick += (s, e) => Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
