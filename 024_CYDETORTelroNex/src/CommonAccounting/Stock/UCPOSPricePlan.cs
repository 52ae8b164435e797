/*
 * A user control that edits an item's POS price plan as a pivoted grid. Each grid row is one
 * FromDate/ItemCode/UOM, with one price column per location. Initialize loads the pivot and wraps
 * it in an undo manager. It also builds a view filtered to the current UOM and binds the grid to
 * it. Edits stay in the in-memory table until the host calls ValidatePricePlan to reject duplicate
 * dates. SavePricePlan then turns the changed rows back into one POSPricePlan row per location,
 * writes audit entries and saves. The static save and delete methods use the DBSetting stored by
 * the latest Initialize call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.Application;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.CommonAccounting.Stock
{

    public partial class UCPOSPricePlan : UserControl
    {
        private DataTable myPricePlanTable = null;
        private DataView myPricePlanView = null;
        private string myItemCode;
        private string myUOM;
        private UndoManager myPricePlanUndo = null;
        /// <summary>
        /// Static, so it is shared by every instance and by the static methods, and each Initialize
        /// call replaces it.
        /// </summary>
        private static DBSetting myDBSetting = null;
        public DataTable PricePlanTable
        {
            get
            {
                return myPricePlanTable;
            }
            set
            {
                myPricePlanTable = value;
            }
        }

        public UndoManager PricePlanUndo
        {
            get
            {
                return myPricePlanUndo;
            }
        }

        public UCPOSPricePlan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigning the DataSource makes the grid create columns from the view, so ItemCode and
        /// UOM are removed only after binding. The undo manager is rebuilt on every call, and its
        /// CanUndoChanged handler is attached to the new manager.
        /// </summary>
        public void Initialize(string itemCode, string uom, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // The table is reloaded only when the item changes. Switching UOM for the same item
            // reuses the loaded table, and any pending edits in it carry over.
            if (myPricePlanTable == null || myItemCode != itemCode)
            {
                myPricePlanTable = LoadData(itemCode);
            }
            myItemCode = itemCode;
            myUOM = uom;
            myPricePlanUndo = new UndoManager(myPricePlanTable, false);
            myPricePlanUndo.ExcludeFields.Add("ItemCode");
            myPricePlanUndo.ExcludeFields.Add("UOM");
            myPricePlanUndo.CanUndoChanged += new EventHandler(myPricePlanUndo_CanUndoChanged);
            myPricePlanView = new DataView(myPricePlanTable);
            // For uom "PCS" the filter is UOM = 'PCS', so only that unit's rows appear, while rows
            // for other units stay in the table.
            myPricePlanView.RowFilter = string.Format("UOM = '{0}'", myUOM.ToSingleQuoteString());
            gridControl1.DataSource = myPricePlanView;
            gridView1.Columns.Remove(gridView1.Columns["ItemCode"]);
            gridView1.Columns.Remove(gridView1.Columns["UOM"]);
            InitializeFormControls();
        }

        void InitializeFormControls()
        {
            // FromDate is registered as a Date field. Every other column, including ItemCode and
            // UOM, is registered as a Price field.
            FormControlUtil formControl = new FormControlUtil(myDBSetting);
            formControl.AddField("FromDate", "Date");
            foreach (DataColumn column in myPricePlanTable.Columns)
            {
                if (column.ColumnName != "FromDate")
                    formControl.AddField(column.ColumnName, "Price");
            }
            formControl.InitControls(this);
        }

        /// <summary>
        /// Builds the pivot query with one SUM(CASE ...) per location, aliased by the location
        /// name. With locations HQ and BR1 the select list gains the columns HQ and BR1, and a date
        /// with no price row for BR1 yields NULL in that column.
        /// </summary>
        public DataTable LoadData(string itemCode)
        {
            DataTable tableLoc = myDBSetting.GetDataTable(@"SELECT Location FROM Location", false);
            string pricePlanColumn = "";
            foreach (DataRow row in tableLoc.Rows)
            {
                pricePlanColumn += string.Format(", SUM(CASE WHEN Location = '{0}' THEN Price END) AS '{0}'", row["Location"].ToString().ToSingleQuoteString());
            }
            string sql = string.Format(@"SELECT FromDate, ItemCode, UOM {0}
                FROM POSPricePlan
                WHERE ItemCode = '{1}'
                GROUP BY FromDate, ItemCode, UOM ", pricePlanColumn, itemCode.ToSingleQuoteString());
            return myDBSetting.GetDataTable(sql, false);
        }

        /// <summary>
        /// Returns true when nothing changed. Otherwise it returns false and shows a message as
        /// soon as any added or edited row shares ItemCode, UOM and FromDate with another row.
        /// </summary>
        public bool ValidatePricePlan()
        {
            DataTable dirty = myPricePlanTable.GetChanges();
            if (dirty == null) return true;

            DataTable dtLoc = myDBSetting.GetDataTable(@"SELECT Location FROM Location", false);
            foreach (DataRow row in dirty.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    // The search covers the whole table and includes the row itself, so one match
                    // is the normal case and two or more mean a duplicate.
                    DataRow[] rows = myPricePlanTable.Select(string.Format(@"ItemCode = '{0}' AND UOM = '{1}' AND FromDate = '{2}'",
                        row["ItemCode"].ToString().ToSingleQuoteString(),
                        row["UOM"].ToString().ToSingleQuoteString(),
                        row["FromDate"]));
                    if (rows.Length > 1)
                    {
                        AppMessage.ShowMessage(Localizer.GetString(POSPricePlanStringID.ErrorMsg_DuplicateData));
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false for a null table or on any exception inside the try. In that case the
        /// pivot table keeps its pending changes. On success AcceptChanges clears them, so the same
        /// edits are not sent again.
        /// </summary>
        public static bool SavePricePlan(DataTable table)
        {
            if (table == null)
                return false;

            DataTable tableDirty = RecreateTable(table);
            // The audit log reads a copy taken before the save, so it sees the row states as they
            // were before saving.
            DataTable tableDirtyBackup = tableDirty.Copy();
            try
            {
                PostAuditLog(tableDirtyBackup, myDBSetting);
                myDBSetting.SimpleSaveDataTable(tableDirty, "SELECT FromDate, ItemCode, UOM, Location, Price, LastUpdate, Guid FROM POSPricePlan");
                table.AcceptChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Every row of the item is marked deleted only so PostAuditLog records each one as a
        /// Delete. The rows are then removed by the SQL DELETE, not by saving this table.
        /// </summary>
        public static bool DeletePricePlan(string itemCode)
        {
            try
            {
                DataTable table = myDBSetting.GetDataTable("Select * FROM PosPricePlan" + Environment.NewLine +
                    "Where ItemCode=?", false, itemCode);
                foreach (DataRow row in table.Rows)
                {
                    row.Delete();
                }
                PostAuditLog(table, myDBSetting);
                myDBSetting.ExecuteNonQuery("DELETE FROM POSPricePlan WHERE ItemCode = ?", itemCode);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #region RecreateTable (Pivot the price plan table)
        /// <summary>
        /// Turns each changed pivot row back into POSPricePlan rows, one for every row × location
        /// pair. It works on a full copy of POSPricePlan, and the returned table's own row states
        /// are what gets saved. Rows.Find needs that table to have a primary key of FromDate,
        /// ItemCode, UOM and Location.
        /// </summary>
        static private System.Data.DataTable RecreateTable(DataTable table)
        {
            DataTable returnTable = null;
            // With no changes an empty clone is used, the loops do nothing, and the loaded table
            // is returned with no changes.
            DataTable dirty = table.GetChanges();
            if (dirty == null)
                returnTable = table.Clone();
            else
                returnTable = table.GetChanges();
            DataTable tableLoc = myDBSetting.GetDataTable(@"SELECT Location FROM Location", false);
            DataTable columnTable = myDBSetting.GetDataTable(@"SELECT FromDate, ItemCode, UOM, Location, Price, LastUpdate, Guid FROM POSPricePlan ", true);
            foreach (DataRow rowDirty in returnTable.Rows)
            {
                foreach (DataRow rowLoc in tableLoc.Rows)
                {
                    DataRow rowColumnTable = null;
                    // For an added pivot row, a flat row is added with LastUpdate 0 and a new
                    // Guid. If a flat row with that key already exists, it is left untouched.
                    if (rowDirty.RowState == DataRowState.Added)
                    {
                        rowColumnTable = columnTable.Rows.Find(new object[] { rowDirty["FromDate"],
                            rowDirty["ItemCode"],
                            rowDirty["UOM"],
                            rowLoc["Location"]});
                        if (rowColumnTable == null)
                        {
                            columnTable.Rows.Add(new object[] {Convert.ToDateTime(rowDirty["FromDate"]),
                            rowDirty["ItemCode"].ToString(),
                            rowDirty["UOM"].ToString(),
                            rowLoc["Location"].ToString(),
                            rowDirty[rowLoc["Location"].ToString()],
                            0,
                            System.Guid.NewGuid()});
                        }
                    }
                    else if (rowDirty.RowState == DataRowState.Modified)
                    {
                        // The lookup uses the original key values, so a changed FromDate still
                        // finds the stored rows. For example, moving a date from 1 Jan to 5 Jan
                        // with locations HQ and BR1 finds two rows keyed by 1 Jan and moves both.
                        rowColumnTable = columnTable.Rows.Find(new object[] { rowDirty["FromDate", DataRowVersion.Original],
                            rowDirty["ItemCode", DataRowVersion.Original],
                            rowDirty["UOM", DataRowVersion.Original],
                            rowLoc["Location"]});

                        if (rowColumnTable != null)
                        {
                            // A flat row is rewritten, and its LastUpdate raised by one, only when
                            // its price or its date text differs.
                            if (rowColumnTable["Price"].Equals(rowDirty[rowLoc["Location"].ToString()]) == false ||
                                rowColumnTable["FromDate"].ToString().Equals(rowDirty["FromDate"].ToString()) == false)
                            {
                                rowColumnTable["FromDate"] = Convert.ToDateTime(rowDirty["FromDate"]);
                                rowColumnTable["Price"] = rowDirty[rowLoc["Location"].ToString()];
                                rowColumnTable["LastUpdate"] = Convert.ToInt32(rowColumnTable["LastUpdate"]) + 1;
                            }
                        }
                        else
                        {
                            // A location with no stored row for this date, such as one added since
                            // the last save, gets a new row.
                            columnTable.Rows.Add(new object[] {Convert.ToDateTime(rowDirty["FromDate"]),
                            rowDirty["ItemCode"].ToString(),
                            rowDirty["UOM"].ToString(),
                            rowLoc["Location"].ToString(),
                            rowDirty[rowLoc["Location"].ToString()],
                            0,
                            System.Guid.NewGuid()});
                        }

                    }
                    else if (rowDirty.RowState == DataRowState.Deleted)
                    {
                        rowColumnTable = columnTable.Rows.Find(new object[]{
                            rowDirty["FromDate", DataRowVersion.Original],
                            rowDirty["ItemCode", DataRowVersion.Original],
                            rowDirty["UOM", DataRowVersion.Original],
                            rowLoc["Location"]});
                        if (rowColumnTable != null)
                        {
                            rowColumnTable.Delete();
                        }
                    }
                }
            }
            return columnTable;
        }
        #endregion

        #region Form Actions
        /// <summary>
        /// The undo button is enabled only when editing is allowed and an undo is pending. This
        /// reads the undo manager, so Initialize must have run first.
        /// </summary>
        public void EnableDisableControls(bool canEdit)
        {
            gridView1.OptionsBehavior.Editable = canEdit;
            sbtnPricePlanAdd.Enabled = canEdit;
            sbtnPricePlanDelete.Enabled = canEdit;
            sbtnPricePlanUndo.Enabled = canEdit && myPricePlanUndo.CanUndo;
            sbtnApplyToAllLocations.Enabled = canEdit;
        }

        /// <summary>
        /// The new row carries the current item and UOM, so it passes the view filter and shows in
        /// the grid. Its location prices start empty.
        /// </summary>
        private void sbtnPricePlanAdd_Click(object sender, EventArgs e)
        {
            DataRow row = myPricePlanTable.NewRow();
            row["FromDate"] = DateTime.Today;
            row["ItemCode"] = myItemCode;
            row["UOM"] = myUOM;
            myPricePlanTable.Rows.Add(row);
        }

        /// <summary>
        /// Deletes only the focused row, even though the grid allows multi-select. Nothing happens
        /// when no row is focused.
        /// </summary>
        private void sbtnPricePlanDelete_Click(object sender, EventArgs e)
        {
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row == null)
                return;
            row.Delete();
        }

        private void sbtnPricePlanUndo_Click(object sender, EventArgs e)
        {
            myPricePlanUndo.Undo();
        }

        /// <summary>
        /// Sets the button from CanUndo alone.
        /// </summary>
        private void myPricePlanUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnPricePlanUndo.Enabled = myPricePlanUndo.CanUndo;
        }

        /// <summary>
        /// Needs at least one selected row. After the price dialog returns OK, every location
        /// column of each selected row is set to the entered price.
        /// </summary>
        private void sbtnApplyToAllLocations_Click(object sender, EventArgs e)
        {
            int[] selected = gridView1.GetSelectedRows();
            if (selected.Length == 0)
            {
                AppMessage.ShowMessage(Localizer.GetString(POSPricePlanStringID.SelectAtLeastOneRowMsg));
                return;
            }

            using (FormPrice frmSetPrice = new FormPrice())
            {
                if (frmSetPrice.ShowDialog() == DialogResult.OK)
                {
                    // The list of locations is read again here, so the column names come from the
                    // current Location table.
                    DataTable loc = myDBSetting.GetDataTable(@"SELECT Location FROM Location", false);
                    foreach (int i in selected)
                    {
                        DataRow row = gridView1.GetDataRow(i);
                        if (row != null)
                        {
                            foreach (DataRow rowloc in loc.Rows)
                            {
                                row[rowloc["Location"].ToString()] = frmSetPrice.Price;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Audit Trail
        /// <summary>
        /// Builds audit text for each flat row and combines the texts per ItemCode. It then writes
        /// one log entry per item, so saving three changed rows of item A produces a single entry
        /// holding all three texts.
        /// </summary>
        protected static void PostAuditLog(DataTable table, DBSetting dbSetting)
        {
            // Setup audit trail
            PricePlanAuditColumnMap acm = new PricePlanAuditColumnMap(Localizer.GetString(POSPricePlanStringID.PricePlan), table);
            acm.AddColumn("FromDate", Localizer.GetString(POSPricePlanStringID.FromDate), PricePlanDocumentAuditTrail.ColumnType.Date, true);
            acm.AddColumn("UOM", Localizer.GetString(POSPricePlanStringID.UOM), PricePlanDocumentAuditTrail.ColumnType.String, true);
            acm.AddColumn("Location", Localizer.GetString(POSPricePlanStringID.Location), PricePlanDocumentAuditTrail.ColumnType.String, true);
            acm.AddColumn("Price", Localizer.GetString(POSPricePlanStringID.Price), PricePlanDocumentAuditTrail.ColumnType.Price);
            DataTable auditTable = new DataTable("AuditTrail");
            auditTable.Columns.Add("ItemCode", typeof(string));
            auditTable.Columns.Add("Description", typeof(string));
            auditTable.PrimaryKey = new DataColumn[] { auditTable.Columns[0] };

            PricePlanAuditTrail auditTrail = new PricePlanAuditTrail(dbSetting);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // The current values of deleted rows cannot be read, so their ItemCode comes from
                // the Original version.
                DataRowVersion key = DataRowVersion.Current;
                if (table.Rows[i].RowState == DataRowState.Deleted)
                {
                    key = DataRowVersion.Original;
                }
                PricePlanAuditTrail.EventType _eventType;
                if (table.Rows[i].RowState == DataRowState.Deleted) _eventType = PricePlanAuditTrail.EventType.Delete;
                else if (table.Rows[i].RowState == DataRowState.Added) _eventType = PricePlanAuditTrail.EventType.New;
                else _eventType = PricePlanAuditTrail.EventType.Edit;
                // The event type of each row only shapes its audit text. Rows whose text is blank
                // are skipped.
                string audit = auditTrail.BuildAuditLogFromAuditColumnMap(acm, _eventType, table.Rows[i]);
                if (audit.TrimEnd().Length > 0)
                {
                    DataRow row = auditTable.Rows.Find(table.Rows[i]["ItemCode", key]);
                    if (row == null)
                    {
                        row = auditTable.NewRow();
                        row["ItemCode"] = table.Rows[i]["ItemCode", key];
                        auditTable.Rows.Add(row);
                    }
                    // Description starts as DBNull, which converts to an empty string, so the
                    // first append stores just the new text.
                    row["Description"] = row["Description"] + audit;
                    row.EndEdit();
                }
            }

            foreach (DataRow row in auditTable.Rows)
            {
                // Each combined entry is logged as an Edit, whatever the event types of its rows.
                PricePlanAuditTrail.Log(dbSetting,
                    PricePlanAuditTrail.EventType.Edit,
                    Localizer.GetString(POSPricePlanStringID.EditPricePlanItem_, row["ItemCode"]),
                    row["Description"].ToString());
            }
        }
        #endregion
    }
}
