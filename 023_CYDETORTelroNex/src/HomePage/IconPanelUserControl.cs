/*
 * Shows a panel of clickable function icons and lays them out in rows that wrap with the panel's
 * width. Initialize stores the action link and helper, then builds one LinkedIconUserControl for
 * each enabled function title. A right-click menu on the panel opens the organize dialog or
 * restores the default order, and either path clears and rebuilds the icons. The panel's Layout
 * handler places the icons again on every layout pass, so resizing re-flows them in their Controls
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.HomePage
{
    public class IconPanelUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        // Constructor
        public IconPanelUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Supplies the function tables, icon images and execute delegates; read on every rebuild
        /// and passed on to the organize dialog.
        /// </summary>
        private ActionLink myActionLink;
        private HomeFormHelper myHomeFormHelper;
        
        /// <summary>
        /// Icons from the most recent build, filled from slot 0 in FilteredFuncArr order; it is
        /// replaced on each rebuild.
        /// </summary>
        private CYDETOR.TelroNex.HomePage.LinkedIconUserControl[] myLinkedIconArray;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarButtonItem barOrganizeIcons;
        private DevExpress.XtraBars.BarButtonItem barRestoreDefault;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private System.Windows.Forms.Panel panLinkedIcon;

        /// <summary>
        /// Must run before either menu item is used, because both handlers read myActionLink and
        /// myHomeFormHelper.
        /// </summary>
        public void Initialize(ActionLink actionLink, HomeFormHelper homeFormHelper)
        {
            myActionLink = actionLink;
            myHomeFormHelper = homeFormHelper;

            //Add LinkedIconUserControl to IconPanelUserControl Panel by FilteredFunctions
            CreateIconPanel();
        }

        private void CreateIconPanel()
        {
            string tempIconTitle = null;
            System.Drawing.Image tempIconImage = null;
            LinkedIconUserControl tempIcon = null;
            int intCount = -1;

            // The array length comes from VisibleIconsNo, not from how many titles pass the filter
            // below.
            myLinkedIconArray = new CYDETOR.TelroNex.HomePage.LinkedIconUserControl[myActionLink.VisibleIconsNo];

            string[] arrIconTitle = myActionLink.AllIconTitle.Split(',');

            string[] filteredFuncArr = myActionLink.FilteredFuncArr;
            for (int funcIndex = 0; funcIndex < filteredFuncArr.Length; funcIndex++)
            {
                string title = filteredFuncArr[funcIndex];
                if(title != null && title != "")
                {   
                    // Looks up the title's position in AllIconTitle, and that position is used as
                    // the row index into FunctionsArr.
                    int intIndexOfArrIconTitle = Array.IndexOf(arrIconTitle, title.ToString());

                    // A title is shown only if it appears in AllIconTitle and column 1 of its
                    // FunctionsArr row is the string "1".
                    if(intIndexOfArrIconTitle >= 0 && myActionLink.FunctionsArr[intIndexOfArrIconTitle, 1] == "1")
                    {
                        tempIconTitle = title;
                        // Column 3 holds the image index as text, so a value of "2" selects
                        // IconImageArr[2].
                        int myFunctionFlag = System.Convert.ToInt16(myActionLink.FunctionsArr[intIndexOfArrIconTitle, 3]);
                        tempIconImage = myActionLink.IconImageArr[myFunctionFlag];

                        // The icon name uses funcIndex, the position in the filtered list, so for
                        // filtered titles "A", "", "B" the names are NewIcon0 and NewIcon2.
                        tempIcon = CreateIcon(funcIndex, tempIconTitle, tempIconImage, myActionLink.NewExecute, myActionLink.ListExecute);

                        myLinkedIconArray[++intCount] = tempIcon;
                    }
                }
            }

            panLinkedIcon.Controls.AddRange(myLinkedIconArray);
        }

        private LinkedIconUserControl CreateIcon(int intCount, string Title, System.Drawing.Image IconImage, Execute NewExecute, Execute ListExecute)
        {
            // 創建一個新鏈接圖標
            LinkedIconUserControl iconNew = new LinkedIconUserControl();
            iconNew.Name = "NewIcon" + intCount;

            LinkedIcon linkedIcon = new LinkedIcon(Title, IconImage, NewExecute, ListExecute);

            // Initialize LinkedIconUserControl 
            iconNew.Initialize(linkedIcon);

            return iconNew;
        }

        private void barOrganizeIcons_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog is modal, and the panel is rebuilt only when the dialog reports a change.
            FormIconOrganizeList formIconOrganizeList = new FormIconOrganizeList(myActionLink, myHomeFormHelper);
            formIconOrganizeList.ShowDialog();

            if(formIconOrganizeList.isChange)
            {
                panLinkedIcon.Controls.Clear();
                CreateIconPanel();
            }
        }

        /// <summary>
        /// Wired to the Restore Default menu item.
        /// </summary>
        private void barDefaultDisplay_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(CYDETOR.Application.AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(MainEntryStringId.ConfirmMsg_OrganizeIconsByDefault)) == false)
            {
                return;
            }

            // Runs the dialog's default and OK click handlers directly on a hidden instance, so
            // the user sees no dialog and the panel is always rebuilt afterwards.
            FormIconOrganizeList formIconOrganizeList = new FormIconOrganizeList(myActionLink, myHomeFormHelper);
            formIconOrganizeList.Hide();
            formIconOrganizeList.sBtnDefault_Click(null, null);
            formIconOrganizeList.sBtnOK_Click(null, null);
            
            panLinkedIcon.Controls.Clear();
            CreateIconPanel();
        }

        private void panLinkedIcon_Layout(object sender, LayoutEventArgs e)
        {
            if (panLinkedIcon.Controls.Count == 0)
            {
                return;
            }

            // The gaps are 25 px at 96 DPI and are scaled by AutoScaleDimensions. At 144 the value
            // is 37.5, which Math.Round takes to 38.
            int horizontalGap = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(25f * AutoScaleDimensions.Width / 96f)));
            int verticalGap = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(25f * AutoScaleDimensions.Height / 96f)));
            // requiredWidth is the width needed if one more icon goes on the current row. It is
            // compared with the panel width before each placement.
            int requiredWidth = (panLinkedIcon.Controls[0].Width + horizontalGap) * 2;
            int row = 1;
            int column = 1;

            for (int i = 0; i < panLinkedIcon.Controls.Count; i++)
            {
                if (i == 0)
                {
                    // The first icon gets its own margin of 20 by 10 px at 96 DPI, while wrapped
                    // rows start at horizontalGap instead.
                    int left = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(20f * AutoScaleDimensions.Width / 96f)));
                    int top = CYDETOR.Data.Convert.ToInt32(Math.Round((double)(10f * AutoScaleDimensions.Height / 96f)));
                    panLinkedIcon.Controls[i].Location = new Point(left, top);
                }
                else if (requiredWidth < panLinkedIcon.Width)
                {
                    Control previous = panLinkedIcon.Controls[i - 1];
                    panLinkedIcon.Controls[i].Location = new Point(previous.Location.X + previous.Size.Width + horizontalGap, previous.Location.Y);
                    // Example with icons 80 px wide, a gap of 25 and the panel at 486:
                    // requiredWidth goes 210, 315, 420, 525, so icons 1 to 3 go right and icon 4
                    // wraps, giving four icons per row.
                    requiredWidth = (panLinkedIcon.Controls[i].Size.Width + horizontalGap) * (column + 2);
                    column++;
                }
                else
                {
                    // A wrapped icon's Y is (height + verticalGap) multiplied by the number of
                    // rows placed so far.
                    panLinkedIcon.Controls[i].Location = new Point(horizontalGap, (panLinkedIcon.Controls[i].Height + verticalGap) * row);
                    row++;
                    column = 1;
                    requiredWidth = (panLinkedIcon.Controls[i].Size.Width + horizontalGap) * 2;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The popup menu is attached to panLinkedIcon through SetPopupContextMenu, so it opens on
        /// a right-click over the icon area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barOrganizeIcons = new DevExpress.XtraBars.BarButtonItem();
            this.barRestoreDefault = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panLinkedIcon = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barOrganizeIcons),
                new DevExpress.XtraBars.LinkPersistInfo(this.barRestoreDefault)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barOrganizeIcons
            // 
            this.barOrganizeIcons.Caption = "Organize Icons";
            this.barOrganizeIcons.Id = 0;
            this.barOrganizeIcons.Name = "barOrganizeIcons";
            this.barOrganizeIcons.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOrganizeIcons_ItemClick);
            // 
            // barRestoreDefault
            // 
            this.barRestoreDefault.Caption = "Restore Default";
            this.barRestoreDefault.Id = 1;
            this.barRestoreDefault.Name = "barRestoreDefault";
            this.barRestoreDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDefaultDisplay_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.barOrganizeIcons,
                this.barRestoreDefault});
            this.barManager1.MaxItemId = 2;
            // 
            // panLinkedIcon
            // 
            this.panLinkedIcon.AutoScroll = true;
            this.panLinkedIcon.BackColor = System.Drawing.Color.White;
            this.panLinkedIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLinkedIcon.Location = new System.Drawing.Point(0, 0);
            this.panLinkedIcon.Name = "panLinkedIcon";
            this.barManager1.SetPopupContextMenu(this.panLinkedIcon, this.popupMenu1);
            this.panLinkedIcon.Size = new System.Drawing.Size(486, 336);
            this.panLinkedIcon.TabIndex = 4;
            this.panLinkedIcon.Layout += new System.Windows.Forms.LayoutEventHandler(this.panLinkedIcon_Layout);
            // 
            // IconPanelUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.panLinkedIcon);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "IconPanelUserControl";
            this.Size = new System.Drawing.Size(486, 336);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
