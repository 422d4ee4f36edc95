/*
 * Supplies one menu item under Func.Auxiliary whose click passes itself, SpeedCompensationForm and
 * a SpeedCompensationFunc to MenuClickDefaultUI; the Func object is created inside the lambda, so
 * each click gets its own instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusSpeedCompensation : MenuContainerBase
	{
		public MenusSpeedCompensation(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			var tabItem = new WhMenuItem("motor speed pulsation compensation",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(SpeedCompensationForm), new SpeedCompensationFunc()))
				{ Image = Properties.Resources.server_lightning, ParentPath = "Func.Auxiliary", Index = 6, Func = "speedcompensation" };
			// Its only conflict is trialrun, the trial-run item's Func key.
			tabItem.ConflictFuncs = new string[] { "trialrun" };
			yield return tabItem;
		}
	}
}
