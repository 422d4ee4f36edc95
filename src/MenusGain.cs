/*
 * Supplies one menu item under Func whose click passes itself and GainForm3 to MenuClickDefaultUI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusGain : MenuContainerBase
	{
		public MenusGain(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			var tabItem = new WhMenuItem("adjust gain",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(GainForm3)))
				{ Image = Properties.Resources.btnSystemSet_Image, ParentPath = "Func", Index = 6, Func = "gain" };
			// Lists parameter and objectparam, the same conflict list as the analog-adjust and
			// gantry-axis items.
			tabItem.ConflictFuncs = new string[] { "parameter", "objectparam" };
			yield return tabItem;
		}
	}
}
