/*
 * Lets the user pick outstanding sales order lines for a debtor and copy chosen quantities into
 * the purchase order being edited. The search loads back-order rows into myDataTablePartial and
 * adds working columns. It then works out each line's remaining quantity in smallest units, taking
 * off the purchase order's unsaved detail changes, and hides fully used lines. Edits to Transfer,
 * NewQty and NewUOM flow through the table's ColumnChanged handler, which fills in defaults and
 * converts price, remaining quantity and stock for the chosen UOM. OK checks every row that has a
 * new quantity and hands the rows to PartialTransferFromSO. The transfer options are restored from
 * saved criteria on load and written back when the form is disposed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.UDF;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    public partial class FormPurchaseOrderTransferFromSalesOrder : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Taken from the purchase order's command in the constructor; every lookup, registry read
        /// and stock query on this form uses it.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Starts as an empty table with no columns and is replaced by each search, so the
        /// handlers' null checks only matter when a load returns null.
        /// </summary>
        DataTable myDataTablePartial = new DataTable();

        StockHelper myStockHelper;
        PurchaseOrder myPurchaseOrder;
        /// <summary>
        /// The detail rows of the purchase order being edited, including unsaved changes;
        /// Init_Partial reads their row states to adjust each sales line's remaining quantity.
        /// </summary>
        DataTable myPODTLTable;
        protected Settings.DecimalSetting myDecimalSetting;

        /// <summary>
        /// Base row filter set by Init_Partial; the debtor and document number filters are always
        /// appended to it with " And ", never used alone.
        /// </summary>
        string myFilterString;
        /// <summary>
        /// Empty string means "no debtor filter"; the filter buttons test for exactly "" to decide
        /// how to build the combined RowFilter.
        /// </summary>
        string myDebtorFilterString = "";
        string myDocNoFilterString = "";
        /// <summary>
        /// Transfer options loaded in the constructor, updated on OK, and saved again when the form
        /// is disposed.
        /// </summary>
        PurchaseOrderTransferFromSalesOrderCriteria myCriteria;
        /// <summary>
        /// Checked in the constructor for a matching constructor, then built by reflection on each
        /// search and passed to the script hook.
        /// </summary>
        Type myFormPOTransferFromSOTransferEventArgsType;

        /// <summary>
        /// Both checks run before InitializeComponent, so a bad event-args type fails before any
        /// control is created. The constructor must accept the purchase order's runtime type, two
        /// PanelControls, a GridControl and a DataTable, in that order, matching the call in
        /// btnSearch_Click.
        /// </summary>
        public FormPurchaseOrderTransferFromSalesOrder(PurchaseOrder purchaseOrder, Type formPOTransferFromSOEventArgsType)
        {
            if (formPOTransferFromSOEventArgsType == null) throw new ArgumentNullException("formPOTransferFromSOEventArgsType");
            if (formPOTransferFromSOEventArgsType.GetConstructor(new Type[] { purchaseOrder.GetType(), typeof(PanelControl), typeof(DevExpress.XtraGrid.GridControl), typeof(PanelControl),
                typeof(DataTable) }) == null) throw new ArgumentException("formPOTransferFromSOEventArgsType does not have a correct constructor.");

            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = Application.Icon;

            // Forces the grid to create its view and columns now, so the UDF column setup below
            // has a ready view to work on.
            gridControlPartial.ForceInitialize();

            this.myDBSetting = purchaseOrder.PurchaseOrderCommand.DBSetting;
            this.myDecimalSetting = Settings.DecimalSetting.GetOrCreate(myDBSetting);
            this.myFormPOTransferFromSOTransferEventArgsType = formPOTransferFromSOEventArgsType;
            this.myStockHelper = StockHelper.Create(myDBSetting);
            this.myPurchaseOrder = purchaseOrder;
            this.myPODTLTable = myPurchaseOrder.DataTableDetail;

            // The date range editors start disabled unless the filter checkbox is on; the default
            // range runs from 1 January of the current year to today.
            panelDateRange.Enabled = chkedtFilterDate.Checked;
            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
            dateEditTo.DateTime = DateTime.Now.Date;

            // Binds the debtor lookup and the UOM lookup used by the NewUOM grid column to this
            // database's data.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(lookUpEditDebtorCode.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit_UOM, myDBSetting);

            UDFUtil uDFUtil = new UDFUtil(myDBSetting);
            uDFUtil.SetupDetailListingReportGrid(gridViewPartial, "SO", "SODTL");
            // Any failure to read the saved criteria is ignored, so a missing or unreadable
            // setting file falls back to a fresh criteria object below.
            try
            {
                myCriteria = (PurchaseOrderTransferFromSalesOrderCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "PurchaseOrderTransferFromSalesOrderCriteria.setting");
            }
            catch (Exception)
            {
            }

            if (myCriteria == null)
            {
                myCriteria = new PurchaseOrderTransferFromSalesOrderCriteria();
            }
        }

        /// <summary>
        /// Adds the working columns the grid and handlers need; it must run on each newly loaded
        /// table before it is bound and before Init_Partial writes RemainingSmallestQty.
        /// </summary>
        private void AddDataColumnPartial()
        {
            myDataTablePartial.Columns.Add("RemainingQty", typeof(decimal));
            myDataTablePartial.Columns.Add("RemainingUOM", typeof(string));

            myDataTablePartial.Columns.Add("NewQty", typeof(decimal));
            myDataTablePartial.Columns.Add("NewUOM", typeof(string));

            myDataTablePartial.Columns.Add("Transfer", typeof(bool));

            myDataTablePartial.Columns.Add("RemainingSmallestQty", typeof(decimal));
            myDataTablePartial.Columns.Add("ModifiedUnitPrice", typeof(decimal));

            myDataTablePartial.Columns.Add("NewFOCQty", typeof(decimal));
            myDataTablePartial.Columns.Add("RemainingFOCQty", typeof(decimal));

            myDataTablePartial.Columns.Add("OnHandQty", typeof(decimal));
            myDataTablePartial.Columns.Add("OnHandQtyAfterCSGN", typeof(decimal));
        }

        /// <summary>
        /// Computes RemainingSmallestQty for each sales line as SmallestQty minus TransferedPOQty,
        /// then adjusts it for the purchase order's unsaved detail rows that came from that line.
        /// Example: SmallestQty 100, TransferedPOQty 30 gives 70; an added PO row of 20 gives 50; a
        /// deleted saved row of 10 adds it back to 60; a modified row from 15 to 25 subtracts the
        /// difference 10.
        /// </summary>
        private void Init_Partial()
        {
            gridViewPartial.BeginUpdate();
            try
            {
                foreach (DataRow row in myDataTablePartial.Rows)
                {
                    decimal smallestQty = CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]);
                    decimal transferedPOQty = CYDETOR.Data.Convert.ToDecimal(row["TransferedPOQty"]);

                    row["RemainingSmallestQty"] = smallestQty - transferedPOQty;

                    foreach (DataRow podRow in myPODTLTable.Rows)
                    {
                        // Deleted rows expose only their Original version, so the key and quantity
                        // must be read with DataRowVersion.Original; the quantity is given back
                        // because the saved transfer no longer holds it.
                        if (podRow.RowState == DataRowState.Deleted)
                        {
                            if (CYDETOR.Data.Convert.ToInt64(podRow["FromSODtlKey", System.Data.DataRowVersion.Original]) == CYDETOR.Data.Convert.ToInt64(row["DtlKey"]))
                            {
                                row["RemainingSmallestQty"] = CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) + CYDETOR.Data.Convert.ToDecimal(podRow["SmallestQty", System.Data.DataRowVersion.Original]);
                            }
                        }
                        else if (CYDETOR.Data.Convert.ToInt64(podRow["FromSODtlKey"]) == CYDETOR.Data.Convert.ToInt64(row["DtlKey"]))
                        {
                            if (podRow.RowState == DataRowState.Added)
                            {
                                row["RemainingSmallestQty"] = CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) - CYDETOR.Data.Convert.ToDecimal(podRow["SmallestQty"]);
                            }
                            else if (podRow.RowState == DataRowState.Modified)
                            {
                                // Only the change since the last save is taken off, because the
                                // saved amount is already counted in TransferedPOQty.
                                decimal newQty = CYDETOR.Data.Convert.ToDecimal(podRow["SmallestQty"]);
                                decimal originalQty = CYDETOR.Data.Convert.ToDecimal(podRow["SmallestQty", DataRowVersion.Original]);
                                decimal diff = newQty - originalQty;

                                row["RemainingSmallestQty"] = CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) - diff;
                            }
                        }
                    }
                }

                string newFilter = string.Empty;
                // Hides lines with nothing left to transfer; the parentheses let the debtor and
                // document number filters be appended with " And ".
                newFilter = "RemainingSmallestQty > 0 ";

                newFilter = "(" + newFilter + ")";
                myDataTablePartial.DefaultView.RowFilter = newFilter;
                myFilterString = myDataTablePartial.DefaultView.RowFilter;
            }
            finally
            {
                gridViewPartial.EndUpdate();
            }
        }

        /// <summary>
        /// Checks every row with a positive NewQty and stops at the first failure it breaks on; on
        /// any failure it shows one message and sets DialogResult to None so the OK button does not
        /// close the dialog.
        /// </summary>
        private bool VerifyInputPartialTransfer()
        {
            GridViewUtils.UpdateData(gridViewPartial);

            DataRow[] drs = myDataTablePartial.Select("NewQty > 0");
            int transferCount = 0;
            int infoCase = 0;
            string infoItem = "";
            string newUOM = "";

            foreach (DataRow dr in drs)
            {
                decimal newQty = CYDETOR.Data.Convert.ToDecimal(dr["NewQty"]);
                decimal remainQty = CYDETOR.Data.Convert.ToDecimal(dr["RemainingSmallestQty"]);
                decimal rate = 1;


                // NewQty is entered in NewUOM, so the item's rate for that UOM is used to convert
                // it to smallest units; a rate of 0 means the UOM is unknown for the item and is
                // reported as case 6.
                if (!System.Convert.IsDBNull(dr["NewUOM"]))
                {
                    string uom = dr["NewUOM"].ToString();
                    string itemCode = dr["ItemCode"].ToString();
                    rate = myStockHelper.GetItemUOMRate(itemCode, uom);
                    if (rate == 0)
                    {
                        infoCase = 6;
                        newUOM = dr["NewUOM"].ToString();
                        infoItem = dr["ItemCode"].ToString();
                    }
                }
                else
                {
                    if (!System.Convert.IsDBNull(dr["ItemCode"]))
                    {
                        infoCase = 3;
                        infoItem = dr["ItemCode"].ToString();
                        break;
                    }

                    rate = CYDETOR.Data.Convert.ToDecimal(dr["Rate"]);
                }

                // Converts to smallest units for comparison with RemainingSmallestQty. Example:
                // NewQty 3 with a UOM rate of 12 gives 36; against 30 remaining this fails as case
                // 1 unless the registry allows over-transfer.
                if (rate != 1)
                {
                    newQty = myDecimalSetting.RoundQuantity(newQty * rate);
                }

                // The registry setting is read again for each row; when it allows over-transfer
                // the quantity is not compared with the remaining amount.
                if (!DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.AllowOverTransferOfQtyFromSO()))
                {
                    if (newQty > remainQty)
                    {
                        infoCase = 1;
                        infoItem = dr["ItemCode"].ToString();
                        break;
                    }
                }

                if (System.Convert.IsDBNull(dr["NewUOM"]))
                {
                    if (dr["ItemCode"].ToString().Trim().Length != 0)
                    {
                        infoCase = 3;
                        infoItem = dr["ItemCode"].ToString();
                        break;
                    };
                }

                if (CYDETOR.Data.Convert.ToDecimal(dr["NewQty"]) == 0)
                {
                    infoCase = 4;
                    infoItem = dr["ItemCode"].ToString();
                    break;
                }

                if (CYDETOR.Data.Convert.ToDecimal(dr["NewQty"]) < 0)
                {
                    infoCase = 5;
                    infoItem = dr["ItemCode"].ToString();
                    break;
                }

                transferCount++;
            }

            if (infoCase != 0)
            {
                if (infoCase == 1)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString((PurchaseOrderStringId)PurchaseOrderStringId.ErrorMessage_NewQtyMoreThanRemainingQty, infoItem));
                }
                else if (infoCase == 2)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString((PurchaseOrderStringId)PurchaseOrderStringId.ErrorMessage_DifferentCustomerCode));
                }
                else if (infoCase == 3)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString((PurchaseOrderStringId)PurchaseOrderStringId.ErrorMessage_EmptyUOM, infoItem));
                }
                else if (infoCase == 4)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString((PurchaseOrderStringId)PurchaseOrderStringId.ErrorMessage_EmptyQuantity, infoItem));
                }
                else if (infoCase == 5)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString((PurchaseOrderStringId)PurchaseOrderStringId.ErrorMessage_InvalidQuantityForItemCode, infoItem));
                }
                else if (infoCase == 6)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString((PurchaseOrderStringId)PurchaseOrderStringId.ErrorMessage_UnknownUOM, newUOM, infoItem));
                }
                this.DialogResult = DialogResult.None;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Limits the UOM lookup to the focused row's item so the dropdown offers that item's UOMs;
        /// it acts only when the focused column's field is "UOM".
        /// </summary>
        private void FilterItemUOM()
        {
            if ((gridViewPartial.FocusedColumn != null) &&
                gridViewPartial.FocusedColumn.FieldName == "UOM")
            {
                DataRow row = gridViewPartial.GetDataRow(gridViewPartial.FocusedRowHandle);
                if (row != null)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(row["ItemCode"].ToString());
                }
            }
        }

        /// <summary>
        /// Field formats must be applied before the saved grid layout is restored.
        /// </summary>
        private void FormSOTransferable_Load(object sender, EventArgs e)
        {
            InitFormControls();
            new CustomizeGridLayout(myDBSetting, this.Name, gridViewPartial);
        }

        /// <summary>
        /// Registers which fields use quantity, date and currency formatting, then applies them to
        /// the form's controls.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);

            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("NewQty", "Quantity");

            formControlUtil.AddField("OnHandQty", "Quantity");
            formControlUtil.AddField("OnHandQtyAfterCSGN", "Quantity");

            formControlUtil.AddField("DocDate", "Date");

            formControlUtil.AddField("NetTotal", "Currency");


            formControlUtil.InitControls(this);

            gridColumnRemainQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // The remaining quantity shows two more decimals than normal quantities, since
            // dividing by a UOM rate can give fractions; with QuantityDecimal 2 the format is
            // "n4".
            int quantityDecimal = myDecimalSetting.QuantityDecimal + 2;
            gridColumnRemainQty.DisplayFormat.FormatString = "n" + quantityDecimal;
            gridColumnRemainQty.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            chkedtTransferMasterUDF.Checked = myCriteria.TransferMasterUDF;
            chkedtTransferDetailUDF.Checked = myCriteria.TransferDetailUDF;
            // Setting this raises CheckedChanged, which enables or disables the date range panel
            // to match the restored value.
            chkedtFilterDate.Checked = myCriteria.FilterDate;
        }

        /// <summary>
        /// Saves the checkbox choices to the criteria before anything else, so they are kept even
        /// when validation fails. Selecting with "DocNo, Seq" passes the rows in document and line
        /// order.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            myCriteria.TransferMasterUDF = chkedtTransferMasterUDF.Checked;
            myCriteria.TransferDetailUDF = chkedtTransferDetailUDF.Checked;

            myCriteria.FilterDate = chkedtFilterDate.Checked;

            GridViewUtils.UpdateData(gridViewPartial);
            DataRow[] transferSODRS = null;
            if (myDataTablePartial != null && myDataTablePartial.Rows.Count > 0)
            {
                transferSODRS = myDataTablePartial.Select("NewQty > 0", "DocNo, Seq");
            }

            if (transferSODRS == null || transferSODRS.Length == 0)
            {
                // btnOK's DialogResult is OK; resetting it to None keeps the dialog open when
                // there is nothing to transfer.
                this.DialogResult = DialogResult.None;
                AppMessage.ShowInformationMessage(Localizer.GetString((PurchaseOrderStringId)PurchaseOrderStringId.InfoMessage_NothingToTransfered));
                return;
            }
            if (VerifyInputPartialTransfer())
            {
                myPurchaseOrder.PartialTransferFromSO(transferSODRS, myCriteria.TransferMasterUDF, myCriteria.TransferDetailUDF);
            }
        }

        /// <summary>
        /// Scales a unit price from one UOM rate to another. Example: unit price 10 at rate 1 moved
        /// to a rate of 12 gives 10 * 12 / 1 = 120; a zero old rate returns the price unchanged to
        /// avoid dividing by zero.
        /// </summary>
        private decimal CalculateModifiedUnitPrice(decimal originalRate, decimal rate, decimal unitprice)
        {
            if (originalRate == 0)
            {
                return unitprice;
            }

            return (unitprice * rate) / originalRate;
        }

        /// <summary>
        /// Turns a smallest-unit quantity into a count of the chosen UOM. Example: 24 smallest
        /// units at rate 12 gives 2; a zero rate returns 0 instead of dividing.
        /// </summary>
        private decimal CalculateRemainingQtyBaseRate(decimal remainingSmallestQty, decimal rate)
        {
            if (rate == 0)
            {
                return 0;
            }

            return remainingSmallestQty / rate;
        }

        /// <summary>
        /// Handles edits to the working table's Transfer, NewQty and NewUOM columns; net total
        /// calculation is turned off during each branch and turned back on in finally, even if a
        /// step throws.
        /// </summary>
        private void myDataTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // Returns at once while the purchase order has column-change handling turned off,
            // which the NewUOM branch does so that its own writes to the row do not run this
            // handler again.
            if (myPurchaseOrder.IsColumnChangedDisable())
            {
                return;
            }

            GridViewUtils.UpdateData(gridViewPartial);

            if (String.Compare(e.Column.ColumnName, "Transfer", true) == 0)
            {
                myPurchaseOrder.DisableCalcNetTotal();
                try
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(e.Row["Transfer"]))
                    {
                        // Checking Transfer fills in the whole remaining quantity, its UOM and the
                        // unit price only when NewQty is empty, so a quantity the user already
                        // typed is kept.
                        if (e.Row["NewQty"].ToString() == string.Empty)
                        {
                            e.Row.BeginEdit();

                            e.Row["NewQty"] = e.Row["RemainingQty"];
                            e.Row["NewUOM"] = e.Row["RemainingUOM"];

                            e.Row["ModifiedUnitPrice"] = e.Row["UnitPrice"];

                            e.Row.EndEdit();
                        }
                    }
                    else
                    {
                        // Unchecking clears NewQty; that write raises this handler again for the
                        // NewQty column.
                        e.Row.BeginEdit();
                        e.Row["NewQty"] = System.DBNull.Value;
                        e.Row.EndEdit();
                    }
                }
                finally
                {
                    myPurchaseOrder.EnableCalcNetTotal();
                }
            }
            else if (String.Compare(e.Column.ColumnName, "NewQty", true) == 0)
            {
                myPurchaseOrder.DisableCalcNetTotal();
                try
                {
                    // A zero new quantity also clears the chosen UOM.
                    if (CYDETOR.Data.Convert.ToDecimal(e.Row["NewQty"]) == 0)
                    {
                        e.Row.BeginEdit();
                        e.Row["NewUOM"] = System.DBNull.Value;
                        e.Row.EndEdit();
                    }
                }
                finally
                {
                    myPurchaseOrder.EnableCalcNetTotal();
                }
            }
            else if (String.Compare(e.Column.ColumnName, "NewUOM", true) == 0)
            {
                myPurchaseOrder.DisableCalcNetTotal();
                myPurchaseOrder.DisableColumnChanged();
                try
                {
                    // If the item has no rate for the chosen UOM, the row's own Rate is used
                    // instead.
                    string uom = StringHelper.ToSingleQuoteString(e.Row["NewUOM"].ToString());
                    string itemCode = StringHelper.ToSingleQuoteString(e.Row["ItemCode"].ToString());

                    decimal rate = myStockHelper.GetItemUOMRate(itemCode, uom);

                    if (rate == 0)
                    {
                        rate = CYDETOR.Data.Convert.ToDecimal(e.Row["Rate"]);
                    }

                    decimal remainingSmallestQty = CYDETOR.Data.Convert.ToDecimal(e.Row["RemainingSmallestQty"]);

                    // Reads the unit price as first loaded, through DataRowVersion.Original, so
                    // repeated UOM changes always scale from the loaded price and not from a price
                    // already converted.
                    decimal originalRate = myDecimalSetting.RoundSalesPrice(e.Row["UnitPrice", System.Data.DataRowVersion.Original]);
                    decimal rateColumnChanged = CYDETOR.Data.Convert.ToDecimal(e.Row["Rate"]);

                    e.Row.BeginEdit();
                    // The price is scaled from the row's Rate to the new UOM's rate, and
                    // RemainingQty and RemainingUOM are restated in the new UOM, so the remaining
                    // columns always show the same unit as NewUOM.
                    e.Row["ModifiedUnitPrice"] = CalculateModifiedUnitPrice(rateColumnChanged, rate, originalRate);
                    e.Row["UnitPrice"] = e.Row["ModifiedUnitPrice"];
                    e.Row["RemainingQty"] = CalculateRemainingQtyBaseRate(remainingSmallestQty, rate);
                    e.Row["RemainingUOM"] = e.Row["NewUOM"];

                    // On-hand and after-consignment quantities are looked up by batch only when
                    // the loaded table has a BatchNo column; otherwise an empty batch is passed.
                    if ((((DataTable)sender).Columns.Contains("BatchNo")))
                    {
                        decimal consignmentQty = myStockHelper.GetConsignmentQty(itemCode, uom, e.Row["Location"].ToString(), e.Row["BatchNo"].ToString());
                        e.Row["OnHandQty"] = myStockHelper.GetOnHandQty(itemCode, uom, e.Row["Location"].ToString(), e.Row["BatchNo"].ToString());
                        e.Row["OnHandQtyAfterCSGN"] = CYDETOR.Data.Convert.ToDecimal(e.Row["OnHandQty"]) - consignmentQty;
                    }
                    else
                    {
                        decimal consignmentQty = myStockHelper.GetConsignmentQty(itemCode, uom, e.Row["Location"].ToString(), "");
                        e.Row["OnHandQty"] = myStockHelper.GetOnHandQty(itemCode, uom, e.Row["Location"].ToString(), "");
                        e.Row["OnHandQtyAfterCSGN"] = CYDETOR.Data.Convert.ToDecimal(e.Row["OnHandQty"]) - consignmentQty;
                    }

                    e.Row.EndEdit();
                }
                finally
                {
                    myPurchaseOrder.EnableCalcNetTotal();
                    myPurchaseOrder.EnableColumnChanged();
                }
            }
        }

        /// <summary>
        /// Copies each line's original UOM into NewUOM. Once the ColumnChanged handler is attached,
        /// every write runs the NewUOM branch, which fills in RemainingQty, price and stock for
        /// that UOM.
        /// </summary>
        private void SetupUOMValue()
        {
            if (myDataTablePartial == null)
            {
                return;
            }
            gridViewPartial.BeginUpdate();
            foreach (DataRow row in myDataTablePartial.Rows)
            {
                row["NewUOM"] = row["UOM"];
            }
            gridViewPartial.EndUpdate();
        }

        /// <summary>
        /// Toggles a filter to the focused row's document number; HotFlat means off and Flat means
        /// on. Turning it on also clears Transfer and NewQty on every row from other documents,
        /// hidden rows included, so hidden rows cannot be transferred.
        /// </summary>
        private void sBtnFilterDocNo_Click(object sender, EventArgs e)
        {
            if (myDataTablePartial == null)
            {
                return;
            }

            GridViewUtils.UpdateData(gridViewPartial);

            DataRow row = gridViewPartial.GetDataRow(gridViewPartial.FocusedRowHandle);

            if (this.sBtnFilterDocNo.ButtonStyle == DevExpress.XtraEditors.Controls.BorderStyles.HotFlat)
            {
                this.sBtnFilterDocNo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;

                if (row != null)
                {
                    // Single quotes are doubled so the value is a valid string literal in a
                    // DataView RowFilter expression.
                    myDocNoFilterString = " DocNo = '" + row["DocNo"].ToString().Replace("'", "''") + "'";

                    if (myDebtorFilterString == "")
                    {
                        myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDocNoFilterString;
                    }
                    else
                    {
                        myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDebtorFilterString + " And " + myDocNoFilterString;
                    }

                    foreach (DataRow r in myDataTablePartial.Rows)
                    {
                        if (r["DocNo"].ToString().Equals(row["DocNo"].ToString()) == false)
                        {
                            r["Transfer"] = false;
                            r["NewQty"] = System.DBNull.Value;
                        }
                    }
                }
            }
            else
            {
                // Turning the filter off clears the grid's own DocNo column filter and rebuilds
                // RowFilter from the base filter plus any debtor filter.
                this.sBtnFilterDocNo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
                this.gridViewPartial.Columns["DocNo"].ClearFilter();

                myDocNoFilterString = "";
                if (myDebtorFilterString == "")
                {
                    myDataTablePartial.DefaultView.RowFilter = myFilterString;
                }
                else
                {
                    myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDebtorFilterString;
                }

                // Resets every row's NewUOM to its original UOM, which through the ColumnChanged
                // handler also restores each row's remaining quantity and price in that UOM.
                SetupUOMValue();
            }
        }

        /// <summary>
        /// Works only on rows visible through DefaultView, so rows hidden by the current filters
        /// keep their Transfer value; each write runs the Transfer branch of the ColumnChanged
        /// handler.
        /// </summary>
        private void sbtnUncheckAll_Click(object sender, EventArgs e)
        {
            if (myDataTablePartial == null)
            {
                return;
            }

            GridViewUtils.UpdateData(gridViewPartial);

            for (int i = 0; i < myDataTablePartial.DefaultView.Count; i++)
            {
                myDataTablePartial.DefaultView[i].BeginEdit();
                myDataTablePartial.DefaultView[i]["Transfer"] = false;
                myDataTablePartial.DefaultView[i].EndEdit();
            }
        }

        /// <summary>
        /// Like uncheck all, only visible rows are changed, and checking fills empty NewQty cells
        /// with the remaining quantity through the ColumnChanged handler.
        /// </summary>
        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            if (myDataTablePartial == null)
            {
                return;
            }

            GridViewUtils.UpdateData(gridViewPartial);

            for (int i = 0; i < myDataTablePartial.DefaultView.Count; i++)
            {
                myDataTablePartial.DefaultView[i].BeginEdit();
                myDataTablePartial.DefaultView[i]["Transfer"] = true;
                myDataTablePartial.DefaultView[i].EndEdit();
            }
        }

        /// <summary>
        /// Reloads the debtor list each time the form is activated.
        /// </summary>
        private void FormPurchaseOrderTransferableFromSalesOrder_Activated(object sender, EventArgs e)
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(lookUpEditDebtorCode.Properties);
        }

        /// <summary>
        /// A blank debtor code is allowed only after the user confirms. The date order is checked
        /// even when the date filter is off.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (lookUpEditDebtorCode.Text.Trim().Length == 0
                && AppMessage.ShowConfirmMessage(Localizer.GetString((PurchaseOrderStringId)PurchaseOrderStringId.ConfirmMessage_BlankDebtorCode)) == false)
            {
                return;
            }

            DateTime dateFrom = dateEditFrom.DateTime;
            DateTime dateTo = dateEditTo.DateTime;

            if (dateFrom > dateTo)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString((PurchaseOrderStringId)PurchaseOrderStringId.ErrorMessage_DateRangeIncorrectly));
                dateEditFrom.Focus();
                return;
            }

            // Replaces the working table with a new load; earlier edits are dropped.
            if (chkedtFilterDate.Checked)
            {
                myDataTablePartial = myPurchaseOrder.PurchaseOrderCommand.LoadBackOrderFromSOByDate(lookUpEditDebtorCode.Text, dateFrom, dateTo);
            }
            else
            {
                myDataTablePartial = myPurchaseOrder.PurchaseOrderCommand.LoadBackOrderFromSO(lookUpEditDebtorCode.Text);
            }

            // Order matters: the new columns must exist before binding and before Init_Partial,
            // and the handler is attached before SetupUOMValue so setting NewUOM runs the
            // conversion for each row.
            if (myDataTablePartial != null)
            {
                AddDataColumnPartial();
                gridControlPartial.DataSource = myDataTablePartial;
                Init_Partial();
                myDataTablePartial.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.myDataTable_ColumnChanged);
                SetupUOMValue();
            }

            // Builds the event args through the constructor checked in the form's constructor and
            // passes them with the form to the purchase order's "InitPOTransferFromSO" script
            // method.
            Object fpArgs = myFormPOTransferFromSOTransferEventArgsType.GetConstructor(new Type[] { ((object)myPurchaseOrder).GetType(), panel1.GetType(), gridControlPartial.GetType(),
                panelBottom.GetType(), myDataTablePartial.GetType() }).Invoke(new Object[] { myPurchaseOrder, panel1, gridControlPartial, panelBottom, myDataTablePartial });
            myPurchaseOrder.ScriptObject.RunMethod("InitPOTransferFromSO", new Type[] { typeof(object), fpArgs.GetType() },
                new Object[] { this, fpArgs });
        }

        /// <summary>
        /// Works like the document number filter but on DebtorCode: turning it on clears Transfer
        /// and NewQty on rows for other debtors, and turning it off restores the base filter plus
        /// any document number filter, then resets the UOMs.
        /// </summary>
        private void sbtnFilterDebtor_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gridViewPartial);

            DataRow row = gridViewPartial.GetDataRow(gridViewPartial.FocusedRowHandle);

            if (this.sbtnFilterDebtor.ButtonStyle == DevExpress.XtraEditors.Controls.BorderStyles.HotFlat)
            {
                this.sbtnFilterDebtor.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;

                if (row != null)
                {
                    myDebtorFilterString = " DebtorCode = '" + row["DebtorCode"].ToString().Replace("'", "''") + "'";

                    if (myDocNoFilterString == "")
                    {
                        myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDebtorFilterString;
                    }
                    else
                    {
                        myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDebtorFilterString + " And " + myDocNoFilterString;
                    }

                    foreach (DataRow r in myDataTablePartial.Rows)
                    {
                        if (r["DebtorCode"].ToString().Equals(row["DebtorCode"].ToString()) == false)
                        {
                            r["Transfer"] = false;
                            r["NewQty"] = System.DBNull.Value;
                        }
                    }
                }
            }
            else
            {
                this.sbtnFilterDebtor.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
                this.gridViewPartial.Columns["DebtorCode"].ClearFilter();

                myDataTablePartial.DefaultView.RowFilter = myFilterString;

                myDebtorFilterString = "";

                if (myDocNoFilterString == "")
                {
                    myDataTablePartial.DefaultView.RowFilter = myFilterString;
                }
                else
                {
                    myDataTablePartial.DefaultView.RowFilter = myFilterString + " And " + myDocNoFilterString;
                }

                SetupUOMValue();
            }
        }

        /// <summary>
        /// Commits the pending cell edit so the focused row's data is current before the UOM lookup
        /// is narrowed.
        /// </summary>
        private void gridViewPartial_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            GridViewUtils.UpdateData(gridViewPartial);
            this.FilterItemUOM();
        }

        private void gridViewPartial_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GridViewUtils.UpdateData(gridViewPartial);
            this.FilterItemUOM();
        }

        /// <summary>
        /// The date range editors can only be used while the date filter is checked.
        /// </summary>
        private void chkedtFilterDate_CheckedChanged(object sender, EventArgs e)
        {
            panelDateRange.Enabled = chkedtFilterDate.Checked;
        }
    }
}
