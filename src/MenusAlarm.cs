/*
 * Supplies two menu items whose clicks pass the clicked item and a form type, AlarmForm or
 * AlarmMaskForm, to MenuClickDefaultUI; the container control goes to the base constructor.
 */
using System;
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusAlarm : MenuContainerBase
	{
		public MenusAlarm(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			yield return new WhMenuItem("alarm",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(AlarmForm)))
				{ Image = Properties.Resources.bell, ParentPath = "Func", Index = 9, Func = "alarm" };

			// Goes under Func.Auxiliary rather than Func, with its own Func key alarmmask.
			yield return new WhMenuItem("mask alarm",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(AlarmMaskForm)))
				{ Image = Properties.Resources.bell_delete, ParentPath = "Func.Auxiliary", Index = 10, Func = "alarmmask" };
		}
	}
}
