/*
 * Supplies the file, help and auxiliary entries, connect and disconnect items that call into the
 * open Shell form, firmware upgrade, and import and export of the alarm configuration. Connect and
 * disconnect are gated by FuncRefresh lambdas that read AppService.Driver. Export and Import both
 * use AlarmFile, so the file Export writes is the one Import reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Lib.Wnd;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Bravevia.IMotion.UI.Controls;

namespace IMotionPlus
{
	public class MenusFile : MenuContainerBase
	{
		/// <summary>
		/// Scans Application.OpenForms on each access and returns the first Shell form, or null
		/// when none is open.
		/// </summary>
		public Shell Shell => Application.OpenForms.OfType<Shell>().FirstOrDefault();

		public MenusFile(Control container)
			: base(container)
		{ }

		public override IEnumerable<WhMenuItem> CreateMenuItems()
		{
			yield return new WhMenuItem("file", null)
			{ Image = Properties.Resources.application_view_list, ParentPath = "Func", Index = 0.5, FuncRefresh = () => true, AutoExpandOnClick = true };

			// True when Driver is null or not open, since null?.IsOpen gives null and null != true
			// holds; disconnect below needs a non-null open driver, so the two never both return
			// true.
			yield return new WhMenuItem("connect", (s, e) => Shell.DetectDriver())
			{ Image = Properties.Resources.link, ParentPath = "Func", Index = 1.0, FuncRefresh = () => AppService.Driver?.IsOpen != true };

			yield return new WhMenuItem("disconnect", (s, e) => Shell.UnloadDevice())
			{ Image = Properties.Resources.link_break, ParentPath = "Func", Index = 2.0, FuncRefresh = () => AppService.Driver?.IsOpen == true };

			yield return new WhMenuItem("help", null)
			{ Image = Properties.Resources.Help, ParentPath = "Help", Index = 9, FuncRefresh = () => true, AutoExpandOnClick = true };

			yield return new WhMenuItem("auxiliary", null)
			{ Image = Properties.Resources.database_gear, ParentPath = "Func", Index = 999, FuncRefresh = () => true, AutoExpandOnClick = true };

			// ChooseUpgradeFirmwareForm runs inside the lambda, so the form type is decided at
			// each click from the configuration at that moment.
			yield return new WhMenuItem("upgrade firmware", (sender, e) => MenuClickDefaultUI(sender as WhMenuItem, ChooseUpgradeFirmwareForm()))
			{ Image = Properties.Resources.application_put, ParentPath = "Func.File", Index = 11, Func = "firmware", AllowMode = DriverMode.All };

			yield return new WhMenuItem("import", (sender, e) => this.Import())
			{ Image = Properties.Resources.application_put, ParentPath = "Func.File", Index = 12.0, FuncRefresh = () => true };

			yield return new WhMenuItem("export", (sender, e) => this.Export())
			{ Image = Properties.Resources.application_put, ParentPath = "Func.File", Index = 12.0, FuncRefresh = () => true };
		}

		private Type ChooseUpgradeFirmwareForm()
		{
			var config = AppService.FirmwareTarget.Config;

			// AutoUpdateForm requires ManualUpdateForm not open, a non-empty FirmwareInfos array
			// and a non-empty FileFormat; with ManualUpdateForm open, the manual form is returned
			// even when firmware infos exist.
			if (!UIHelper.IsFormOpen(typeof(ManualUpdateForm)) && config.FirmwareInfos != null && config.FirmwareInfos.Length > 0 && !string.IsNullOrEmpty(config.FileFormat))
				return typeof(AutoUpdateForm);

			return typeof(ManualUpdateForm);
		}

		//> Export: Exports the alarm configuration to an XML file.
		void Export()
		{
			var xml = new System.Xml.XmlDocument();
			var root = xml.AppendChild(xml.CreateElement("Program"));

			// AlarmTarget fills the Program root before saving; XmlDocument.Save replaces any
			// existing file at that path.
			AppService.AlarmTarget.Export(root);

			xml.Save(AlarmFile);
		}

		/// <summary>The alarm file on the current user's desktop.</summary>
		static string AlarmFile => System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "program.lll");

		//> Import: Imports the alarm configuration from an XML file.
		void Import()
		{
			var xml = new System.Xml.XmlDocument();
			// An absent file, one that is not well-formed XML or one without a Program element
			// imports nothing and says so.
			try
			{
				xml.Load(AlarmFile);
			}
			catch (Exception ex)
			{
				LogHelper.Error(ex.GetBaseMessage());
				TaskDialogEx.Info(Lang.GetText("import", Lang.Status.Fail));
				return;
			}

			// Takes the first Program element anywhere in the document; the XmlNodeList indexer
			// gives null when there is none.
			var root = xml.GetElementsByTagName("Program")[0];
			if (root == null)
			{
				TaskDialogEx.Info(Lang.GetText("import", Lang.Status.Fail));
				return;
			}

			AppService.AlarmTarget.Import(root);
		}
	}
}
