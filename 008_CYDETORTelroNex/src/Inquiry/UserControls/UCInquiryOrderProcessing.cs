/*
 * Gives an order-processing view of items across four tabs. The first shows stock status for a
 * list of item codes, the second shows stock status with detail for the current item alone, and
 * the last two show the last three purchases and the price history for the current item.
 * Initialize stores the database setting and unit flag and must come before Reload, which records
 * the codes and loads only the selected tab. The other tabs pick up the stored codes when the user
 * switches to them. Each embedded control is initialized on its first load and reloaded after
 * that, and the info button tooltip follows the tab just loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock.StockStatus;
using CYDETOR.TelroNex.Invoicing.PriceHistory;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
	public class UCInquiryOrderProcessing : DevExpress.XtraEditors.XtraUserControl
	{
		private CYDETOR.Data.DBSetting myDBSetting;
		private bool myIsInitialize;
		private bool myIsMultiUom;
		/// <summary>
		/// Item code list for the first stock status tab, kept as the caller's own reference.
		/// </summary>
		private ArrayList myItemCodes;
		/// <summary>
		/// One-element list holding only the current item code, rebuilt on every Reload that gets
		/// past the guards. It feeds the detail stock status tab.
		/// </summary>
		private ArrayList myItemCodeWithSubdetail;
		private string myItemCode;
		private IContainer components;
		private CYDETOR.TelroNex.Invoicing.PriceHistory.UCLastThreePurchase ucLastThreePurchase1;
		private CYDETOR.TelroNex.Invoicing.PriceHistory.UCPriceHistory ucPriceHistory1;
		private CYDETOR.TelroNex.Stock.StockStatus.UCStockStatus ucStockStatus1;
		private CYDETOR.TelroNex.Stock.StockStatus.UCStockStatus ucStockStatus2;
		private DevExpress.Utils.ToolTipController toolTipController1;
		private DevExpress.XtraEditors.PanelControl pnMiddle;
		private DevExpress.XtraEditors.SimpleButton sbtnInfo;
		private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
		private DevExpress.XtraTab.XtraTabControl tabctrInquiry;
		private DevExpress.XtraTab.XtraTabPage tabLastThreePurchase;
		private DevExpress.XtraTab.XtraTabPage tabPriceHistory;
		private DevExpress.XtraTab.XtraTabPage tabStockStatus;
		private DevExpress.XtraTab.XtraTabPage tabStockStatusWithDetail;
		
		#region Property
		public ArrayList ItemCodes
		{
			get{ return myItemCodes; }
		}

		public string ItemCode
		{
			get { return myItemCode; }
		}

		/// <summary>
		/// These pass-through properties read the first stock status control, not the detail one.
		/// </summary>
		public DataTable StockStatusTable
		{
			get { return ucStockStatus1.StockStatusTable; }
		}

		public DataView StockStatusView
		{
			get { return ucStockStatus1.StockStatusView; }
		}

		public string StockStatusItemRowFilter
		{
			get { return ucStockStatus1.ItemRowFilter; }
			set { ucStockStatus1.ItemRowFilter = value; }
		}

		/// <summary>
		/// False puts the last-three-purchase tab first, so stock status sits at index 1; true puts
		/// stock status first. The pages are re-added only when stock status is not already at the
		/// wanted index.
		/// </summary>
		public bool IsStockStatusAtFirstTab
		{
			set
			{
				if (!value)
				{
					if (this.tabctrInquiry.TabPages.IndexOf(tabStockStatus) != 1)
					{
						this.tabctrInquiry.SuspendLayout();
						
						this.tabctrInquiry.TabPages.Clear();
						// Clearing and re-adding is how the order changes; the same four page
						// objects are reused.
						this.tabctrInquiry.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {tabLastThreePurchase, tabStockStatus, tabStockStatusWithDetail, tabPriceHistory});

						this.tabctrInquiry.ResumeLayout();
					}
				}
				else
				{
					if (this.tabctrInquiry.TabPages.IndexOf(tabStockStatus) != 0)
					{
						this.tabctrInquiry.SuspendLayout();
						
						this.tabctrInquiry.TabPages.Clear();
						this.tabctrInquiry.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {tabStockStatus, tabStockStatusWithDetail, tabLastThreePurchase, tabPriceHistory});

						this.tabctrInquiry.ResumeLayout();
					}
				}
			}
		}

		/// <summary>
		/// Each Show property hides or shows one tab page through PageVisible without removing it
		/// from the tab order.
		/// </summary>
		public bool ShowStockStatus
		{
			get { return this.tabStockStatus.PageVisible; }
			set { this.tabStockStatus.PageVisible = value; }
		}

		public bool ShowStockStatusWithDetail
		{
			get { return this.tabStockStatusWithDetail.PageVisible; }
			set { this.tabStockStatusWithDetail.PageVisible = value; }
		}

		public bool ShowLastThreePurchase
		{
			get { return this.tabLastThreePurchase.PageVisible; }
			set { this.tabLastThreePurchase.PageVisible = value; }
		}

		public bool ShowPriceHistory
		{
			get { return this.tabPriceHistory.PageVisible; }
			set { this.tabPriceHistory.PageVisible = value; }
		}
		#endregion

		#region Init
		public UCInquiryOrderProcessing()
		{
			InitializeComponent();			
			myIsInitialize = false;            
		}

		public void Initialize(CYDETOR.Data.DBSetting dbSetting, ArrayList itemCodes, bool isMultiUom, string itemCode)
		{
			myDBSetting = dbSetting;
			// Only the first stock status tab receives this flag; the detail tab is always
			// initialized with false.
			myIsMultiUom = isMultiUom;			
			myIsInitialize = true;

			Reload(itemCodes, itemCode);
		}

		public bool IsInitialize
		{
			get{ return myIsInitialize; }
		}

		public void Reload(ArrayList itemCodes, string itemCode)
		{
			if (!IsInitialize)
				return;				
			
			// The list is compared by reference. Passing the same ArrayList after changing its
			// contents therefore skips the reload, while a new list instance always goes through.
			if (itemCodes == myItemCodes && itemCode == myItemCode)
				return;

			myItemCodes = itemCodes;
			myItemCode = itemCode;

			myItemCodeWithSubdetail = new ArrayList();
			myItemCodeWithSubdetail.Add(itemCode);

			// Loads at once, with no check on whether this control is visible.
			LoadOrderProcessingInquiry();		
		}

		private void LoadOrderProcessingInquiry()
		{
			if (!IsInitialize)
				return;

			// Only the selected page is loaded, so the other pages keep the data from their last
			// load until the user selects them.
			if (tabctrInquiry.SelectedTabPage == tabStockStatus)
			{
				if (!ucStockStatus1.IsInitialize)
				{
					ucStockStatus1.Initialize(myDBSetting, myItemCodes, myIsMultiUom);
				}
				else
				{
					ucStockStatus1.Reload(myItemCodes);
				}

				sbtnInfo.ToolTip = ucStockStatus1.ToolTipInfo;
			}
			else if(tabctrInquiry.SelectedTabPage == tabStockStatusWithDetail)
			{
				if (!ucStockStatus2.IsInitialize)
				{
					ucStockStatus2.Initialize(myDBSetting, myItemCodeWithSubdetail, false, true);
				}
				else
				{
					ucStockStatus2.Reload(myItemCodeWithSubdetail);
				}

				sbtnInfo.ToolTip = ucStockStatus2.ToolTipInfo;
			}
			else if(tabctrInquiry.SelectedTabPage == tabLastThreePurchase)
			{
				if (!ucLastThreePurchase1.IsInitialize)
				{
					ucLastThreePurchase1.Initialize(myDBSetting, myItemCode);
				}
				else
				{
					ucLastThreePurchase1.Reload(myItemCode);
				}

				sbtnInfo.ToolTip = ucLastThreePurchase1.ToolTipInfo;
			}
			else if(tabctrInquiry.SelectedTabPage == tabPriceHistory)
			{
				if (!ucPriceHistory1.IsInitialize)
				{
					// The price history control gets only the item code; its other arguments are
					// passed as empty strings or null.
					ucPriceHistory1.Initialize(myDBSetting, myItemCode, "", "", "", null, null);
				}
				else
				{
					ucPriceHistory1.Reload(myItemCode, "", "", "", null, null, null);
				}

				sbtnInfo.ToolTip = ucPriceHistory1.ToolTipInfo;
			}
		}

		#endregion

		private void tabctrInquiry_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Switching tabs loads the newly selected page with the codes stored by the last
			// Reload.
			LoadOrderProcessingInquiry();
		}       

		private void sbtnRefresh_Click(object sender, EventArgs e)
		{
			// Filters are cleared on the stock status, last-three-purchase and price history
			// controls before the selected tab is reloaded. The detail stock status control is not
			// among them.
			ucStockStatus1.SetFilterToBlank();
			ucLastThreePurchase1.SetFilterToBlank();
			ucPriceHistory1.SetFilterToBlank();

			LoadOrderProcessingInquiry();
		}

		private void sbtnInfo_Click(object sender, EventArgs e)
		{
			using (FormInfo f = new FormInfo())
			{
				// Opens the item information dialog for the current item as a modal window owned
				// by this control and kept out of the taskbar.
				f.Initialize(myDBSetting, myItemCode, "", "", "");
				f.ShowInTaskbar = false;
				f.ShowDialog(this);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCInquiryOrderProcessing));
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.sbtnInfo = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController();
            this.ucStockStatus1 = new CYDETOR.TelroNex.Stock.StockStatus.UCStockStatus();
            this.ucStockStatus2 = new CYDETOR.TelroNex.Stock.StockStatus.UCStockStatus();
            this.ucLastThreePurchase1 = new CYDETOR.TelroNex.Invoicing.PriceHistory.UCLastThreePurchase();
            this.ucPriceHistory1 = new CYDETOR.TelroNex.Invoicing.PriceHistory.UCPriceHistory();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.tabctrInquiry = new DevExpress.XtraTab.XtraTabControl();
            this.tabStockStatus = new DevExpress.XtraTab.XtraTabPage();
            this.tabStockStatusWithDetail = new DevExpress.XtraTab.XtraTabPage();
            this.tabLastThreePurchase = new DevExpress.XtraTab.XtraTabPage();
            this.tabPriceHistory = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrInquiry)).BeginInit();
            this.tabctrInquiry.SuspendLayout();
            this.tabStockStatus.SuspendLayout();
            this.tabStockStatusWithDetail.SuspendLayout();
            this.tabLastThreePurchase.SuspendLayout();
            this.tabPriceHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnMiddle
            // 
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.sbtnInfo);
            this.pnMiddle.Controls.Add(this.sbtnRefresh);
            this.pnMiddle.Controls.Add(this.tabctrInquiry);
            this.pnMiddle.Name = "pnMiddle";
            this.toolTipController1.SetSuperTip(this.pnMiddle, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("pnMiddle.SuperTip"))));
            this.toolTipController1.SetTitle(this.pnMiddle, resources.GetString("pnMiddle.Title"));
            this.toolTipController1.SetToolTip(this.pnMiddle, resources.GetString("pnMiddle.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.pnMiddle, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("pnMiddle.ToolTipIconType"))));
            // 
            // sbtnInfo
            // 
            resources.ApplyResources(this.sbtnInfo, "sbtnInfo");
            this.sbtnInfo.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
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
            // ucStockStatus1
            // 
            resources.ApplyResources(this.ucStockStatus1, "ucStockStatus1");
            this.ucStockStatus1.ItemRowFilter = "";
            this.ucStockStatus1.Name = "ucStockStatus1";
            this.toolTipController1.SetSuperTip(this.ucStockStatus1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucStockStatus1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucStockStatus1, resources.GetString("ucStockStatus1.Title"));
            this.toolTipController1.SetToolTip(this.ucStockStatus1, resources.GetString("ucStockStatus1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucStockStatus1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucStockStatus1.ToolTipIconType"))));
            // 
            // ucStockStatus2
            // 
            resources.ApplyResources(this.ucStockStatus2, "ucStockStatus2");
            this.ucStockStatus2.ItemRowFilter = "";
            this.ucStockStatus2.Name = "ucStockStatus2";
            this.toolTipController1.SetSuperTip(this.ucStockStatus2, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucStockStatus2.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucStockStatus2, resources.GetString("ucStockStatus2.Title"));
            this.toolTipController1.SetToolTip(this.ucStockStatus2, resources.GetString("ucStockStatus2.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucStockStatus2, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucStockStatus2.ToolTipIconType"))));
            // 
            // ucLastThreePurchase1
            // 
            resources.ApplyResources(this.ucLastThreePurchase1, "ucLastThreePurchase1");
            this.ucLastThreePurchase1.Name = "ucLastThreePurchase1";
            this.toolTipController1.SetSuperTip(this.ucLastThreePurchase1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucLastThreePurchase1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucLastThreePurchase1, resources.GetString("ucLastThreePurchase1.Title"));
            this.toolTipController1.SetToolTip(this.ucLastThreePurchase1, resources.GetString("ucLastThreePurchase1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucLastThreePurchase1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucLastThreePurchase1.ToolTipIconType"))));
            // 
            // ucPriceHistory1
            // 
            resources.ApplyResources(this.ucPriceHistory1, "ucPriceHistory1");
            this.ucPriceHistory1.Name = "ucPriceHistory1";
            this.toolTipController1.SetSuperTip(this.ucPriceHistory1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucPriceHistory1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucPriceHistory1, resources.GetString("ucPriceHistory1.Title"));
            this.toolTipController1.SetToolTip(this.ucPriceHistory1, resources.GetString("ucPriceHistory1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucPriceHistory1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucPriceHistory1.ToolTipIconType"))));
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.sbtnRefresh.Appearance.Options.UseFont = true;
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.TabStop = false;
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // tabctrInquiry
            // 
            resources.ApplyResources(this.tabctrInquiry, "tabctrInquiry");
            this.tabctrInquiry.Name = "tabctrInquiry";
            this.tabctrInquiry.SelectedTabPage = this.tabStockStatus;
            this.tabctrInquiry.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabStockStatus,
            this.tabStockStatusWithDetail,
            this.tabLastThreePurchase,
            this.tabPriceHistory});
            this.tabctrInquiry.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabctrInquiry_SelectedIndexChanged);
            // 
            // tabStockStatus
            // 
            resources.ApplyResources(this.tabStockStatus, "tabStockStatus");
            this.tabStockStatus.Controls.Add(this.ucStockStatus1);
            this.tabStockStatus.Name = "tabStockStatus";
            // 
            // tabStockStatusWithDetail
            // 
            resources.ApplyResources(this.tabStockStatusWithDetail, "tabStockStatusWithDetail");
            this.tabStockStatusWithDetail.Controls.Add(this.ucStockStatus2);
            this.tabStockStatusWithDetail.Name = "tabStockStatusWithDetail";
            // 
            // tabLastThreePurchase
            // 
            resources.ApplyResources(this.tabLastThreePurchase, "tabLastThreePurchase");
            this.tabLastThreePurchase.Controls.Add(this.ucLastThreePurchase1);
            this.tabLastThreePurchase.Name = "tabLastThreePurchase";
            // 
            // tabPriceHistory
            // 
            resources.ApplyResources(this.tabPriceHistory, "tabPriceHistory");
            this.tabPriceHistory.Controls.Add(this.ucPriceHistory1);
            this.tabPriceHistory.Name = "tabPriceHistory";
            // 
            // UCInquiryOrderProcessing
            //                         
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnMiddle);
            this.Name = "UCInquiryOrderProcessing";
            this.toolTipController1.SetSuperTip(this, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("$this.SuperTip"))));
            this.toolTipController1.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrInquiry)).EndInit();
            this.tabctrInquiry.ResumeLayout(false);
            this.tabStockStatus.ResumeLayout(false);
            this.tabStockStatusWithDetail.ResumeLayout(false);
            this.tabLastThreePurchase.ResumeLayout(false);
            this.tabPriceHistory.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
