/*
 * Menu container that contributes no entries: CreateMenuItems runs yield break at once, so
 * enumerating it gives an empty sequence.
 */
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    public class MenusOther : MenuContainerBase
    {
        public MenusOther(System.Windows.Forms.Control container)
            : base(container)
        {
        }

        public override System.Collections.Generic.IEnumerable<WhMenuItem> CreateMenuItems()
        {
            yield break;
        }
    }
}
