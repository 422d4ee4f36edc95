/*
 * Edits drive parameters per axis in a grid filtered by a category tree, with one tab per axis.
 * AllowDisplay first builds the working ParameterManagement from the live device, from default
 * copies or from a log file. The grid, import, export and compare actions then read that shared
 * field, and a successful import replaces it. The device buttons read, write, restore and flush
 * parameters for either the current tab's axis or every axis, depending on the switch. Two timers
 * keep the view current: one re-reads rows that scroll into view, the other restyles each row from
 * its parameter's state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    public partial class ParameterForm : BusinessForm
    {
        /// <summary>
        /// A fresh list of the driver's servo axes is built on every access, so callers that need a
        /// stable set copy it once, as btnImport and btnExport do.
        /// </summary>
        private List<byte> allAxes => target.Driver.ServoAxes.ToList();
        /// <summary>
        /// With the switch on, actions cover every axis; otherwise they cover only the axis of the
        /// selected tab. For example, with axes {0,1} and tab 1 selected, the result is {1}.
        /// </summary>
        private List<byte> selectedAxes => switchButton1.Value ? allAxes : new List<byte> { axis };
        /// <summary>
        /// These predicates are nested: pdEEP implies pdDeliver, which implies pdDisplay, which
        /// implies pdEffective. pdReceive is the same as pdEffective, so a receive also covers
        /// hidden and research parameters that the grid never shows.
        /// </summary>
        private Func<Parameter, bool> pdEffective => p => !p.IsExternal && p.Enabled;//有效：存在、使能
        private Func<Parameter, bool> pdDisplay => p => pdEffective(p) && !ParameterUtil.IsInvisible(p) && !ParameterUtil.IsResearch(p);
        private Func<Parameter, bool> pdReceive => p => pdEffective(p);
        /// <summary>
        /// Writes cover only rows the user could see and edit, so read-only and hidden parameters
        /// are never sent.
        /// </summary>
        private Func<Parameter, bool> pdDeliver => p => pdDisplay(p) && !ParameterUtil.IsReadOnly(p);
        /// <summary>
        /// Only dirty values that may be saved are checked before an EEPROM flush. An empty result
        /// lets btnFlushEEP skip the check and flush directly.
        /// </summary>
        private Func<Parameter, bool> pdEEP => p => pdDeliver(p) && !ParameterUtil.IsUnsaveable(p) && p.Dirty;

        private Driver driver => target.Driver;
        /// <summary>
        /// Re-evaluated on each access. The buttons, however, copy its value only once, in the
        /// constructor.
        /// </summary>
        private bool operable => driver != null && driver.DeviceType != 0 && driver.IsOpen && driver.Mode == DriverMode.Motion;
        /// <summary>
        /// Axis of the current tab. It starts at 0 and is also the key used to save tree state when
        /// the tab changes.
        /// </summary>
        private byte axis;
        private BaseParamTarget target;
        private ParameterManagement management;
        /// <summary>
        /// Per-axis tree state keyed by axis byte, so switching tabs restores each axis's own
        /// nodes, selection and scroll row.
        /// </summary>
        private Dictionary<byte, TreeInfo> treeInfos;
        /// <summary>
        /// Last folders used by the xlsx conversion dialogs. They live only in these fields, unlike
        /// the import and export folders kept in formConfig.
        /// </summary>
        private string directory1;
        private string directory2;
        /// <summary>
        /// Snapshot of the rows visible on the previous timer1 tick; each tick reads only the
        /// parameters not in it.
        /// </summary>
        private Parameter[] recentlyDisplayedRowParameters = new Parameter[0];
        /// <summary>
        /// Remembers the import and export folders; it is exposed and replaced through Extra.
        /// </summary>
        private FormConfig formConfig = new FormConfig();
        /// <summary>
        /// The one bold font that marks unsaved values, shared by every row on every refresh.
        /// </summary>
        private static readonly Font dirtyFont = new Font("Tahoma", 12, FontStyle.Bold);

        /// <summary>
        /// Holds one axis's category tree and where the user left it, so tab switches can swap
        /// whole trees in and out.
        /// </summary>
        private class TreeInfo
        {
            public TreeNode[] AllNodes { get; set; }
            public TreeNode SelectedNode { get; set; }
            public int FirstDisplayedRowIndex { get; set; }

            public TreeInfo(Category[] categories)
            {
                // Each top-level category becomes a root node, and the first one is the default
                // selection. Empty categories give a null selection.
                AllNodes = categories.Select(p => NewTreeNode(p)).ToArray();
                SelectedNode = AllNodes.FirstOrDefault();
            }

            /// <summary>
            /// Recursively mirrors a category and its subcategories into TreeNodes, storing the
            /// Category in Tag for RefreshGridView to read PrIndexes.
            /// </summary>
            private TreeNode NewTreeNode(Category category)
            {
                var node = new TreeNode()
                {
                    Text = category.Name,
                    Tag = category
                };
                if (category.SubCategorys != null)
                {
                    foreach (var subCategory in category.SubCategorys)
                    {
                        node.Nodes.Add(NewTreeNode(subCategory));
                    }
                }
                return node;
            }
        }

        /// <summary>
        /// Plain settings object handed out through Extra, so its two folders can be kept between
        /// sessions by whatever reads Extra.
        /// </summary>
        public class FormConfig
        {
            public string ImportDir { get; set; }
            public string ExportDir { get; set; }
        }

        /// <summary>
        /// Shared setup: the grid uses only its declared columns, and event hooks are attached here
        /// rather than in InitializeComponent.
        /// </summary>
        private ParameterForm()
        {
            InitializeComponent();

            dgvParam.AutoGenerateColumns = false;
            dgvParam.Resize += dgvParam_Resize;
            dgvParam.SelectionChanged += dgvParam_SelectionChanged;
            dgvParam.OnValueCellEnter += DgvParam_OnValueCellEnter;
            // Removes the placeholder nodes and tabs that InitializeComponent adds, so only the
            // per-axis ones built later remain.
            this.trvCategories.Nodes.Clear();
            this.superTabStrip1.Tabs.Clear();

            // Makes the value cells hold text, which lets comboBoxEx_SelectedIndexChanged write
            // the chosen string straight into the cell.
            DisplayValue.CellTemplate.ValueType = typeof(string);
            btnConfig1ToConfig2.Visible = false;
            btnConvert.Visible = false;
        }

        /// <summary>
        /// Binds the form to the first target found by name. The per-axis tabs and trees built here
        /// stay fixed for the form's lifetime.
        /// </summary>
        public ParameterForm(string targetName) : this()
        {
            this.target = AppService.GetTargets(targetName)[0] as BaseParamTarget;

            // The all-axes switch is shown only when there is more than one axis to choose from.
            switchButton1.Visible = allAxes.Count > 1;

            // Device buttons are enabled or disabled once, from the connection state at
            // construction. Later connection changes do not update them.
            btnFlushEEP.Enabled = btnRestore.Enabled =
                btnSend.Enabled = btnReceive.Enabled = operable;

            // Builds a separate node tree for each axis from its category list, so expanding or
            // selecting in one tab does not affect the others.
            this.treeInfos = (target.Config as IParameterConfig).PrCategories
                .ToDictionary
                (p => p.Key, p => new TreeInfo(p.Value));

            // Each tab's Tag holds its axis byte, which superTabStrip1_SelectedTabChanged checks
            // before switching.
            allAxes.ForEach(axis => superTabStrip1.Tabs.Add(new SuperTabItem()
            {
                Text = axis.GetAxisName(),
                Tag = axis
            }));
        }

        /// <summary>
        /// Sets the title from the chosen data source and, when connected, starts EEP reads for
        /// every axis. Nothing happens while management is still null.
        /// </summary>
        private async void ParameterForm_Load(object sender, EventArgs e)
        {
            // Task.Delay(0) returns an already completed task, so the await continues at once on
            // the UI thread.
            await Task.Delay(0);//锁定UI线程

            if (management != null && target != null)
            {
                Text = Lang.GetText("parameter") + ":" + management.Description;
                //更新当前配置参数
                if (operable)
                    allAxes.ForEach(axis => target.ReadEEPValues(axis, ExecuteMode.Task, true));//显示日志
            }
        }

        /// <summary>
        /// Swaps the tree and scroll position between axes: first it saves the outgoing axis's
        /// state under the current axis field, then it loads the incoming one.
        /// </summary>
        private void superTabStrip1_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            if (superTabStrip1.SelectedTab.Tag is byte)
            {
                //保存当前轴的节点状态
                var info = treeInfos[axis];
                // Falls back to the first root node when nothing is selected, so the next visit
                // still shows a category.
                info.SelectedNode = trvCategories.SelectedNode ?? info.AllNodes.FirstOrDefault();
                // FirstDisplayedScrollingRowIndex is -1 when no rows are shown, and Math.Max
                // stores 0 in its place.
                info.FirstDisplayedRowIndex = Math.Max(dgvParam.FirstDisplayedScrollingRowIndex, 0);

                //切换当前轴
                axis = (byte)superTabStrip1.SelectedTab.Tag;
                info = treeInfos[axis];

                trvCategories.Nodes.Clear();
                //加载新轴的节点状态
                trvCategories.Nodes.AddRange(info.AllNodes);
                // Setting SelectedNode raises AfterSelect. That runs RefreshGridView for the new
                // axis before the scroll position is restored below.
                this.trvCategories.SelectedNode = info.SelectedNode;
                this.trvCategories.ExpandAll();
                // Restores the row only if the new grid has that many rows. For example, a saved
                // row 30 is ignored when the category now shows 20 rows.
                if (dgvParam.Rows.Count > info.FirstDisplayedRowIndex)
                {
                    dgvParam.FirstDisplayedScrollingRowIndex = info.FirstDisplayedRowIndex;
                    dgvParam.CurrentCell = dgvParam.Rows[info.FirstDisplayedRowIndex].Cells[0];
                }
            }
        }

        private void trvCategories_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RefreshGridView();
        }

        /// <summary>
        /// Binds the grid to the current axis's parameters whose Assortment appears in the selected
        /// category's PrIndexes and that pass pdDisplay. It relies on a node being selected.
        /// </summary>
        private async void RefreshGridView()
        {
            if (management != null)
            {
                await Task.Delay(0);//锁定UI线程

                var indexes = (trvCategories.SelectedNode.Tag as Category).PrIndexes;
                dgvParam.DataSource = (management as BaseParameterManagement<Parameter>)
                    .GetParameters()
                    .OfType<Parameter>()
                    .Where(p => p.Axis == axis && Array.IndexOf(indexes, p.Assortment) >= 0)
                    .Where(pdDisplay)
                    .ToArray();
            }
        }

        /// <summary>
        /// Reads both the EEP values and the detail information of every effective parameter on the
        /// chosen axes, logging the results.
        /// </summary>
        private void btnReceive_Click(object sender, EventArgs e)
        {
            //收到最新的到达参数
            var parameters = management.GetParameters().OfType<Parameter>().Where(p => selectedAxes.IndexOf(p.Axis) >= 0 && pdReceive(p)).ToArray();
            target.ReadEEPValues(parameters, ExecuteMode.Log, true);
            target.ReadInfoValues(parameters, ExecuteMode.Log);
        }

        /// <summary>
        /// Writes the editable visible values behind a progress dialog, reads them back, then
        /// reports any standard parameter whose status is not Success.
        /// </summary>
        private async void btnSend_Click(object sender, EventArgs e)
        {
            //输会到达参数
            var parameters = management.GetParameters().OfType<Parameter>().Where(p => selectedAxes.IndexOf(p.Axis) >= 0 && pdDeliver(p)).ToArray();
            // A false result from the dialog ends the action with a failure notice before any
            // read-back.
            if (!ProgressBarForm2.ShowDialog(Lang.GetText("transfer parameters"), () => target.WriteMultipleParams(parameters, ExecuteMode.Wait), 30000, true))
            {
                TaskDialogEx.Info(Lang.GetText("transfer parameters", Lang.Status.Fail));
                return;
            }
            //报警处理
            target.ReadEEPValues(parameters, ExecuteMode.Task, true);

            // After the read-back, each parameter's Status shows whether the device accepted it.
            // Only standard-type parameters are reported.
            parameters = target.FilterParameters(parameters).Where(p => p.Type == ParameterType.Standard && p.Status != CommunicationStatus.Success).ToArray();
            if (parameters.Length > 0)
            {
                var sb = new System.Text.StringBuilder();
                // The report groups failures by status, then by axis. It lists at most 10
                // addresses per axis and adds "..." once 10 are listed, so exactly 10 failures
                // also show "...".
                foreach (var s1 in parameters.GroupBy(p => p.Status))
                {
                    sb.AppendLine(s1.Key.GetDescription() + ":");
                    foreach (var s2 in s1.GroupBy(p => p.Axis))
                    {
                        var addresses = s2.Take(10).Select(p => p.Address).ToArray();
                        sb.AppendLine($"{s2.Key.GetAxisName()}:{string.Join(",", addresses)}{(addresses.Length >= 10 ? "..." : null)}");
                    }
                }
                TaskDialogEx.Info(Lang.GetText("Some parameters transfers failed"), sb.ToString());
            }
            else
            {
                TaskDialogEx.Info(Lang.GetText("transfer parameters", Lang.Status.Success));
            }
        }

        /// <summary>
        /// After a confirmation, every chosen axis is rolled back inside one progress dialog. The
        /// results are then checked in axis order and the first failure is reported with its code.
        /// </summary>
        private async void btnRestore_Click(object sender, EventArgs e)
        {
            if (TaskDialogEx.Info(Lang.GetText("restore factory parameters", Lang.Status.Question), eTaskDialogButton.Yes | eTaskDialogButton.No) != eTaskDialogResult.Yes)
                return;

            // The parameter list is captured before the rollback so that the same set can be
            // re-read once it succeeds.
            var parameters = management.GetParameters().OfType<Parameter>().Where(p => selectedAxes.IndexOf(p.Axis) >= 0).ToArray();
            var results = ProgressBarForm2.ShowDialog(Lang.GetText("restore factory parameters"), () => selectedAxes.Select(axis =>
            {
                var result = target.RollBackParam(axis, ExecuteMode.Wait, out var code);
                return (axis, result, code);
            }).ToArray(), 30000, true);
            // Every axis has already been attempted when this loop runs; it only decides which
            // message to show.
            foreach (var (axis, result, code) in results)
            {
                if (!result)
                {
                    TaskDialogEx.Info($"{ Lang.GetText("restore factory parameters", Lang.Status.Fail)}({axis.GetAxisName()})({ GetRestoreResultText(code)})");
                    return;
                }

            }
            // The re-read runs only when every axis succeeded, followed by a prompt to restart the
            // drive.
            target.ReadEEPValues(parameters, ExecuteMode.Task, true);
            TaskDialogEx.Info(Lang.GetText("restore factory parameters", Lang.Status.Success), Lang.GetText("restart the drive", Lang.Status.Exclamation));
        }

        /// <summary>
        /// Before flushing, dirty saveable values are read back from the device; a failed read
        /// stops the flush.
        /// </summary>
        private void btnFlushEEP_Click(object sender, EventArgs e)
        {
            //读取到达参数
            var parameters = target.Parameters.Where(p => selectedAxes.IndexOf(p.Axis) >= 0).Where(pdEEP).ToArray();

            // The check runs only when there are dirty parameters. With none, the flush is called
            // directly.
            if (parameters.Length > 0
                && !ProgressBarForm2.ShowDialog(Lang.GetText("check parameters"), () => target.ReadEEPValues(parameters, ExecuteMode.Wait, false), 30000, true))
            {
                TaskDialogEx.Info(Lang.GetText("check parameters", Lang.Status.Fail));
                return;//如果出现异常不允许通知刷新参数
            }

            EEPROMFormHelper.Flush(this, target, selectedAxes.ToArray(), true);
        }

        /// <summary>
        /// On a user close, when connected and unless Tag holds the default FormCloseReason, all
        /// axes are re-read and then flushed with a prompt that cannot be cancelled.
        /// </summary>
        private void ParameterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && (!(Tag is FormCloseReason reason) || reason != default(FormCloseReason)) && operable)
            {
                //仅当退出参数设置界面即检查参数更新情况
                var parameters = (management as BaseParameterManagement<Parameter>).GetParameters().OfType<Parameter>().Where(p => allAxes.IndexOf(p.Axis) >= 0).ToArray();
                // The flush prompt appears only if the read of every axis's parameters succeeded.
                // Otherwise the form closes without it.
                if (ProgressBarForm2.ShowDialog(Lang.GetText("check parameters"), () => target.ReadEEPValues(parameters, ExecuteMode.Wait, false), 30000, true))
                    EEPROMFormHelper.Flush(this, target, allAxes.ToArray(), false);//不允许取消
            }
        }

        /// <summary>
        /// Builds a ParameterManagement for each side chosen in the selection dialog and shows
        /// their comparison.
        /// </summary>
        private void btnCompare_Click(object sender, EventArgs e)
        {
            var selectionForm = new CompareSelectionForm(allAxes, axis);
            if (selectionForm.ShowDialog() == DialogResult.OK)
            {
                var manager1 = NewManagement(selectionForm.Manager1);
                var manager2 = NewManagement(selectionForm.Manager2);

                var compareResultsForm = new CompareResultsForm(manager1, manager2);
                compareResultsForm.ShowDialog();
            }
        }

        /// <summary>
        /// Toggles between hex and decimal display and updates the button caption to match the new
        /// mode.
        /// </summary>
        private void btnHexMode_Click(object sender, EventArgs e)
        {
            dgvParam.HexMode = !dgvParam.HexMode;
            btnHexMode.Text = Lang.GetText(dgvParam.HexMode ? "16 base" : "10 base");
            dgvParam.Refresh();
        }

        /// <summary>
        /// For non-device data, conflicts against the target's effective parameters are resolved by
        /// AdaptDifferences and the grid is rebound. Device data, or data with no conflict, gets
        /// the "no conflicts" notice.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            if (this.management.Source != ParameterSource.Device)
            {
                var differences = ParameterUtil.GetDifferences(
                  target.EffectiveParameters.Where(pdDisplay),
                  (management as BaseParameterManagement<Parameter>).GetParameters().OfType<Parameter>().Where(pdDisplay),
                  false);
                if (differences.Any(p => p.IsConflict))
                {
                    (management as BaseParameterManagement<Parameter>).SetParameters(ParameterUtil.AdaptDifferences(differences).OfType<Parameter>());
                    RefreshGridView();
                    return;
                }
            }
            TaskDialogEx.Info(Lang.GetText("no conflicts"));
        }

        /// <summary>
        /// Loads a parameter file into a new management limited to the chosen axes. It replaces the
        /// working management only after every check passes, and any exception becomes a failure
        /// notice.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                //输入文件需要限制轴选择
                var axes = selectedAxes;

                // For device data, any enabled integer parameter whose ReadedState is not exactly
                // Scan|Default|Range blocks the import. A state with extra flags also blocks it.
                if (this.management.Source == ParameterSource.Device)
                {
                    //检查参数读取情况
                    var parameters = this.management.GetParameters().OfType<Parameter>().Where(p => axes.IndexOf(p.Axis) >= 0 && p.Enabled && p.DataType.IsInteger() && p.ReadedState != (ParameterReadedStatus.Scan | ParameterReadedStatus.Default | ParameterReadedStatus.Range)).ToArray();
                    if (parameters.Length > 0)
                    {
                        TaskDialogEx.Info(Lang.GetText("Prompt when importing or exporting parameter files without completing parameter loading"));
                        return;
                    }
                }

                var openFileDialog = new OpenFileDialog
                {
                    Filter = "ParameterFile|*.pm;*.opm|ParameterFile|*.pma;*.opma|OtherFile|*.*",
                    InitialDirectory = formConfig.ImportDir
                };
                if (DialogResult.OK != openFileDialog.ShowDialog()) return;

                // Remembers the chosen folder as the next starting directory.
                formConfig.ImportDir = new FileInfo(openFileDialog.FileName).Directory.FullName;

                var filter = new Func<Parameter, bool>(p => axes.IndexOf(p.Axis) >= 0 && pdDisplay(p));

                // No filter is passed here; the axis and display filter is applied only when the
                // adapted values are stored.
                var managements = ParameterHelper.Deserialize<ParameterManagement>(openFileDialog.FileName, null);
                if (managements == null || managements.Length == 0)
                {
                    TaskDialogEx.Error(Lang.GetText("Parameter file format error"));
                    return;
                }
                // Only the first management in the file is used. This local shadows the field
                // until it is assigned at the end.
                var management = managements[0];

                if (management.GetParameters().Length == 0)
                {
                    TaskDialogEx.Error(Lang.GetText("No selected axis parameter in the parameter file"));
                    return;
                }
                // The file's parameters are bound to the axes chosen here, and the expressions are
                // taken from the target.
                management.SetAxes(axes.ToList());
                management.SetExpressions((this.target.Management as MultipleSetsParameterManagement<Parameter>).GetExpressions());

                var leftModel = DriveConfig.Instance[this.management.DriveModel]?.Model;
                var rightModel = DriveConfig.Instance[management.DriveModel]?.Model;
                //关联
                if (!(leftModel is null) && !(rightModel is null) && !leftModel.IsFather(rightModel) && !rightModel.IsFather(leftModel))
                {
                    TaskDialogEx.Error(Lang.GetText("Drive model mismatch"));
                    return;
                }
                var differences = ParameterUtil.GetDifferences(
                    this.management.GetParameters().OfType<Parameter>(),
                   management.GetParameters().OfType<Parameter>(),
                   true);

                var warns = new List<string>();
                // Given the earlier return, this adds a warning whenever the two models differ by
                // !=, including when only one is null. For example, a parent and a child model
                // pass the check above but still warn here.
                if (leftModel != rightModel && (!(!(leftModel is null) && !(rightModel is null) && !leftModel.IsFather(rightModel)) || rightModel.IsFather(leftModel)))
                {
                    warns.Add(Lang.GetText("Drive model mismatch"));
                }
                var conflicts = differences.Where(p => p.IsConflict).ToArray();
                if (conflicts.Length > 0)
                {
                    warns.Add(Lang.GetText("Exist conflicting parameters"));
                }
                if (warns.Count > 0)
                {
                    // Any warning needs explicit confirmation; cancelling leaves the working
                    // management unchanged.
                    if (TaskDialogEx.Info(
                           string.Join(",", warns) + Lang.GetText("Prompt before forcibly importing conflicting parameters"),
                           eTaskDialogButton.Ok | eTaskDialogButton.Cancel) != eTaskDialogResult.Ok)
                    {
                        TaskDialogEx.Info(Lang.GetText("import parameter file", Lang.Status.Cancel));
                        return;
                    }
                }

                // Stores the adapted differences filtered to the chosen axes and visible
                // parameters, then makes this the working management.
                management.SetParameters(ParameterUtil.AdaptDifferences(differences).OfType<Parameter>().Where(filter));
                this.management = management;
                RefreshGridView();
            }
            catch (Exception exce)
            {
                LogHelper.Error(exce.GetBaseMessage());
                TaskDialogEx.Info(Lang.GetText("import parameter file", Lang.Status.Fail));
            }
        }

        /// <summary>
        /// Saves the working management for the chosen axes to a file. For device data, it first
        /// refuses if loading is incomplete, using the same exact ReadedState test as import.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            //检查参数读取情况，参数有可能加载超时
            var axes = selectedAxes;

            if (management.Source == ParameterSource.Device)
            {
                var parameters = management.GetParameters().OfType<Parameter>().Where(p => axes.IndexOf(p.Axis) >= 0 && p.Enabled && p.DataType.IsInteger() && p.ReadedState != (ParameterReadedStatus.Scan | ParameterReadedStatus.Default | ParameterReadedStatus.Range)).ToArray();
                if (parameters.Length > 0)
                {
                    TaskDialogEx.Info(Lang.GetText("Prompt when importing or exporting parameter files without completing parameter loading"));
                    return;
                }
            }

            var saveFileDialog = new SaveFileDialog
            {
                Filter = "ParameterFile|*.pm|ParameterFile|*.pm2",
                InitialDirectory = formConfig.ExportDir
            };
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                formConfig.ExportDir = new FileInfo(saveFileDialog.FileName).Directory.FullName;

                var categories = (target.Config as IParameterConfig).PrCategories;
                //获取当前轴设置类型中可显示的所有参数,而不能单独获取显示行的参数
                var predicate = new Func<Parameter, bool>(
                    p => pdDisplay(p) && categories.TryGetValue(p.Axis, out var _categories) && _categories != null && _categories.SelectMany(q => q.PrIndexes).Contains(p.Assortment));
                // Clone limits the copy to the chosen axes and the predicate, leaving the working
                // management unchanged.
                var managements = new[] { management.Clone(axes, p => predicate(p as Parameter)) };
                if (!ParameterHelper.Export(saveFileDialog.FileName, managements))
                {
                    //只提示失败，成功完成写入可以从文件的创建时间查看到
                    TaskDialogEx.Info(Lang.GetText("export parameter file", Lang.Status.Fail));
                }
            }
        }

        /// <summary>
        /// Shows the description of the first selected row, or clears the box when nothing is
        /// selected.
        /// </summary>
        private void dgvParam_SelectionChanged(object sender, EventArgs e)
        {
            rtbParamExplain.Text = null;
            var rows = dgvParam.SelectedRows;
            if (rows.Count > 0)
            {
                var p = rows[0].DataBoundItem as Parameter;
                rtbParamExplain.Text = Lang.GetText("description") + ":\r\n" + p?.Description;
            }
        }

        //该操作会频繁调用
        private void DgvParam_OnValueCellEnter(object sender, EventArgs<Parameter> e)
        {
            // Entering a value cell reads that one parameter from the device and waits for it. The
            // result is not used here.
            var list = new List<Parameter>() { e.Data };
            if (target.ReadEEPValues(list, ExecuteMode.Wait, false))
            {
                //非必要时显示读取成功
            }
        }

        /// <summary>
        /// Attaches or detaches the cell-click handler, so preset values are offered only while the
        /// checkbox is checked.
        /// </summary>
        private void chkSetValueDescription_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxEx.Hide();
            if (this.chkSetValueDescription.Checked)
            {
                this.dgvParam.CellClick += dgvParam_CellClick;
            }
            else
            {
                this.dgvParam.CellClick -= dgvParam_CellClick;
            }
        }

        /// <summary>
        /// Shows the preset combo over a value cell when the row's parameter has an edit type and
        /// at least one input. Header clicks and other columns just hide it.
        /// </summary>
        private void dgvParam_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                comboBoxEx.Hide();

                if (e.RowIndex == -1 || dgvParam.Columns[e.ColumnIndex].DataPropertyName != "EEPValue")
                {
                    return;
                }
                Parameter p = this.dgvParam.Rows[e.RowIndex].DataBoundItem as Parameter;
                if (p.EditType == ParameterEditType.None || p.Inputs is null || p.Inputs.Length == 0)
                    return;

                LocateCombox(this.comboBoxEx, dgvParam, e.RowIndex, e.ColumnIndex);
                // Setting SelectedIndex inside InitComboxData raises SelectedIndexChanged, so the
                // handler below runs and writes the matching value back before the box is shown.
                InitComboxData(this.comboBoxEx, p.Inputs, this.dgvParam.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                comboBoxEx.Show();
            }
            catch (Exception ex)
            {
                TaskDialogEx.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Fits the combo to the cell's visible rectangle in the coordinates of the combo's parent.
        /// The drop-down width is capped at 120.
        /// </summary>
        private void LocateCombox(ComboBoxEx cmb, DataGridView dgv, int nRow, int nColumn)
        {
            Rectangle rect = dgv.GetCellDisplayRectangle(nColumn, nRow, false);
            cmb.Size = rect.Size;
            cmb.Location = GetRelativedPosition(cmb, dgv, rect.Location);
            cmb.Font = new Font(cmb.Font.FontFamily, dgv.Font.Size);
            cmb.BringToFront();
            cmb.DropDownWidth = Math.Min(cmb.Width, 120);
            // Stores the cell as a Point with X as the row and Y as the column, for
            // dgvParam_Resize to reposition from.
            cmb.Tag = new Point(nRow, nColumn);
        }

        //获取相对定位
        private Point GetRelativedPosition(Control source, Control target, Point location)
        {
            var root = FindFirstCommonParent(source, target);
            var point = FindOffset(root, target, location);
            return point;
        }

        /// <summary>
        /// Walks both parent chains at once. When a walker reaches null it restarts from the other
        /// control, so both cover the same total distance and meet at the first shared ancestor, or
        /// at null if there is none.
        /// </summary>
        private Control FindFirstCommonParent(Control c1, Control c2)
        {
            var parent1 = c1;
            var parent2 = c2;
            while (parent1 != parent2)
            {
                parent1 = parent1 == null ? c2 : parent1.Parent;
                parent2 = parent2 == null ? c1 : parent2.Parent;
            }
            return parent1;
        }

        /// <summary>
        /// Adds the Location of the control and of each parent below the root. Each Location is
        /// relative to its parent, so the sum moves the point into the root's coordinates.
        /// </summary>
        private Point FindOffset(Control root, Control control, Point point = default)
        {
            var ctl = control;
            while (ctl.Parent != null && ctl.Parent != root)
            {
                point.Offset(ctl.Location);
                ctl = ctl.Parent;
            }
            point.Offset(ctl.Location);
            return point;
        }

        /// <summary>
        /// Keeps an open combo on its cell when the grid resizes, using the row and column saved in
        /// its Tag.
        /// </summary>
        private void dgvParam_Resize(object sender, EventArgs e)
        {
            if (comboBoxEx.Visible && comboBoxEx.Tag != null)
            {
                Point point = (Point)comboBoxEx.Tag;
                LocateCombox(this.comboBoxEx, dgvParam, point.X, point.Y);
            }
        }

        /// <summary>
        /// Options are "value:text" strings. The one whose part before the first ':' equals the
        /// cell value is selected, so a cell value 1 selects "1:On". A later match overrides an
        /// earlier one.
        /// </summary>
        private void InitComboxData(ComboBoxEx combobox, string[] options, object def)
        {
            combobox.Items.Clear();
            for (int i = 0; options != null && i < options.Length; i++)
            {
                combobox.Items.Add(options[i]);
                if (options[i].Split(':')[0] == (def?.ToString()))
                {
                    combobox.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Takes the value part of the chosen option, rejects it if outside the parameter's range,
        /// and otherwise writes it into the current row's value cell. The box is hidden in every
        /// case.
        /// </summary>
        private void comboBoxEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string ss = comboBoxEx.Text.Split(':')[0];
                //直接通过CurrentRow  CurrentCell获取准确的对象，而不能通过事件获取对象（EditBegin）
                Parameter p = dgvParam.CurrentRow.DataBoundItem as Parameter;
                // A rejected value leaves the cell unchanged and shows the allowed minimum and
                // maximum.
                if (!ParameterUtil.CanSetValue(p, ss))
                {
                    TaskDialogEx.Info(Lang.GetFormatText("Parameter value out of range", p.MinValue, p.MaxValue));
                    return;
                }
                //赋值（如存储类型不一致，也需完成赋值，因为此时更改了存储类型，后面将执行读操作。）
                dgvParam.CurrentRow.Cells[DisplayValue.Index].Value = ss;
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex.GetChainMessage(" => "));
            }
            finally
            {
                comboBoxEx.Hide();
            }
        }

        //[通讯压力]定时刷新显示列的参数
        private async void timer1_Tick(object sender, EventArgs e)
        {
            // Only device data is refreshed. For example, if rows 10–29 were visible before and
            // 15–34 are now, only rows 30–34 are read.
            if (management != null && management.Source == ParameterSource.Device)
            {
                var temp = GetDisplayedParameters();
                var refresh = temp.Except(recentlyDisplayedRowParameters).ToArray();
                if (refresh.Length > 0)
                {
                    target.ReadEEPValues(refresh, ExecuteMode.Log, false);
                    target.ReadInfoValues(refresh, ExecuteMode.Log);//读详细信息（范围、描述、CV）
                }
                // The snapshot is replaced each tick, so a row that scrolls out and back in is
                // read again.
                recentlyDisplayedRowParameters = temp.ToArray();
            }
        }

        /// <summary>
        /// Starting at the first scrolled row, it walks down until it has passed as many displayed
        /// rows as DisplayedRowCount(true) reports. Rows hidden by SetRowStyle are stepped over
        /// without being counted, and only enabled parameters are yielded.
        /// </summary>
        private IEnumerable<Parameter> GetDisplayedParameters()
        {
            var index = dgvParam.FirstDisplayedScrollingRowIndex;
            var count = dgvParam.DisplayedRowCount(true);
            while (count > 0)
            {
                if (dgvParam.Rows[index].State.HasFlag(DataGridViewElementStates.Displayed))
                    count--;
                if (dgvParam.Rows[index++].DataBoundItem is Parameter p && p.Enabled)
                {
                    yield return p;//仅返回使能的显示的行
                }
            }
        }

        // 【定时器刷新样式】timer2刷新频率要快于timer1 
        private async void timer2_Tick(object sender, EventArgs e)
        {
            //单元格处于编辑状态，不刷新显示（防止读到的参数数据干扰用户正常输入）
            if (dgvParam.IsCurrentCellInEditMode)
            {
                return;
            }

            // Styles are reapplied to every row on each tick, so they follow changes to Dirty,
            // Enabled and ReadedState made by background reads.
            foreach (DataGridViewRow row in dgvParam.Rows)
            {
                SetRowStyle(row);
                SetCellStyle(row);
            }
            //通知DataGridView刷新单元格。刷新之后也不是立即刷新，是重新计算条数后才生效的
            dgvParam.Refresh();
        }

        /// <summary>
        /// 设置行风格
        /// </summary>
        /// <param name="row"></param>
        private void SetRowStyle(DataGridViewRow row)
        {
            Parameter p = row.DataBoundItem as Parameter;

            // The first matching branch wins. For example, a parameter that is both read-only and
            // reboot-effective gets the read-only blue and cannot be edited.
            if (ParameterUtil.IsInvisible(p) || ParameterUtil.IsResearch(p) || p.IsExternal)
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.Green;
                row.ReadOnly = true;
                row.Visible = false;
            }
            else if (!p.Enabled && p.Driver != null && p.Driver.DeviceType != DeviceType.None)
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                row.ReadOnly = true;
                row.Visible = true;
            }
            else if (ParameterUtil.IsReadOnly(p))
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.PowderBlue;
                row.ReadOnly = true;
                row.Visible = true;
            }
            else if (ParameterUtil.IsRebootEffect(p))
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.PaleGoldenrod;
                row.ReadOnly = false;
                row.Visible = true;
            }
            else if (ParameterUtil.IsUnsaveable(p))
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                row.ReadOnly = false;
                row.Visible = true;
            }
            else
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                row.ReadOnly = false;
                row.Visible = true;
            }
        }

        /// <summary>
        /// 设置单元格风格
        /// </summary>
        /// <param name="row"></param>
        private void SetCellStyle(DataGridViewRow row)
        {
            Parameter p = row.DataBoundItem as Parameter;
            foreach (var column in dgvParam.Columns.OfType<DataGridViewColumn>())
            {
                switch (column.DataPropertyName)
                {
                    //标记未存储的数据
                    case "EEPValue":
                        // Bold marks a writable value not yet saved, using the shared font. Gray
                        // text means an enabled parameter whose Scan flag is not set yet.
                        if (!ParameterUtil.IsReadOnly(p) && p.Dirty)
                            row.Cells[column.Index].Style.Font = dirtyFont;
                        else
                            row.Cells[column.Index].Style.Font = null;
                        //属性为灰色字体表示未读到，参数未实际生效
                        row.Cells[column.Index].Style.ForeColor = p.Enabled && !p.ReadedState.HasFlag(ParameterReadedStatus.Scan) ? System.Drawing.Color.Gray : System.Drawing.Color.Black;
                        break;
                    case "Range":
                        // Range and default values turn gray only for enabled parameters that
                        // still lack the matching ReadedState flag.
                        row.Cells[column.Index].Style.ForeColor = !p.Enabled || p.ReadedState.HasFlag(ParameterReadedStatus.Range) ? System.Drawing.Color.Black : System.Drawing.Color.Gray;
                        break;
                    case "DEFValue":
                        row.Cells[column.Index].Style.ForeColor = !p.Enabled || p.ReadedState.HasFlag(ParameterReadedStatus.Default) ? System.Drawing.Color.Black : System.Drawing.Color.Gray;
                        break;
                }
            }
        }

        /// <summary>
        /// Asks for a data source and builds the working management from it. It returns false when
        /// the dialog is cancelled, when the source is None, when a log file yields nothing, or for
        /// any other source.
        /// </summary>
        public override bool AllowDisplay()
        {
            //在参数读取完成前，允许数据源被调用完成加载
            var dialog = new SelectParameterSourceForm(target.Description);
            if (DialogResult.OK != dialog.ShowDialog()) return false;
            if (dialog.Source == ParameterSource.None) return false;
            // Versions and model come from the live driver and the axes cover all of the driver's
            // axes. In the Log case this object is discarded.
            management = new ParameterManagement
            {
                FPGAVersion = this.driver.FpgaVersion,
                DSPVersion = this.driver.DspVersion,
                DriveModel = this.driver.OriginalModel,
                Source = dialog.Source
            };
            management.SetExpressions(target.Management.GetExpressions());
            management.SetAxes(driver.AllAxes);

            var categories = (target.Config as IParameterConfig).PrCategories;
            // Keeps only parameters whose Assortment belongs to some category of their own axis,
            // matching what the tree can show.
            Func<Parameter, bool> predicate = p => categories.TryGetValue(p.Axis, out var cs) && cs != null && cs.SelectMany(q => q.PrIndexes).Contains(p.Assortment);
            switch (dialog.Source)
            {
                case ParameterSource.Device:
                    //这里不成功，查询变量应立即返回，防止中止界面，发生异常
                    management.SetParameters(target.Parameters.Where(predicate));
                    return true;

                case ParameterSource.Default:
                    // Default copies of the same parameters, so the grid shows defaults instead of
                    // device values.
                    management.SetParameters(target.Parameters.Where(predicate).Select(p => p.GetDefaultCopy() as Parameter));
                    return true;

                case ParameterSource.Log:
                    var managements = ParameterHelper.Deserialize<ParameterManagement>(dialog.FilePath, p => pdDisplay(p as Parameter));
                    if (managements != null && managements.Length > 0)
                    {
                        // The file's own management replaces the one built above. Only its source
                        // and expressions are reset.
                        this.management = managements[0];
                        this.management.Source = ParameterSource.Log;
                        this.management.SetExpressions(target.Management.GetExpressions());
                        return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Adds the extended window style named in the comment for every instance of this form.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;  // 开启双缓冲
                return cp;
            }
        }

        /// <summary>
        /// The setter converts an incoming object into formConfig through TryConvert, so the import
        /// and export folders can be supplied from outside.
        /// </summary>
        public override object Extra
        {
            get => formConfig;
            set => TryConvert(value, ref formConfig);
        }

        /// <summary>
        /// Maps a restore result code to its message. Codes other than 0, 1, 2, 4, 8, 0x10 and
        /// 0x20, including combinations such as 3, give the communication-error text.
        /// </summary>
        internal static string GetRestoreResultText(int code)
        {
            switch (code)
            {
                case 0:
                    return Lang.GetText("restore factory parameters", Lang.Status.Success);
                case 1:
                    return Lang.GetText("servo enable not turned off");
                case 2:
                    return Lang.GetText("restore factory parameters", Lang.Status.Fail);
                case 4:
                    return Lang.GetText("writing eeprom");
                case 8:
                    return Lang.GetText("eeprom write competition");
                case 0x10:
                    return Lang.GetText("abnormal operation command");
                case 0x20:
                    return Lang.GetText("abnormal axis index");
                default:
                    return Lang.GetText("communication error");
            }
        }

        /// <summary>
        /// Builds one side of a comparison. It copies model, versions and expressions from the
        /// target, then takes axes and parameters from the chosen source. A Log file that yields
        /// nothing leaves axes and parameters unset.
        /// </summary>
        private ParameterManagement NewManagement((List<byte> axes, ParameterSource source, string path) info)
        {
            var management = new ParameterManagement();
            management.Source = info.source;
            management.DriveModel = target.Management.DriveModel;
            management.DSPVersion = target.Management.DSPVersion;
            management.FPGAVersion = target.Management.FPGAVersion;
            management.SetExpressions(target.Management.GetExpressions());

            if (management.Source == ParameterSource.File)
            {
                // File comparisons reuse the working management, so they reflect the last import.
                // The axes are limited to those it actually has.
                management.SetAxes(info.axes.Intersect(this.management.GetAxes()));
                management.SetParameters(this.management.GetParameters().OfType<Parameter>().Where(pdDisplay));
            }
            else if (management.Source == ParameterSource.Device)
            {
                management.SetAxes(info.axes);
                management.SetParameters(target.EffectiveParameters.Where(pdDisplay));
            }
            else if (management.Source == ParameterSource.Default)
            {
                management.SetAxes(info.axes);
                management.SetParameters(target.EffectiveParameters.Where(pdDisplay).Select(p => p.GetDefaultCopy() as Parameter));
            }
            else if (management.Source == ParameterSource.Log)
            {
                var managements = ParameterHelper.Deserialize<ParameterManagement>(info.path, p => pdDisplay(p as Parameter));//过滤器
                if (managements != null && managements.Length > 0)
                {
                    // Log axes are those present in the file and also requested; the file's
                    // parameters are kept whole.
                    management.SetAxes(managements[0].GetAxes().Intersect(info.axes).ToList());
                    management.SetParameters(managements[0].GetParameters());
                }
            }
            return management;
        }

        /// <summary>
        /// Converts one or more older xlsx configuration files into one newer-format file, then
        /// offers to open the result. Any exception is shown with its message.
        /// </summary>
        private void btnConfig1ToConfig2_Click(object sender, EventArgs e)
        {
            try
            {
                //打开小版本配置文件
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Filter = "iMotion1.0参数配置文件(*.xlsx)|*.xlsx",
                    InitialDirectory = directory1,
                    Multiselect = true
                };
                // An empty selection also counts as a cancel.
                if (DialogResult.OK != openFileDialog.ShowDialog() || openFileDialog.FileNames.Length < 1) return;

                //打开文件的路径
                directory1 = new FileInfo(openFileDialog.FileNames[0]).DirectoryName;

                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Filter = "iMotion2.0参数配置文件(*.xlsx)|*.xlsx",
                    InitialDirectory = directory2
                };
                if (DialogResult.OK != saveFileDialog.ShowDialog()) return;

                //保存文件的路径
                directory2 = new FileInfo(saveFileDialog.FileName).DirectoryName;

                //转换
                ParameterHelper.ConvertIMotion1FilesToIMotion2Files(openFileDialog.FileNames, saveFileDialog.FileName);

                if (TaskDialogEx.Info(Lang.GetText("转换完成"), Lang.GetText("是否打开文件？"), eTaskDialogButton.Yes | eTaskDialogButton.No) == eTaskDialogResult.Yes)
                {
                    Process.Start("explorer.exe", saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                TaskDialogEx.Info(Lang.GetText("转换失败"), ex.Message);
            }
        }

        #region "窗口组件"

        /// <summary>
        /// Controls laid out by InitializeComponent; the handlers above reach them through these
        /// fields.
        /// </summary>
        private LabelX labelX7;
        private TreeView trvCategories;
        private CheckBoxX chkSetValueDescription;
        private LabelX labelX6;
        private LabelX labelX4;
        private FlowLayoutPanel panelCannotSaveToEEP;
        private LabelX labelX8;
        private LabelX labelX10;
        private RichTextBox rtbParamExplain;


        private ButtonX btnReceive;
        private ButtonX btnSend;
        private ButtonX btnFlushEEP;
        private ButtonX btnRestore;
        private ButtonX btnCompare;
        private ButtonX btnConvert;
        private ButtonX btnExport;
        private ButtonX btnImport;
        private ButtonX btnHexMode;
        private SplitContainer splitContainer1;
        private FlowLayoutPanel flowLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel6;
        private LabelX labelRebootColor;
        private LabelX labelX9;
        private LabelX labelNormalColor;
        private LabelX labelX5;
        private LabelX labelReadonlyColor;
        private LabelX labelX2;
        private FlowLayoutPanel flowLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel1;
        private ComboBoxEx comboBoxEx;
        private System.Windows.Forms.Timer timer1;
        private SplitContainer splitContainer2;
        private TableLayoutPanel tableLayoutPanel2;
        private SuperTabStrip superTabStrip1;
        private SuperTabItem superTabItem1;
        private TableLayoutPanel tableLayoutPanel3;
        private ParameterGridView dgvParam;
        private SuperTabItem superTabItem2;
        private System.Windows.Forms.Timer timer2;
        private ButtonX btnConfig1ToConfig2;
        private SwitchButton switchButton1;
        private TableLayoutPanel tableLayoutPanel4;
        private DataGridViewTextBoxColumn Address;
        private DataGridViewTextBoxColumn ParameterName;
        private DataGridViewTextBoxColumn Range;
        private DataGridViewTextBoxColumn DisplayValue;
        private DataGridViewTextBoxColumn Unit;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewTextBoxColumn Attribute;
        private DataGridViewTextBoxColumn ColumnDefaultValue;

        /// <summary>
        /// The timers are created inside this container, so disposing the form also disposes both
        /// timers.
        /// </summary>
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and nests every control, loads localized text and layout from resources, and
        /// wires the button, tree, tab, combo, timer, load and closing handlers. Both timers start
        /// enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.trvCategories = new System.Windows.Forms.TreeView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.superTabStrip1 = new DevComponents.DotNetBar.SuperTabStrip();
            this.superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvParam = new Bravevia.IMotion.UI.ParameterGridView();
            this.Address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParameterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Range = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisplayValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Attribute = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDefaultValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rtbParamExplain = new System.Windows.Forms.RichTextBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.chkSetValueDescription = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.panelCannotSaveToEEP = new System.Windows.Forms.FlowLayoutPanel();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.btnReceive = new DevComponents.DotNetBar.ButtonX();
            this.btnSend = new DevComponents.DotNetBar.ButtonX();
            this.btnFlushEEP = new DevComponents.DotNetBar.ButtonX();
            this.btnRestore = new DevComponents.DotNetBar.ButtonX();
            this.btnCompare = new DevComponents.DotNetBar.ButtonX();
            this.btnConvert = new DevComponents.DotNetBar.ButtonX();
            this.btnExport = new DevComponents.DotNetBar.ButtonX();
            this.btnImport = new DevComponents.DotNetBar.ButtonX();
            this.btnHexMode = new DevComponents.DotNetBar.ButtonX();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelRebootColor = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelNormalColor = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelReadonlyColor = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.switchButton1 = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfig1ToConfig2 = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabStrip1)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParam)).BeginInit();
            this.panelCannotSaveToEEP.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.trvCategories);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            // 
            // trvCategories
            // 
            resources.ApplyResources(this.trvCategories, "trvCategories");
            this.trvCategories.BackColor = System.Drawing.Color.White;
            this.trvCategories.HideSelection = false;
            this.trvCategories.Name = "trvCategories";
            this.trvCategories.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvCategories.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvCategories.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvCategories.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvCategories.Nodes3"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvCategories.Nodes4"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvCategories.Nodes5"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvCategories.Nodes6"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvCategories.Nodes7")))});
            this.trvCategories.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvCategories_AfterSelect);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel2);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.rtbParamExplain);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.superTabStrip1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // superTabStrip1
            // 
            resources.ApplyResources(this.superTabStrip1, "superTabStrip1");
            // 
            // 
            // 
            this.superTabStrip1.AutoSelectAttachedControl = false;
            // 
            // 
            // 
            this.superTabStrip1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.superTabStrip1.ContainerControlProcessDialogKey = true;
            // 
            // 
            // 
            resources.ApplyResources(this.superTabStrip1.ControlBox, "superTabStrip1.ControlBox");
            // 
            // 
            // 
            resources.ApplyResources(this.superTabStrip1.ControlBox.CloseBox, "superTabStrip1.ControlBox.CloseBox");
            this.superTabStrip1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabStrip1.ControlBox.MenuBox.Name = "";
            resources.ApplyResources(this.superTabStrip1.ControlBox.MenuBox, "superTabStrip1.ControlBox.MenuBox");
            this.superTabStrip1.ControlBox.Name = "";
            // 
            // 
            // 
            this.superTabStrip1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabStrip1.ControlBox.MenuBox,
            this.superTabStrip1.ControlBox.CloseBox});
            this.superTabStrip1.Name = "superTabStrip1";
            this.superTabStrip1.ReorderTabsEnabled = true;
            this.superTabStrip1.SelectedTabIndex = 0;
            this.superTabStrip1.ShowFocusRectangle = true;
            this.superTabStrip1.TabCloseButtonHot = null;
            this.superTabStrip1.Tabs.Add(this.superTabItem1);
            this.superTabStrip1.Tabs.Add(this.superTabItem2);
            this.superTabStrip1.TabVerticalSpacing = 5;
            this.superTabStrip1.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.superTabStrip1_SelectedTabChanged);
            // 
            // superTabItem1
            // 
            resources.ApplyResources(this.superTabItem1, "superTabItem1");
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            // 
            // superTabItem2
            // 
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.dgvParam, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // dgvParam
            // 
            resources.ApplyResources(this.dgvParam, "dgvParam");
            this.dgvParam.AllowUserToAddRows = false;
            this.dgvParam.AllowUserToDeleteRows = false;
            this.dgvParam.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParam.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvParam.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Address,
            this.ParameterName,
            this.Range,
            this.DisplayValue,
            this.Unit,
            this.Description,
            this.Attribute,
            this.ColumnDefaultValue});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParam.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvParam.DropDownValue = false;
            this.dgvParam.EnableHeadersVisualStyles = false;
            this.dgvParam.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.dgvParam.HexMode = false;
            this.dgvParam.MultiSelect = false;
            this.dgvParam.Name = "dgvParam";
            this.dgvParam.PaintEnhancedSelection = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParam.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvParam.RowHeadersVisible = false;
            this.dgvParam.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvParam.RowTemplate.Height = 25;
            this.dgvParam.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParam.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvParam.TabStop = false;
            // 
            // Address
            // 
            this.Address.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Address.DataPropertyName = "Address";
            this.Address.FillWeight = 125F;
            resources.ApplyResources(this.Address, "Address");
            this.Address.Name = "Address";
            this.Address.ReadOnly = true;
            this.Address.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ParameterName
            // 
            this.ParameterName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ParameterName.DataPropertyName = "Name";
            resources.ApplyResources(this.ParameterName, "ParameterName");
            this.ParameterName.Name = "ParameterName";
            this.ParameterName.ReadOnly = true;
            this.ParameterName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Range
            // 
            this.Range.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Range.DataPropertyName = "Range";
            resources.ApplyResources(this.Range, "Range");
            this.Range.Name = "Range";
            this.Range.ReadOnly = true;
            this.Range.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // DisplayValue
            // 
            this.DisplayValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DisplayValue.DataPropertyName = "EEPValue";
            resources.ApplyResources(this.DisplayValue, "DisplayValue");
            this.DisplayValue.Name = "DisplayValue";
            // 
            // Unit
            // 
            this.Unit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Unit.DataPropertyName = "Unit";
            resources.ApplyResources(this.Unit, "Unit");
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            this.Unit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "Message";
            resources.ApplyResources(this.Description, "Description");
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // Attribute
            // 
            this.Attribute.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Attribute.DataPropertyName = "Attribute";
            resources.ApplyResources(this.Attribute, "Attribute");
            this.Attribute.Name = "Attribute";
            this.Attribute.ReadOnly = true;
            // 
            // ColumnDefaultValue
            // 
            this.ColumnDefaultValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnDefaultValue.DataPropertyName = "DEFValue";
            resources.ApplyResources(this.ColumnDefaultValue, "ColumnDefaultValue");
            this.ColumnDefaultValue.Name = "ColumnDefaultValue";
            this.ColumnDefaultValue.ReadOnly = true;
            this.ColumnDefaultValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // rtbParamExplain
            // 
            resources.ApplyResources(this.rtbParamExplain, "rtbParamExplain");
            this.rtbParamExplain.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.rtbParamExplain.Name = "rtbParamExplain";
            this.rtbParamExplain.ReadOnly = true;
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Name = "labelX7";
            // 
            // chkSetValueDescription
            // 
            resources.ApplyResources(this.chkSetValueDescription, "chkSetValueDescription");
            // 
            // 
            // 
            this.chkSetValueDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkSetValueDescription.CheckSignSize = new System.Drawing.Size(15, 15);
            this.chkSetValueDescription.Name = "chkSetValueDescription";
            this.chkSetValueDescription.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkSetValueDescription.CheckedChanged += new System.EventHandler(this.chkSetValueDescription_CheckedChanged);
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            // 
            // 
            // 
            this.labelX4.BackColor = System.Drawing.Color.Red;
            this.labelX4.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX4.BackgroundStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelX4.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX4.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelX4.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX4.BackgroundStyle.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelX4.BackgroundStyle.BorderLeftWidth = 1;
            this.labelX4.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX4.BackgroundStyle.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelX4.BackgroundStyle.BorderRightWidth = 1;
            this.labelX4.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX4.BackgroundStyle.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelX4.BackgroundStyle.BorderTopWidth = 1;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            this.labelX4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // panelCannotSaveToEEP
            // 
            resources.ApplyResources(this.panelCannotSaveToEEP, "panelCannotSaveToEEP");
            this.panelCannotSaveToEEP.Controls.Add(this.labelX8);
            this.panelCannotSaveToEEP.Controls.Add(this.labelX10);
            this.panelCannotSaveToEEP.Name = "panelCannotSaveToEEP";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            // 
            // 
            // 
            this.labelX8.BackColor = System.Drawing.Color.Gray;
            this.labelX8.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX8.BackgroundStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelX8.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX8.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelX8.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX8.BackgroundStyle.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelX8.BackgroundStyle.BorderLeftWidth = 1;
            this.labelX8.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX8.BackgroundStyle.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelX8.BackgroundStyle.BorderRightWidth = 1;
            this.labelX8.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX8.BackgroundStyle.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelX8.BackgroundStyle.BorderTopWidth = 1;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            this.labelX8.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Name = "labelX10";
            // 
            // btnReceive
            // 
            resources.ApplyResources(this.btnReceive, "btnReceive");
            this.btnReceive.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReceive.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnReceive.Name = "btnReceive";
            this.btnReceive.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(4);
            this.btnReceive.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnReceive.Click += new System.EventHandler(this.btnReceive_Click);
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSend.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnSend.Name = "btnSend";
            this.btnSend.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(4);
            this.btnSend.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnFlushEEP
            // 
            resources.ApplyResources(this.btnFlushEEP, "btnFlushEEP");
            this.btnFlushEEP.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFlushEEP.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnFlushEEP.Name = "btnFlushEEP";
            this.btnFlushEEP.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(4);
            this.btnFlushEEP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnFlushEEP.Click += new System.EventHandler(this.btnFlushEEP_Click);
            // 
            // btnRestore
            // 
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRestore.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(4);
            this.btnRestore.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnCompare
            // 
            resources.ApplyResources(this.btnCompare, "btnCompare");
            this.btnCompare.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCompare.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(4);
            this.btnCompare.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // btnConvert
            // 
            resources.ApplyResources(this.btnConvert, "btnConvert");
            this.btnConvert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnConvert.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(4);
            this.btnConvert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExport.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnExport.Name = "btnExport";
            this.btnExport.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(4);
            this.btnExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImport.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnImport.Name = "btnImport";
            this.btnImport.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(4);
            this.btnImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnHexMode
            // 
            resources.ApplyResources(this.btnHexMode, "btnHexMode");
            this.btnHexMode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHexMode.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnHexMode.Name = "btnHexMode";
            this.btnHexMode.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(4);
            this.btnHexMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHexMode.Click += new System.EventHandler(this.btnHexMode_Click);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // flowLayoutPanel6
            // 
            resources.ApplyResources(this.flowLayoutPanel6, "flowLayoutPanel6");
            this.flowLayoutPanel6.Controls.Add(this.chkSetValueDescription);
            this.flowLayoutPanel6.Controls.Add(this.labelX6);
            this.flowLayoutPanel6.Controls.Add(this.labelX4);
            this.flowLayoutPanel6.Controls.Add(this.panelCannotSaveToEEP);
            this.flowLayoutPanel6.Controls.Add(this.labelX7);
            this.flowLayoutPanel6.Controls.Add(this.labelRebootColor);
            this.flowLayoutPanel6.Controls.Add(this.labelX9);
            this.flowLayoutPanel6.Controls.Add(this.labelNormalColor);
            this.flowLayoutPanel6.Controls.Add(this.labelX5);
            this.flowLayoutPanel6.Controls.Add(this.labelReadonlyColor);
            this.flowLayoutPanel6.Controls.Add(this.labelX2);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            // 
            // labelRebootColor
            // 
            resources.ApplyResources(this.labelRebootColor, "labelRebootColor");
            // 
            // 
            // 
            this.labelRebootColor.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.labelRebootColor.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelRebootColor.BackgroundStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelRebootColor.BackgroundStyle.BorderBottomWidth = 1;
            this.labelRebootColor.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelRebootColor.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelRebootColor.BackgroundStyle.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelRebootColor.BackgroundStyle.BorderLeftWidth = 1;
            this.labelRebootColor.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelRebootColor.BackgroundStyle.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelRebootColor.BackgroundStyle.BorderRightWidth = 1;
            this.labelRebootColor.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelRebootColor.BackgroundStyle.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelRebootColor.BackgroundStyle.BorderTopWidth = 1;
            this.labelRebootColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelRebootColor.Name = "labelRebootColor";
            this.labelRebootColor.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Name = "labelX9";
            // 
            // labelNormalColor
            // 
            resources.ApplyResources(this.labelNormalColor, "labelNormalColor");
            // 
            // 
            // 
            this.labelNormalColor.BackColor = System.Drawing.Color.White;
            this.labelNormalColor.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelNormalColor.BackgroundStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelNormalColor.BackgroundStyle.BorderBottomWidth = 1;
            this.labelNormalColor.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelNormalColor.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelNormalColor.BackgroundStyle.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelNormalColor.BackgroundStyle.BorderLeftWidth = 1;
            this.labelNormalColor.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelNormalColor.BackgroundStyle.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelNormalColor.BackgroundStyle.BorderRightWidth = 1;
            this.labelNormalColor.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelNormalColor.BackgroundStyle.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelNormalColor.BackgroundStyle.BorderTopWidth = 1;
            this.labelNormalColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelNormalColor.Name = "labelNormalColor";
            this.labelNormalColor.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // labelReadonlyColor
            // 
            resources.ApplyResources(this.labelReadonlyColor, "labelReadonlyColor");
            // 
            // 
            // 
            this.labelReadonlyColor.BackColor = System.Drawing.Color.PowderBlue;
            this.labelReadonlyColor.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelReadonlyColor.BackgroundStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelReadonlyColor.BackgroundStyle.BorderBottomWidth = 1;
            this.labelReadonlyColor.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelReadonlyColor.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelReadonlyColor.BackgroundStyle.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelReadonlyColor.BackgroundStyle.BorderLeftWidth = 1;
            this.labelReadonlyColor.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelReadonlyColor.BackgroundStyle.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelReadonlyColor.BackgroundStyle.BorderRightWidth = 1;
            this.labelReadonlyColor.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelReadonlyColor.BackgroundStyle.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelReadonlyColor.BackgroundStyle.BorderTopWidth = 1;
            this.labelReadonlyColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelReadonlyColor.Name = "labelReadonlyColor";
            this.labelReadonlyColor.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // switchButton1
            // 
            resources.ApplyResources(this.switchButton1, "switchButton1");
            // 
            // 
            // 
            this.switchButton1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.switchButton1.Name = "switchButton1";
            this.switchButton1.OffBackColor = System.Drawing.Color.YellowGreen;
            this.switchButton1.OnBackColor = System.Drawing.Color.YellowGreen;
            this.switchButton1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.btnReceive);
            this.flowLayoutPanel2.Controls.Add(this.btnSend);
            this.flowLayoutPanel2.Controls.Add(this.btnFlushEEP);
            this.flowLayoutPanel2.Controls.Add(this.btnRestore);
            this.flowLayoutPanel2.Controls.Add(this.btnCompare);
            this.flowLayoutPanel2.Controls.Add(this.btnConvert);
            this.flowLayoutPanel2.Controls.Add(this.btnHexMode);
            this.flowLayoutPanel2.Controls.Add(this.btnConfig1ToConfig2);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // btnConfig1ToConfig2
            // 
            resources.ApplyResources(this.btnConfig1ToConfig2, "btnConfig1ToConfig2");
            this.btnConfig1ToConfig2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnConfig1ToConfig2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnConfig1ToConfig2.Name = "btnConfig1ToConfig2";
            this.btnConfig1ToConfig2.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(4);
            this.btnConfig1ToConfig2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnConfig1ToConfig2.Click += new System.EventHandler(this.btnConfig1ToConfig2_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.btnExport, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnImport, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.switchButton1, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // comboBoxEx
            // 
            resources.ApplyResources(this.comboBoxEx, "comboBoxEx");
            this.comboBoxEx.DisplayMember = "Text";
            this.comboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx.FormattingEnabled = true;
            this.comboBoxEx.Name = "comboBoxEx";
            this.comboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_SelectedIndexChanged);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ParameterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.comboBoxEx);
            this.Name = "ParameterForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParameterForm_FormClosing);
            this.Load += new System.EventHandler(this.ParameterForm_Load);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabStrip1)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParam)).EndInit();
            this.panelCannotSaveToEEP.ResumeLayout(false);
            this.panelCannotSaveToEEP.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
