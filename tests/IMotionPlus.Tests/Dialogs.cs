using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;

namespace IMotionPlus.Tests
{
    /// <summary>
    /// Answers the program's modal windows as a user does: while it lives, a timer waits for each
    /// one to open, lets the answer set its fields, then clicks the button whose text the answer
    /// returns (null: none, the window closes by itself or the answer closed it). Progress windows
    /// are left alone.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 20 };
        private readonly HashSet<Form> answered = new HashSet<Form>();

        public Dialogs(Func<Form, string> answer)
        {
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !answered.Contains(f) && !Controls(f).OfType<ProgressBar>().Any());
                if (form == null)
                    return;
                // A window shown again (SelectDriverForm is one instance) is a new question.
                answered.Add(form);
                form.VisibleChanged += (o, a) => answered.Remove(form);
                var button = answer(form);
                if (button != null)
                    Controls(form).OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
        }

        /// <summary>The message of a TaskDialogEx window.</summary>
        public static string Text(Form form) => Controls(form).OfType<Label>().First().Text;

        /// <summary>Chooses the entry of SelectDriverForm's list (null cancels); returns the button to click.</summary>
        public static string ChooseDrive(Form form, string entry)
        {
            if (entry == null)
                return Lang.GetText("Cancel");
            Controls(form).OfType<ListBox>().Single().SelectedItem = entry;
            return Lang.GetText("Ok");
        }

        public static IEnumerable<Control> Controls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        public void Dispose() => timer.Dispose();
    }
}
