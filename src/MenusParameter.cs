/*
 * Lazily yields three menu entries, each opening its form through MenuClickDefaultUI. Parameter
 * and object dictionary sit under Func with AllowSimu set, and parameter test sits under
 * Func.Auxiliary without it.
 */
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    public class MenusParameter: MenuContainerBase
    {
        public MenusParameter(System.Windows.Forms.Control container)
            : base(container)
        {
        }

        public override System.Collections.Generic.IEnumerable<WhMenuItem> CreateMenuItems()
        {          
            // The parameter and object dictionary entries list each other's Func in ConflictFuncs,
            // so the pairing is symmetric. They also pass an extra string, Param or ObjectParam,
            // to MenuClickDefaultUI.
            yield return new WhMenuItem("parameter", (sender, e) => MenuClickDefaultUI(sender as WhMenuItem, typeof(ParameterForm), "Param"))
            { Image = IMotionPlus.Properties.Resources.buttonParamAnalyze_Image, ParentPath = "Func", Index = 4, Func = "parameter", ConflictFuncs = new string[] { "objectparam" }, AllowSimu=true };

            yield return new WhMenuItem("object dictionary", (sender, e) => MenuClickDefaultUI(sender as WhMenuItem, typeof(ObjectForm), "ObjectParam"))
            { Image = IMotionPlus.Properties.Resources.btnMotorSettings_Image, ParentPath = "Func", Index = 10, Func = "objectparam", ConflictFuncs = new string[] { "parameter" }, AllowSimu=true };

            yield return new WhMenuItem("parameter test", (sender, e) => MenuClickDefaultUI(sender as WhMenuItem, typeof(ParameterTestForm)))
            { Image = IMotionPlus.Properties.Resources.buttonParamAnalyze_Image, ParentPath = "Func.Auxiliary", Index = 3, Func = "parametertest"};
        }
    }
}
