namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    partial class UCInquiryAging
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCInquiryAging));
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInfo = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController();
            this.ucAging1 = new CYDETOR.TelroNex.ARAP.UCAging();
            this.tabctrInquiry = new DevExpress.XtraTab.XtraTabControl();
            this.tabAging = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrInquiry)).BeginInit();
            this.tabctrInquiry.SuspendLayout();
            this.tabAging.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnMiddle
            // 
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.sbtnRefresh);
            this.pnMiddle.Controls.Add(this.sbtnInfo);
            this.pnMiddle.Controls.Add(this.tabctrInquiry);
            this.pnMiddle.Name = "pnMiddle";
            this.toolTipController1.SetSuperTip(this.pnMiddle, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("pnMiddle.SuperTip"))));
            this.toolTipController1.SetTitle(this.pnMiddle, resources.GetString("pnMiddle.Title"));
            this.toolTipController1.SetToolTip(this.pnMiddle, resources.GetString("pnMiddle.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.pnMiddle, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("pnMiddle.ToolTipIconType"))));
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbtnRefresh.Appearance.Options.UseFont = true;
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.TabStop = false;
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // sbtnInfo
            // 
            resources.ApplyResources(this.sbtnInfo, "sbtnInfo");
            this.sbtnInfo.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbtnInfo.Appearance.Options.UseFont = true;
            this.sbtnInfo.Name = "sbtnInfo";
            this.sbtnInfo.TabStop = false;
            this.sbtnInfo.ToolTipController = this.toolTipController1;
            this.sbtnInfo.Click += new System.EventHandler(this.sbtnInfo_Click);
            // 
            // toolTipController1
            // 
            this.toolTipController1.AutoPopDelay = 2500;
            this.toolTipController1.InitialDelay = 1;
            // 
            // ucAging1
            // 
            resources.ApplyResources(this.ucAging1, "ucAging1");
            this.ucAging1.Name = "ucAging1";
            this.toolTipController1.SetSuperTip(this.ucAging1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucAging1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucAging1, resources.GetString("ucAging1.Title"));
            this.toolTipController1.SetToolTip(this.ucAging1, resources.GetString("ucAging1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucAging1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucAging1.ToolTipIconType"))));
            // 
            // tabctrInquiry
            // 
            resources.ApplyResources(this.tabctrInquiry, "tabctrInquiry");
            this.tabctrInquiry.Name = "tabctrInquiry";
            this.tabctrInquiry.SelectedTabPage = this.tabAging;
            this.tabctrInquiry.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabAging});
            this.tabctrInquiry.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabctrInquiry_SelectedIndexChanged);
            // 
            // tabAging
            // 
            resources.ApplyResources(this.tabAging, "tabAging");
            this.tabAging.Controls.Add(this.ucAging1);
            this.tabAging.Name = "tabAging";
            // 
            // UCInquiryAging
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnMiddle);
            this.Name = "UCInquiryAging";
            this.toolTipController1.SetSuperTip(this, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("$this.SuperTip"))));
            this.toolTipController1.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            this.VisibleChanged += new System.EventHandler(this.UCInquiryAging_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrInquiry)).EndInit();
            this.tabctrInquiry.ResumeLayout(false);
            this.tabAging.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private CYDETOR.TelroNex.ARAP.UCAging ucAging1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.SimpleButton sbtnInfo;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraTab.XtraTabControl tabctrInquiry;
        private DevExpress.XtraTab.XtraTabPage tabAging;
    }
}
