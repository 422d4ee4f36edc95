/*
 * Supplies one menu item under Func.Auxiliary whose click passes itself and RegisterForm to
 * MenuClickDefaultUI; its Index 100 is one above the write-model item's 99, and both use the same
 * image.
 */
using System;
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusRegister : MenuContainerBase
	{
		public MenusRegister(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			yield return new WhMenuItem("register", 
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(RegisterForm)))
			{ Image = Properties.Resources.bullet_key2_2_, ParentPath = "Func.Auxiliary", Index = 100, Func = "register" };
		}
	}
}
