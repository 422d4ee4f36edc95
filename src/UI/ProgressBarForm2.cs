using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.UI
{
    public static class ProgressBarForm2
    {
        /// <summary>
        /// Runs <paramref name="work"/> on a worker thread while a modal progress window is shown.
        /// Returns its result, or default(T) after <paramref name="timeoutMs"/>, on cancel or on error.
        /// </summary>
        public static T ShowDialog<T>(string title, Func<T> work, int timeoutMs, bool cancelable)
        {
            var result = default(T);
            using (var form = new Form { Text = title, ClientSize = new Size(360, cancelable ? 70 : 40), FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen })
            using (var timer = new Timer { Interval = timeoutMs })
            {
                form.Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Bounds = new Rectangle(10, 10, 340, 20) });
                if (cancelable)
                    form.Controls.Add(new Button { Text = Lang.GetText("Cancel"), DialogResult = DialogResult.Cancel, Bounds = new Rectangle(270, 38, 80, 26) });
                timer.Tick += (s, e) => form.DialogResult = DialogResult.Cancel;
                form.Shown += (s, e) =>
                {
                    timer.Start();
                    Task.Run(work).ContinueWith(t =>
                    {
                        if (!form.Visible)
                            return;
                        if (t.IsFaulted)
                            LogHelper.Error(t.Exception.GetBaseException().Message);
                        else
                            result = t.Result;
                        form.DialogResult = DialogResult.OK;
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                };
                form.ShowDialog();
            }
            return result;
        }
    }
}
