using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// Lists the attached drives, then the drive models (as simulated drives); choosing an entry
    /// opens a driver on it, makes it AppService's driver and calls the matching callback.
    /// </summary>
    public class SelectDriverForm : Form
    {
        private static SelectDriverForm instance;
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Button ok = new Button();
        private readonly Button cancel = new Button { DialogResult = DialogResult.Cancel };
        private object[] entries = new object[0];
        private Func<DeviceInfo, bool> physical;
        private Func<DriveConfigItem, bool> simulated;

        private SelectDriverForm()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(list);
            Controls.Add(buttons);
            ok.Click += (s, e) => { if (list.SelectedIndex >= 0) DialogResult = DialogResult.OK; };
            list.DoubleClick += (s, e) => ok.PerformClick();
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 260);
        }

        /// <summary>Owner of the dialog.</summary>
        public static new Form ParentForm { get; set; }
        public static SelectDriverForm Instance => instance ?? (instance = new SelectDriverForm());

        public static void InitDriver(Func<DeviceInfo, bool> physical, Func<DriveConfigItem, bool> simulated)
        {
            var form = Instance;
            form.physical = physical;
            form.simulated = simulated;
            form.entries = AdapterManagement.Devices.Cast<object>().Concat(DriveConfig.Instance.Items).ToArray();
            var choice = form.Ask();
            if (choice >= 0 && choice < form.entries.Length) form.Choose(choice);
        }

        private int Ask()
        {
            Text = Lang.GetText("select drive");
            ok.Text = Lang.GetText("Ok");
            cancel.Text = Lang.GetText("Cancel");
            list.Items.Clear();
            list.Items.AddRange(entries.Select(e => e is DriveConfigItem m ? $"{Lang.GetText("simulated drive")}: {m.Name}" : e.ToString()).ToArray<object>());
            if (entries.Length > 0) list.SelectedIndex = 0;
            return ShowDialog(ParentForm) == DialogResult.OK ? list.SelectedIndex : -1;
        }

        private bool Choose(int index)
        {
            var device = entries[index] as DeviceInfo;
            var model = entries[index] as DriveConfigItem;
            var driver = device != null ? new Driver(device) : new Driver(model);
            driver.Open();
            AppService.Driver = driver;
            return device != null ? physical(device) : simulated(model);
        }
    }
}
