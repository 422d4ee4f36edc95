using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.UI
{
    /// <summary>Asks where the parameters to show come from: the drive, the default values or a parameter (log) file.</summary>
    public class SelectParameterSourceForm : Form
    {
        private readonly RadioButton device, defaults, log;
        private readonly TextBox path = new TextBox { Bounds = new Rectangle(32, 112, 300, 23) };

        public SelectParameterSourceForm(string description)
        {
            Text = Lang.GetText("select parameter source");
            ClientSize = new Size(380, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            device = Radio(ParameterSource.Device, 34);
            defaults = Radio(ParameterSource.Default, 58);
            log = Radio(ParameterSource.Log, 82);
            device.Checked = true;
            var browse = new Button { Text = "...", Bounds = new Rectangle(338, 111, 30, 25) };
            browse.Click += (s, e) => log.Checked = (path.Text = Browse(path.Text)) != "";
            var ok = new Button { Text = Lang.GetText("Ok"), Bounds = new Rectangle(196, 152, 80, 28) };
            ok.Click += (s, e) =>
            {
                if (log.Checked && !File.Exists(path.Text))
                    path.Text = Browse(path.Text);
                if (log.Checked && !File.Exists(path.Text))
                    return;
                Source = device.Checked ? ParameterSource.Device : defaults.Checked ? ParameterSource.Default : ParameterSource.Log;
                DialogResult = DialogResult.OK;
            };
            var cancel = new Button { Text = Lang.GetText("Cancel"), Bounds = new Rectangle(288, 152, 80, 28), DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { new Label { Text = description, Location = new Point(12, 10), AutoSize = true }, device, defaults, log, path, browse, ok, cancel });
        }

        /// <summary>None unless the dialog was closed with OK.</summary>
        public ParameterSource Source { get; private set; }
        public string FilePath => path.Text;

        private RadioButton Radio(ParameterSource source, int top) => new RadioButton { Text = ParameterManagement.SourceText(source), Bounds = new Rectangle(16, top, 300, 22) };

        /// <summary>Lets the user pick a parameter file; returns <paramref name="current"/> when cancelled.</summary>
        internal static string Browse(string current)
        {
            using (var dialog = new OpenFileDialog { Filter = "ParameterFile|*.pm;*.opm;*.pma;*.opma;*.pm2|OtherFile|*.*" })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : current;
        }
    }
}
