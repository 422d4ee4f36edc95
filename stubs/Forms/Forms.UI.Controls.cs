// Stand-in for the vendor's function windows and function objects (not part of this program): each window only opens, titled by its menu item.
using System;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.UI.Controls
{
    public class AlarmMaskForm : BusinessForm
    {
        public AlarmMaskForm() { Text = Lang.GetText("mask alarm"); }
    }

    public class AnalogAdjustForm : BusinessForm
    {
        public AnalogAdjustForm() { Text = Lang.GetText("adjust analog"); }
    }

    /// <summary>Edits the axis address or the slave name, by the Func of its menu item.</summary>
    public class AxisAddressForm : BusinessForm
    {
        protected override void OnLoad(EventArgs e)
        {
            Text = MenuItem?.GetText() ?? Lang.GetText("set axis address");
            base.OnLoad(e);
        }
    }

    public class ResetEncoderForm : BusinessForm
    {
        public ResetEncoderForm() { Text = Lang.GetText("Absolute value encoder multi turn zeroing"); }
    }

    public class InstSincalibFunc
    {
    }

    public class InstSincalibForm : BusinessForm
    {
        public InstSincalibForm(InstSincalibFunc func) { Text = Lang.GetText("Calibration of sine and cosine encoders"); }
    }

    public class FFTAnalyzeForm : BusinessForm
    {
        public FFTAnalyzeForm() { Text = Lang.GetText("fft analysis"); }
    }

    public class GainForm3 : BusinessForm
    {
        public GainForm3() { Text = Lang.GetText("adjust gain"); }
    }

    public class GantryAxisForm : BusinessForm
    {
        public GantryAxisForm() { Text = Lang.GetText("configure gantry axis"); }
    }

    public class DeviceInfoForm : BusinessForm
    {
        public DeviceInfoForm() { Text = Lang.GetText("device info"); }
    }

    public class AxisNameForm : BusinessForm
    {
        public AxisNameForm() { Text = Lang.GetText("axis name settings"); }
    }

    public class SettingForm : BusinessForm
    {
        public SettingForm() { Text = Lang.GetText("settings"); }
    }

    public class SQLITEForm : BusinessForm
    {
        public SQLITEForm() { Text = Lang.GetText("Database"); }
    }

    public class AboutForm : BusinessForm
    {
        public AboutForm() { Text = Lang.GetText("About"); }
    }

    public class MonitorForm : BusinessForm
    {
        public MonitorForm() { Text = Lang.GetText("monitor"); }
    }

    public class MotorSetupWizardFunc
    {
    }

    public class MotorSetupWizardForm : BusinessForm
    {
        public MotorSetupWizardForm(MotorSetupWizardFunc func) { Text = Lang.GetText("motor settings wizard"); }
    }

    public class MotorStudyFunc
    {
    }

    public class MotorAnalyzeFunc
    {
    }

    /// <summary>Prepares self-learning (MotorStudyFunc) or identification (MotorAnalyzeFunc), then would open nextForm.</summary>
    public class MotorFuncPrepareForm : BusinessForm
    {
        public MotorFuncPrepareForm(object func, Type nextForm)
        {
            Text = Lang.GetText(func is MotorStudyFunc ? "motor parameter self-learning" : "motor parameter identification");
        }
    }

    public class MotorAnalyzeStudyForm : BusinessForm
    {
    }

    public class RegisterForm : BusinessForm
    {
        public RegisterForm() { Text = Lang.GetText("register"); }
    }

    public class SoftRebootForm : BusinessForm
    {
        public SoftRebootForm() { Text = Lang.GetText("soft reboot"); }
    }

    public class SpeedCompensationFunc
    {
    }

    public class SpeedCompensationForm : BusinessForm
    {
        public SpeedCompensationForm(SpeedCompensationFunc func) { Text = Lang.GetText("motor speed pulsation compensation"); }
    }

    public class MotionForm : BusinessForm
    {
    }

    public class SetZoneForm : BusinessForm
    {
        public SetZoneForm() { Text = Lang.GetText("trial run"); }
    }

    public class InitDriverSNForm : BusinessForm
    {
        public InitDriverSNForm() { Text = Lang.GetText("write model"); }
    }
}
