/*
 * Builds an Encoder Settings container under Func.Auxiliary and two child items whose ParentPath
 * is derived from it; each child's click passes a form type to MenuClickDefaultUI, and the
 * calibration child also passes a new InstSincalibFunc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusEncoder : MenuContainerBase
	{
		public MenusEncoder(Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
		    var encoderMenu = new WhMenuContainerItem("Encoder Settings")
		    { Image = Properties.Resources.Encoder, ParentPath = "Func.Auxiliary", Index = 101.0 };

		    yield return encoderMenu;

		    // The child path is computed from the container's ParentPath and Name, so changing
		    // either moves both children with it; neither child sets an Index.
		    yield return new WhMenuItem("Absolute value encoder multi turn zeroing",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(ResetEncoderForm)))
		    { ParentPath = MenusHelper.CombinePath(encoderMenu.ParentPath, encoderMenu.Name), Func = "instclear" };


		    yield return new WhMenuItem("Calibration of sine and cosine encoders",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(InstSincalibForm), new InstSincalibFunc()))
				{ ParentPath = MenusHelper.CombinePath(encoderMenu.ParentPath, encoderMenu.Name), Func = "instsincalib" };

		}
	}
}
