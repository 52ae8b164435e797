/*
 * Pairs a button with a separate arrow button placed just right of it in the same parent, and
 * builds a popup menu on demand from Items. Overridden change handlers keep the arrow's position,
 * height, visibility, enabled state and border style in step with the main button. ShowDropDown
 * raises BeforeDropDown, adds one menu entry per visible item and shows the popup. Choosing an
 * entry raises ItemClick, and closing the popup disposes it so the next call rebuilds it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.Controls
{
    public class DropdownButton : SimpleButton
    {
        /// <summary>
        /// Non-null only while a popup is open; ShowDropDown won't open another until Menu_CloseUp
        /// clears it.
        /// </summary>
        private PopupMenu myPopupMenu;
        /// <summary>
        /// Created on the first dropdown and reused by every later popup.
        /// </summary>
        private BarManager myManager;

        /// <summary>
        /// Belongs to the parent rather than being a child of this button, so it can sit outside
        /// this button's bounds.
        /// </summary>
        private SimpleButton arrowButton;

        #region Properties

        [Category("Behavior")]
        [Description("Use whole button to display dropdown menu.")]
        [DefaultValue(false)]
        public bool WholeDropdown
        {
            get { return myWholeDropdown; }
            set
            {
                if (myWholeDropdown != value)
                {
                    myWholeDropdown = value;
                    // The arrow shows only in split mode and only while this button is visible,
                    // the same rule OnVisibleChanged applies.
                    this.arrowButton.Visible = !myWholeDropdown && this.Visible;
                }
            }
        }
        private bool myWholeDropdown;

        [Category("Appearance")]
        [Description("Change dropdown menu items.")]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonItemCollection Items
        {
            get { return myItems; }
        }
        private ButtonItemCollection myItems = new ButtonItemCollection();

        public override BorderStyles ButtonStyle
        {
            get { return base.ButtonStyle; }
            set
            {
                base.ButtonStyle = value;
                this.arrowButton.ButtonStyle = value;
            }
        }
        #endregion

        /// <summary>
        /// Creates the arrow at a fixed 15 by 23 size; OnLocationChanged and OnSizeChanged move and
        /// stretch it once this button is placed.
        /// </summary>
        private void InitializeComponent()
        {
            this.arrowButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();

            // arrowButton
            this.arrowButton.Location = new Point(17, 17);
            this.arrowButton.Name = "arrowButton";
            this.arrowButton.Size = new Size(15, 23);
            this.arrowButton.TabIndex = 0;
            this.arrowButton.TabStop = false;
            this.arrowButton.Click += new System.EventHandler(this.arrowButton_Click);
            this.arrowButton.Paint += new System.Windows.Forms.PaintEventHandler(this.arrowButton_Paint);
            this.arrowButton.Enter += new System.EventHandler(this.arrowButton_Enter);

            this.ResumeLayout(false);
        }

        public DropdownButton()
        {
            InitializeComponent();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            this.arrowButton.Parent = this.Parent;
        }

        protected override void OnLocationChanged(System.EventArgs e)
        {
            base.OnLocationChanged(e);
            // Right - 1 overlaps the two borders by one pixel; for example, a button at left 10
            // with width 75 has Right 85 and puts the arrow at x 84.
            this.arrowButton.Location = new Point(this.Right - 1, this.Top);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // Keeps the arrow's width but matches this button's height, and re-anchors the arrow
            // to the new right edge.
            this.arrowButton.Bounds = new Rectangle(this.Right - 1, this.Top, this.arrowButton.Width, this.Height);
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            this.arrowButton.Visible = !myWholeDropdown && this.Visible;
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.arrowButton.Enabled = this.Enabled;
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            // In whole-button mode every click opens the menu, after the normal Click event has
            // been raised.
            if (myWholeDropdown) ShowDropDown();
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // F4 opens the menu in either mode, and so does a right mouse press in OnMouseDown.
            if (e.KeyCode == Keys.F4) ShowDropDown();
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == System.Windows.Forms.MouseButtons.Right) ShowDropDown();
        }

        private void arrowButton_Paint(object sender, PaintEventArgs e)
        {
            Rectangle bounds = this.arrowButton.Bounds;
            // Centers a downward triangle 6 pixels wide and 3 tall; at the 15 by 23 size, x = 4.5
            // and y = 10, which gives the points (4.5,10), (10.5,10) and (7.5,13).
            float x = (bounds.Width - 6) / 2.0f;
            float y = (bounds.Height - 3) / 2.0f;
            PointF[] points = new PointF[3]
                {
                    new PointF(x, y),
                    new PointF(x + 6, y),
                    new PointF(x + 3, y + 3)
                };
            Brush brush = new SolidBrush(this.arrowButton.Enabled ? SystemColors.WindowText : SystemColors.GrayText);
            e.Graphics.FillPolygon(brush, points);
            brush.Dispose();
        }

        private void arrowButton_Enter(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void arrowButton_Click(object sender, System.EventArgs e)
        {
            ShowDropDown();
            this.arrowButton.Refresh();
        }

        public void ShowDropDown()
        {
            if (myPopupMenu != null)
            {
                return;
            }

            // Raised before the menu is built, so handlers can still change Items or their Enabled
            // and Visible flags.
            OnBeforeDropDown(EventArgs.Empty);

            if (myManager == null)
            {
                myManager = new BarManager();
                // The manager is bound to the form found at the first dropdown and uses this
                // button's ImageList, which the items' ImageIndex values refer to.
                myManager.Form = this.FindForm();
                myManager.Images = ImageList;
            }

            myPopupMenu = new PopupMenu(myManager);
            myPopupMenu.CloseUp += new EventHandler(Menu_CloseUp);
            foreach (ButtonItem item in Items)
            {
                // Hidden items get no entry, while disabled ones are listed but cannot be chosen.
                if (item.Visible)
                {
                    DevExpress.XtraBars.BarButtonItem barItem = new DevExpress.XtraBars.BarButtonItem();
                    barItem.Caption = item.Text;
                    barItem.ImageIndex = item.ImageIndex;
                    barItem.Enabled = item.Enabled;
                    barItem.Tag = item;
                    barItem.ItemClick += new ItemClickEventHandler(Menu_ItemClick);
                    myPopupMenu.AddItem(barItem);
                }
            }
            // Opens at this button's bottom-left corner, converted to screen coordinates.
            myPopupMenu.ShowPopup(this.PointToScreen(new Point(0, this.Height)));
        }

        private void Menu_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Tag was set to the ButtonItem when this entry was built in ShowDropDown.
            ButtonItem item = e.Item.Tag as ButtonItem;
            OnItemClick(new ButtonItemClickEventArgs(item));
        }

        private void Menu_CloseUp(object sender, System.EventArgs e)
        {
            // Unhooks, disposes and clears the popup so the next ShowDropDown builds a fresh one
            // from the current Items.
            myPopupMenu.CloseUp -= new EventHandler(Menu_CloseUp);
            myPopupMenu.Dispose();
            myPopupMenu = null;
        }

        public void ClickItem(string name)
        {
            // Gets the first item with that name, or null; an unknown name raises nothing, and no
            // menu is shown either way.
            ButtonItem item = Items[name];

            if (item != null)
            {
                OnItemClick(new ButtonItemClickEventArgs(item));
            }
        }

        #region Events

        [Category("Action")]
        [Description("Drop down menu item is clicked.")]
        public event ButtonItemClickEventHandler ItemClick;

        [Category("Action")]
        [Description("Before show drop down menu.")]
        public event EventHandler BeforeDropDown;

        protected virtual void OnItemClick(ButtonItemClickEventArgs e)
        {
            if (ItemClick != null)
                ItemClick(this, e);
        }

        protected virtual void OnBeforeDropDown(EventArgs e)
        {
            if (BeforeDropDown != null)
                BeforeDropDown(this, e);
        }

        #endregion
    }
}
