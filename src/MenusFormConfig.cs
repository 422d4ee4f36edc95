/*
 * Creates a menu container whose CreateMenuItems sequence is always empty, yielding no items at
 * all.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusFormConfig : MenuContainerBase
	{
		public MenusFormConfig(Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			yield break;
		}
	}
}
