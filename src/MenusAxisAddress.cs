/*
 * Supplies two menu items under Func whose clicks both pass AxisAddressForm to MenuClickDefaultUI,
 * so the Func key (axisaddress or stationalias) and the text are what tell them apart.
 */
using System;
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusAxisAddress : MenuContainerBase
	{
		public MenusAxisAddress(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			yield return new WhMenuItem("set axis address",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(AxisAddressForm)))
				{ Image = Properties.Resources.cog_edit, ParentPath = "Func", Index = 11, Func = "axisaddress" };

            // Shares image, ParentPath and Index 11 with the item above.
            yield return new WhMenuItem("set slave name",
                (sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(AxisAddressForm)))
            { Image = Properties.Resources.cog_edit, ParentPath = "Func", Index = 11, Func = "stationalias" };
        }
	}
}
