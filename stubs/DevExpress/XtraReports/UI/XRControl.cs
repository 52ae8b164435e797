// Stand-in for DevExpress XRControl: a report element with position, size, appearance, data bindings, child controls and print events; the report engine turns it into bricks.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRControl : Component
    {
        private static readonly Font myDefaultFont = new Font("Tahoma", 9f);
        private readonly XRControlCollection myControls;
        private readonly XRBindingCollection myDataBindings;
        private readonly StylePriority myStylePriority = new StylePriority();
        private string myText = string.Empty;
        private Font myFont;
        private Color? myForeColor, myBackColor, myBorderColor;
        private BorderSide? myBorders;
        private PaddingInfo? myPadding;
        private TextAlignment? myTextAlignment;
        private PointF myLocation;
        private SizeF mySize = new SizeF(100f, 25f);

        public XRControl()
        {
            myControls = new XRControlCollection(this);
            myDataBindings = new XRBindingCollection(this);
            Visible = true;
            Name = string.Empty;
        }

        public string Name { get; set; }

        public virtual string Text
        {
            get { return myText; }
            set { myText = value ?? string.Empty; }
        }

        public object Tag { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// Stored only: the report builder in this stub never reads it, so a brick keeps the
        /// control's set height. In DevExpress, a label with CanGrow set grows, with its band, to
        /// show all its text.
        /// </summary>
        public bool CanGrow { get; set; }

        /// <summary>The parent control (a band, panel, table or row); the report for a band.</summary>
        public XRControl Parent { get; internal set; }

        public XRControlCollection Controls { get { return myControls; } }
        public XRBindingCollection DataBindings { get { return myDataBindings; } }
        public StylePriority StylePriority { get { return myStylePriority; } }

        // Appearance: a value not set on the control comes from its parent, as in the designer.
        public Font Font
        {
            get { return myFont ?? (Parent != null ? Parent.Font : myDefaultFont); }
            set { myFont = value; }
        }

        public Color ForeColor
        {
            get { return myForeColor ?? (Parent != null ? Parent.ForeColor : Color.Black); }
            set { myForeColor = value; }
        }

        public Color BackColor
        {
            get { return myBackColor ?? (Parent != null && !(Parent is Band) ? Parent.BackColor : Color.Transparent); }
            set { myBackColor = value; }
        }

        public Color BorderColor
        {
            get { return myBorderColor ?? (Parent != null ? Parent.BorderColor : Color.Black); }
            set { myBorderColor = value; }
        }

        public BorderSide Borders
        {
            get { return myBorders ?? (Parent != null && !(Parent is Band) ? Parent.Borders : BorderSide.None); }
            set { myBorders = value; }
        }

        public PaddingInfo Padding
        {
            get { return myPadding ?? (Parent != null && !(Parent is Band) ? Parent.Padding : new PaddingInfo(0, 0, 0, 0, 100f)); }
            set { myPadding = value; }
        }

        public TextAlignment TextAlignment
        {
            get { return myTextAlignment ?? (Parent != null ? Parent.TextAlignment : TextAlignment.TopLeft); }
            set { myTextAlignment = value; }
        }

        /// <summary>Position in hundredths of an inch from the parent's top left.</summary>
        public PointF LocationF
        {
            get { return myLocation; }
            set { myLocation = value; }
        }

        /// <summary>Size in hundredths of an inch.</summary>
        public virtual SizeF SizeF
        {
            get { return mySize; }
            set { mySize = value; }
        }

        public float LeftF { get { return myLocation.X; } set { myLocation.X = value; } }
        public float TopF { get { return myLocation.Y; } set { myLocation.Y = value; } }
        public float WidthF { get { return SizeF.Width; } set { SizeF = new SizeF(value, SizeF.Height); } }
        public float HeightF { get { return SizeF.Height; } set { SizeF = new SizeF(SizeF.Width, value); } }

        public RectangleF BoundsF
        {
            get { return new RectangleF(LocationF, SizeF); }
            set { LocationF = value.Location; SizeF = value.Size; }
        }

        /// <summary>The band this control lies in (itself for a band).</summary>
        public Band Band
        {
            get
            {
                XRControl c = this;
                while (c != null && !(c is Band)) c = c.Parent;
                return (Band)c;
            }
        }

        /// <summary>The report (or detail report band) whose data this control prints.</summary>
        public XtraReportBase Report
        {
            get
            {
                XRControl c = Parent;
                while (c != null && !(c is XtraReportBase)) c = c.Parent;
                return c as XtraReportBase ?? this as XtraReportBase;
            }
        }

        /// <summary>The topmost report.</summary>
        public XtraReport RootReport
        {
            get
            {
                XRControl c = this;
                while (c.Parent != null) c = c.Parent;
                return c as XtraReport;
            }
        }

        /// <summary>Finds a control by name among the children, and their children when deep.</summary>
        public XRControl FindControl(string name, bool ignoreCase)
        {
            foreach (XRControl c in myControls)
            {
                if (string.Compare(c.Name, name, ignoreCase) == 0) return c;
                XRControl found = c.FindControl(name, ignoreCase);
                if (found != null) return found;
            }
            return null;
        }

        public event PrintEventHandler BeforePrint;
        public event EventHandler AfterPrint;
        public event PrintOnPageEventHandler PrintOnPage;
        public event PreviewMouseEventHandler PreviewClick;
        public event PreviewMouseEventHandler PreviewDoubleClick;
        public event PreviewMouseEventHandler PreviewMouseMove;

        internal bool HasPrintOnPage { get { return PrintOnPage != null; } }

        protected internal virtual void OnBeforePrint(PrintEventArgs e)
        {
            if (BeforePrint != null) BeforePrint(this, e);
        }

        protected internal virtual void OnAfterPrint(EventArgs e)
        {
            if (AfterPrint != null) AfterPrint(this, e);
        }

        protected internal virtual void OnPrintOnPage(PrintOnPageEventArgs e)
        {
            if (PrintOnPage != null) PrintOnPage(this, e);
        }

        protected internal virtual void OnPreviewClick(PreviewMouseEventArgs e)
        {
            if (PreviewClick != null) PreviewClick(this, e);
        }

        protected internal virtual void OnPreviewDoubleClick(PreviewMouseEventArgs e)
        {
            if (PreviewDoubleClick != null) PreviewDoubleClick(this, e);
        }

        protected internal virtual void OnPreviewMouseMove(PreviewMouseEventArgs e)
        {
            if (PreviewMouseMove != null) PreviewMouseMove(this, e);
        }

        public DevExpress.Utils.PointFloat LocationFloat
        {
            get { return new DevExpress.Utils.PointFloat(myLocation); }
            set { myLocation = value.ToPointF(); }
        }
    
        /// <summary>Units per inch of Location and Size (254 = tenths of a millimetre); stored only, no conversion.</summary>
        public float Dpi { get; set; }

        /// <summary>LocationF in whole units.</summary>
        public System.Drawing.Point Location
        {
            get { return System.Drawing.Point.Round(myLocation); }
            set { myLocation = value; }
        }

        /// <summary>SizeF in whole units.</summary>
        public System.Drawing.Size Size
        {
            get { return System.Drawing.Size.Round(SizeF); }
            set { SizeF = value; }
        }

        /// <summary>Name of the report style-sheet entry the control prints with.</summary>
        public string StyleName { get; set; }
}
}
