/*
 * Supplies one menu item under Func, Index 3, whose click passes itself and MonitorForm to
 * MenuClickDefaultUI; it sets no conflict list and no FuncRefresh.
 */
using System;
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusMonitor : MenuContainerBase
	{
		public MenusMonitor(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			yield return new WhMenuItem("monitor",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(MonitorForm)))
				{ Image = Properties.Resources.computer, ParentPath = "Func", Index = 3, Func = "monitor" };
		}
	}
}
