/*
 * Shows parameter rows in a virtual-mode SuperGrid and adds leading columns at load, built from
 * the DisplayName-attributed properties of the target's effective parameter types. Edits to the
 * value column are checked against the parameter's range before they are accepted, and once the
 * edit ends a reboot notice may appear. A timer polls the on-screen rows and reads device values
 * only for parameters that have just come into view, then repaints the grid. The set of parameters
 * displayed at the last tick is the only state kept between ticks.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    /// <summary>
    /// 参数配置
    /// </summary>
    public partial class SuperGridParameterForm : Office2007Form
    {
        /// <summary>
        /// Read from AppService on every access, so the form always uses the current shared target.
        /// </summary>
        private ParameterTarget paramTarget => AppService.ParameterTarget;

        /// <summary>
        /// Starts empty, so the first tick treats every on-screen parameter as new and reads it.
        /// </summary>
        private Parameter[] recentlyDisplayedParameters = new Parameter[0];

        public SuperGridParameterForm()
        {
            AppService.GetTargets("Param");
            InitializeComponent();
            // With auto-generation off, only the designer columns and the columns inserted at load
            // are shown.
            this.superGridControl1.PrimaryGrid.AutoGenerateColumns = false;
            this.superGridControl1.PrimaryGrid.ShowRowHeaders = false;
            this.superGridControl1.PrimaryGrid.DefaultRowHeight = 30;
            this.superGridControl1.PrimaryGrid.VirtualMode = true;
            this.superGridControl1.PrimaryGrid.VirtualRowHeight = 30;
            this.superGridControl1.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.superGridControl1.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Padding = new DevComponents.DotNetBar.SuperGrid.Style.Padding(3, 0, 3, 0);
            this.superGridControl1.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Padding = new DevComponents.DotNetBar.SuperGrid.Style.Padding(3, 0, 3, 0);
            this.superGridControl1.CellValidating += this.SuperGridControl1_CellValidating;
            this.superGridControl1.EndEdit += this.SuperGridControl1_EndEdit;
        }

        private void SuperGridParameterForm_Load(object sender, EventArgs e)
        {
            // Reflects the properties of each distinct runtime type once and drops any property
            // without a DisplayName. Distinct on the (Name, DisplayName) pair merges a property
            // that two subclasses share into one column.
            var properties = paramTarget.EffectiveParameters.GroupBy(p => p.GetType())
               .SelectMany(p => p.Key.GetProperties())
               .Select(p => (p.Name, p.GetCustomAttribute<DisplayNameAttribute>(false)?.DisplayName))
               .Where(p => !string.IsNullOrEmpty(p.DisplayName))
               .Distinct().ToArray();
            for (int i = 0; i < properties.Length; i++)
            {
                var column = new GridColumn();
                column.ColumnSortMode = ColumnSortMode.None;
                column.HeaderText = properties[i].DisplayName;
                column.DataPropertyName = properties[i].Name;
                column.EditorType = typeof(GridLabelXEditControl);
                column.MinimumWidth = 80;
                column.Width = 80;
                // Inserting at index i keeps the generated columns in order ahead of the designer
                // columns. With two generated columns, for example, Name moves to index 2.
                superGridControl1.PrimaryGrid.Columns.Insert(i, column);
            }
        }

        #region 编辑，验证，刷新

        private void SuperGridControl1_CellValidating(object sender, GridCellValidatingEventArgs e)
        {
            if (e.GridCell.GridColumn == columnValue)
            {
                var param = e.GridCell.GridRow.DataItem as Parameter;
                if (!ParameterUtil.CanSetValue(param, e.FormattedValue))
                {
                    // Cancelling and also calling CancelEdit rejects the input and puts the cell's
                    // old value back.
                    e.Cancel = true;
                    e.GridCell.CancelEdit();
                    TaskDialogEx.Error($"值不在范围内！（{param.Range}）");
                }
            }
        }

        private void SuperGridControl1_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e.GridCell.GridColumn == columnValue)
            {
                var param = e.GridCell.GridRow.DataItem as Parameter;
                // Shown only when the parameter has a driver with a real device type and the
                // change takes effect only after a reboot.
                if (param.Driver != null
                   && param.Driver.DeviceType != DeviceType.None
                   && ParameterUtil.IsRebootEffect(param))
                {
                    TaskDialogEx.Info($"参数{param.Address}需写入EEPROM并重启驱动器后生效！");
                }
            }
        }

        private async void timer1_Tick(object sender, EventArgs e)
        {
            Parameter[] displayedParameters = GetDisplayedParameters();
            // Holds the parameters on screen now that were not on screen last tick. For example,
            // if the last tick showed A, B, C and now B, C, D are shown, only D is read.
            var refresh = displayedParameters.Except(recentlyDisplayedParameters).ToArray();
            recentlyDisplayedParameters = displayedParameters;
            if (refresh.Length != 0)
            {
                paramTarget.ReadEEPValues(refresh, ExecuteMode.HighSpeed, false);
                paramTarget.ReadInfoValues(refresh, ExecuteMode.HighSpeed);
                // Awaiting returns the UI thread to other work, and the grid repaints 100 ms after
                // the reads are issued.
                await Task.Delay(100);
                this.superGridControl1.Refresh();
            }
        }

        private Parameter[] GetDisplayedParameters()
        {
            // Rows whose DataItem is not a Parameter give null entries.
            return superGridControl1.PrimaryGrid.OnScreenRows.OfType<GridRow>()
                .Select(p => p.DataItem as Parameter).ToArray();
        }

        #endregion
    }
}
