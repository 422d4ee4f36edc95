// Stand-in for the commercial DevComponents DotNetBar UI suite: ribbon, ribbon bars and the status bar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A row of tabs (its Items) above the ribbon's panel.</summary>
    public class RibbonControl : Control
    {
        private readonly ToolStrip tabs = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.None };

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 100;
            Controls.Add(tabs);
            Items.Changed += SyncTabs;
        }

        public SubItemsCollection Items { get; } = new SubItemsCollection();
        public RibbonLocalization SystemText { get; } = new RibbonLocalization();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// CanCustomize, CaptionVisible, KeyTipsFont and the rest are stored only; the stub draws
        /// no caption or key tips and offers no customize menu.
        /// </summary>
        public bool CanCustomize { get; set; }
        public bool CaptionVisible { get; set; }
        public Font KeyTipsFont { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int TabGroupHeight { get; set; }

        private void SyncTabs()
        {
            tabs.Items.Clear();
            foreach (var tab in Items.OfType<RibbonTabItem>())
            {
                tabs.Items.Add(tab.View);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int top = tabs.GetPreferredSize(Size.Empty).Height;
            tabs.SetBounds(0, 0, Width, top);
            // Every panel gets the same area below the tabs; this stub does not hide the panels of
            // unchecked tabs as the library's ribbon does, and clicking a tab does not check it.
            foreach (var panel in Controls.OfType<RibbonPanel>())
            {
                panel.SetBounds(0, top, Width, Math.Max(0, Height - top));
            }
        }
    }

    /// <summary>Lays its ribbon bars out left to right; the last one may take the rest of the width.</summary>
    public class RibbonPanel : Control
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool StretchLastRibbonBar { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        protected override void OnLayout(LayoutEventArgs e)
        {
            var bars = Controls.OfType<RibbonBar>().ToList();
            int left = 0;
            for (int i = 0; i < bars.Count; i++)
            {
                // A bar gets its preferred width as far as the bars after it keep theirs; the rest overflows.
                int room = Math.Max(0, Width - left - bars.Skip(i + 1).Sum(b => b.PreferredWidth));
                int width = StretchLastRibbonBar && i == bars.Count - 1 ? room : Math.Min(bars[i].PreferredWidth, room);
                bars[i].SetBounds(left, 0, width, Height);
                left += width;
            }
        }
    }

    /// <summary>A group of buttons in a ribbon panel, drawn by a tool strip whose rows wrap, so every item stays reachable.</summary>
    public class RibbonBar : Control
    {
        private readonly ToolStrip strip = new ToolStrip
        {
            Dock = DockStyle.Fill,
            GripStyle = ToolStripGripStyle.Hidden,
            LayoutStyle = ToolStripLayoutStyle.Flow
        };
        private int preferredWidth;

        public RibbonBar()
        {
            Controls.Add(strip);
            Items.Changed += SyncItems;
            strip.LayoutCompleted += (s, e) =>
            {
                int width = PreferredWidth;
                if (width != preferredWidth)
                {
                    preferredWidth = width;
                    Parent?.PerformLayout();
                }
            };
        }

        public SubItemsCollection Items { get; } = new SubItemsCollection();
        /// <summary>
        /// AutoOverflowEnabled and TitleVisible are stored only; no title is drawn, and where the
        /// library folds a bar that lacks room into one overflow button, this stub wraps its items
        /// to new rows instead.
        /// </summary>
        public bool AutoOverflowEnabled { get; set; }
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool CanCustomize { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public bool TitleVisible { get; set; }

        internal int PreferredWidth => strip.GetPreferredSize(Size.Empty).Width;

        private void SyncItems()
        {
            ((FlowLayoutSettings)strip.LayoutSettings).FlowDirection = HorizontalItemAlignment == eHorizontalItemsAlignment.Right ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            strip.Items.Clear();
            foreach (var item in Items)
            {
                strip.Items.Add(item.View);
            }
        }
    }

    /// <summary>A bar of items laid out left to right (used as the status bar); stretched items share the free room.</summary>
    public class Bar : Control, ISupportInitialize
    {
        private readonly StatusStrip strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };

        public Bar()
        {
            Dock = DockStyle.Bottom;
            Height = 24;
            Controls.Add(strip);
            Items.Changed += () =>
            {
                strip.Items.Clear();
                foreach (var item in Items)
                {
                    strip.Items.Add(item.View);
                }
            };
        }

        public SubItemsCollection Items { get; } = new SubItemsCollection();
        public bool AntiAlias { get; set; }
        public eBarType BarType { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public bool IsMaximized { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
