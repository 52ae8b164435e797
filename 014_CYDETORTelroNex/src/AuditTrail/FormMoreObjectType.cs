/*
 * Shows a dialog with a checklist of audit-trail object types and reads and writes the matching
 * boolean flags on an AuditTrailFormCriteria. The constructor copies each flag into a row of an
 * in-memory DataTable. Each row is keyed by its localized display name and tagged with a localized
 * category, and the table is bound to a grid that groups rows by Category. OK commits the grid,
 * refuses to close unless at least one row is ticked, and then writes every flag back by looking
 * up its row under the same localized name. Cancel closes through its designer-set DialogResult
 * without touching the criteria, and Check All or Uncheck All set every row at once.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Help;
#region Using DevExpress Library
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;

#endregion Using DevExpress Library

namespace CYDETOR.TelroNex.AuditTrailInquiry
{
    [SingleInstanceThreadForm]
    public partial class FormMoreObjectType : XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Supplies the starting tick for every row and receives all ticks back when OK succeeds;
        /// it is not written anywhere else in this class.
        /// </summary>
        private AuditTrailFormCriteria myCriteria;
        /// <summary>
        /// Backing table for gridControl1, with Tick, Name and Category columns. Name is the
        /// primary key, so GetTickState can find a row by the same localized string used to create
        /// it.
        /// </summary>
        private DataTable myObjectTypeTable;

        /// <summary>
        /// The order of steps matters here. InitializeComponent must create gridControl1 before
        /// InitializeSettings binds the table to it, and myCriteria must be assigned before
        /// InitializeSettings reads its flags.
        /// </summary>
        public FormMoreObjectType(DBSetting dbSetting, AuditTrailFormCriteria formCriteria)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            //
            // To simulate HostFormIsMdiMdiForm property
            // It should be placed after InitializeComponent()
            //
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myCriteria = formCriteria;
            // Builds and binds the table, so the grid opens already showing the caller's current
            // selections.
            InitializeSettings();
            Icon = Application.Icon;
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Audit_Trail.htm#t007");
        }

        /// <summary>
        /// Adds one row per criteria flag. Each value array follows the column order Tick, Name,
        /// Category. For example, the first row becomes Tick = myCriteria.ReceiptVoucher, with the
        /// ReceiptVoucher text as Name and the GL text as Category.
        /// </summary>
        private void InitializeSettings()
        {
            #region Populate Object Type Name

            myObjectTypeTable = new DataTable();
            // Tick is typed Boolean so the designer's check-edit column binds to a real bool. The
            // flags from myCriteria are stored here as they are.
            myObjectTypeTable.Columns.Add("Tick", Type.GetType("System.Boolean"));
            myObjectTypeTable.Columns.Add("Name", Type.GetType("System.String"));
            myObjectTypeTable.Columns.Add("Category", Type.GetType("System.String"));
            // Making Name the primary key means that if two localized names come out identical, or
            // a name comes back null, Rows.Add throws. Every display string here must therefore be
            // unique and non-null.
            myObjectTypeTable.PrimaryKey = new DataColumn[] { myObjectTypeTable.Columns["Name"] };
            //GL
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.ReceiptVoucher, Localizer.GetString(MoreObjectTypeStringId.ReceiptVoucher), Localizer.GetString(MoreObjectTypeStringId.GL) });
            // Rows that share a Category value form one group in the grid, because gridView1 is
            // set to group on colCategory.
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.PaymentVoucher, Localizer.GetString(MoreObjectTypeStringId.PaymentVoucher), Localizer.GetString(MoreObjectTypeStringId.GL) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.JournalVoucher, Localizer.GetString(MoreObjectTypeStringId.JournalVoucher), Localizer.GetString(MoreObjectTypeStringId.GL) });
            //AR
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.DebtorMaintenance, Localizer.GetString(MoreObjectTypeStringId.DebtorMaintenance), Localizer.GetString(MoreObjectTypeStringId.AR) });
            // The flag name and the string id do not always match, as with ARReceivePayment and
            // the ARPayment string. sbtnOK_Click must look up each flag with the same string id
            // used here, or it will read the wrong row or find none.
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.ARInvoice, Localizer.GetString(MoreObjectTypeStringId.ARInvoice), Localizer.GetString(MoreObjectTypeStringId.AR) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.ARReceivePayment, Localizer.GetString(MoreObjectTypeStringId.ARPayment), Localizer.GetString(MoreObjectTypeStringId.AR) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.ARDebitNote, Localizer.GetString(MoreObjectTypeStringId.ARDebitNote), Localizer.GetString(MoreObjectTypeStringId.AR) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.ARCreditNote, Localizer.GetString(MoreObjectTypeStringId.ARCreditNote), Localizer.GetString(MoreObjectTypeStringId.AR) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.ARRefund, Localizer.GetString(MoreObjectTypeStringId.ARRefund), Localizer.GetString(MoreObjectTypeStringId.AR) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.ARAPContra, Localizer.GetString(MoreObjectTypeStringId.ARAndAPContra), Localizer.GetString(MoreObjectTypeStringId.AR) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.ARDeposit, Localizer.GetString(MoreObjectTypeStringId.ARDeposit), Localizer.GetString(MoreObjectTypeStringId.AR) });
            //AP
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.CreditorMaintenance, Localizer.GetString(MoreObjectTypeStringId.CreditorMaintenance), Localizer.GetString(MoreObjectTypeStringId.AP) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.APInvoice, Localizer.GetString(MoreObjectTypeStringId.APInvoice), Localizer.GetString(MoreObjectTypeStringId.AP) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.APPayment, Localizer.GetString(MoreObjectTypeStringId.APPayment), Localizer.GetString(MoreObjectTypeStringId.AP) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.APDebitNote, Localizer.GetString(MoreObjectTypeStringId.APDebitNote), Localizer.GetString(MoreObjectTypeStringId.AP) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.APCreditNote, Localizer.GetString(MoreObjectTypeStringId.APCreditNote), Localizer.GetString(MoreObjectTypeStringId.AP) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.APRefund, Localizer.GetString(MoreObjectTypeStringId.APRefund), Localizer.GetString(MoreObjectTypeStringId.AP) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.APDeposit, Localizer.GetString(MoreObjectTypeStringId.APDeposit), Localizer.GetString(MoreObjectTypeStringId.AP) });
            //Sales
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.Quotation, Localizer.GetString(MoreObjectTypeStringId.Quotation), Localizer.GetString(MoreObjectTypeStringId.Sales) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.SalesOrder, Localizer.GetString(MoreObjectTypeStringId.SalesOrder), Localizer.GetString(MoreObjectTypeStringId.Sales) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.DeliveryOrder, Localizer.GetString(MoreObjectTypeStringId.DeliveryOrder), Localizer.GetString(MoreObjectTypeStringId.Sales) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.Invoice, Localizer.GetString(MoreObjectTypeStringId.Invoice), Localizer.GetString(MoreObjectTypeStringId.Sales) });
            // Here the flag is CashSale but the string id is CashSales. The same pairing is
            // repeated in sbtnOK_Click.
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.CashSale, Localizer.GetString(MoreObjectTypeStringId.CashSales), Localizer.GetString(MoreObjectTypeStringId.Sales) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.CreditNote, Localizer.GetString(MoreObjectTypeStringId.CreditNote), Localizer.GetString(MoreObjectTypeStringId.Sales) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.DebitNote, Localizer.GetString(MoreObjectTypeStringId.DebitNote), Localizer.GetString(MoreObjectTypeStringId.Sales) });
            // The CancelSalesOrder flag is shown under the CancelSO string, and sbtnOK_Click reads
            // it back through CancelSO.
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.CancelSalesOrder, Localizer.GetString(MoreObjectTypeStringId.CancelSO), Localizer.GetString(MoreObjectTypeStringId.Sales) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.DeliveryReturn, Localizer.GetString(MoreObjectTypeStringId.DeliveryReturn), Localizer.GetString(MoreObjectTypeStringId.Sales) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.Consignment, Localizer.GetString(MoreObjectTypeStringId.Consignment), Localizer.GetString(MoreObjectTypeStringId.Sales) });
            //Purchase
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.RequestQuotation, Localizer.GetString(MoreObjectTypeStringId.RequestQuotation), Localizer.GetString(MoreObjectTypeStringId.Purchase) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.PurchaseOrder, Localizer.GetString(MoreObjectTypeStringId.PurchaseOrder), Localizer.GetString(MoreObjectTypeStringId.Purchase) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.GoodsReceivedNote, Localizer.GetString(MoreObjectTypeStringId.GoodsReceivedNote), Localizer.GetString(MoreObjectTypeStringId.Purchase) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.PurchaseInvoice, Localizer.GetString(MoreObjectTypeStringId.PurchaseInvoice), Localizer.GetString(MoreObjectTypeStringId.Purchase) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.CashPurchase, Localizer.GetString(MoreObjectTypeStringId.CashPurchase), Localizer.GetString(MoreObjectTypeStringId.Purchase) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.PurchaseReturn, Localizer.GetString(MoreObjectTypeStringId.PurchaseReturn), Localizer.GetString(MoreObjectTypeStringId.Purchase) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.CancelPurchaseOrder, Localizer.GetString(MoreObjectTypeStringId.CancelPO), Localizer.GetString(MoreObjectTypeStringId.Purchase) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.GoodsReturn, Localizer.GetString(MoreObjectTypeStringId.GoodsReturn), Localizer.GetString(MoreObjectTypeStringId.Purchase) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.SupplierConsignment, Localizer.GetString(MoreObjectTypeStringId.SupplierConsignment), Localizer.GetString(MoreObjectTypeStringId.Purchase) });
            //Stock
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.ItemMaintenance, Localizer.GetString(MoreObjectTypeStringId.ItemMaintenance), Localizer.GetString(MoreObjectTypeStringId.Stock) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.StockAdjustment, Localizer.GetString(MoreObjectTypeStringId.StockAdjustment), Localizer.GetString(MoreObjectTypeStringId.Stock) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.StockTransfer, Localizer.GetString(MoreObjectTypeStringId.StockTransfer), Localizer.GetString(MoreObjectTypeStringId.Stock) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.StockIssue, Localizer.GetString(MoreObjectTypeStringId.StockIssue), Localizer.GetString(MoreObjectTypeStringId.Stock) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.StockReceive, Localizer.GetString(MoreObjectTypeStringId.StockReceive), Localizer.GetString(MoreObjectTypeStringId.Stock) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.StockWriteOff, Localizer.GetString(MoreObjectTypeStringId.StockWriteOff), Localizer.GetString(MoreObjectTypeStringId.Stock) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.StockUOMConversion, Localizer.GetString(MoreObjectTypeStringId.StockUOMConversion), Localizer.GetString(MoreObjectTypeStringId.Stock) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.StockUpdateCost, Localizer.GetString(MoreObjectTypeStringId.StockUpdateCost), Localizer.GetString(MoreObjectTypeStringId.Stock) });
            //Manufacturing
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.StockAssemblyOrder, Localizer.GetString(MoreObjectTypeStringId.StockAssemblyOrder), Localizer.GetString(MoreObjectTypeStringId.Manufacturing) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.StockAssembly, Localizer.GetString(MoreObjectTypeStringId.StockAssembly), Localizer.GetString(MoreObjectTypeStringId.Manufacturing) });
            //Others
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.Security, Localizer.GetString(MoreObjectTypeStringId.Security), Localizer.GetString(MoreObjectTypeStringId.Others) });
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.System, Localizer.GetString(MoreObjectTypeStringId.System), Localizer.GetString(MoreObjectTypeStringId.Others) });
            // This is the last row. Any new flag needs a row added here and a matching assignment
            // in sbtnOK_Click, or it is never shown or never saved.
            myObjectTypeTable.Rows.Add(new object[] { myCriteria.PlugIns, Localizer.GetString(MoreObjectTypeStringId.PlugIns), Localizer.GetString(MoreObjectTypeStringId.Others) });
            // The grid sorts the groups by the localized category text in ascending order, as set
            // in the designer. On screen, the groups may therefore appear in a different order
            // from the one in which rows are added here.
            gridControl1.DataSource = myObjectTypeTable;
            #endregion Populate Object Type Name
        }

        #region GetTickState
        /// <summary>
        /// Reads one row's tick through its primary-key lookup. If no row has that name, Rows.Find
        /// returns null and the indexer throws. The name passed in must be exactly the string used
        /// when the row was added.
        /// </summary>
        private bool GetTickState(string name)
        {
            return CYDETOR.Data.Convert.ToBoolean(myObjectTypeTable.Rows.Find(name)["Tick"]);
        }
        #endregion GetTickState


        /// <summary>
        /// Validates the selection and then writes it back. sbtnOK has no DialogResult in the
        /// designer, so the form closes only when this method assigns DialogResult at the end.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Runs before any Tick value is read, so whatever it commits from gridView1 is seen by
            // the scan and the look-ups below.
            GridViewUtils.UpdateData(gridView1);

            bool hasOneSelected = false;
            // The loop stops at the first ticked row. With 46 rows and only the first one ticked,
            // it checks a single row.
            foreach (DataRow row in myObjectTypeTable.Rows)
            {
                if (CYDETOR.Data.Convert.ToBoolean(row["Tick"]))
                {
                    hasOneSelected = true;
                    break;
                }
            }

            // When nothing is ticked, the method shows the error and returns before any flag is
            // written. DialogResult stays unset, so the dialog remains open and myCriteria keeps
            // its earlier values.
            if (!hasOneSelected)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AuditTrailStringId.ErrorMessage_SelectObjectType));
                return;
            }
            //For Ledger Account
            myCriteria.ReceiptVoucher = GetTickState(Localizer.GetString(MoreObjectTypeStringId.ReceiptVoucher));
            // Each flag is fetched again through Localizer.GetString with the same string id used
            // in InitializeSettings, so the row's key and the lookup string match.
            myCriteria.PaymentVoucher = GetTickState(Localizer.GetString(MoreObjectTypeStringId.PaymentVoucher));
            myCriteria.JournalVoucher = GetTickState(Localizer.GetString(MoreObjectTypeStringId.JournalVoucher));
            //For AR
            myCriteria.DebtorMaintenance = GetTickState(Localizer.GetString(MoreObjectTypeStringId.DebtorMaintenance));
            myCriteria.ARInvoice = GetTickState(Localizer.GetString(MoreObjectTypeStringId.ARInvoice));
            // ARReceivePayment is read back through the ARPayment string id, the same pairing used
            // when its row was built.
            myCriteria.ARReceivePayment = GetTickState(Localizer.GetString(MoreObjectTypeStringId.ARPayment));
            myCriteria.ARDebitNote = GetTickState(Localizer.GetString(MoreObjectTypeStringId.ARDebitNote));
            myCriteria.ARCreditNote = GetTickState(Localizer.GetString(MoreObjectTypeStringId.ARCreditNote));
            myCriteria.ARRefund = GetTickState(Localizer.GetString(MoreObjectTypeStringId.ARRefund));
            // The ARAPContra flag is matched to the ARAndAPContra string id, as in
            // InitializeSettings.
            myCriteria.ARAPContra = GetTickState(Localizer.GetString(MoreObjectTypeStringId.ARAndAPContra));
            myCriteria.ARDeposit = GetTickState(Localizer.GetString(MoreObjectTypeStringId.ARDeposit));
            //For AP
            myCriteria.CreditorMaintenance = GetTickState(Localizer.GetString(MoreObjectTypeStringId.CreditorMaintenance));
            myCriteria.APInvoice = GetTickState(Localizer.GetString(MoreObjectTypeStringId.APInvoice));
            myCriteria.APPayment = GetTickState(Localizer.GetString(MoreObjectTypeStringId.APPayment));
            myCriteria.APDebitNote = GetTickState(Localizer.GetString(MoreObjectTypeStringId.APDebitNote));
            myCriteria.APCreditNote = GetTickState(Localizer.GetString(MoreObjectTypeStringId.APCreditNote));
            myCriteria.APRefund = GetTickState(Localizer.GetString(MoreObjectTypeStringId.APRefund));
            myCriteria.APDeposit = GetTickState(Localizer.GetString(MoreObjectTypeStringId.APDeposit));
            //Sales
            myCriteria.Quotation = GetTickState(Localizer.GetString(MoreObjectTypeStringId.Quotation));
            myCriteria.SalesOrder = GetTickState(Localizer.GetString(MoreObjectTypeStringId.SalesOrder));
            myCriteria.DeliveryOrder = GetTickState(Localizer.GetString(MoreObjectTypeStringId.DeliveryOrder));
            myCriteria.Invoice = GetTickState(Localizer.GetString(MoreObjectTypeStringId.Invoice));
            // CashSale is read from the row named by the CashSales string id.
            myCriteria.CashSale = GetTickState(Localizer.GetString(MoreObjectTypeStringId.CashSales));
            myCriteria.CreditNote = GetTickState(Localizer.GetString(MoreObjectTypeStringId.CreditNote));
            myCriteria.DebitNote = GetTickState(Localizer.GetString(MoreObjectTypeStringId.DebitNote));
            myCriteria.CancelSalesOrder = GetTickState(Localizer.GetString(MoreObjectTypeStringId.CancelSO));
            myCriteria.DeliveryReturn = GetTickState(Localizer.GetString(MoreObjectTypeStringId.DeliveryReturn));
            myCriteria.Consignment = GetTickState(Localizer.GetString(MoreObjectTypeStringId.Consignment));
            //Purchase
            myCriteria.RequestQuotation = GetTickState(Localizer.GetString(MoreObjectTypeStringId.RequestQuotation));
            myCriteria.PurchaseOrder = GetTickState(Localizer.GetString(MoreObjectTypeStringId.PurchaseOrder));
            myCriteria.GoodsReceivedNote = GetTickState(Localizer.GetString(MoreObjectTypeStringId.GoodsReceivedNote));
            myCriteria.PurchaseInvoice = GetTickState(Localizer.GetString(MoreObjectTypeStringId.PurchaseInvoice));
            myCriteria.CashPurchase = GetTickState(Localizer.GetString(MoreObjectTypeStringId.CashPurchase));
            myCriteria.PurchaseReturn = GetTickState(Localizer.GetString(MoreObjectTypeStringId.PurchaseReturn));
            // CancelPurchaseOrder is read from the row named by the CancelPO string id, as it was
            // added.
            myCriteria.CancelPurchaseOrder = GetTickState(Localizer.GetString(MoreObjectTypeStringId.CancelPO));
            myCriteria.GoodsReturn = GetTickState(Localizer.GetString(MoreObjectTypeStringId.GoodsReturn));
            myCriteria.SupplierConsignment = GetTickState(Localizer.GetString(MoreObjectTypeStringId.SupplierConsignment));
            //Stock
            myCriteria.ItemMaintenance = GetTickState(Localizer.GetString(MoreObjectTypeStringId.ItemMaintenance));
            myCriteria.StockAdjustment = GetTickState(Localizer.GetString(MoreObjectTypeStringId.StockAdjustment));
            myCriteria.StockTransfer = GetTickState(Localizer.GetString(MoreObjectTypeStringId.StockTransfer));
            myCriteria.StockIssue = GetTickState(Localizer.GetString(MoreObjectTypeStringId.StockIssue));
            myCriteria.StockReceive = GetTickState(Localizer.GetString(MoreObjectTypeStringId.StockReceive));
            myCriteria.StockWriteOff = GetTickState(Localizer.GetString(MoreObjectTypeStringId.StockWriteOff));
            myCriteria.StockUOMConversion = GetTickState(Localizer.GetString(MoreObjectTypeStringId.StockUOMConversion));
            myCriteria.StockUpdateCost = GetTickState(Localizer.GetString(MoreObjectTypeStringId.StockUpdateCost));
            //Manufacturing
            myCriteria.StockAssemblyOrder = GetTickState(Localizer.GetString(MoreObjectTypeStringId.StockAssemblyOrder));
            // Both Manufacturing flags are read the same way as the others. Their category plays
            // no part in the lookup, which uses only Name.
            myCriteria.StockAssembly = GetTickState(Localizer.GetString(MoreObjectTypeStringId.StockAssembly));
            //Others
            myCriteria.Security = GetTickState(Localizer.GetString(MoreObjectTypeStringId.Security));
            myCriteria.System = GetTickState(Localizer.GetString(MoreObjectTypeStringId.System));
            myCriteria.PlugIns = GetTickState(Localizer.GetString(MoreObjectTypeStringId.PlugIns));
            // This is reached only after every flag has been assigned. Setting DialogResult to OK
            // closes the form and tells the caller that myCriteria now holds the new selection.
            this.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Writes the same value into every row's Tick column. The change goes to the DataTable,
        /// and the grid shows it through its binding.
        /// </summary>
        private void SetAllTickState(bool tick)
        {
            foreach (DataRow row in myObjectTypeTable.Rows)
            {
                row["Tick"] = tick;
            }
            // After AcceptChanges, the current Tick values also become the rows' original values
            // and every row is marked Unchanged. sbtnOK_Click reads the current value, so this
            // step does not change what is saved.
            myObjectTypeTable.AcceptChanges();
        }

        /// <summary>
        /// Ticks every row. This alone is enough to pass the at-least-one check in sbtnOK_Click.
        /// </summary>
        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            SetAllTickState(true);
        }

        /// <summary>
        /// Clears every row. If OK is pressed straight afterwards, the error message is shown and
        /// the dialog stays open.
        /// </summary>
        private void sbtnUncheckAll_Click(object sender, EventArgs e)
        {
            SetAllTickState(false);
        }
    }
}
