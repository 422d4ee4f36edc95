using System.Linq;
using System.Xml;

namespace Bravevia.IMotion.Servo
{
    /// <summary>Alarms of the drive and which alarm codes each axis masks.</summary>
    public class AlarmTarget : BaseTarget
    {
        public AlarmTarget(Driver driver) : base(driver)
        {
        }

        /// <summary>True when the axis reports an alarm code that is not masked.</summary>
        public bool HasAlarm(byte axis)
        {
            var mask = Driver.ReadAlarmMask(axis);
            return Driver.ReadAlarms(axis).Any(code => !mask.Contains(code));
        }

        /// <summary>Writes &lt;AlarmMask&gt;&lt;Axis Id="0" Codes="17,21"/&gt;…&lt;/AlarmMask&gt; under root.</summary>
        public void Export(XmlNode root)
        {
            var doc = root.OwnerDocument ?? (XmlDocument)root;
            var masks = root.AppendChild(doc.CreateElement("AlarmMask"));
            foreach (var axis in Driver.AllAxes)
            {
                var node = (XmlElement)masks.AppendChild(doc.CreateElement("Axis"));
                node.SetAttribute("Id", axis.ToString());
                node.SetAttribute("Codes", string.Join(",", Driver.ReadAlarmMask(axis)));
            }
        }

        /// <summary>Reads the masks written by Export back into the drive.</summary>
        public void Import(XmlNode root)
        {
            foreach (XmlElement node in root.SelectNodes("AlarmMask/Axis"))
            {
                if (!byte.TryParse(node.GetAttribute("Id"), out var axis) || !Driver.AllAxes.Contains(axis)) continue;
                Driver.WriteAlarmMask(axis, node.GetAttribute("Codes").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(int.Parse));
            }
        }
    }
}
