/*
 * Lists the visible report names as stacked links in a scrolling panel. Initialize stores the
 * action link and helper and builds one ReportLinkUserControl for each comma-separated name in
 * VisibleReportLink. A right-click menu opens the report organize dialog, and the links are
 * rebuilt if that dialog reports a change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.HomePage
{
    public class ReportPanelUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        private ActionLink myActionLink;
        private HomeFormHelper myHomeFormHelper;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarButtonItem barOrganizeReport;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private System.Windows.Forms.Panel panReportLink;

        // Constructor
        public ReportPanelUserControl()
        {
            InitializeComponent();
        }

        public void Initialize(ActionLink actionLink, HomeFormHelper homeFormHelper)
        {
            myActionLink = actionLink;
            myHomeFormHelper = homeFormHelper;

            CreateReportLinks();
        }

        void CreateReportLinks()
        {
            ReportLinkUserControl reportLink;
            // An empty string splits into a single empty element, which the check below treats as
            // having no reports. Empty entries between commas still produce a link with blank
            // text.
            string[] arrReportLink = myActionLink.VisibleReportLink.Split(',');

            if (arrReportLink.Length == 1 && arrReportLink[0].ToString() == "")
            {
                return;
            }

            // The names are added in reverse, because among Top-docked controls the one added last
            // takes the topmost spot. The first name in the list therefore appears at the top.
            for (int i = arrReportLink.Length - 1; i >= 0; i--)
            {
                reportLink = new ReportLinkUserControl();
                // Every link shares the same ReportLinkExecute delegate and differs only by the
                // name it passes.
                reportLink.Initialize(arrReportLink[i], myActionLink.ReportLinkExecute);
                this.panReportLink.Controls.Add(reportLink);
                reportLink.Dock = DockStyle.Top;
            }
        }

        private void barOrganizeReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormReportOrganizeList formReportOrganizeList = new FormReportOrganizeList(myActionLink, myHomeFormHelper);
            formReportOrganizeList.ShowDialog();

            // Existing links are cleared before the rebuild so that they are not duplicated.
            if (formReportOrganizeList.isChange)
            {
                panReportLink.Controls.Clear();
                CreateReportLinks();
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
        /// The popup menu is attached to panReportLink, so Organize Report opens on a right-click
        /// over the links.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barOrganizeReport = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panReportLink = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barOrganizeReport)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barOrganizeReport
            // 
            this.barOrganizeReport.Caption = "Organize Report";
            this.barOrganizeReport.Id = 0;
            this.barOrganizeReport.Name = "barOrganizeReport";
            this.barOrganizeReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOrganizeReport_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.barOrganizeReport});
            this.barManager1.MaxItemId = 1;
            // 
            // panReportLink
            // 
            this.panReportLink.AutoScroll = true;
            this.panReportLink.BackColor = System.Drawing.Color.White;
            this.panReportLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panReportLink.Location = new System.Drawing.Point(0, 0);
            this.panReportLink.Name = "panReportLink";
            this.barManager1.SetPopupContextMenu(this.panReportLink, this.popupMenu1);
            this.panReportLink.Size = new System.Drawing.Size(246, 228);
            this.panReportLink.TabIndex = 5;
            // 
            // ReportPanelUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.panReportLink);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ReportPanelUserControl";
            this.Size = new System.Drawing.Size(246, 228);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
