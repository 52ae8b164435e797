/*
 * Opens a dialog that copies chosen shipping, reference and remark values onto every selected row
 * of a DevExpress grid bound to a DataTable. The static RangeSet builds the dialog and caps each
 * text editor at its matching column's MaxLength. It pre-fills the editors from the focused row
 * and shows how many rows are selected. On OK it collects the names of the ticked fields and
 * writes each ticked editor's value into each selected row between BeginDataUpdate and
 * EndDataUpdate. An optional callback gets each row and those names before EndEdit, and the
 * ship-via lookup list is built on Load from the DBSetting given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice {
	public class FormEditInvoiceRangeSet : DevExpress.XtraEditors.XtraForm {		
		#region Private Members

        /// <summary>
        /// Kept from the constructor and read only by the Load handler, which needs it to build the
        /// ship-via lookup.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit edtShippingInfo;
        private DevExpress.XtraEditors.CheckEdit ckEdtShipVia;
        private DevExpress.XtraEditors.LookUpEdit lkEdtShipVia;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit ckEdtShippingInfo;
        private DevExpress.XtraEditors.CheckEdit ckEdtRef;
        private DevExpress.XtraEditors.TextEdit edtRef;
        private DevExpress.XtraEditors.CheckEdit ckEdtRefDocNo;
        private DevExpress.XtraEditors.TextEdit edtRefDocNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtRemark1;
        private DevExpress.XtraEditors.TextEdit edtRemark1;
        private DevExpress.XtraEditors.CheckEdit ckEdtRemark2;
        private DevExpress.XtraEditors.TextEdit edtRemark2;
        private DevExpress.XtraEditors.CheckEdit ckEdtRemark3;
        private DevExpress.XtraEditors.TextEdit edtRemark3;
        private DevExpress.XtraEditors.CheckEdit ckEdtRemark4;
        private DevExpress.XtraEditors.TextEdit edtRemark4;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private System.Windows.Forms.Label lblAffectedRows;

		#endregion

		#region Properties

		/// <summary>
		/// Each Select property reports whether its check box is ticked. RangeSet writes a field
		/// only when its flag is true, so an unticked field keeps each row's own value even if its
		/// editor holds text.
		/// </summary>
		public bool SelectShipVia {
			get { return ckEdtShipVia.Checked; }
		}
        public bool SelectShippingInfo {
            get { return ckEdtShippingInfo.Checked; }
        }
        public bool SelectRef {
            get { return ckEdtRef.Checked; }
        }
        public bool SelectRefDocNo {
            get { return ckEdtRefDocNo.Checked; }
        }
        public bool SelectRemark1 {
            get { return ckEdtRemark1.Checked; }
        }
        public bool SelectRemark2 {
            get { return ckEdtRemark2.Checked; }
        }
        public bool SelectRemark3 {
            get { return ckEdtRemark3.Checked; }
        }
        public bool SelectRemark4 {
            get { return ckEdtRemark4.Checked; }
        }
        /// <summary>
        /// The value properties pass straight through to the editors' EditValue with no conversion,
        /// so a DBNull read from an empty cell goes into the editor as is.
        /// </summary>
        public object ShipVia {
            get { return lkEdtShipVia.EditValue; }
            set { lkEdtShipVia.EditValue = value; }
        }
        public object ShippingInfo {
            get { return edtShippingInfo.EditValue; }
            set { edtShippingInfo.EditValue = value; }
        }
        public object Ref {
            get { return edtRef.EditValue; }
            set { edtRef.EditValue = value; }
        }
        public object RefDocNo {
            get { return edtRefDocNo.EditValue; }
            set { edtRefDocNo.EditValue = value; }
        }
        public object Remark1 {
            get { return edtRemark1.EditValue; }
            set { edtRemark1.EditValue = value; }
        }
        public object Remark2 {
            get { return edtRemark2.EditValue; }
            set { edtRemark2.EditValue = value; }
        }
        public object Remark3 {
            get { return edtRemark3.EditValue; }
            set { edtRemark3.EditValue = value; }
        }
        public object Remark4 {
            get { return edtRemark4.EditValue; }
            set { edtRemark4.EditValue = value; }
        }
		#endregion

        /// <summary>
        /// The grid's DataSource is cast directly to DataTable, so it must be one. When a row is
        /// focused, it must have all eight named columns, or the row indexers throw.
        /// fillRowValueDelegate may be null.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, CYDETOR.Data.DBSetting dbSetting,  FillRowValueDelegate fillRowValueDelegate) {
            using (FormEditInvoiceRangeSet dlg = new FormEditInvoiceRangeSet(dbSetting)) {
                // Names match case-insensitively, and each match sets only its own editor's limit.
                // ShipVia has no entry because its editor is a lookup, not a text box. A MaxLength
                // of 0 leaves the editor's limit unchanged.
                foreach (System.Data.DataColumn col in ((System.Data.DataTable)gridView.GridControl.DataSource).Columns) {
                    if (col.MaxLength == 0) {
                        continue;
                    }
                    if (string.Compare(col.ColumnName, "ShipInfo", true) == 0) {
                        dlg.edtShippingInfo.Properties.MaxLength = col.MaxLength;
                        continue;
                    }
                    if (string.Compare(col.ColumnName, "Ref", true) == 0) {
                        dlg.edtRef.Properties.MaxLength = col.MaxLength;
                        continue;
                    }
                    if (string.Compare(col.ColumnName, "RefDocNo", true) == 0) {
                        dlg.edtRefDocNo.Properties.MaxLength = col.MaxLength;
                        continue;
                    }
                    if (string.Compare(col.ColumnName, "Remark1", true) == 0) {
                        dlg.edtRemark1.Properties.MaxLength = col.MaxLength;
                        continue;
                    }
                    if (string.Compare(col.ColumnName, "Remark2", true) == 0) {
                        dlg.edtRemark2.Properties.MaxLength = col.MaxLength;
                        continue;
                    }
                    if (string.Compare(col.ColumnName, "Remark3", true) == 0) {
                        dlg.edtRemark3.Properties.MaxLength = col.MaxLength;
                        continue;
                    }
                    if (string.Compare(col.ColumnName, "Remark4", true) == 0) {
                        dlg.edtRemark4.Properties.MaxLength = col.MaxLength;
                        continue;
                    }
                }
                // Starts the user from the focused row's values. When GetDataRow gives null, the
                // editors keep their empty defaults.
                DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (row != null) {
                    dlg.ShipVia = row["ShipVia"];
                    dlg.ShippingInfo = row["ShipInfo"];                    
                    dlg.Ref = row["Ref"];
                    dlg.RefDocNo = row["RefDocNo"];                    
                    dlg.Remark1 = row["Remark1"];
                    dlg.Remark2 = row["Remark2"];
                    dlg.Remark3 = row["Remark3"];
                    dlg.Remark4 = row["Remark4"];
                }
                // Tells the user how many selected rows the change will reach.
                dlg.SetTotalRowsAffected(gridView.SelectedRowsCount);
                if (dlg.ShowDialog(owner) == DialogResult.OK) {
                    int[] gridRows = gridView.GetSelectedRows();
                    // Builds the field-name array in two passes. The first pass counts ticked
                    // boxes to size the array exactly, and the second fills it in the same order
                    // as the writes below. Example: with ShipVia and Remark2 ticked, fieldCount
                    // becomes 2 and the array is {"ShipVia", "Remark2"}. The ShippingInfo flag
                    // maps to the column name "ShipInfo".
                    int fieldCount = 0;
                    if (dlg.SelectShipVia) fieldCount++;
                    if (dlg.SelectShippingInfo) fieldCount++;
                    if (dlg.SelectRef) fieldCount++;
                    if (dlg.SelectRefDocNo) fieldCount++;
                    if (dlg.SelectRemark1) fieldCount++;
                    if (dlg.SelectRemark2) fieldCount++;
                    if (dlg.SelectRemark3) fieldCount++;
                    if (dlg.SelectRemark4) fieldCount++;
                    string[] selectedInvoiceFieldNames = new string[fieldCount];
                    fieldCount = 0;
                    if (dlg.SelectShipVia) selectedInvoiceFieldNames[fieldCount++] = "ShipVia";
                    if (dlg.SelectShippingInfo) selectedInvoiceFieldNames[fieldCount++] = "ShipInfo";
                    if (dlg.SelectRef) selectedInvoiceFieldNames[fieldCount++] = "Ref";
                    if (dlg.SelectRefDocNo) selectedInvoiceFieldNames[fieldCount++] = "RefDocNo";
                    if (dlg.SelectRemark1) selectedInvoiceFieldNames[fieldCount++] = "Remark1";
                    if (dlg.SelectRemark2) selectedInvoiceFieldNames[fieldCount++] = "Remark2";
                    if (dlg.SelectRemark3) selectedInvoiceFieldNames[fieldCount++] = "Remark3";
                    if (dlg.SelectRemark4) selectedInvoiceFieldNames[fieldCount++] = "Remark4";
                    // Batching the edits inside BeginDataUpdate keeps the grid from refreshing
                    // after each cell. The finally makes EndDataUpdate run even if a write or the
                    // callback throws, so the grid resumes updating.
                    gridView.BeginDataUpdate();
                    try {
                        // Rows are reached through the handles captured before the loop. A handle
                        // that gives no DataRow is passed over.
                        foreach(int gridRow in gridRows) {
                            DataRow foundRow = gridView.GetDataRow(gridRow);
                            if (foundRow != null) {
                                if (dlg.SelectShipVia) foundRow["ShipVia"] = dlg.ShipVia;
                                if (dlg.SelectShippingInfo) foundRow["ShipInfo"] = dlg.ShippingInfo;
                                if (dlg.SelectRef) foundRow["Ref"] = dlg.Ref;
                                if (dlg.SelectRefDocNo) foundRow["RefDocNo"] = dlg.RefDocNo;
                                if (dlg.SelectRemark1) foundRow["Remark1"] = dlg.Remark1;
                                if (dlg.SelectRemark2) foundRow["Remark2"] = dlg.Remark2;
                                if (dlg.SelectRemark3) foundRow["Remark3"] = dlg.Remark3;
                                if (dlg.SelectRemark4) foundRow["Remark4"] = dlg.Remark4;
                                
                                // The callback runs after the ticked columns are set and before
                                // EndEdit. It receives only the names of the columns just written,
                                // so it can adjust other columns of the same row within the same
                                // edit.
                                if (fillRowValueDelegate != null) fillRowValueDelegate(foundRow, selectedInvoiceFieldNames);                 
                                // Commits the row's pending edit once all writes and the callback
                                // are done.
                                foundRow.EndEdit();
                            }
                        }
                    } finally {
                        gridView.EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// The DBSetting is only stored here. The lookup is built later in Load, which runs when
        /// ShowDialog shows the form, after RangeSet has already set the editor values.
        /// </summary>
        public FormEditInvoiceRangeSet(CYDETOR.Data.DBSetting dbSetting) {
			InitializeComponent();
			this.AfterInitializeComponent();
			this.Icon = CYDETOR.TelroNex.Application.Icon; 

            myDBSetting = dbSetting;
		}

		private void FormEditInvoiceRangeSet_Load(object sender, EventArgs e) {
            // Builds the ship-via lookup's list from myDBSetting. Because this runs on Load, the
            // lookup gets its list only once the dialog is shown.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(lkEdtShipVia.Properties, myDBSetting);
		}
	
		/// <summary>
		/// Formats the localized affected-rows message with the count as text; for example, 3
		/// selected rows passes "3".
		/// </summary>
		public void SetTotalRowsAffected(int row) {
            string msg = Localizer.GetString(InvoiceStringId.ErrorMessage_AffectedRows, row.ToString());
            lblAffectedRows.Text = msg;
		}

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every editor and applies sizes, captions and mask settings from the form's
        /// resources. It gives OK and Cancel matching DialogResult values, so ShowDialog returns OK
        /// or Cancel without click handlers. It also hooks up the Load handler that builds the
        /// lookup.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditInvoiceRangeSet));
            this.edtShippingInfo = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtShipVia = new DevExpress.XtraEditors.CheckEdit();
            this.lkEdtShipVia = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.ckEdtShippingInfo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtRef = new DevExpress.XtraEditors.CheckEdit();
            this.edtRef = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRefDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.edtRefDocNo = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark1 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark1 = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark2 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark2 = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark3 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark3 = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemark4 = new DevExpress.XtraEditors.CheckEdit();
            this.edtRemark4 = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.edtShippingInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShipVia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtShipVia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShippingInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRef.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRef.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRefDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRefDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark4.Properties)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.edtShippingInfo, "edtShippingInfo");
            this.edtShippingInfo.Name = "edtShippingInfo";
            this.edtShippingInfo.Properties.AccessibleDescription = resources.GetString("edtShippingInfo.Properties.AccessibleDescription");
            this.edtShippingInfo.Properties.AccessibleName = resources.GetString("edtShippingInfo.Properties.AccessibleName");
            this.edtShippingInfo.Properties.AutoHeight = ((bool)(resources.GetObject("edtShippingInfo.Properties.AutoHeight")));
            this.edtShippingInfo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtShippingInfo.Properties.Mask.AutoComplete")));
            this.edtShippingInfo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtShippingInfo.Properties.Mask.BeepOnError")));
            this.edtShippingInfo.Properties.Mask.EditMask = resources.GetString("edtShippingInfo.Properties.Mask.EditMask");
            this.edtShippingInfo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtShippingInfo.Properties.Mask.IgnoreMaskBlank")));
            this.edtShippingInfo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtShippingInfo.Properties.Mask.MaskType")));
            this.edtShippingInfo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtShippingInfo.Properties.Mask.PlaceHolder")));
            this.edtShippingInfo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtShippingInfo.Properties.Mask.SaveLiteral")));
            this.edtShippingInfo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtShippingInfo.Properties.Mask.ShowPlaceHolders")));
            this.edtShippingInfo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtShippingInfo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtShippingInfo.Properties.NullValuePrompt = resources.GetString("edtShippingInfo.Properties.NullValuePrompt");
            this.edtShippingInfo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtShippingInfo.Properties.NullValuePromptShowForEmptyValue")));

            resources.ApplyResources(this.ckEdtShipVia, "ckEdtShipVia");
            this.ckEdtShipVia.Name = "ckEdtShipVia";
            this.ckEdtShipVia.Properties.AccessibleDescription = resources.GetString("ckEdtShipVia.Properties.AccessibleDescription");
            this.ckEdtShipVia.Properties.AccessibleName = resources.GetString("ckEdtShipVia.Properties.AccessibleName");
            this.ckEdtShipVia.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShipVia.Properties.Appearance.BackColor")));
            this.ckEdtShipVia.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtShipVia.Properties.Appearance.GradientMode")));
            this.ckEdtShipVia.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtShipVia.Properties.Appearance.Image")));
            this.ckEdtShipVia.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShipVia.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtShipVia.Properties.AutoHeight")));
            this.ckEdtShipVia.Properties.Caption = resources.GetString("ckEdtShipVia.Properties.Caption");
            this.ckEdtShipVia.Properties.DisplayValueChecked = resources.GetString("ckEdtShipVia.Properties.DisplayValueChecked");
            this.ckEdtShipVia.Properties.DisplayValueGrayed = resources.GetString("ckEdtShipVia.Properties.DisplayValueGrayed");
            this.ckEdtShipVia.Properties.DisplayValueUnchecked = resources.GetString("ckEdtShipVia.Properties.DisplayValueUnchecked");

            resources.ApplyResources(this.lkEdtShipVia, "lkEdtShipVia");
            this.lkEdtShipVia.Name = "lkEdtShipVia";
            this.lkEdtShipVia.Properties.AccessibleDescription = resources.GetString("lkEdtShipVia.Properties.AccessibleDescription");
            this.lkEdtShipVia.Properties.AccessibleName = resources.GetString("lkEdtShipVia.Properties.AccessibleName");
            this.lkEdtShipVia.Properties.AutoHeight = ((bool)(resources.GetObject("lkEdtShipVia.Properties.AutoHeight")));
            this.lkEdtShipVia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtShipVia.Properties.Buttons"))))});
            this.lkEdtShipVia.Properties.NullValuePrompt = resources.GetString("lkEdtShipVia.Properties.NullValuePrompt");
            this.lkEdtShipVia.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lkEdtShipVia.Properties.NullValuePromptShowForEmptyValue")));

            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            resources.ApplyResources(this.ckEdtShippingInfo, "ckEdtShippingInfo");
            this.ckEdtShippingInfo.Name = "ckEdtShippingInfo";
            this.ckEdtShippingInfo.Properties.AccessibleDescription = resources.GetString("ckEdtShippingInfo.Properties.AccessibleDescription");
            this.ckEdtShippingInfo.Properties.AccessibleName = resources.GetString("ckEdtShippingInfo.Properties.AccessibleName");
            this.ckEdtShippingInfo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShippingInfo.Properties.Appearance.BackColor")));
            this.ckEdtShippingInfo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtShippingInfo.Properties.Appearance.GradientMode")));
            this.ckEdtShippingInfo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtShippingInfo.Properties.Appearance.Image")));
            this.ckEdtShippingInfo.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShippingInfo.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtShippingInfo.Properties.AutoHeight")));
            this.ckEdtShippingInfo.Properties.Caption = resources.GetString("ckEdtShippingInfo.Properties.Caption");
            this.ckEdtShippingInfo.Properties.DisplayValueChecked = resources.GetString("ckEdtShippingInfo.Properties.DisplayValueChecked");
            this.ckEdtShippingInfo.Properties.DisplayValueGrayed = resources.GetString("ckEdtShippingInfo.Properties.DisplayValueGrayed");
            this.ckEdtShippingInfo.Properties.DisplayValueUnchecked = resources.GetString("ckEdtShippingInfo.Properties.DisplayValueUnchecked");

            resources.ApplyResources(this.ckEdtRef, "ckEdtRef");
            this.ckEdtRef.Name = "ckEdtRef";
            this.ckEdtRef.Properties.AccessibleDescription = resources.GetString("ckEdtRef.Properties.AccessibleDescription");
            this.ckEdtRef.Properties.AccessibleName = resources.GetString("ckEdtRef.Properties.AccessibleName");
            this.ckEdtRef.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRef.Properties.Appearance.BackColor")));
            this.ckEdtRef.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRef.Properties.Appearance.GradientMode")));
            this.ckEdtRef.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRef.Properties.Appearance.Image")));
            this.ckEdtRef.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtRef.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRef.Properties.AutoHeight")));
            this.ckEdtRef.Properties.Caption = resources.GetString("ckEdtRef.Properties.Caption");
            this.ckEdtRef.Properties.DisplayValueChecked = resources.GetString("ckEdtRef.Properties.DisplayValueChecked");
            this.ckEdtRef.Properties.DisplayValueGrayed = resources.GetString("ckEdtRef.Properties.DisplayValueGrayed");
            this.ckEdtRef.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRef.Properties.DisplayValueUnchecked");

            resources.ApplyResources(this.edtRef, "edtRef");
            this.edtRef.Name = "edtRef";
            this.edtRef.Properties.AccessibleDescription = resources.GetString("edtRef.Properties.AccessibleDescription");
            this.edtRef.Properties.AccessibleName = resources.GetString("edtRef.Properties.AccessibleName");
            this.edtRef.Properties.AutoHeight = ((bool)(resources.GetObject("edtRef.Properties.AutoHeight")));
            this.edtRef.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRef.Properties.Mask.AutoComplete")));
            this.edtRef.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRef.Properties.Mask.BeepOnError")));
            this.edtRef.Properties.Mask.EditMask = resources.GetString("edtRef.Properties.Mask.EditMask");
            this.edtRef.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRef.Properties.Mask.IgnoreMaskBlank")));
            this.edtRef.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRef.Properties.Mask.MaskType")));
            this.edtRef.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRef.Properties.Mask.PlaceHolder")));
            this.edtRef.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRef.Properties.Mask.SaveLiteral")));
            this.edtRef.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRef.Properties.Mask.ShowPlaceHolders")));
            this.edtRef.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRef.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtRef.Properties.NullValuePrompt = resources.GetString("edtRef.Properties.NullValuePrompt");
            this.edtRef.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRef.Properties.NullValuePromptShowForEmptyValue")));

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

            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";

            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";

            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.Name = "lblAffectedRows";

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
            this.Controls.Add(this.ckEdtRefDocNo);
            this.Controls.Add(this.edtRefDocNo);
            this.Controls.Add(this.ckEdtRef);
            this.Controls.Add(this.edtRef);
            this.Controls.Add(this.ckEdtShippingInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edtShippingInfo);
            this.Controls.Add(this.ckEdtShipVia);
            this.Controls.Add(this.lkEdtShipVia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditInvoiceRangeSet";
            this.Load += new System.EventHandler(this.FormEditInvoiceRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edtShippingInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShipVia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtShipVia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShippingInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark4.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
