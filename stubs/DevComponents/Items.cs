// Stand-in for the commercial DevComponents DotNetBar UI suite: items shown by bars, ribbons and tab strips.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Items of a bar or of an item; tells its owner of every change.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        internal event Action Changed;

        public void AddRange(BaseItem[] items)
        {
            foreach (var item in items)
            {
                Items.Add(item);
            }
            Changed?.Invoke();
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            base.SetItem(index, item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    public class SubItemsCollectionEx : SubItemsCollection
    {
    }

    /// <summary>
    /// An item keeps its state and draws through a tool strip item (its view), made when a host
    /// first shows it; every change is copied to the view at once.
    /// </summary>
    public class BaseItem : Component
    {
        private string text;
        private bool visible = true;
        private bool enabled = true;
        private ToolStripItem view;

        public BaseItem()
        {
            SubItems = new SubItemsCollection();
            SubItems.Changed += SyncSubItems;
        }

        public event EventHandler Click;

        public string Name { get; set; }
        public object Tag { get; set; }
        public SubItemsCollection SubItems { get; }

        public virtual string Text
        {
            get { return text; }
            set { text = value; Sync(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Sync(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Sync(); }
        }

        internal ToolStripItem View
        {
            get
            {
                if (view == null)
                {
                    view = CreateView();
                    view.Click += (s, e) => OnClick(e);
                    Sync();
                    SyncSubItems();
                }
                return view;
            }
        }

        protected virtual void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
        }

        internal virtual ToolStripItem CreateView()
        {
            return new ToolStripMenuItem();
        }

        internal virtual void UpdateView(ToolStripItem v)
        {
            v.Text = text;
            v.Available = visible;
            v.Enabled = enabled;
        }

        protected void Sync()
        {
            if (view != null)
            {
                UpdateView(view);
            }
        }

        private void SyncSubItems()
        {
            if (view is ToolStripDropDownItem d)
            {
                d.DropDownItems.Clear();
                foreach (var item in SubItems)
                {
                    d.DropDownItems.Add(item.View);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                view?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A button; with sub-items it opens them as a drop-down when clicked.</summary>
    public class ButtonItem : BaseItem
    {
        private Image image;

        public Image Image
        {
            get { return image; }
            set { image = value; Sync(); }
        }

        /// <summary>
        /// AutoExpandOnClick is stored only: the drop-down menu item made as the view opens its
        /// sub-items on a click whatever the value, while in the library the flag decides whether a
        /// click expands the item.
        /// </summary>
        public bool AutoExpandOnClick { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public Size ImageFixedSize { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            v.Image = image;
        }
    }

    public class LabelItem : BaseItem
    {
        private Color backColor;
        private bool stretch;
        private int width;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Sync(); }
        }

        public bool Stretch
        {
            get { return stretch; }
            set { stretch = value; Sync(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Sync(); }
        }

        internal override ToolStripItem CreateView()
        {
            return new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft };
        }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            v.BackColor = backColor;
            ((ToolStripStatusLabel)v).Spring = stretch;
            if (width > 0)
            {
                v.AutoSize = false;
                v.Width = width;
            }
        }
    }

    /// <summary>A tab of the ribbon; the checked tab shows its panel.</summary>
    public class RibbonTabItem : BaseItem
    {
        private bool isChecked;
        private RibbonPanel panel;

        public RibbonPanel Panel
        {
            get { return panel; }
            set { panel = value; Sync(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            // Setting Checked only checks this tab's button in this stub; it neither unchecks the
            // other tabs nor shows Panel, as selecting a tab does in the library.
            set { isChecked = value; Sync(); }
        }

        internal override ToolStripItem CreateView()
        {
            return new ToolStripButton();
        }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            ((ToolStripButton)v).Checked = isChecked;
        }
    }

    public class SuperTabItem : BaseItem
    {
        /// <summary>
        /// GlobalItem is stored only; the library uses it to pass property changes to items with
        /// the same Name.
        /// </summary>
        public bool GlobalItem { get; set; }

        internal override ToolStripItem CreateView()
        {
            return new ToolStripButton();
        }
    }

    /// <summary>The menu and close boxes of a tab strip; accepted, not shown.</summary>
    public class SuperTabControlBox : BaseItem
    {
        public ButtonItem CloseBox { get; } = new ButtonItem();
        public ButtonItem MenuBox { get; } = new ButtonItem();
    }
}
