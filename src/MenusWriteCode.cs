/*
 * Supplies one menu item under Func.Auxiliary whose click passes itself and InitDriverSNForm to
 * MenuClickDefaultUI; its Func key is writecode and its Index 99.
 */
using System;
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusWriteCode : MenuContainerBase
	{
		public MenusWriteCode(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			yield return new WhMenuItem("write model", 
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(InitDriverSNForm)))
			{ Image = Properties.Resources.bullet_key2_2_, ParentPath = "Func.Auxiliary", Index = 99, Func = "writecode" };
		}
	}
}
