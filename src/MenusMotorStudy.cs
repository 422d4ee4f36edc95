/*
 * Supplies two motor items that pass the same pair of forms, MotorFuncPrepareForm and
 * MotorAnalyzeStudyForm, to MenuClickDefaultUI and differ in the function object created per
 * click, MotorStudyFunc or MotorAnalyzeFunc, in Func key and in conflict list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusMotorStudy : MenuContainerBase
	{
		public MenusMotorStudy(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			var tabItem = new WhMenuItem("motor parameter self-learning",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(MotorFuncPrepareForm), new MotorStudyFunc(), typeof(MotorAnalyzeStudyForm)))
				{ Image = Properties.Resources.buttonParamAnalyze_Image, ParentPath = "Func.Auxiliary", Index = 4, Func = "motorstudy" };
			// Conflicts with trialrun and with motoranalyze, the Func key of the second item
			// below.
			tabItem.ConflictFuncs = new string[] { "trialrun", "motoranalyze" };
			yield return tabItem;

			// Reusing the variable leaves the first item untouched, since it was already yielded
			// and this assigns a new object.
			tabItem = new WhMenuItem("motor parameter identification",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(MotorFuncPrepareForm), new MotorAnalyzeFunc(), typeof(MotorAnalyzeStudyForm)))
				{ Image = Properties.Resources.buttonParamAnalyze_Image, ParentPath = "Func.Auxiliary", Index = 4.6, Func = "motoranalyze" };
			tabItem.ConflictFuncs = new string[] { "trialrun" };
			yield return tabItem;
		}
	}
}
