using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    /// <summary>Lists the parameters whose values differ between two sets ("-": missing on that side).</summary>
    public class CompareResultsForm : Form
    {
        public CompareResultsForm(ParameterManagement left, ParameterManagement right)
        {
            var differences = ParameterUtil.GetDifferences(left.GetParameters(), right.GetParameters(), false)
                .Where(d => d.Left?.EEPValue != d.Right?.EEPValue).ToArray();
            Text = $"{Lang.GetText("compare parameters")} ({differences.Length})";
            Size = new System.Drawing.Size(720, 420);
            StartPosition = FormStartPosition.CenterParent;
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            grid.Columns.Add("axis", Lang.GetText("axis"));
            grid.Columns.Add("address", Lang.GetText("address"));
            grid.Columns.Add("name", Lang.GetText("name"));
            grid.Columns.Add("left", left.Description);
            grid.Columns.Add("right", right.Description);
            foreach (var d in differences)
            {
                var p = d.Left ?? d.Right;
                grid.Rows.Add(p.Axis.GetAxisName(), p.Address, p.Name, d.Left?.EEPValue ?? "-", d.Right?.EEPValue ?? "-");
            }
            Controls.Add(grid);
        }
    }
}
