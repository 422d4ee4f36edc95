/*
 * Hosts the main ribbon window, whose work area is one borderless MDI child panel where feature
 * forms are shown, and whose status bar shows the drive model, versions and connection state. At
 * load it runs driver detection when the USB device count is non-zero; later, device-change
 * messages set a flag that a one-second timer turns into a single detection run. Loading a
 * physical or simulated driver subscribes to driver events, rebuilds the menus and closes open
 * forms that are not reserved. A driver mode change closes panel forms that do not ask to stay for
 * that mode. Three timers poll alarms, run deferred detection and refresh the status bar.
 */
using DevComponents.DotNetBar;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    public partial class Shell : Office2007RibbonForm
    {
        /// <summary>
        /// The single host panel for feature forms; the size handler and the mode-change handler
        /// both walk its Controls.
        /// </summary>
        private FormPanel formPanel;
        /// <summary>
        /// Built from this window and the panel; LoadMenus calls its Load and RefreshControlStatus
        /// calls its RefreshMenuStatus.
        /// </summary>
        private MenusHelper menusHelper;
        /// <summary>标识应否探测驱动器</summary>
        /// <remarks>
        /// 目的是：延迟地开始探测，以克服这样的问题。周期性寻找总是能够继续，然而，探测尝试会在IMotion切换语言后堆积起来导致性能问题。
        /// </remarks>
        private bool shouldDetectDriver;
        /// <summary>
        /// Read through AppService on every access, so it always follows the driver AppService
        /// holds at that moment; callers check it for null.
        /// </summary>
        private Driver Driver => AppService.Driver;

        private const short SW_SHOWMINIMIZED = 2;
        private const short SW_SHOWMAXIMIZED = 3;
        private const long bufferOffset = 28;
        private const int WS_EX_COMPOSITED = 0x02000000;

        public Shell()
        {
            Application.ThreadException += Application_ThreadException;
            Lang.LanguageChanged += Lang_CurrentLanguageChanged;

            EnableGlass = false;
            IsMdiContainer = true;
            InitializeComponent();
            // Clears the status labels; timer3_Tick fills them once a driver is present.
            lblMsg.Text = lblWiseModel.Text = lblSoftwareVersion.Text = lblHardwareVersion.Text = null;
            // Set before Shell_Load or timer2 can call InitDriver, which needs this window as its
            // parent.
            SelectDriverForm.ParentForm = this;

            // NOTE: 用于自动布局的容器，其大小改变将引发相应的布局，并可能造成控件位置溢出
            formPanel = new FormPanel();
            formPanel.FormBorderStyle = FormBorderStyle.None;
            formPanel.BackColor = System.Drawing.Color.FromArgb(43, 60, 89);
            formPanel.TopLevel = false;
            formPanel.MdiParent = this;
            formPanel.Show();
            // Maximized after Show so the panel fills the MDI client area.
            formPanel.WindowState = FormWindowState.Maximized;
            menusHelper = new MenusHelper(this, formPanel);

            formPanel.SizeChanged += FormPanel_SizeChanged;
        }

        /// <summary>
        /// Keeps every child form inside the panel after a resize. For example, with a panel 800
        /// wide, a form at Left 600 and Width 300 has Right 900, so it moves to Left 500; a form
        /// 1000 wide gets max(0, -200) = 0 and keeps its left edge visible. Forms already inside
        /// keep their place. This is skipped while the shell is minimized, when the panel's size
        /// would push everything to the origin.
        /// </summary>
        private void FormPanel_SizeChanged(object sender, EventArgs e)
        {
            if(WindowState == FormWindowState.Minimized) { return; }
            foreach(System.Windows.Forms.Control form in formPanel.Controls)
            {
                int left = form.Right >= formPanel.Width ? Math.Max(0, formPanel.Width - form.Width) : form.Left;
                int top = form.Bottom >= formPanel.Height ? Math.Max(0, formPanel.Height - form.Height) : form.Top;

                form.Location = new System.Drawing.Point(left, top);
            }
        }

        private async void Shell_Load(object sender, EventArgs e)
        {
            // Minimizing and then maximizing the panel through Win32 makes it enter the maximized
            // state again once the shell has loaded.
            Win32Api.ShowWindow(formPanel.Handle, SW_SHOWMINIMIZED);
            Win32Api.ShowWindow(formPanel.Handle, SW_SHOWMAXIMIZED);

            LoadMenus();
            await Task.Delay(0);
            uint num = 0;
            // Detection only starts when the call succeeds and finds at least one device;
            // otherwise it waits for a device-arrival message.
            int ret = SIUSBXP.SI_GetNumDevices(ref num);//获取当前连接到计算机的设备数
            if (ret == SIUSBXP.SI_SUCCESS && num != 0u)
            {
                DetectDriver();
            }
        }

        /// <summary>
        /// Registers for device-change notifications once a window handle exists; the finally block
        /// makes sure base handling runs even if registration throws.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            try
            {
                ShellNative.RegisterDeviceNotification(this);
            }
            finally
            {
                base.OnHandleCreated(e);
            }
        }

        #region Event Callbacks

        /// <summary>
        /// Because this handler is attached, UI-thread exceptions do not end the application. Every
        /// exception is logged by its innermost message, and only CustomException messages are
        /// shown to the user.
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            //Show error to user and do not exit application
            Exception ex = e.Exception.GetBaseException();
            LogHelper.Error(ex.Message, LogLevel.Exception);
            if (ex is CustomException)
            {
                TaskDialogEx.Info(ex.Message);
            }
        }

        /// <summary>
        /// A language switch rebuilds every localized text and the menus.
        /// </summary>
        private void Lang_CurrentLanguageChanged(string language)
        {
            LoadMenus();
        }
        #endregion

        #region Driver

        /// <summary>
        /// Sets the title and the localized status-bar captions, rebuilds the menus, then refreshes
        /// the status bar and menu states so they match the new menus.
        /// </summary>
        private void LoadMenus()
        {
            this.Text = string.Format("iMotion2.0 V{0}", Application.ProductVersion);
            formPanel.Text = Lang.GetText("User Version");

            ribbonTabItem2.Text = Lang.GetText("function");

            labelItem1.Text = Lang.GetText("drive model") + ":";
            labelItem2.Text = Lang.GetText("software version") + ":";
            labelItem3.Text = Lang.GetText("hardware version") + ":";
            menusHelper.Load();
            ribbonBarFunc.Width += 1;
            ribbonBarHelp.Width += 1;
            RefreshControlStatus();
            this.Refresh();
        }

        /// <summary>
        /// Calls the status handler directly so the status bar updates at once instead of on the
        /// next 200 ms tick; timer3_Tick ignores its arguments, so nulls are fine.
        /// </summary>
        private void RefreshControlStatus()
        {
            timer3_Tick(null, null);
            menusHelper.RefreshMenuStatus();
        }

        /// <summary>
        /// SelectDriverForm decides which of the two callbacks runs, for a physical or a simulated
        /// driver.
        /// </summary>
        public void DetectDriver()
        {
            SelectDriverForm.InitDriver(LoadPhysicalDriver, LoadSimuDriver);
        }

        /// <summary>
        /// Subscribes to the driver's events, closes every form not permanently reserved, and
        /// enables timer1 alarm polling, which only this physical path turns on.
        /// </summary>
        private bool LoadPhysicalDriver(DeviceInfo deviceInfo)
        {
            AppService.Driver.PropertyChanged += Driver_PropertyChanged;
            AppService.Driver.OnConnectStatusChanged += Driver_ConnectStatusChanged;
            AppService.Driver.OnModeChanged += Driver_OnModeChanged;
            AppService.Driver.OnConnectTypeChanged += Driver_OnConnectTypeChanged;
            AppService.Driver.OnVersionRead += Driver_OnVersionRead;

            LoadMenus();
            CloseOpenForms(false);
            timer1.Enabled = true;
            return true;
        }

        /// <summary>
        /// A simulated driver only reports connect-type changes here, and alarm polling stays off.
        /// </summary>
        private bool LoadSimuDriver(DriveConfigItem driverModel)
        {
            Driver.OnConnectTypeChanged += Driver_OnConnectTypeChanged;

            LoadMenus();
            CloseOpenForms(false);
            return true;
        }

        /// <summary>
        /// Order matters: alarm polling stops first, so timer1 never sees a half-cleared
        /// AppService; forms that may outlive a disconnect are kept; and the menus are rebuilt only
        /// after AppService is cleared.
        /// </summary>
        public void UnloadDevice()
        {
            timer1.Enabled = false;

            CloseOpenForms(true);
            AppService.Clear();            
            LoadMenus();

            lblMsg.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Iterates over a copy, because closing a form changes Application.OpenForms. The shell
        /// and IReservePermanent forms are always kept; IReserveDisonnected forms are kept only
        /// when reserve is true and their Reservable is true. Forms without a handle are skipped,
        /// and an existing Tag is left unchanged.
        /// </summary>
        private void CloseOpenForms(bool reserve)
        {
            foreach (var item in Application.OpenForms.OfType<Form>().ToArray())
            {
                var reserved = item == this || item == item.Parent || item is IReservePermanent || (reserve && item is IReserveDisonnected ir && ir.Reservable);
                if (reserved) { continue; }

                if (item.IsHandleCreated)
                {
                    item.Tag = item.Tag ?? FormCloseReason.MainFormClosing;
                    item.Close();
                }
            }
        }
        #endregion

        #region Driver Events Callbacks

        /// <summary>
        /// Runs on the UI thread. The communicator is stopped while panel forms close and started
        /// again afterwards. A form stays if its ReserveDriverMode contains the new mode, for
        /// example a form reserving ServoOn when mode is ServoOn. The menus are reloaded only if
        /// ReInitialize returns true. Only the panel's children are checked, not every open form.
        /// </summary>
        private void Driver_OnModeChanged(DriverMode mode)
        {
            BeginInvoke(new Action(() =>
            {
                if (Driver != null && Driver.IsOpen)
                {
                    Driver.Communicator.Stop();

                    var forms = formPanel.Controls.OfType<Form>().ToArray();
                    foreach (var item in forms)
                    {
                        if (item is IReservePermanent) { continue; }
                        if (item is IReserveModeChanged m && m.ReserveDriverMode.HasFlag(mode)) { continue; }
                        item.Tag = item.Tag ?? FormCloseReason.MainFormClosing;
                        item.Close();
                    }

                    Driver.Communicator.Start();
                    if (AppService.ReInitialize(Driver))
                    {
                        LoadMenus();
                    }
                }
            }));
        }

        /// <summary>
        /// Driver events are passed to the UI thread with BeginInvoke before any control is
        /// touched.
        /// </summary>
        private void Driver_OnConnectTypeChanged()
        {
            BeginInvoke(new Action(() =>
            {
                RefreshControlStatus();
            }));
        }

        private void Driver_ConnectStatusChanged(bool conn)
        {
            BeginInvoke(new Action(() => RefreshControlStatus()));
        }

        /// <summary>
        /// Each property name updates one status label; any other name is ignored.
        /// </summary>
        private void Driver_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The labels are set on the UI thread, like the other driver handlers do.
            if (InvokeRequired) { BeginInvoke(new Action(() => Driver_PropertyChanged(sender, e))); return; }
            var d = sender as Driver;
            switch (e.PropertyName)
            {
                case nameof(d.DisplayedModel):
                    lblWiseModel.Text = d.DisplayedModel;
                    break;
                case nameof(d.DspVersion):
                    lblSoftwareVersion.Text = d.DspVersion;
                    break;
                case nameof(d.FpgaVersion):
                    lblHardwareVersion.Text = d.FpgaVersion;
                    break;
            }
        }
        private void Driver_OnVersionRead(object sender, EventArgs<(DriverVersion, BootVersion)> e)
        {

        }
        #endregion

        /// <summary>
        /// Ticks every 200 ms once a physical driver loads. It checks only in ServoOn mode with at
        /// least one axis and an alarm target, and shows AlarmForm in the panel if any axis has an
        /// alarm.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Driver != null && Driver.IsOpen && Driver.Mode == DriverMode.ServoOn && Driver.ServoAxes != null && Driver.ServoAxes.Count > 0
                && AppService.AlarmTarget != null)
            {
                if (Driver.ServoAxes.Any(axis => AppService.AlarmTarget.HasAlarm(axis)))
                {
                    UIHelper.Show<AlarmForm>(formPanel);
                }
            }
        }

        /// <summary>
        /// Ticks every second from startup. Clearing the flag before detection collapses several
        /// arrival messages into one attempt, and it waits while the selection dialog is open or a
        /// driver is already open.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (shouldDetectDriver && !SelectDriverForm.Instance.Visible && (Driver == null || !Driver.IsOpen))
            {
                shouldDetectDriver = false;// 不太想在构造函数，访问timer的Enabled属性
                DetectDriver();
            }
        }

        /// <summary>
        /// Ticks every 200 ms and is also called from RefreshControlStatus. With no driver the icon
        /// is grey. A simulated driver shows grey and "simulated". Otherwise the channel decides:
        /// Closed gives grey, Open gives green, and Error gives yellow only in ServoOn or a mode
        /// with the Fault flag, else green. Any other status leaves the icon as it was.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            var driver = AppService.BaseTarget?.Driver;

            if (driver == null)
            {
                lblWiseModel.Text = lblSoftwareVersion.Text = lblHardwareVersion.Text = null;
                btnStatus.Image = ImageHelper.LightGrayCircle;
                btnStatus.Text = Lang.GetText("drive is disconnected");
            }
            else
            {
                lblWiseModel.Text = driver.DisplayedModel;
                lblSoftwareVersion.Text = driver.DspVersion;
                lblHardwareVersion.Text = driver.FpgaVersion;
                if (driver.DeviceType == DeviceType.Simulation)
                {
                    btnStatus.Image = ImageHelper.LightGrayCircle;
                    btnStatus.Text = Lang.GetText("simulated drive");
                }
                else
                {
                    var channel = Driver.Communicator.Channel;
                    if (channel.Status == ChannelStatus.Closed)
                    {
                        btnStatus.Image = ImageHelper.LightGrayCircle;
                        btnStatus.Text = Lang.GetText("drive is disconnected");
                    }
                    else if (channel.Status == ChannelStatus.Open)
                    {
                        btnStatus.Image = ImageHelper.LightGreenCircle;
                        btnStatus.Text = Lang.GetText("drive is connected");
                    }
                    else if (channel.Status == ChannelStatus.Error)
                    {
                        if (driver.Mode == DriverMode.ServoOn || driver.Mode.HasFlag(DriverMode.Fault))
                        {
                            btnStatus.Image = ImageHelper.YellowCircle;
                            btnStatus.Text = Lang.GetText("drive connection is abnormal");
                        }
                        else
                        {
                            btnStatus.Image = ImageHelper.LightGreenCircle;
                            btnStatus.Text = Lang.GetText("drive is connected");
                        }
                    }
                }
            }
        }

        #region 窗体关闭事件
        /// <summary>
        /// Only a close started by the user asks for confirmation; choosing Cancel keeps the window
        /// open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = TaskDialogEx.Info(Lang.GetText("Prompt before exiting the program"), eTaskDialogButton.OkCancel) == eTaskDialogResult.Cancel;
            }
        }

        /// <summary>
        /// The finally block makes sure base handling runs even if unregistering or cache cleanup
        /// throws.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                ShellNative.UnRegisterDeviceNotification(this);
                AdapterManagement.CleanCache();
            }
            finally
            {
                base.OnFormClosed(e);
            }
        }

        /// <summary>
        /// Base processing runs first. Messages are ignored while the selection dialog is visible,
        /// or when they are not device changes or have no data.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            base.WndProc(ref msg);
            if (SelectDriverForm.Instance.Visible || msg.Msg != ShellNative.WM_DEVICECHANGE
                || msg.LParam == IntPtr.Zero) { return; }

            var hdr = new ShellNative.DevBroadcastHdr();
            Marshal.PtrToStructure(msg.LParam, hdr);//转成结构体
            // Only device-interface broadcasts carry the name string read at bufferOffset.
            if (hdr.DeviceType != ShellNative.DBT_DEVTYP_DEVICEINTERFACE) { return; }

            var deviceMark = Marshal.PtrToStringAuto(new IntPtr(msg.LParam.ToInt64() + bufferOffset));
            LogHelper.Info(deviceMark);

            // Only names containing one of these three hardware-ID substrings go on to the arrival
            // and removal handling.
            if (!(deviceMark.Contains("USB#VID_10C4&PID_EA61") || deviceMark.Contains("USB#VID_10C4&PID_EA60"))
                && !deviceMark.Contains("USB#VID_1A86&PID_55D4")
                ) { return; }

            switch (msg.WParam.ToInt32())
            {
                case ShellNative.DbtDevicearrival:
                    LogHelper.Info("DBT_DEVICEARRIVAL");
                    // An arrival only sets the flag, so detection is left to timer2 instead of
                    // running inside the message handler.
                    if (Driver == null || !Driver.IsOpen)
                    {
                        shouldDetectDriver = true;
                    }
                    break;
                case ShellNative.DbtDeviceremovecomplete:
                    LogHelper.Info("DBT_DEVICEREMOVECOMPLETE");
                    // A removal unloads only when a driver exists but is no longer open.
                    if (Driver != null && !Driver.IsOpen)
                    {
                        UnloadDevice();
                    }
                    break;
            }
        }
        #endregion

        #region 窗体设置
        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint this window and its children double-buffered, from
        /// bottom to top.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_COMPOSITED;
                return cp;
            }
        }
        #endregion
    }

}
