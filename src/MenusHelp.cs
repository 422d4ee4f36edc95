using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusHelp : MenuContainerBase
	{
		public MenusHelp(Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			yield return new WhMenuItem("device info", device_Click)
			{ Image = Properties.Resources.drive_go, ParentPath = "Help.Help", Index = 1.0, AllowSimu = true, AllowMode = DriverMode.Normal | DriverMode.Simulation };

			yield return new WhMenuItem("axis name settings", axisName_Click)
			{ Image = Properties.Resources.buttonParamAnalyze_Image, ParentPath = "Help.Help", Index = 2.0 };

			bool enable = false;

#if DEBUG
			enable = true;
#endif

			if (enable)
			{
				yield return new WhMenuItem("Database", database_Click)
				{ Image = Properties.Resources.buttonParamAnalyze_Image, ParentPath = "Help.Help", Index = 3.6, FuncRefresh = () => true };
			}

			yield return new WhMenuItem("About", about_Click)
			{ Image = Properties.Resources.About, ParentPath = "Help.Help", Index = 4, FuncRefresh = () => true };

			var languageMenu = new WhMenuContainerItem("Language")
			{ Image = Properties.Resources.buttonParamAnalyze_Image, ParentPath = "Help.Help", Index = 3.5, FuncRefresh = () => true };

			yield return languageMenu;

			var languages = Lang.Config.Languages;
			for (var i = 0; i < languages.Length; i++)
			{
				var language = languages[i];
				yield return new LanguageMenuItem(languageMenu, language);
			}
		}

		void device_Click(object sender, EventArgs e)
		{
			MenuClickDefaultUI(sender as WhMenuItem, typeof(DeviceInfoForm));
		}

		void axisName_Click(object sender, EventArgs e)
		{
			MenuClickDefaultUI(sender as WhMenuItem, typeof(AxisNameForm));
		}

		void setting_Click(object sender, EventArgs e)
		{
			MenuClickDefaultUI(sender as WhMenuItem, typeof(SettingForm));
		}

		void database_Click(object sender, EventArgs e)
		{
			MenuClickDefaultUI(sender as WhMenuItem, typeof(SQLITEForm));
		}

		void about_Click(object sender, EventArgs e)
		{
			MenuClickDefaultUI(sender as WhMenuItem, typeof(AboutForm));
		}

		class LanguageMenuItem : WhMenuItem
		{
			public Lang.LanguageInfo Language { get; }

			public LanguageMenuItem(WhMenuItem root, Lang.LanguageInfo language)
			{
				this.Language = language ?? throw new ArgumentNullException(nameof(language));
				this.Image = String.Equals(language.Name, Bravevia.IMotion.Lib.Lang.Language, StringComparison.OrdinalIgnoreCase) ? Properties.Resources.Selected : null;
				this.ParentPath = MenusHelper.CombinePath(root.ParentPath, root.Name);
				this.FuncRefresh = () => true;
				this.Click += LanguageMenuItem_Click;
			}

			void LanguageMenuItem_Click(object sender, EventArgs e)
			{
				var name = this.Language.Name.ToLower();

				Bravevia.IMotion.Lib.Lang.SetLanguage(name);

				var result = TaskDialogEx.Info(Lang.GetLanguageText(name, "Prompt after switching software language"), DevComponents.DotNetBar.eTaskDialogButton.Yes | DevComponents.DotNetBar.eTaskDialogButton.No);
				if (result == DevComponents.DotNetBar.eTaskDialogResult.Yes)
				{
					Application.Exit();
					System.Diagnostics.Process.Start(Application.ExecutablePath);
					Application.Exit();
				}
			}

			public override string GetText()
			{
				return this.Language.Description;
			}
		}
	}
}
