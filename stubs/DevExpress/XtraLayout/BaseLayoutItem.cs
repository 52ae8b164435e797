// Stand-in for DevExpress BaseLayoutItem: an element of a LayoutControl (a control item, a group or a tabbed group), with its name, caption and parent group.
using System;
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component
    {
        private string myText = string.Empty;
        private bool myVisible = true;
        private readonly AppearanceObject myAppearanceItemCaption = new AppearanceObject();

        public BaseLayoutItem()
        {
            myAppearanceItemCaption.Changed += delegate { OnChanged(); };
        }

        public string Name { get; set; } = string.Empty;

        /// <summary>The caption shown beside (or above) the item.</summary>
        public string Text
        {
            get { return myText; }
            set { myText = value ?? string.Empty; OnChanged(); }
        }

        public bool TextVisible { get; set; } = true;

        public bool Visible
        {
            get { return myVisible; }
            set { if (myVisible != value) { myVisible = value; OnChanged(); } }
        }

        public object Tag { get; set; }

        public AppearanceObject AppearanceItemCaption
        {
            get { return myAppearanceItemCaption; }
        }

        /// <summary>The group holding this item, or null.</summary>
        public LayoutControlGroup Parent { get; internal set; }

        /// <summary>The LayoutControl this item belongs to (through its parent groups), or null.</summary>
        public virtual LayoutControl Owner
        {
            get { return Parent == null ? null : Parent.Owner; }
        }

        /// <summary>Asks the owning LayoutControl to lay its items out again.</summary>
        protected void OnChanged()
        {
            LayoutControl owner = Owner;
            if (owner != null) owner.Relayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Parent != null) Parent.Remove(this);
            base.Dispose(disposing);
        }
    }
}
