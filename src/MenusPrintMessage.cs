/*
 * Menu container with no entries: CreateMenuItems immediately executes yield break, so callers
 * always enumerate an empty sequence.
 */
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    public class MenusPrintMessage : MenuContainerBase
    {
        public MenusPrintMessage(System.Windows.Forms.Control container)
            : base(container)
        {
        }

        public override System.Collections.Generic.IEnumerable<WhMenuItem> CreateMenuItems()
        {                    
            yield break;
        }        
    }
}
