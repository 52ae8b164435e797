/*
 * Options dialog for the purchase analysis by document report. Its checkboxes and filter selectors
 * are seeded from the helper's Criteria, and the checkbox choices are read back through read-only
 * properties. The constructor only stores its arguments; all setup waits for the Load event. On
 * load, the selectors are bound to the criteria's filter objects and the panels are shown, hidden
 * and stacked according to the multi-currency and multi-location module switches. Creditor-side
 * and item-side filters are then enabled or disabled from the two grouping level indexes, and the
 * location selectors can be locked on top of that. The OK and Close buttons end the dialog with OK
 * and Cancel results.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
	[SingleInstanceThreadForm()]
	public class FormMoreOptions : DevExpress.XtraEditors.XtraForm
	{
		
		private DevExpress.XtraEditors.PanelControl panelBottom;
		private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
		private DevExpress.XtraEditors.PanelControl panCurrency;
		private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
		private DevExpress.XtraEditors.CheckEdit chkIncludePR;
		private DevExpress.XtraEditors.CheckEdit chkIncludeCP;
		private DevExpress.XtraEditors.CheckEdit chkIncludePI;
		private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector2;
		private System.Windows.Forms.Label lblPurchaseLocation;
		private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
		private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.PanelControl panStock;
		private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private DevExpress.XtraEditors.PanelControl panLocation;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
		private System.Windows.Forms.Label lblLocation;
		private DevExpress.XtraEditors.PanelControl panCurrencyCode;
		private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
		private System.Windows.Forms.Label lblCurrency;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 包含PurchaseInvoice
		/// </summary>
		public bool IncludePI
		{
			// Returns the live checkbox state, so it reflects the user's choice even after the
			// dialog closes; nothing in this form writes it back to the criteria.
			get
			{
				return this.chkIncludePI.Checked;
			}
		}

		/// <summary>
		/// 包含CashPurchase
		/// </summary>
		public bool IncludeCP
		{
			get
			{
				return this.chkIncludeCP.Checked;
			}
		}

		/// <summary>
		/// 包含PurchaseReturn
		/// </summary>
		public bool IncludePR
		{
			get
			{
				return this.chkIncludePR.Checked;
			}
		}

		/// <summary>
		/// 显示本币
		/// </summary>
		public bool ShowLocalCurrency
		{
			get
			{
				return this.chkedtShowLocalCurrency.Checked;
			}
		}

		private DBSetting myDBSetting;
		private PurchaseAnalysisByDocumentFormHelper myHelper;
		/// <summary>
		/// Index of the first grouping level. Load treats 0 to 4 as creditor-side and 5 to 8 as
		/// item-side groupings.
		/// </summary>
		private int groupLevel1Index;
		/// <summary>
		/// Index of the second grouping level. Load treats 1 to 5 as creditor-side, 6 to 9 as
		/// item-side, and anything else as no second level.
		/// </summary>
		private int groupLevel2Index;
		private bool myFilterByLocation;

		/// <summary>
		/// Only stores state, because the criteria and module settings are read in the Load
		/// handler.
		/// </summary>
		public FormMoreOptions(DBSetting dbSetting,
			PurchaseAnalysisByDocumentFormHelper myFormHelper, int level1Index, int level2Index, bool filterByLocation)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			this.myDBSetting = dbSetting;
			this.myHelper = myFormHelper;
			this.groupLevel1Index = level1Index;
			this.groupLevel2Index = level2Index;
			this.myFilterByLocation = filterByLocation;
		}

		/// <summary>
		/// Copies the four criteria flags into the checkboxes. The local-currency checkbox is shown
		/// only while multi-currency is enabled.
		/// </summary>
		private void InitializeSettings(PurchaseAnalysisByDocumentFormHelper myFormHelper)
		{
			this.chkIncludePI.Checked = myFormHelper.Criteria.IncludePI;
			this.chkIncludeCP.Checked = myFormHelper.Criteria.IncludeCP;
			this.chkIncludePR.Checked = myFormHelper.Criteria.IncludePR;
			this.chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowLocalCurrency;

			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
			{
				this.chkedtShowLocalCurrency.Visible = true;
			}
			else
			{
				this.chkedtShowLocalCurrency.Visible = false;
			}

            // With multi-currency off, the currency panel is hidden by SetModuleFeature, so the
            // currency filter is cleared to None so it cannot narrow results the user can no
            // longer see or change.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                myFormHelper.Criteria.CurrencyCodeFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.None;
		}

		/// <summary>
		/// Toggles the four creditor-side selectors together, purchase location included.
		/// </summary>
		private void SetCreditorGroupFilter(bool enabled)
		{
			this.ucPurchaseAgentSelector1.Enabled = enabled;
			this.ucAreaSelector1.Enabled = enabled;
			this.ucCreditorTypeSelector1.Enabled = enabled;
			this.ucLocationSelector2.Enabled = enabled;
		}

		/// <summary>
		/// Toggles the item-side selectors, item location included.
		/// </summary>
		private void SetItemGroupFilter(bool enabled)
		{
			this.ucItemGroupSelector1.Enabled = enabled;
			this.ucLocationSelector1.Enabled = enabled;
			this.ucItemTypeSelector1.Enabled = enabled;
		}

		/// <summary>
		/// Lays out the filter group each time it runs, and is also the module-change listener.
		/// Each position is computed from controls this method never moves, so repeated calls give
		/// the same result. Panels are stacked 2 px apart. For example, with the purchase-location
		/// selector at Top 100 and Height 20, panStock moves to 122. panCurrencyCode then sits 2 px
		/// below panStock, and the group box ends 6 px below it, or 6 px past its top when hidden.
		/// </summary>
		private void SetModuleFeature(ModuleController controller)
		{
			this.panCurrency.Visible = controller.MultiCurrency.Enable;
			this.panCurrencyCode.Visible = controller.MultiCurrency.Enable;

			this.lblPurchaseLocation.Visible = controller.MultiLocationStock.Enable;
			this.ucLocationSelector2.Visible = controller.MultiLocationStock.Enable;
			this.panLocation.Visible = controller.MultiLocationStock.Enable;

			if (this.ucLocationSelector2.Visible)
			{
				this.panStock.Top = this.ucLocationSelector2.Top + this.ucLocationSelector2.Height + 2;
			}
			else
			{
				this.panStock.Top = this.ucCreditorTypeSelector1.Top + this.ucCreditorTypeSelector1.Height + 2;
			}

			// Without the location panel, panStock shrinks to end at the item type selector.
			if (this.panLocation.Visible)
				this.panStock.Height = this.panLocation.Top + this.panLocation.Height;
			else
				this.panStock.Height = this.ucItemTypeSelector1.Top + this.ucItemTypeSelector1.Height;

			this.panCurrencyCode.Top = this.panStock.Top + this.panStock.Height + 2;

			if (this.panCurrencyCode.Visible)
			{
				this.groupBoxFilterOptions.Height = this.panCurrencyCode.Top + this.panCurrencyCode.Height + 6;
			}
			else
			{
				this.groupBoxFilterOptions.Height = this.panCurrencyCode.Top + 6;
			}
		}

		private void FormMoreOptions_Load(object sender, EventArgs e)
		{
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			
			this.ucPurchaseAgentSelector1.Initialize(myDBSetting, myHelper.Criteria.AgentFilter);
			this.ucAreaSelector1.Initialize(myDBSetting, myHelper.Criteria.AreaFilter);
			this.ucCreditorTypeSelector1.Initialize(myDBSetting, myHelper.Criteria.CreditorTypeFilter);
			this.ucLocationSelector1.Initialize(myDBSetting, myHelper.Criteria.ItemLocationFilter);
			this.ucLocationSelector2.Initialize(myDBSetting, myHelper.Criteria.PurchaseLocationFilter);
			// Overrides the BranchPrimary type the designer gave this selector.
			this.ucLocationSelector2.LocationType = UCLocationType.LocationSource;

			this.ucItemGroupSelector1.Initialize(myDBSetting, myHelper.Criteria.ItemGroupFilter);
			this.ucItemTypeSelector1.Initialize(myDBSetting, myHelper.Criteria.ItemTypeFilter);
			this.ucLocationSelector1.Initialize(myDBSetting, myHelper.Criteria.ItemLocationFilter);
			this.ucCurrencySelector1.Initialize(myDBSetting, myHelper.Criteria.CurrencyCodeFilter);

			// Must run after the selectors are bound, and before SetModuleFeature hides panels.
			InitializeSettings(myHelper);

			SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
			// Registers this form so a later module change re-runs the layout.
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate
				(SetModuleFeature), this);

			// The second switch runs last, so its result wins where the two disagree. For example,
			// with level1=2 and level2=7, the first switch enables creditor filters and leaves
			// item filters alone because 7 is not below 6. Case 7 then enables item filters and
			// keeps creditor filters because 2 is not above 4, so both stay enabled. With level1=6
			// and level2=0, item filters end enabled and creditor filters disabled.
			switch (groupLevel1Index)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
					this.SetCreditorGroupFilter(true);
					if (groupLevel2Index < 6)
						this.SetItemGroupFilter(false);
					break;
				case 5:
				case 6:
				case 7:
				case 8:
					this.SetItemGroupFilter(true);
					if (groupLevel2Index == 0 || groupLevel2Index > 5)
						this.SetCreditorGroupFilter(false);
					break;
			}
			switch (groupLevel2Index)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					this.SetCreditorGroupFilter(true);
					if (groupLevel1Index < 5)
						this.SetItemGroupFilter(false);
					break;			
				case 6:
				case 7:					
				case 8:
				case 9:
					this.SetItemGroupFilter(true);
					if (groupLevel1Index > 4)
						this.SetCreditorGroupFilter(false);
					break;
				// Covers 0 and any index outside 1 to 9. The side is chosen from level1 alone, so
				// level1=-1 is treated as creditor-side.
				default:
                    if (groupLevel1Index < 5)
                    {
                        this.SetCreditorGroupFilter(true);
                        this.SetItemGroupFilter(false);
                    }
                    else
                    {
                        this.SetCreditorGroupFilter(false);
                        this.SetItemGroupFilter(true);
                    }
					break;
			}

			// Applied after the grouping switches, so both location selectors stay locked whatever
			// the grouping enabled.
			if (myFilterByLocation)
			{
				this.ucLocationSelector1.Enabled = false;
				this.ucLocationSelector2.Enabled = false;
			}
		}
 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Only the designer container is released here. The base call disposes the child
				// controls.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMoreOptions));
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.panCurrency = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludePR = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeCP = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludePI = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.ucLocationSelector2 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.lblPurchaseLocation = new System.Windows.Forms.Label();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panStock = new DevExpress.XtraEditors.PanelControl();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panLocation = new DevExpress.XtraEditors.PanelControl();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.lblLocation = new System.Windows.Forms.Label();
            this.panCurrencyCode = new DevExpress.XtraEditors.PanelControl();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
            this.groupBoxOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).BeginInit();
            this.panCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludePR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeCP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludePI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panStock)).BeginInit();
            this.panStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLocation)).BeginInit();
            this.panLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).BeginInit();
            this.panCurrencyCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.groupBoxOtherOptions);
            this.panelBottom.Controls.Add(this.groupBoxFilterOptions);
            this.panelBottom.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // groupBoxOtherOptions
            // 
            this.groupBoxOtherOptions.Controls.Add(this.panCurrency);
            this.groupBoxOtherOptions.Controls.Add(this.chkIncludePR);
            this.groupBoxOtherOptions.Controls.Add(this.chkIncludeCP);
            this.groupBoxOtherOptions.Controls.Add(this.chkIncludePI);
            resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
            this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
            // 
            // panCurrency
            // 
            this.panCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrency.Controls.Add(this.chkedtShowLocalCurrency);
            resources.ApplyResources(this.panCurrency, "panCurrency");
            this.panCurrency.Name = "panCurrency";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            // 
            // chkIncludePR
            // 
            resources.ApplyResources(this.chkIncludePR, "chkIncludePR");
            this.chkIncludePR.Name = "chkIncludePR";
            this.chkIncludePR.Properties.Caption = resources.GetString("chkIncludePR.Properties.Caption");
            // 
            // chkIncludeCP
            // 
            resources.ApplyResources(this.chkIncludeCP, "chkIncludeCP");
            this.chkIncludeCP.Name = "chkIncludeCP";
            this.chkIncludeCP.Properties.Caption = resources.GetString("chkIncludeCP.Properties.Caption");
            // 
            // chkIncludePI
            // 
            resources.ApplyResources(this.chkIncludePI, "chkIncludePI");
            this.chkIncludePI.Name = "chkIncludePI";
            this.chkIncludePI.Properties.Caption = resources.GetString("chkIncludePI.Properties.Caption");
            // 
            // groupBoxFilterOptions
            // 
            this.groupBoxFilterOptions.Controls.Add(this.ucLocationSelector2);
            this.groupBoxFilterOptions.Controls.Add(this.lblPurchaseLocation);
            this.groupBoxFilterOptions.Controls.Add(this.ucCreditorTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucAreaSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucPurchaseAgentSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.label2);
            this.groupBoxFilterOptions.Controls.Add(this.label3);
            this.groupBoxFilterOptions.Controls.Add(this.panStock);
            this.groupBoxFilterOptions.Controls.Add(this.panCurrencyCode);
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // ucLocationSelector2
            // 
            resources.ApplyResources(this.ucLocationSelector2, "ucLocationSelector2");
            this.ucLocationSelector2.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.BranchPrimary;
            this.ucLocationSelector2.Name = "ucLocationSelector2";
            // 
            // lblPurchaseLocation
            // 
            resources.ApplyResources(this.lblPurchaseLocation, "lblPurchaseLocation");
            this.lblPurchaseLocation.Name = "lblPurchaseLocation";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panStock
            // 
            this.panStock.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panStock.Controls.Add(this.ucItemTypeSelector1);
            this.panStock.Controls.Add(this.ucItemGroupSelector1);
            this.panStock.Controls.Add(this.label4);
            this.panStock.Controls.Add(this.label5);
            this.panStock.Controls.Add(this.panLocation);
            resources.ApplyResources(this.panStock, "panStock");
            this.panStock.Name = "panStock";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // panLocation
            // 
            this.panLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panLocation.Controls.Add(this.ucLocationSelector1);
            this.panLocation.Controls.Add(this.lblLocation);
            resources.ApplyResources(this.panLocation, "panLocation");
            this.panLocation.Name = "panLocation";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.BranchPrimary;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.Name = "lblLocation";
            // 
            // panCurrencyCode
            // 
            this.panCurrencyCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrencyCode.Controls.Add(this.ucCurrencySelector1);
            this.panCurrencyCode.Controls.Add(this.lblCurrency);
            resources.ApplyResources(this.panCurrencyCode, "panCurrencyCode");
            this.panCurrencyCode.Name = "panCurrencyCode";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            // 
            // FormMoreOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormMoreOptions";
            this.Load += new System.EventHandler(this.FormMoreOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
            this.groupBoxOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).EndInit();
            this.panCurrency.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludePR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeCP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludePI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panStock)).EndInit();
            this.panStock.ResumeLayout(false);
            this.panStock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLocation)).EndInit();
            this.panLocation.ResumeLayout(false);
            this.panLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).EndInit();
            this.panCurrencyCode.ResumeLayout(false);
            this.panCurrencyCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		
		#endregion
	}
}
