using System;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using DevComponents.DotNetBar;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// A ribbon menu entry. Its Name is also its Lang key; ParentPath places it (see MenusHelper).
    /// </summary>
    public class WhMenuItem : ButtonItem
    {
        public WhMenuItem()
        {
        }

        public WhMenuItem(string name, EventHandler click)
        {
            Name = name;
            if (click != null)
            {
                Click += click;
            }
        }

        /// <summary>Dotted path: the ribbon bar's Tag, then the names of the header items.</summary>
        public string ParentPath { get; set; }

        /// <summary>Sort order among the items of the same parent.</summary>
        public double Index { get; set; }

        /// <summary>Function key, checked against other items' ConflictFuncs.</summary>
        public string Func { get; set; }

        /// <summary>Functions that must not be open at the same time as this one.</summary>
        public string[] ConflictFuncs { get; set; }

        /// <summary>Usable with a simulated drive.</summary>
        public bool AllowSimu { get; set; }

        /// <summary>Drive modes in which the item is enabled.</summary>
        public DriverMode AllowMode { get; set; } = DriverMode.All;

        /// <summary>When set, decides alone whether the item is visible and enabled.</summary>
        public Func<bool> FuncRefresh { get; set; }

        public virtual string GetText() => Lang.GetText(Name);
    }

    /// <summary>
    /// A header whose children drop down from it.
    /// </summary>
    public class WhMenuContainerItem : WhMenuItem
    {
        public WhMenuContainerItem(string name) : base(name, null)
        {
            AutoExpandOnClick = true;
        }
    }
}
