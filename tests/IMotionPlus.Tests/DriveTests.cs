using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using DevComponents.DotNetBar;
using Xunit;

namespace IMotionPlus.Tests
{
    /// <summary>Connecting a drive, the status bar, the alarm watch and alarm mask files.</summary>
    public class DriveTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        // MenusFile's fixed file name; under Mono a plain file in the current folder.
        private const string AlarmFile = "C:\\Users\\operator\\Desktop\\program.lll";
        private readonly StandInDrive drive = StandInDrive.Attached[0];
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string currentFolder = Environment.CurrentDirectory;
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private readonly Dialogs dialogs;
        private readonly Shell shell;
        // The drive list's entry to choose; null cancels.
        private string entry;

        public DriveTests()
        {
            Directory.CreateDirectory(folder);
            UserSettings.FilePath = Path.Combine(folder, "Settings.xml");
            Environment.CurrentDirectory = folder;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The shell's start-up detection finds the attached drive; the user cancels it.
            dialogs = new Dialogs(form => form is SelectDriverForm ? Dialogs.ChooseDrive(form, entry) : Lang.GetText("Ok"));
            shell = new Shell();
            shell.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            shell.UnloadDevice();
            shell.Hide();
            Lang.LanguageChanged -= (Action<string>)Delegate.CreateDelegate(typeof(Action<string>), shell, "Lang_CurrentLanguageChanged");
            shell.Dispose();
            dialogs.Dispose();
            drive.Mode = DriverMode.Motion;
            foreach (var axis in drive.Axes)
            {
                drive.Memory.Alarms[axis] = new List<int>();
                drive.Memory.Masks[axis] = new List<int>();
            }
            Environment.CurrentDirectory = currentFolder;
            SynchronizationContext.SetSynchronizationContext(context);
            Directory.Delete(folder, true);
        }

        private T Field<T>(string name) => (T)typeof(Shell).GetField(name, Private).GetValue(shell);

        private FormPanel Panel => Field<FormPanel>("formPanel");

        private string Status => Field<ButtonItem>("btnStatus").Text;

        /// <summary>Chooses the entry in SelectDriverForm as the shell's connect does.</summary>
        private void Connect(string entry)
        {
            this.entry = entry;
            shell.DetectDriver();
            Application.DoEvents();
        }

        private void ConnectAttached() => Connect(AdapterManagement.Devices[0].ToString());

        private void ConnectModel(string name) => Connect($"{Lang.GetText("simulated drive")}: {name}");

        /// <summary>Clicks a ribbon item the shell built.</summary>
        private void Click(string name)
        {
            var items = Field<MenusHelper>("menusHelper");
            var item = ((List<WhMenuItem>)typeof(MenusHelper).GetField("items", Private).GetValue(items)).First(i => i.Name == name);
            typeof(BaseItem).GetMethod("OnClick", Private).Invoke(item, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ConnectModel_OpensSimulatedDriveAndShowsIt()
        {
            ConnectModel("SD200");

            var driver = AppService.Driver;
            Assert.True(driver.IsOpen);
            Assert.Equal(DeviceType.Simulation, driver.DeviceType);
            Assert.Equal(DriverMode.Simulation, driver.Mode);
            Assert.Equal(new byte[] { 0, 1 }, driver.AllAxes);
            Assert.Equal(Lang.GetText("simulated drive"), Status);
            Assert.Equal("SD200", Field<LabelItem>("lblWiseModel").Text);
        }

        [Fact]
        public void ConnectAttached_OpensUsbDriveAndShowsIt()
        {
            ConnectAttached();

            var driver = AppService.Driver;
            Assert.True(driver.IsOpen);
            Assert.Equal(DeviceType.USB, driver.DeviceType);
            Assert.Equal(DriverMode.Motion, driver.Mode);
            Assert.Equal(Lang.GetText("drive is connected"), Status);
            Assert.Equal("V2.1.0", Field<LabelItem>("lblSoftwareVersion").Text);
            Assert.True(Field<System.Windows.Forms.Timer>("timer1").Enabled);
        }

        [Fact]
        public void AlarmMasks_ExportedFromOneDrive_ImportIntoAnother()
        {
            ConnectModel("SD200");
            AppService.Driver.WriteAlarmMask(0, new[] { 17, 21 });
            AppService.Driver.WriteAlarmMask(1, new[] { 5 });
            Click("export");

            ConnectAttached();
            AppService.Driver.WriteAlarmMask(0, new[] { 9 });
            Click("import");

            Assert.Equal(new[] { 17, 21 }, AppService.Driver.ReadAlarmMask(0));
            Assert.Equal(new[] { 5 }, AppService.Driver.ReadAlarmMask(1));
        }

        [Theory]
        [InlineData(DriverMode.ServoOn, "", true)]
        [InlineData(DriverMode.Motion, "", false)]
        [InlineData(DriverMode.ServoOn, "17", false)]
        public void AlarmWatch_OpensAlarmWindowOnlyForUnmaskedAlarmWhileServoOn(DriverMode mode, string masked, bool opens)
        {
            drive.Mode = mode;
            drive.Memory.Alarms[1] = new List<int> { 17 };
            drive.Memory.Masks[1] = masked.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            ConnectAttached();

            typeof(Shell).GetMethod("timer1_Tick", Private).Invoke(shell, new object[] { null, EventArgs.Empty });

            Assert.Equal(opens, Panel.Controls.OfType<AlarmForm>().Any());
        }

        [Fact]
        public void Import_FileWithoutProgram_ChangesNothing()
        {
            ConnectAttached();
            AppService.Driver.WriteAlarmMask(0, new[] { 9 });
            File.WriteAllText(AlarmFile, "<Other><AlarmMask><Axis Id=\"0\" Codes=\"17\" /></AlarmMask></Other>");

            Click("import");

            Assert.Equal(new[] { 9 }, AppService.Driver.ReadAlarmMask(0));
        }
    }
}
