/*
 * Drives a real Shell through drive connection, the status bar, the alarm-watch timer and alarm
 * mask export and import, reaching its private fields and handlers by reflection. Each test
 * instance gets its own temp folder for the settings file and for the desktop that the exported
 * alarm file goes to. The constructor shows the Shell under a WindowsForms synchronization
 * context. Modal windows go through the Dialogs callback: the drive list gets whatever entry
 * Connect set, and any other window's text is recorded. Dispose unloads the device and resets the
 * shared drive's mode, alarms and masks so later tests start clean.
 */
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
        /// <summary>
        /// Attached is a static list, so this drive object is shared by every test; tests change
        /// its Mode, Memory.Alarms and Memory.Masks before connecting, and Dispose puts them back.
        /// </summary>
        private readonly StandInDrive drive = StandInDrive.Attached[0];
        /// <summary>
        /// A GUID-named folder keeps each test's settings and alarm file apart from other runs;
        /// Dispose deletes it recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Captured before the constructor installs its own context, and restored in Dispose.
        /// </summary>
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private readonly Dialogs dialogs;
        private readonly Shell shell;
        // The drive list's entry to choose; null cancels.
        private string entry;
        // The messages the program showed.
        private readonly List<string> texts = new List<string>();

        // MenusFile's file on the desktop, which XDG_DESKTOP_DIR points at for Mono.
        private string AlarmFile => Path.Combine(folder, "program.lll");

        /// <summary>
        /// The settings path and XDG_DESKTOP_DIR are set before the Shell is built, so anything it
        /// reads from them at start-up already points into the temp folder; the WindowsForms
        /// context is installed before the Shell exists so posted work comes back to this thread.
        /// </summary>
        public DriveTests()
        {
            Directory.CreateDirectory(folder);
            UserSettings.FilePath = Path.Combine(folder, "Settings.xml");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", folder);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The shell's start-up detection finds the attached drive; the user cancels it.
            dialogs = new Dialogs(form =>
            {
                if (form is SelectDriverForm)
                    return Dialogs.ChooseDrive(form, entry);
                // Any window other than the drive list is recorded by its text and answered with
                // the localized Ok caption.
                texts.Add(Dialogs.Text(form));
                return Lang.GetText("Ok");
            });
            shell = new Shell();
            shell.Show();
            // Pumps messages once so the start-up detection runs before a test starts.
            Application.DoEvents();
        }

        public void Dispose()
        {
            shell.UnloadDevice();
            shell.Hide();
            // CreateDelegate builds a delegate with the same target and method as the shell's
            // subscription, which is equal to it, so -= removes it from the static
            // Lang.LanguageChanged event; otherwise the disposed shell would still receive
            // language changes.
            Lang.LanguageChanged -= (Action<string>)Delegate.CreateDelegate(typeof(Action<string>), shell, "Lang_CurrentLanguageChanged");
            shell.Dispose();
            dialogs.Dispose();
            // Motion is the mode the plain-connect test expects from the attached drive, and
            // cleared alarms and masks keep one AlarmWatch case from leaking into the next.
            drive.Mode = DriverMode.Motion;
            foreach (var axis in drive.Axes)
            {
                drive.Memory.Alarms[axis] = new List<int>();
                drive.Memory.Masks[axis] = new List<int>();
            }
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null);
            SynchronizationContext.SetSynchronizationContext(context);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field name fails with a
        /// NullReferenceException here.
        /// </summary>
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

        /// <summary>
        /// The simulated entry is the localized "simulated drive" label, a colon, a space and the
        /// model, e.g. label L and SD200 give "L: SD200".
        /// </summary>
        private void ConnectModel(string name) => Connect($"{Lang.GetText("simulated drive")}: {name}");

        /// <summary>Clicks a ribbon item the shell built.</summary>
        private void Click(string name)
        {
            var items = Field<MenusHelper>("menusHelper");
            // First throws if the shell built no item with that name.
            var item = ((List<WhMenuItem>)typeof(MenusHelper).GetField("items", Private).GetValue(items)).First(i => i.Name == name);
            // Calls BaseItem's protected OnClick directly, so the item's click handlers run
            // without going through a ribbon button.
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
            // The simulated SD200 reports two axes, 0 and 1.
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
            // Export writes program.lll into the folder XDG_DESKTOP_DIR points at.
            Click("export");
            Assert.True(File.Exists(AlarmFile));

            ConnectAttached();
            // Axis 0 is given mask 9 before the import, so the assertion shows the file's 17 and
            // 21 replaced it instead of just being read back.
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
            // RemoveEmptyEntries turns "" into an empty mask list, and "17" into [17], which hides
            // the alarm 17 set on axis 1.
            drive.Memory.Masks[1] = masked.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            ConnectAttached();

            // Runs the timer's handler once directly, with a null sender, instead of waiting for
            // the timer interval.
            typeof(Shell).GetMethod("timer1_Tick", Private).Invoke(shell, new object[] { null, EventArgs.Empty });

            // The alarm window is looked for among the form panel's controls; the cases cover
            // servo-on with the alarm unmasked (opens), Motion mode (does not) and servo-on with
            // the alarm masked (does not).
            Assert.Equal(opens, Panel.Controls.OfType<AlarmForm>().Any());
        }

        [Theory]
        [InlineData(null)]
        [InlineData("<Other><AlarmMask><Axis Id=\"0\" Codes=\"17\" /></AlarmMask></Other>")]
        public void Import_MissingOrUnusableFile_ChangesNothingAndSaysSo(string content)
        {
            ConnectAttached();
            AppService.Driver.WriteAlarmMask(0, new[] { 9 });
            // With null no file is written, so import finds none; the other case writes XML whose
            // root element is Other.
            if (content != null)
                File.WriteAllText(AlarmFile, content);

            Click("import");

            Assert.Equal(new[] { 9 }, AppService.Driver.ReadAlarmMask(0));
            // Exactly one message, the failed-import text, may have been shown.
            Assert.Equal(new[] { Lang.GetText("import", Lang.Status.Fail) }, texts);
        }
    }
}
