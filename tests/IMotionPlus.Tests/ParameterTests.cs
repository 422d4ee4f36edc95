/*
 * Exercises ParameterForm and ObjectForm on the attached SD200 drive, which the constructor
 * connects through SelectDriverForm.InitDriver while the answering Dialogs is already in place.
 * Answer handles every modal window: it chooses the drive and the parameter source, accepts
 * compare selection, copies the compare result grid into listed, fills Mono's file dialog with the
 * test file, and records any other message with its buttons. Tests call the form's private click
 * handlers and read its private fields by reflection. They wait for background reads by pumping
 * messages in Until. Dispose restores mode, connection and factory values on every axis and clears
 * AppService, so drive state does not carry into the next test.
 */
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
        /// <summary>
        /// One GUID-named path per test instance, which the file dialog answer types for every
        /// export and import.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pm");
        private readonly Dialogs dialogs;
        // The answers to the modal windows: the parameter source's text key and the button of a question.
        private string source;
        /// <summary>
        /// Yes accepts questions such as writing EEPROM; tests set No or Ok where they need another
        /// answer.
        /// </summary>
        private eTaskDialogResult reply = eTaskDialogResult.Yes;
        /// <summary>
        /// Captions of the buttons on the last recorded message, used to tell a question from a
        /// notice.
        /// </summary>
        private string[] lastButtons;
        /// <summary>
        /// Rows of the compare result grid, each cell as a string, with null where the value is not
        /// a string.
        /// </summary>
        private string[][] listed;
        private ParameterForm form;

        public ParameterTests()
        {
            UserSettings.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // A WindowsForms context lets work the form posts from background reads run on this
            // thread while Until pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            dialogs = new Dialogs(Answer);
            SelectDriverForm.ParentForm = null;
            // Both predicates accept everything, so the drive list offers every device and model,
            // and Answer picks the attached device.
            SelectDriverForm.InitDriver(device => true, model => true);
        }

        private string Answer(Form dialog)
        {
            switch (dialog)
            {
                case SelectDriverForm _:
                    return Dialogs.ChooseDrive(dialog, AdapterManagement.Devices[0].ToString());
                case SelectParameterSourceForm _:
                    Dialogs.Controls(dialog).OfType<RadioButton>().Single(r => r.Text == Lang.GetText(source)).Checked = true;
                    return Lang.GetText("Ok");
                case CompareSelectionForm _:
                    return Lang.GetText("Ok");
                case CompareResultsForm _:
                    // The grid is copied before the dialog is closed, since closing disposes its
                    // controls.
                    listed = Dialogs.Controls(dialog).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                        .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value as string).ToArray()).ToArray();
                    dialog.Close();
                    return null;
                case Form _ when dialog.GetType().Name == "DialogForm":
                    // Mono runs a file dialog as a form owned by it: type the path, press Open/Save.
                    var owner = dialog.GetType().GetField("owner", Private).GetValue(dialog);
                    // owner is the FileDialog; its private fileNameComboBox and openSaveButton
                    // fields are the path box and the Open/Save button.
                    Control Part(string name) => (Control)typeof(FileDialog).GetField(name, Private).GetValue(owner);
                    Part("fileNameComboBox").Text = file;
                    ((Button)Part("openSaveButton")).PerformClick();
                    return null;
                default:
                    texts.Add(Dialogs.Text(dialog));
                    lastButtons = Dialogs.Controls(dialog).OfType<Button>().Select(b => b.Text).ToArray();
                    // A message that only informs is closed with its one button.
                    return lastButtons.Length > 1 ? Lang.GetText(reply.ToString()) : lastButtons[0];
            }
        }

        public void Dispose()
        {
            form?.Dispose();
            // Mode and Connected are set back before the RestoreFactory calls, so a test that put
            // the drive in servo-on or disconnected it does not leave the restore facing that
            // state.
            StandInDrive.Attached[0].Mode = DriverMode.Motion;
            StandInDrive.Attached[0].Connected = true;
            // Restores factory values on each axis, undoing anything a test wrote to the shared
            // drive.
            AppService.Driver.AllAxes.ForEach(axis => AppService.Driver.RestoreFactory(axis));
            AppService.Clear();
            dialogs.Dispose();
            File.Delete(UserSettings.FilePath);
            File.Delete(file);
            SynchronizationContext.SetSynchronizationContext(null);
        }

        /// <summary>Opens the window as the menu does, choosing the source with that text key.</summary>
        private void Open(string source, string table = "Param")
        {
            // Set before AllowDisplay, which shows the source window that Answer answers from this
            // field.
            this.source = source;
            // ObjectForm is stored in the ParameterForm field, so Field and Click also work on the
            // object dictionary window.
            form = table == "Param" ? new ParameterForm(table) : new ObjectForm(table);
            Assert.True(form.AllowDisplay());
            form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Looks fields up on ParameterForm, which also finds them when form holds an ObjectForm.
        /// </summary>
        private T Field<T>(string name) => (T)typeof(ParameterForm).GetField(name, Private).GetValue(form);

        private void Click(string handler) =>
            typeof(ParameterForm).GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Single throws unless exactly one parameter of the target has that axis and address.
        /// </summary>
        private Parameter Param(string address, byte axis = 0) => AppService.ParameterTarget.Parameters.Single(p => p.Axis == axis && p.Address == address);

        private ParameterGridView Grid => Field<ParameterGridView>("dgvParam");

        /// <summary>
        /// Addresses of the parameters bound to the grid's rows, in display order.
        /// </summary>
        private string[] Rows => Grid.Rows.Cast<DataGridViewRow>().Select(r => ((Parameter)r.DataBoundItem).Address).ToArray();

        private (int ram, int eeprom) Values(string address, byte axis = 0)
        {
            // Reads the drive directly, giving the RAM and EEPROM values of the parameter's
            // register.
            AppService.Driver.ReadValue(axis, Param(address, axis).Register, out var ram, out var eeprom);
            return (ram, eeprom);
        }

        /// <summary>Waits for the window's first reads of every parameter (values, then ranges).</summary>
        private static void WaitForReads() =>
            Until(() => AppService.ParameterTarget.Parameters.All(p => !p.Enabled || p.ReadedState.HasFlag(ParameterReadedStatus.Default)));

        /// <summary>Waits, pumping messages, for background reads or the drive's polling.</summary>
        private static void Until(Func<bool> condition)
        {
            // At most 100 rounds of pumping and a 50 ms sleep, about 5 s, then the condition is
            // checked once more so a timeout fails the test.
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
            Open("device");

            Assert.Equal(new[] { "Axis 1", "Axis 2" }, Field<SuperTabStrip>("superTabStrip1").Tabs.OfType<SuperTabItem>().Select(t => t.Text));
            var tree = Field<TreeView>("trvCategories");
            Assert.Equal(new[] { "Basic settings", "Gain", "Input/output" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "P00.00", "P00.01", "P00.02" }, Rows);
            // Selecting the second category, Gain, lists P01.00 and the P02 parameters.
            tree.SelectedNode = tree.Nodes[1];
            Assert.Equal(new[] { "P01.00", "P02.00", "P02.01", "P02.02" }, Rows);

            // Each axis tab shows its own parameters and keeps its own category.
            var tabs = Field<SuperTabStrip>("superTabStrip1");
            // Axis 2's tab still shows Basic settings, while axis 1's tab comes back on Gain, so
            // each tab keeps its own category.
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
            Open("device");
            WaitForReads();
            // 1500 is written to both axes, but Receive reads only the current axis: row 2 of axis
            // 1 shows 1500, while axis 2's EEPValue keeps the 3000 read at opening.
            AppService.Driver.WriteValue(0, Param("P00.02").Register, 1500);
            AppService.Driver.WriteValue(1, Param("P00.02", 1).Register, 1500);

            Click("btnReceive_Click");

            Until(() => (string)Grid.Rows[2].Cells[3].Value == "1500");
            Assert.Equal("3000", Param("P00.02", 1).EEPValue);
        }

        [Fact]
        public void HexMode_ShowsAndReadsValuesInHex()
        {
            Open("default value");
            var cell = Grid.Rows[2].Cells[3];

            Click("btnHexMode_Click");
            // 3000 is 0x0BB8 in hex, padded to four digits.
            Assert.Equal((Lang.GetText("16 base"), "0x0BB8"), (Field<ButtonX>("btnHexMode").Text, cell.FormattedValue));
            // With hex on, typed input is parsed as hex: 0x1F4 gives "500".
            Assert.Equal("500", cell.ParseFormattedValue("0x1F4", cell.InheritedStyle, null, null));

            Click("btnHexMode_Click");
            Assert.Equal((Lang.GetText("10 base"), "3000"), (Field<ButtonX>("btnHexMode").Text, cell.FormattedValue));
        }

        [Fact]
        public void OptionList_WritesPickedValueAndRefusesOutOfRange()
        {
            Open("device");
            WaitForReads();
            // With value descriptions on, a click in the value cell shows the option combo for
            // P00.00.
            Field<CheckBoxX>("chkSetValueDescription").Checked = true;
            Grid.CurrentCell = Grid.Rows[0].Cells[3];
            typeof(DataGridView).GetMethod("OnCellClick", Private).Invoke(Grid, new object[] { new DataGridViewCellEventArgs(3, 0) });
            var combo = Field<ComboBoxEx>("comboBoxEx");
            Assert.True(combo.Visible);
            Assert.Equal(Param("P00.00").Inputs, combo.Items.Cast<string>());

            // An option outside the parameter's range (0 to 2) is refused and leaves the value as it was.
            combo.Items.Add("3:Not allowed");
            // Index 3 is the added "3:Not allowed"; 3 is above P00.00's range of 0 to 2, so the
            // range message names those bounds, the combo hides and the value stays 0.
            combo.SelectedIndex = 3;
            Assert.Equal(new[] { Lang.GetFormatText("Parameter value out of range", 0, 2) }, texts);
            Assert.Equal(("0", false), (Param("P00.00").EEPValue, combo.Visible));

            combo.SelectedIndex = 2;
            // Picking index 2 sets the value to 2, marks it dirty and writes 2 to the drive's RAM.
            Assert.Equal(("2", true, 2), (Param("P00.00").EEPValue, Param("P00.00").Dirty, Values("P00.00").ram));
        }

        [Fact]
        public void Compare_DeviceWithDefaults_ListsDifferencesOfCurrentAxis()
        {
            Open("device");
            WaitForReads();
            Param("P01.00").EEPValue = "500";
            Param("P01.00", 1).EEPValue = "600";

            Click("btnCompare_Click");

            // Only axis 1's difference is listed (500 against default 400); axis 2's 600 is left
            // out because its tab is not current.
            Assert.Equal(new[] { new[] { "Axis 1", "P01.00", "Position loop gain", "500", "400" } }, listed);
        }

        [Fact]
        public void ExportThenImport_RoundTripsFile()
        {
            Open("device");
            Param("P00.01").EEPValue = "1";
            WaitForReads();
            // Export writes P00.01 = 1 to the test file through the file dialog answer.
            Click("btnExport_Click");
            Param("P00.01").EEPValue = "0";

            Click("btnImport_Click");

            Assert.Empty(texts);
            Assert.Equal(ParameterSource.File, Field<ParameterManagement>("management").Source);
            Assert.Equal("1", Grid.Rows[1].Cells[3].Value);
            // Import shows the file's 1 in the grid but leaves the drive's RAM value at 0.
            Assert.Equal(0, Values("P00.01").ram);
        }

        [Fact]
        public void Import_NonParameterFile_SaysFormatError()
        {
            // Written before Open so the import finds a well-formed file whose root element is
            // Other.
            File.WriteAllText(file, "<Other />");
            Open("default value");

            Click("btnImport_Click");

            Assert.Equal(new[] { Lang.GetText("Parameter file format error") }, texts);
        }

        [Fact]
        public void ObjectDictionaryFromDefaults_ShowsDefaultValues()
        {
            ((ParameterTarget)AppService.GetTargets("ObjectParam")[0]).Parameters.First(p => p.Address == "6060h").EEPValue = "3";
            Open("default value", "ObjectParam");

            var tree = Field<TreeView>("trvCategories");
            Assert.Equal(new[] { "6040h", "6041h" }, Rows);
            tree.SelectedNode = tree.Nodes[1];
            Assert.Equal(new[] { "6060h", "607Ah", "6081h" }, Rows);
            // The grid shows 8 for 6060h although the target held 3, since the window opened from
            // default values.
            Assert.Equal("8", Grid.Rows[0].Cells[3].Value);
        }

        [Fact]
        public void Send_WritesDefaultsOfCurrentAxisAndReportsRefused()
        {
            Param("P01.00").EEPValue = "999";
            Param("P01.00", 1).EEPValue = "999";
            Open("default value");

            // P03.01 is an SD100 parameter: not listed, not sent.
            Click("btnSend_Click");
            // Send writes only the current axis: axis 1's RAM goes to the default 400, while axis
            // 2 keeps 999.
            Assert.Equal(400, Values("P01.00").ram);
            Assert.Equal(999, Values("P01.00", 1).ram);
            Assert.Equal(new[] { Lang.GetText("transfer parameters", Lang.Status.Success) }, texts);
            Assert.DoesNotContain(Field<ParameterManagement>("management").GetParameters(), p => p.Address == "P03.01" && p.Enabled);

            // With the drive disconnected, a second send ends with the partial-failure message.
            StandInDrive.Attached[0].Connected = false;
            Click("btnSend_Click");
            Assert.Equal(Lang.GetText("Some parameters transfers failed"), texts.Last());
        }

        [Fact]
        public void WriteEeprom_StoresDirtyValues()
        {
            Open("device");
            Param("P01.00").EEPValue = "500";

            Click("btnFlushEEP_Click");

            // Write EEPROM asks first (answered Yes) and then stores the dirty 500 in both RAM and
            // EEPROM.
            Assert.Equal((500, 500), Values("P01.00"));
            Assert.Equal(new[] { Lang.GetText("Write the unsaved parameters to EEPROM?"), Lang.GetText("write EEPROM", Lang.Status.Success) }, texts);
        }

        [Fact]
        public void RestoreFactory_RestoresCurrentAxisAndRereads()
        {
            Open("device");
            Param("P01.00").EEPValue = "500";
            Param("P01.00", 1).EEPValue = "500";

            Click("btnRestore_Click");

            // Only the current axis is restored to 400 in RAM and EEPROM; axis 2 keeps 500, and
            // the form rereads until its value shows 400.
            Assert.Equal((400, 400), Values("P01.00"));
            Assert.Equal(500, Values("P01.00", 1).ram);
            Until(() => Param("P01.00").EEPValue == "400");
            Assert.Equal(Lang.GetText("restore factory parameters", Lang.Status.Success), texts.Last());
        }

        [Fact]
        public void Close_WithUnsavedValues_AsksToWriteEeprom()
        {
            Open("device");
            Param("P01.00", 1).EEPValue = "500";
            reply = eTaskDialogResult.No;

            form.Close();

            Assert.Equal(new[] { Lang.GetText("Write the unsaved parameters to EEPROM?") }, texts);
            Assert.Equal(new[] { Lang.GetText("Yes"), Lang.GetText("No") }, lastButtons);
            // Answering No keeps axis 2's unsaved 500 in RAM while EEPROM stays at 400.
            Assert.Equal((500, 400), Values("P01.00", 1));
        }

        [Fact]
        public void Import_OutOfRangeValue_IsTakenWhenTheUserForcesIt()
        {
            // An axis 0 file with P00.01 = 1 and P01.00 = 30000, a value the import reports as
            // conflicting; reply Ok forces the import.
            File.WriteAllText(file, "<ParameterFile><Management DriveModel='SD200' Axes='0'><P Axis='0' Value='1' Address='P00.01' Type='UInt16' />"
                + "<P Axis='0' Value='30000' Address='P01.00' Type='UInt16' /></Management></ParameterFile>");
            reply = eTaskDialogResult.Ok;
            Open("device");
            WaitForReads();

            Click("btnImport_Click");

            Assert.Equal(new[] { Lang.GetText("Exist conflicting parameters") + Lang.GetText("Prompt before forcibly importing conflicting parameters") }, texts);
            var imported = Field<ParameterManagement>("management").GetParameters().ToDictionary(p => p.Address);
            Assert.Equal(("1", "30000", true), (imported["P00.01"].EEPValue, imported["P01.00"].EEPValue, imported["P01.00"].Dirty));
            // The forced value is kept in the form as a dirty 30000, but the drive's RAM stays
            // 400.
            Assert.Equal(400, Values("P01.00").ram);
        }

        [Fact]
        public void RestoreFactory_WhileServoOn_NamesAxisAndReason()
        {
            Open("device");
            StandInDrive.Attached[0].Mode = DriverMode.ServoOn;
            // Waits until the connected driver reports servo-on, which it learns by polling the
            // drive.
            Until(() => AppService.Driver.Mode == DriverMode.ServoOn);
            Param("P01.00").EEPValue = "500";

            Click("btnRestore_Click");

            // The failure names the axis and the servo-on reason, and the RAM value stays 500.
            Assert.Equal($"{Lang.GetText("restore factory parameters", Lang.Status.Fail)}(Axis 1)({Lang.GetText("servo enable not turned off")})", texts.Last());
            Assert.Equal(500, Values("P01.00").ram);
        }
    }
}
