/*
 * Supplies one auxiliary menu entry that opens ECSDOForm through the base class's default click
 * handler. Its FuncRefresh lambda returns true when no driver exists or the driver's mode is
 * servo.
 */
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    public class MenusEtherCAT : MenuContainerBase
    {
        public MenusEtherCAT(System.Windows.Forms.Control container)
            : base(container)
        {  
        }

        public override System.Collections.Generic.IEnumerable<WhMenuItem> CreateMenuItems()
        {                        
            yield return new WhMenuItem("multi machine formula", (sender, e) => MenuClickDefaultUI(sender as WhMenuItem, typeof(ECSDOForm)))
                    { Image = IMotionPlus.Properties.Resources.btnMotorSettings_Image, ParentPath = "Func.Auxiliary", Index = 3.1, FuncRefresh = () => AppService.Driver == null || AppService.Driver.Mode == DriverMode.Servo };
        }
        
    }
}
