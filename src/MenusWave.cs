/*
 * Declares two menu containers that each yield one entry opened through MenuClickDefaultUI: the
 * oscilloscope (WaveForm) under Func, and mechanical analysis under Func.Auxiliary. Both attach
 * the same FuncRefresh test, which is true when no driver exists or its mode is servo.
 */
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    public class MenusWave: MenuContainerBase
    {
        public MenusWave(System.Windows.Forms.Control container)
            : base(container)
        {
        }

        public override System.Collections.Generic.IEnumerable<WhMenuItem> CreateMenuItems()
        {
            yield return new WhMenuItem("oscilloscope", (sender, e) => MenuClickDefaultUI(sender as WhMenuItem, typeof(WaveForm)))
            { Image = IMotionPlus.Properties.Resources.chart_line, ParentPath = "Func", Index = 5, Func = "wave", FuncRefresh = () => AppService.Driver == null || AppService.Driver.Mode == DriverMode.Servo, AllowSimu=true };
        }
    }
    public class MenusMechanicalAnalysis: MenuContainerBase
    {
        public MenusMechanicalAnalysis(System.Windows.Forms.Control container)
            : base(container)
        {
        }

        public override System.Collections.Generic.IEnumerable<WhMenuItem> CreateMenuItems()
        {
            // Index 101.90 is a double equal to 101.9. ConflictFuncs names wave, the
            // oscilloscope's Func, plus trialrun; this entry sets no Func or AllowSimu of its own.
            yield return new WhMenuItem("mechanical analysis", (sender, e) => MenuClickDefaultUI(sender as WhMenuItem, typeof(MechanicalAnalysisForm)))
            { Image = IMotionPlus.Properties.Resources.MechanicalAnalysis, ParentPath = "Func.Auxiliary", Index = 101.90, ConflictFuncs = new string[] { "trialrun", "wave" }, FuncRefresh = () => AppService.Driver == null || AppService.Driver.Mode == DriverMode.Servo };
        }
    }
}
