/*
 * Loads DriveModels.xml from the program folder once and keeps its drive model entries in file
 * order. Each Model element becomes an entry with a model node linked to its father, a firmware
 * element (inherited from the father when absent), axis numbers and the Family element it names.
 * Category builds a tree of parameter groups from nested Category elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Bravevia.IMotion.Data;

namespace Bravevia.IMotion.Config
{
    public interface IParameterConfig
    {
        /// <summary>Category tree of each axis.</summary>
        Dictionary<byte, Category[]> PrCategories { get; }
    }

    internal class ParameterConfig : IParameterConfig
    {
        public Dictionary<byte, Category[]> PrCategories { get; } = new Dictionary<byte, Category[]>();
    }

    public class Category
    {
        /// <summary>Reads a Category element; a parent lists its own indexes and those of its children.</summary>
        internal Category(XElement e)
        {
            Name = (string)e.Attribute("Name");
            var children = e.Elements("Category").Select(c => new Category(c)).ToArray();
            // A leaf category gets null, not an empty array.
            SubCategorys = children.Length > 0 ? children : null;
            // Children are built first so their indexes can be appended, and each child already
            // holds its descendants' indexes. A parent with Indexes "1,2", over a child "3" that
            // has a grandchild "4", gets [1, 2, 3, 4].
            PrIndexes = ((string)e.Attribute("Indexes") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse)
                .Concat(children.SelectMany(c => c.PrIndexes)).ToArray();
        }

        public string Name { get; }
        /// <summary>The <see cref="Parameter.Assortment"/> values shown under this category.</summary>
        public int[] PrIndexes { get; }
        public Category[] SubCategorys { get; }
    }

    /// <summary>The drive models and parameter tables of DriveModels.xml (next to the program).</summary>
    public class DriveConfig
    {
        private static DriveConfig instance;
        private readonly List<DriveConfigItem> items = new List<DriveConfigItem>();

        private DriveConfig(string path)
        {
            var root = XDocument.Load(path).Root;
            foreach (var e in root.Elements("Model"))
            {
                // Searches only entries added so far, so a Father must be listed above the model.
                // Otherwise father is null and the model gets no parent and inherits no firmware.
                var father = this[(string)e.Attribute("Father")];
                items.Add(new DriveConfigItem
                {
                    Model = new DriveModelNode((string)e.Attribute("Name"), father?.Model),
                    Firmware = e.Element("Firmware") ?? father?.Firmware,
                    Axes = ((string)e.Attribute("Axes")).Split(',').Select(byte.Parse).ToArray(),
                    Family = root.Elements("Family").First(f => (string)f.Attribute("Name") == (string)e.Attribute("Family"))
                });
            }
        }

        public static DriveConfig Instance => instance ?? (instance = new DriveConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DriveModels.xml")));

        /// <summary>
        /// The first entry with that name, or null when none matches.
        /// </summary>
        public DriveConfigItem this[string model] => items.FirstOrDefault(i => i.Name == model);

        public IEnumerable<DriveConfigItem> Items => items;
    }
}
