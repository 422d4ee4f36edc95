using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.UI
{
    /// <summary>Picks the two parameter sets to compare (source, file for a log) and the axes.</summary>
    public class CompareSelectionForm : Form
    {
        private static readonly ParameterSource[] sources = { ParameterSource.Device, ParameterSource.Default, ParameterSource.File, ParameterSource.Log };
        private readonly List<byte> axes;
        private readonly byte axis;
        private readonly ComboBox[] combos = new ComboBox[2];
        private readonly TextBox[] paths = new TextBox[2];
        private readonly CheckBox allAxes = new CheckBox { Bounds = new Rectangle(16, 84, 300, 22) };

        public CompareSelectionForm(List<byte> axes, byte currentAxis)
        {
            this.axes = axes;
            axis = currentAxis;
            Text = Lang.GetText("compare parameters");
            ClientSize = new Size(520, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            for (int i = 0; i < 2; i++)
            {
                var path = paths[i] = new TextBox { Bounds = new Rectangle(170, 14 + 34 * i, 300, 23) };
                var combo = combos[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(16, 14 + 34 * i, 145, 23) };
                combo.Items.AddRange(sources.Select(s => (object)ParameterManagement.SourceText(s)).ToArray());
                combo.SelectedIndex = i;
                var browse = new Button { Text = "...", Bounds = new Rectangle(476, 13 + 34 * i, 30, 25) };
                browse.Click += (s, e) =>
                {
                    path.Text = SelectParameterSourceForm.Browse(path.Text);
                    combo.SelectedIndex = System.Array.IndexOf(sources, ParameterSource.Log);
                };
                Controls.AddRange(new Control[] { combo, path, browse });
            }
            allAxes.Text = Lang.GetText("all axes");
            allAxes.Visible = axes.Count > 1;
            var ok = new Button { Text = Lang.GetText("Ok"), Bounds = new Rectangle(334, 120, 80, 28), DialogResult = DialogResult.OK };
            var cancel = new Button { Text = Lang.GetText("Cancel"), Bounds = new Rectangle(426, 120, 80, 28), DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { allAxes, ok, cancel });
        }

        public (List<byte> axes, ParameterSource source, string path) Manager1 => Get(0);
        public (List<byte> axes, ParameterSource source, string path) Manager2 => Get(1);

        private (List<byte> axes, ParameterSource source, string path) Get(int i) =>
            (allAxes.Checked ? axes.ToList() : new List<byte> { axis }, sources[combos[i].SelectedIndex], paths[i].Text);
    }
}
