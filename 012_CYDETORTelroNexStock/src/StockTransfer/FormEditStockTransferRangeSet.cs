/*
 * Bulk-edits the RefDocNo, Description and Remark1 to Remark4 fields of every selected row in a
 * grid through a modal dialog. The static RangeSet method builds the form and caps each text
 * editor's length from the matching DataColumn. It fills the editors from the focused row, shows
 * how many rows are selected, and then shows the dialog. On OK, each ticked field is copied into
 * every selected data row. The caller's delegate then gets the row and the names of the changed
 * columns, and the row's edit is committed, all inside one grid data update.
 */
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    public class FormEditStockTransferRangeSet : DevExpress.XtraEditors.XtraForm
    {
        CYDETOR.Data.DBSetting myDBSetting;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblAffectedRows;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.CheckEdit ckEdtRemark4;
        private DevExpress.XtraEditors.TextEdit edtRemark4;
        private DevExpress.XtraEditors.CheckEdit ckEdtRemark3;
        private DevExpress.XtraEditors.TextEdit edtRemark3;
        private DevExpress.XtraEditors.CheckEdit ckEdtRemark2;
        private DevExpress.XtraEditors.TextEdit edtRemark2;
        private DevExpress.XtraEditors.CheckEdit ckEdtRemark1;
        private DevExpress.XtraEditors.TextEdit edtRemark1;
        private DevExpress.XtraEditors.CheckEdit ckEdtDescription;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraEditors.CheckEdit ckEdtRefDocNo;
        private DevExpress.XtraEditors.TextEdit edtRefDocNo;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Each Select flag reads a checkbox; only ticked fields are written to the rows or passed
        /// to the delegate.
        /// </summary>
        public bool SelectRefDocNo { get { return this.ckEdtRefDocNo.Checked; } }
        public bool SelectDescription { get { return this.ckEdtDescription.Checked; } }
        public bool SelectRemark1 { get { return this.ckEdtRemark1.Checked; } }
        public bool SelectRemark2 { get { return this.ckEdtRemark2.Checked; } }
        public bool SelectRemark3 { get { return this.ckEdtRemark3.Checked; } }
        public bool SelectRemark4 { get { return this.ckEdtRemark4.Checked; } }

        /// <summary>
        /// Values are typed as object so a DBNull read from a row can be put into the editor and
        /// written back unchanged.
        /// </summary>
        public object RefDocNo { get { return this.edtRefDocNo.EditValue; } set { this.edtRefDocNo.EditValue = value; } }
        public object Description { get { return this.edtDescription.EditValue; } set { this.edtDescription.EditValue = value; } }
        public object Remark1 { get { return this.edtRemark1.EditValue; } set { this.edtRemark1.EditValue = value; } }
        public object Remark2 { get { return this.edtRemark2.EditValue; } set { this.edtRemark2.EditValue = value; } }
        public object Remark3 { get { return this.edtRemark3.EditValue; } set { this.edtRemark3.EditValue = value; } }
        public object Remark4 { get { return this.edtRemark4.EditValue; } set { this.edtRemark4.EditValue = value; } }

        /// <summary>
        /// The grid's DataSource must be a DataTable, or the cast throws. Each row must hold
        /// columns named RefDocNo, Description and Remark1 to Remark4, or the DataRow indexer
        /// throws.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, CYDETOR.Data.DBSetting dbSetting, CYDETOR.Application.FillRowValueDelegate fillRowValueDelegate)
        {
            using (FormEditStockTransferRangeSet frm = new FormEditStockTransferRangeSet(dbSetting))
            {
                foreach (DataColumn column in ((DataTable)gridView.GridControl.DataSource).Columns)
                {
                    // A column with MaxLength 0 is skipped, so its editor keeps the limit it
                    // already had.
                    if (0 == column.MaxLength)
                        continue;

                    // Names are compared ignoring case, so a column called "remark1" still limits
                    // edtRemark1.
                    if (String.Compare(column.ColumnName, "RefDocNo", true) == 0)
                        frm.edtRefDocNo.Properties.MaxLength = column.MaxLength;
                    else if (String.Compare(column.ColumnName, "Description", true) == 0)
                        frm.edtDescription.Properties.MaxLength = column.MaxLength;
                    else if (String.Compare(column.ColumnName, "Remark1", true) == 0)
                        frm.edtRemark1.Properties.MaxLength = column.MaxLength;
                    else if (String.Compare(column.ColumnName, "Remark2", true) == 0)
                        frm.edtRemark2.Properties.MaxLength = column.MaxLength;
                    else if (String.Compare(column.ColumnName, "Remark3", true) == 0)
                        frm.edtRemark3.Properties.MaxLength = column.MaxLength;
                    else if (String.Compare(column.ColumnName, "Remark4", true) == 0)
                        frm.edtRemark4.Properties.MaxLength = column.MaxLength;
                }

                // When no data row is focused, for example in an empty grid, GetDataRow returns
                // null and the editors keep their initial values.
                DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (row != null)
                {
                    frm.RefDocNo = row["RefDocNo"];
                    frm.Description = row["Description"];
                    frm.Remark1 = row["Remark1"];
                    frm.Remark2 = row["Remark2"];
                    frm.Remark3 = row["Remark3"];
                    frm.Remark4 = row["Remark4"];
                }

                frm.SetTotalRowsAffected(gridView.SelectedRowsCount);

                // Only OK changes data; Cancel or closing the dialog leaves every row as it was.
                if (frm.ShowDialog(owner) == DialogResult.OK)
                {
                    // Selected handles are read after the dialog closes, so they reflect the
                    // selection at that moment.
                    int[] rowHandles = gridView.GetSelectedRows();

                    // The ticked boxes are counted first so the name array has an exact size. For
                    // example, ticking Description and Remark2 gives n = 2 and then
                    // ["Description", "Remark2"], always in RefDocNo, Description, Remark1 to
                    // Remark4 order.
                    int n = 0;
                    if (frm.SelectRefDocNo) n += 1;
                    if (frm.SelectDescription) n += 1;
                    if (frm.SelectRemark1) n += 1;
                    if (frm.SelectRemark2) n += 1;
                    if (frm.SelectRemark3) n += 1;
                    if (frm.SelectRemark4) n += 1;

                    string[] columnNames = new string[n];
                    n = 0;
                    if (frm.SelectRefDocNo) columnNames[n++] = "RefDocNo";
                    if (frm.SelectDescription) columnNames[n++] = "Description";
                    if (frm.SelectRemark1) columnNames[n++] = "Remark1";
                    if (frm.SelectRemark2) columnNames[n++] = "Remark2";
                    if (frm.SelectRemark3) columnNames[n++] = "Remark3";
                    if (frm.SelectRemark4) columnNames[n++] = "Remark4";

                    // The grid update is paired with EndDataUpdate in finally, so the grid resumes
                    // even if a row assignment or the delegate throws.
                    gridView.BeginDataUpdate();
                    try
                    {
                        foreach (int rowHandle in rowHandles)
                        {
                            // Selected handles that map to no data row, such as group rows, return
                            // null and are skipped.
                            DataRow currentRow = gridView.GetDataRow(rowHandle);
                            if (currentRow != null)
                            {
                                // The same value object from the editor is assigned to every
                                // selected row.
                                if (frm.SelectRefDocNo) currentRow["RefDocNo"] = frm.RefDocNo;
                                if (frm.SelectDescription) currentRow["Description"] = frm.Description;
                                if (frm.SelectRemark1) currentRow["Remark1"] = frm.Remark1;
                                if (frm.SelectRemark2) currentRow["Remark2"] = frm.Remark2;
                                if (frm.SelectRemark3) currentRow["Remark3"] = frm.Remark3;
                                if (frm.SelectRemark4) currentRow["Remark4"] = frm.Remark4;
                                // The delegate runs after all ticked fields are set, so it sees
                                // the new values. It receives an empty array when nothing was
                                // ticked.
                                if (fillRowValueDelegate != null)
                                    fillRowValueDelegate(currentRow, columnNames);
                                // EndEdit commits each row's pending changes before the next row
                                // is processed.
                                currentRow.EndEdit();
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
        /// InitializeComponent must run first because AfterInitializeComponent and the Icon
        /// assignment act on the created form.
        /// </summary>
        public FormEditStockTransferRangeSet(CYDETOR.Data.DBSetting dbSetting)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// The count is converted to text and passed to the localized format, so the label reads in
        /// the current language.
        /// </summary>
        public void SetTotalRowsAffected(int row)
        {
            String text = Localizer.GetString(StockTransferStringId.ErrorMessage_AffectedRows, row.ToString());
            this.lblAffectedRows.Text = text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, captions and editor mask settings all come from the form's resource file.
        /// BeginInit and EndInit bracket the property loading of each editor. The OK and Cancel
        /// buttons carry DialogResult values, so clicking either closes the dialog and returns the
        /// result that RangeSet checks.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditStockTransferRangeSet));
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ckEdtRemark4 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark4 = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark3 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark3 = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark2 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark2 = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark1 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark1 = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtDescription = new DevExpress.XtraEditors.CheckEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRefDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.edtRefDocNo = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRefDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRefDocNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAffectedRows
            // 
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // ckEdtRemark4
            // 
            resources.ApplyResources(this.ckEdtRemark4, "ckEdtRemark4");
            this.ckEdtRemark4.Name = "ckEdtRemark4";
            this.ckEdtRemark4.Properties.AccessibleDescription = resources.GetString("ckEdtRemark4.Properties.AccessibleDescription");
            this.ckEdtRemark4.Properties.AccessibleName = resources.GetString("ckEdtRemark4.Properties.AccessibleName");
            this.ckEdtRemark4.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark4.Properties.Appearance.BackColor")));
            this.ckEdtRemark4.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark4.Properties.Appearance.GradientMode")));
            this.ckEdtRemark4.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark4.Properties.Appearance.Image")));
            this.ckEdtRemark4.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRemark4.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark4.Properties.AutoHeight")));
            this.ckEdtRemark4.Properties.Caption = resources.GetString("ckEdtRemark4.Properties.Caption");
            this.ckEdtRemark4.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark4.Properties.DisplayValueChecked");
            this.ckEdtRemark4.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark4.Properties.DisplayValueGrayed");
            this.ckEdtRemark4.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark4.Properties.DisplayValueUnchecked");
            // 
            // edtRemark4
            // 
            resources.ApplyResources(this.edtRemark4, "edtRemark4");
            this.edtRemark4.Name = "edtRemark4";
            this.edtRemark4.Properties.AccessibleDescription = resources.GetString("edtRemark4.Properties.AccessibleDescription");
            this.edtRemark4.Properties.AccessibleName = resources.GetString("edtRemark4.Properties.AccessibleName");
            this.edtRemark4.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark4.Properties.AutoHeight")));
            this.edtRemark4.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark4.Properties.Mask.AutoComplete")));
            this.edtRemark4.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.BeepOnError")));
            this.edtRemark4.Properties.Mask.EditMask = resources.GetString("edtRemark4.Properties.Mask.EditMask");
            this.edtRemark4.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.IgnoreMaskBlank")));
            this.edtRemark4.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark4.Properties.Mask.MaskType")));
            this.edtRemark4.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark4.Properties.Mask.PlaceHolder")));
            this.edtRemark4.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.SaveLiteral")));
            this.edtRemark4.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.ShowPlaceHolders")));
            this.edtRemark4.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtRemark4.Properties.NullValuePrompt = resources.GetString("edtRemark4.Properties.NullValuePrompt");
            this.edtRemark4.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark4.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // ckEdtRemark3
            // 
            resources.ApplyResources(this.ckEdtRemark3, "ckEdtRemark3");
            this.ckEdtRemark3.Name = "ckEdtRemark3";
            this.ckEdtRemark3.Properties.AccessibleDescription = resources.GetString("ckEdtRemark3.Properties.AccessibleDescription");
            this.ckEdtRemark3.Properties.AccessibleName = resources.GetString("ckEdtRemark3.Properties.AccessibleName");
            this.ckEdtRemark3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark3.Properties.Appearance.BackColor")));
            this.ckEdtRemark3.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark3.Properties.Appearance.GradientMode")));
            this.ckEdtRemark3.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark3.Properties.Appearance.Image")));
            this.ckEdtRemark3.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRemark3.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark3.Properties.AutoHeight")));
            this.ckEdtRemark3.Properties.Caption = resources.GetString("ckEdtRemark3.Properties.Caption");
            this.ckEdtRemark3.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark3.Properties.DisplayValueChecked");
            this.ckEdtRemark3.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark3.Properties.DisplayValueGrayed");
            this.ckEdtRemark3.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark3.Properties.DisplayValueUnchecked");
            // 
            // edtRemark3
            // 
            resources.ApplyResources(this.edtRemark3, "edtRemark3");
            this.edtRemark3.Name = "edtRemark3";
            this.edtRemark3.Properties.AccessibleDescription = resources.GetString("edtRemark3.Properties.AccessibleDescription");
            this.edtRemark3.Properties.AccessibleName = resources.GetString("edtRemark3.Properties.AccessibleName");
            this.edtRemark3.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark3.Properties.AutoHeight")));
            this.edtRemark3.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark3.Properties.Mask.AutoComplete")));
            this.edtRemark3.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.BeepOnError")));
            this.edtRemark3.Properties.Mask.EditMask = resources.GetString("edtRemark3.Properties.Mask.EditMask");
            this.edtRemark3.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.IgnoreMaskBlank")));
            this.edtRemark3.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark3.Properties.Mask.MaskType")));
            this.edtRemark3.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark3.Properties.Mask.PlaceHolder")));
            this.edtRemark3.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.SaveLiteral")));
            this.edtRemark3.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.ShowPlaceHolders")));
            this.edtRemark3.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtRemark3.Properties.NullValuePrompt = resources.GetString("edtRemark3.Properties.NullValuePrompt");
            this.edtRemark3.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark3.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // ckEdtRemark2
            // 
            resources.ApplyResources(this.ckEdtRemark2, "ckEdtRemark2");
            this.ckEdtRemark2.Name = "ckEdtRemark2";
            this.ckEdtRemark2.Properties.AccessibleDescription = resources.GetString("ckEdtRemark2.Properties.AccessibleDescription");
            this.ckEdtRemark2.Properties.AccessibleName = resources.GetString("ckEdtRemark2.Properties.AccessibleName");
            this.ckEdtRemark2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark2.Properties.Appearance.BackColor")));
            this.ckEdtRemark2.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark2.Properties.Appearance.GradientMode")));
            this.ckEdtRemark2.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark2.Properties.Appearance.Image")));
            this.ckEdtRemark2.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRemark2.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark2.Properties.AutoHeight")));
            this.ckEdtRemark2.Properties.Caption = resources.GetString("ckEdtRemark2.Properties.Caption");
            this.ckEdtRemark2.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark2.Properties.DisplayValueChecked");
            this.ckEdtRemark2.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark2.Properties.DisplayValueGrayed");
            this.ckEdtRemark2.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark2.Properties.DisplayValueUnchecked");
            // 
            // edtRemark2
            // 
            resources.ApplyResources(this.edtRemark2, "edtRemark2");
            this.edtRemark2.Name = "edtRemark2";
            this.edtRemark2.Properties.AccessibleDescription = resources.GetString("edtRemark2.Properties.AccessibleDescription");
            this.edtRemark2.Properties.AccessibleName = resources.GetString("edtRemark2.Properties.AccessibleName");
            this.edtRemark2.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark2.Properties.AutoHeight")));
            this.edtRemark2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark2.Properties.Mask.AutoComplete")));
            this.edtRemark2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.BeepOnError")));
            this.edtRemark2.Properties.Mask.EditMask = resources.GetString("edtRemark2.Properties.Mask.EditMask");
            this.edtRemark2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.IgnoreMaskBlank")));
            this.edtRemark2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark2.Properties.Mask.MaskType")));
            this.edtRemark2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark2.Properties.Mask.PlaceHolder")));
            this.edtRemark2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.SaveLiteral")));
            this.edtRemark2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.ShowPlaceHolders")));
            this.edtRemark2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtRemark2.Properties.NullValuePrompt = resources.GetString("edtRemark2.Properties.NullValuePrompt");
            this.edtRemark2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // ckEdtRemark1
            // 
            resources.ApplyResources(this.ckEdtRemark1, "ckEdtRemark1");
            this.ckEdtRemark1.Name = "ckEdtRemark1";
            this.ckEdtRemark1.Properties.AccessibleDescription = resources.GetString("ckEdtRemark1.Properties.AccessibleDescription");
            this.ckEdtRemark1.Properties.AccessibleName = resources.GetString("ckEdtRemark1.Properties.AccessibleName");
            this.ckEdtRemark1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark1.Properties.Appearance.BackColor")));
            this.ckEdtRemark1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark1.Properties.Appearance.GradientMode")));
            this.ckEdtRemark1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark1.Properties.Appearance.Image")));
            this.ckEdtRemark1.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRemark1.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark1.Properties.AutoHeight")));
            this.ckEdtRemark1.Properties.Caption = resources.GetString("ckEdtRemark1.Properties.Caption");
            this.ckEdtRemark1.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark1.Properties.DisplayValueChecked");
            this.ckEdtRemark1.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark1.Properties.DisplayValueGrayed");
            this.ckEdtRemark1.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark1.Properties.DisplayValueUnchecked");
            // 
            // edtRemark1
            // 
            resources.ApplyResources(this.edtRemark1, "edtRemark1");
            this.edtRemark1.Name = "edtRemark1";
            this.edtRemark1.Properties.AccessibleDescription = resources.GetString("edtRemark1.Properties.AccessibleDescription");
            this.edtRemark1.Properties.AccessibleName = resources.GetString("edtRemark1.Properties.AccessibleName");
            this.edtRemark1.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark1.Properties.AutoHeight")));
            this.edtRemark1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark1.Properties.Mask.AutoComplete")));
            this.edtRemark1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.BeepOnError")));
            this.edtRemark1.Properties.Mask.EditMask = resources.GetString("edtRemark1.Properties.Mask.EditMask");
            this.edtRemark1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.IgnoreMaskBlank")));
            this.edtRemark1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark1.Properties.Mask.MaskType")));
            this.edtRemark1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark1.Properties.Mask.PlaceHolder")));
            this.edtRemark1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.SaveLiteral")));
            this.edtRemark1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.ShowPlaceHolders")));
            this.edtRemark1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtRemark1.Properties.NullValuePrompt = resources.GetString("edtRemark1.Properties.NullValuePrompt");
            this.edtRemark1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark1.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // ckEdtDescription
            // 
            resources.ApplyResources(this.ckEdtDescription, "ckEdtDescription");
            this.ckEdtDescription.Name = "ckEdtDescription";
            this.ckEdtDescription.Properties.AccessibleDescription = resources.GetString("ckEdtDescription.Properties.AccessibleDescription");
            this.ckEdtDescription.Properties.AccessibleName = resources.GetString("ckEdtDescription.Properties.AccessibleName");
            this.ckEdtDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtDescription.Properties.Appearance.BackColor")));
            this.ckEdtDescription.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtDescription.Properties.Appearance.GradientMode")));
            this.ckEdtDescription.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtDescription.Properties.Appearance.Image")));
            this.ckEdtDescription.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtDescription.Properties.AutoHeight")));
            this.ckEdtDescription.Properties.Caption = resources.GetString("ckEdtDescription.Properties.Caption");
            this.ckEdtDescription.Properties.DisplayValueChecked = resources.GetString("ckEdtDescription.Properties.DisplayValueChecked");
            this.ckEdtDescription.Properties.DisplayValueGrayed = resources.GetString("ckEdtDescription.Properties.DisplayValueGrayed");
            this.ckEdtDescription.Properties.DisplayValueUnchecked = resources.GetString("ckEdtDescription.Properties.DisplayValueUnchecked");
            // 
            // edtDescription
            // 
            resources.ApplyResources(this.edtDescription, "edtDescription");
            this.edtDescription.Name = "edtDescription";
            this.edtDescription.Properties.AccessibleDescription = resources.GetString("edtDescription.Properties.AccessibleDescription");
            this.edtDescription.Properties.AccessibleName = resources.GetString("edtDescription.Properties.AccessibleName");
            this.edtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("edtDescription.Properties.AutoHeight")));
            this.edtDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDescription.Properties.Mask.AutoComplete")));
            this.edtDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDescription.Properties.Mask.BeepOnError")));
            this.edtDescription.Properties.Mask.EditMask = resources.GetString("edtDescription.Properties.Mask.EditMask");
            this.edtDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDescription.Properties.Mask.IgnoreMaskBlank")));
            this.edtDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDescription.Properties.Mask.MaskType")));
            this.edtDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDescription.Properties.Mask.PlaceHolder")));
            this.edtDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDescription.Properties.Mask.SaveLiteral")));
            this.edtDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDescription.Properties.Mask.ShowPlaceHolders")));
            this.edtDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDescription.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtDescription.Properties.NullValuePrompt = resources.GetString("edtDescription.Properties.NullValuePrompt");
            this.edtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDescription.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // ckEdtRefDocNo
            // 
            resources.ApplyResources(this.ckEdtRefDocNo, "ckEdtRefDocNo");
            this.ckEdtRefDocNo.Name = "ckEdtRefDocNo";
            this.ckEdtRefDocNo.Properties.AccessibleDescription = resources.GetString("ckEdtRefDocNo.Properties.AccessibleDescription");
            this.ckEdtRefDocNo.Properties.AccessibleName = resources.GetString("ckEdtRefDocNo.Properties.AccessibleName");
            this.ckEdtRefDocNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRefDocNo.Properties.Appearance.BackColor")));
            this.ckEdtRefDocNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRefDocNo.Properties.Appearance.GradientMode")));
            this.ckEdtRefDocNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRefDocNo.Properties.Appearance.Image")));
            this.ckEdtRefDocNo.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRefDocNo.Properties.AutoHeight")));
            this.ckEdtRefDocNo.Properties.Caption = resources.GetString("ckEdtRefDocNo.Properties.Caption");
            this.ckEdtRefDocNo.Properties.DisplayValueChecked = resources.GetString("ckEdtRefDocNo.Properties.DisplayValueChecked");
            this.ckEdtRefDocNo.Properties.DisplayValueGrayed = resources.GetString("ckEdtRefDocNo.Properties.DisplayValueGrayed");
            this.ckEdtRefDocNo.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRefDocNo.Properties.DisplayValueUnchecked");
            // 
            // edtRefDocNo
            // 
            resources.ApplyResources(this.edtRefDocNo, "edtRefDocNo");
            this.edtRefDocNo.Name = "edtRefDocNo";
            this.edtRefDocNo.Properties.AccessibleDescription = resources.GetString("edtRefDocNo.Properties.AccessibleDescription");
            this.edtRefDocNo.Properties.AccessibleName = resources.GetString("edtRefDocNo.Properties.AccessibleName");
            this.edtRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("edtRefDocNo.Properties.AutoHeight")));
            this.edtRefDocNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRefDocNo.Properties.Mask.AutoComplete")));
            this.edtRefDocNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.BeepOnError")));
            this.edtRefDocNo.Properties.Mask.EditMask = resources.GetString("edtRefDocNo.Properties.Mask.EditMask");
            this.edtRefDocNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.IgnoreMaskBlank")));
            this.edtRefDocNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRefDocNo.Properties.Mask.MaskType")));
            this.edtRefDocNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRefDocNo.Properties.Mask.PlaceHolder")));
            this.edtRefDocNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.SaveLiteral")));
            this.edtRefDocNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.ShowPlaceHolders")));
            this.edtRefDocNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtRefDocNo.Properties.NullValuePrompt = resources.GetString("edtRefDocNo.Properties.NullValuePrompt");
            this.edtRefDocNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRefDocNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FormEditStockTransferRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblAffectedRows);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.ckEdtRemark4);
            this.Controls.Add(this.edtRemark4);
            this.Controls.Add(this.ckEdtRemark3);
            this.Controls.Add(this.edtRemark3);
            this.Controls.Add(this.ckEdtRemark2);
            this.Controls.Add(this.edtRemark2);
            this.Controls.Add(this.ckEdtRemark1);
            this.Controls.Add(this.edtRemark1);
            this.Controls.Add(this.ckEdtDescription);
            this.Controls.Add(this.edtDescription);
            this.Controls.Add(this.ckEdtRefDocNo);
            this.Controls.Add(this.edtRefDocNo);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditStockTransferRangeSet";
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRefDocNo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
