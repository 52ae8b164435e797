// Stand-in for DevExpress DXMenuItem: a captioned command item of a DX popup menu, shown through a ContextMenuStrip.
using System;
using System.Drawing;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        private string myCaption;

        public DXMenuItem() : this(string.Empty) { }

        public DXMenuItem(string caption)
        {
            myCaption = caption ?? string.Empty;
            Enabled = true;
            Visible = true;
        }

        public DXMenuItem(string caption, EventHandler click) : this(caption)
        {
            if (click != null) Click += click;
        }

        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click)
        {
            Image = image;
        }

        public event EventHandler Click;

        public string Caption
        {
            get { return myCaption; }
            set { myCaption = value ?? string.Empty; }
        }

        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }

        /// <summary>The collection this item was added to, if any.</summary>
        public DXSubMenuItem Collection { get; internal set; }

        /// <summary>Runs the item's Click handlers, as a mouse click on it would.</summary>
        public virtual void GenerateClickEvent()
        {
            OnClick();
        }

        protected internal virtual void OnClick()
        {
            if (Click != null) Click(this, EventArgs.Empty);
        }
    }
}
