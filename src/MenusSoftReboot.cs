/*
 * Supplies one menu item under Func whose click passes itself and SoftRebootForm to
 * MenuClickDefaultUI.
 */
using System;
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusSoftReboot : MenuContainerBase
	{
		public MenusSoftReboot(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			// Func is firmware, the key the upgrade firmware item also uses, while AllowMode is
			// limited to Normal and Simulation.
			yield return new WhMenuItem("soft reboot",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(SoftRebootForm)))
				{ Image = Properties.Resources.Reboot, ParentPath = "Func", Func = "firmware", Index = 12, AllowMode = DriverMode.Normal | DriverMode.Simulation };
		}
	}
}
