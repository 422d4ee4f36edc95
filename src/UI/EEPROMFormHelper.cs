using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    public static class EEPROMFormHelper
    {
        /// <summary>
        /// Reads the axes' parameters from the drive; if some values are not stored in EEPROM, asks
        /// (Yes/No, plus Cancel when allowed) and stores them.
        /// </summary>
        public static void Flush(Form owner, BaseParamTarget target, byte[] axes, bool allowCancel)
        {
            var parameters = target.Parameters.Where(p => axes.Contains(p.Axis)).ToArray();
            target.ReadEEPValues(parameters, ExecuteMode.Wait, false);
            var dirty = parameters.Where(p => p.Enabled && p.Dirty && !ParameterUtil.IsReadOnly(p) && !ParameterUtil.IsUnsaveable(p)).ToArray();
            if (dirty.Length == 0)
                return;
            var detail = string.Join("\r\n", dirty.GroupBy(p => p.Axis).Select(g => $"{g.Key.GetAxisName()}: {string.Join(",", g.Select(p => p.Address))}"));
            var buttons = eTaskDialogButton.Yes | eTaskDialogButton.No | (allowCancel ? eTaskDialogButton.Cancel : eTaskDialogButton.None);
            if (TaskDialogEx.Info(Lang.GetText("Write the unsaved parameters to EEPROM?"), detail, buttons) != eTaskDialogResult.Yes)
                return;
            var failed = dirty.Where(p => !target.FlushEeprom(p)).Select(p => $"{p.Axis.GetAxisName()}: {p.Address}").ToArray();
            if (failed.Length > 0)
                TaskDialogEx.Info(Lang.GetText("write EEPROM", Lang.Status.Fail), string.Join("\r\n", failed));
            else
                TaskDialogEx.Info(Lang.GetText("write EEPROM", Lang.Status.Success));
        }
    }
}
