/*
 * Shows a stock balance tab for one item code, with an info button and a refresh button above it.
 * Initialize stores the database setting and must run before Reload does anything. Reload records
 * the item code and, when the control is visible, passes it to the tab handler. That handler sets
 * up the embedded balance control on first use and reloads it after that. Becoming visible runs
 * the handler again, so a code set while the control was hidden is loaded once it is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock.StockBalance;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
	public class UCInquiryDeliveryProcessing : DevExpress.XtraEditors.XtraUserControl
	{
		private CYDETOR.Data.DBSetting myDBSetting;
		private bool myIsInitialize;

		private string myItemCode;
		private IContainer components;
		private CYDETOR.TelroNex.Stock.StockBalance.UCStockBalance ucStockBalance1;
		private DevExpress.Utils.ToolTipController toolTipController1;
		private DevExpress.XtraEditors.PanelControl pnMiddle;
		private DevExpress.XtraEditors.SimpleButton sbtnInfo;
		private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
		private DevExpress.XtraTab.XtraTabControl tabctrInquiry;
		private DevExpress.XtraTab.XtraTabPage tabStockBalance;

		#region Init
		public UCInquiryDeliveryProcessing()
		{
			InitializeComponent();			
			myIsInitialize = false;            
		}

		public void Initialize(CYDETOR.Data.DBSetting dbSetting, string itemCode)
		{
			myDBSetting = dbSetting;
			// Set before Reload, because Reload returns at once while this flag is false.
			myIsInitialize = true;

			Reload(itemCode);
		}

		public bool IsInitialize
		{
			get{ return myIsInitialize; }
		}

		public void Reload(string itemCode)
		{
			if (!IsInitialize)
				return;				
			
			// A matching code skips all work. Because the stored code starts as null, this
			// includes a null code on the first call.
			if (itemCode == myItemCode)
				return;
			
			myItemCode = itemCode;

			// The new code is kept even while hidden, and the VisibleChanged handler loads it
			// later.
			if (!this.Visible)
				return;

			tabctrInquiry_SelectedIndexChanged(tabctrInquiry, new DevExpress.XtraTab.TabPageChangedEventArgs(null, null));
		}

		private void tabctrInquiry_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			if (!IsInitialize)
				return;

			if (tabctrInquiry.SelectedTabPage == tabStockBalance)
			{
				// The child control is initialized on the first load and only reloaded after that.
				if (!ucStockBalance1.IsInitialize)
				{
					ucStockBalance1.Initialize(myDBSetting, myItemCode);
				}
				else
				{
					ucStockBalance1.Reload(myItemCode);
				}

				// The info button tooltip copies whatever the balance control reports for the
				// loaded item.
				sbtnInfo.ToolTip = ucStockBalance1.ToolTipInfo;
			}			
		}

		#endregion

		private void sbtnInfo_Click(object sender, EventArgs e)
		{
			using (FormInfo f = new FormInfo())
			{
				f.Initialize(myDBSetting, myItemCode, "", "", "");
				f.ShowInTaskbar = false;
				f.ShowDialog(this);
			}
		}

		private void sbtnRefresh_Click(object sender, EventArgs e)
		{
			ucStockBalance1.SetFilterToBlank();
			// The handler ignores both arguments, so nulls are passed here.
			tabctrInquiry_SelectedIndexChanged(null, null);
		}

		private void UCInquiryDeliveryProcessing_VisibleChanged(object sender, EventArgs e)
		{
			if (IsInitialize && this.Visible)
			{
				///Only trigger show change at the selected tab.
				tabctrInquiry_SelectedIndexChanged(tabctrInquiry, new DevExpress.XtraTab.TabPageChangedEventArgs(null, null));
			}
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCInquiryDeliveryProcessing));
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInfo = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController();
            this.ucStockBalance1 = new CYDETOR.TelroNex.Stock.StockBalance.UCStockBalance();
            this.tabctrInquiry = new DevExpress.XtraTab.XtraTabControl();
            this.tabStockBalance = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrInquiry)).BeginInit();
            this.tabctrInquiry.SuspendLayout();
            this.tabStockBalance.SuspendLayout();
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
            this.sbtnRefresh.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.sbtnRefresh.Appearance.Options.UseFont = true;
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.TabStop = false;
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // sbtnInfo
            // 
            resources.ApplyResources(this.sbtnInfo, "sbtnInfo");
            this.sbtnInfo.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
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
            // ucStockBalance1
            // 
            resources.ApplyResources(this.ucStockBalance1, "ucStockBalance1");
            this.ucStockBalance1.Name = "ucStockBalance1";
            this.toolTipController1.SetSuperTip(this.ucStockBalance1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucStockBalance1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucStockBalance1, resources.GetString("ucStockBalance1.Title"));
            this.toolTipController1.SetToolTip(this.ucStockBalance1, resources.GetString("ucStockBalance1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucStockBalance1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucStockBalance1.ToolTipIconType"))));
            // 
            // tabctrInquiry
            // 
            resources.ApplyResources(this.tabctrInquiry, "tabctrInquiry");
            this.tabctrInquiry.Name = "tabctrInquiry";
            this.tabctrInquiry.SelectedTabPage = this.tabStockBalance;
            this.tabctrInquiry.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabStockBalance});
            this.tabctrInquiry.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabctrInquiry_SelectedIndexChanged);
            // 
            // tabStockBalance
            // 
            resources.ApplyResources(this.tabStockBalance, "tabStockBalance");
            this.tabStockBalance.Controls.Add(this.ucStockBalance1);
            this.tabStockBalance.Name = "tabStockBalance";
            // 
            // UCInquiryDeliveryProcessing
            //                         
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnMiddle);
            this.Name = "UCInquiryDeliveryProcessing";
            this.VisibleChanged += new System.EventHandler(this.UCInquiryDeliveryProcessing_VisibleChanged);
            this.toolTipController1.SetSuperTip(this, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("$this.SuperTip"))));
            this.toolTipController1.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrInquiry)).EndInit();
            this.tabctrInquiry.ResumeLayout(false);
            this.tabStockBalance.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
