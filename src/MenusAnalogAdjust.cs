/*
 * Supplies a single menu item under Func.Auxiliary whose click passes itself and AnalogAdjustForm
 * to MenuClickDefaultUI; AllowSimu is set true on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusAnalogAdjust : MenuContainerBase
	{
		public MenusAnalogAdjust(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			var tabItem = new WhMenuItem("adjust analog",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(AnalogAdjustForm)))
				{ Image = Properties.Resources.btnProdSCGZ_Image, ParentPath = "Func.Auxiliary", Index = 1, Func = "analogadjust", AllowSimu = true };
			// Lists the Func keys parameter and objectparam, the same two that the gain and
			// gantry-axis items set.
			tabItem.ConflictFuncs = new string[] { "parameter", "objectparam" };
			yield return tabItem;
		}
	}
}
