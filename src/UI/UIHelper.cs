using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public static class UIHelper
    {
        private static readonly List<Form> shown = new List<Form>();

        /// <summary>
        /// Brings the open window of type T in the container to front, or opens a new one there.
        /// </summary>
        public static T Show<T>(Control container) where T : Form
        {
            var form = container.Controls.OfType<T>().FirstOrDefault();
            if (form != null)
            {
                form.BringToFront();
                return form;
            }
            return (T)Show(Activator.CreateInstance<T>(), container);
        }

        public static bool IsFormOpen(Type formType) => shown.Any(f => f.GetType() == formType);

        /// <summary>
        /// Shows the window inside the container (not as a top-level window).
        /// </summary>
        internal static Form Show(Form form, Control container)
        {
            shown.Add(form);
            form.FormClosed += (s, e) => shown.Remove(form);
            form.Disposed += (s, e) => shown.Remove(form);
            form.TopLevel = false;
            container.Controls.Add(form);
            form.Show();
            form.BringToFront();
            return form;
        }
    }

    /// <summary>
    /// Status lights for the connection button.
    /// </summary>
    public static class ImageHelper
    {
        public static Image LightGrayCircle { get; } = Circle(Color.LightGray);
        public static Image LightGreenCircle { get; } = Circle(Color.LightGreen);
        public static Image YellowCircle { get; } = Circle(Color.Yellow);

        private static Image Circle(Color color)
        {
            var image = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(image))
            using (var brush = new SolidBrush(color))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.FillEllipse(brush, 2, 2, 12, 12);
            }
            return image;
        }
    }
}
