/*
 * Lets the user pick, scan or type the serial numbers that go with one transfer detail line,
 * working on a DataTable the caller passes in rather than on a private copy. The constructor loads
 * the serials still available from the source detail and shows them in a second grid, and it keeps
 * an accepted copy of the incoming rows as a baseline. Edits to the From and To columns
 * recalculate Count, and edits to Count recalculate To. Both recalculations are guarded by an edit
 * counter and an "is active" flag. Closing the form runs duplicate, quantity and availability
 * checks and then Save, and any failure cancels the close. Scripts get two hooks, one when the
 * form initialises and one when a bar code is scanned.
 */
#region Using Directives

using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Scripting;
using System.Collections.Generic;

#endregion Using Directives   

namespace CYDETOR.TelroNex.SerialNumber2 {
    public class FormSerialNumberEntryForTransfer : XtraForm {
        private DBSetting myDBSetting;
        /// <summary>
        /// The caller's table, which may hold rows for other detail keys. Every query and view here
        /// filters it on DtlKey, and edits go straight into it.
        /// </summary>
        private DataTable mySerialNoTable;
        /// <summary>
        /// Accepted copy of the incoming rows. It is the baseline for DataRowVersion.Original
        /// checks and for isExistInOldTable, so serials that were already saved still pass the
        /// availability check.
        /// </summary>
        private DataTable myOriginalSerialNoTable;
        /// <summary>
        /// Serials not yet transferred from the source detail, keyed on SerialNumber so Rows.Find
        /// can look them up.
        /// </summary>
        private DataTable myAvailableSerialNumberTable = null;
        private SerialNumberHelper myHelper;
        private string myDocType;
        private long myDocKey;
        private long myDtlKey;
        private long myFromDtlKey;

        /// <summary>
        /// The three date defaults start as null and are written into every new row through
        /// ToDBObject in InitNewRow.
        /// </summary>
        private DBDateTime myManufacturedDate = (DBDateTime)(System.DBNull)null;
        private DBDateTime myExpiryDate = (DBDateTime)(System.DBNull)null;
        private DBDateTime myLastSalesDate = (DBDateTime)(System.DBNull)null;

        /// <summary>
        /// Nesting depth for programmatic edits. While it is non-zero,
        /// mySerialNoTable_ColumnChanged ignores changes, which keeps its own writes from setting
        /// it off again.
        /// </summary>
        private int myEditCount;
        private long myReqQty;
        private bool myReadOnly;
        /// <summary>
        /// Set by the Closing handler according to how the entered count compares with the required
        /// quantity, and exposed through NeedToUpdateQty.
        /// </summary>
        private bool myNeedToUpdateQty = true;

        /// <summary>
        /// Maximum lengths taken from the SerialNoTrans schema in Init. They cap the grid editors
        /// and the scanned bar code.
        /// </summary>
        private int mySerialNoFieldSize;
        private int myRemarkFieldSize;
        /// <summary>
        /// False only when the required quantity is negative. It is set on close.
        /// </summary>
        private bool myQtyIsPostive = true;
        /// <summary>
        /// Set by Activated and cleared by Deactivate. Column recalculation runs only while this is
        /// true.
        /// </summary>
        private bool myFormIsActive;
        private ScriptObject myScriptObject;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditAvaNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditRemarks;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditSerialNo;
        private DevExpress.XtraEditors.SimpleButton sbtnAdd;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private DevExpress.XtraEditors.TextEdit edtBarCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAvaNote;
        private DevExpress.XtraGrid.Columns.GridColumn colAvaRemarks;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colConsign;
        private DevExpress.XtraGrid.Columns.GridColumn colCount;
        private DevExpress.XtraGrid.Columns.GridColumn colEnd;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colLastSalesDate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colManufacturedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRemarks;
        private DevExpress.XtraGrid.Columns.GridColumn colStart;
        private DevExpress.XtraGrid.Columns.GridColumn colTransfered;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.GridControl gridControlAvailable;
        private DevExpress.XtraGrid.GridControl gridControlSerialNumber;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAvailable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSerialNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label lblItemDescription;
        private System.Windows.Forms.Label lblReqQty;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// The steps run in order: designer setup, Init to bind data and apply read-only state,
        /// hiding the date columns, loading the available list, and last the OnFormInitialize
        /// script hook, so the script sees a fully configured form.
        /// </summary>
        public FormSerialNumberEntryForTransfer(DBSetting dbSetting, string docType, long docKey,long dtlKey,string itemCode, string description,
            long reqQty,DataTable dtSN, bool isReadOnly,long fromDocDtlKey,string formCaption) {
            InitializeComponent();
            this.AfterInitializeComponent();
          
            Init(dbSetting, docType, docKey, dtlKey, isReadOnly,dtSN,fromDocDtlKey,itemCode, description, reqQty,formCaption);
            colManufacturedDate.VisibleIndex = -1;
            colManufacturedDate.OptionsColumn.ShowInCustomizationForm = false;
            colExpiryDate.VisibleIndex = -1;
            colExpiryDate.OptionsColumn.ShowInCustomizationForm = false;
            colLastSalesDate.VisibleIndex = -1;
            colLastSalesDate.OptionsColumn.ShowInCustomizationForm = false;

            // The available list comes from the source detail key. A primary key is added when the
            // helper returns none, because the lookups in CheckSerialIsInAvailableList and
            // edtBarCode_Leave use Rows.Find on SerialNumber.
            myAvailableSerialNumberTable = myHelper.GetSerialNumberNotTransfered(itemCode, fromDocDtlKey);
            if (myAvailableSerialNumberTable.PrimaryKey.Length == 0) {
                myAvailableSerialNumberTable.PrimaryKey = new DataColumn[] { myAvailableSerialNumberTable.Columns["SerialNumber"] };
            }
            gridControlAvailable.DataSource = myAvailableSerialNumberTable;

            FormInitializeEventArgs e = new FormInitializeEventArgs(this, gridControlSerialNumber, panelControl1, myDocType);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Binds the caller's table through a view filtered to this detail, snapshots it, applies
        /// the read-only flag to every editing control, and reads field sizes from the database
        /// schema.
        /// </summary>
        private void Init(DBSetting dbSetting, string docType, long docKey, long dtlKey, bool isReadOnly,DataTable dtSN,long fromDtlKey,
            string itemCode, string description, long reqQty,string formCaption) {
            // The script object must exist before the constructor runs its OnFormInitialize hook
            // and before edtBarCode_Leave runs its OnScanBarCode hook.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "SerialNoEntryTransferForm");
            new CustomizeGridLayout(dbSetting, this.Name, gridViewSerialNumber);
            this.Text = formCaption;
            gridControlSerialNumber.ForceInitialize();
            myDBSetting = dbSetting;
            myHelper = new SerialNumberHelper(dbSetting,docType);
            myDocKey = docKey;
            myDtlKey = dtlKey;
            myDocType = docType;
            myFromDtlKey = fromDtlKey;
            myReadOnly = isReadOnly;
            
            mySerialNoTable = dtSN;
            // AcceptChanges makes every copied row Unchanged, so later Original-version reads and
            // isExistInOldTable compare against the state the form opened with.
            myOriginalSerialNoTable = dtSN.Copy();
            myOriginalSerialNoTable.AcceptChanges();
            DataView dv = new DataView(mySerialNoTable);
            // The view shows only rows for this detail line. Other details' rows stay in the table
            // untouched.
            dv.RowFilter = "DtlKey = " + dtlKey;
            gridControlSerialNumber.DataSource = dv;
            // The handler is attached here and attached again in the Load handler after a removal,
            // so it ends up subscribed once.
            mySerialNoTable.ColumnChanged += new DataColumnChangeEventHandler(mySerialNoTable_ColumnChanged);


            this.Icon = Application.Icon;
            gridViewSerialNumber.OptionsBehavior.Editable = !myReadOnly;
            sbtnAddDTL.Enabled = !myReadOnly;
            sbtnDeleteDTL.Enabled = !myReadOnly;
            gridControlAvailable.Enabled = !myReadOnly;
            sbtnAdd.Enabled = !myReadOnly;

            lblBarCode.Visible = !myReadOnly;
            edtBarCode.Visible = !myReadOnly;

            myReqQty = reqQty;
            lblItemDescription.Text = string.Format("{0} ({1})", itemCode, description);
            lblReqQty.Text = reqQty.ToString();
            
            // The query is used only for its schema. The MaxLength of each column becomes the
            // editor limit, so typed values cannot exceed the database fields.
            DataTable dt = myDBSetting.GetSchema("SELECT FromSerialNo, Remarks FROM SerialNoTrans");
            mySerialNoFieldSize = dt.Columns["FromSerialNo"].MaxLength;
            myRemarkFieldSize = dt.Columns["Remarks"].MaxLength;
            repositoryItemTextEditSerialNo.MaxLength = mySerialNoFieldSize;
            repositoryItemTextEditRemarks.MaxLength = myRemarkFieldSize; 
        }

        /// <summary>
        /// Exposes the same table the caller passed in, holding its added, modified and deleted
        /// rows.
        /// </summary>
        public DataTable SerialNoTable {
            get { return mySerialNoTable; }
        }
        /// <summary>
        /// Exposes a flag that only the Closing handler updates.
        /// </summary>
        public bool NeedToUpdateQty {
            get { return myNeedToUpdateQty; }
        }
        public bool QtyIsPostive {
            get { return myQtyIsPostive; }
        }

        /// <summary>
        /// Writes the keys and default dates into a new row inside the edit counter so no
        /// recalculation runs, then adds the row. Its serial fields are left empty for the user to
        /// fill.
        /// </summary>
        private void sbtnAddDTL_Click(object sender, EventArgs e) {
            DataRow dr = mySerialNoTable.NewRow();
            BeginEditGrid();
            
            InitNewRow(dr);
           
            EndEditGrid();
            
            mySerialNoTable.Rows.Add(dr);
        }

        /// <summary>
        /// A null argument leaves the default from InitNewRow in place. The serial numbers are
        /// assigned after EndEditGrid, so if the form is active, mySerialNoTable_ColumnChanged
        /// derives Count from them.
        /// </summary>
        public void AddNewRow(string fromSerialNo, string toSerialNo, object manufacturedDate, object expiryDate, object lastSalesDate,object remarks) {
            DataRow dr = mySerialNoTable.NewRow();
            BeginEditGrid();

            InitNewRow(dr);

            if (manufacturedDate != null) {
                dr["ManufacturedDate"] = manufacturedDate;
            }
            if (expiryDate != null) {
                dr["ExpiryDate"] = expiryDate;
            }
            if (lastSalesDate != null) {
                dr["LastSalesDate"] = lastSalesDate;
            }
            if (remarks != null) {
                dr["Remarks"] = remarks;
            }

            EndEditGrid();

            dr["FromSerialNo"] = fromSerialNo;
            dr["ToSerialNo"] = toSerialNo;

            mySerialNoTable.Rows.Add(dr);
        }

        /// <summary>
        /// Fills in the keys that tie a row to this document, detail and source detail. Each call
        /// takes a fresh TransKey from the helper.
        /// </summary>
        private void InitNewRow(DataRow dr) {
            dr["TransKey"] = myHelper.GetNextDocKey();
            dr["DocKey"] = myDocKey;
            dr["DtlKey"] = myDtlKey;
            dr["DocType"] = myDocType;
            dr["FromDocDtlKey"] = myFromDtlKey;
            dr["ManufacturedDate"] = CYDETOR.Data.Convert.ToDBObject(myManufacturedDate);
            dr["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(myExpiryDate);
            dr["LastSalesDate"] = CYDETOR.Data.Convert.ToDBObject(myLastSalesDate);
        }

        /// <summary>
        /// Deletes the focused entry unless its TransferedSN is non-blank. A range that has already
        /// been partly transferred cannot be removed.
        /// </summary>
        private void sbtnDeleteDTL_Click(object sender, EventArgs e) {
            if (gridViewSerialNumber.FocusedRowHandle >= 0) {
                DataRow dr = gridViewSerialNumber.GetDataRow(gridViewSerialNumber.FocusedRowHandle);
                if (dr != null) {
                    if (dr["TransferedSN"].ToString().Trim().Length > 0) {
                        AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SNRangeHasTransfered_CannotDelete));
                        return;
                    }
                    dr.Delete();
                }
            }            
        }

        /// <summary>
        /// Begin and End calls must stay paired. If the counter is left non-zero, automatic Count
        /// and To updates stop for the rest of the session.
        /// </summary>
        private void BeginEditGrid() {
            myEditCount++;
        }
        private void EndEditGrid() {
            myEditCount--;
        }
        /// <summary>
        /// Keeps From, To and Count consistent. Changing From or To recomputes Count, and changing
        /// Count recomputes To from From. Any changes made while the form is inactive or inside an
        /// edit bracket are ignored.
        /// </summary>
        private void mySerialNoTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (!myFormIsActive) {
                return;
            }
            if (myEditCount != 0) {
                return;
            }
            // qty starts as the row's current Count. In the Count branch it is the new value used
            // to extend From into a To serial.
            long qty = CYDETOR.Data.Convert.ToInt64(e.Row["Count"]);
            try {
                // Raising the counter before writing makes the trim assignment and the To and
                // Count writes below come back here and return at once.
                BeginEditGrid();
                if (e.Column.ColumnName.ToUpper() == "FROMSERIALNO" || e.Column.ColumnName.ToUpper() == "TOSERIALNO") {
                    if (e.Column.ColumnName.ToUpper() == "FROMSERIALNO") {
                        // Trims surrounding spaces from a typed From serial. The assignment only
                        // happens when trimming changes the length.
                        if (e.Row["FROMSERIALNO"].ToString().Length != e.Row["FROMSERIALNO"].ToString().Trim().Length) {
                            e.Row["FROMSERIALNO"] = e.Row["FROMSERIALNO"].ToString().Trim();
                        }
                    }
                    // A blank To means a single serial, so Count becomes 1. Otherwise Count is
                    // whatever GetCount reports for From to To.
                    if ((e.Row["ToSerialNo"] == System.DBNull.Value) || (e.Row["ToSerialNo"] == null) || (e.Row["ToSerialNo"].ToString().Trim().Length == 0)) {
                        qty = 1;
                    } else {
                        qty = 0;
                        qty = SerialNumberHelper.GetCount(e.Row["FromSerialNo"].ToString(), e.Row["ToSerialNo"].ToString(),true);
                    }
                } else if (e.Column.ColumnName.ToUpper() == "COUNT") {
                    // For example, changing Count on a row with From set replaces To with the
                    // serial GetLastNumber derives from From and the new count.
                    if (e.Row["FromSerialNo"] != System.DBNull.Value && e.Row["FromSerialNo"] != null) {
                        string lastSN = SerialNumberHelper.GetLastNumber(e.Row["FromSerialNo"].ToString(), qty,true);
                        e.Row["ToSerialNo"] = lastSN;
                    }
                }
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            } finally {
                e.Row["Count"] = qty;
                EndEditGrid();
            }
        }

        /// <summary>
        /// Runs on close after all other checks have passed. It removes blank rows, rejects a range
        /// whose start is past its end, and for modified rows refuses any change to From or To that
        /// would drop serials already recorded as transferred.
        /// </summary>
        private void Save() {           
            // Commits any value still open in the grid editor, so the checks below see what the
            // user typed.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewSerialNumber);
            foreach (DataRow dr in mySerialNoTable.Select("DtlKey = " + myDtlKey)) {
                if (dr.RowState == DataRowState.Deleted) {                    
                } else {
                    // A row with both serial fields blank is deleted rather than saved.
                    if (dr["FromSerialNo"].ToString().Trim().Length == 0 && dr["ToSerialNo"].ToString().Trim().Length == 0) {
                        dr.Delete();
                        continue;
                    }
                    // Only rows with a To value are range-checked. A negative GetCount from From
                    // to To means the start lies after the end.
                    if (dr["ToSerialNo"] != DBNull.Value && dr["ToSerialNo"] != null && dr["ToSerialNo"].ToString().Trim().Length > 0
                        && SerialNumberHelper.GetCount(dr["FromSerialNo"].ToString(), dr["ToSerialNo"].ToString()) < 0) {
                        throw new SNStartLargeThanEndException();
                    }


                    // Only a changed From or To on an existing row can strand serials that were
                    // already transferred.
                    if(dr.RowState == DataRowState.Modified){
                        if(dr["FromSerialNo",DataRowVersion.Original].ToString() != dr["FromSerialNo",DataRowVersion.Current].ToString() ||
                            dr["ToSerialNo",DataRowVersion.Original].ToString() != dr["ToSerialNo",DataRowVersion.Current].ToString()){
                            string snAldTransfered = "";
                            long qty = 1;
                            if(dr["ToSerialNo",DataRowVersion.Current].ToString().Length>0){
                                qty = SerialNumberHelper.GetCount(dr["FromSerialNo",DataRowVersion.Current].ToString(),dr["ToSerialNo",DataRowVersion.Current].ToString(),true);
                            }
                            // Single serial: when From changes, with a case-insensitive
                            // comparison, the old From is checked against the row's original
                            // TransferedSN.
                            if(qty == 1){//single
                                if(string.Compare(dr["FromSerialNo",DataRowVersion.Original].ToString(),dr["FromSerialNo",DataRowVersion.Current].ToString(),true)!=0 && myHelper.IsSNTransfered(dr["FromSerialNo", DataRowVersion.Original].ToString(), dr["TransferedSN", DataRowVersion.Original].ToString())) {
                                    throw new SNAldTransferedException(dr["FromSerialNo", DataRowVersion.Original].ToString());
                                }
                            }else{ //range
                                // Range with the same prefix, postfix and length: only the serials
                                // cut off at either end are checked, using the gap between the old
                                // and new bounds.
                                if (SerialNumberHelper.CheckSamePrefixPostfix(dr["FromSerialNo", DataRowVersion.Original].ToString(), dr["FromSerialNo", DataRowVersion.Current].ToString()) &&
                                    SerialNumberHelper.CheckSameLength(dr["FromSerialNo", DataRowVersion.Original].ToString(), dr["FromSerialNo", DataRowVersion.Current].ToString())) {
                                    // A positive gap from the old From to the new From means the
                                    // start moved forward, so the serials skipped at the front are
                                    // checked.
                                    long o_Cur_Qty = SerialNumberHelper.GetCount(dr["FromSerialNo", DataRowVersion.Original].ToString(), dr["FromSerialNo", DataRowVersion.Current].ToString(), false);
                                    if (o_Cur_Qty > 0 && myHelper.IsSNTransferedInRange(dr["FromSerialNo", DataRowVersion.Original].ToString(),
                                      o_Cur_Qty, dr["TransferedSN", DataRowVersion.Original].ToString(), out snAldTransfered)) {
                                        throw new SNAldTransferedException(snAldTransfered);
                                    }
                                    if (dr["ToSerialNo", DataRowVersion.Original].ToString().Trim().Length > 0) {
                                        // A negative gap from the old To to the new To means the
                                        // end moved back, and the check starts from the new To.
                                        o_Cur_Qty = SerialNumberHelper.GetCount(dr["ToSerialNo", DataRowVersion.Original].ToString(), dr["ToSerialNo", DataRowVersion.Current].ToString(), false);
                                        if (o_Cur_Qty < 0 && myHelper.IsSNTransferedInRange(dr["ToSerialNo", DataRowVersion.Current].ToString(),
                                            o_Cur_Qty, dr["TransferedSN", DataRowVersion.Original].ToString(), out snAldTransfered)) {
                                            throw new SNAldTransferedException(snAldTransfered);
                                        }
                                    }
                                }else{
                                    // When prefix, postfix or length changed, the whole original
                                    // range is checked against its TransferedSN.
                                    long qty_Ori_SNs_Ori = SerialNumberHelper.GetCount(dr["FromSerialNo",DataRowVersion.Original].ToString(),dr["ToSerialNo",DataRowVersion.Original].ToString(),false);
                                    if (myHelper.IsSNTransferedInRange(dr["FromSerialNo", DataRowVersion.Original].ToString(),
                                        qty_Ori_SNs_Ori, dr["TransferedSN", DataRowVersion.Original].ToString(), out snAldTransfered)) {
                                        throw new SNAldTransferedException(snAldTransfered);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when read-only. Otherwise it runs the checks in this order: duplicates,
        /// quantity, sign, availability, then Save. Any failure or refusal sets e.Cancel and keeps
        /// the form open.
        /// </summary>
        private void FormSerialNumberEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            if (myReadOnly) {
                return;
            }

            try {
                //check duplicate
                string sn = CheckIsSerialNoEntryDuplicate();
                if (sn.Trim().Length > 0) {
                    e.Cancel = true;
                    AppMessage.ShowInformationMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_SerialNumberDuplicated, sn));
                    return;
                }


                // A required quantity of 0 skips the quantity comparison. For example, with a
                // required quantity of -5 and entered counts summing to 3, 3 is less than 5, so
                // the user must confirm and is then asked whether to update the quantity. A total
                // of 7 sets the flag to true without asking.
                if (myReqQty != 0) {
                    long qty = 0;
                    foreach (DataRow dr in mySerialNoTable.Select("DtlKey = " + myDtlKey.ToString())) {
                        qty += CYDETOR.Data.Convert.ToInt64(dr["Count"]);
                    }
                    if (qty < Math.Abs(myReqQty)) {
                        if (!AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ConfirmMessage_SerialNumberQtyNotEqualRequiredQty))) {
                            e.Cancel = true;
                            return;
                        }
                        myNeedToUpdateQty = AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ConfirmMessage_UpdateQty));
                    } else if (qty > Math.Abs(myReqQty)) {
                        myNeedToUpdateQty = true;
                    } else {
                        myNeedToUpdateQty = false;
                    }
                }
                // 0 counts as positive because only values of -1 or below clear the flag.
                if (myReqQty > -1) {
                    myQtyIsPostive = true;
                } else {
                    myQtyIsPostive = false;
                }

                // CheckSerialIsInAvailableList returns true when a problem was found. Only a clean
                // result lets Save run and unhooks the column handler, so later changes to the
                // table by the caller do not trigger recalculation.
                if (!CheckSerialIsInAvailableList()) {
                    Save();
                    mySerialNoTable.ColumnChanged -= mySerialNoTable_ColumnChanged;
                } else {
                    e.Cancel = true;
                    return;
                }                
            } catch (AppException ex) {
                e.Cancel = true;
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Removing the handler before adding it keeps a single subscription, even though Init has
        /// already attached it.
        /// </summary>
        private void FormSerialNumberEntry_Load(object sender, System.EventArgs e) {
            mySerialNoTable.ColumnChanged -= mySerialNoTable_ColumnChanged;
            mySerialNoTable.ColumnChanged += new DataColumnChangeEventHandler(mySerialNoTable_ColumnChanged);
            
        }

        /// <summary>
        /// Setting DialogResult closes the form, and closing runs the validation in the Closing
        /// handler.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Adds the focused available serial unless this detail already has it as a From value or
        /// inside an entered range.
        /// </summary>
        private void gridViewAvailable_DoubleClick(object sender, EventArgs e) {
            if (gridViewAvailable.FocusedRowHandle < 0) {
                return;
            }
            DataRow drAvailable = gridViewAvailable.GetDataRow(gridViewAvailable.FocusedRowHandle);
            if (drAvailable == null) {
                return;
            }
            string serialNumber = drAvailable["SerialNumber"].ToString();
            foreach (DataRow dr in mySerialNoTable.Select("DtlKey = " + myDtlKey.ToString())) {
                if (dr["FromSerialNo"].ToString() == serialNumber) {
                    return;
                }
                // The serial counts as inside a range when it shares length, prefix and postfix
                // with From and its offset from From is below the range count. For example, a
                // range count of 5 with an offset of 3 makes the click do nothing.
                if (dr["ToSerialNo"].ToString().Trim().Length > 0 &&
                    SerialNumberHelper.CheckSameLength(dr["FromSerialNo"].ToString(), serialNumber) &&
                    SerialNumberHelper.CheckSamePrefixPostfix(dr["FromSerialNo"].ToString(), serialNumber) &&
                    SerialNumberHelper.GetCount(dr["FromSerialNo"].ToString(), dr["ToSerialNo"].ToString(), true) >
                    SerialNumberHelper.GetCount(dr["FromSerialNo"].ToString(), serialNumber, true)) {
                    return;
                }
            }
            AddSerialNumber(serialNumber,drAvailable);
        }

        /// <summary>
        /// Formats the CSGNQty cell. A positive value shows the consign-in text, a negative value
        /// the consign-out text, and zero a blank.
        /// </summary>
        private void repositoryTextEdit1_FormatEditValue(object sender, ConvertEditValueEventArgs e) {
            if (e.Value == null) {
                return;
            }
            if (CYDETOR.Data.Convert.ToInt32(e.Value) > 0) {
                e.Value = Localizer.GetString(SerialNumber2StringId.Code_ConsignIn);
            } else if (CYDETOR.Data.Convert.ToInt32(e.Value) < 0) {
                e.Value = Localizer.GetString(SerialNumber2StringId.Code_ConsignOut);
            } else {
                e.Value = "";
            }
        }

        /// <summary>
        /// Returns true when an added or modified row holds a serial that is neither available nor
        /// in the original rows. It warns and stops at the first such row. Unchanged and deleted
        /// rows are skipped, and rows with both serial fields blank are deleted.
        /// </summary>
        private bool CheckSerialIsInAvailableList() {
            string prefix = "";
            string firstSN = "";
            string lastSN = "";
            string curSN = "";
            string postfix = "";
            long startNumber = 0;

            long qty = 0;

            foreach (DataRow dr in mySerialNoTable.Select("DtlKey = " + myDtlKey.ToString())) {
                if (dr.RowState == DataRowState.Unchanged || dr.RowState == DataRowState.Deleted) {
                    continue;
                }
               
                firstSN = dr["FromSerialNo"].ToString();
                lastSN = dr["ToSerialNo"].ToString();
                if (firstSN.Length == lastSN.Length && lastSN.Length == 0) {
                    dr.Delete();
                    continue;
                }
                if (lastSN.Trim().Length == 0) {
                    qty = 1;
                } else {
                    qty = SerialNumberHelper.GetCount(firstSN, lastSN, true);
                }                
                // The range is expanded one serial at a time. For example, with qty 3, i = 0 uses
                // firstSN as typed, and i = 1 and i = 2 are built from startNumber + 1 and + 2
                // with firstSN's prefix, postfix and length.
                SerialNumberHelper.GetPrefixNumberPostfix(firstSN, out prefix, out postfix, out startNumber);
                string sn= "";
                for (int i = 0; i < qty; i++) {
                    if (i == 0) {
                        curSN = firstSN;
                    } else {
                        curSN = SerialNumberHelper.GetSNNumberInString(firstSN.Length, prefix, postfix, startNumber + i);
                    }                    
                    // The serial is trimmed before lookup because the available table is keyed on
                    // SerialNumber.
                    if (myAvailableSerialNumberTable.Rows.Find(curSN.Trim()) == null) {
                        //check old record,if exist,ignore
                        if (!isExistInOldTable(curSN)) {
                            if (lastSN.Trim().Length == 0) {
                                sn += Localizer.GetString(SerialNumber2StringId.WarningMessage_SerialNumberNotExist, firstSN);
                            } else {
                                sn += Localizer.GetString(SerialNumber2StringId.WarningMessage_SomeSerialNumberNotExist, firstSN, lastSN);
                            }
                            sn += Environment.NewLine;
                        }
                    }
                }
                if (sn.Length > 0) {
                    sn += Localizer.GetString(SerialNumber2StringId.Code_SaveAbort);
                    AppMessage.ShowWarningMessage(sn);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Several selected rows are joined as "SN1,SN2," and handed to the helper together with
        /// the current entries. Each returned row gets this detail's keys and is imported. A single
        /// selection goes through the double-click path.
        /// </summary>
        private void sbtnAdd_Click(object sender, EventArgs e) {
            try {
                if (gridViewAvailable.SelectedRowsCount > 1) {    //batch
                    int[] selectIndexes = gridViewAvailable.GetSelectedRows();
                    if (selectIndexes == null || selectIndexes.Length == 0) {
                        return;
                    }
                    string snsInString = "";
                    DataRow dr = null;
                    foreach (int index in selectIndexes) {
                        dr = gridViewAvailable.GetDataRow(index);
                        if (dr != null) {
                            snsInString += dr["SerialNumber"].ToString() + ",";
                        }
                    }
                    DataTable dt = myHelper.GenerateSerialNoListFromString(snsInString, mySerialNoTable);
                    if (dt != null) {
                        foreach (DataRow dr2 in dt.Rows) {
                            // InitNewRow writes into the helper's returned table, so that table
                            // needs the same key and date columns.
                            InitNewRow(dr2);
                             mySerialNoTable.ImportRow(dr2);
                        }
                    }
                } else {
                    gridViewAvailable_DoubleClick(this, EventArgs.Empty);
                }
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Tells whether sn was in this detail's rows when the form opened, either as a From or To
        /// value or inside a saved range. It returns false when the snapshot has no rows, or none
        /// for this detail.
        /// </summary>
        private bool isExistInOldTable(string sn) {
            sn = sn.Trim();
            if (myOriginalSerialNoTable.Rows.Count == 0) {
                return false;
            }
            DataRow[] drs = myOriginalSerialNoTable.Select("DtlKey = " + myDtlKey.ToString());
            if (drs.Length == 0) {
                return false;
            }
            string firstSN = "";
            string lastSN = "";
            long qty1 = 0;
            long qty2 = 0;

            foreach (DataRow dr in drs) {
                firstSN = dr["FromSerialNo"].ToString().Trim();
                lastSN = dr["ToSerialNo"].ToString().Trim();
                if (firstSN == sn) {
                    return true;
                }
                if (lastSN == sn) {
                    return true;
                }
                if (SerialNumberHelper.CheckSameLength(firstSN, sn) &&
                SerialNumberHelper.CheckSamePrefixPostfix(firstSN, sn) && lastSN.Length > 0) {
                    qty1 = SerialNumberHelper.GetCount(firstSN, lastSN, true);
                    qty2 = SerialNumberHelper.GetCount(firstSN, sn, true);
                    // Inside means a non-negative offset from the start that is no more than the
                    // range count. Unlike the double-click check, the end counts as inside here.
                    if (qty2 >= 0 && qty1 >= qty2) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first overlapping entry found, either as a serial or as "From - To", or ""
        /// when none overlap. Rows are sorted by FromSerialNo and compared pairwise. The comparison
        /// of two singles is exact and case-sensitive after trimming.
        /// </summary>
        private string CheckIsSerialNoEntryDuplicate() {
            string firstSN = "";
            string lastSN = "";
            string firstSN2 = "";
            string lastSN2 = "";

            DataRow[] drs = mySerialNoTable.Select("DtlKey = " + myDtlKey.ToString(), "FromSerialNo ASC");
            long qty1 = 0;
            long qty2 = 0;
            for (int i = 0; i < drs.Length; i++) {
                firstSN = drs[i]["FromSerialNo"].ToString().Trim();
                lastSN = drs[i]["ToSerialNo"].ToString().Trim();
                for (int j = i + 1; j < drs.Length; j++) {
                    firstSN2 = drs[j]["FromSerialNo"].ToString().Trim();
                    lastSN2 = drs[j]["ToSerialNo"].ToString().Trim();
                    if (lastSN2 == "" && lastSN == "") {
                        if (firstSN == firstSN2) {
                            return firstSN;
                        }
                        continue;
                    } else if (lastSN == "" && lastSN2 != "") {
                        if (SerialNumberHelper.CheckSameLength(firstSN2, firstSN) &&
                            SerialNumberHelper.CheckSamePrefixPostfix(firstSN2, firstSN)) {
                            qty1 = SerialNumberHelper.GetCount(firstSN2, lastSN2, true);
                            qty2 = SerialNumberHelper.GetCount(firstSN2, firstSN, true);
                            if (qty2 >= 0 && qty1 >= qty2) {
                                return firstSN;
                            }
                        }
                        continue;
                    } else if (lastSN2 == "" && lastSN != "") {
                        if (SerialNumberHelper.CheckSameLength(firstSN2, firstSN) &&
                            SerialNumberHelper.CheckSamePrefixPostfix(firstSN2, firstSN)) {
                            qty1 = SerialNumberHelper.GetCount(firstSN, lastSN, true);
                            qty2 = SerialNumberHelper.GetCount(firstSN, firstSN2, true);
                            if (qty2 >= 0 && qty1 >= qty2) {
                                return firstSN + " - " + lastSN;
                            }
                        }
                        continue;
                    }
                    // Two ranges overlap when either end of one lies inside the other. The four
                    // checks cover row j's start and end inside row i, and then row i's start and
                    // end inside row j.
                    if (SerialNumberHelper.CheckSameLength(firstSN2, firstSN) &&
                        SerialNumberHelper.CheckSamePrefixPostfix(firstSN2, firstSN)) {
                        qty1 = SerialNumberHelper.GetCount(firstSN, lastSN, true);
                        qty2 = SerialNumberHelper.GetCount(firstSN, firstSN2, true);
                        if (qty2 >= 0 && qty1 >= qty2) {
                            return firstSN + " - " + lastSN;
                        }

                        qty1 = SerialNumberHelper.GetCount(firstSN, lastSN, true);
                        qty2 = SerialNumberHelper.GetCount(firstSN, lastSN2, true);
                        if (qty2 >= 0 && qty1 >= qty2) {
                            return firstSN + " - " + lastSN;
                        }

                        qty1 = SerialNumberHelper.GetCount(firstSN2, lastSN2, true);
                        qty2 = SerialNumberHelper.GetCount(firstSN2, firstSN, true);
                        if (qty2 >= 0 && qty1 >= qty2) {
                            return firstSN + " - " + lastSN;
                        }

                        qty1 = SerialNumberHelper.GetCount(firstSN2, lastSN2, true);
                        qty2 = SerialNumberHelper.GetCount(firstSN2, lastSN, true);
                        if (qty2 >= 0 && qty1 >= qty2) {
                            return firstSN + " - " + lastSN;
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// KeyPreview sends keys here first. F3 closes, Insert adds a row and focuses the last one,
        /// and Ctrl+Delete deletes. Insert and Delete act only while their buttons are visible and
        /// enabled.
        /// </summary>
        private void FormSerialNumberEntry_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F3) {
                sbtnClose.PerformClick();
                e.Handled = true;
            } else if (e.KeyCode == Keys.Insert && sbtnAddDTL.Visible && sbtnAddDTL.Enabled) {
                sbtnAddDTL.PerformClick();
                gridViewSerialNumber.Focus();
                gridViewSerialNumber.FocusedRowHandle = gridViewSerialNumber.RowCount - 1;
                e.Handled = true;
            } else if (e.Control && e.KeyCode == Keys.Delete && sbtnDeleteDTL.Visible && sbtnDeleteDTL.Enabled) {
                sbtnDeleteDTL.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reuses the focused row only when all of its serial, date and remark fields are still
        /// empty. Otherwise it adds a new keyed row.
        /// </summary>
        private void AddSerialNumber(string serialNumber,DataRow availableRow) {
            DataRow dr = gridViewSerialNumber.GetDataRow(gridViewSerialNumber.FocusedRowHandle);
            if (dr != null) {
                if (dr["FromSerialNo"] != DBNull.Value || dr["ToSerialNo"] != DBNull.Value ||
                    dr["ManufacturedDate"] != DBNull.Value || dr["ExpiryDate"] != DBNull.Value ||
                    dr["LastSalesDate"] != DBNull.Value || dr["Remarks"] != DBNull.Value) {
                    dr = null;
                }
            }
            DataRow dr2;
            if (dr == null) {
                dr2 = mySerialNoTable.NewRow();
                
                InitNewRow(dr2);

                mySerialNoTable.Rows.Add(dr2);
            } else {
                dr2 = dr;
            }
            // This write is not inside an edit bracket, so while the form is active the column
            // handler sets Count to 1 for a row with no To.
            dr2["FromSerialNo"] = serialNumber;
            if (availableRow != null) {
                dr2["ManufacturedDate"] = availableRow["ManufacturedDate"];
                dr2["ExpiryDate"] = availableRow["ExpiryDate"];
                dr2["LastSalesDate"] = availableRow["LastSalesDate"];
                dr2["Remarks"] = availableRow["Remarks"];
                dr2["Note"] = availableRow["Note"];
            }
            // EndEdit commits the assignments above as one row edit.
            dr2.EndEdit();
        }

        /// <summary>
        /// Clearing on entry means each scan starts from an empty box.
        /// </summary>
        private void edtBarCode_Enter(object sender, EventArgs e) {
            edtBarCode.Text = "";
        }

        /// <summary>
        /// Handles a scan when focus leaves the box. The OnScanBarCode script may rewrite the code
        /// first. Then the code is checked for length, looked up in the available list (an unknown
        /// code asks for confirmation), checked against this detail's From values, and added. Focus
        /// returns to the box for the next scan.
        /// </summary>
        private void edtBarCode_Leave(object sender, EventArgs e) {
            string serialNumber = edtBarCode.Text.Trim();

            ScanBarCodeEventArgs args = new ScanBarCodeEventArgs(this, gridControlSerialNumber, panelControl1, myDocType, serialNumber);
            myScriptObject.RunMethod("OnScanBarCode", new Type[] { args.GetType() }, new object[] { args });
            serialNumber = args.BarCode;


            if (serialNumber.Length > 0) {
                if (serialNumber.Length > mySerialNoFieldSize) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberExceedMaxLength, mySerialNoFieldSize));
                    return;
                }
                DataRow availableRecord = null;
                if (myAvailableSerialNumberTable != null) {
                    availableRecord = myAvailableSerialNumberTable.Rows.Find(serialNumber);
                    if (availableRecord == null) {
                        if (!AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ConfirmMessage_SerialNumberNotAvailable, serialNumber))) {
                            edtBarCode.Focus();
                            return;
                        }
                    }
                }

                foreach (DataRow drEntry in mySerialNoTable.Select("DtlKey = " + myDtlKey.ToString())) {
                    if (drEntry["FromSerialNo"].ToString() == serialNumber) {
                        AppMessage.ShowInformationMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_SerialNumberAdded, serialNumber));
                        edtBarCode.Focus();
                        return;
                    }
                }
                AddSerialNumber(serialNumber,availableRecord);
                edtBarCode.Focus();
            }
        }

        private void repositoryItemButtonEditNote_ButtonPressed(object sender, ButtonPressedEventArgs e) {
            // Commits the pending grid edit first so the editor opens on the current row data. It
            // then passes the data-source row index, which differs from the grid row handle.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewSerialNumber);
            int focusedRow = gridViewSerialNumber.FocusedRowHandle;
            if (gridViewSerialNumber.GetDataRow(focusedRow) == null) {
                return;
            }
            int rowIndex = gridViewSerialNumber.GetDataSourceRowIndex(focusedRow);
            bool canEdit = !myReadOnly;
            using (FormRichTextEditor frmRT = new FormRichTextEditor(myDBSetting, mySerialNoTable, rowIndex, "Note", Localizer.GetString(SerialNumber2StringId.Note), canEdit)) {
                frmRT.ShowDialog(this);
            }
        }

        private void repositoryItemButtonEditAvaNote_ButtonPressed(object sender, ButtonPressedEventArgs e) {
            // The available list opens in the same editor with editing turned off.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewAvailable);
            int focusedRow = gridViewAvailable.FocusedRowHandle;
            if (gridViewAvailable.GetDataRow(focusedRow) == null) {
                return;
            }
            int rowIndex = gridViewAvailable.GetDataSourceRowIndex(focusedRow);
            using (FormRichTextEditor frmRT = new FormRichTextEditor(myDBSetting, myAvailableSerialNumberTable, rowIndex, "Note", Localizer.GetString(SerialNumber2StringId.Note), false)) {
                frmRT.ShowDialog(this);
            }
        }

        /// <summary>
        /// Marks the form active so column recalculation runs.
        /// </summary>
        private void FormSerialNumberEntryForTransfer_Activated(object sender, EventArgs e) {
            myFormIsActive = true;
        }

        /// <summary>
        /// Clearing the flag stops recalculation while another window has focus.
        /// </summary>
        private void FormSerialNumberEntryForTransfer_Deactivate(object sender, EventArgs e) {
            myFormIsActive = false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also wires every event handler used above and makes sbtnClose the
        /// cancel button, so Escape goes through the Closing checks.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSerialNumberEntryForTransfer));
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
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblReqQty = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblItemDescription = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.edtBarCode = new DevExpress.XtraEditors.TextEdit();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gridControlAvailable = new DevExpress.XtraGrid.GridControl();
            this.gridViewAvailable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvaRemarks = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConsign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colAvaNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditAvaNote = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.sbtnAdd = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditAvaNote)).BeginInit();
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
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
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
            this.panelControl1.Controls.Add(this.gridControlSerialNumber);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.gridControlAvailable);
            this.panelControl1.Controls.Add(this.sbtnAddDTL);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnDeleteDTL);
            this.panelControl1.Controls.Add(this.sbtnAdd);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // gridControlAvailable
            // 
            resources.ApplyResources(this.gridControlAvailable, "gridControlAvailable");
            this.gridControlAvailable.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlAvailable.EmbeddedNavigator.AccessibleDescription");
            this.gridControlAvailable.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlAvailable.EmbeddedNavigator.AccessibleName");
            this.gridControlAvailable.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlAvailable.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.Anchor")));
            this.gridControlAvailable.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.BackgroundImage")));
            this.gridControlAvailable.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.NextPage.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.NextPage.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.PrevPage.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.PrevPage.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.ImeMode")));
            this.gridControlAvailable.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.MaximumSize")));
            this.gridControlAvailable.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.TextLocation")));
            this.gridControlAvailable.EmbeddedNavigator.ToolTip = resources.GetString("gridControlAvailable.EmbeddedNavigator.ToolTip");
            this.gridControlAvailable.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlAvailable.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlAvailable.EmbeddedNavigator.ToolTipTitle");
            this.gridControlAvailable.MainView = this.gridViewAvailable;
            this.gridControlAvailable.Name = "gridControlAvailable";
            this.gridControlAvailable.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit2,
            this.repositoryItemTextEdit1,
            this.repositoryItemButtonEditAvaNote});
            this.gridControlAvailable.UseEmbeddedNavigator = true;
            this.gridControlAvailable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAvailable});
            // 
            // gridViewAvailable
            // 
            resources.ApplyResources(this.gridViewAvailable, "gridViewAvailable");
            this.gridViewAvailable.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.colBatchNo,
            this.colLocation,
            this.colQty,
            this.colAvaRemarks,
            this.colConsign,
            this.colAvaNote});
            this.gridViewAvailable.CustomizationFormBounds = new System.Drawing.Rectangle(625, 402, 208, 156);
            this.gridViewAvailable.GridControl = this.gridControlAvailable;
            this.gridViewAvailable.Name = "gridViewAvailable";
            this.gridViewAvailable.OptionsBehavior.Editable = false;
            this.gridViewAvailable.OptionsSelection.MultiSelect = true;
            this.gridViewAvailable.DoubleClick += new System.EventHandler(this.gridViewAvailable_DoubleClick);
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "SerialNumber";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "TransferedSN";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.ColumnEdit = this.repositoryItemDateEdit2;
            this.gridColumn3.FieldName = "ManufacturedDate";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // repositoryItemDateEdit2
            // 
            resources.ApplyResources(this.repositoryItemDateEdit2, "repositoryItemDateEdit2");
            this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit2.Buttons"))))});
            this.repositoryItemDateEdit2.CalendarTimeProperties.AccessibleDescription = resources.GetString("repositoryItemDateEdit2.CalendarTimeProperties.AccessibleDescription");
            this.repositoryItemDateEdit2.CalendarTimeProperties.AccessibleName = resources.GetString("repositoryItemDateEdit2.CalendarTimeProperties.AccessibleName");
            this.repositoryItemDateEdit2.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.AutoHeight")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.AutoComplete")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.BeepOnError")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.EditMask = resources.GetString("repositoryItemDateEdit2.CalendarTimeProperties.Mask.EditMask");
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.MaskType")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.PlaceHolder")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.SaveLiteral")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.NullValuePrompt = resources.GetString("repositoryItemDateEdit2.CalendarTimeProperties.NullValuePrompt");
            this.repositoryItemDateEdit2.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.repositoryItemDateEdit2.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit2.Mask.AutoComplete")));
            this.repositoryItemDateEdit2.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit2.Mask.BeepOnError")));
            this.repositoryItemDateEdit2.Mask.EditMask = resources.GetString("repositoryItemDateEdit2.Mask.EditMask");
            this.repositoryItemDateEdit2.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit2.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit2.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit2.Mask.MaskType")));
            this.repositoryItemDateEdit2.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit2.Mask.PlaceHolder")));
            this.repositoryItemDateEdit2.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit2.Mask.SaveLiteral")));
            this.repositoryItemDateEdit2.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit2.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit2.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit2.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.ColumnEdit = this.repositoryItemDateEdit2;
            this.gridColumn4.FieldName = "ExpiryDate";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.ColumnEdit = this.repositoryItemDateEdit2;
            this.gridColumn5.FieldName = "LastSalesDate";
            this.gridColumn5.Name = "gridColumn5";
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.GroupFormat.FormatString = "n0";
            this.colQty.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQty.Name = "colQty";
            // 
            // colAvaRemarks
            // 
            resources.ApplyResources(this.colAvaRemarks, "colAvaRemarks");
            this.colAvaRemarks.FieldName = "Remarks";
            this.colAvaRemarks.Name = "colAvaRemarks";
            // 
            // colConsign
            // 
            resources.ApplyResources(this.colConsign, "colConsign");
            this.colConsign.ColumnEdit = this.repositoryItemTextEdit1;
            this.colConsign.FieldName = "CSGNQty";
            this.colConsign.Name = "colConsign";
            this.colConsign.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit1.Mask.AutoComplete")));
            this.repositoryItemTextEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.BeepOnError")));
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryTextEdit1_FormatEditValue);
            // 
            // colAvaNote
            // 
            resources.ApplyResources(this.colAvaNote, "colAvaNote");
            this.colAvaNote.ColumnEdit = this.repositoryItemButtonEditAvaNote;
            this.colAvaNote.FieldName = "Note";
            this.colAvaNote.Name = "colAvaNote";
            // 
            // repositoryItemButtonEditAvaNote
            // 
            resources.ApplyResources(this.repositoryItemButtonEditAvaNote, "repositoryItemButtonEditAvaNote");
            this.repositoryItemButtonEditAvaNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditAvaNote.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemButtonEditAvaNote.Mask.AutoComplete")));
            this.repositoryItemButtonEditAvaNote.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemButtonEditAvaNote.Mask.BeepOnError")));
            this.repositoryItemButtonEditAvaNote.Mask.EditMask = resources.GetString("repositoryItemButtonEditAvaNote.Mask.EditMask");
            this.repositoryItemButtonEditAvaNote.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemButtonEditAvaNote.Mask.IgnoreMaskBlank")));
            this.repositoryItemButtonEditAvaNote.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemButtonEditAvaNote.Mask.MaskType")));
            this.repositoryItemButtonEditAvaNote.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemButtonEditAvaNote.Mask.PlaceHolder")));
            this.repositoryItemButtonEditAvaNote.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemButtonEditAvaNote.Mask.SaveLiteral")));
            this.repositoryItemButtonEditAvaNote.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemButtonEditAvaNote.Mask.ShowPlaceHolders")));
            this.repositoryItemButtonEditAvaNote.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemButtonEditAvaNote.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemButtonEditAvaNote.Name = "repositoryItemButtonEditAvaNote";
            this.repositoryItemButtonEditAvaNote.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditAvaNote.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditAvaNote_ButtonPressed);
            // 
            // sbtnAdd
            // 
            resources.ApplyResources(this.sbtnAdd, "sbtnAdd");
            this.sbtnAdd.Name = "sbtnAdd";
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // 
            // FormSerialNumberEntryForTransfer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormSerialNumberEntryForTransfer";
            this.Activated += new System.EventHandler(this.FormSerialNumberEntryForTransfer_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSerialNumberEntry_Closing);
            this.Deactivate += new System.EventHandler(this.FormSerialNumberEntryForTransfer_Deactivate);
            this.Load += new System.EventHandler(this.FormSerialNumberEntry_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSerialNumberEntry_KeyDown);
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
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditAvaNote)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Context object handed to the script hooks, giving access to the form, the entry grid,
        /// its main panel and the document type.
        /// </summary>
        public class FormEventArgs {
            protected FormSerialNumberEntryForTransfer myForm;
            protected DevExpress.XtraGrid.GridControl myGridControl;
            protected GridView MyGridView;
            protected PanelControl myPanel;
            protected string myDocType;
            public FormEventArgs(FormSerialNumberEntryForTransfer form, GridControl gridControl, PanelControl mainPanel, string docType) {
                myForm = form;
                myGridControl = gridControl;
                myPanel = mainPanel;
                myDocType = docType;
            }

            public FormSerialNumberEntryForTransfer Form {
                get { return myForm; }
            }
            public GridControl GridControl {
                get { return myGridControl; }
            }
            public GridView GridView {
                get {
                    // Reading GridView stores the default view in MyGridView, and every Col
                    // accessor below reads that field. The Col properties therefore depend on
                    // GridView having been read first.
                    MyGridView = (GridView)myGridControl.DefaultView;
                    return MyGridView;
                }
            }
            public PanelControl MainPanel {
                get { return myPanel; }
            }
            public GridColumn ColFromSerialNo {
                get { return MyGridView.Columns["FromSerialNo"]; }
            }
            public GridColumn ColToSerialNo {
                get { return MyGridView.Columns["ToSerialNo"]; }
            }
            public GridColumn ColQty {
                get { return MyGridView.Columns["Count"]; }
            }
            public GridColumn ColTransferedSN {
                get { return MyGridView.Columns["TransferedSN"]; }
            }
            public GridColumn ColManufacturedDate {
                get { return MyGridView.Columns["ManufacturedDate"]; }
            }
            public GridColumn ColExpiryDate {
                get { return MyGridView.Columns["ExpiryDate"]; }
            }
            public GridColumn ColLastSalesDate {
                get { return MyGridView.Columns["LastSalesDate"]; }
            }
            public GridColumn ColRemarks {
                get { return MyGridView.Columns["Remarks"]; }
            }
            public GridColumn ColNote {
                get { return MyGridView.Columns["Note"]; }
            }
            public string DocType {
                get { return myDocType; }
            }
        }

        /// <summary>
        /// Argument for the OnFormInitialize hook, which runs at the end of the constructor.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormSerialNumberEntryForTransfer form, GridControl gridControl, PanelControl mainPanel, string docType) : base(form, gridControl, mainPanel,docType) {
            }
        }

        /// <summary>
        /// Argument for OnScanBarCode. The handler reads BarCode back after the script runs, so a
        /// script can change the scanned value or clear it.
        /// </summary>
        public class ScanBarCodeEventArgs : FormEventArgs {
            private string myBarCode;
            public string BarCode {
                get { return myBarCode; }
                set { myBarCode = value; }
            }
            public ScanBarCodeEventArgs(FormSerialNumberEntryForTransfer form, GridControl gridControl, PanelControl mainPanel, string docType, string barCode) : base(form, gridControl, mainPanel,docType) {
                myBarCode =   barCode;
            }
        }
    }
    

}
