using System.Linq;
using System.Xml.Linq;

namespace Bravevia.IMotion.Data
{
    public class DriveModelNode
    {
        public DriveModelNode(string name, DriveModelNode father)
        {
            Name = name;
            Father = father;
        }

        public string Name { get; }
        public DriveModelNode Father { get; }

        /// <summary>True when this model is <paramref name="other"/> or one of its ancestors.</summary>
        public bool IsFather(DriveModelNode other)
        {
            for (var model = other; model != null; model = model.Father)
            {
                if (model == this)
                    return true;
            }
            return false;
        }
    }

    /// <summary>A drive model of the data file with its parameter tables.</summary>
    public class DriveConfigItem
    {
        public string Name => Model.Name;
        public DriveModelNode Model { get; internal set; }
        public byte[] Axes { get; internal set; }
        internal XElement Family { get; set; }
        /// <summary>The firmware images offered for automatic update; null when none.</summary>
        internal XElement Firmware { get; set; }

        /// <summary>The table "Param" or "ObjectParam".</summary>
        internal XElement GetTable(string name) => Family.Elements("Table").First(t => (string)t.Attribute("Name") == name);
    }
}
