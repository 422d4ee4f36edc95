using System;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using DevComponents.DotNetBar;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// Base of the function windows opened from the menus.
    /// </summary>
    public class BusinessForm : Office2007Form
    {
        /// <summary>State kept per window type between runs (restored before AllowDisplay).</summary>
        public virtual object Extra { get; set; }

        /// <summary>The menu item that opened the window (null when opened otherwise).</summary>
        public WhMenuItem MenuItem { get; internal set; }

        /// <summary>Runs before the window is shown; false keeps it closed.</summary>
        public virtual bool AllowDisplay() => true;

        /// <summary>
        /// Converts a stored value (a T, or the XML text of a T) into target; on failure target
        /// stays as it was.
        /// </summary>
        protected bool TryConvert<T>(object value, ref T target)
        {
            try
            {
                if (value is string xml && typeof(T) != typeof(string))
                {
                    value = UserSettings.Deserialize<T>(xml);
                }
            }
            catch (InvalidOperationException ex)
            {
                LogHelper.Error(ex.GetChainMessage(" => "));
                return false;
            }
            if (value is T t)
            {
                target = t;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// The shell's area where function windows open.
    /// </summary>
    public class FormPanel : Form, IReservePermanent
    {
        /// <summary>
        /// An MDI child whose handle is made before its parent is shown stays hidden under Mono,
        /// so the panel shows itself once the message loop runs.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (MdiParent != null && !Visible)
            {
                BeginInvoke(new Action(Show));
            }
        }

        /// <summary>
        /// When the shell closes, the windows inside are closed too, so they save their state.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (var form in Controls.OfType<Form>().ToArray())
            {
                form.Tag = form.Tag ?? FormCloseReason.MainFormClosing;
                form.Close();
            }
            base.OnFormClosed(e);
        }
    }

    public enum FormCloseReason
    {
        MainFormClosing = 0
    }

    /// <summary>A window that stays open on connect, disconnect and mode changes.</summary>
    public interface IReservePermanent
    {
    }

    /// <summary>A window that may stay open when the drive is disconnected.</summary>
    public interface IReserveDisonnected
    {
        bool Reservable { get; }
    }

    /// <summary>A window that stays open across a change to one of these modes.</summary>
    public interface IReserveModeChanged
    {
        DriverMode ReserveDriverMode { get; }
    }
}
