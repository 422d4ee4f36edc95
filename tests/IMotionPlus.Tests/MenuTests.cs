/*
 * Drives a real Shell through its start-up splash, ribbon layout, menu item state, function
 * windows, disconnect, language switch, exit prompt and UI-thread exception logging. Each test
 * gets its own settings and log files under the temp path. Open builds and shows a Shell and may
 * connect a simulated or the attached drive. Every modal window is answered by Answer from the
 * fields entry, source and reply. Menu items are found by flattening both ribbon bars recursively
 * and clicked through their ToolStripItem view, as a user would. Dispose resets the language, the
 * attached drive's mode and model, AppService.Driver and the log path, since all of them are
 * static.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Lib.Wnd;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using DevComponents.DotNetBar;
using Xunit;

namespace IMotionPlus.Tests
{
    /// <summary>
    /// Start, main window, ribbon menus and function windows, language, log, exit: through a real
    /// Shell whose ribbon is built from the program's Menus* containers.
    /// </summary>
    public class MenuTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Read during field initialisation, before the constructor points LogHelper at a temp
        /// file, so Dispose can restore it.
        /// </summary>
        private readonly string logFile = LogHelper.FilePath;
        /// <summary>
        /// Mode and model of the shared attached drive as they were before this test, restored in
        /// Dispose; MenuStatus and UpgradeFirmware change them.
        /// </summary>
        private readonly DriverMode standInMode = StandInDrive.Attached[0].Mode;
        private readonly string standInModel = StandInDrive.Attached[0].Model;
        private readonly Dialogs dialogs;
        private Shell shell;
        // The answers to the modal windows: the drive list's entry (null cancels), the parameter
        // source's text key (null cancels) and the message button.
        private string entry;
        /// <summary>
        /// Parameter windows open from default values unless a test sets this to null, which makes
        /// Answer cancel the source choice.
        /// </summary>
        private string source = "default value";
        private eTaskDialogResult reply = eTaskDialogResult.Ok;

        public MenuTests()
        {
            // GUID-named files keep each test's settings and log separate; Dispose deletes both.
            UserSettings.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            LogHelper.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            dialogs = new Dialogs(Answer);
        }

        private string Answer(Form form)
        {
            switch (form)
            {
                case StartupForm _:
                    return null;
                case SelectDriverForm _:
                    return Dialogs.ChooseDrive(form, entry);
                // Must come before the general SelectParameterSourceForm case, or a null source
                // would reach Lang.GetText(null) in the radio button search.
                case SelectParameterSourceForm _ when source == null:
                    return Lang.GetText("Cancel");
                case SelectParameterSourceForm _:
                    // Single throws unless exactly one radio button carries the localized text of
                    // source.
                    Dialogs.Controls(form).OfType<RadioButton>().Single(r => r.Text == Lang.GetText(source)).Checked = true;
                    return Lang.GetText("Ok");
                default:
                    messages.Add(Dialogs.Text(form));
                    // Answers with the caption named by reply, e.g. eTaskDialogResult.No gives
                    // Lang.GetText("No").
                    return Lang.GetText(reply.ToString());
            }
        }

        public void Dispose()
        {
            // Language_SwitchToZh leaves Lang on "zh", and Lang is static, so it is switched back
            // before anything else.
            if (Lang.Language != "en")
            {
                Lang.SetLanguage("en");
            }
            if (shell != null)
            {
                Lang.LanguageChanged -= (Action<string>)Delegate.CreateDelegate(typeof(Action<string>), shell, "Lang_CurrentLanguageChanged");
                // Close shows the exit prompt; reply is set back to Ok so the prompt is accepted
                // even after an Exit test answered Cancel.
                reply = eTaskDialogResult.Ok;
                shell.Close();
                shell.Dispose();
            }
            dialogs.Dispose();
            StandInDrive.Attached[0].Mode = standInMode;
            StandInDrive.Attached[0].Model = standInModel;
            // Cleared so the next test starts with no driver connected.
            AppService.Driver = null;
            File.Delete(UserSettings.FilePath);
            File.Delete(LogHelper.FilePath);
            LogHelper.FilePath = logFile;
        }

        /// <summary>
        /// Single throws unless the shell has exactly one FormPanel MDI child.
        /// </summary>
        private Form Panel => shell.MdiChildren.OfType<FormPanel>().Single();

        [Fact]
        public void Startup_ShowsVersionAndClosesItself()
        {
            using (var splash = new StartupForm("Version:1.2.3"))
            using (var guard = new System.Windows.Forms.Timer { Interval = 8000 })
            {
                guard.Tick += (s, e) => splash.Close();
                guard.Start();
                var watch = Stopwatch.StartNew();
                splash.ShowDialog();
                Assert.True(watch.ElapsedMilliseconds < 6000);
                Assert.Contains(splash.Controls.OfType<Label>(), l => l.Text == "Version:1.2.3");
            }
        }

        [Fact]
        public void Ribbon_PlacesItemsByPathAndIndex()
        {
            Open(null);
            var func = Bar("Func").Items.Cast<BaseItem>().Select(i => i.Name).ToList();
            // The Func bar must start with file, connect and disconnect and end with auxiliary.
            Assert.Equal(new[] { "file", "connect", "disconnect" }, func.Take(3));
            Assert.Equal("auxiliary", func.Last());
            Assert.Contains(Item("file").SubItems.Cast<BaseItem>(), i => i.Name == "upgrade firmware");
            Assert.Contains(Item("auxiliary").SubItems.Cast<BaseItem>(), i => i.Name == "mechanical analysis");
            Assert.Contains(Item("help").SubItems.Cast<BaseItem>(), i => i.Name == "About");
            var language = Item("Language");
            // Every language entry carries the parent path Help.Help.Language.
            Assert.All(language.SubItems.Cast<WhMenuItem>(), i => Assert.Equal("Help.Help.Language", i.ParentPath));
            Assert.Equal(new[] { "English", "中文" }, language.SubItems.Cast<BaseItem>().Select(i => i.Text));
            Assert.Equal(Lang.GetText("connect"), Item("connect").Text);
        }

        /// <summary>Visibility and enabled state of real items without a drive, with a simulated
        /// drive and with the attached stand-in drive in a given mode.</summary>
        [Theory]
        [InlineData(null, "disconnect", false, false)]
        [InlineData(null, "parameter", true, false)]
        [InlineData(null, "oscilloscope", true, true)]
        [InlineData("SD100", "connect", false, false)]
        [InlineData("SD100", "parameter", true, true)]
        [InlineData("SD100", "parameter test", true, false)]
        [InlineData("SD100", "oscilloscope", false, false)]
        [InlineData("Motion", "parameter test", true, true)]
        [InlineData("ServoOn", "device info", true, false)]
        [InlineData("Servo", "oscilloscope", true, true)]
        public void MenuStatus_FollowsDriveKindAndMode(string drive, string name, bool visible, bool enabled)
        {
            // drive follows Open: null means no drive, "SD100" a simulated model, and "Motion",
            // "ServoOn" or "Servo" put the attached drive in that mode.
            Open(drive);
            Assert.Equal(visible, Item(name).Visible);
            Assert.Equal(enabled, Item(name).Enabled);
        }

        [Fact]
        public void Disconnect_ClosesWindowsAndOffersConnectAgain()
        {
            Open("SD100");
            Click("parameter");
            Assert.Single(Panel.Controls.OfType<ParameterForm>());
            // Disconnect must close the parameter window, clear AppService.Driver, reset the
            // status text and bring back an enabled connect item.
            Click("disconnect");
            Assert.Null(AppService.Driver);
            Assert.Empty(Panel.Controls.OfType<Form>());
            Assert.Equal(Lang.GetText("drive is disconnected"), ((ButtonItem)typeof(Shell).GetField("btnStatus", Private).GetValue(shell)).Text);
            Assert.True(Item("connect").Visible && Item("connect").Enabled);
        }

        [Fact]
        public void Oscilloscope_SecondClickBringsSameWindowToFront()
        {
            Open(null);
            Click("oscilloscope");
            var wave = Panel.Controls.OfType<WaveForm>().Single();
            // Opening About puts another window at index 0 of the panel's controls, the front of
            // the z-order.
            Click("About");
            Assert.NotSame(wave, Panel.Controls[0]);
            // A second click must not make a new WaveForm; it moves the existing one back to index
            // 0.
            Click("oscilloscope");
            Assert.Same(wave, Panel.Controls.OfType<WaveForm>().Single());
            Assert.Same(wave, Panel.Controls[0]);
        }

        [Theory]
        [InlineData("SD200", typeof(AutoUpdateForm))]
        [InlineData("SD100", typeof(ManualUpdateForm))]
        public void UpgradeFirmware_OpensTheWindowTheModelsFirmwareListCallsFor(string model, Type form)
        {
            // Set before Open, because the "Motion" case connects the attached drive and the
            // window chosen depends on its model.
            StandInDrive.Attached[0].Model = model;
            Open("Motion");
            Click("upgrade firmware");
            Assert.IsType(form, Panel.Controls.OfType<BusinessForm>().Single());
        }

        [Theory]
        [InlineData("oscilloscope", "mechanical analysis")]
        [InlineData("mechanical analysis", "oscilloscope")]
        public void ConflictingFunction_IsRefusedNamingTheOpenWindow(string first, string second)
        {
            Open(null);
            Click(first);
            Click(second);
            // The second window is refused: one business window stays and the only message names
            // the first one.
            Assert.Single(Panel.Controls.OfType<BusinessForm>());
            Assert.Equal(Lang.GetFormatText("Close the open window first", Lang.GetText(first)), Assert.Single(messages));
        }

        [Fact]
        public void AllowDisplayFalse_ShowsNothing()
        {
            Open("SD100");
            // Cancelling the source choice makes AllowDisplay false, so no parameter window is
            // added or registered as open.
            source = null;
            Click("parameter");
            Assert.Empty(Panel.Controls.OfType<Form>());
            Assert.False(UIHelper.IsFormOpen(typeof(ParameterForm)));
        }

        [Fact]
        public void Language_SwitchToZhRelabelsMenus()
        {
            Open(null);
            // No answers the restart prompt the language switch shows.
            reply = eTaskDialogResult.No;
            // The item is found by its text, since that is what the language entry displays.
            Click(Flatten().Single(i => i.Text == "中文"));
            Assert.Equal("zh", UserSettings.Get("Language"));
            Assert.Equal(Lang.GetLanguageText("zh", "Prompt after switching software language"), Assert.Single(messages));
            Assert.NotEqual("Connect", Item("connect").Text);
            Assert.Equal(Lang.GetLanguageText("zh", "connect"), Item("connect").Text);
        }

        [Theory]
        [InlineData(eTaskDialogResult.Cancel, false)]
        [InlineData(eTaskDialogResult.Ok, true)]
        public void Exit_AsksAndCancelKeepsWindowOpen(eTaskDialogResult answer, bool closed)
        {
            Open(null);
            reply = answer;
            shell.Close();
            Application.DoEvents();
            Assert.Equal(Lang.GetText("Prompt before exiting the program"), Assert.Single(messages));
            // Cancel must leave the shell visible and undisposed; Ok closes it.
            Assert.Equal(closed, shell.IsDisposed || !shell.Visible);
        }

        /// <summary>Every UI-thread exception is logged; only a CustomException is shown.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ThreadException_IsLoggedAndShownWhenCustom(bool custom)
        {
            Open(null);
            var ex = custom ? new CustomException("drive refused") : new Exception("drive refused");
            // Calls the shell's handler directly with a null sender instead of raising a real
            // UI-thread exception.
            typeof(Shell).GetMethod("Application_ThreadException", Private).Invoke(shell, new object[] { null, new ThreadExceptionEventArgs(ex) });
            // The log is fresh per test, so it must hold exactly one line: a millisecond
            // timestamp, the [Exception] tag and the message.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} \[Exception\] drive refused$", File.ReadAllLines(LogHelper.FilePath).Single());
            Assert.Equal(custom ? new[] { "drive refused" } : new string[0], messages);
        }

        /// <summary>Shows a Shell, then connects: null = no drive, a model name = a simulated drive,
        /// a mode name = the attached stand-in drive in that mode.</summary>
        private void Open(string drive)
        {
            // Each call makes a new Shell, but only the last one is in shell for Dispose, so a
            // test calls Open once.
            shell = new Shell();
            shell.Show();
            Application.DoEvents();
            if (drive == null)
            {
                return;
            }
            // "SD100" does not parse, which leaves mode at 0 and picks the simulated entry "label:
            // SD100"; "Motion" parses to a non-zero mode, so the attached drive is set to it and
            // its device entry is chosen.
            if (Enum.TryParse(drive, out DriverMode mode))
            {
                StandInDrive.Attached[0].Mode = mode;
            }
            entry = mode == 0 ? $"{Lang.GetText("simulated drive")}: {drive}" : AdapterManagement.Devices[0].ToString();
            shell.DetectDriver();
            Application.DoEvents();
            Assert.True(AppService.Driver.IsOpen);
        }

        /// <summary>
        /// Searches the shell's controls through the Dialogs helper for the ribbon bar whose Tag
        /// equals tag.
        /// </summary>
        private RibbonBar Bar(string tag) => Dialogs.Controls(shell).OfType<RibbonBar>().Single(b => (string)b.Tag == tag);

        private IEnumerable<BaseItem> Flatten() => Flatten(Bar("Func").Items.Cast<BaseItem>().Concat(Bar("Help").Items.Cast<BaseItem>()));

        /// <summary>
        /// Depth first: each item is followed by all of its sub-items before its next sibling.
        /// </summary>
        private static IEnumerable<BaseItem> Flatten(IEnumerable<BaseItem> items) => items.SelectMany(i => new[] { i }.Concat(Flatten(i.SubItems.Cast<BaseItem>())));

        /// <summary>
        /// Single throws if the name is missing or used twice across both bars.
        /// </summary>
        private WhMenuItem Item(string name) => Flatten().OfType<WhMenuItem>().Single(i => i.Name == name);

        private void Click(string name) => Click(Item(name));

        /// <summary>Clicks the item's ribbon button, as the user does (a disabled one does nothing).</summary>
        private static void Click(BaseItem item)
        {
            // View is BaseItem's private ToolStripItem; PerformClick on it, and not OnClick, keeps
            // the disabled-item behaviour.
            var view = (ToolStripItem)typeof(BaseItem).GetProperty("View", Private).GetValue(item);
            view.PerformClick();
            Application.DoEvents();
        }
    }
}
