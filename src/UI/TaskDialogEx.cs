using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;
using DevComponents.DotNetBar;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// Modal message dialogs over Owner, with the buttons given as flags.
    /// </summary>
    public static class TaskDialogEx
    {
        private static readonly eTaskDialogButton[] order =
        {
            eTaskDialogButton.Ok, eTaskDialogButton.Yes, eTaskDialogButton.No, eTaskDialogButton.Cancel
        };

        public static IWin32Window Owner { get; set; }

        public static eTaskDialogResult Info(string text) => Show("Prompt", text, null, eTaskDialogButton.Ok);

        public static eTaskDialogResult Info(string text, eTaskDialogButton buttons) => Show("Prompt", text, null, buttons);

        public static eTaskDialogResult Info(string text, string detail) => Show("Prompt", text, detail, eTaskDialogButton.Ok);

        public static eTaskDialogResult Info(string text, string detail, eTaskDialogButton buttons) => Show("Prompt", text, detail, buttons);

        public static eTaskDialogResult Error(string text) => Error(text, null);

        /// <summary>May be called from any thread; the dialog is shown on the owner's thread.</summary>
        public static eTaskDialogResult Error(string text, string detail)
        {
            if (Owner is Control owner && !owner.IsDisposed && owner.IsHandleCreated && owner.InvokeRequired)
            {
                return (eTaskDialogResult)owner.Invoke(new Func<eTaskDialogResult>(() => Show("Error", text, detail, eTaskDialogButton.Ok)));
            }
            return Show("Error", text, detail, eTaskDialogButton.Ok);
        }

        private static eTaskDialogResult Show(string title, string text, string detail, eTaskDialogButton buttons)
        {
            // Closing the window without a button counts as Cancel (or No, or None).
            var result = buttons.HasFlag(eTaskDialogButton.Cancel) ? eTaskDialogResult.Cancel
                : buttons.HasFlag(eTaskDialogButton.No) ? eTaskDialogResult.No : eTaskDialogResult.None;
            using (var dialog = new Form
            {
                Text = Lang.GetText(title),
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
            })
            {
                var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
                layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(460, 0), Margin = new Padding(3, 3, 3, 12) });
                if (!string.IsNullOrEmpty(detail))
                {
                    layout.Controls.Add(new TextBox { Text = detail, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Size = new Size(460, 120) });
                }
                var bar = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
                foreach (var button in order.Where(b => buttons.HasFlag(b)))
                {
                    var b = new Button { Text = Lang.GetText(button.ToString()) };
                    b.Click += (s, e) => { result = (eTaskDialogResult)(int)button; dialog.Close(); };
                    bar.Controls.Add(b);
                }
                dialog.AcceptButton = bar.Controls.OfType<Button>().FirstOrDefault();
                layout.Controls.Add(bar);
                dialog.Controls.Add(layout);
                var owner = Owner is Control c && (c.IsDisposed || !c.Visible) ? null : Owner;
                dialog.ShowDialog(owner);
            }
            return result;
        }
    }
}
