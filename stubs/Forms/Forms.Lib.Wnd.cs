// Stand-in for the vendor's firmware upgrade windows (not part of this program): each only opens, titled by its menu item.
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.UI;

namespace Bravevia.IMotion.Lib.Wnd
{
    public class ManualUpdateForm : BusinessForm
    {
        public ManualUpdateForm() { Text = Lang.GetText("upgrade firmware"); }
    }

    public class AutoUpdateForm : BusinessForm
    {
        public AutoUpdateForm() { Text = Lang.GetText("upgrade firmware"); }
    }
}
