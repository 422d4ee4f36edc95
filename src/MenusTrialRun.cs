/*
 * Supplies the trial-run menu item under Func, with Func key trialrun and Index 6.5.
 */
using System;
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusTrialRun : MenuContainerBase
	{
		public MenusTrialRun(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{ 
			// The form type is chosen at click time: MotionForm if one is already open, otherwise
			// SetZoneForm.
			yield return new WhMenuItem("trial run",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, UIHelper.IsFormOpen(typeof(MotionForm)) ? typeof(MotionForm) : typeof(SetZoneForm)))
			{ Image = Properties.Resources.comversion, ParentPath = "Func", Index = 6.5, Func = "trialrun" };
		}
	}
}
