/*
 * Supplies one menu item under Func.Auxiliary whose click passes itself and GantryAxisForm to
 * MenuClickDefaultUI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusGantryAxis : MenuContainerBase
	{
		public MenusGantryAxis(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			var tabItem = new WhMenuItem("configure gantry axis", 
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(GantryAxisForm)))
				{ Image = Properties.Resources.buttonGatewayConfig_Image, ParentPath = "Func.Auxiliary", Index = 8, Func = "gantryaxis" };
			// Assigned before the yield, since the item is handed to the caller there and later
			// code runs only if enumeration continues.
			tabItem.ConflictFuncs = new string[] { "parameter", "objectparam" };
			yield return tabItem;
		}
	}
}
