/*
 * Lets the user spread an invoice's value transfer over rows loaded by the invoice, then hands the
 * edited table back to it. The constructor checks the event-args type by reflection and adds the
 * working columns to the loaded table. It then lets the invoice's script object hook in through
 * "InitValueTransfer", binds the grid to the table's default view and wires ColumnChanged. Last,
 * Init works out each row's remaining amount and hides rows with nothing left. The ColumnChanged
 * handler keeps Transfer, XferByAmount and XferByPercent consistent, and OK checks the selection
 * before calling ValueTransfer.
 */
using System;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;
using CYDETOR.Localization;
using System.Reflection;
using CYDETOR.TelroNex.Settings;
using System.Data;
using CYDETOR.Application;
using DataRowState = System.Data.DataRowState;
using DataViewRowState = System.Data.DataViewRowState;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    public partial class FormInvValueTransfer : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used by CalculatePercentAmount to round the amount derived from a percent to the
        /// currency precision of the invoice's database setting.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// All argument checks run before InitializeComponent, so a wrong type fails before any
        /// control is built. The same five-argument constructor is invoked further down with the
        /// live controls and table.
        /// </summary>
        public FormInvValueTransfer(Invoice invoice, Type formValueTransferEventArgsType)
        {
            if (formValueTransferEventArgsType == null)
            {
                throw new ArgumentNullException("formValueTransferEventArgsType");
            }

            if (!formValueTransferEventArgsType.IsSubclassOf(typeof(FormValueTransferEventArgs)))
            {
                throw new ArgumentException("formValueTransferEventArgsType should be a type of FormValueTransferEventArgs", "formValueTransferEventArgsType");
            }

            if (formValueTransferEventArgsType.GetConstructor(new Type[] { invoice.GetType()
                                                                         , typeof(PanelControl)     // panelFilter
                                                                         , typeof(GridControl)      // gridControl
                                                                         , typeof(PanelControl)     // panelControls
                                                                         , typeof(DataTable)        // dataTable
                                                                         }) == null)
            {
                throw new ArgumentException("formValueTransferEventArgsType does not have a correct constructor.");
            }

            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myInvoice = invoice;
            myDBSetting = myInvoice.InvoiceCommand.DBSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myFormValueTransferEventArgsType = formValueTransferEventArgsType;

            // AddColumn must run before the event-args object is built and before binding, because
            // the script hook, Init and the designer's grid columns all use the added field names.
            myDataTable = myInvoice.LoadTransferByValueFromSO();
            AddColumn();
            object formValueTransferEventArgs = myFormValueTransferEventArgsType.GetConstructor(
                                                    new Type[] { invoice.GetType()
                                                               , panel2.GetType()     // panelFilter
                                                               , gridControlFull.GetType()      // gridControl
                                                               , panelBottom.GetType()     // panelControls
                                                               , myDataTable.GetType()        // dataTable
                                                               }
                                                ).Invoke(new object[] { myInvoice
                                                                      , panel2
                                                                      , gridControlFull
                                                                      , panelBottom
                                                                      , myDataTable       // dataTable
                                                                      });
            // The script hook gets the form and the event-args object, which holds the filter
            // panel, grid, bottom panel and table. It runs before the grid is bound and before
            // ColumnChanged is wired.
            myInvoice.ScriptObject.RunMethod("InitValueTransfer", new Type[] { typeof(object), formValueTransferEventArgs.GetType() }, new object[] { this, formValueTransferEventArgs });

            // Binding to DefaultView rather than the table makes the RowFilter set in Init hide
            // rows in the grid.
            gridControlFull.DataSource = myDataTable.DefaultView;

            myDataTable.ColumnChanged += new DataColumnChangeEventHandler(myDataTable_ColumnChanged);

            Init();
        }

        /// <summary>
        /// Starts from NetTotal minus TransferedAmt, then corrects for unsaved invoice detail lines
        /// whose ValueXferSODocKey points at this row's DocKey. Example: NetTotal 1000 and
        /// TransferedAmt 300 give 700. An added line with SubTotal 200 brings it to 500, and a
        /// deleted line whose original SubTotal was 100 brings it back to 600.
        /// </summary>
        private void Init()
        {
            foreach (DataRow dr in myDataTable.Rows)
            {
                dr["RemainingAmount"] = CYDETOR.Data.Convert.ToDecimal(dr["NetTotal"]) - CYDETOR.Data.Convert.ToDecimal(dr["TransferedAmt"]);

                // The default Select state skips deleted rows, and the RowState test counts only
                // lines added since the last accept, not unchanged or modified ones.
                DataRow[] drAdded = myInvoice.DataTableDetail.Select("ValueXferSODocKey = '" + dr["DocKey"].ToString() + "'");
                if (drAdded.Length != 0)
                {
                    foreach (DataRow d in drAdded)
                    {
                        if (d.RowState == DataRowState.Added)
                        {
                            dr["RemainingAmount"] = CYDETOR.Data.Convert.ToDecimal(dr["RemainingAmount"]) - CYDETOR.Data.Convert.ToDecimal(d["SubTotal"]);
                        }
                    }
                }

                // Deleted rows cannot be read at their current version, so their SubTotal is taken
                // from the Original version.
                DataRow[] drDeleted = myInvoice.DataTableDetail.Select("ValueXferSODocKey = '" + dr["DocKey"].ToString() + "'", "", DataViewRowState.Deleted);
                if (drDeleted.Length != 0)
                {
                    foreach (DataRow d in drDeleted)
                    {
                        if (d.RowState == DataRowState.Deleted)
                        {
                            dr["RemainingAmount"] = CYDETOR.Data.Convert.ToDecimal(dr["RemainingAmount"]) + CYDETOR.Data.Convert.ToDecimal(d["SubTotal", DataRowVersion.Original]);
                        }
                    }
                }
            }

            // Rows whose remaining amount is zero or negative drop out of the view, and so out of
            // the Select All and Clear buttons' loops.
            myDataTable.DefaultView.RowFilter = "RemainingAmount > 0";
        }

        /// <summary>
        /// These four columns do not come from LoadTransferByValueFromSO. Adding a name that
        /// already exists in the table throws DuplicateNameException.
        /// </summary>
        private void AddColumn()
        {
            DataColumn percentColumn = new DataColumn("XferByPercent", typeof(decimal));
            myDataTable.Columns.Add(percentColumn);

            DataColumn amountColumn = new DataColumn("XferByAmount", typeof(decimal));
            myDataTable.Columns.Add(amountColumn);

            DataColumn transferColumn = new DataColumn("Transfer", typeof(bool));
            myDataTable.Columns.Add(transferColumn);

            DataColumn remainingAmt = new DataColumn("RemainingAmount", typeof(decimal));
            myDataTable.Columns.Add(remainingAmt);
        }

        /// <summary>
        /// Called from the Load event, after the constructor has bound the data. It registers the
        /// display formats for date, currency and percent fields.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("XferByAmount", "Currency");
            formControlUtil.AddField("XferByPercent", "Percent");
            formControlUtil.AddField("RemainingAmount", "Currency");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// The percent applies to NetTotal, not to RemainingAmount. Example: 25 percent of a
        /// NetTotal of 1000 gives 250, rounded to currency. The result can exceed the remaining
        /// amount, which IsValidTransferAmount rejects when OK is pressed.
        /// </summary>
        private void CalculatePercentAmount(DataRow row)
        {
            decimal percent = CYDETOR.Data.Convert.ToDecimal(row["XferByPercent"]);
            decimal netTotal = CYDETOR.Data.Convert.ToDecimal(row["NetTotal"]);

            decimal percentVal = percent / 100 * netTotal;
            percentVal = myDecimalSetting.RoundCurrency(percentVal);

            row["XferByAmount"] = percentVal;
        }

        private void FormInvValueTransfer_Load(object sender, EventArgs e)
        {
            InitFormControls();
        }

        /// <summary>
        /// UpdateData first commits any pending grid edit. Each row then goes through
        /// ColumnChanged, which fills XferByAmount with RemainingAmount where no amount or percent
        /// was entered. Only rows visible under the filter are touched.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView2);

            for (int i = 0; i < myDataTable.DefaultView.Count; i++)
            {
                myDataTable.DefaultView[i].BeginEdit();
                myDataTable.DefaultView[i]["Transfer"] = true;
                myDataTable.DefaultView[i].EndEdit();
            }
        }

        /// <summary>
        /// Unticking each visible row makes ColumnChanged clear that row's amount and percent.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView2);

            for (int i = 0; i < myDataTable.DefaultView.Count; i++)
            {
                myDataTable.DefaultView[i].BeginEdit();
                myDataTable.DefaultView[i]["Transfer"] = false;
                myDataTable.DefaultView[i].EndEdit();
            }
        }

        /// <summary>
        /// Each branch wraps its writes in DisableCalcNetTotal and EnableCalcNetTotal, with the
        /// enable in finally, so it runs even after an exception or the early return in the
        /// Transfer branch. Column names are compared ignoring case.
        /// </summary>
        private void myDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (myInvoice.IsColumnChangedDisable())
            {
                return;
            }

            if (String.Compare(e.Column.ColumnName, "XferByAmount", true) == 0)
            {
                myInvoice.DisableCalcNetTotal();

                try
                {
                    // A non-zero amount typed in directly overrides a percent by zeroing it.
                    if (CYDETOR.Data.Convert.ToDecimal(e.Row["XferByAmount"]) != 0 && CYDETOR.Data.Convert.ToDecimal(e.Row["XferByPercent"]) > 0)
                    {
                        e.Row["XferByPercent"] = 0;
                    }
                }

                finally
                {
                    myInvoice.EnableCalcNetTotal();
                }
            }
            else if (String.Compare(e.Column.ColumnName, "XferByPercent", true) == 0)
            {
                myInvoice.DisableCalcNetTotal();

                try
                {
                    // A percent above 100 is clamped to 100. The amount is then cleared and
                    // recomputed from NetTotal.
                    if (CYDETOR.Data.Convert.ToDecimal(e.Row["XferByPercent"]) != 0)
                    {
                        if (CYDETOR.Data.Convert.ToDecimal(e.Row["XferByPercent"]) > 100)
                        {
                            e.Row["XferByPercent"] = 100;
                        }

                        e.Row["XferByAmount"] = DBNull.Value;
                        CalculatePercentAmount(e.Row);
                    }
                }

                finally
                {
                    myInvoice.EnableCalcNetTotal();
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Transfer", true) == 0)
            {
                myInvoice.DisableCalcNetTotal();

                try
                {
                    // Ticking Transfer on a row with neither amount nor percent proposes the whole
                    // remaining amount. Unticking clears both.
                    if (CYDETOR.Data.Convert.TextToBoolean(e.Row["Transfer"]))
                    {
                        if (CYDETOR.Data.Convert.ToDecimal(e.Row["XferByAmount"]) == 0 && CYDETOR.Data.Convert.ToDecimal(e.Row["XferByPercent"]) == 0)
                        {
                            e.Row.BeginEdit();
                            e.Row["XferByAmount"] = e.Row["RemainingAmount"];
                            e.Row["XferByPercent"] = DBNull.Value;
                            e.Row.EndEdit();
                            return;
                        }
                    }
                    else
                    {
                        e.Row.BeginEdit();
                        e.Row["XferByAmount"] = DBNull.Value;
                        e.Row["XferByPercent"] = DBNull.Value;
                        e.Row.EndEdit();
                    }
                }

                finally
                {
                    myInvoice.EnableCalcNetTotal();
                }
            }
        }

        /// <summary>
        /// btnOK carries DialogResult.OK from the designer. Each failed check sets DialogResult
        /// back to None so the dialog stays open. Checks run in order: at least one amount, one
        /// debtor, then amounts within the remaining.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView2);

            if (!HaveTransferItem())
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoiceStringId.InfoMessage_SelectAtLeast1Item));
                this.DialogResult = DialogResult.None;
                return;
            }

            if (!IsSameDebtor())
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoiceStringId.ErrorMessage_DifferentDebtorCode));
                this.DialogResult = DialogResult.None;
                return;
            }

            if (IsValidTransferAmount())
            {
                myInvoice.ValueTransfer(myDataTable);
            }
            else
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoiceStringId.InfoMessage_TransferAmountcantmorethanRemainingAmount));
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        private void repositoryItemCheckEdit_Transfer_EditValueChanged(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView2);
        }

        /// <summary>
        /// A table with exactly one row passes at once. Otherwise every row with XferByAmount &gt;
        /// 0 must share the first such row's DebtorCode, and an empty selection passes.
        /// </summary>
        private bool IsSameDebtor()
        {
            if (myDataTable.Rows.Count == 1)
            {
                return true;
            }

            DataRow[] drs = myDataTable.Select("XferByAmount > 0", "", DataViewRowState.CurrentRows);

            foreach (DataRow d in drs)
            {
                if (drs[0]["DebtorCode"].ToString() != d["DebtorCode"].ToString())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fails on the first row whose amount exceeds its remaining amount. Example: remaining 500
        /// and amount 600 returns false.
        /// </summary>
        private bool IsValidTransferAmount()
        {
            DataRow[] drs = myDataTable.Select("XferByAmount > 0", "", DataViewRowState.CurrentRows);

            foreach (DataRow d in drs)
            {
                if (CYDETOR.Data.Convert.ToDecimal(d["XferByAmount"]) > CYDETOR.Data.Convert.ToDecimal(d["RemainingAmount"]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A row counts as selected when XferByAmount &gt; 0, whatever its Transfer tick. The scan
        /// covers the whole table, including rows hidden by the view's filter.
        /// </summary>
        private bool HaveTransferItem()
        {
            DataRow[] drs = myDataTable.Select("XferByAmount > 0", "", DataViewRowState.CurrentRows);

            if (drs.Length != 0)
            {
                return true;
            }
            return false;
        }
       
    }
}
