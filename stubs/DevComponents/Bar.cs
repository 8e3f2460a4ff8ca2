/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: the tool bar of the
 * main window. A Bar is a ToolStrip that shows its items; a ButtonItem shows its icon and text, raises Click,
 * and, when it has SubItems and ShowSubItems is set, opens them as a drop-down from an arrow beside it (the
 * button part still raises Click). Sub-items show as menu entries. Enabled, Text, Icon and Tooltip of an item
 * update its button in place; a change of the item list, SubItems, ShowSubItems or BeginGroup rebuilds the
 * bar's buttons. The docking and look settings are plain properties.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Bar : ToolStrip, ISupportInitialize
    {
        public Bar()
        {
            Items = new SubItemsCollection(this, null);
            GripStyle = ToolStripGripStyle.Hidden;
        }

        /// <summary>The bar's items; the ToolStrip's own Items hold the buttons made from them.</summary>
        public new SubItemsCollection Items { get; }

        public bool CanAutoHide { get; set; }

        public bool CanCustomize { get; set; }

        public bool CanDockBottom { get; set; }

        public bool CanDockLeft { get; set; }

        public bool CanDockRight { get; set; }

        public bool CanDockTab { get; set; }

        public bool CanDockTop { get; set; }

        public bool CanReorderTabs { get; set; }

        public bool CanUndock { get; set; }

        public bool RoundCorners { get; set; }

        public eBorderType DockedBorderStyle { get; set; }

        public eDockSide DockSide { get; set; }

        public eDotNetBarStyle Style { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>Makes the buttons again from the items.</summary>
        internal void ShowItems()
        {
            SuspendLayout();
            base.Items.Clear();
            foreach (BaseItem item in Items)
            {
                if (item.StartsGroup)
                    base.Items.Add(new ToolStripSeparator());
                base.Items.Add(item.CreateView(false));
            }
            ResumeLayout();
        }
    }

    /// <summary>An entry of a Bar or of an item's SubItems.</summary>
    public abstract class BaseItem : Component
    {
        internal SubItemsCollection Owner;

        internal abstract bool StartsGroup { get; }

        /// <summary>Makes the button (or, in a drop-down, the menu entry) that shows this item.</summary>
        internal abstract ToolStripItem CreateView(bool inDropDown);

        /// <summary>Has the bar that shows this item make its buttons again.</summary>
        internal void Rebuild()
        {
            Owner?.Changed();
        }
    }

    /// <summary>The items of a Bar or the SubItems of an item; a change rebuilds the bar's buttons.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Bar bar;
        private readonly BaseItem parent;

        internal SubItemsCollection(Bar bar, BaseItem parent)
        {
            this.bar = bar;
            this.parent = parent;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Items.Add(item);
                item.Owner = this;
            }
            Changed();
        }

        internal void Changed()
        {
            if (bar != null)
                bar.ShowItems();
            else
                parent.Rebuild();
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.Owner = this;
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }
    }

    public class ButtonItem : BaseItem
    {
        private string text = "";
        private string tooltip = "";
        private bool enabled = true;
        private bool beginGroup;
        private bool showSubItems = true;
        private Icon icon;
        private Image image;
        private eButtonStyle buttonStyle;
        private ToolStripItem view;

        public ButtonItem()
        {
            SubItems = new SubItemsCollection(null, this);
        }

        public event EventHandler Click;

        public string Name { get; set; } = "";

        public SubItemsCollection SubItems { get; }

        public string Text
        {
            get { return text; }
            set { text = value; UpdateView(); }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; UpdateView(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateView(); }
        }

        public Icon Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                image = value?.ToBitmap();
                UpdateView();
            }
        }

        public eButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set { buttonStyle = value; UpdateView(); }
        }

        /// <summary>Whether the SubItems open as a drop-down.</summary>
        public bool ShowSubItems
        {
            get { return showSubItems; }
            set { showSubItems = value; Rebuild(); }
        }

        /// <summary>Whether a separator stands before the item.</summary>
        public bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; Rebuild(); }
        }

        internal override bool StartsGroup => beginGroup;

        internal override ToolStripItem CreateView(bool inDropDown)
        {
            bool dropDown = showSubItems && SubItems.Count > 0;
            if (inDropDown)
            {
                ToolStripMenuItem entry = new ToolStripMenuItem();
                if (dropDown)
                    AddSubItems(entry);
                entry.Click += RaiseClick;
                view = entry;
            }
            else if (dropDown)
            {
                ToolStripSplitButton split = new ToolStripSplitButton();
                AddSubItems(split);
                split.ButtonClick += RaiseClick;
                view = split;
            }
            else
            {
                view = new ToolStripButton();
                view.Click += RaiseClick;
            }
            UpdateView();
            return view;
        }

        private void AddSubItems(ToolStripDropDownItem owner)
        {
            foreach (BaseItem item in SubItems)
                owner.DropDownItems.Add(item.CreateView(true));
        }

        private void RaiseClick(object sender, EventArgs e)
        {
            Click?.Invoke(this, e);
        }

        private void UpdateView()
        {
            if (view == null)
                return;
            view.Image = image;
            view.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text
                : buttonStyle == eButtonStyle.ImageAndText || view is ToolStripMenuItem ? ToolStripItemDisplayStyle.ImageAndText
                : ToolStripItemDisplayStyle.Image;
            view.Text = text;
            view.ToolTipText = tooltip;
            view.Enabled = enabled;
            view.Owner?.PerformLayout();
        }
    }
}
