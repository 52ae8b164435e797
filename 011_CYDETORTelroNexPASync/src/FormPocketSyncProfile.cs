/*
 * A modal dialog that edits the profile row currently focused in a caller's grid. Name, email and
 * expiry days bind straight to the shared profile table. The row's binary Criteria column is
 * turned into a criteria object, and the selectors, check boxes, spin edits, date edits and
 * lookups bind to that object. Save checks the name and the date range, writes the criteria back
 * into the row as binary and persists through the profile object. On failure it reloads and
 * refocuses the grid row, or it rejects pending changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.PASync
{
	public class FormPocketSyncProfile : XtraForm
	{
		private DBSetting myDBSetting;
		private GridControl myGridControl;
		/// <summary>
		/// Holds the same table the grid shows, so the form and the grid edit the same row, picked
		/// by binding position.
		/// </summary>
		private PocketSyncProfile myProfile;
		/// <summary>
		/// A deserialized object: controls bound to it change only this object, and those edits
		/// reach the row only when Save serializes it again.
		/// </summary>
		private PocketSyncCriteria myCriteria;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
		private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
		private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
		private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCost;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
		private System.Windows.Forms.Label label12;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private System.Windows.Forms.Label label13;
		private DevExpress.XtraEditors.CheckEdit chkedtQuotation;
		private DevExpress.XtraEditors.CheckEdit chkedtSO;
		private DevExpress.XtraEditors.CheckEdit chkedtDO;
		private DevExpress.XtraEditors.CheckEdit chkedtInvoice;
		private DevExpress.XtraEditors.CheckEdit chkedtCashSales;
		private DevExpress.XtraEditors.CheckEdit chkedtCN;
		private DevExpress.XtraEditors.CheckEdit chkedtDN;
		private DevExpress.XtraEditors.CheckEdit chkedtPurchaseReturn;
		private DevExpress.XtraEditors.CheckEdit chkedtCashPurchase;
		private DevExpress.XtraEditors.CheckEdit chkedtPurchaseInvoice;
		private DevExpress.XtraEditors.CheckEdit chkedtGRN;
		private DevExpress.XtraEditors.CheckEdit chkedtPO;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraEditors.TextEdit txtProfileName;
		private DevExpress.XtraEditors.TextEdit txtEmail;
		private DevExpress.XtraEditors.CheckEdit chkedtPurchaseRequest;
		private DevExpress.XtraEditors.DateEdit dateedtTo;
		private DevExpress.XtraEditors.DateEdit dateedtFrom;
		private DevExpress.XtraEditors.CheckEdit chkedtExportOnlyDate;
		/// <summary>
		/// Limited to 1–10 in InitializeComponent.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit spinedtExpostMostRecent;
		/// <summary>
		/// Limited to 1–30 in InitializeComponent.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit spinedtExpired;
		private DevExpress.XtraEditors.CheckEdit chkedtDeductCsgnQty;
		private DevExpress.XtraEditors.GroupControl groupControl4;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label21;
		private DevExpress.XtraEditors.LookUpEdit luedtUser;
		private DevExpress.XtraEditors.LookUpEdit luedtLocation;
		private DevExpress.XtraEditors.LookUpEdit luedtAgent;
		private System.ComponentModel.Container components;

		/// <summary>
		/// InitializeComponent must run first because the setup calls bind and configure the
		/// controls it creates. SetExportDateState follows the bindings so the date editors start
		/// with the check box's state.
		/// </summary>
		public FormPocketSyncProfile (GridControl gridControl, PocketSyncProfile profile, DBSetting dbSetting)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myGridControl = gridControl; ;
			this.myProfile = profile;
			this.myDBSetting = dbSetting;
            this.Icon = Application.Icon;
			SetupDataAndDataBinding();
			SetupLookUpEdit();
			SetExportDateState();
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.dateedtFrom);
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.dateedtTo);
            Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Pocket_TelroNex_Inquiry.htm");
        }

		private void SetupDataAndDataBinding()
		{
			// LoadDataSource calls this method again after a reload, so old bindings are cleared
			// first; otherwise each Add would bind an already bound property a second time.
			CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);
			// Copies the grid's position into the form's own binding context, so the text fields
			// show the row the grid has focused.
			this.BindingContext[myProfile.ProfileTable].Position = myGridControl.BindingContext[myProfile.ProfileTable].Position;
			DataRowView dataRow = (DataRowView)myGridControl.BindingContext[myProfile.ProfileTable].Current;
			// Criteria always come from the grid's current row, the row Save later writes back to.
			myCriteria = PocketSyncCriteria.LoadCriteriaFromBinary(dataRow["Criteria"]);
			txtProfileName.DataBindings.Add("EditValue", myProfile.ProfileTable, "ProfileName");
			txtEmail.DataBindings.Add("EditValue",myProfile.ProfileTable, "Email");
			spinedtExpired.DataBindings.Add("EditValue", myProfile.ProfileTable, "ExpiredDays");
			// Each selector gets the database setting and the matching filter object held by
			// myCriteria.
			ucDebtorSelector1.Initialize(myDBSetting, myCriteria.AccountDebtorFilter);
			ucCreditorSelector1.Initialize(myDBSetting, myCriteria.AccountCreditorFilter);
			ucSalesAgentSelector1.Initialize(myDBSetting, myCriteria.AccountSalesAgentFilter);
			ucPurchaseAgentSelector1.Initialize(myDBSetting, myCriteria.AccountPurchaseAgentFilter);
			ucAreaSelector1.Initialize(myDBSetting, myCriteria.AccountAreaFilter);
			ucItemSelector1.Initialize(myDBSetting, myCriteria.StockItemFilter);
			ucItemGroupSelector1.Initialize(myDBSetting, myCriteria.StockItemGroupFilter);
			ucLocationSelector1.Initialize(myDBSetting, myCriteria.StockLocationFilter);
			// Property names are strings and must match PocketSyncCriteria; a misspelt name fails
			// only at run time when the binding is added.
			chkedtShowCost.DataBindings.Add("EditValue", myCriteria, "StockShowCost");
			chkedtDeductCsgnQty.DataBindings.Add("EditValue", myCriteria, "StockDeductConsignmentQty");
			chkedtQuotation.DataBindings.Add("EditValue", myCriteria, "PriceHistQuotation");
			chkedtSO.DataBindings.Add("EditValue", myCriteria, "PriceHistSalesOrder");
			chkedtDO.DataBindings.Add("EditValue", myCriteria, "PriceHistDeliveryOrder");
			chkedtInvoice.DataBindings.Add("EditValue", myCriteria, "PriceHistInvoice");
			chkedtCashSales.DataBindings.Add("EditValue", myCriteria, "PriceHistCashSales");
			chkedtCN.DataBindings.Add("EditValue", myCriteria, "PriceHistCreditNote");
			chkedtDN.DataBindings.Add("EditValue", myCriteria, "PriceHistDebitNote");
			chkedtPurchaseRequest.DataBindings.Add("EditValue", myCriteria, "PriceHistPurchaseRequest");
			chkedtPO.DataBindings.Add("EditValue", myCriteria, "PriceHistPurchaseOrder");
			chkedtGRN.DataBindings.Add("EditValue", myCriteria, "PriceHistGoodReceivedNote");
			chkedtPurchaseInvoice.DataBindings.Add("EditValue", myCriteria, "PriceHistPurchaseInvoice");
			chkedtCashPurchase.DataBindings.Add("EditValue", myCriteria, "PriceHistCashPurchase");
			chkedtPurchaseReturn.DataBindings.Add("EditValue", myCriteria, "PriceHistPurchaseReturn");
			spinedtExpostMostRecent.DataBindings.Add("EditValue", myCriteria, "PriceHistExportMostRecentlyRecord");
			chkedtExportOnlyDate.DataBindings.Add("EditValue", myCriteria, "PriceHistExportOnlyByDateRange");
			dateedtFrom.DataBindings.Add("EditValue", myCriteria, "PriceHistFromDate");
			dateedtTo.DataBindings.Add("EditValue", myCriteria, "PriceHistToDate");
            luedtAgent.DataBindings.Add("EditValue", myCriteria,"Agent");
            luedtLocation.DataBindings.Add("EditValue", myCriteria, "Location");
            luedtUser.DataBindings.Add("EditValue", myCriteria, "User");
		}

		private void SetupLookUpEdit()
		{
			try
			{
                // One builder is obtained per database setting and reused by the Activated handler
                // for refreshes.
                DefaultLookupEditBuilder lookupEditBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
                lookupEditBuilder.SalesAgentLookupEditBuilder.BuildLookupEdit(this.luedtAgent.Properties, myDBSetting);
                lookupEditBuilder.UserLookupEditBuilder.BuildLookupEdit(this.luedtUser.Properties, this.myDBSetting);
                lookupEditBuilder.LocationLookupEditBuilder.BuildLookupEdit(this.luedtLocation.Properties, myDBSetting);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Besides layout from resources, this sets the spin limits, makes Save the accept button
		/// with result OK and Cancel the cancel button, and wires the CheckedChanged, Save click,
		/// Activated and Closing handlers.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPocketSyncProfile));
            this.label1 = new System.Windows.Forms.Label();
            this.txtProfileName = new DevExpress.XtraEditors.TextEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.spinedtExpired = new DevExpress.XtraEditors.SpinEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.dateedtTo = new DevExpress.XtraEditors.DateEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.dateedtFrom = new DevExpress.XtraEditors.DateEdit();
            this.chkedtExportOnlyDate = new DevExpress.XtraEditors.CheckEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.spinedtExpostMostRecent = new DevExpress.XtraEditors.SpinEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.chkedtPurchaseReturn = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCashPurchase = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPurchaseInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtGRN = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPO = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPurchaseRequest = new DevExpress.XtraEditors.CheckEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.chkedtDN = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCN = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCashSales = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDO = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSO = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtQuotation = new DevExpress.XtraEditors.CheckEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkedtDeductCsgnQty = new DevExpress.XtraEditors.CheckEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.chkedtShowCost = new DevExpress.XtraEditors.CheckEdit();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.luedtUser = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtLocation = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtAgent = new DevExpress.XtraEditors.LookUpEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtProfileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtExpired.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtExportOnlyDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtExpostMostRecent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCashPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtGRN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseRequest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCashSales.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtQuotation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDeductCsgnQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtProfileName
            // 
            resources.ApplyResources(this.txtProfileName, "txtProfileName");
            this.txtProfileName.Name = "txtProfileName";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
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
            // spinedtExpired
            // 
            resources.ApplyResources(this.spinedtExpired, "spinedtExpired");
            this.spinedtExpired.Name = "spinedtExpired";
            this.spinedtExpired.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinedtExpired.Properties.MaxValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.spinedtExpired.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.dateedtTo);
            this.groupControl2.Controls.Add(this.label17);
            this.groupControl2.Controls.Add(this.dateedtFrom);
            this.groupControl2.Controls.Add(this.chkedtExportOnlyDate);
            this.groupControl2.Controls.Add(this.label16);
            this.groupControl2.Controls.Add(this.spinedtExpostMostRecent);
            this.groupControl2.Controls.Add(this.label15);
            this.groupControl2.Controls.Add(this.chkedtPurchaseReturn);
            this.groupControl2.Controls.Add(this.chkedtCashPurchase);
            this.groupControl2.Controls.Add(this.chkedtPurchaseInvoice);
            this.groupControl2.Controls.Add(this.chkedtGRN);
            this.groupControl2.Controls.Add(this.chkedtPO);
            this.groupControl2.Controls.Add(this.chkedtPurchaseRequest);
            this.groupControl2.Controls.Add(this.label14);
            this.groupControl2.Controls.Add(this.chkedtDN);
            this.groupControl2.Controls.Add(this.chkedtCN);
            this.groupControl2.Controls.Add(this.chkedtCashSales);
            this.groupControl2.Controls.Add(this.chkedtInvoice);
            this.groupControl2.Controls.Add(this.chkedtDO);
            this.groupControl2.Controls.Add(this.chkedtSO);
            this.groupControl2.Controls.Add(this.chkedtQuotation);
            this.groupControl2.Controls.Add(this.label13);
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Name = "groupControl2";
            // 
            // dateedtTo
            // 
            resources.ApplyResources(this.dateedtTo, "dateedtTo");
            this.dateedtTo.Name = "dateedtTo";
            this.dateedtTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateedtTo.Properties.Buttons"))))});
            this.dateedtTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateedtTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // dateedtFrom
            // 
            resources.ApplyResources(this.dateedtFrom, "dateedtFrom");
            this.dateedtFrom.Name = "dateedtFrom";
            this.dateedtFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateedtFrom.Properties.Buttons"))))});
            this.dateedtFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateedtFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // chkedtExportOnlyDate
            // 
            resources.ApplyResources(this.chkedtExportOnlyDate, "chkedtExportOnlyDate");
            this.chkedtExportOnlyDate.Name = "chkedtExportOnlyDate";
            this.chkedtExportOnlyDate.Properties.Caption = resources.GetString("chkedtExportOnlyDate.Properties.Caption");
            this.chkedtExportOnlyDate.CheckedChanged += new System.EventHandler(this.chkedtExportOnlyDate_CheckedChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // spinedtExpostMostRecent
            // 
            resources.ApplyResources(this.spinedtExpostMostRecent, "spinedtExpostMostRecent");
            this.spinedtExpostMostRecent.Name = "spinedtExpostMostRecent";
            this.spinedtExpostMostRecent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinedtExpostMostRecent.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinedtExpostMostRecent.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // chkedtPurchaseReturn
            // 
            resources.ApplyResources(this.chkedtPurchaseReturn, "chkedtPurchaseReturn");
            this.chkedtPurchaseReturn.Name = "chkedtPurchaseReturn";
            this.chkedtPurchaseReturn.Properties.Caption = resources.GetString("chkedtPurchaseReturn.Properties.Caption");
            // 
            // chkedtCashPurchase
            // 
            resources.ApplyResources(this.chkedtCashPurchase, "chkedtCashPurchase");
            this.chkedtCashPurchase.Name = "chkedtCashPurchase";
            this.chkedtCashPurchase.Properties.Caption = resources.GetString("chkedtCashPurchase.Properties.Caption");
            // 
            // chkedtPurchaseInvoice
            // 
            resources.ApplyResources(this.chkedtPurchaseInvoice, "chkedtPurchaseInvoice");
            this.chkedtPurchaseInvoice.Name = "chkedtPurchaseInvoice";
            this.chkedtPurchaseInvoice.Properties.Caption = resources.GetString("chkedtPurchaseInvoice.Properties.Caption");
            // 
            // chkedtGRN
            // 
            resources.ApplyResources(this.chkedtGRN, "chkedtGRN");
            this.chkedtGRN.Name = "chkedtGRN";
            this.chkedtGRN.Properties.Caption = resources.GetString("chkedtGRN.Properties.Caption");
            // 
            // chkedtPO
            // 
            resources.ApplyResources(this.chkedtPO, "chkedtPO");
            this.chkedtPO.Name = "chkedtPO";
            this.chkedtPO.Properties.Caption = resources.GetString("chkedtPO.Properties.Caption");
            // 
            // chkedtPurchaseRequest
            // 
            resources.ApplyResources(this.chkedtPurchaseRequest, "chkedtPurchaseRequest");
            this.chkedtPurchaseRequest.Name = "chkedtPurchaseRequest";
            this.chkedtPurchaseRequest.Properties.Caption = resources.GetString("chkedtPurchaseRequest.Properties.Caption");
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // chkedtDN
            // 
            resources.ApplyResources(this.chkedtDN, "chkedtDN");
            this.chkedtDN.Name = "chkedtDN";
            this.chkedtDN.Properties.Caption = resources.GetString("chkedtDN.Properties.Caption");
            // 
            // chkedtCN
            // 
            resources.ApplyResources(this.chkedtCN, "chkedtCN");
            this.chkedtCN.Name = "chkedtCN";
            this.chkedtCN.Properties.Caption = resources.GetString("chkedtCN.Properties.Caption");
            // 
            // chkedtCashSales
            // 
            resources.ApplyResources(this.chkedtCashSales, "chkedtCashSales");
            this.chkedtCashSales.Name = "chkedtCashSales";
            this.chkedtCashSales.Properties.Caption = resources.GetString("chkedtCashSales.Properties.Caption");
            // 
            // chkedtInvoice
            // 
            resources.ApplyResources(this.chkedtInvoice, "chkedtInvoice");
            this.chkedtInvoice.Name = "chkedtInvoice";
            this.chkedtInvoice.Properties.Caption = resources.GetString("chkedtInvoice.Properties.Caption");
            // 
            // chkedtDO
            // 
            resources.ApplyResources(this.chkedtDO, "chkedtDO");
            this.chkedtDO.Name = "chkedtDO";
            this.chkedtDO.Properties.Caption = resources.GetString("chkedtDO.Properties.Caption");
            // 
            // chkedtSO
            // 
            resources.ApplyResources(this.chkedtSO, "chkedtSO");
            this.chkedtSO.Name = "chkedtSO";
            this.chkedtSO.Properties.Caption = resources.GetString("chkedtSO.Properties.Caption");
            // 
            // chkedtQuotation
            // 
            resources.ApplyResources(this.chkedtQuotation, "chkedtQuotation");
            this.chkedtQuotation.Name = "chkedtQuotation";
            this.chkedtQuotation.Properties.Caption = resources.GetString("chkedtQuotation.Properties.Caption");
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chkedtDeductCsgnQty);
            this.groupControl1.Controls.Add(this.label12);
            this.groupControl1.Controls.Add(this.ucLocationSelector1);
            this.groupControl1.Controls.Add(this.chkedtShowCost);
            this.groupControl1.Controls.Add(this.ucItemGroupSelector1);
            this.groupControl1.Controls.Add(this.ucItemSelector1);
            this.groupControl1.Controls.Add(this.label10);
            this.groupControl1.Controls.Add(this.label11);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // chkedtDeductCsgnQty
            // 
            resources.ApplyResources(this.chkedtDeductCsgnQty, "chkedtDeductCsgnQty");
            this.chkedtDeductCsgnQty.Name = "chkedtDeductCsgnQty";
            this.chkedtDeductCsgnQty.Properties.Caption = resources.GetString("chkedtDeductCsgnQty.Properties.Caption");
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.Both;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // chkedtShowCost
            // 
            resources.ApplyResources(this.chkedtShowCost, "chkedtShowCost");
            this.chkedtShowCost.Name = "chkedtShowCost";
            this.chkedtShowCost.Properties.Caption = resources.GetString("chkedtShowCost.Properties.Caption");
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.txtProfileName);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.spinedtExpired);
            this.panelControl1.Controls.Add(this.txtEmail);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.groupControl4);
            this.panelControl2.Controls.Add(this.groupControl3);
            this.panelControl2.Controls.Add(this.groupControl1);
            this.panelControl2.Controls.Add(this.groupControl2);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.luedtUser);
            this.groupControl4.Controls.Add(this.luedtLocation);
            this.groupControl4.Controls.Add(this.luedtAgent);
            this.groupControl4.Controls.Add(this.label18);
            this.groupControl4.Controls.Add(this.label19);
            this.groupControl4.Controls.Add(this.label21);
            resources.ApplyResources(this.groupControl4, "groupControl4");
            this.groupControl4.Name = "groupControl4";
            // 
            // luedtUser
            // 
            resources.ApplyResources(this.luedtUser, "luedtUser");
            this.luedtUser.Name = "luedtUser";
            this.luedtUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtUser.Properties.Buttons"))))});
            // 
            // luedtLocation
            // 
            resources.ApplyResources(this.luedtLocation, "luedtLocation");
            this.luedtLocation.Name = "luedtLocation";
            this.luedtLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtLocation.Properties.Buttons"))))});
            // 
            // luedtAgent
            // 
            resources.ApplyResources(this.luedtAgent, "luedtAgent");
            this.luedtAgent.Name = "luedtAgent";
            this.luedtAgent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtAgent.Properties.Buttons"))))});
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.ucDebtorSelector1);
            this.groupControl3.Controls.Add(this.label8);
            this.groupControl3.Controls.Add(this.label9);
            this.groupControl3.Controls.Add(this.label5);
            this.groupControl3.Controls.Add(this.label6);
            this.groupControl3.Controls.Add(this.label7);
            this.groupControl3.Controls.Add(this.ucAreaSelector1);
            this.groupControl3.Controls.Add(this.ucPurchaseAgentSelector1);
            this.groupControl3.Controls.Add(this.ucSalesAgentSelector1);
            this.groupControl3.Controls.Add(this.ucCreditorSelector1);
            resources.ApplyResources(this.groupControl3, "groupControl3");
            this.groupControl3.Name = "groupControl3";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.sbtnSave);
            this.panelControl3.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // sbtnSave
            // 
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // FormPocketSyncProfile
            // 
            this.AcceptButton = this.sbtnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPocketSyncProfile";
            this.Activated += new System.EventHandler(this.FormPocketSyncProfile_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPocketSyncProfile_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.txtProfileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtExpired.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateedtTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtExportOnlyDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtExpostMostRecent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCashPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtGRN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseRequest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCashSales.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtQuotation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDeductCsgnQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.luedtUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void sbtnSave_Click (object sender, EventArgs e)
		{
			// Save carries DialogResult OK, so the click closes the dialog unless Save returns
			// false. Every false return ends with None here, including the paths where Save had
			// set Cancel, so the dialog stays open.
			if (!Save())
			{
				this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Order matters: validate, then serialize the criteria into the row, then persist. Returns
		/// true only after SaveData succeeds.
		/// </summary>
		private Boolean Save ()
		{
			// Only length is tested, so a name of spaces passes.
			if (txtProfileName.Text.Length == 0)
			{
				AppMessage.ShowErrorMessage(this,"Please enter an profile name.");
				txtProfileName.Focus();
				return false;
			}
            if (chkedtExportOnlyDate.Checked)
            {
                // Compares dates only, so times are ignored. From the 10th to the 9th is rejected;
                // from the 9th to the 9th passes, because the test is a strict greater-than.
                if (dateedtFrom.DateTime.Date > dateedtTo.DateTime.Date)
                {
                    AppMessage.ShowErrorMessage(this,"From date must be earlier then to date.");
                    dateedtFrom.Focus();
                    return false;
                }
               
            }
			// The grid's current row is the row loaded in SetupDataAndDataBinding, as long as its
			// position has not moved.
			DataRowView dataRow = (DataRowView)myGridControl.BindingContext[myProfile.ProfileTable].Current;
			dataRow.BeginEdit();
			// The criteria are written again on every save, even if only the name or email
			// changed.
			dataRow["Criteria"] = PocketSyncCriteria.SaveCriteriaToBinary(myCriteria);
			dataRow.EndEdit();
			try
			{
				myProfile.SaveData();
			}
			catch (DBConcurrencyException)
			{
				AppMessage.ShowErrorMessage(this,"The Profile you change have been modified or delete. This Profile will refresh.");
				LoadDataSource();
				this.DialogResult = DialogResult.Cancel;
				return false;
			}
			catch (AppException ex)
			{
				// Only an inner message identical to this text counts as a duplicate name; any
				// other wording goes to the general branch.
				if (ex.InnerException != null && ex.InnerException.Message == "Violation of UNIQUE KEY constraint 'IX_PocketSyncProfile_ProfileName'. Cannot insert duplicate key in object 'PocketSyncProfile'.\r\nThe statement has been terminated.")
				{
					AppMessage.ShowErrorMessage(this,"This profile name have been used. Please specify others name.");
					txtProfileName.Focus();
					return false;
				}
				else
				{
					AppMessage.ShowErrorMessage(this,myProfile.ProfileDataSet.HasErrors ? ex.Message + ". This Profile will refresh." : ex.Message);
					// Row errors mean the table no longer matches the stored data, so it is
					// reloaded. Otherwise pending edits are rolled back to the last accepted
					// values.
					if (myProfile.ProfileDataSet.HasErrors)
					{
						LoadDataSource();
					}
					else
					{
						myProfile.ProfileDataSet.RejectChanges();
					}
					this.DialogResult = DialogResult.Cancel;
					return false;
				}
			}
			return true;
		}

		private Int32 LoadDataSource ()
		{
			// The key is read before LoadData replaces the rows, so the same profile can be found
			// again afterwards.
			Object profileKey = ((DataRowView)myGridControl.BindingContext[myProfile.ProfileTable].Current)["ProfileKey"];
			myProfile.LoadData();
			myGridControl.DataSource = myProfile.ProfileTable;
			GridView gridView = (GridView)myGridControl.MainView;
			// Searches from row 0 for the first grid row whose ProfileKey equals the saved key.
			Int32 rowHandle = gridView.LocateByValue(0, gridView.Columns["ProfileKey"], profileKey);
			gridView.ClearSelection();
			gridView.FocusedRowHandle = rowHandle;
			gridView.SelectRow(rowHandle);
			// Rebinding is needed because the form's bindings still point at the rows from before
			// the reload.
			SetupDataAndDataBinding();
			return rowHandle;
		}

		private void chkedtExportOnlyDate_CheckedChanged (object sender, EventArgs e)
		{
			SetExportDateState();
		}

		private void SetExportDateState ()
		{
			// Disabling only blocks editing; the bound date values stay in the criteria.
			dateedtFrom.Enabled = chkedtExportOnlyDate.Checked;
			dateedtTo.Enabled = chkedtExportOnlyDate.Checked;
		}

		private void FormPocketSyncProfile_Closing (object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Pushes edits still pending in the bound text fields into the row, so the change
			// check below sees them.
			this.BindingContext[myProfile.ProfileTable].EndCurrentEdit();
			if (myProfile.ProfileHasChanged())
			{
				DialogResult dialogResult = AppMessage.ShowConfirmSaveChangesMessage(this);
				if (dialogResult == DialogResult.Yes)
				{
					// A failed save cancels the close so the user can correct the input.
					if (!Save())
					{
						e.Cancel = true;
						return;
					}
				}
				else if (dialogResult == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
				else
				{
					// Answering No rolls the dataset back so the grid does not keep unsaved edits.
					myProfile.ProfileDataSet.RejectChanges();
				}
			}
		}
		private void FormPocketSyncProfile_Activated(object sender, EventArgs e)
		{
            // Runs on every activation, so lookup lists pick up agents, users or locations added
            // while the user was in another window.
            try
            {
                DefaultLookupEditBuilder lookupEditBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
                lookupEditBuilder.SalesAgentLookupEditBuilder.Refresh(luedtAgent.Properties);
                lookupEditBuilder.UserLookupEditBuilder.Refresh(luedtUser.Properties);
                lookupEditBuilder.LocationLookupEditBuilder.Refresh(luedtLocation.Properties);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
		}
	}
}
