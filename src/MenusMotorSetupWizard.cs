/*
 * Supplies one menu item under Func.Auxiliary whose click passes itself, MotorSetupWizardForm and
 * a MotorSetupWizardFunc created anew on each click to MenuClickDefaultUI; FuncRefresh always
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusMotorSetupWizard : MenuContainerBase
	{
		public MenusMotorSetupWizard(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			var tabItem = new WhMenuItem("motor settings wizard",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(MotorSetupWizardForm), new MotorSetupWizardFunc()))
				{ Image = Properties.Resources.btnMotorSettings_Image, ParentPath = "Func.Auxiliary", Index = 5, Func = "motorsetupwizard", FuncRefresh = () => true };
			// Adds trialrun, the trial-run item's Func key, to the parameter and objectparam keys
			// that the gain item also lists.
			tabItem.ConflictFuncs = new string[] { "parameter", "objectparam", "trialrun" };
			yield return tabItem;
		}
	}
}
