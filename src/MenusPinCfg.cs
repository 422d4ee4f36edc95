/*
 * Yields a single configure IO entry under Func.Auxiliary that opens IOFuncForm through
 * MenuClickDefaultUI. It is tagged with Func pin and AllowSimu, and unlike some sibling entries it
 * sets no FuncRefresh.
 */
using System;
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    public class MenusPinCfg : MenuContainerBase
    {
        public MenusPinCfg(System.Windows.Forms.Control container)
            : base(container)
        {
        }

        public override System.Collections.Generic.IEnumerable<WhMenuItem> CreateMenuItems()
        {
            yield return new WhMenuItem("configure IO", (sender, e) => MenuClickDefaultUI(sender as WhMenuItem, typeof(IOFuncForm)))
            { Image = IMotionPlus.Properties.Resources.IO, ParentPath = "Func.Auxiliary", Index = 2, Func = "pin", AllowSimu = true };
        }
    }
}
