/*
 * Dialog for entering serial-number ranges for document type "AS". It edits rows of the DataTable
 * passed in by the caller, which is the same table object and not a copy, through a grid filtered
 * either to one DtlKey or to rows with no DtlKey. Rows come from the Add button, the Insert key, a
 * barcode box, an import dialog and, when the item has a serial-number format, an auto-generation
 * placeholder row; each row gets its keys and defaults from InitNewRow. While the form is active,
 * myDataTable_ColumnChanged keeps From, To and Count consistent, and myEditCount lets the form's
 * own writes skip that handler. On closing, the summed Count is checked against the required
 * quantity, Save validates ranges against transferred serials, and the caller then reads
 * NeedToUpdateQty, QtyIsPostive and SerialNoTable; a script object gets OnFormInitialize and
 * OnScanBarCode hooks.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.SerialNumber2
{
    /// <summary>
    /// Modal serial-number entry form; the caller shows it, then reads the three public properties
    /// below after it closes.
    /// </summary>
    public class FormSerialNumberEntryForSA : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// The caller's table itself, so every add, edit and delete made here is visible to the
        /// caller without copying back.
        /// </summary>
        private System.Data.DataTable mySerialNoTable;
        /// <summary>
        /// Snapshot of the table taken in Init, with AcceptChanges so all its rows are Unchanged;
        /// used only for lookups by isExistInOldTable.
        /// </summary>
        private System.Data.DataTable myOriginalSerialNoTable;
        private SerialNumberHelper myHelper;
        private string myDocType;
        /// <summary>
        /// Written into DocKey of every new row by InitNewRow.
        /// </summary>
        private long myDocKey;
        /// <summary>
        /// Null while the form works on rows with no DtlKey; the dtlKey constructor sets it, and it
        /// then drives the row filter, the Select calls in Save, closing and barcode handling, and
        /// the DtlKey stamped on new rows.
        /// </summary>
        private object myDtlKey;
        /// <summary>
        /// Suppression counter: myDataTable_ColumnChanged does nothing unless this is zero, so code
        /// that writes several columns wraps the writes in BeginEditGrid/EndEditGrid.
        /// </summary>
        private int myEditCount;
        /// <summary>
        /// Required quantity, signed; its absolute value is compared with the summed Count on
        /// closing and its sign sets QtyIsPostive.
        /// </summary>
        private int myQty;
        /// <summary>
        /// Set only when auto generation is offered and the item has a serial-number format;
        /// without it a row whose FromSerialNo equals AUTO_SN_GENERATION is treated like any other
        /// serial number.
        /// </summary>
        private bool myIsAllowAutoGenerate;
        /// <summary>
        /// Default dates copied into each new row by InitNewRow.
        /// </summary>
        private DBDateTime myManufacturedDate = System.DBNull.Value;
        private DBDateTime myExpiryDate = System.DBNull.Value;
        private DBDateTime myLastSalesDate = System.DBNull.Value;
        /// <summary>
        /// Column widths read from the SerialNoTrans schema in Init and applied as editor
        /// MaxLength.
        /// </summary>
        private int mySerialNoFieldSize;
        private int myRemarkFieldSize;
        private bool myIsReadOnly;
        /// <summary>
        /// Toggled by Activated/Deactivate; while false, column changes are not recalculated, for
        /// example during construction or while a modal child dialog has focus.
        /// </summary>
        private bool myFormIsActive;
        /// <summary>
        /// Stays true when myQty is zero, because the closing handler only reassigns it for a
        /// non-zero quantity.
        /// </summary>
        private bool myNeedToUpdateQty = true;
        /// <summary>
        /// Set on closing: true for any quantity above -1, so zero counts as positive.
        /// </summary>
        private bool myQtyIsPostive = true;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        public System.Data.DataTable SerialNoTable { get { return mySerialNoTable; } }
        public bool NeedToUpdateQty { get { return myNeedToUpdateQty; } }
        public bool QtyIsPostive { get { return myQtyIsPostive; } }

        /// <summary>
        /// Variant for one detail line: it runs the main constructor with auto generation off, then
        /// narrows the grid to rows with this DtlKey.
        /// </summary>
        public FormSerialNumberEntryForSA(DBSetting dbSetting, long docKey, string itemCode, string description, System.Data.DataTable dtSN, bool isReadOnly, int qty, long dtlKey)
            : this(dbSetting, docKey, itemCode, description, dtSN, isReadOnly, qty, false)
        {
            // Must follow the chained constructor, because Init resets myDtlKey to null.
            myDtlKey = dtlKey;
            // Replaces the "DtlKey is null" view that Init bound; the filter is built by string
            // concatenation of the numeric key, e.g. "DtlKey = 57".
            System.Data.DataView dvSN = new System.Data.DataView(mySerialNoTable);
            dvSN.RowFilter = "DtlKey = " + dtlKey.ToString();
            gridControlSerialNumber.DataSource = dvSN;
        }

        /// <summary>
        /// Main constructor: builds the controls, binds the table through Init, applies date and
        /// integer formats to the named fields, decides whether the auto button is shown, fills the
        /// header labels, then lets the script adjust the finished form.
        /// </summary>
        public FormSerialNumberEntryForSA(DBSetting dbSetting, long docKey, string itemCode, string description, System.Data.DataTable dtSN, bool isReadOnly, int qty, bool isShowAutoGenerate)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            Init(dbSetting, docKey, isReadOnly, dtSN, qty, itemCode, description);
            var formUtil = new XtraUtils.FormControlUtil(myDBSetting);
            formUtil.AddField("ManufacturedDate", "Date");
            formUtil.AddField("ExpiryDate", "Date");
            formUtil.AddField("LastSalesDate", "Date");
            formUtil.AddField("Count", "Integer");
            formUtil.InitControls(this);

            // Hidden by default; shown only when the item has a non-empty SNFormatName.
            this.sbtnAuto.Visible = false;

            if (isShowAutoGenerate)
            {
                System.Data.DataRow dr = CYDETOR.TelroNex.Invoicing.InvoicingHelper.GetItemRow(myDBSetting, itemCode);

                // Requires the item row to exist and SNFormatName to be neither DBNull, null nor
                // empty before auto generation is allowed.
                if (dr != null && dr["SNFormatName"] != System.DBNull.Value && dr["SNFormatName"] != null && dr["SNFormatName"].ToString().Length > 0)
                {
                    this.myIsAllowAutoGenerate = true;
                    this.sbtnAuto.Visible = true;
                }
            }

            this.lblBarCode.Visible = !isReadOnly;
            this.edtBarCode.Visible = !isReadOnly;

            this.lblItemDescription.Text = string.Format("{0} ({1})", itemCode, description);
            this.lblReqQty.Text = qty.ToString();

            // Runs last so that the script sees the grid, panel and labels fully set up; the event
            // args expose the form, grid control, main panel and doc type.
            var e = new FormInitializeEventArgs(this, this.gridControlSerialNumber, this.panelControl1, this.myDocType);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Shared setup for both constructors: creates the script object, binds the grid to the
        /// caller's table, snapshots it, hooks column changes, applies read-only state and sizes
        /// the editors from the database schema.
        /// </summary>
        private void Init(DBSetting dbSetting, long docKey, bool isReadOnly, System.Data.DataTable dtSN, int qty, string itemCode, string description)
        {
            this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "SerialNoEntrySAForm");
            XtraUtils.CustomizeGridLayout cg = new XtraUtils.CustomizeGridLayout(dbSetting, this.Name, this.gridViewSerialNumber);

            // Forces the grid to build its view before the data source is assigned below.
            this.gridControlSerialNumber.ForceInitialize();
            myDBSetting = dbSetting;
            myDocKey = docKey;
            // Reset here; the dtlKey constructor sets it again afterwards.
            myDtlKey = null;

            myDocType = "AS";
            myQty = qty;

            myHelper = new SerialNumberHelper(dbSetting, myDocType);

            mySerialNoTable = dtSN;
            // Copy plus AcceptChanges gives a baseline in which all rows are Unchanged,
            // independent of later edits to mySerialNoTable.
            this.myOriginalSerialNoTable = dtSN.Copy();
            this.myOriginalSerialNoTable.AcceptChanges();

            System.Data.DataView dv = new System.Data.DataView(mySerialNoTable);
            // Default view: rows not tied to a detail line.
            dv.RowFilter = "DtlKey is null";
            gridControlSerialNumber.DataSource = dv;

            // Subscribed here and again in the Load handler, which removes it first so that only
            // one subscription is left.
            mySerialNoTable.ColumnChanged += new System.Data.DataColumnChangeEventHandler(myDataTable_ColumnChanged);
            this.Icon = Application.Icon;

            myIsReadOnly = isReadOnly;
            // Read-only mode disables grid editing and the add, delete and auto buttons, and hides
            // the barcode box.
            gridViewSerialNumber.OptionsBehavior.Editable = !isReadOnly;
            sbtnAddDTL.Enabled= !isReadOnly;
            this.sbtnDeleteDTL.Enabled = !isReadOnly;
            this.sbtnAuto.Enabled = !isReadOnly;

            this.lblBarCode.Visible = !isReadOnly;
            this.edtBarCode.Visible = !isReadOnly;

            // Schema query only: its column MaxLength values cap what the editors accept, so typed
            // serials and remarks fit the SerialNoTrans columns.
            System.Data.DataTable dt = myDBSetting.GetSchema("SELECT FromSerialNo, Remarks FROM SerialNoTrans");

            mySerialNoFieldSize = dt.Columns["FromSerialNo"].MaxLength;
            myRemarkFieldSize = dt.Columns["Remarks"].MaxLength;

            this.repositoryItemTextEditSerialNo.MaxLength = mySerialNoFieldSize;
            this.repositoryItemTextEditRemarks.MaxLength = myRemarkFieldSize;
        }

        /// <summary>
        /// Adds a blank row with keys and default dates; the counter keeps InitNewRow's writes from
        /// triggering recalculation.
        /// </summary>
        private void sbtnAddDTL_Click(object sender, System.EventArgs e)
        {
            System.Data.DataRow dr = mySerialNoTable.NewRow();
            BeginEditGrid();
            InitNewRow(dr);
            EndEditGrid();
            mySerialNoTable.Rows.Add(dr);
        }

        /// <summary>
        /// Public entry for adding a row from code; each of the four optional values is written
        /// only when not null, otherwise the InitNewRow default stays.
        /// </summary>
        public void AddNewRow(string fromSerialNo, string toSerialNo, object manufacturedDate, object expiryDate, object lastSalesDate, object remarks)
        {
            System.Data.DataRow dr = mySerialNoTable.NewRow();
            BeginEditGrid();
            InitNewRow(dr);
            if (manufacturedDate != null)
            {
                dr["ManufacturedDate"] = manufacturedDate;
            }
            if (expiryDate != null)
            {
                dr["ExpiryDate"] = expiryDate;
            }
            if (lastSalesDate != null)
            {
                dr["LastSalesDate"] = lastSalesDate;
            }
            if (remarks != null)
            {
                dr["Remarks"] = remarks;
            }
            EndEditGrid();
            // These two writes come after EndEditGrid, so the counter no longer suppresses
            // myDataTable_ColumnChanged for them, unlike the date and remark writes above.
            dr["FromSerialNo"] = fromSerialNo;
            dr["ToSerialNo"] = toSerialNo;
            mySerialNoTable.Rows.Add(dr);
        }
        /// <summary>
        /// Stamps a row with a new TransKey from the helper, the form's DocKey, DtlKey (only when
        /// set), DocType, the default dates and, when the table has a Guid column, a fresh Guid.
        /// Used for added, imported and scanned rows.
        /// </summary>
        private void InitNewRow(System.Data.DataRow dr)
        {
            dr["TransKey"] = myHelper.GetNextDocKey();
            dr["DocKey"] = myDocKey;
            if (myDtlKey != null)
            {
                dr["DtlKey"] = myDtlKey;
            }
            dr["DocType"] = myDocType;
            dr["ManufacturedDate"] = CYDETOR.Data.Convert.ToDBObject(myManufacturedDate);
            dr["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(myExpiryDate);
            dr["LastSalesDate"] = CYDETOR.Data.Convert.ToDBObject(myLastSalesDate);
            if (dr.Table.Columns.Contains("Guid")) dr["Guid"] = Guid.NewGuid();
        }

        /// <summary>
        /// Deletes the focused row unless it has a TransferedSN value; a negative FocusedRowHandle
        /// (no row or a special row) does nothing.
        /// </summary>
        private void sbtnDeleteDTL_Click(object sender, System.EventArgs e)
        {
            if (gridViewSerialNumber.FocusedRowHandle >= 0)
            {
                System.Data.DataRow dr = this.gridViewSerialNumber.GetDataRow(this.gridViewSerialNumber.FocusedRowHandle);
                if (dr != null)
                {
                    // A row with any non-blank TransferedSN is kept and an error is shown instead.
                    if (dr["TransferedSN"].ToString().Trim().Length > 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SNRangeHasTransfered_CannotDelete));
                        return;
                    }
                    // A row added in this session is removed outright; an existing row is marked
                    // Deleted, so Select calls in Save and closing skip it.
                    dr.Delete();
                }
            }
        }

        /// <summary>
        /// Each call must be matched by EndEditGrid, or the column handler stays disabled.
        /// </summary>
        private void BeginEditGrid()
        {
            myEditCount++;
        }
        private void EndEditGrid()
        {
            myEditCount--;
        }
        /// <summary>
        /// Recalculates a row after a user edit. A change to FromSerialNo or ToSerialNo recomputes
        /// Count, and a change to Count recomputes ToSerialNo. Other columns rewrite Count with its
        /// own value. The handler's own writes fire this event again, but myEditCount is then
        /// non-zero, so they return at once.
        /// </summary>
        private void myDataTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            if (!myFormIsActive) return;
            if (myEditCount != 0) return;

            // Placeholder auto-generation rows keep whatever Count they were given; no range maths
            // is done on them.
            if (e.Row["FromSerialNo"].ToString() == SerialNumberHelper.AUTO_SN_GENERATION && myIsAllowAutoGenerate) //auto generate, so don't care what others columns change
            {
                return;
            }
            
            // Read before the try so that the finally block writes back the row's existing Count
            // if no branch changes it.
            long count = CYDETOR.Data.Convert.ToInt64(e.Row["Count"]);

            try
            {
                BeginEditGrid();
                if (e.Column.ColumnName.ToUpper() == "FROMSERIALNO" || e.Column.ColumnName.ToUpper() == "TOSERIALNO")
                {
                    if (e.Column.ColumnName.ToUpper() == "FROMSERIALNO" && e.Row["FROMSERIALNO"].ToString().Length != e.Row["FROMSERIALNO"].ToString().Trim().Length)
                        e.Row["FROMSERIALNO"] = e.Row["FROMSERIALNO"].ToString().Trim();

                    if (e.Row["ToSerialNo"] == System.DBNull.Value || e.Row["ToSerialNo"] == null || e.Row["ToSerialNo"].ToString().Trim().Length == 0)
                    {
                        // An empty end means a single serial, so Count becomes 1.
                        count = 1;
                    }
                    else
                    {
                        // If GetCount below throws an AppException, count stays 0 and the finally
                        // block writes 0 into Count.
                        count = 0;
                        count = SerialNumberHelper.GetCount(e.Row["FromSerialNo"].ToString(), e.Row["ToSerialNo"].ToString(), true);
                    }

                }
                else if (e.Column.ColumnName.ToUpper() == "COUNT")
                {
                    // Example: FromSerialNo set and the user types 10 into Count; count is 10 from
                    // the read above, GetLastNumber gives the tenth serial from the start,
                    // ToSerialNo becomes that, and the finally block writes 10 back into Count.
                    if (e.Row["FromSerialNo"] != System.DBNull.Value && e.Row["FromSerialNo"] != null)
                    {
                        string lastSN = SerialNumberHelper.GetLastNumber(e.Row["FromSerialNo"].ToString(), count, true);
                        e.Row["ToSerialNo"] = lastSN;
                    }
                }

                return;
            }
            catch (AppException ex)
            {
                // Shown but not rethrown, so the edit stays in the row and Count is still written
                // in the finally block.
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            finally
            {
                // Runs on every path, including the error path, while the counter is still raised,
                // so this write does not re-enter the calculation.
                e.Row["Count"] = count;
                EndEditGrid();
            }
        }

        /// <summary>
        /// Validates and tidies the rows of the current detail before the form closes; it throws
        /// instead of returning a result, and the closing handler catches AppException to keep the
        /// form open.
        /// </summary>
        private void Save()
        {
            // Commits any cell still being edited in the grid, so the checks below see the user's
            // last value.
            GridViewUtils.UpdateData(this.gridViewSerialNumber);
            System.Data.DataRow[] rows;
            if (myDtlKey != null)
            {
                rows = mySerialNoTable.Select("DtlKey = " + myDtlKey.ToString());
            }
            else
            {
                rows = mySerialNoTable.Select("DtlKey is null");
            }

            foreach (System.Data.DataRow dr in rows)
            {
                // Rows deleted during this loop are skipped by this test.
                if (dr.RowState == System.Data.DataRowState.Deleted) continue;

                // Rows with both ends blank are removed, not reported.
                if (dr["FromSerialNo"].ToString().Trim().Length == 0 && dr["ToSerialNo"].ToString().Trim().Length == 0) //this should be a error entry, delete it
                {
                    dr.Delete();
                    continue;
                }
                
                if (dr["FromSerialNo"].ToString().Trim() == SerialNumberHelper.AUTO_SN_GENERATION && myIsAllowAutoGenerate)
                {
                    // An auto-generation placeholder needs a Count of at least 1; it skips the
                    // remaining range checks.
                    if (CYDETOR.Data.Convert.ToInt32(dr["Count"]) < 1)
                    {
                        throw new SNQtyLessThanOneException();//quantity for auto generate SN cann't less than 1
                    }
                    continue;
                }

                // For a filled end, a negative GetCount means the start lies after the end.
                if (dr["ToSerialNo"] != System.DBNull.Value && dr["ToSerialNo"] != null && dr["ToSerialNo"].ToString().Trim().Length != 0)
                    if (SerialNumberHelper.GetCount(dr["FromSerialNo"].ToString(), dr["ToSerialNo"].ToString()) < 0)
                        throw new SNStartLargeThanEndException();

                // Only rows loaded with a previous value can carry Original versions; for those
                // whose start or end changed, no serial that has already been transferred may fall
                // outside the new range.
                if (dr.RowState == System.Data.DataRowState.Modified)
                {
                    if (dr["FromSerialNo", System.Data.DataRowVersion.Original].ToString() != dr["FromSerialNo", System.Data.DataRowVersion.Current].ToString() || dr["ToSerialNo", System.Data.DataRowVersion.Original].ToString() != dr["ToSerialNo", System.Data.DataRowVersion.Current].ToString())
                    {
                        string SN;
                        //check if within range
                        if (SerialNumberHelper.CheckSamePrefixPostfix(dr["FromSerialNo", System.Data.DataRowVersion.Original].ToString(), dr["FromSerialNo", System.Data.DataRowVersion.Current].ToString()) && SerialNumberHelper.CheckSameLength(dr["FromSerialNo", System.Data.DataRowVersion.Original].ToString(), dr["FromSerialNo", System.Data.DataRowVersion.Current].ToString()))
                        {
                            // Same format for the old and new start: a positive count, by the sign
                            // rule used in the range check above, means the start moved later, and
                            // only that span from the old start is checked against TransferedSN.
                            long count = SerialNumberHelper.GetCount(dr["FromSerialNo", System.Data.DataRowVersion.Original].ToString(), dr["FromSerialNo", System.Data.DataRowVersion.Current].ToString(), false);
                            if (count > 0)
                                if (myHelper.IsSNTransferedInRange(dr["FromSerialNo", System.Data.DataRowVersion.Original].ToString(), count, dr["TransferedSN", System.Data.DataRowVersion.Original].ToString(), out SN))
                                    throw new SNAldTransferedException(SN);

                            // With a non-empty old end, a negative count means the end moved
                            // earlier; that count goes with the old end to the same transfer
                            // check.
                            if (dr["ToSerialNo", System.Data.DataRowVersion.Original].ToString().Trim().Length != 0)
                            {
                                count = SerialNumberHelper.GetCount(dr["ToSerialNo", System.Data.DataRowVersion.Original].ToString(), dr["ToSerialNo", System.Data.DataRowVersion.Current].ToString(), false);
                                if (count < 0)
                                    if (myHelper.IsSNTransferedInRange(dr["ToSerialNo", System.Data.DataRowVersion.Original].ToString(), count, dr["TransferedSN", System.Data.DataRowVersion.Original].ToString(), out SN))
                                        throw new SNAldTransferedException(SN);
                            }
                        }
                        else
                        {
                            // Different prefix, postfix or length: the whole original range from
                            // old start to old end is checked.
                            long count = SerialNumberHelper.GetCount(dr["FromSerialNo", System.Data.DataRowVersion.Original].ToString(), dr["ToSerialNo", System.Data.DataRowVersion.Original].ToString(), false);
                            if (myHelper.IsSNTransferedInRange(dr["FromSerialNo", System.Data.DataRowVersion.Original].ToString(), count, dr["TransferedSN", System.Data.DataRowVersion.Original].ToString(), out SN))
                                throw new SNAldTransferedException(SN);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every close attempt. It compares serial quantity with the required quantity,
        /// sets the output flags, calls Save, and cancels the close if the user declines or an
        /// AppException is raised.
        /// </summary>
        private void FormSerialNumberEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (myQty != 0)
                {
                    long snTotalQty = 0;
                    System.Data.DataRow[] rows;
                    if (myDtlKey != null)
                    {
                        // Select returns current rows only, so deleted rows do not add to the
                        // total.
                        rows = mySerialNoTable.Select("DtlKey = " + myDtlKey.ToString());
                    }
                    else
                    {
                        rows = mySerialNoTable.Select("DtlKey is null");
                    }

                    foreach (System.Data.DataRow dr in rows)
                    {
                        snTotalQty += CYDETOR.Data.Convert.ToInt64(dr["Count"]);
                    }
                    // Example: myQty -3 and rows summing to 2 gives 2 < 3, so the user confirms
                    // closing short and is then asked whether to update the quantity; a sum of 5
                    // sets NeedToUpdateQty to true without asking, and a sum of 3 sets it to
                    // false.
                    if (snTotalQty < System.Math.Abs(myQty))
                    {
                        if (!AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ConfirmMessage_SerialNumberQtyNotEqualRequiredQty)))
                        {
                            e.Cancel = true;
                            return;
                        }
                        myNeedToUpdateQty = AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ConfirmMessage_UpdateQty));
                    }
                    else if (snTotalQty > System.Math.Abs(myQty))
                        myNeedToUpdateQty = true;
                    else
                        myNeedToUpdateQty = false;
                }
                if (myQty > -1)
                    myQtyIsPostive = true;
                else
                    myQtyIsPostive = false;
                Save();

                // Unhooked only once Save succeeds; a cancelled close leaves the handler attached.
                mySerialNoTable.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(myDataTable_ColumnChanged);
                e.Cancel = false;
            }

            catch (AppException ex)
            {
                e.Cancel = true;
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void FormSerialNumberEntry_Load(object sender, System.EventArgs e)
        {
            // Removing before adding leaves exactly one subscription, because a new delegate for
            // the same method and target compares equal to the one added in Init.
            mySerialNoTable.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(myDataTable_ColumnChanged);
            mySerialNoTable.ColumnChanged += new System.Data.DataColumnChangeEventHandler(myDataTable_ColumnChanged);
        }

        /// <summary>
        /// The button is also the form's CancelButton, so Esc goes through this handler too and the
        /// dialog closes with OK; closing still passes through the Closing checks.
        /// </summary>
        private void sbtnClose_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private bool isExistInOldTable(string sn)
        {
            sn = sn.Trim();
            if (myOriginalSerialNoTable.Rows.Count == 0) return false;

            System.Data.DataRow[] rows;
            if (myDtlKey != null)
            {
                rows = myOriginalSerialNoTable.Select("DtlKey = " + myDtlKey);
            }
            else
            {
                rows = myOriginalSerialNoTable.Select("DtlKey is null");
            }
            if (rows.Length == 0)
            {
                return false;
            }

            string curSNFrom = "";
            string curSNTo = "";

            long exsitSNCount = 0;
            long curSNCount = 0;

            foreach (System.Data.DataRow row in rows)
            {
                curSNFrom = row["FromSerialNo"].ToString().Trim();
                curSNTo = row["FromSerialNo"].ToString().Trim();

                if (curSNFrom == sn)
                {
                    return true;
                }
                if (curSNTo == sn)
                {
                    return true;
                }

                if (SerialNumberHelper.CheckSameLength(curSNFrom, sn) && SerialNumberHelper.CheckSamePrefixPostfix(curSNFrom, sn) && curSNTo.Length != 0)
                {
                    exsitSNCount = SerialNumberHelper.GetCount(curSNFrom, curSNTo, true);
                    curSNCount = SerialNumberHelper.GetCount(curSNFrom, sn, true);
                    if (curSNCount >= 0 && exsitSNCount >= curSNCount)
                    {
                        // is existed in the original serialNoTable
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a placeholder row whose start is the auto-generation marker and whose Count is the
        /// required quantity; those writes happen after EndEditGrid, but the handler returns early
        /// for marker rows when auto generation is allowed.
        /// </summary>
        private void sbtnAuto_Click(object sender, System.EventArgs e)
        {
            System.Data.DataRow dr = mySerialNoTable.NewRow();
            BeginEditGrid();
            InitNewRow(dr);
            EndEditGrid();

            dr["FromSerialNo"] = SerialNumberHelper.AUTO_SN_GENERATION;
            dr["Count"] = myQty;
            
            mySerialNoTable.Rows.Add(dr);
        }

        /// <summary>
        /// Form-level shortcuts, which work because KeyPreview is on: F3 closes, Insert adds a row
        /// and focuses the last grid row, and Ctrl+Delete deletes the focused row. Insert and
        /// Ctrl+Delete work only while their buttons are visible and enabled.
        /// </summary>
        private void FormSerialNumberEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                this.sbtnClose.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Insert && this.sbtnAddDTL.Visible && this.sbtnAddDTL.Enabled)
            {
                this.sbtnAddDTL.PerformClick();
                this.gridViewSerialNumber.Focus();
                this.gridViewSerialNumber.FocusedRowHandle = this.gridViewSerialNumber.RowCount - 1;
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.Delete && this.sbtnDeleteDTL.Visible && this.sbtnDeleteDTL.Enabled)
            {
                this.sbtnDeleteDTL.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens the import dialog on the shared table; on OK each returned row is stamped by
        /// InitNewRow, overwriting its keys, doc type, the three date columns and Guid, and then
        /// copied into mySerialNoTable with ImportRow. The raised counter keeps these writes from
        /// triggering recalculation.
        /// </summary>
        private void sbtnImport_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormImportSerialNumber frm = new FormImportSerialNumber(myDBSetting, mySerialNoTable))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.BeginEditGrid();

                        System.Data.DataTable dt = frm.SerialNumberTable;
                        if (dt != null)
                        {
                            foreach (System.Data.DataRow row in dt.Rows)
                            {
                                this.InitNewRow(row);
                                this.mySerialNoTable.ImportRow(row);
                            }
                        }
                        this.EndEditGrid();
                    }
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Clears the box each time it gains focus, ready for the next scan.
        /// </summary>
        private void edtBarCode_Enter(object sender, System.EventArgs e)
        {
            this.edtBarCode.Text = "";
        }

        /// <summary>
        /// Processes a scan when the box loses focus: the trimmed text goes to the script's
        /// OnScanBarCode, which may replace it through BarCode, and a non-empty result is added
        /// unless an existing row of the current detail already has that exact FromSerialNo.
        /// </summary>
        private void edtBarCode_Leave(object sender, System.EventArgs e)
        {
            var newValue = this.edtBarCode.Text.Trim();
            var args = new ScanBarCodeEventArgs(this, this.gridControlSerialNumber, this.panelControl1, this.myDocType, newValue);
            this.myScriptObject.RunMethod("OnScanBarCode", new Type[] { args.GetType() }, new object[] { args });
            newValue = args.BarCode;

            if (newValue.Length > 0)
            {
                System.Data.DataRow[] rows;
                if (myDtlKey != null)
                {
                    rows = mySerialNoTable.Select("DtlKey = " + myDtlKey);
                }
                else
                {
                    rows = mySerialNoTable.Select("DtlKey is null");
                }

                foreach (System.Data.DataRow row in rows)
                {
                    // Only exact matches on the start serial count as duplicates; a serial inside
                    // an existing range is not caught here.
                    if (row["FromSerialNo"].ToString() == newValue)
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_SerialNumberAdded, newValue));
                        // Focus goes back to the box, so the next scan fires Enter and clears it
                        // again.
                        edtBarCode.Focus();
                        return;
                    }
                }

                this.AddSerialNumber(newValue);

                edtBarCode.Focus();
            }
        }

        /// <summary>
        /// Writes a scanned serial into the focused row if every listed column in that row is
        /// DBNull, otherwise into a new row. With the counter at zero and the form active, the
        /// handler then sees an empty end and sets Count to 1.
        /// </summary>
        private void AddSerialNumber(string serialNumber)
        {
            System.Data.DataRow row = this.gridViewSerialNumber.GetDataRow(this.gridViewSerialNumber.FocusedRowHandle);
            if (row != null)
            {
                if (row["FromSerialNo"] != System.DBNull.Value || row["ToSerialNo"] != System.DBNull.Value ||
                    row["ManufacturedDate"] != System.DBNull.Value || row["ExpiryDate"] != System.DBNull.Value ||
                    row["LastSalesDate"] != System.DBNull.Value || row["Remarks"] != System.DBNull.Value)
                {
                    row = null;
                }
            }

            if (row == null)
            {
                row = this.mySerialNoTable.NewRow();
                this.InitNewRow(row);
                // Added to the table before FromSerialNo is written, so the column change is
                // raised on an attached row.
                this.mySerialNoTable.Rows.Add(row);
            }

            row["FromSerialNo"] = serialNumber;
        }

        /// <summary>
        /// Argument object handed to script hooks, giving access to the form, its grid, the main
        /// panel, the doc type and named grid columns.
        /// </summary>
        public class FormEventArgs
        {
            protected FormSerialNumberEntryForSA myForm;
            protected DevExpress.XtraGrid.GridControl myGridControl;
            protected DevExpress.XtraGrid.Views.Grid.GridView MyGridView;
            protected DevExpress.XtraEditors.PanelControl myPanel;
            protected string myDocType;

            public FormEventArgs(FormSerialNumberEntryForSA form, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraEditors.PanelControl mainPanel, string docType)
            {
                this.myForm = form;
                this.myGridControl = gridControl;
                this.myPanel = mainPanel;
                this.myDocType = docType;
            }
            public FormSerialNumberEntryForSA Form
            {
                get
                {
                    return this.myForm;
                }
            }
            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return this.myGridControl;
                }
            }
            public DevExpress.XtraGrid.Views.Grid.GridView GridView
            {
                get
                {
                    // Caches the default view in MyGridView; the column properties below read that
                    // cache, so GridView must be read before any of them.
                    this.MyGridView = (DevExpress.XtraGrid.Views.Grid.GridView)this.myGridControl.DefaultView;
                    return MyGridView;
                }
            }
            public DevExpress.XtraEditors.PanelControl MainPanel
            {
                get
                {
                    return this.myPanel;
                }
            }
            public DevExpress.XtraGrid.Columns.GridColumn ColFromSerialNo
            {
                get
                {
                    return this.MyGridView.Columns["FromSerialNo"];
                }
            }
            public DevExpress.XtraGrid.Columns.GridColumn ColToSerialNo
            {
                get
                {
                    return this.MyGridView.Columns["ToSerialNo"];
                }
            }
            public DevExpress.XtraGrid.Columns.GridColumn ColQty
            {
                get
                {
                    return this.MyGridView.Columns["Count"];
                }
            }
            public DevExpress.XtraGrid.Columns.GridColumn ColTransferedSN
            {
                get
                {
                    return this.MyGridView.Columns["TransferedSN"];
                }
            }
            public DevExpress.XtraGrid.Columns.GridColumn ColManufacturedDate
            {
                get
                {
                    return this.MyGridView.Columns["ManufacturedDate"];
                }
            }
            public DevExpress.XtraGrid.Columns.GridColumn ColExpiryDate
            {
                get
                {
                    return this.MyGridView.Columns["ExpiryDate"];
                }
            }
            public DevExpress.XtraGrid.Columns.GridColumn ColLastSalesDate
            {
                get
                {
                    return this.MyGridView.Columns["LastSalesDate"];
                }
            }
            public DevExpress.XtraGrid.Columns.GridColumn ColRemarks
            {
                get
                {
                    return this.MyGridView.Columns["Remarks"];
                }
            }
            public DevExpress.XtraGrid.Columns.GridColumn ColNote
            {
                get
                {
                    return this.MyGridView.Columns["Note"];
                }
            }
            public string DocType
            {
                get
                {
                    return this.myDocType;
                }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormSerialNumberEntryForSA form, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraEditors.PanelControl mainPanel, string docType)
                : base(form, gridControl, mainPanel, docType)
            {

            }
        }

        /// <summary>
        /// Passed to OnScanBarCode; the script may change BarCode, and the form then uses that
        /// value instead of the typed text.
        /// </summary>
        public class ScanBarCodeEventArgs : FormEventArgs
        {
            private string myBarCode;

            public string BarCode
            {
                get
                {
                    return this.myBarCode;
                }
                set
                {
                    this.myBarCode = value;
                }
            }

            public ScanBarCodeEventArgs(FormSerialNumberEntryForSA form, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraEditors.PanelControl mainPanel, string docType, string barCode)
                : base(form, gridControl, mainPanel, docType)
            {
                this.myBarCode = barCode;
            }
        }

        /// <summary>
        /// Commits the grid edit, finds the focused row's index in the full table, not in the
        /// filtered view, and opens a rich text editor on that row's Note column.
        /// </summary>
        private void repositoryItemButtonEditNote_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            GridViewUtils.UpdateData(this.gridViewSerialNumber);

            System.Data.DataRow dr = this.gridViewSerialNumber.GetDataRow(this.gridViewSerialNumber.FocusedRowHandle);
            if (dr == null)
                return;
            // The row index is taken from mySerialNoTable itself, since the editor receives the
            // whole table and not the filtered grid view.
            int dtlIndex = this.mySerialNoTable.Rows.IndexOf(dr);

            bool readOnly = !this.myIsReadOnly;
            using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor frm = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, this.mySerialNoTable, dtlIndex, "Note", Localizer.GetString(SerialNumber2StringId.Note), readOnly))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Together with Deactivate, limits recalculation to edits made while this form is the
        /// active window.
        /// </summary>
        private void FormSerialNumberEntryForSA_Activated(object sender, EventArgs e)
        {
            this.myFormIsActive = true;
        }

        private void FormSerialNumberEntryForSA_Deactivate(object sender, EventArgs e)
        {
            this.myFormIsActive = false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSerialNumberEntryForSA));
            this.gridControlSerialNumber = new DevExpress.XtraGrid.GridControl();
            this.gridViewSerialNumber = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditSerialNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colEnd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransfered = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManufacturedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastSalesDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemarks = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditRemarks = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditNote = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblReqQty = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblItemDescription = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.edtBarCode = new DevExpress.XtraEditors.TextEdit();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.sbtnImport = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAuto = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditSerialNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRemarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBarCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlSerialNumber
            // 
            resources.ApplyResources(this.gridControlSerialNumber, "gridControlSerialNumber");
            this.gridControlSerialNumber.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.AccessibleDescription");
            this.gridControlSerialNumber.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.AccessibleName");
            this.gridControlSerialNumber.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlSerialNumber.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.Anchor")));
            this.gridControlSerialNumber.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.BackgroundImage")));
            this.gridControlSerialNumber.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlSerialNumber.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.ImeMode")));
            this.gridControlSerialNumber.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.MaximumSize")));
            this.gridControlSerialNumber.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.TextLocation")));
            this.gridControlSerialNumber.EmbeddedNavigator.ToolTip = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.ToolTip");
            this.gridControlSerialNumber.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlSerialNumber.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.ToolTipTitle");
            this.gridControlSerialNumber.MainView = this.gridViewSerialNumber;
            this.gridControlSerialNumber.Name = "gridControlSerialNumber";
            this.gridControlSerialNumber.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1,
            this.repositoryItemTextEditSerialNo,
            this.repositoryItemTextEditRemarks,
            this.repositoryItemButtonEditNote});
            this.gridControlSerialNumber.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSerialNumber});
            // 
            // gridViewSerialNumber
            // 
            resources.ApplyResources(this.gridViewSerialNumber, "gridViewSerialNumber");
            this.gridViewSerialNumber.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStart,
            this.colEnd,
            this.colCount,
            this.colTransfered,
            this.colManufacturedDate,
            this.colExpiryDate,
            this.colLastSalesDate,
            this.colRemarks,
            this.colNote});
            this.gridViewSerialNumber.GridControl = this.gridControlSerialNumber;
            this.gridViewSerialNumber.Name = "gridViewSerialNumber";
            this.gridViewSerialNumber.OptionsView.ShowFooter = true;
            this.gridViewSerialNumber.OptionsView.ShowGroupPanel = false;
            // 
            // colStart
            // 
            resources.ApplyResources(this.colStart, "colStart");
            this.colStart.ColumnEdit = this.repositoryItemTextEditSerialNo;
            this.colStart.FieldName = "FromSerialNo";
            this.colStart.Name = "colStart";
            // 
            // repositoryItemTextEditSerialNo
            // 
            resources.ApplyResources(this.repositoryItemTextEditSerialNo, "repositoryItemTextEditSerialNo");
            this.repositoryItemTextEditSerialNo.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.AutoComplete")));
            this.repositoryItemTextEditSerialNo.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.BeepOnError")));
            this.repositoryItemTextEditSerialNo.Mask.EditMask = resources.GetString("repositoryItemTextEditSerialNo.Mask.EditMask");
            this.repositoryItemTextEditSerialNo.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditSerialNo.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.MaskType")));
            this.repositoryItemTextEditSerialNo.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.PlaceHolder")));
            this.repositoryItemTextEditSerialNo.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.SaveLiteral")));
            this.repositoryItemTextEditSerialNo.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditSerialNo.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditSerialNo.Name = "repositoryItemTextEditSerialNo";
            // 
            // colEnd
            // 
            resources.ApplyResources(this.colEnd, "colEnd");
            this.colEnd.ColumnEdit = this.repositoryItemTextEditSerialNo;
            this.colEnd.FieldName = "ToSerialNo";
            this.colEnd.Name = "colEnd";
            // 
            // colCount
            // 
            resources.ApplyResources(this.colCount, "colCount");
            this.colCount.DisplayFormat.FormatString = "n0";
            this.colCount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCount.FieldName = "Count";
            this.colCount.GroupFormat.FormatString = "n0";
            this.colCount.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCount.Name = "colCount";
            this.colCount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCount.Summary"))))});
            // 
            // colTransfered
            // 
            resources.ApplyResources(this.colTransfered, "colTransfered");
            this.colTransfered.FieldName = "TransferedSN";
            this.colTransfered.Name = "colTransfered";
            this.colTransfered.OptionsColumn.AllowEdit = false;
            // 
            // colManufacturedDate
            // 
            resources.ApplyResources(this.colManufacturedDate, "colManufacturedDate");
            this.colManufacturedDate.ColumnEdit = this.repositoryItemDateEdit1;
            this.colManufacturedDate.FieldName = "ManufacturedDate";
            this.colManufacturedDate.Name = "colManufacturedDate";
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.AccessibleDescription = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.AccessibleDescription");
            this.repositoryItemDateEdit1.CalendarTimeProperties.AccessibleName = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.AccessibleName");
            this.repositoryItemDateEdit1.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.AutoHeight")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.AutoComplete")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.BeepOnError")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.EditMask = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.Mask.EditMask");
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.MaskType")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.PlaceHolder")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.SaveLiteral")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.NullValuePrompt = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.NullValuePrompt");
            this.repositoryItemDateEdit1.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.repositoryItemDateEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit1.Mask.AutoComplete")));
            this.repositoryItemDateEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.BeepOnError")));
            this.repositoryItemDateEdit1.Mask.EditMask = resources.GetString("repositoryItemDateEdit1.Mask.EditMask");
            this.repositoryItemDateEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.Mask.MaskType")));
            this.repositoryItemDateEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit1.Mask.PlaceHolder")));
            this.repositoryItemDateEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.SaveLiteral")));
            this.repositoryItemDateEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.ColumnEdit = this.repositoryItemDateEdit1;
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colLastSalesDate
            // 
            resources.ApplyResources(this.colLastSalesDate, "colLastSalesDate");
            this.colLastSalesDate.ColumnEdit = this.repositoryItemDateEdit1;
            this.colLastSalesDate.FieldName = "LastSalesDate";
            this.colLastSalesDate.Name = "colLastSalesDate";
            // 
            // colRemarks
            // 
            resources.ApplyResources(this.colRemarks, "colRemarks");
            this.colRemarks.ColumnEdit = this.repositoryItemTextEditRemarks;
            this.colRemarks.FieldName = "Remarks";
            this.colRemarks.Name = "colRemarks";
            // 
            // repositoryItemTextEditRemarks
            // 
            resources.ApplyResources(this.repositoryItemTextEditRemarks, "repositoryItemTextEditRemarks");
            this.repositoryItemTextEditRemarks.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditRemarks.Mask.AutoComplete")));
            this.repositoryItemTextEditRemarks.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditRemarks.Mask.BeepOnError")));
            this.repositoryItemTextEditRemarks.Mask.EditMask = resources.GetString("repositoryItemTextEditRemarks.Mask.EditMask");
            this.repositoryItemTextEditRemarks.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditRemarks.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditRemarks.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditRemarks.Mask.MaskType")));
            this.repositoryItemTextEditRemarks.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditRemarks.Mask.PlaceHolder")));
            this.repositoryItemTextEditRemarks.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditRemarks.Mask.SaveLiteral")));
            this.repositoryItemTextEditRemarks.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditRemarks.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditRemarks.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditRemarks.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditRemarks.Name = "repositoryItemTextEditRemarks";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.ColumnEdit = this.repositoryItemButtonEditNote;
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // repositoryItemButtonEditNote
            // 
            resources.ApplyResources(this.repositoryItemButtonEditNote, "repositoryItemButtonEditNote");
            this.repositoryItemButtonEditNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditNote.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemButtonEditNote.Mask.AutoComplete")));
            this.repositoryItemButtonEditNote.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemButtonEditNote.Mask.BeepOnError")));
            this.repositoryItemButtonEditNote.Mask.EditMask = resources.GetString("repositoryItemButtonEditNote.Mask.EditMask");
            this.repositoryItemButtonEditNote.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemButtonEditNote.Mask.IgnoreMaskBlank")));
            this.repositoryItemButtonEditNote.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemButtonEditNote.Mask.MaskType")));
            this.repositoryItemButtonEditNote.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemButtonEditNote.Mask.PlaceHolder")));
            this.repositoryItemButtonEditNote.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemButtonEditNote.Mask.SaveLiteral")));
            this.repositoryItemButtonEditNote.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemButtonEditNote.Mask.ShowPlaceHolders")));
            this.repositoryItemButtonEditNote.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemButtonEditNote.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemButtonEditNote.Name = "repositoryItemButtonEditNote";
            this.repositoryItemButtonEditNote.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditNote.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditNote_ButtonPressed);
            // 
            // sbtnAddDTL
            // 
            resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
            this.sbtnAddDTL.ImageIndex = 0;
            this.sbtnAddDTL.ImageList = this.imageList1;
            this.sbtnAddDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.sbtnAddDTL.Name = "sbtnAddDTL";
            this.sbtnAddDTL.TabStop = false;
            this.sbtnAddDTL.Click += new System.EventHandler(this.sbtnAddDTL_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "SerialNumber_Add.bmp");
            this.imageList1.Images.SetKeyName(1, "SerialNumber_Delete.bmp");
            this.imageList1.Images.SetKeyName(2, "serialNoEntry1616.png");
            this.imageList1.Images.SetKeyName(3, "Inventory.png");
            this.imageList1.Images.SetKeyName(4, "Excel.png");
            this.imageList1.Images.SetKeyName(5, "3.png");
            this.imageList1.Images.SetKeyName(6, "wpsPDF1616.gif");
            // 
            // sbtnDeleteDTL
            // 
            resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
            this.sbtnDeleteDTL.ImageIndex = 1;
            this.sbtnDeleteDTL.ImageList = this.imageList1;
            this.sbtnDeleteDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
            this.sbtnDeleteDTL.TabStop = false;
            this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.lblReqQty);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.lblItemDescription);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.edtBarCode);
            this.panelControl1.Controls.Add(this.lblBarCode);
            this.panelControl1.Controls.Add(this.sbtnImport);
            this.panelControl1.Controls.Add(this.gridControlSerialNumber);
            this.panelControl1.Controls.Add(this.sbtnAddDTL);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnDeleteDTL);
            this.panelControl1.Controls.Add(this.sbtnAuto);
            this.panelControl1.Name = "panelControl1";
            // 
            // lblReqQty
            // 
            resources.ApplyResources(this.lblReqQty, "lblReqQty");
            this.lblReqQty.BackColor = System.Drawing.Color.Transparent;
            this.lblReqQty.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblReqQty.Name = "lblReqQty";
            this.lblReqQty.UseMnemonic = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // lblItemDescription
            // 
            resources.ApplyResources(this.lblItemDescription, "lblItemDescription");
            this.lblItemDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblItemDescription.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblItemDescription.Name = "lblItemDescription";
            this.lblItemDescription.UseMnemonic = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // edtBarCode
            // 
            resources.ApplyResources(this.edtBarCode, "edtBarCode");
            this.edtBarCode.Name = "edtBarCode";
            this.edtBarCode.Properties.AccessibleDescription = resources.GetString("edtBarCode.Properties.AccessibleDescription");
            this.edtBarCode.Properties.AccessibleName = resources.GetString("edtBarCode.Properties.AccessibleName");
            this.edtBarCode.Properties.AutoHeight = ((bool)(resources.GetObject("edtBarCode.Properties.AutoHeight")));
            this.edtBarCode.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtBarCode.Properties.Mask.AutoComplete")));
            this.edtBarCode.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtBarCode.Properties.Mask.BeepOnError")));
            this.edtBarCode.Properties.Mask.EditMask = resources.GetString("edtBarCode.Properties.Mask.EditMask");
            this.edtBarCode.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtBarCode.Properties.Mask.IgnoreMaskBlank")));
            this.edtBarCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtBarCode.Properties.Mask.MaskType")));
            this.edtBarCode.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtBarCode.Properties.Mask.PlaceHolder")));
            this.edtBarCode.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtBarCode.Properties.Mask.SaveLiteral")));
            this.edtBarCode.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtBarCode.Properties.Mask.ShowPlaceHolders")));
            this.edtBarCode.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtBarCode.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtBarCode.Properties.NullValuePrompt = resources.GetString("edtBarCode.Properties.NullValuePrompt");
            this.edtBarCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtBarCode.Properties.NullValuePromptShowForEmptyValue")));
            this.edtBarCode.Enter += new System.EventHandler(this.edtBarCode_Enter);
            this.edtBarCode.Leave += new System.EventHandler(this.edtBarCode_Leave);
            // 
            // lblBarCode
            // 
            resources.ApplyResources(this.lblBarCode, "lblBarCode");
            this.lblBarCode.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblBarCode.Name = "lblBarCode";
            // 
            // sbtnImport
            // 
            resources.ApplyResources(this.sbtnImport, "sbtnImport");
            this.sbtnImport.Name = "sbtnImport";
            this.sbtnImport.Click += new System.EventHandler(this.sbtnImport_Click);
            // 
            // sbtnAuto
            // 
            resources.ApplyResources(this.sbtnAuto, "sbtnAuto");
            this.sbtnAuto.Name = "sbtnAuto";
            this.sbtnAuto.Click += new System.EventHandler(this.sbtnAuto_Click);
            // 
            // FormSerialNumberEntryForSA
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormSerialNumberEntryForSA";
            this.Activated += new System.EventHandler(this.FormSerialNumberEntryForSA_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSerialNumberEntry_Closing);
            this.Deactivate += new System.EventHandler(this.FormSerialNumberEntryForSA_Deactivate);
            this.Load += new System.EventHandler(this.FormSerialNumberEntry_Load);
            this.KeyDown += new KeyEventHandler(this.FormSerialNumberEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditSerialNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRemarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBarCode.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container panel; it is also exposed to scripts as MainPanel.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditRemarks;
        /// <summary>
        /// Shared editor for the start and end columns; its MaxLength is set from the FromSerialNo
        /// column size in Init.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditSerialNo;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnAuto;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnImport;
        private DevExpress.XtraEditors.TextEdit edtBarCode;
        
        /// <summary>
        /// Holds designer components so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Columns.GridColumn colCount;
        private DevExpress.XtraGrid.Columns.GridColumn colEnd;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colLastSalesDate;
        private DevExpress.XtraGrid.Columns.GridColumn colManufacturedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colRemarks;
        private DevExpress.XtraGrid.Columns.GridColumn colStart;
        /// <summary>
        /// Bound to TransferedSN and not editable; a non-blank value blocks deletion of the row.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colTransfered;
        /// <summary>
        /// Its data source is a DataView over mySerialNoTable, so row filters decide which rows
        /// appear.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlSerialNumber;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSerialNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label lblItemDescription;
        private System.Windows.Forms.Label lblReqQty;
        private System.Windows.Forms.ImageList imageList1;
    }
}
