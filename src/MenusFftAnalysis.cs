/*
 * Supplies one menu item under Func.Auxiliary that passes itself and FFTAnalyzeForm to
 * MenuClickDefaultUI when clicked; its Index 9 equals the alarm item's, under a different
 * ParentPath.
 */
using System;
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusFftAnalysis : MenuContainerBase
	{
		public MenusFftAnalysis(System.Windows.Forms.Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			yield return new WhMenuItem("fft analysis",
				(sender, e) => this.MenuClickDefaultUI(sender as WhMenuItem, typeof(FFTAnalyzeForm)))
				{ Image = Properties.Resources.FFT, ParentPath = "Func.Auxiliary", Index = 9, Func = "fftanalysis" };
		}
	}
}
