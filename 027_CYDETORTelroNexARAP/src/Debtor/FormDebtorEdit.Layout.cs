/*
 * Builds the debtor edit form's tabs, grids, menus and event handlers, taking localized text and
 * layout from resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
	public partial class FormDebtorEdit : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Layout is suspended and editors begin init before settings apply, then resumed; check
        /// editors store "T" or "F" strings.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDebtorEdit));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textEditEmailAddress = new DevExpress.XtraEditors.TextEdit();
            this.textEditFax2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditFax1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPhone2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPhone1 = new DevExpress.XtraEditors.TextEdit();
            this.setIdenticalButton = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditAreaCode = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditDeliverAddr4 = new DevExpress.XtraEditors.TextEdit();
            this.textEditDeliverAddr3 = new DevExpress.XtraEditors.TextEdit();
            this.textEditDeliverAddr2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditDeliverAddr1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditAddress4 = new DevExpress.XtraEditors.TextEdit();
            this.textEditAddress3 = new DevExpress.XtraEditors.TextEdit();
            this.textEditAddress2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditAddress1 = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lookUpEditCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditAgent = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditNatureOfBusiness = new DevExpress.XtraEditors.TextEdit();
            this.textEditAttention = new DevExpress.XtraEditors.TextEdit();
            this.textEditRegisterNo = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.creditControlButton = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditDisplayTerm = new DevExpress.XtraEditors.LookUpEdit();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.radioGroupAgingOn = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupStatementType = new DevExpress.XtraEditors.RadioGroup();
            this.label16 = new System.Windows.Forms.Label();
            this.lookUpEditTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelTaxType = new System.Windows.Forms.Label();
            this.labelPriceCategory = new System.Windows.Forms.Label();
            this.textEditCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.textEditDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditAccNo = new DevExpress.XtraEditors.ButtonEdit();
            this.lookUpEditControlAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIsGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.labelCreditLimit = new System.Windows.Forms.Label();
            this.textEditDeliverPostCode = new DevExpress.XtraEditors.TextEdit();
            this.label28 = new System.Windows.Forms.Label();
            this.textEditPostCode = new DevExpress.XtraEditors.TextEdit();
            this.label27 = new System.Windows.Forms.Label();
            this.textEditWebURL = new DevExpress.XtraEditors.TextEdit();
            this.label25 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textEditCreditLimit = new DevExpress.XtraEditors.TextEdit();
            this.tabPageContact = new DevExpress.XtraTab.XtraTabPage();
            this.contactInfoButton = new DevExpress.XtraEditors.SimpleButton();
            this.label18 = new System.Windows.Forms.Label();
            this.memoEditContactInfo = new DevExpress.XtraEditors.MemoEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.editContactButton = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.deleteContactButton = new DevExpress.XtraEditors.SimpleButton();
            this.addContactButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlContact = new DevExpress.XtraGrid.GridControl();
            this.gridViewContact = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDirectFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDirectPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIMAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnMobilePhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnContactInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.undoContactButton = new DevExpress.XtraEditors.SimpleButton();
            this.tabPageBranch = new DevExpress.XtraTab.XtraTabPage();
            this.undoBranchButton = new DevExpress.XtraEditors.SimpleButton();
            this.label26 = new System.Windows.Forms.Label();
            this.editBranchButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteBranchButton = new DevExpress.XtraEditors.SimpleButton();
            this.addBranchButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlBranch = new DevExpress.XtraGrid.GridControl();
            this.gridViewBranch = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabPageOthers = new DevExpress.XtraTab.XtraTabPage();
            this.lookUpEditRoundingMethod = new DevExpress.XtraEditors.LookUpEdit();
            this.lblRoundingMethod = new System.Windows.Forms.Label();
            this.dateEditExpiryDate = new DevExpress.XtraEditors.DateEdit();
            this.textEditExemptNo = new DevExpress.XtraEditors.TextEdit();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lookUpEditPaymentWithholdingTaxCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label32 = new System.Windows.Forms.Label();
            this.lookUpEditReceiptWithholdingTaxCode = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEditIsTaxRegistered = new DevExpress.XtraEditors.CheckEdit();
            this.lblSelfBilledApprovalNo = new System.Windows.Forms.Label();
            this.textEditSelfBilledApprovalNo = new DevExpress.XtraEditors.TextEdit();
            this.checkEditInclusiveTax = new DevExpress.XtraEditors.CheckEdit();
            this.textEditDetailDiscount = new DevExpress.XtraEditors.TextEdit();
            this.label29 = new System.Windows.Forms.Label();
            this.dateEditGSTStatusVerifiedDate = new DevExpress.XtraEditors.DateEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.textEditDiscountPercent = new DevExpress.XtraEditors.TextEdit();
            this.label23 = new System.Windows.Forms.Label();
            this.textEditTaxRegisterNo = new DevExpress.XtraEditors.TextEdit();
            this.checkEditCalcDiscountOnUnitPrice = new DevExpress.XtraEditors.CheckEdit();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.panelBonusPoint = new System.Windows.Forms.Panel();
            this.labelHasBonusPoint = new System.Windows.Forms.Label();
            this.checkEditHasBonusPoint = new DevExpress.XtraEditors.CheckEdit();
            this.textEditOpeningBonusPoint = new DevExpress.XtraEditors.TextEdit();
            this.labelOpeningBonusPoint = new System.Windows.Forms.Label();
            this.lookUpEditPriceCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.labelAccountGroup = new System.Windows.Forms.Label();
            this.lookUpEditAccountGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.richTextBoxNote = new CYDETOR.Controls.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.editMenu = new DevExpress.XtraBars.BarSubItem();
            this.iUndo = new DevExpress.XtraBars.BarButtonItem();
            this.iCopy = new DevExpress.XtraBars.BarButtonItem();
            this.iPaste = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemCopyFromOtherDebtor = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCopyToNewDebtor = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.editButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditAfterSave = new DevExpress.XtraEditors.CheckEdit();
            this.label24 = new System.Windows.Forms.Label();
            this.labelCreatedTimeLabel = new System.Windows.Forms.Label();
            this.labelCreatedTime = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEditDebtorType = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAreaCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNatureOfBusiness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRegisterNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAgingOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditControlAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverPostCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPostCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWebURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCreditLimit.Properties)).BeginInit();
            this.tabPageContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditContactInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.tabPageBranch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBoolean)).BeginInit();
            this.tabPageOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRoundingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExemptNo.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPaymentWithholdingTaxCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditReceiptWithholdingTaxCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsTaxRegistered.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSelfBilledApprovalNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditInclusiveTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDetailDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditGSTStatusVerifiedDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditGSTStatusVerifiedDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDiscountPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTaxRegisterNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCalcDiscountOnUnitPrice.Properties)).BeginInit();
            this.panelBonusPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditHasBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOpeningBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccountGroup.Properties)).BeginInit();
            this.tabPageNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfterSave.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorType.Properties)).BeginInit();
            this.SuspendLayout();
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
            // textEditEmailAddress
            // 
            resources.ApplyResources(this.textEditEmailAddress, "textEditEmailAddress");
            this.textEditEmailAddress.Name = "textEditEmailAddress";
            this.textEditEmailAddress.Properties.MaxLength = 80;
            // 
            // textEditFax2
            // 
            resources.ApplyResources(this.textEditFax2, "textEditFax2");
            this.textEditFax2.Name = "textEditFax2";
            this.textEditFax2.Properties.MaxLength = 25;
            // 
            // textEditFax1
            // 
            resources.ApplyResources(this.textEditFax1, "textEditFax1");
            this.textEditFax1.Name = "textEditFax1";
            this.textEditFax1.Properties.MaxLength = 25;
            // 
            // textEditPhone2
            // 
            resources.ApplyResources(this.textEditPhone2, "textEditPhone2");
            this.textEditPhone2.Name = "textEditPhone2";
            this.textEditPhone2.Properties.MaxLength = 25;
            // 
            // textEditPhone1
            // 
            resources.ApplyResources(this.textEditPhone1, "textEditPhone1");
            this.textEditPhone1.Name = "textEditPhone1";
            this.textEditPhone1.Properties.MaxLength = 25;
            // 
            // setIdenticalButton
            // 
            resources.ApplyResources(this.setIdenticalButton, "setIdenticalButton");
            this.setIdenticalButton.Name = "setIdenticalButton";
            this.setIdenticalButton.Click += new System.EventHandler(this.setIdenticalButton_Click);
            // 
            // lookUpEditAreaCode
            // 
            resources.ApplyResources(this.lookUpEditAreaCode, "lookUpEditAreaCode");
            this.lookUpEditAreaCode.Name = "lookUpEditAreaCode";
            this.lookUpEditAreaCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAreaCode.Properties.Buttons"))))});
            this.lookUpEditAreaCode.Properties.NullText = resources.GetString("lookUpEditAreaCode.Properties.NullText");
            // 
            // textEditDeliverAddr4
            // 
            resources.ApplyResources(this.textEditDeliverAddr4, "textEditDeliverAddr4");
            this.textEditDeliverAddr4.Name = "textEditDeliverAddr4";
            this.textEditDeliverAddr4.Properties.MaxLength = 40;
            this.textEditDeliverAddr4.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // textEditDeliverAddr3
            // 
            resources.ApplyResources(this.textEditDeliverAddr3, "textEditDeliverAddr3");
            this.textEditDeliverAddr3.Name = "textEditDeliverAddr3";
            this.textEditDeliverAddr3.Properties.MaxLength = 40;
            this.textEditDeliverAddr3.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // textEditDeliverAddr2
            // 
            resources.ApplyResources(this.textEditDeliverAddr2, "textEditDeliverAddr2");
            this.textEditDeliverAddr2.Name = "textEditDeliverAddr2";
            this.textEditDeliverAddr2.Properties.MaxLength = 40;
            this.textEditDeliverAddr2.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // textEditDeliverAddr1
            // 
            resources.ApplyResources(this.textEditDeliverAddr1, "textEditDeliverAddr1");
            this.textEditDeliverAddr1.Name = "textEditDeliverAddr1";
            this.textEditDeliverAddr1.Properties.MaxLength = 40;
            this.textEditDeliverAddr1.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // textEditAddress4
            // 
            resources.ApplyResources(this.textEditAddress4, "textEditAddress4");
            this.textEditAddress4.Name = "textEditAddress4";
            this.textEditAddress4.Properties.MaxLength = 40;
            this.textEditAddress4.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // textEditAddress3
            // 
            resources.ApplyResources(this.textEditAddress3, "textEditAddress3");
            this.textEditAddress3.Name = "textEditAddress3";
            this.textEditAddress3.Properties.MaxLength = 40;
            this.textEditAddress3.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // textEditAddress2
            // 
            resources.ApplyResources(this.textEditAddress2, "textEditAddress2");
            this.textEditAddress2.Name = "textEditAddress2";
            this.textEditAddress2.Properties.MaxLength = 40;
            this.textEditAddress2.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // textEditAddress1
            // 
            resources.ApplyResources(this.textEditAddress1, "textEditAddress1");
            this.textEditAddress1.Name = "textEditAddress1";
            this.textEditAddress1.Properties.MaxLength = 40;
            this.textEditAddress1.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lookUpEditCurrencyCode
            // 
            resources.ApplyResources(this.lookUpEditCurrencyCode, "lookUpEditCurrencyCode");
            this.lookUpEditCurrencyCode.Name = "lookUpEditCurrencyCode";
            this.lookUpEditCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrencyCode.Properties.Buttons"))))});
            this.lookUpEditCurrencyCode.Properties.NullText = resources.GetString("lookUpEditCurrencyCode.Properties.NullText");
            // 
            // lookUpEditAgent
            // 
            resources.ApplyResources(this.lookUpEditAgent, "lookUpEditAgent");
            this.lookUpEditAgent.Name = "lookUpEditAgent";
            this.lookUpEditAgent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAgent.Properties.Buttons"))))});
            this.lookUpEditAgent.Properties.NullText = resources.GetString("lookUpEditAgent.Properties.NullText");
            // 
            // textEditNatureOfBusiness
            // 
            resources.ApplyResources(this.textEditNatureOfBusiness, "textEditNatureOfBusiness");
            this.textEditNatureOfBusiness.Name = "textEditNatureOfBusiness";
            this.textEditNatureOfBusiness.Properties.MaxLength = 40;
            // 
            // textEditAttention
            // 
            resources.ApplyResources(this.textEditAttention, "textEditAttention");
            this.textEditAttention.Name = "textEditAttention";
            this.textEditAttention.Properties.MaxLength = 40;
            // 
            // textEditRegisterNo
            // 
            resources.ApplyResources(this.textEditRegisterNo, "textEditRegisterNo");
            this.textEditRegisterNo.Name = "textEditRegisterNo";
            this.textEditRegisterNo.Properties.MaxLength = 12;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // creditControlButton
            // 
            resources.ApplyResources(this.creditControlButton, "creditControlButton");
            this.creditControlButton.Name = "creditControlButton";
            this.creditControlButton.Click += new System.EventHandler(this.creditControlButton_Click);
            // 
            // lookUpEditDisplayTerm
            // 
            resources.ApplyResources(this.lookUpEditDisplayTerm, "lookUpEditDisplayTerm");
            this.lookUpEditDisplayTerm.Name = "lookUpEditDisplayTerm";
            this.lookUpEditDisplayTerm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDisplayTerm.Properties.Buttons"))))});
            this.lookUpEditDisplayTerm.Properties.NullText = resources.GetString("lookUpEditDisplayTerm.Properties.NullText");
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // radioGroupAgingOn
            // 
            resources.ApplyResources(this.radioGroupAgingOn, "radioGroupAgingOn");
            this.radioGroupAgingOn.Name = "radioGroupAgingOn";
            this.radioGroupAgingOn.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupAgingOn.Properties.Appearance.BackColor")));
            this.radioGroupAgingOn.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupAgingOn.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetString("radioGroupAgingOn.Properties.Items"))), resources.GetString("radioGroupAgingOn.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetString("radioGroupAgingOn.Properties.Items2"))), resources.GetString("radioGroupAgingOn.Properties.Items3"))});
            // 
            // radioGroupStatementType
            // 
            resources.ApplyResources(this.radioGroupStatementType, "radioGroupStatementType");
            this.radioGroupStatementType.Name = "radioGroupStatementType";
            this.radioGroupStatementType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupStatementType.Properties.Appearance.BackColor")));
            this.radioGroupStatementType.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupStatementType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetString("radioGroupStatementType.Properties.Items"))), resources.GetString("radioGroupStatementType.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetString("radioGroupStatementType.Properties.Items2"))), resources.GetString("radioGroupStatementType.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetString("radioGroupStatementType.Properties.Items4"))), resources.GetString("radioGroupStatementType.Properties.Items5"))});
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // lookUpEditTaxType
            // 
            resources.ApplyResources(this.lookUpEditTaxType, "lookUpEditTaxType");
            this.lookUpEditTaxType.Name = "lookUpEditTaxType";
            this.lookUpEditTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTaxType.Properties.Buttons"))))});
            this.lookUpEditTaxType.Properties.NullText = resources.GetString("lookUpEditTaxType.Properties.NullText");
            // 
            // labelTaxType
            // 
            resources.ApplyResources(this.labelTaxType, "labelTaxType");
            this.labelTaxType.Name = "labelTaxType";
            // 
            // labelPriceCategory
            // 
            resources.ApplyResources(this.labelPriceCategory, "labelPriceCategory");
            this.labelPriceCategory.Name = "labelPriceCategory";
            // 
            // textEditCompanyName
            // 
            resources.ApplyResources(this.textEditCompanyName, "textEditCompanyName");
            this.textEditCompanyName.Name = "textEditCompanyName";
            this.textEditCompanyName.Properties.MaxLength = 80;
            this.textEditCompanyName.Validated += new System.EventHandler(this.textEditCompanyName_Validated);
            // 
            // textEditDesc2
            // 
            resources.ApplyResources(this.textEditDesc2, "textEditDesc2");
            this.textEditDesc2.Name = "textEditDesc2";
            this.textEditDesc2.Properties.MaxLength = 80;
            this.textEditDesc2.Enter += new System.EventHandler(this.textEditDesc2_Enter);
            // 
            // textEditAccNo
            // 
            resources.ApplyResources(this.textEditAccNo, "textEditAccNo");
            this.textEditAccNo.Name = "textEditAccNo";
            this.textEditAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("textEditAccNo.Properties.Buttons"))), resources.GetString("textEditAccNo.Properties.Buttons1"), ((int)(resources.GetObject("textEditAccNo.Properties.Buttons2"))), ((bool)(resources.GetObject("textEditAccNo.Properties.Buttons3"))), ((bool)(resources.GetObject("textEditAccNo.Properties.Buttons4"))), ((bool)(resources.GetObject("textEditAccNo.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("textEditAccNo.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("textEditAccNo.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("textEditAccNo.Properties.Buttons8"), resources.GetObject("textEditAccNo.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("textEditAccNo.Properties.Buttons10"))), ((bool)(resources.GetObject("textEditAccNo.Properties.Buttons11"))))});
            this.textEditAccNo.Properties.MaxLength = 12;
            this.textEditAccNo.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditAccNo_Properties_ButtonClick);
            // 
            // lookUpEditControlAccNo
            // 
            resources.ApplyResources(this.lookUpEditControlAccNo, "lookUpEditControlAccNo");
            this.lookUpEditControlAccNo.Name = "lookUpEditControlAccNo";
            this.lookUpEditControlAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditControlAccNo.Properties.Buttons"))))});
            this.lookUpEditControlAccNo.Properties.NullText = resources.GetString("lookUpEditControlAccNo.Properties.NullText");
            this.lookUpEditControlAccNo.EditValueChanged += new System.EventHandler(this.lookUpEditControlAccNo_EditValueChanged);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // checkEditIsActive
            // 
            resources.ApplyResources(this.checkEditIsActive, "checkEditIsActive");
            this.checkEditIsActive.Name = "checkEditIsActive";
            this.checkEditIsActive.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditIsActive.Properties.Appearance.BackColor")));
            this.checkEditIsActive.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditIsActive.Properties.Caption = resources.GetString("checkEditIsActive.Properties.Caption");
            this.checkEditIsActive.Properties.ValueChecked = "T";
            this.checkEditIsActive.Properties.ValueUnchecked = "F";
            // 
            // checkEditIsGroupCompany
            // 
            resources.ApplyResources(this.checkEditIsGroupCompany, "checkEditIsGroupCompany");
            this.checkEditIsGroupCompany.Name = "checkEditIsGroupCompany";
            this.checkEditIsGroupCompany.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditIsGroupCompany.Properties.Appearance.BackColor")));
            this.checkEditIsGroupCompany.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditIsGroupCompany.Properties.Caption = resources.GetString("checkEditIsGroupCompany.Properties.Caption");
            this.checkEditIsGroupCompany.Properties.ValueChecked = "T";
            this.checkEditIsGroupCompany.Properties.ValueUnchecked = "F";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageGeneral;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageGeneral,
            this.tabPageContact,
            this.tabPageBranch,
            this.tabPageOthers,
            this.tabPageNote});
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.labelCreditLimit);
            this.tabPageGeneral.Controls.Add(this.textEditDeliverPostCode);
            this.tabPageGeneral.Controls.Add(this.label28);
            this.tabPageGeneral.Controls.Add(this.textEditPostCode);
            this.tabPageGeneral.Controls.Add(this.label27);
            this.tabPageGeneral.Controls.Add(this.textEditWebURL);
            this.tabPageGeneral.Controls.Add(this.label25);
            this.tabPageGeneral.Controls.Add(this.textEditEmailAddress);
            this.tabPageGeneral.Controls.Add(this.textEditFax2);
            this.tabPageGeneral.Controls.Add(this.textEditFax1);
            this.tabPageGeneral.Controls.Add(this.textEditPhone2);
            this.tabPageGeneral.Controls.Add(this.textEditPhone1);
            this.tabPageGeneral.Controls.Add(this.setIdenticalButton);
            this.tabPageGeneral.Controls.Add(this.lookUpEditAreaCode);
            this.tabPageGeneral.Controls.Add(this.textEditDeliverAddr4);
            this.tabPageGeneral.Controls.Add(this.textEditDeliverAddr3);
            this.tabPageGeneral.Controls.Add(this.textEditDeliverAddr2);
            this.tabPageGeneral.Controls.Add(this.textEditDeliverAddr1);
            this.tabPageGeneral.Controls.Add(this.textEditAddress4);
            this.tabPageGeneral.Controls.Add(this.textEditAddress3);
            this.tabPageGeneral.Controls.Add(this.textEditAddress2);
            this.tabPageGeneral.Controls.Add(this.textEditAddress1);
            this.tabPageGeneral.Controls.Add(this.label9);
            this.tabPageGeneral.Controls.Add(this.label8);
            this.tabPageGeneral.Controls.Add(this.label7);
            this.tabPageGeneral.Controls.Add(this.label6);
            this.tabPageGeneral.Controls.Add(this.label5);
            this.tabPageGeneral.Controls.Add(this.label4);
            this.tabPageGeneral.Controls.Add(this.lookUpEditCurrencyCode);
            this.tabPageGeneral.Controls.Add(this.lookUpEditAgent);
            this.tabPageGeneral.Controls.Add(this.textEditNatureOfBusiness);
            this.tabPageGeneral.Controls.Add(this.textEditAttention);
            this.tabPageGeneral.Controls.Add(this.label15);
            this.tabPageGeneral.Controls.Add(this.label14);
            this.tabPageGeneral.Controls.Add(this.label13);
            this.tabPageGeneral.Controls.Add(this.label12);
            this.tabPageGeneral.Controls.Add(this.creditControlButton);
            this.tabPageGeneral.Controls.Add(this.lookUpEditDisplayTerm);
            this.tabPageGeneral.Controls.Add(this.label22);
            this.tabPageGeneral.Controls.Add(this.label21);
            this.tabPageGeneral.Controls.Add(this.radioGroupAgingOn);
            this.tabPageGeneral.Controls.Add(this.radioGroupStatementType);
            this.tabPageGeneral.Controls.Add(this.label16);
            this.tabPageGeneral.Controls.Add(this.groupBox1);
            this.tabPageGeneral.Controls.Add(this.textEditCreditLimit);
            this.tabPageGeneral.Name = "tabPageGeneral";
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            // 
            // labelCreditLimit
            // 
            resources.ApplyResources(this.labelCreditLimit, "labelCreditLimit");
            this.labelCreditLimit.Name = "labelCreditLimit";
            // 
            // textEditDeliverPostCode
            // 
            resources.ApplyResources(this.textEditDeliverPostCode, "textEditDeliverPostCode");
            this.textEditDeliverPostCode.Name = "textEditDeliverPostCode";
            this.textEditDeliverPostCode.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // textEditPostCode
            // 
            resources.ApplyResources(this.textEditPostCode, "textEditPostCode");
            this.textEditPostCode.Name = "textEditPostCode";
            this.textEditPostCode.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // textEditWebURL
            // 
            resources.ApplyResources(this.textEditWebURL, "textEditWebURL");
            this.textEditWebURL.Name = "textEditWebURL";
            this.textEditWebURL.Properties.MaxLength = 80;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // textEditCreditLimit
            // 
            resources.ApplyResources(this.textEditCreditLimit, "textEditCreditLimit");
            this.textEditCreditLimit.Name = "textEditCreditLimit";
            // 
            // tabPageContact
            // 
            this.tabPageContact.Controls.Add(this.contactInfoButton);
            this.tabPageContact.Controls.Add(this.label18);
            this.tabPageContact.Controls.Add(this.memoEditContactInfo);
            this.tabPageContact.Controls.Add(this.label11);
            this.tabPageContact.Controls.Add(this.editContactButton);
            this.tabPageContact.Controls.Add(this.deleteContactButton);
            this.tabPageContact.Controls.Add(this.addContactButton);
            this.tabPageContact.Controls.Add(this.gridControlContact);
            this.tabPageContact.Controls.Add(this.undoContactButton);
            this.tabPageContact.Name = "tabPageContact";
            resources.ApplyResources(this.tabPageContact, "tabPageContact");
            // 
            // contactInfoButton
            // 
            resources.ApplyResources(this.contactInfoButton, "contactInfoButton");
            this.contactInfoButton.Name = "contactInfoButton";
            this.contactInfoButton.Click += new System.EventHandler(this.contactInfoButton_Click);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // memoEditContactInfo
            // 
            resources.ApplyResources(this.memoEditContactInfo, "memoEditContactInfo");
            this.memoEditContactInfo.Name = "memoEditContactInfo";
            this.memoEditContactInfo.UseOptimizedRendering = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // editContactButton
            // 
            resources.ApplyResources(this.editContactButton, "editContactButton");
            this.editContactButton.ImageIndex = 2;
            this.editContactButton.ImageList = this.imageList1;
            this.editContactButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.editContactButton.Name = "editContactButton";
            this.editContactButton.Click += new System.EventHandler(this.editContactButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            // 
            // deleteContactButton
            // 
            resources.ApplyResources(this.deleteContactButton, "deleteContactButton");
            this.deleteContactButton.ImageIndex = 1;
            this.deleteContactButton.ImageList = this.imageList1;
            this.deleteContactButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.deleteContactButton.Name = "deleteContactButton";
            this.deleteContactButton.Click += new System.EventHandler(this.deleteContactButton_Click);
            // 
            // addContactButton
            // 
            resources.ApplyResources(this.addContactButton, "addContactButton");
            this.addContactButton.ImageIndex = 0;
            this.addContactButton.ImageList = this.imageList1;
            this.addContactButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.addContactButton.Name = "addContactButton";
            this.addContactButton.Click += new System.EventHandler(this.addContactButton_Click);
            // 
            // gridControlContact
            // 
            resources.ApplyResources(this.gridControlContact, "gridControlContact");
            this.gridControlContact.MainView = this.gridViewContact;
            this.gridControlContact.Name = "gridControlContact";
            this.gridControlContact.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControlContact.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContact});
            this.gridControlContact.DoubleClick += new System.EventHandler(this.gridViewContact_DoubleClick);
            this.gridControlContact.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlContact_KeyDown);
            // 
            // gridViewContact
            // 
            this.gridViewContact.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDepartment,
            this.gridColumnDirectFax,
            this.gridColumnDirectPhone,
            this.gridColumnEmailAddress,
            this.gridColumnIMAddress,
            this.gridColumnMobilePhone,
            this.gridColumnName,
            this.gridColumnTitle,
            this.gridColumnContactInfo});
            this.gridViewContact.GridControl = this.gridControlContact;
            this.gridViewContact.Name = "gridViewContact";
            this.gridViewContact.OptionsBehavior.Editable = false;
            this.gridViewContact.OptionsCustomization.AllowFilter = false;
            this.gridViewContact.OptionsView.ShowGroupPanel = false;
            this.gridViewContact.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewContact_FocusedRowChanged);
            // 
            // gridColumnDepartment
            // 
            resources.ApplyResources(this.gridColumnDepartment, "gridColumnDepartment");
            this.gridColumnDepartment.FieldName = "Department";
            this.gridColumnDepartment.Name = "gridColumnDepartment";
            // 
            // gridColumnDirectFax
            // 
            resources.ApplyResources(this.gridColumnDirectFax, "gridColumnDirectFax");
            this.gridColumnDirectFax.FieldName = "DirectFax";
            this.gridColumnDirectFax.Name = "gridColumnDirectFax";
            // 
            // gridColumnDirectPhone
            // 
            resources.ApplyResources(this.gridColumnDirectPhone, "gridColumnDirectPhone");
            this.gridColumnDirectPhone.FieldName = "DirectPhone";
            this.gridColumnDirectPhone.Name = "gridColumnDirectPhone";
            // 
            // gridColumnEmailAddress
            // 
            resources.ApplyResources(this.gridColumnEmailAddress, "gridColumnEmailAddress");
            this.gridColumnEmailAddress.FieldName = "EmailAddress";
            this.gridColumnEmailAddress.Name = "gridColumnEmailAddress";
            // 
            // gridColumnIMAddress
            // 
            resources.ApplyResources(this.gridColumnIMAddress, "gridColumnIMAddress");
            this.gridColumnIMAddress.FieldName = "IMAddress";
            this.gridColumnIMAddress.Name = "gridColumnIMAddress";
            // 
            // gridColumnMobilePhone
            // 
            resources.ApplyResources(this.gridColumnMobilePhone, "gridColumnMobilePhone");
            this.gridColumnMobilePhone.FieldName = "MobilePhone";
            this.gridColumnMobilePhone.Name = "gridColumnMobilePhone";
            // 
            // gridColumnName
            // 
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            // 
            // gridColumnTitle
            // 
            resources.ApplyResources(this.gridColumnTitle, "gridColumnTitle");
            this.gridColumnTitle.FieldName = "Title";
            this.gridColumnTitle.Name = "gridColumnTitle";
            // 
            // gridColumnContactInfo
            // 
            resources.ApplyResources(this.gridColumnContactInfo, "gridColumnContactInfo");
            this.gridColumnContactInfo.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnContactInfo.FieldName = "IncludeInContactInfo";
            this.gridColumnContactInfo.Name = "gridColumnContactInfo";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // undoContactButton
            // 
            resources.ApplyResources(this.undoContactButton, "undoContactButton");
            this.undoContactButton.ImageIndex = 3;
            this.undoContactButton.ImageList = this.imageList1;
            this.undoContactButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.undoContactButton.Name = "undoContactButton";
            this.undoContactButton.Click += new System.EventHandler(this.undoContactButton_Click);
            // 
            // tabPageBranch
            // 
            this.tabPageBranch.Controls.Add(this.undoBranchButton);
            this.tabPageBranch.Controls.Add(this.label26);
            this.tabPageBranch.Controls.Add(this.editBranchButton);
            this.tabPageBranch.Controls.Add(this.deleteBranchButton);
            this.tabPageBranch.Controls.Add(this.addBranchButton);
            this.tabPageBranch.Controls.Add(this.gridControlBranch);
            this.tabPageBranch.Name = "tabPageBranch";
            resources.ApplyResources(this.tabPageBranch, "tabPageBranch");
            // 
            // undoBranchButton
            // 
            resources.ApplyResources(this.undoBranchButton, "undoBranchButton");
            this.undoBranchButton.ImageIndex = 3;
            this.undoBranchButton.ImageList = this.imageList1;
            this.undoBranchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.undoBranchButton.Name = "undoBranchButton";
            this.undoBranchButton.Click += new System.EventHandler(this.undoBranchButton_Click);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // editBranchButton
            // 
            resources.ApplyResources(this.editBranchButton, "editBranchButton");
            this.editBranchButton.ImageIndex = 2;
            this.editBranchButton.ImageList = this.imageList1;
            this.editBranchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.editBranchButton.Name = "editBranchButton";
            this.editBranchButton.Click += new System.EventHandler(this.editBranchButton_Click);
            // 
            // deleteBranchButton
            // 
            resources.ApplyResources(this.deleteBranchButton, "deleteBranchButton");
            this.deleteBranchButton.ImageIndex = 1;
            this.deleteBranchButton.ImageList = this.imageList1;
            this.deleteBranchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.deleteBranchButton.Name = "deleteBranchButton";
            this.deleteBranchButton.Click += new System.EventHandler(this.deleteBranchButton_Click);
            // 
            // addBranchButton
            // 
            resources.ApplyResources(this.addBranchButton, "addBranchButton");
            this.addBranchButton.ImageIndex = 0;
            this.addBranchButton.ImageList = this.imageList1;
            this.addBranchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.addBranchButton.Name = "addBranchButton";
            this.addBranchButton.Click += new System.EventHandler(this.addBranchButton_Click);
            // 
            // gridControlBranch
            // 
            resources.ApplyResources(this.gridControlBranch, "gridControlBranch");
            this.gridControlBranch.MainView = this.gridViewBranch;
            this.gridControlBranch.Name = "gridControlBranch";
            this.gridControlBranch.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditBoolean});
            this.gridControlBranch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBranch});
            this.gridControlBranch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlBranch_KeyDown);
            // 
            // gridViewBranch
            // 
            this.gridViewBranch.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnBranchCode,
            this.gridColumnBranchName,
            this.gridColumnContact,
            this.gridColumnPhone1,
            this.gridColumnPhone2,
            this.gridColumnFax1,
            this.gridColumnFax2,
            this.gridColumnSalesAgent,
            this.gridColumnAreaCode,
            this.gridColumnIsActive,
            this.gridColumnAddress1,
            this.gridColumnAddress2,
            this.gridColumnAddress3,
            this.gridColumnAddress4});
            this.gridViewBranch.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewBranch.GridControl = this.gridControlBranch;
            this.gridViewBranch.Name = "gridViewBranch";
            this.gridViewBranch.OptionsBehavior.Editable = false;
            this.gridViewBranch.OptionsCustomization.AllowFilter = false;
            this.gridViewBranch.OptionsView.ShowGroupPanel = false;
            this.gridViewBranch.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewBranch_FocusedRowChanged);
            this.gridViewBranch.DoubleClick += new System.EventHandler(this.gridViewBranch_DoubleClick);
            // 
            // gridColumnBranchCode
            // 
            resources.ApplyResources(this.gridColumnBranchCode, "gridColumnBranchCode");
            this.gridColumnBranchCode.FieldName = "BranchCode";
            this.gridColumnBranchCode.Name = "gridColumnBranchCode";
            // 
            // gridColumnBranchName
            // 
            resources.ApplyResources(this.gridColumnBranchName, "gridColumnBranchName");
            this.gridColumnBranchName.FieldName = "BranchName";
            this.gridColumnBranchName.Name = "gridColumnBranchName";
            // 
            // gridColumnContact
            // 
            resources.ApplyResources(this.gridColumnContact, "gridColumnContact");
            this.gridColumnContact.FieldName = "Contact";
            this.gridColumnContact.Name = "gridColumnContact";
            // 
            // gridColumnPhone1
            // 
            resources.ApplyResources(this.gridColumnPhone1, "gridColumnPhone1");
            this.gridColumnPhone1.FieldName = "Phone1";
            this.gridColumnPhone1.Name = "gridColumnPhone1";
            // 
            // gridColumnPhone2
            // 
            resources.ApplyResources(this.gridColumnPhone2, "gridColumnPhone2");
            this.gridColumnPhone2.FieldName = "Phone2";
            this.gridColumnPhone2.Name = "gridColumnPhone2";
            // 
            // gridColumnFax1
            // 
            resources.ApplyResources(this.gridColumnFax1, "gridColumnFax1");
            this.gridColumnFax1.FieldName = "Fax1";
            this.gridColumnFax1.Name = "gridColumnFax1";
            // 
            // gridColumnFax2
            // 
            resources.ApplyResources(this.gridColumnFax2, "gridColumnFax2");
            this.gridColumnFax2.FieldName = "Fax2";
            this.gridColumnFax2.Name = "gridColumnFax2";
            // 
            // gridColumnSalesAgent
            // 
            resources.ApplyResources(this.gridColumnSalesAgent, "gridColumnSalesAgent");
            this.gridColumnSalesAgent.FieldName = "SalesAgent";
            this.gridColumnSalesAgent.Name = "gridColumnSalesAgent";
            // 
            // gridColumnAreaCode
            // 
            resources.ApplyResources(this.gridColumnAreaCode, "gridColumnAreaCode");
            this.gridColumnAreaCode.FieldName = "AreaCode";
            this.gridColumnAreaCode.Name = "gridColumnAreaCode";
            // 
            // gridColumnIsActive
            // 
            resources.ApplyResources(this.gridColumnIsActive, "gridColumnIsActive");
            this.gridColumnIsActive.ColumnEdit = this.repositoryItemCheckEditBoolean;
            this.gridColumnIsActive.FieldName = "IsActive";
            this.gridColumnIsActive.Name = "gridColumnIsActive";
            // 
            // repositoryItemCheckEditBoolean
            // 
            resources.ApplyResources(this.repositoryItemCheckEditBoolean, "repositoryItemCheckEditBoolean");
            this.repositoryItemCheckEditBoolean.Name = "repositoryItemCheckEditBoolean";
            this.repositoryItemCheckEditBoolean.ValueChecked = "T";
            this.repositoryItemCheckEditBoolean.ValueUnchecked = "F";
            // 
            // gridColumnAddress1
            // 
            resources.ApplyResources(this.gridColumnAddress1, "gridColumnAddress1");
            this.gridColumnAddress1.FieldName = "Address1";
            this.gridColumnAddress1.Name = "gridColumnAddress1";
            // 
            // gridColumnAddress2
            // 
            resources.ApplyResources(this.gridColumnAddress2, "gridColumnAddress2");
            this.gridColumnAddress2.FieldName = "Address2";
            this.gridColumnAddress2.Name = "gridColumnAddress2";
            // 
            // gridColumnAddress3
            // 
            resources.ApplyResources(this.gridColumnAddress3, "gridColumnAddress3");
            this.gridColumnAddress3.FieldName = "Address3";
            this.gridColumnAddress3.Name = "gridColumnAddress3";
            // 
            // gridColumnAddress4
            // 
            resources.ApplyResources(this.gridColumnAddress4, "gridColumnAddress4");
            this.gridColumnAddress4.FieldName = "Address4";
            this.gridColumnAddress4.Name = "gridColumnAddress4";
            // 
            // tabPageOthers
            // 
            this.tabPageOthers.Controls.Add(this.lookUpEditRoundingMethod);
            this.tabPageOthers.Controls.Add(this.lblRoundingMethod);
            this.tabPageOthers.Controls.Add(this.dateEditExpiryDate);
            this.tabPageOthers.Controls.Add(this.textEditExemptNo);
            this.tabPageOthers.Controls.Add(this.label20);
            this.tabPageOthers.Controls.Add(this.label19);
            this.tabPageOthers.Controls.Add(this.groupBox4);
            this.tabPageOthers.Controls.Add(this.externalLinkBox1);
            this.tabPageOthers.Name = "tabPageOthers";
            resources.ApplyResources(this.tabPageOthers, "tabPageOthers");
            // 
            // lookUpEditRoundingMethod
            // 
            resources.ApplyResources(this.lookUpEditRoundingMethod, "lookUpEditRoundingMethod");
            this.lookUpEditRoundingMethod.Name = "lookUpEditRoundingMethod";
            this.lookUpEditRoundingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditRoundingMethod.Properties.Buttons"))))});
            // 
            // lblRoundingMethod
            // 
            resources.ApplyResources(this.lblRoundingMethod, "lblRoundingMethod");
            this.lblRoundingMethod.Name = "lblRoundingMethod";
            // 
            // dateEditExpiryDate
            // 
            resources.ApplyResources(this.dateEditExpiryDate, "dateEditExpiryDate");
            this.dateEditExpiryDate.Name = "dateEditExpiryDate";
            this.dateEditExpiryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditExpiryDate.Properties.Buttons"))))});
            this.dateEditExpiryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditExpiryDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // textEditExemptNo
            // 
            resources.ApplyResources(this.textEditExemptNo, "textEditExemptNo");
            this.textEditExemptNo.Name = "textEditExemptNo";
            this.textEditExemptNo.Properties.MaxLength = 60;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.lookUpEditPaymentWithholdingTaxCode);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.lookUpEditReceiptWithholdingTaxCode);
            this.groupBox4.Controls.Add(this.checkEditIsTaxRegistered);
            this.groupBox4.Controls.Add(this.lblSelfBilledApprovalNo);
            this.groupBox4.Controls.Add(this.textEditSelfBilledApprovalNo);
            this.groupBox4.Controls.Add(this.checkEditInclusiveTax);
            this.groupBox4.Controls.Add(this.textEditDetailDiscount);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.dateEditGSTStatusVerifiedDate);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.textEditDiscountPercent);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.textEditTaxRegisterNo);
            this.groupBox4.Controls.Add(this.checkEditCalcDiscountOnUnitPrice);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.label31);
            this.groupBox4.Controls.Add(this.panelBonusPoint);
            this.groupBox4.Controls.Add(this.lookUpEditPriceCategory);
            this.groupBox4.Controls.Add(this.labelAccountGroup);
            this.groupBox4.Controls.Add(this.lookUpEditAccountGroup);
            this.groupBox4.Controls.Add(this.lookUpEditTaxType);
            this.groupBox4.Controls.Add(this.labelTaxType);
            this.groupBox4.Controls.Add(this.labelPriceCategory);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // lookUpEditPaymentWithholdingTaxCode
            // 
            resources.ApplyResources(this.lookUpEditPaymentWithholdingTaxCode, "lookUpEditPaymentWithholdingTaxCode");
            this.lookUpEditPaymentWithholdingTaxCode.Name = "lookUpEditPaymentWithholdingTaxCode";
            this.lookUpEditPaymentWithholdingTaxCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditPaymentWithholdingTaxCode.Properties.Buttons"))))});
            this.lookUpEditPaymentWithholdingTaxCode.Properties.NullText = resources.GetString("lookUpEditPaymentWithholdingTaxCode.Properties.NullText");
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // lookUpEditReceiptWithholdingTaxCode
            // 
            resources.ApplyResources(this.lookUpEditReceiptWithholdingTaxCode, "lookUpEditReceiptWithholdingTaxCode");
            this.lookUpEditReceiptWithholdingTaxCode.Name = "lookUpEditReceiptWithholdingTaxCode";
            this.lookUpEditReceiptWithholdingTaxCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditReceiptWithholdingTaxCode.Properties.Buttons"))))});
            this.lookUpEditReceiptWithholdingTaxCode.Properties.NullText = resources.GetString("lookUpEditReceiptWithholdingTaxCode.Properties.NullText");
            // 
            // checkEditIsTaxRegistered
            // 
            resources.ApplyResources(this.checkEditIsTaxRegistered, "checkEditIsTaxRegistered");
            this.checkEditIsTaxRegistered.Name = "checkEditIsTaxRegistered";
            this.checkEditIsTaxRegistered.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditIsTaxRegistered.Properties.Appearance.BackColor")));
            this.checkEditIsTaxRegistered.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditIsTaxRegistered.Properties.Caption = resources.GetString("checkEditIsTaxRegistered.Properties.Caption");
            this.checkEditIsTaxRegistered.Properties.ValueChecked = "T";
            this.checkEditIsTaxRegistered.Properties.ValueUnchecked = "F";
            // 
            // lblSelfBilledApprovalNo
            // 
            resources.ApplyResources(this.lblSelfBilledApprovalNo, "lblSelfBilledApprovalNo");
            this.lblSelfBilledApprovalNo.Name = "lblSelfBilledApprovalNo";
            // 
            // textEditSelfBilledApprovalNo
            // 
            resources.ApplyResources(this.textEditSelfBilledApprovalNo, "textEditSelfBilledApprovalNo");
            this.textEditSelfBilledApprovalNo.Name = "textEditSelfBilledApprovalNo";
            // 
            // checkEditInclusiveTax
            // 
            resources.ApplyResources(this.checkEditInclusiveTax, "checkEditInclusiveTax");
            this.checkEditInclusiveTax.Name = "checkEditInclusiveTax";
            this.checkEditInclusiveTax.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditInclusiveTax.Properties.Appearance.BackColor")));
            this.checkEditInclusiveTax.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditInclusiveTax.Properties.Caption = resources.GetString("checkEditInclusiveTax.Properties.Caption");
            this.checkEditInclusiveTax.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.checkEditInclusiveTax.Properties.ValueChecked = "T";
            this.checkEditInclusiveTax.Properties.ValueUnchecked = "F";
            // 
            // textEditDetailDiscount
            // 
            resources.ApplyResources(this.textEditDetailDiscount, "textEditDetailDiscount");
            this.textEditDetailDiscount.Name = "textEditDetailDiscount";
            this.textEditDetailDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.textEditDetailDiscount_Validating);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // dateEditGSTStatusVerifiedDate
            // 
            resources.ApplyResources(this.dateEditGSTStatusVerifiedDate, "dateEditGSTStatusVerifiedDate");
            this.dateEditGSTStatusVerifiedDate.Name = "dateEditGSTStatusVerifiedDate";
            this.dateEditGSTStatusVerifiedDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditGSTStatusVerifiedDate.Properties.Buttons"))))});
            this.dateEditGSTStatusVerifiedDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditGSTStatusVerifiedDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // textEditDiscountPercent
            // 
            resources.ApplyResources(this.textEditDiscountPercent, "textEditDiscountPercent");
            this.textEditDiscountPercent.Name = "textEditDiscountPercent";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // textEditTaxRegisterNo
            // 
            resources.ApplyResources(this.textEditTaxRegisterNo, "textEditTaxRegisterNo");
            this.textEditTaxRegisterNo.Name = "textEditTaxRegisterNo";
            this.textEditTaxRegisterNo.Properties.MaxLength = 20;
            // 
            // checkEditCalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.checkEditCalcDiscountOnUnitPrice, "checkEditCalcDiscountOnUnitPrice");
            this.checkEditCalcDiscountOnUnitPrice.Name = "checkEditCalcDiscountOnUnitPrice";
            this.checkEditCalcDiscountOnUnitPrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditCalcDiscountOnUnitPrice.Properties.Appearance.BackColor")));
            this.checkEditCalcDiscountOnUnitPrice.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditCalcDiscountOnUnitPrice.Properties.Caption = resources.GetString("checkEditCalcDiscountOnUnitPrice.Properties.Caption");
            this.checkEditCalcDiscountOnUnitPrice.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.checkEditCalcDiscountOnUnitPrice.Properties.ValueChecked = "T";
            this.checkEditCalcDiscountOnUnitPrice.Properties.ValueUnchecked = "F";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // panelBonusPoint
            // 
            this.panelBonusPoint.Controls.Add(this.labelHasBonusPoint);
            this.panelBonusPoint.Controls.Add(this.checkEditHasBonusPoint);
            this.panelBonusPoint.Controls.Add(this.textEditOpeningBonusPoint);
            this.panelBonusPoint.Controls.Add(this.labelOpeningBonusPoint);
            resources.ApplyResources(this.panelBonusPoint, "panelBonusPoint");
            this.panelBonusPoint.Name = "panelBonusPoint";
            // 
            // labelHasBonusPoint
            // 
            resources.ApplyResources(this.labelHasBonusPoint, "labelHasBonusPoint");
            this.labelHasBonusPoint.Name = "labelHasBonusPoint";
            // 
            // checkEditHasBonusPoint
            // 
            resources.ApplyResources(this.checkEditHasBonusPoint, "checkEditHasBonusPoint");
            this.checkEditHasBonusPoint.Name = "checkEditHasBonusPoint";
            this.checkEditHasBonusPoint.Properties.Caption = resources.GetString("checkEditHasBonusPoint.Properties.Caption");
            this.checkEditHasBonusPoint.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEditHasBonusPoint.Properties.GlyphAlignment")));
            this.checkEditHasBonusPoint.Properties.ValueChecked = "T";
            this.checkEditHasBonusPoint.Properties.ValueUnchecked = "F";
            this.checkEditHasBonusPoint.EditValueChanged += new System.EventHandler(this.checkEditHasBonusPoint_EditValueChanged);
            // 
            // textEditOpeningBonusPoint
            // 
            resources.ApplyResources(this.textEditOpeningBonusPoint, "textEditOpeningBonusPoint");
            this.textEditOpeningBonusPoint.Name = "textEditOpeningBonusPoint";
            // 
            // labelOpeningBonusPoint
            // 
            resources.ApplyResources(this.labelOpeningBonusPoint, "labelOpeningBonusPoint");
            this.labelOpeningBonusPoint.Name = "labelOpeningBonusPoint";
            // 
            // lookUpEditPriceCategory
            // 
            resources.ApplyResources(this.lookUpEditPriceCategory, "lookUpEditPriceCategory");
            this.lookUpEditPriceCategory.Name = "lookUpEditPriceCategory";
            this.lookUpEditPriceCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditPriceCategory.Properties.Buttons"))))});
            this.lookUpEditPriceCategory.Properties.NullText = resources.GetString("lookUpEditPriceCategory.Properties.NullText");
            // 
            // labelAccountGroup
            // 
            resources.ApplyResources(this.labelAccountGroup, "labelAccountGroup");
            this.labelAccountGroup.Name = "labelAccountGroup";
            // 
            // lookUpEditAccountGroup
            // 
            resources.ApplyResources(this.lookUpEditAccountGroup, "lookUpEditAccountGroup");
            this.lookUpEditAccountGroup.Name = "lookUpEditAccountGroup";
            this.lookUpEditAccountGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAccountGroup.Properties.Buttons"))))});
            this.lookUpEditAccountGroup.Properties.NullText = resources.GetString("lookUpEditAccountGroup.Properties.NullText");
            // 
            // externalLinkBox1
            // 
            resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
            this.externalLinkBox1.Name = "externalLinkBox1";
            // 
            // tabPageNote
            // 
            this.tabPageNote.Controls.Add(this.richTextBoxNote);
            this.tabPageNote.Name = "tabPageNote";
            resources.ApplyResources(this.tabPageNote, "tabPageNote");
            // 
            // richTextBoxNote
            // 
            resources.ApplyResources(this.richTextBoxNote, "richTextBoxNote");
            this.richTextBoxNote.Name = "richTextBoxNote";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.editMenu,
            this.iUndo,
            this.iCopy,
            this.iPaste,
            this.barSubItem1,
            this.barButtonItemCopyFromOtherDebtor,
            this.barButtonItemCopyToNewDebtor});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.editMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // editMenu
            // 
            resources.ApplyResources(this.editMenu, "editMenu");
            this.editMenu.Id = 0;
            this.editMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iUndo),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPaste)});
            this.editMenu.Name = "editMenu";
            this.editMenu.Popup += new System.EventHandler(this.editMenu_Popup);
            // 
            // iUndo
            // 
            resources.ApplyResources(this.iUndo, "iUndo");
            this.iUndo.Id = 1;
            this.iUndo.Name = "iUndo";
            this.iUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndo_ItemClick);
            // 
            // iCopy
            // 
            resources.ApplyResources(this.iCopy, "iCopy");
            this.iCopy.Id = 2;
            this.iCopy.Name = "iCopy";
            this.iCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCopy_ItemClick);
            // 
            // iPaste
            // 
            resources.ApplyResources(this.iPaste, "iPaste");
            this.iPaste.Id = 3;
            this.iPaste.Name = "iPaste";
            this.iPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPaste_ItemClick);
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 4;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyFromOtherDebtor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyToNewDebtor)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.Popup += new System.EventHandler(this.barSubItem1_Popup);
            // 
            // barButtonItemCopyFromOtherDebtor
            // 
            resources.ApplyResources(this.barButtonItemCopyFromOtherDebtor, "barButtonItemCopyFromOtherDebtor");
            this.barButtonItemCopyFromOtherDebtor.Id = 5;
            this.barButtonItemCopyFromOtherDebtor.Name = "barButtonItemCopyFromOtherDebtor";
            this.barButtonItemCopyFromOtherDebtor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyFromOtherDebtor_ItemClick);
            // 
            // barButtonItemCopyToNewDebtor
            // 
            resources.ApplyResources(this.barButtonItemCopyToNewDebtor, "barButtonItemCopyToNewDebtor");
            this.barButtonItemCopyToNewDebtor.Id = 6;
            this.barButtonItemCopyToNewDebtor.Name = "barButtonItemCopyToNewDebtor";
            this.barButtonItemCopyToNewDebtor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyToNewDebtor_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // checkEditAfterSave
            // 
            resources.ApplyResources(this.checkEditAfterSave, "checkEditAfterSave");
            this.checkEditAfterSave.Name = "checkEditAfterSave";
            this.checkEditAfterSave.Properties.Caption = resources.GetString("checkEditAfterSave.Properties.Caption");
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // labelCreatedTimeLabel
            // 
            resources.ApplyResources(this.labelCreatedTimeLabel, "labelCreatedTimeLabel");
            this.labelCreatedTimeLabel.Name = "labelCreatedTimeLabel";
            // 
            // labelCreatedTime
            // 
            resources.ApplyResources(this.labelCreatedTime, "labelCreatedTime");
            this.labelCreatedTime.Name = "labelCreatedTime";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelCreatedTime);
            this.panelControl1.Controls.Add(this.labelCreatedTimeLabel);
            this.panelControl1.Controls.Add(this.lookUpEditDebtorType);
            this.panelControl1.Controls.Add(this.label24);
            this.panelControl1.Controls.Add(this.checkEditAfterSave);
            this.panelControl1.Controls.Add(this.closeButton);
            this.panelControl1.Controls.Add(this.deleteButton);
            this.panelControl1.Controls.Add(this.editButton);
            this.panelControl1.Controls.Add(this.tabControl1);
            this.panelControl1.Controls.Add(this.checkEditIsActive);
            this.panelControl1.Controls.Add(this.cancelButton);
            this.panelControl1.Controls.Add(this.okButton);
            this.panelControl1.Controls.Add(this.lookUpEditControlAccNo);
            this.panelControl1.Controls.Add(this.textEditAccNo);
            this.panelControl1.Controls.Add(this.textEditDesc2);
            this.panelControl1.Controls.Add(this.textEditCompanyName);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.checkEditIsGroupCompany);
            this.panelControl1.Controls.Add(this.textEditRegisterNo);
            this.panelControl1.Controls.Add(this.label10);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelControl1_MouseDown);
            // 
            // lookUpEditDebtorType
            // 
            resources.ApplyResources(this.lookUpEditDebtorType, "lookUpEditDebtorType");
            this.lookUpEditDebtorType.Name = "lookUpEditDebtorType";
            this.lookUpEditDebtorType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDebtorType.Properties.Buttons"))))});
            this.lookUpEditDebtorType.Properties.NullText = resources.GetString("lookUpEditDebtorType.Properties.NullText");
            // 
            // FormDebtorEdit
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormDebtorEdit";
            this.Activated += new System.EventHandler(this.FormDebtorEdit_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormDebtorEdit_Closing);
            this.Deactivate += new System.EventHandler(this.FormDebtorEdit_Deactivate);
            this.Load += new System.EventHandler(this.FormDebtorEdit_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormDebtorEdit_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormDebtorEdit_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDebtorEdit_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAreaCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNatureOfBusiness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRegisterNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAgingOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditControlAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverPostCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPostCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWebURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCreditLimit.Properties)).EndInit();
            this.tabPageContact.ResumeLayout(false);
            this.tabPageContact.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditContactInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.tabPageBranch.ResumeLayout(false);
            this.tabPageBranch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBoolean)).EndInit();
            this.tabPageOthers.ResumeLayout(false);
            this.tabPageOthers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRoundingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExemptNo.Properties)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPaymentWithholdingTaxCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditReceiptWithholdingTaxCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsTaxRegistered.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSelfBilledApprovalNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditInclusiveTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDetailDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditGSTStatusVerifiedDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditGSTStatusVerifiedDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDiscountPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTaxRegisterNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCalcDiscountOnUnitPrice.Properties)).EndInit();
            this.panelBonusPoint.ResumeLayout(false);
            this.panelBonusPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditHasBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOpeningBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccountGroup.Properties)).EndInit();
            this.tabPageNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfterSave.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorType.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
