/*
 * Shows a dialog where the user picks source sales documents (Full tab) or individual detail lines
 * with new quantities (Partial tab) to pull into the current SalesDocument. The constructor checks
 * two event-args types by reflection, applies module, UDF and layout settings, restores the last
 * tab and loads only that tab's data. Init_Full and Init_Partial each build their table through
 * SalesTransferHelper once, pass it to the document's script hooks InitFullTransfer or
 * InitPartialTransfer, then bind it to the grid. On OK, the helper verifies the selection and the
 * document's InternalFullTransfer or InternalPartialTransfer does the transfer. The Partial tab's
 * debtor and document-number buttons build the view's RowFilter from a captured base filter plus
 * two toggle strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// btnOK carries DialogResult.OK, so the dialog closes after the OK handler unless that handler
    /// sets DialogResult to None, which it does when validation fails or nothing can be
    /// transferred.
    /// </summary>
    public class FormSalesDocumentTransfer : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit checkEditTransferDoc;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtFullTransferOption;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Transfer;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_UOM;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton sBtnFilterDocNo;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCheckAll;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFilter;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColAgent;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColAttention;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDate;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDeliverContact;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDeliverFax1;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDeliverPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColFax1;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColInvAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColInvAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColInvAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColInvAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColRef;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColRefDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColRemark1;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColRemark2;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColRemark3;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColRemark4;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColSalesExemptionExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColSalesExemptionNo;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColXfer;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColDate;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColDebtorName;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColLocation;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColNewFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColNewQty;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColNewUOM;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColNumbering;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColOrgFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColOrgQty;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColOrgUOM;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColRefDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColRemainingFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColRemainingSmallestQty;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColRemainQty;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColRemainUOM;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColXfer;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColYourPODate;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColYourPONo;
        private DevExpress.XtraGrid.GridControl gcFull;
        private DevExpress.XtraGrid.GridControl gcPartial;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFull;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPartial;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageFull;
        private DevExpress.XtraTab.XtraTabPage tabPagePartial;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn gvFullColSalesLocation;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn gvPartialColOnHandQtyAfterCSGN;
        private CYDETOR.Data.DBSetting myDBSetting;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        private CYDETOR.TelroNex.Stock.StockHelper myStockHelper;
        /// <summary>
        /// Target document that receives the transfer; its detail table and script object are used
        /// throughout.
        /// </summary>
        private SalesDocument myDocument;
        /// <summary>
        /// Null until Init_Partial first runs; the null doubles as the "not loaded yet" flag that
        /// makes repeated Init_Partial calls no-ops.
        /// </summary>
        private DataTable myDataTablePartial = null;
        /// <summary>
        /// Null until Init_Full first runs; ReloadAllColumns sets it back to null to force a
        /// rebuild.
        /// </summary>
        private DataTable myDataTableFull = null;
        /// <summary>
        /// Detail table of the target document, read once in the constructor to restore the
        /// previously used FullTransferOption.
        /// </summary>
        private DataTable myDetailTable = null;
        private ItemUOMLookupEditBuilder myItemUOMLookupEditBuilder = null;
        private TransferFrom myTransferFrom;
        /// <summary>
        /// Base RowFilter taken from the helper's partial table at load; every debtor or DocNo
        /// filter is appended to it, and turning both off restores it.
        /// </summary>
        private string myFilterString = null;
        /// <summary>
        /// Verified in the constructor to expose the seven-argument constructor that Init_Full
        /// invokes by reflection.
        /// </summary>
        private Type myFormFullTransferEventArgsType;
        /// <summary>
        /// Verified in the constructor to expose the six-argument constructor that Init_Partial
        /// invokes; it has no TransferFrom argument.
        /// </summary>
        private Type myFormPartialTransferEventArgsType;
        private SalesTransferHelper mySalesTransferHelper;

        /// <summary>
        /// Empty means the debtor filter is off; otherwise it holds a clause such as " DebtorCode =
        /// 'C1'" that is appended to myFilterString.
        /// </summary>
        private string myDebtorFilterString = "";
        /// <summary>
        /// Empty means the DocNo filter is off; it is combined with the debtor clause in the same
        /// way.
        /// </summary>
        private string myDocNoFilterString = "";

        #region Constructor

        public FormSalesDocumentTransfer(CYDETOR.Data.DBSetting dbSetting, SalesDocument doc, TransferFrom transferfrom,
            Type formFullTransferEventArgsType, Type formPartialTransferEventArgsType)
        {
            #region Verify Event Args Type
            // These checks fail early so the reflection lookups in Init_Full and Init_Partial
            // cannot return null later. Each parameter list here must match, type for type, the
            // argument list those methods pass.
            if (formFullTransferEventArgsType == null)
            {
                throw new ArgumentNullException("formFullTransferEventArgsType");
            }
            if (!formFullTransferEventArgsType.IsSubclassOf(typeof(FormFullTransferEventArgs)))
            {
                throw new ArgumentException("formFullTransferEventArgsType should be a type of FormFullTransferEventArgs", "formFullTransferEventArgsType");
            }
            // The first parameter type is doc's runtime type, so a null doc throws
            // NullReferenceException here, before any control exists.
            if (formFullTransferEventArgsType.GetConstructor(new Type[] { doc.GetType(), typeof(DevExpress.XtraEditors.PanelControl), typeof(DevExpress.XtraGrid.GridControl), typeof(DevExpress.XtraTab.XtraTabControl), typeof(DevExpress.XtraEditors.PanelControl), typeof(DataTable), typeof(CYDETOR.TelroNex.Invoicing.Sales.TransferFrom) }) == null)
            {
                throw new ArgumentException("formFullTransferEventArgsType does not have a correct constructor.");
            }

            if (formPartialTransferEventArgsType == null)
            {
                throw new ArgumentNullException("formPartialTransferEventArgsType");
            }
            if (!formPartialTransferEventArgsType.IsSubclassOf(typeof(FormPartialTransferEventArgs)))
            {
                throw new ArgumentException("formPartialTransferEventArgsType should be a type of FormPartialTransferEventArgs", "formPartialTransferEventArgsType");
            }
            if (formPartialTransferEventArgsType.GetConstructor(new Type[] { doc.GetType(), typeof(DevExpress.XtraEditors.PanelControl), typeof(DevExpress.XtraGrid.GridControl), typeof(DevExpress.XtraTab.XtraTabControl), typeof(DevExpress.XtraEditors.PanelControl), typeof(DataTable) }) == null)
            {
                throw new ArgumentException("formPartialTransferEventArgsType does not have a correct constructor.");
            }
            #endregion

            // Creates all controls and wires their events; the SelectedPageChanged handler is live
            // from this point on.
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = TelroNex.Application.Icon;

            // Forces both views to initialize before any data is bound, so the UDF setup and the
            // column loops below work on ready views.
            gcFull.ForceInitialize();
            gcPartial.ForceInitialize();

            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);

            this.myStockHelper = StockHelper.Create(this.myDBSetting);

            // myDetailTable is read from the document right away because the FullTransferOption
            // restore below depends on it.
            this.myDocument = (SalesDocument)doc;
            myDetailTable = myDocument.DataTableDetail;
            myTransferFrom = transferfrom;

            myFormFullTransferEventArgsType = formFullTransferEventArgsType;
            myFormPartialTransferEventArgsType = formPartialTransferEventArgsType;

            // The helper holds the full and partial tables and all selection and verify logic;
            // every later step reads through it.
            mySalesTransferHelper = SalesTransferHelper.Create(myDBSetting, myTransferFrom, myDocument);

            // The partial debtor column is shown only when the target has no debtor yet: an empty
            // code shows it, "C001" hides it.
            gvPartialColDebtorCode.Visible = (myDocument.DebtorCode.ToString().Length == 0);

            // FOC columns are hidden for quotation transfers, and for any source when the FOC
            // module is disabled.
            if (transferfrom == TransferFrom.Quotation || (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.FOC.Enable))
            {
                DisableFOCColumn();
            }

            // Partial rows get the "<code>DTL" detail UDF columns, while full rows get the header
            // UDF columns for the same code.
            string formCode = TransferHelper.TransferFromToDocumentType(transferfrom);

            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            udfUtil.SetupGrid(gvPartial, string.Format("{0}DTL", formCode));
            udfUtil.SetupGrid(gvFull, formCode);
            #region "Title Setting"
            if (transferfrom == TransferFrom.Quotation)
                this.Text = Localizer.GetString(FormSalesDocumentTransferStringId.Code_TransferFromQuotation);
            else
                if (transferfrom == TransferFrom.SalesOrder)
                    this.Text = Localizer.GetString(FormSalesDocumentTransferStringId.Code_TransferFromSalesOrder);
                else
                    if (transferfrom == TransferFrom.DeliveryOrder)
                        this.Text = Localizer.GetString(FormSalesDocumentTransferStringId.Code_TransferFromDeliveryOrder);
                    else
                        this.Text = Localizer.GetString(FormSalesDocumentTransferStringId.Code_TransferFromInvoice);

            #endregion

            // UDF columns in both grids are display-only; only the Transfer, NewQty, NewUOM and
            // NewFOCQty columns stay editable here.
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gvPartial.Columns)
            {
                if (column.FieldName.StartsWith("UDF_"))
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                }
            }

            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gvFull.Columns)
            {
                if (column.FieldName.StartsWith("UDF_"))
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                }
            }

            // Uses the first detail row that has a non-null FullTransferOption: "1" maps to
            // NewDocument, "2" to AutoMergeExistingDocument, "3" to ExistingDocument. Any other
            // value leaves the combo index unchanged, and no such row means NewDocument.
            if (myDetailTable.Select("FullTransferOption is not null").Length > 0)
            {
                string res = myDetailTable.Select("FullTransferOption is not null")[0]["FullTransferOption"].ToString();
                if (res == "1")
                    cbEdtFullTransferOption.SelectedIndex = (int)FullTransferOption.NewDocument;
                else if (res == "2")
                    cbEdtFullTransferOption.SelectedIndex = (int)FullTransferOption.AutoMergeExistingDocument;
                else if (res == "3")
                    cbEdtFullTransferOption.SelectedIndex = (int)FullTransferOption.ExistingDocument;
            }
            else
                cbEdtFullTransferOption.SelectedIndex = (int)FullTransferOption.NewDocument;

            // The express edition hides the Partial tab; the index check below also forces the
            // Full page, so the hidden page can never be the one selected.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                tabPagePartial.PageVisible = false;
            }

            // A stored index outside 0..1 (for example -1 or 2) falls back to Full.
            int tabPageIndex = FormTransferableSetting.GetTabPageIndex();
            if (tabPageIndex < 0 || tabPageIndex > 1 || CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                tabPageIndex = (int)TabPageIndex.Full;
            }
            // If this changes the page, SelectedPageChanged may already load that tab here; the
            // null guard in Init_Full and Init_Partial turns the later call into a no-op.
            tabControl1.SelectedTabPageIndex = tabPageIndex;

            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvPartial);
            // Only the full grid's customizer receives ReloadAllColumns as a callback, so only
            // that grid rebuilds its table when its layout changes.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvFull,
                new EventHandler(ReloadAllColumns));

            InitFormControls();

            // Only the visible tab is loaded now; the other is loaded the first time the user
            // switches to it.
            if (tabPageIndex == (int)TabPageIndex.Full)
            {
                Init_Full();
            }
            else
            {
                Init_Partial();
            }
        }
        #endregion
        #region Release Resource

        /// <summary>
        /// Saves the selected tab before anything is torn down. The null check covers a form whose
        /// constructor threw during argument validation, before InitializeComponent created any
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (tabControl1 != null)
                FormTransferableSetting.SaveTabPageIndex(tabControl1.SelectedTabPageIndex);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Both grids share the same Transfer check editor and UOM lookup. The check editor's
        /// EditValueChanged handler therefore fires for edits in either grid.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.gvPartialColNewQty = new DevExpress.XtraGrid.Columns.GridColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesDocumentTransfer));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageFull = new DevExpress.XtraTab.XtraTabPage();
            this.gcFull = new DevExpress.XtraGrid.GridControl();
            this.gvFull = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gvFullColXfer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Transfer = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gvFullColDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDeliverPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDeliverFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColDeliverContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColSalesExemptionNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColSalesExemptionExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvFullColSalesLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_UOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.cbEdtFullTransferOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.tabPagePartial = new DevExpress.XtraTab.XtraTabPage();
            this.gcPartial = new DevExpress.XtraGrid.GridControl();
            this.gvPartial = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gvPartialColXfer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColNewUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColRemainQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColRemainUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColOrgQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColOrgUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColNumbering = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColRemainingSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColNewFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColRemainingFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColOrgFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColYourPONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColYourPODate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPartialColOnHandQtyAfterCSGN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sBtnFilterDocNo = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFilter = new DevExpress.XtraEditors.SimpleButton();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.checkEditTransferDoc = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageFull.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transfer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtFullTransferOption.Properties)).BeginInit();
            this.tabPagePartial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPartial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPartial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTransferDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvPartialColNewQty
            // 
            this.gvPartialColNewQty.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPartialColNewQty.AppearanceCell.ForeColor")));
            this.gvPartialColNewQty.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gvPartialColNewQty, "gvPartialColNewQty");
            this.gvPartialColNewQty.FieldName = "NewQty";
            this.gvPartialColNewQty.Name = "gvPartialColNewQty";
            this.gvPartialColNewQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gvPartialColNewQty.OptionsFilter.AllowFilter = false;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageFull;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageFull,
            this.tabPagePartial});
            this.tabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl1_SelectedPageChanged);
            // 
            // tabPageFull
            // 
            this.tabPageFull.Controls.Add(this.gcFull);
            this.tabPageFull.Controls.Add(this.panel2);
            this.tabPageFull.Name = "tabPageFull";
            resources.ApplyResources(this.tabPageFull, "tabPageFull");
            // 
            // gcFull
            // 
            resources.ApplyResources(this.gcFull, "gcFull");
            // 
            // gcFull.EmbeddedNavigator
            // 
            this.gcFull.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gcFull.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcFull.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gcFull.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcFull.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gcFull.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcFull.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gcFull.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcFull.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gcFull.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcFull.MainView = this.gvFull;
            this.gcFull.Name = "gcFull";
            this.gcFull.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Transfer,
            this.repositoryItemLookUpEdit_UOM});
            this.gcFull.UseEmbeddedNavigator = true;
            this.gcFull.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFull});
            // 
            // gvFull
            // 
            this.gvFull.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gvFullColXfer,
            this.gvFullColDebtorCode,
            this.gvFullColDocNo,
            this.gvFullColDate,
            this.gvFullCompanyName,
            this.gvFullColAgent,
            this.gvFullColDisplayTerm,
            this.gvFullColNetTotal,
            this.gvFullColPhone1,
            this.gvFullColFax1,
            this.gvFullColAttention,
            this.gvFullColDescription,
            this.gvFullColBranchCode,
            this.gvFullColInvAddr1,
            this.gvFullColInvAddr2,
            this.gvFullColInvAddr3,
            this.gvFullColInvAddr4,
            this.gvFullColDeliverAddr1,
            this.gvFullColDeliverAddr2,
            this.gvFullColDeliverAddr3,
            this.gvFullColDeliverAddr4,
            this.gvFullColDeliverPhone1,
            this.gvFullColDeliverFax1,
            this.gvFullColDeliverContact,
            this.gvFullColSalesExemptionNo,
            this.gvFullColSalesExemptionExpiryDate,
            this.gvFullColRemark1,
            this.gvFullColRemark2,
            this.gvFullColRemark3,
            this.gvFullColRemark4,
            this.gvFullColRefDocNo,
            this.gvFullColRef,
            this.gvFullColSalesLocation});
            this.gvFull.CustomizationFormBounds = new System.Drawing.Rectangle(592, 368, 216, 178);
            this.gvFull.GridControl = this.gcFull;
            this.gvFull.Name = "gvFull";
            this.gvFull.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvFull.OptionsCustomization.AllowGroup = false;
            this.gvFull.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gvFull.OptionsView.ShowGroupPanel = false;
            this.gvFull.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gvFullColDate, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // gvFullColXfer
            // 
            this.gvFullColXfer.ColumnEdit = this.repositoryItemCheckEdit_Transfer;
            this.gvFullColXfer.FieldName = "Transfer";
            this.gvFullColXfer.Name = "gvFullColXfer";
            this.gvFullColXfer.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gvFullColXfer.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gvFullColXfer, "gvFullColXfer");
            // 
            // repositoryItemCheckEdit_Transfer
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Transfer, "repositoryItemCheckEdit_Transfer");
            this.repositoryItemCheckEdit_Transfer.Name = "repositoryItemCheckEdit_Transfer";
            this.repositoryItemCheckEdit_Transfer.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Transfer.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit_Transfer_EditValueChanged);
            // 
            // gvFullColDebtorCode
            // 
            resources.ApplyResources(this.gvFullColDebtorCode, "gvFullColDebtorCode");
            this.gvFullColDebtorCode.FieldName = "DebtorCode";
            this.gvFullColDebtorCode.Name = "gvFullColDebtorCode";
            this.gvFullColDebtorCode.OptionsColumn.AllowEdit = false;
            this.gvFullColDebtorCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDocNo
            // 
            resources.ApplyResources(this.gvFullColDocNo, "gvFullColDocNo");
            this.gvFullColDocNo.FieldName = "DocNo";
            this.gvFullColDocNo.Name = "gvFullColDocNo";
            this.gvFullColDocNo.OptionsColumn.AllowEdit = false;
            this.gvFullColDocNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDate
            // 
            resources.ApplyResources(this.gvFullColDate, "gvFullColDate");
            this.gvFullColDate.FieldName = "DocDate";
            this.gvFullColDate.Name = "gvFullColDate";
            this.gvFullColDate.OptionsColumn.AllowEdit = false;
            this.gvFullColDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullCompanyName
            // 
            resources.ApplyResources(this.gvFullCompanyName, "gvFullCompanyName");
            this.gvFullCompanyName.FieldName = "DebtorName";
            this.gvFullCompanyName.Name = "gvFullCompanyName";
            this.gvFullCompanyName.OptionsColumn.AllowEdit = false;
            this.gvFullCompanyName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColAgent
            // 
            resources.ApplyResources(this.gvFullColAgent, "gvFullColAgent");
            this.gvFullColAgent.FieldName = "SalesAgent";
            this.gvFullColAgent.Name = "gvFullColAgent";
            this.gvFullColAgent.OptionsColumn.AllowEdit = false;
            this.gvFullColAgent.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDisplayTerm
            // 
            resources.ApplyResources(this.gvFullColDisplayTerm, "gvFullColDisplayTerm");
            this.gvFullColDisplayTerm.FieldName = "DisplayTerm";
            this.gvFullColDisplayTerm.Name = "gvFullColDisplayTerm";
            this.gvFullColDisplayTerm.OptionsColumn.AllowEdit = false;
            this.gvFullColDisplayTerm.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColNetTotal
            // 
            resources.ApplyResources(this.gvFullColNetTotal, "gvFullColNetTotal");
            this.gvFullColNetTotal.FieldName = "NetTotal";
            this.gvFullColNetTotal.Name = "gvFullColNetTotal";
            this.gvFullColNetTotal.OptionsColumn.AllowEdit = false;
            this.gvFullColNetTotal.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColPhone1
            // 
            resources.ApplyResources(this.gvFullColPhone1, "gvFullColPhone1");
            this.gvFullColPhone1.FieldName = "Phone1";
            this.gvFullColPhone1.Name = "gvFullColPhone1";
            this.gvFullColPhone1.OptionsColumn.AllowEdit = false;
            this.gvFullColPhone1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColFax1
            // 
            resources.ApplyResources(this.gvFullColFax1, "gvFullColFax1");
            this.gvFullColFax1.FieldName = "Fax1";
            this.gvFullColFax1.Name = "gvFullColFax1";
            this.gvFullColFax1.OptionsColumn.AllowEdit = false;
            this.gvFullColFax1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColAttention
            // 
            resources.ApplyResources(this.gvFullColAttention, "gvFullColAttention");
            this.gvFullColAttention.FieldName = "Attention";
            this.gvFullColAttention.Name = "gvFullColAttention";
            this.gvFullColAttention.OptionsColumn.AllowEdit = false;
            this.gvFullColAttention.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDescription
            // 
            resources.ApplyResources(this.gvFullColDescription, "gvFullColDescription");
            this.gvFullColDescription.FieldName = "Description";
            this.gvFullColDescription.Name = "gvFullColDescription";
            this.gvFullColDescription.OptionsColumn.AllowEdit = false;
            this.gvFullColDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColBranchCode
            // 
            resources.ApplyResources(this.gvFullColBranchCode, "gvFullColBranchCode");
            this.gvFullColBranchCode.FieldName = "BranchCode";
            this.gvFullColBranchCode.Name = "gvFullColBranchCode";
            this.gvFullColBranchCode.OptionsColumn.AllowEdit = false;
            this.gvFullColBranchCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColInvAddr1
            // 
            resources.ApplyResources(this.gvFullColInvAddr1, "gvFullColInvAddr1");
            this.gvFullColInvAddr1.FieldName = "InvAddr1";
            this.gvFullColInvAddr1.Name = "gvFullColInvAddr1";
            this.gvFullColInvAddr1.OptionsColumn.AllowEdit = false;
            this.gvFullColInvAddr1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColInvAddr2
            // 
            resources.ApplyResources(this.gvFullColInvAddr2, "gvFullColInvAddr2");
            this.gvFullColInvAddr2.FieldName = "InvAddr2";
            this.gvFullColInvAddr2.Name = "gvFullColInvAddr2";
            this.gvFullColInvAddr2.OptionsColumn.AllowEdit = false;
            this.gvFullColInvAddr2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColInvAddr3
            // 
            resources.ApplyResources(this.gvFullColInvAddr3, "gvFullColInvAddr3");
            this.gvFullColInvAddr3.FieldName = "InvAddr3";
            this.gvFullColInvAddr3.Name = "gvFullColInvAddr3";
            this.gvFullColInvAddr3.OptionsColumn.AllowEdit = false;
            this.gvFullColInvAddr3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColInvAddr4
            // 
            resources.ApplyResources(this.gvFullColInvAddr4, "gvFullColInvAddr4");
            this.gvFullColInvAddr4.FieldName = "InvAddr4";
            this.gvFullColInvAddr4.Name = "gvFullColInvAddr4";
            this.gvFullColInvAddr4.OptionsColumn.AllowEdit = false;
            this.gvFullColInvAddr4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDeliverAddr1
            // 
            resources.ApplyResources(this.gvFullColDeliverAddr1, "gvFullColDeliverAddr1");
            this.gvFullColDeliverAddr1.FieldName = "DeliverAddr1";
            this.gvFullColDeliverAddr1.Name = "gvFullColDeliverAddr1";
            this.gvFullColDeliverAddr1.OptionsColumn.AllowEdit = false;
            this.gvFullColDeliverAddr1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDeliverAddr2
            // 
            resources.ApplyResources(this.gvFullColDeliverAddr2, "gvFullColDeliverAddr2");
            this.gvFullColDeliverAddr2.FieldName = "DeliverAddr2";
            this.gvFullColDeliverAddr2.Name = "gvFullColDeliverAddr2";
            this.gvFullColDeliverAddr2.OptionsColumn.AllowEdit = false;
            this.gvFullColDeliverAddr2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDeliverAddr3
            // 
            resources.ApplyResources(this.gvFullColDeliverAddr3, "gvFullColDeliverAddr3");
            this.gvFullColDeliverAddr3.FieldName = "DeliverAddr3";
            this.gvFullColDeliverAddr3.Name = "gvFullColDeliverAddr3";
            this.gvFullColDeliverAddr3.OptionsColumn.AllowEdit = false;
            this.gvFullColDeliverAddr3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDeliverAddr4
            // 
            resources.ApplyResources(this.gvFullColDeliverAddr4, "gvFullColDeliverAddr4");
            this.gvFullColDeliverAddr4.FieldName = "DeliverAddr4";
            this.gvFullColDeliverAddr4.Name = "gvFullColDeliverAddr4";
            this.gvFullColDeliverAddr4.OptionsColumn.AllowEdit = false;
            this.gvFullColDeliverAddr4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDeliverPhone1
            // 
            resources.ApplyResources(this.gvFullColDeliverPhone1, "gvFullColDeliverPhone1");
            this.gvFullColDeliverPhone1.FieldName = "DeliverPhone1 ";
            this.gvFullColDeliverPhone1.Name = "gvFullColDeliverPhone1";
            this.gvFullColDeliverPhone1.OptionsColumn.AllowEdit = false;
            this.gvFullColDeliverPhone1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDeliverFax1
            // 
            resources.ApplyResources(this.gvFullColDeliverFax1, "gvFullColDeliverFax1");
            this.gvFullColDeliverFax1.FieldName = "DeliverFax1";
            this.gvFullColDeliverFax1.Name = "gvFullColDeliverFax1";
            this.gvFullColDeliverFax1.OptionsColumn.AllowEdit = false;
            this.gvFullColDeliverFax1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColDeliverContact
            // 
            resources.ApplyResources(this.gvFullColDeliverContact, "gvFullColDeliverContact");
            this.gvFullColDeliverContact.FieldName = "DeliverContact";
            this.gvFullColDeliverContact.Name = "gvFullColDeliverContact";
            this.gvFullColDeliverContact.OptionsColumn.AllowEdit = false;
            this.gvFullColDeliverContact.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColSalesExemptionNo
            // 
            resources.ApplyResources(this.gvFullColSalesExemptionNo, "gvFullColSalesExemptionNo");
            this.gvFullColSalesExemptionNo.FieldName = "SalesExemptionNo";
            this.gvFullColSalesExemptionNo.Name = "gvFullColSalesExemptionNo";
            this.gvFullColSalesExemptionNo.OptionsColumn.AllowEdit = false;
            this.gvFullColSalesExemptionNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColSalesExemptionExpiryDate
            // 
            resources.ApplyResources(this.gvFullColSalesExemptionExpiryDate, "gvFullColSalesExemptionExpiryDate");
            this.gvFullColSalesExemptionExpiryDate.FieldName = "SalesExemptionExpiryDate";
            this.gvFullColSalesExemptionExpiryDate.Name = "gvFullColSalesExemptionExpiryDate";
            this.gvFullColSalesExemptionExpiryDate.OptionsColumn.AllowEdit = false;
            this.gvFullColSalesExemptionExpiryDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColRemark1
            // 
            resources.ApplyResources(this.gvFullColRemark1, "gvFullColRemark1");
            this.gvFullColRemark1.FieldName = "Remark1";
            this.gvFullColRemark1.Name = "gvFullColRemark1";
            this.gvFullColRemark1.OptionsColumn.AllowEdit = false;
            this.gvFullColRemark1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColRemark2
            // 
            resources.ApplyResources(this.gvFullColRemark2, "gvFullColRemark2");
            this.gvFullColRemark2.FieldName = "Remark2";
            this.gvFullColRemark2.Name = "gvFullColRemark2";
            this.gvFullColRemark2.OptionsColumn.AllowEdit = false;
            this.gvFullColRemark2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColRemark3
            // 
            resources.ApplyResources(this.gvFullColRemark3, "gvFullColRemark3");
            this.gvFullColRemark3.FieldName = "Remark3";
            this.gvFullColRemark3.Name = "gvFullColRemark3";
            this.gvFullColRemark3.OptionsColumn.AllowEdit = false;
            this.gvFullColRemark3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColRemark4
            // 
            resources.ApplyResources(this.gvFullColRemark4, "gvFullColRemark4");
            this.gvFullColRemark4.FieldName = "Remark4";
            this.gvFullColRemark4.Name = "gvFullColRemark4";
            this.gvFullColRemark4.OptionsColumn.AllowEdit = false;
            this.gvFullColRemark4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColRefDocNo
            // 
            resources.ApplyResources(this.gvFullColRefDocNo, "gvFullColRefDocNo");
            this.gvFullColRefDocNo.FieldName = "RefDocNo";
            this.gvFullColRefDocNo.Name = "gvFullColRefDocNo";
            this.gvFullColRefDocNo.OptionsColumn.AllowEdit = false;
            this.gvFullColRefDocNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColRef
            // 
            resources.ApplyResources(this.gvFullColRef, "gvFullColRef");
            this.gvFullColRef.FieldName = "Ref";
            this.gvFullColRef.Name = "gvFullColRef";
            this.gvFullColRef.OptionsColumn.AllowEdit = false;
            this.gvFullColRef.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvFullColSalesLocation
            // 
            resources.ApplyResources(this.gvFullColSalesLocation, "gvFullColSalesLocation");
            this.gvFullColSalesLocation.FieldName = "SalesLocation";
            this.gvFullColSalesLocation.Name = "gvFullColSalesLocation";
            this.gvFullColSalesLocation.OptionsColumn.AllowEdit = false;
            this.gvFullColSalesLocation.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemLookUpEdit_UOM
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_UOM, "repositoryItemLookUpEdit_UOM");
            this.repositoryItemLookUpEdit_UOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_UOM.Buttons"))))});
            this.repositoryItemLookUpEdit_UOM.Name = "repositoryItemLookUpEdit_UOM";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cbEdtFullTransferOption);
            this.panel2.Controls.Add(this.simpleButton1);
            this.panel2.Controls.Add(this.simpleButton3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbEdtFullTransferOption
            // 
            resources.ApplyResources(this.cbEdtFullTransferOption, "cbEdtFullTransferOption");
            this.cbEdtFullTransferOption.Name = "cbEdtFullTransferOption";
            this.cbEdtFullTransferOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtFullTransferOption.Properties.Buttons"))))});
            this.cbEdtFullTransferOption.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtFullTransferOption.Properties.Items"),
            resources.GetString("cbEdtFullTransferOption.Properties.Items1"),
            resources.GetString("cbEdtFullTransferOption.Properties.Items2")});
            this.cbEdtFullTransferOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton3
            // 
            resources.ApplyResources(this.simpleButton3, "simpleButton3");
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // tabPagePartial
            // 
            this.tabPagePartial.Controls.Add(this.gcPartial);
            this.tabPagePartial.Controls.Add(this.panel1);
            this.tabPagePartial.Name = "tabPagePartial";
            resources.ApplyResources(this.tabPagePartial, "tabPagePartial");
            // 
            // gcPartial
            // 
            resources.ApplyResources(this.gcPartial, "gcPartial");
            // 
            // gcPartial.EmbeddedNavigator
            // 
            this.gcPartial.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gcPartial.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcPartial.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gcPartial.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcPartial.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gcPartial.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcPartial.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gcPartial.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcPartial.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gcPartial.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcPartial.MainView = this.gvPartial;
            this.gcPartial.Name = "gcPartial";
            this.gcPartial.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Transfer,
            this.repositoryItemLookUpEdit_UOM});
            this.gcPartial.UseEmbeddedNavigator = true;
            this.gcPartial.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPartial});
            // 
            // gvPartial
            // 
            this.gvPartial.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gvPartialColXfer,
            this.gvPartialColNewQty,
            this.gvPartialColNewUOM,
            this.gvPartialColRemainQty,
            this.gvPartialColRemainUOM,
            this.gvPartialColOrgQty,
            this.gvPartialColOrgUOM,
            this.gvPartialColDebtorCode,
            this.gvPartialColDebtorName,
            this.gvPartialColDocNo,
            this.gvPartialColDate,
            this.gvPartialColItemCode,
            this.gvPartialColDescription,
            this.gvPartialColNumbering,
            this.gvPartialColRemainingSmallestQty,
            this.gvPartialColProjNo,
            this.gvPartialColDeptNo,
            this.gvPartialColUnitPrice,
            this.gvPartialColDiscount,
            this.gvPartialColLocation,
            this.gvPartialColSubTotal,
            this.gvPartialColNewFOCQty,
            this.gvPartialColRemainingFOCQty,
            this.gvPartialColOrgFOCQty,
            this.gvPartialColYourPONo,
            this.gvPartialColYourPODate,
            this.gvPartialColRefDocNo,
            this.gvPartialColDeliveryDate,
            this.gvPartialColBranchCode,
            this.gvPartialColOnHandQty,
            this.gvPartialColOnHandQtyAfterCSGN});
            this.gvPartial.CustomizationFormBounds = new System.Drawing.Rectangle(592, 368, 216, 178);
            styleFormatCondition1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = this.gvPartialColNewQty;
            this.gvPartial.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.gvPartial.GridControl = this.gcPartial;
            this.gvPartial.Name = "gvPartial";
            this.gvPartial.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPartial.OptionsCustomization.AllowGroup = false;
            this.gvPartial.OptionsView.ColumnAutoWidth = false;
            this.gvPartial.OptionsView.ShowGroupPanel = false;
            this.gvPartial.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gvPartial.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewPartial_FocusedRowChanged);
            this.gvPartial.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewPartial_FocusedColumnChanged);
            this.gvPartial.ColumnFilterChanged += new System.EventHandler(this.gridView1_ColumnFilterChanged);
            // 
            // gvPartialColXfer
            // 
            this.gvPartialColXfer.ColumnEdit = this.repositoryItemCheckEdit_Transfer;
            this.gvPartialColXfer.FieldName = "Transfer";
            this.gvPartialColXfer.Name = "gvPartialColXfer";
            this.gvPartialColXfer.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gvPartialColXfer.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gvPartialColXfer, "gvPartialColXfer");
            // 
            // gvPartialColNewUOM
            // 
            this.gvPartialColNewUOM.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPartialColNewUOM.AppearanceCell.ForeColor")));
            this.gvPartialColNewUOM.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gvPartialColNewUOM, "gvPartialColNewUOM");
            this.gvPartialColNewUOM.ColumnEdit = this.repositoryItemLookUpEdit_UOM;
            this.gvPartialColNewUOM.FieldName = "NewUOM";
            this.gvPartialColNewUOM.Name = "gvPartialColNewUOM";
            this.gvPartialColNewUOM.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gvPartialColNewUOM.OptionsFilter.AllowFilter = false;
            // 
            // gvPartialColRemainQty
            // 
            this.gvPartialColRemainQty.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPartialColRemainQty.AppearanceCell.ForeColor")));
            this.gvPartialColRemainQty.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gvPartialColRemainQty, "gvPartialColRemainQty");
            this.gvPartialColRemainQty.FieldName = "RemainingQty";
            this.gvPartialColRemainQty.Name = "gvPartialColRemainQty";
            this.gvPartialColRemainQty.OptionsColumn.AllowEdit = false;
            this.gvPartialColRemainQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColRemainUOM
            // 
            this.gvPartialColRemainUOM.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPartialColRemainUOM.AppearanceCell.ForeColor")));
            this.gvPartialColRemainUOM.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gvPartialColRemainUOM, "gvPartialColRemainUOM");
            this.gvPartialColRemainUOM.FieldName = "RemainingUOM";
            this.gvPartialColRemainUOM.Name = "gvPartialColRemainUOM";
            this.gvPartialColRemainUOM.OptionsColumn.AllowEdit = false;
            this.gvPartialColRemainUOM.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColOrgQty
            // 
            resources.ApplyResources(this.gvPartialColOrgQty, "gvPartialColOrgQty");
            this.gvPartialColOrgQty.FieldName = "Qty";
            this.gvPartialColOrgQty.Name = "gvPartialColOrgQty";
            this.gvPartialColOrgQty.OptionsColumn.AllowEdit = false;
            this.gvPartialColOrgQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColOrgUOM
            // 
            resources.ApplyResources(this.gvPartialColOrgUOM, "gvPartialColOrgUOM");
            this.gvPartialColOrgUOM.FieldName = "UOM";
            this.gvPartialColOrgUOM.Name = "gvPartialColOrgUOM";
            this.gvPartialColOrgUOM.OptionsColumn.AllowEdit = false;
            this.gvPartialColOrgUOM.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColDebtorCode
            // 
            resources.ApplyResources(this.gvPartialColDebtorCode, "gvPartialColDebtorCode");
            this.gvPartialColDebtorCode.FieldName = "DebtorCode";
            this.gvPartialColDebtorCode.Name = "gvPartialColDebtorCode";
            this.gvPartialColDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // gvPartialColDebtorName
            // 
            resources.ApplyResources(this.gvPartialColDebtorName, "gvPartialColDebtorName");
            this.gvPartialColDebtorName.FieldName = "DebtorName";
            this.gvPartialColDebtorName.Name = "gvPartialColDebtorName";
            this.gvPartialColDebtorName.OptionsColumn.AllowEdit = false;
            this.gvPartialColDebtorName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColDocNo
            // 
            resources.ApplyResources(this.gvPartialColDocNo, "gvPartialColDocNo");
            this.gvPartialColDocNo.FieldName = "DocNo";
            this.gvPartialColDocNo.Name = "gvPartialColDocNo";
            this.gvPartialColDocNo.OptionsColumn.AllowEdit = false;
            // 
            // gvPartialColDate
            // 
            resources.ApplyResources(this.gvPartialColDate, "gvPartialColDate");
            this.gvPartialColDate.FieldName = "DocDate";
            this.gvPartialColDate.Name = "gvPartialColDate";
            this.gvPartialColDate.OptionsColumn.AllowEdit = false;
            // 
            // gvPartialColItemCode
            // 
            resources.ApplyResources(this.gvPartialColItemCode, "gvPartialColItemCode");
            this.gvPartialColItemCode.FieldName = "ItemCode";
            this.gvPartialColItemCode.Name = "gvPartialColItemCode";
            this.gvPartialColItemCode.OptionsColumn.AllowEdit = false;
            // 
            // gvPartialColDescription
            // 
            resources.ApplyResources(this.gvPartialColDescription, "gvPartialColDescription");
            this.gvPartialColDescription.FieldName = "Description";
            this.gvPartialColDescription.Name = "gvPartialColDescription";
            this.gvPartialColDescription.OptionsColumn.AllowEdit = false;
            this.gvPartialColDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColNumbering
            // 
            resources.ApplyResources(this.gvPartialColNumbering, "gvPartialColNumbering");
            this.gvPartialColNumbering.FieldName = "Numbering";
            this.gvPartialColNumbering.Name = "gvPartialColNumbering";
            this.gvPartialColNumbering.OptionsColumn.AllowEdit = false;
            this.gvPartialColNumbering.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColRemainingSmallestQty
            // 
            resources.ApplyResources(this.gvPartialColRemainingSmallestQty, "gvPartialColRemainingSmallestQty");
            this.gvPartialColRemainingSmallestQty.FieldName = "RemainingSmallestQty";
            this.gvPartialColRemainingSmallestQty.Name = "gvPartialColRemainingSmallestQty";
            this.gvPartialColRemainingSmallestQty.OptionsColumn.AllowEdit = false;
            this.gvPartialColRemainingSmallestQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gvPartialColRemainingSmallestQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gvPartialColProjNo
            // 
            resources.ApplyResources(this.gvPartialColProjNo, "gvPartialColProjNo");
            this.gvPartialColProjNo.FieldName = "ProjNo";
            this.gvPartialColProjNo.Name = "gvPartialColProjNo";
            this.gvPartialColProjNo.OptionsColumn.AllowEdit = false;
            // 
            // gvPartialColDeptNo
            // 
            resources.ApplyResources(this.gvPartialColDeptNo, "gvPartialColDeptNo");
            this.gvPartialColDeptNo.FieldName = "DeptNo";
            this.gvPartialColDeptNo.Name = "gvPartialColDeptNo";
            this.gvPartialColDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // gvPartialColUnitPrice
            // 
            resources.ApplyResources(this.gvPartialColUnitPrice, "gvPartialColUnitPrice");
            this.gvPartialColUnitPrice.FieldName = "UnitPrice";
            this.gvPartialColUnitPrice.Name = "gvPartialColUnitPrice";
            this.gvPartialColUnitPrice.OptionsColumn.AllowEdit = false;
            this.gvPartialColUnitPrice.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColDiscount
            // 
            resources.ApplyResources(this.gvPartialColDiscount, "gvPartialColDiscount");
            this.gvPartialColDiscount.FieldName = "Discount";
            this.gvPartialColDiscount.Name = "gvPartialColDiscount";
            this.gvPartialColDiscount.OptionsColumn.AllowEdit = false;
            this.gvPartialColDiscount.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColLocation
            // 
            resources.ApplyResources(this.gvPartialColLocation, "gvPartialColLocation");
            this.gvPartialColLocation.FieldName = "Location";
            this.gvPartialColLocation.Name = "gvPartialColLocation";
            this.gvPartialColLocation.OptionsColumn.AllowEdit = false;
            // 
            // gvPartialColSubTotal
            // 
            resources.ApplyResources(this.gvPartialColSubTotal, "gvPartialColSubTotal");
            this.gvPartialColSubTotal.FieldName = "SubTotal";
            this.gvPartialColSubTotal.Name = "gvPartialColSubTotal";
            this.gvPartialColSubTotal.OptionsColumn.AllowEdit = false;
            this.gvPartialColSubTotal.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColNewFOCQty
            // 
            this.gvPartialColNewFOCQty.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPartialColNewFOCQty.AppearanceCell.ForeColor")));
            this.gvPartialColNewFOCQty.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gvPartialColNewFOCQty, "gvPartialColNewFOCQty");
            this.gvPartialColNewFOCQty.FieldName = "NewFOCQty";
            this.gvPartialColNewFOCQty.Name = "gvPartialColNewFOCQty";
            this.gvPartialColNewFOCQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColRemainingFOCQty
            // 
            this.gvPartialColRemainingFOCQty.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPartialColRemainingFOCQty.AppearanceCell.ForeColor")));
            this.gvPartialColRemainingFOCQty.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gvPartialColRemainingFOCQty, "gvPartialColRemainingFOCQty");
            this.gvPartialColRemainingFOCQty.FieldName = "RemainingFOCQty";
            this.gvPartialColRemainingFOCQty.Name = "gvPartialColRemainingFOCQty";
            this.gvPartialColRemainingFOCQty.OptionsColumn.AllowEdit = false;
            this.gvPartialColRemainingFOCQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColOrgFOCQty
            // 
            resources.ApplyResources(this.gvPartialColOrgFOCQty, "gvPartialColOrgFOCQty");
            this.gvPartialColOrgFOCQty.FieldName = "FOCQty";
            this.gvPartialColOrgFOCQty.Name = "gvPartialColOrgFOCQty";
            this.gvPartialColOrgFOCQty.OptionsColumn.AllowEdit = false;
            this.gvPartialColOrgFOCQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColYourPONo
            // 
            resources.ApplyResources(this.gvPartialColYourPONo, "gvPartialColYourPONo");
            this.gvPartialColYourPONo.FieldName = "YourPONo";
            this.gvPartialColYourPONo.Name = "gvPartialColYourPONo";
            this.gvPartialColYourPONo.OptionsColumn.AllowEdit = false;
            // 
            // gvPartialColYourPODate
            // 
            resources.ApplyResources(this.gvPartialColYourPODate, "gvPartialColYourPODate");
            this.gvPartialColYourPODate.FieldName = "YourPODate";
            this.gvPartialColYourPODate.Name = "gvPartialColYourPODate";
            this.gvPartialColYourPODate.OptionsColumn.AllowEdit = false;
            // 
            // gvPartialColRefDocNo
            // 
            resources.ApplyResources(this.gvPartialColRefDocNo, "gvPartialColRefDocNo");
            this.gvPartialColRefDocNo.FieldName = "RefDocNo";
            this.gvPartialColRefDocNo.Name = "gvPartialColRefDocNo";
            this.gvPartialColRefDocNo.OptionsColumn.AllowEdit = false;
            this.gvPartialColRefDocNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColDeliveryDate
            // 
            resources.ApplyResources(this.gvPartialColDeliveryDate, "gvPartialColDeliveryDate");
            this.gvPartialColDeliveryDate.FieldName = "DeliveryDate";
            this.gvPartialColDeliveryDate.Name = "gvPartialColDeliveryDate";
            this.gvPartialColDeliveryDate.OptionsColumn.AllowEdit = false;
            // 
            // gvPartialColBranchCode
            // 
            resources.ApplyResources(this.gvPartialColBranchCode, "gvPartialColBranchCode");
            this.gvPartialColBranchCode.FieldName = "BranchCode";
            this.gvPartialColBranchCode.Name = "gvPartialColBranchCode";
            this.gvPartialColBranchCode.OptionsColumn.AllowEdit = false;
            this.gvPartialColBranchCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColOnHandQty
            // 
            resources.ApplyResources(this.gvPartialColOnHandQty, "gvPartialColOnHandQty");
            this.gvPartialColOnHandQty.FieldName = "OnHandQty";
            this.gvPartialColOnHandQty.Name = "gvPartialColOnHandQty";
            this.gvPartialColOnHandQty.OptionsColumn.AllowEdit = false;
            this.gvPartialColOnHandQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gvPartialColOnHandQtyAfterCSGN
            // 
            resources.ApplyResources(this.gvPartialColOnHandQtyAfterCSGN, "gvPartialColOnHandQtyAfterCSGN");
            this.gvPartialColOnHandQtyAfterCSGN.FieldName = "OnHandQtyAfterCSGN";
            this.gvPartialColOnHandQtyAfterCSGN.Name = "gvPartialColOnHandQtyAfterCSGN";
            this.gvPartialColOnHandQtyAfterCSGN.OptionsColumn.AllowEdit = false;
            this.gvPartialColOnHandQtyAfterCSGN.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sBtnFilterDocNo);
            this.panel1.Controls.Add(this.simpleButton2);
            this.panel1.Controls.Add(this.simpleButtonCheckAll);
            this.panel1.Controls.Add(this.simpleButtonFilter);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sBtnFilterDocNo
            // 
            this.sBtnFilterDocNo.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            resources.ApplyResources(this.sBtnFilterDocNo, "sBtnFilterDocNo");
            this.sBtnFilterDocNo.Name = "sBtnFilterDocNo";
            this.sBtnFilterDocNo.Click += new System.EventHandler(this.sBtnFilterDocNo_Click);
            // 
            // simpleButton2
            // 
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButtonCheckAll
            // 
            resources.ApplyResources(this.simpleButtonCheckAll, "simpleButtonCheckAll");
            this.simpleButtonCheckAll.Name = "simpleButtonCheckAll";
            this.simpleButtonCheckAll.Click += new System.EventHandler(this.simpleButtonCheckAll_Click);
            // 
            // simpleButtonFilter
            // 
            this.simpleButtonFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            resources.ApplyResources(this.simpleButtonFilter, "simpleButtonFilter");
            this.simpleButtonFilter.Name = "simpleButtonFilter";
            this.simpleButtonFilter.Click += new System.EventHandler(this.simpleButtonFilter_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.checkEditTransferDoc);
            this.panelBottom.Controls.Add(this.btnOK);
            this.panelBottom.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // checkEditTransferDoc
            // 
            resources.ApplyResources(this.checkEditTransferDoc, "checkEditTransferDoc");
            this.checkEditTransferDoc.Name = "checkEditTransferDoc";
            this.checkEditTransferDoc.Properties.Caption = resources.GetString("checkEditTransferDoc.Properties.Caption");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // FormSalesDocumentTransfer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelBottom);
            this.Name = "FormSalesDocumentTransfer";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSalesDocumentTransfer_FormClosing);
            this.Load += new System.EventHandler(this.FormSalesDocumentTransfer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageFull.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtFullTransferOption.Properties)).EndInit();
            this.tabPagePartial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcPartial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPartial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTransferDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Reload All Columns

        /// <summary>
        /// Dropping the cached table and the data source lets Init_Full's guard pass, so the full
        /// table and script hook are rebuilt with the current columns.
        /// </summary>
        void ReloadAllColumns(object sender, System.EventArgs e)
        {
            myDataTableFull = null;
            gcFull.DataSource = null;
            Init_Full();
        }
        #endregion

        #region Local Setting

        /// <summary>
        /// Only the maximized state is saved, once per close, under a fixed setting name shared by
        /// every transfer source.
        /// </summary>
        private void SaveLocalSetting()
        {
            SalesTransferSetting setting = new SalesTransferSetting();
            setting.MaximizeWindow = this.WindowState == FormWindowState.Maximized;

            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(setting, "FormSalesDocumentTransfer.setting");
        }

        /// <summary>
        /// A missing or unreadable setting returns null, which leaves the default window state.
        /// </summary>
        private void LoadLocalSetting()
        {
            SalesTransferSetting setting = (SalesTransferSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("FormSalesDocumentTransfer.setting");
            if (setting != null && setting.MaximizeWindow)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        #endregion

        #region Setup Lookup Edit

        /// <summary>
        /// One builder serves every partial row; FilterItemCode narrows its list to the focused
        /// row's item.
        /// </summary>
        private void SetupLookupEdit()
        {
            myItemUOMLookupEditBuilder = new ItemUOMLookupEditBuilder();
            myItemUOMLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit_UOM, myDBSetting);
        }

        /// <summary>
        /// Copies the original UOM into NewUOM on every row, including rows hidden by the current
        /// filter, so earlier UOM edits are discarded.
        /// </summary>
        private void SetupUOMValue()
        {
            foreach (DataRow row in myDataTablePartial.Rows)
            {
                row["NewUOM"] = row["UOM"];
            }
        }
        #endregion

        #region Initialize Tables

        /// <summary>
        /// Lazy loader for the Full tab: it builds the table once, hands it to the script hook,
        /// then binds it. Later calls return at once until ReloadAllColumns clears the table.
        /// </summary>
        private void Init_Full()
        {
            if (myDataTableFull != null)
            {
                return;
            }

            // The helper receives gvFull, so the table it builds can reflect the view's columns,
            // including UDF columns added in the constructor.
            mySalesTransferHelper.InitFullTransferItemFromSalesTable(gvFull);
            this.myDataTableFull = mySalesTransferHelper.DataTableFull;

            // Arguments are passed in the same order as the type check in the constructor:
            // document, panel2, grid, tab control, bottom panel, table, source.
            object eventArgs = myFormFullTransferEventArgsType.GetConstructor(
                new Type[]{
                    myDocument.GetType(),
                    panel2.GetType(),
                    gcFull.GetType(),
                    tabControl1.GetType(),
                    panelBottom.GetType(),
                    myDataTableFull.GetType(),
                    myTransferFrom.GetType()
                }).Invoke(
                new object[]{
                    myDocument,
                    panel2,
                    gcFull,
                    tabControl1,
                    panelBottom,
                    myDataTableFull,
                    myTransferFrom
                });

            // The script runs before the table is bound, so changes it makes to the table or the
            // passed controls are in place when the grid first shows data.
            myDocument.ScriptObject.RunMethod("InitFullTransfer", new Type[] { typeof(object), eventArgs.GetType() }, new object[]{
                this,
                eventArgs});

            gcFull.DataSource = myDataTableFull;
        }

        /// <summary>
        /// Lazy loader for the Partial tab, with the same once-only guard. It also captures the
        /// base filter and builds the UOM lookup before the script hook runs.
        /// </summary>
        private void Init_Partial()
        {
            if (myDataTablePartial != null)
                return;

            mySalesTransferHelper.InitPartialTransferItemFromSalesTable();
            this.myDataTablePartial = mySalesTransferHelper.DataTablePartial;
            // Must be read before any filter button is pressed, because those buttons overwrite
            // RowFilter.
            myFilterString = myDataTablePartial.DefaultView.RowFilter;
            SetupLookupEdit();

            object eventArgs = myFormPartialTransferEventArgsType.GetConstructor(new Type[]{
                    myDocument.GetType(),
                    panel2.GetType(),
                    gcPartial.GetType(),
                    tabControl1.GetType(),
                    panelBottom.GetType(),
                    myDataTablePartial.GetType()
                }).Invoke(
                new object[]{
                    myDocument,
                    panel2,
                    gcPartial,
                    tabControl1,
                    panelBottom,
                    myDataTablePartial
                });

            myDocument.ScriptObject.RunMethod("InitPartialTransfer", new Type[] { typeof(object), eventArgs.GetType() }, new object[]{
                this,
                eventArgs});

            gcPartial.DataSource = myDataTablePartial;
        }

        #endregion

        #region Initialize Form Controls

        /// <summary>
        /// Maps field names to the quantity, date, price and currency format categories;
        /// InitControls applies them to matching columns on this form.
        /// </summary>
        private void InitFormControls()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);

            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("FOCQty", "Quantity");
            formControlUtil.AddField("RemainingFOCQty", "Quantity");
            formControlUtil.AddField("NewFOCQty", "Quantity");
            formControlUtil.AddField("NewQty", "Quantity");
            formControlUtil.AddField("OnHandQty", "Quantity");
            formControlUtil.AddField("OnHandQtyAfterCSGN", "Quantity");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("DeliveryDate", "Date");
            formControlUtil.AddField("UnitPrice", "Price");
            formControlUtil.AddField("SubTotal", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("YourPODate", "Date");
            formControlUtil.AddField("Rate", "Quantity");

            formControlUtil.InitControls(this);

            // RemainingQty shows two more decimals than other quantities: a QuantityDecimal of 2
            // gives the format "n4".
            gvPartialColRemainQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            int DecimalPlace = myDecimalSetting.QuantityDecimal + 2;
            gvPartialColRemainQty.DisplayFormat.FormatString = "n" + DecimalPlace.ToString();
            gvPartialColRemainQty.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        }

        /// <summary>
        /// VisibleIndex -1 hides each FOC column, and leaving it out of the customization form
        /// stops users from showing it again.
        /// </summary>
        private void DisableFOCColumn()
        {
            this.gvPartialColNewFOCQty.VisibleIndex = -1;
            this.gvPartialColRemainingFOCQty.VisibleIndex = -1;
            this.gvPartialColOrgFOCQty.VisibleIndex = -1;

            this.gvPartialColNewFOCQty.OptionsColumn.ShowInCustomizationForm = false;
            this.gvPartialColRemainingFOCQty.OptionsColumn.ShowInCustomizationForm = false;
            this.gvPartialColOrgFOCQty.OptionsColumn.ShowInCustomizationForm = false;

            // With the FOC columns gone, the remaining columns are stretched to fill the grid
            // width.
            this.gvPartial.OptionsView.ColumnAutoWidth = true;
        }

        #endregion

        #region Verify

        /// <summary>
        /// Commits any pending grid edit so the helper sees it. The helper signals failure by
        /// throwing AppException; that message is shown, and DialogResult None keeps the dialog
        /// open.
        /// </summary>
        private bool VerifyFull()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvFull);

            try
            {
                mySalesTransferHelper.VerifyFull();
                return true;
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
                this.DialogResult = DialogResult.None;
                return false;
            }
        }

        /// <summary>
        /// Same contract as VerifyFull, applied to the partial table.
        /// </summary>
        private bool VerifyPartial()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPartial);

            try
            {
                mySalesTransferHelper.VerifyPartial();
                return true;
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
                this.DialogResult = DialogResult.None;
                return false;
            }
        }

        #endregion

        #region Item UOM Verify
        /// <summary>
        /// Runs only when a UOM or NewUOM cell has focus; it limits the lookup to the focused row's
        /// ItemCode so only that item's UOMs can be picked.
        /// </summary>
        private void FilterItemUOM()
        {
            if (gvPartial.FocusedColumn != null)
            {
                if (gvPartial.FocusedColumn.FieldName == "UOM" || gvPartial.FocusedColumn.FieldName == "NewUOM")
                {
                    DataRow row = gvPartial.GetDataRow(gvPartial.FocusedRowHandle);
                    if (row != null)
                    {
                        this.myItemUOMLookupEditBuilder.FilterItemCode(row["ItemCode"].ToString());
                    }
                }
            }
        }
        #endregion


        #region Event Handlers
        /// <summary>
        /// Branches on the visible tab, so only the selection on that tab is transferred. The
        /// checkbox value is passed to either transfer call.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedTabPageIndex == (int)TabPageIndex.Partial)
            {
                // Commits the cell being edited so a just-ticked row or a typed NewQty is counted.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPartial);

                // With no ticked rows, the form stays open and shows the nothing-to-transfer
                // message.
                DataRow[] rows = mySalesTransferHelper.GetSelectedPartialRowList();
                if (rows.Length == 0)
                {
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(FormSalesDocumentTransferStringId.InfoMessage_NothingToTransfered));
                    return;
                }

                if (VerifyPartial())
                {
                    // Runs only after VerifyPartial succeeds; if verification fails, DialogResult
                    // is already None.
                    myDocument.InternalPartialTransfer(rows, checkEditTransferDoc.Checked, myTransferFrom);
                }
            }
            else
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvFull);

                if (mySalesTransferHelper.GetSelectedFullRowList().Length > 0)
                {
                    if (VerifyFull())
                    {
                        // Deselected keys are passed along with the selected ones, so the document
                        // receives both lists.
                        long[] selectedDocKeys = mySalesTransferHelper.GetFullSelectedDocKeyList();
                        long[] deselectedDocKeys = mySalesTransferHelper.GetFullDeselectedDocKeyList();
                        // The combo's SelectedIndex is cast straight to FullTransferOption, so the
                        // order of its items must match the enum's order.
                        FullTransferOption transferOption = (FullTransferOption)cbEdtFullTransferOption.SelectedIndex;

                        myDocument.InternalFullTransfer(myTransferFrom, selectedDocKeys, deselectedDocKeys, transferOption, checkEditTransferDoc.Checked);
                    }
                }
                else if (!mySalesTransferHelper.HasFullTransferableRecord())
                {
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(FormSalesDocumentTransferStringId.InfoMessage_NothingToTransfered));
                    return;
                }
            }

        }

        /// <summary>
        /// Toggles the debtor filter, using the button's style as its on/off state: Default means
        /// off, HotFlat means on. Turning it on takes the debtor from the focused row.
        /// </summary>
        private void simpleButtonFilter_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPartial);

            DataRow row = gvPartial.GetDataRow(gvPartial.FocusedRowHandle);

            if (simpleButtonFilter.ButtonStyle == DevExpress.XtraEditors.Controls.BorderStyles.Default)
            {
                simpleButtonFilter.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;

                if (row != null)
                {
                    // Single quotes are doubled for the DataView expression: O'Neil becomes
                    // DebtorCode = 'O''Neil'.
                    myDebtorFilterString = String.Format(" DebtorCode = '{0}'", row["DebtorCode"].ToString().Replace("'", "''"));
                    if (myDocNoFilterString == "")
                    {
                        myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDebtorFilterString;
                    }
                    else
                    {
                        myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDebtorFilterString + " And " + myDocNoFilterString;
                    }
                    // Goes over all rows, not just visible ones: each row of another debtor is
                    // unticked and its NewQty cleared, so rows hidden by the filter cannot be
                    // transferred.
                    foreach (DataRow R in myDataTablePartial.Rows)
                    {
                        if (!R["DebtorCode"].ToString().Equals(row["DebtorCode"].ToString()))
                        {
                            R["Transfer"] = false;
                            R["NewQty"] = DBNull.Value;
                        }
                    }
                }
            }
            else
            {
                // Turning the filter off also clears any grid column filter on DebtorCode, then
                // rebuilds RowFilter from the base filter plus the DocNo clause, if any.
                simpleButtonFilter.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                gvPartial.Columns["DebtorCode"].ClearFilter();
                myDebtorFilterString = "";
                if (myDocNoFilterString == "")
                {
                    myDataTablePartial.DefaultView.RowFilter = myFilterString;
                }
                else
                {
                    myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDocNoFilterString;
                }
                // Resets NewUOM on every row back to its original UOM.
                SetupUOMValue();
            }
        }

        /// <summary>
        /// Mirrors the debtor toggle for a single document number; the two clauses are combined
        /// when both are on.
        /// </summary>
        private void sBtnFilterDocNo_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPartial);

            DataRow row = gvPartial.GetDataRow(gvPartial.FocusedRowHandle);

            if (sBtnFilterDocNo.ButtonStyle == DevExpress.XtraEditors.Controls.BorderStyles.Default)
            {
                sBtnFilterDocNo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;

                if (row != null)
                {
                    // Quotes in the document number are doubled the same way, for example A'1
                    // becomes DocNo = 'A''1'.
                    myDocNoFilterString = String.Format(" DocNo = '{0}'", row["DocNo"].ToString().Replace("'", "''"));
                    if (myDebtorFilterString == "")
                    {
                        myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDocNoFilterString;
                    }
                    else
                    {
                        myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDebtorFilterString + " And " + myDocNoFilterString;
                    }
                    // Unticks and clears NewQty on every row from another document, including rows
                    // the filter hides.
                    foreach (DataRow R in myDataTablePartial.Rows)
                    {
                        if (!R["DocNo"].ToString().Equals(row["DocNo"].ToString()))
                        {
                            R["Transfer"] = false;
                            R["NewQty"] = DBNull.Value;
                        }
                    }
                }
            }
            else
            {
                sBtnFilterDocNo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                gvPartial.Columns["DocNo"].ClearFilter();
                myDocNoFilterString = "";
                if (myDebtorFilterString == "")
                {
                    myDataTablePartial.DefaultView.RowFilter = myFilterString;
                }
                else
                {
                    myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDebtorFilterString;
                }
                SetupUOMValue();
            }

        }

        /// <summary>
        /// Ticks only the rows in DefaultView, so rows hidden by RowFilter keep their current
        /// state.
        /// </summary>
        private void simpleButtonCheckAll_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPartial);

            for (int i = 0; i < myDataTablePartial.DefaultView.Count; i++)
            {
                myDataTablePartial.DefaultView[i].BeginEdit();
                myDataTablePartial.DefaultView[i]["Transfer"] = true;
                myDataTablePartial.DefaultView[i].EndEdit();
            }
        }

        /// <summary>
        /// Unticks only the rows in DefaultView; rows hidden by the RowFilter keep their state.
        /// </summary>
        private void simpleButton2_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPartial);

            for (int i = 0; i < myDataTablePartial.DefaultView.Count; i++)
            {
                myDataTablePartial.DefaultView[i].BeginEdit();
                myDataTablePartial.DefaultView[i]["Transfer"] = false;
                myDataTablePartial.DefaultView[i].EndEdit();
            }
        }

        /// <summary>
        /// Because the button style also acts as the debtor toggle's state, any grid column filter
        /// marks it as on, and the next click runs the "off" branch.
        /// </summary>
        private void gridView1_ColumnFilterChanged(object sender, System.EventArgs e)
        {
            if (gvPartial.ActiveFilter.Count > 0)
            {
                simpleButtonFilter.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            }
            else
            {
                simpleButtonFilter.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            }
        }

        /// <summary>
        /// Draws the raw NewUOM value as the cell text in place of whatever text the lookup editor
        /// would display.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "NewUOM")
            {
                DataRow row = gvPartial.GetDataRow(e.RowHandle);
                if (row != null)
                    e.DisplayText = row["NewUOM"].ToString();
            }
        }

        /// <summary>
        /// Unticks the full-transfer rows in the current view.
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvFull);

            for (int i = 0; i < myDataTableFull.DefaultView.Count; i++)
            {
                myDataTableFull.DefaultView[i].BeginEdit();
                myDataTableFull.DefaultView[i]["Transfer"] = false;
                myDataTableFull.DefaultView[i].EndEdit();
            }
        }

        /// <summary>
        /// Ticks every full-transfer row in the current view.
        /// </summary>
        private void simpleButton3_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvFull);

            for (int i = 0; i < myDataTableFull.DefaultView.Count; i++)
            {
                myDataTableFull.DefaultView[i].BeginEdit();
                myDataTableFull.DefaultView[i]["Transfer"] = true;
                myDataTableFull.DefaultView[i].EndEdit();
            }
        }

        /// <summary>
        /// Commits the partial grid's edit as soon as a Transfer box changes; this shared editor
        /// also raises the event for ticks in the full grid.
        /// </summary>
        private void repositoryItemCheckEdit_Transfer_EditValueChanged(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPartial);
        }

        /// <summary>
        /// Loads each tab lazily on its first display; later switches hit the null guard and keep
        /// the existing tables and selections.
        /// </summary>
        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == tabPageFull)
            {
                Init_Full();
            }
            else
            {
                Init_Partial();
            }
        }
        /// <summary>
        /// Commits the edit before refiltering, so moving between cells keeps the typed value and
        /// the UOM lookup follows the newly focused cell.
        /// </summary>
        private void gridViewPartial_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPartial);
            FilterItemUOM();
        }

        /// <summary>
        /// Same commit and refilter when the focused row changes, so the lookup matches the new
        /// row's item.
        /// </summary>
        private void gridViewPartial_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPartial);
            FilterItemUOM();
        }

        /// <summary>
        /// Saves the maximized state on every close, whether the result is OK or Cancel.
        /// </summary>
        private void FormSalesDocumentTransfer_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveLocalSetting();
        }

        /// <summary>
        /// Restored on Load, after the constructor has finished setting up the form.
        /// </summary>
        private void FormSalesDocumentTransfer_Load(object sender, EventArgs e)
        {
            LoadLocalSetting();
        }
        #endregion
    }
}
