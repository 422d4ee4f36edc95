using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Servo;
using DevComponents.DotNetBar;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// Builds the shell's ribbon from every MenuContainerBase subclass in the shell's assembly.
    /// </summary>
    public class MenusHelper
    {
        private readonly Form shell;
        private readonly Form formPanel;
        private List<WhMenuItem> items = new List<WhMenuItem>();

        public MenusHelper(Form shell, Form formPanel)
        {
            this.shell = shell;
            this.formPanel = formPanel;
        }

        public static string CombinePath(string parentPath, string name) => parentPath + "." + name;

        public void Load()
        {
            var bars = Bars(shell).ToArray();
            foreach (var bar in bars)
            {
                bar.Items.Clear();
            }
            items = shell.GetType().Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(MenuContainerBase)) && !t.IsAbstract)
                .SelectMany(t => ((MenuContainerBase)Activator.CreateInstance(t, formPanel)).CreateMenuItems())
                .OrderBy(i => i.Index)
                .ToList();
            foreach (var item in items)
            {
                item.Text = item.GetText();
                var path = item.ParentPath ?? "";
                var bar = bars.FirstOrDefault(b => string.Equals(b.Tag as string, path, StringComparison.OrdinalIgnoreCase));
                if (bar != null)
                {
                    bar.Items.Add(item);
                    continue;
                }
                var header = items.FirstOrDefault(h => string.Equals(CombinePath(h.ParentPath, h.Name), path, StringComparison.OrdinalIgnoreCase));
                header?.SubItems.Add(item);
            }
        }

        /// <summary>
        /// An item with FuncRefresh is visible and enabled when it returns true; any other item
        /// is visible, and enabled when an open drive's mode and kind allow it.
        /// </summary>
        public void RefreshMenuStatus()
        {
            var driver = AppService.Driver;
            foreach (var item in items)
            {
                var on = item.FuncRefresh?.Invoke() ?? (driver != null && driver.IsOpen && item.AllowMode.HasFlag(driver.Mode)
                    && (driver.DeviceType != DeviceType.Simulation || item.AllowSimu));
                item.Visible = on || item.FuncRefresh == null;
                item.Enabled = on;
            }
        }

        private static IEnumerable<RibbonBar> Bars(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is RibbonBar bar)
                {
                    yield return bar;
                }
                foreach (var b in Bars(c))
                {
                    yield return b;
                }
            }
        }
    }
}
