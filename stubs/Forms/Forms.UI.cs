// Stand-in for the vendor's function windows (not part of this program): each only opens, titled by its menu item.
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.UI
{
    public class AlarmForm : BusinessForm
    {
        public AlarmForm() { Text = Lang.GetText("alarm"); }
    }

    public class ECSDOForm : BusinessForm
    {
        public ECSDOForm() { Text = Lang.GetText("multi machine formula"); }
    }

    public class IOFuncForm : BusinessForm
    {
        public IOFuncForm() { Text = Lang.GetText("configure IO"); }
    }

    public class WaveForm : BusinessForm
    {
        public WaveForm() { Text = Lang.GetText("oscilloscope"); }
    }

    public class MechanicalAnalysisForm : BusinessForm
    {
        public MechanicalAnalysisForm() { Text = Lang.GetText("mechanical analysis"); }
    }
}
