/*
 * Bulk-edits a reference number, a description and four remark columns across every selected row
 * of a grid, through a modal dialog. RangeSet builds the dialog and caps each text editor at the
 * length allowed by its bound DataTable column. It fills the editors from the focused row and
 * shows how many rows are selected. After OK, it writes only the checked fields into each selected
 * row, and lets an optional delegate adjust each row given the changed column names. Each check
 * box decides whether a field is written; each text editor holds the value written.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    public partial class FormEditStockWriteOffRangeSet : XtraForm
    {
        /// <summary>
        /// Database setting passed to the constructor and kept for the life of the form.
        /// </summary>
        private DBSetting myDBSetting;

        #region UI Value Support

        /// <summary>
        /// Check-box flags read after the dialog closes; true means the matching editor's value is
        /// copied into every selected row.
        /// </summary>
        public bool SelectRefDocNo
        {
            get { return ckEdtRefDocNo.Checked; }
        }

        public bool SelectDescription
        {
            get { return ckEdtDescription.Checked; }
        }

        public bool SelectRemark1
        {
            get { return ckEdtRemark1.Checked; }
        }

        public bool SelectRemark2
        {
            get { return ckEdtRemark2.Checked; }
        }
        public bool SelectRemark3
        {
            get { return ckEdtRemark3.Checked; }
        }
        public bool SelectRemark4
        {
            get { return ckEdtRemark4.Checked; }
        }
        /// <summary>
        /// Values are the editors' raw EditValue objects, so they may hold null or DBNull copied
        /// from a row and are written back unchanged.
        /// </summary>
        public object RefDocNo
        {
            get { return edtRefDocNo.EditValue; }
            set { edtRefDocNo.EditValue = value; }
        }
        public object Description
        {
            get { return edtDescription.EditValue; }
            set { edtDescription.EditValue = value; }
        }
        public object Remark1
        {
            get { return edtRemark1.EditValue; }
            set { edtRemark1.EditValue = value; }
        }
        public object Remark2
        {
            get { return edtRemark2.EditValue; }
            set { edtRemark2.EditValue = value; }
        }
        public object Remark3
        {
            get { return edtRemark3.EditValue; }
            set { edtRemark3.EditValue = value; }
        }
        public object Remark4
        {
            get { return edtRemark4.EditValue; }
            set { edtRemark4.EditValue = value; }
        }
        #endregion

        #region Range Set Support
        /// <summary>
        /// Needs the grid's DataSource to be a DataTable, or the cast throws. The focused and
        /// selected rows must have RefDocNo, Description and Remark1 to Remark4 columns. The using
        /// block disposes the dialog whatever the outcome.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting, FillRowValueDelegate fillRowValueDelegate)
        {
            using (FormEditStockWriteOffRangeSet frEditStockWriteOffRange = new FormEditStockWriteOffRangeSet(dbSetting))
            {
                foreach (DataColumn dc in ((DataTable)gridView.GridControl.DataSource).Columns)
                {
                    // A MaxLength of 0 leaves the editor's limit as the designer set it.
                    if (dc.MaxLength == 0)
                        continue;

                    // Names match case-insensitively, so a column "remark1" with MaxLength 40
                    // limits edtRemark1 to 40 characters.
                    if (string.Compare(dc.ColumnName, "RefDocNo", true) == 0)
                        frEditStockWriteOffRange.edtRefDocNo.Properties.MaxLength   = dc.MaxLength;
                    else if (string.Compare(dc.ColumnName, "Description", true) == 0)
                        frEditStockWriteOffRange.edtDescription.Properties.MaxLength= dc.MaxLength;
                    else if (string.Compare(dc.ColumnName, "Remark1", true) == 0)
                        frEditStockWriteOffRange.edtRemark1.Properties.MaxLength    = dc.MaxLength;
                    else if (string.Compare(dc.ColumnName, "Remark2", true) == 0)
                        frEditStockWriteOffRange.edtRemark2.Properties.MaxLength    = dc.MaxLength;
                    else if (string.Compare(dc.ColumnName, "Remark3", true) == 0)
                        frEditStockWriteOffRange.edtRemark3.Properties.MaxLength    = dc.MaxLength;
                    else if (string.Compare(dc.ColumnName, "Remark4", true) == 0)
                        frEditStockWriteOffRange.edtRemark4.Properties.MaxLength    = dc.MaxLength;
                }

                // When the focused handle maps to no data row, GetDataRow gives null and the
                // editors keep their initial values.
                DataRow dr = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (dr != null)
                {
                    frEditStockWriteOffRange.RefDocNo = dr["RefDocNo"];
                    frEditStockWriteOffRange.Description = dr["Description"];
                    frEditStockWriteOffRange.Remark1 = dr["Remark1"];
                    frEditStockWriteOffRange.Remark2 = dr["Remark2"];
                    frEditStockWriteOffRange.Remark3 = dr["Remark3"];
                    frEditStockWriteOffRange.Remark4 = dr["Remark4"];
                }

                // The label shows SelectedRowsCount, which can exceed the rows actually changed,
                // because selected handles without a data row are skipped below.
                frEditStockWriteOffRange.SetTotalRowsAffected(gridView.SelectedRowsCount);

                if (frEditStockWriteOffRange.ShowDialog(owner) == DialogResult.OK)
                {
                    // Selected handles are read once, before any row is changed.
                    int[] selectedRows = gridView.GetSelectedRows();

                    // Two passes: the first counts the checked boxes so the array is sized
                    // exactly, and the second fills it in a fixed order. With RefDocNo and Remark2
                    // checked, count is 2 and the array is {"RefDocNo", "Remark2"}.
                    int count = 0;
                    if (frEditStockWriteOffRange.SelectRefDocNo) count++;
                    if (frEditStockWriteOffRange.SelectDescription) count++;
                    if (frEditStockWriteOffRange.SelectRemark1) count++;
                    if (frEditStockWriteOffRange.SelectRemark2) count++;
                    if (frEditStockWriteOffRange.SelectRemark3) count++;
                    if (frEditStockWriteOffRange.SelectRemark4) count++;
                    string[] modifiedColumns = new string[count];
                    count = 0;
                    if (frEditStockWriteOffRange.SelectRefDocNo) modifiedColumns[count++] = "RefDocNo";
                    if (frEditStockWriteOffRange.SelectDescription) modifiedColumns[count++] = "Description";
                    if (frEditStockWriteOffRange.SelectRemark1) modifiedColumns[count++] = "Remark1";
                    if (frEditStockWriteOffRange.SelectRemark2) modifiedColumns[count++] = "Remark2";
                    if (frEditStockWriteOffRange.SelectRemark3) modifiedColumns[count++] = "Remark3";
                    if (frEditStockWriteOffRange.SelectRemark4) modifiedColumns[count++] = "Remark4";

                    // The finally block makes EndDataUpdate run even if an assignment or the
                    // delegate throws; otherwise the view would stay in update mode.
                    gridView.BeginDataUpdate();
                    try
                    {
                        foreach (int rowHandle in selectedRows)
                        {
                            DataRow currentDataRow = gridView.GetDataRow(rowHandle);
                            if (currentDataRow != null)
                            {
                                if (frEditStockWriteOffRange.SelectRefDocNo) currentDataRow["RefDocNo"] = frEditStockWriteOffRange.RefDocNo;
                                if (frEditStockWriteOffRange.SelectDescription) currentDataRow["Description"] = frEditStockWriteOffRange.Description;
                                if (frEditStockWriteOffRange.SelectRemark1) currentDataRow["Remark1"] = frEditStockWriteOffRange.Remark1;
                                if (frEditStockWriteOffRange.SelectRemark2) currentDataRow["Remark2"] = frEditStockWriteOffRange.Remark2;
                                if (frEditStockWriteOffRange.SelectRemark3) currentDataRow["Remark3"] = frEditStockWriteOffRange.Remark3;
                                if (frEditStockWriteOffRange.SelectRemark4) currentDataRow["Remark4"] = frEditStockWriteOffRange.Remark4;
                                // Runs after the checked fields are assigned, so the delegate sees
                                // the new values. Every row gets the same array, which is empty
                                // when no box is checked.
                                if (fillRowValueDelegate != null) fillRowValueDelegate(currentDataRow, modifiedColumns);
                                // Commits the row's pending edit before moving to the next
                                // selected row.
                                currentDataRow.EndEdit();
                            }
                        }
                    }
                    finally
                    {
                        gridView.EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// AfterInitializeComponent is called after InitializeComponent, so that every control
        /// already exists when it runs.
        /// </summary>
        public FormEditStockWriteOffRangeSet(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            this.myDBSetting = dbSetting;
        }
        #endregion

        #region UI Helper Method

        /// <summary>
        /// The row count is passed as a string argument to the localized message; for example, 5
        /// becomes "5".
        /// </summary>
        public void SetTotalRowsAffected(int row)
        {
            string rowAffected = Localizer.GetString(StockWriteOffStringId.ErrorMessage_AffectedRows, row.ToString());
            lblAffectedRows.Text = rowAffected;
        }
        #endregion
    }
}
