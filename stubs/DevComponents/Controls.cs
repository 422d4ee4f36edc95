// Stand-in for the commercial DevComponents DotNetBar UI suite: buttons, labels, tab strip and editors,
// each built on the nearest Windows Forms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        /// <summary>
        /// ColorTable, Shape and Style are stored only in this stub, which draws a plain Windows
        /// Forms button, while the library colors and shapes ButtonX from them.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public ShapeDescriptor Shape { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public StringAlignment TextAlignment
        {
            get { return TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near; }
            set { TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; }
        }
    }

    /// <summary>
    /// These event data carry nothing in this stub; the library's carry the tab selected before and
    /// after the change.
    /// </summary>
    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
    }

    /// <summary>A row of tabs without pages (checked buttons); adding a tab to an empty strip selects it.</summary>
    public class SuperTabStrip : Control, ISupportInitialize
    {
        private readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
        private SuperTabItem selected;

        public SuperTabStrip()
        {
            Height = 28;
            Controls.Add(strip);
            Tabs.Changed += SyncTabs;
        }

        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        public SubItemsCollectionEx Tabs { get; } = new SubItemsCollectionEx();
        public bool AutoSelectAttachedControl { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        /// <summary>
        /// ReorderTabsEnabled and the other settings here are stored only; unlike the library, the
        /// stub lets no tab be dragged to a new place.
        /// </summary>
        public bool ReorderTabsEnabled { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public Image TabCloseButtonHot { get; set; }
        public int TabVerticalSpacing { get; set; }

        public SuperTabItem SelectedTab
        {
            get { return selected; }
            set
            {
                if (value == selected)
                {
                    return;
                }
                selected = value;
                foreach (var tab in Tabs.OfType<SuperTabItem>())
                {
                    ((ToolStripButton)tab.View).Checked = tab == selected;
                }
                if (selected != null)
                {
                    SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs());
                }
            }
        }

        public int SelectedTabIndex
        {
            get { return Tabs.IndexOf(selected); }
            set { SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] as SuperTabItem : null; }
        }

        private void SyncTabs()
        {
            strip.Items.Clear();
            foreach (var tab in Tabs.OfType<SuperTabItem>())
            {
                tab.Click -= Tab_Click;
                tab.Click += Tab_Click;
                ((ToolStripButton)tab.View).Checked = tab == selected;
                strip.Items.Add(tab.View);
            }
            if (!Tabs.Contains(selected))
            {
                selected = null;
                SelectedTab = Tabs.OfType<SuperTabItem>().FirstOrDefault();
            }
        }

        private void Tab_Click(object sender, EventArgs e)
        {
            SelectedTab = (SuperTabItem)sender;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public Size CheckSignSize { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>An on/off switch: a push-like check box showing OnText or OffText.</summary>
    public class SwitchButton : CheckBox
    {
        private string onText = "ON";
        private string offText = "OFF";
        private Color onBackColor = SystemColors.Control;
        private Color offBackColor = SystemColors.Control;

        public SwitchButton()
        {
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            ShowValue();
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }

        /// <summary>
        /// Value is read-only in this stub; the library's SwitchButton also takes a value to switch
        /// the button.
        /// </summary>
        public bool Value => Checked;

        public string OnText
        {
            get { return onText; }
            set { onText = value; ShowValue(); }
        }

        public string OffText
        {
            get { return offText; }
            set { offText = value; ShowValue(); }
        }

        public Color OnBackColor
        {
            get { return onBackColor; }
            set { onBackColor = value; ShowValue(); }
        }

        public Color OffBackColor
        {
            get { return offBackColor; }
            set { offBackColor = value; ShowValue(); }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            ShowValue();
            base.OnCheckedChanged(e);
        }

        private void ShowValue()
        {
            Text = Checked ? onText : offText;
            BackColor = Checked ? onBackColor : offBackColor;
        }
    }

    /// <summary>A combo box that draws its own items when set to owner draw.</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class DataGridViewX : DataGridView
    {
        /// <summary>
        /// PaintEnhancedSelection is stored only here; selection is drawn as plain DataGridView
        /// draws it.
        /// </summary>
        public bool PaintEnhancedSelection { get; set; }
    }
}
