using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Xunit;

namespace IMotionPlus.Tests
{
    /// <summary>The parameter and object dictionary windows on the attached stand-in drive (SD200, axes 0 and 1).</summary>
    public class ParameterTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly List<string> texts = new List<string>();
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pm");
        private eTaskDialogResult reply = eTaskDialogResult.Yes;
        private eTaskDialogButton lastButtons;
        private ParameterForm form;

        public ParameterTests()
        {
            UserSettings.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            TaskDialogEx.Answer = (text, buttons) =>
            {
                texts.Add(text);
                lastButtons = buttons;
                return reply;
            };
            SelectDriverForm.Answer = entries => 0;
            SelectDriverForm.InitDriver(device => true, model => true);
        }

        public void Dispose()
        {
            form?.Dispose();
            StandInDrive.Attached[0].Mode = DriverMode.Motion;
            StandInDrive.Attached[0].Connected = true;
            AppService.Driver.AllAxes.ForEach(axis => AppService.Driver.RestoreFactory(axis));
            AppService.Clear();
            TaskDialogEx.Answer = null;
            SelectDriverForm.Answer = null;
            SelectParameterSourceForm.Answer = null;
            CompareSelectionForm.Answer = null;
            CompareResultsForm.Answer = null;
            File.Delete(UserSettings.FilePath);
            File.Delete(file);
            SynchronizationContext.SetSynchronizationContext(null);
        }

        /// <summary>Opens the window as the menu does, with the given answer to the source dialog.</summary>
        private void Open(ParameterSource source, string table = "Param")
        {
            SelectParameterSourceForm.Answer = () => (source, null);
            form = table == "Param" ? new ParameterForm(table) : new ObjectForm(table);
            Assert.True(form.AllowDisplay());
            form.Show();
            Application.DoEvents();
        }

        private T Field<T>(string name) => (T)typeof(ParameterForm).GetField(name, Private).GetValue(form);

        private void Click(string handler) =>
            typeof(ParameterForm).GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty });

        private Parameter Param(string address, byte axis = 0) => AppService.ParameterTarget.Parameters.Single(p => p.Axis == axis && p.Address == address);

        private ParameterGridView Grid => Field<ParameterGridView>("dgvParam");

        private string[] Rows => Grid.Rows.Cast<DataGridViewRow>().Select(r => ((Parameter)r.DataBoundItem).Address).ToArray();

        private (int ram, int eeprom) Values(string address, byte axis = 0)
        {
            AppService.Driver.ReadValue(axis, Param(address, axis).Register, out var ram, out var eeprom);
            return (ram, eeprom);
        }

        /// <summary>Waits for the window's first reads of every parameter (values, then ranges).</summary>
        private static void WaitForReads() =>
            Until(() => AppService.ParameterTarget.Parameters.All(p => !p.Enabled || p.ReadedState.HasFlag(ParameterReadedStatus.Default)));

        /// <summary>Types the path into the next file dialog and presses Open/Save (Mono runs the dialog as a form owned by it).</summary>
        private static void AnswerFileDialog(string path)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialogForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (dialogForm == null)
                    return;
                timer.Dispose();
                var dialog = dialogForm.GetType().GetField("owner", Private).GetValue(dialogForm);
                Control Part(string name) => (Control)typeof(FileDialog).GetField(name, Private).GetValue(dialog);
                Part("fileNameComboBox").Text = path;
                ((Button)Part("openSaveButton")).PerformClick();
            };
            timer.Start();
        }

        /// <summary>Waits, pumping messages, for background reads or the drive's polling.</summary>
        private static void Until(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        [Fact]
        public void OpenFromDevice_FillsTabsTreeAndGrid()
        {
            Open(ParameterSource.Device);

            Assert.Equal(new[] { "Axis 1", "Axis 2" }, Field<SuperTabStrip>("superTabStrip1").Tabs.OfType<SuperTabItem>().Select(t => t.Text));
            var tree = Field<TreeView>("trvCategories");
            Assert.Equal(new[] { "Basic settings", "Gain", "Input/output" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "P00.00", "P00.01", "P00.02" }, Rows);
            tree.SelectedNode = tree.Nodes[1];
            Assert.Equal(new[] { "P01.00", "P02.00", "P02.01", "P02.02" }, Rows);

            // Each axis tab shows its own parameters and keeps its own category.
            var tabs = Field<SuperTabStrip>("superTabStrip1");
            tabs.SelectedTab = (SuperTabItem)tabs.Tabs[1];
            Assert.Equal(new[] { "P00.00", "P00.01", "P00.02" }, Rows);
            Assert.All(Grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(1, ((Parameter)r.DataBoundItem).Axis));
            tabs.SelectedTab = (SuperTabItem)tabs.Tabs[0];
            Assert.Equal(new[] { "P01.00", "P02.00", "P02.01", "P02.02" }, Rows);
            Assert.Equal(0, ((Parameter)Grid.Rows[0].DataBoundItem).Axis);
        }

        [Fact]
        public void Receive_ReadsCurrentAxisFromDrive()
        {
            Open(ParameterSource.Device);
            WaitForReads();
            AppService.Driver.WriteValue(0, Param("P00.02").Register, 1500);
            AppService.Driver.WriteValue(1, Param("P00.02", 1).Register, 1500);

            Click("btnReceive_Click");

            Until(() => (string)Grid.Rows[2].Cells[3].Value == "1500");
            Assert.Equal("3000", Param("P00.02", 1).EEPValue);
        }

        [Fact]
        public void HexMode_ShowsAndReadsValuesInHex()
        {
            Open(ParameterSource.Default);
            var cell = Grid.Rows[2].Cells[3];

            Click("btnHexMode_Click");
            Assert.Equal((Lang.GetText("16 base"), "0x0BB8"), (Field<ButtonX>("btnHexMode").Text, cell.FormattedValue));
            Assert.Equal("500", cell.ParseFormattedValue("0x1F4", cell.InheritedStyle, null, null));

            Click("btnHexMode_Click");
            Assert.Equal((Lang.GetText("10 base"), "3000"), (Field<ButtonX>("btnHexMode").Text, cell.FormattedValue));
        }

        [Fact]
        public void OptionList_WritesPickedValueAndRefusesOutOfRange()
        {
            Open(ParameterSource.Device);
            WaitForReads();
            Field<CheckBoxX>("chkSetValueDescription").Checked = true;
            Grid.CurrentCell = Grid.Rows[0].Cells[3];
            typeof(DataGridView).GetMethod("OnCellClick", Private).Invoke(Grid, new object[] { new DataGridViewCellEventArgs(3, 0) });
            var combo = Field<ComboBoxEx>("comboBoxEx");
            Assert.True(combo.Visible);
            Assert.Equal(Param("P00.00").Inputs, combo.Items.Cast<string>());

            // An option outside the parameter's range (0 to 2) is refused and leaves the value as it was.
            combo.Items.Add("3:Not allowed");
            combo.SelectedIndex = 3;
            Assert.Equal(new[] { Lang.GetFormatText("Parameter value out of range", 0, 2) }, texts);
            Assert.Equal(("0", false), (Param("P00.00").EEPValue, combo.Visible));

            combo.SelectedIndex = 2;
            Assert.Equal(("2", true, 2), (Param("P00.00").EEPValue, Param("P00.00").Dirty, Values("P00.00").ram));
        }

        [Fact]
        public void Compare_DeviceWithDefaults_ListsDifferencesOfCurrentAxis()
        {
            Open(ParameterSource.Device);
            WaitForReads();
            Param("P01.00").EEPValue = "500";
            Param("P01.00", 1).EEPValue = "600";
            string[][] listed = null;
            CompareSelectionForm.Answer = () => new[] { (ParameterSource.Device, (string)null), (ParameterSource.Default, null) };
            CompareResultsForm.Answer = rows => listed = rows;

            Click("btnCompare_Click");

            Assert.Equal(new[] { new[] { "Axis 1", "P01.00", "Position loop gain", "500", "400" } }, listed);
        }

        [Fact]
        public void ExportThenImport_RoundTripsFile()
        {
            Open(ParameterSource.Device);
            Param("P00.01").EEPValue = "1";
            WaitForReads();
            AnswerFileDialog(file);
            Click("btnExport_Click");
            Param("P00.01").EEPValue = "0";

            AnswerFileDialog(file);
            Click("btnImport_Click");

            Assert.Empty(texts);
            Assert.Equal(ParameterSource.File, Field<ParameterManagement>("management").Source);
            Assert.Equal("1", Grid.Rows[1].Cells[3].Value);
            Assert.Equal(0, Values("P00.01").ram);
        }

        [Fact]
        public void Import_NonParameterFile_SaysFormatError()
        {
            File.WriteAllText(file, "<Other />");
            Open(ParameterSource.Default);

            AnswerFileDialog(file);
            Click("btnImport_Click");

            Assert.Equal(new[] { Lang.GetText("Parameter file format error") }, texts);
        }

        [Fact]
        public void ObjectDictionaryFromDefaults_ShowsDefaultValues()
        {
            ((ParameterTarget)AppService.GetTargets("ObjectParam")[0]).Parameters.First(p => p.Address == "6060h").EEPValue = "3";
            Open(ParameterSource.Default, "ObjectParam");

            var tree = Field<TreeView>("trvCategories");
            Assert.Equal(new[] { "6040h", "6041h" }, Rows);
            tree.SelectedNode = tree.Nodes[1];
            Assert.Equal(new[] { "6060h", "607Ah", "6081h" }, Rows);
            Assert.Equal("8", Grid.Rows[0].Cells[3].Value);
        }

        [Fact]
        public void Send_WritesDefaultsOfCurrentAxisAndReportsRefused()
        {
            Param("P01.00").EEPValue = "999";
            Param("P01.00", 1).EEPValue = "999";
            Open(ParameterSource.Default);

            // P03.01 is an SD100 parameter: not listed, not sent.
            Click("btnSend_Click");
            Assert.Equal(400, Values("P01.00").ram);
            Assert.Equal(999, Values("P01.00", 1).ram);
            Assert.Equal(new[] { Lang.GetText("transfer parameters", Lang.Status.Success) }, texts);
            Assert.DoesNotContain(Field<ParameterManagement>("management").GetParameters(), p => p.Address == "P03.01" && p.Enabled);

            StandInDrive.Attached[0].Connected = false;
            Click("btnSend_Click");
            Assert.Equal(Lang.GetText("Some parameters transfers failed"), texts.Last());
        }

        [Fact]
        public void WriteEeprom_StoresDirtyValues()
        {
            Open(ParameterSource.Device);
            Param("P01.00").EEPValue = "500";

            Click("btnFlushEEP_Click");

            Assert.Equal((500, 500), Values("P01.00"));
            Assert.Equal(new[] { Lang.GetText("Write the unsaved parameters to EEPROM?"), Lang.GetText("write EEPROM", Lang.Status.Success) }, texts);
        }

        [Fact]
        public void RestoreFactory_RestoresCurrentAxisAndRereads()
        {
            Open(ParameterSource.Device);
            Param("P01.00").EEPValue = "500";
            Param("P01.00", 1).EEPValue = "500";

            Click("btnRestore_Click");

            Assert.Equal((400, 400), Values("P01.00"));
            Assert.Equal(500, Values("P01.00", 1).ram);
            Until(() => Param("P01.00").EEPValue == "400");
            Assert.Equal(Lang.GetText("restore factory parameters", Lang.Status.Success), texts.Last());
        }

        [Fact]
        public void Close_WithUnsavedValues_AsksToWriteEeprom()
        {
            Open(ParameterSource.Device);
            Param("P01.00", 1).EEPValue = "500";
            reply = eTaskDialogResult.No;

            form.Close();

            Assert.Equal(new[] { Lang.GetText("Write the unsaved parameters to EEPROM?") }, texts);
            Assert.Equal(eTaskDialogButton.Yes | eTaskDialogButton.No, lastButtons);
            Assert.Equal((500, 400), Values("P01.00", 1));
        }

        [Theory]
        [InlineData("P00.00", "Reboot", "2", true)]
        [InlineData("P00.00", "Reboot", "3", false)]
        [InlineData("P00.02", "ReadOnly", "6000", true)]
        [InlineData("P01.01", "Research", "-100", true)]
        [InlineData("P02.01", "Unsaveable", "-1001", false)]
        [InlineData("P03.02", "Invisible", "0xFFFF", true)]
        [InlineData("P03.03", "", "one", false)]
        public void ParameterUtil_ReadsAttributesAndRange(string address, string attributes, string value, bool canSet)
        {
            var p = Param(address);
            var rules = new Dictionary<string, bool>
            {
                ["ReadOnly"] = ParameterUtil.IsReadOnly(p), ["Reboot"] = ParameterUtil.IsRebootEffect(p), ["Unsaveable"] = ParameterUtil.IsUnsaveable(p),
                ["Invisible"] = ParameterUtil.IsInvisible(p), ["Research"] = ParameterUtil.IsResearch(p)
            };

            Assert.Equal(attributes, string.Join(",", rules.Where(r => r.Value).Select(r => r.Key)));
            Assert.Equal(canSet, ParameterUtil.CanSetValue(p, value));
        }

        [Fact]
        public void Differences_PairByAxisAndAddress_AndAdaptTakesRightValues()
        {
            File.WriteAllText(file, "<ParameterFile><Management Axes='0'><P Value='1' Address='P00.01' Type='UInt16' />"
                + "<P Value='30000' Address='P01.00' Type='UInt16' /><P Value='5' Address='P09.09' Type='UInt16' /></Management></ParameterFile>");
            var left = new[] { Param("P00.01"), Param("P01.00"), Param("P01.00", 1) };
            var right = ParameterHelper.Deserialize<ParameterManagement>(file, null)[0].GetParameters();
            string Key(ParameterDifference d) => $"{(d.Left ?? d.Right).Axis}:{(d.Left ?? d.Right).Address}";

            // Checking values, a right value outside the left range conflicts too.
            var differences = ParameterUtil.GetDifferences(left, right, true);
            Assert.Equal(new[] { "0:P01.00", "0:P09.09" }, differences.Where(d => d.IsConflict).Select(Key).OrderBy(k => k));
            Assert.Equal(new[] { "0:P09.09" }, ParameterUtil.GetDifferences(left, right, false).Where(d => d.IsConflict).Select(Key));

            var adapted = ParameterUtil.AdaptDifferences(differences).Cast<Parameter>().ToDictionary(p => $"{p.Axis}:{p.Address}");
            Assert.Equal(("1", true, (Driver)null), (adapted["0:P00.01"].EEPValue, adapted["0:P00.01"].Dirty, adapted["0:P00.01"].Driver));
            Assert.Equal(("400", false), (adapted["1:P01.00"].EEPValue, adapted["1:P01.00"].Dirty));
            Assert.Same(right[2], adapted["0:P09.09"]);
        }

        [Theory]
        [InlineData(1, "servo enable not turned off")]
        [InlineData(0x20, "abnormal axis index")]
        [InlineData(3, "communication error")]
        public void RestoreResultText_NamesEachCode(int code, string key)
        {
            var text = typeof(ParameterForm).GetMethod("GetRestoreResultText", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { code });

            Assert.Equal(Lang.GetText(key), text);
        }

        [Fact]
        public void RollBackParam_RefusesWhileServoOn()
        {
            StandInDrive.Attached[0].Mode = DriverMode.ServoOn;
            Until(() => AppService.Driver.Mode == DriverMode.ServoOn);
            Param("P01.00").EEPValue = "500";

            Assert.False(AppService.ParameterTarget.RollBackParam(0, ExecuteMode.Wait, out var code));
            Assert.Equal(1, code);
            Assert.Equal(500, Values("P01.00").ram);
        }
    }
}
