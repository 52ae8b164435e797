/*
 * A modal dialog that writes one set of values into every selected row of a grid view at once.
 * RangeSet fills the editors from the focused row and shows how many rows are selected. After OK,
 * it copies only the fields whose check boxes are ticked into each selected row. The OK handler
 * keeps the dialog open until at least one box is ticked and each ticked cost converts to a
 * decimal. The cost setters round through the decimal setting created in the constructor.
 */
#region Using Directives


using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using CYDETOR.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Settings;

#endregion

namespace CYDETOR.TelroNex.Stock.StockUpdateCost {
    public class FormStockUpdateCostRangeSet : XtraForm {
        /// <summary>
        /// The using block disposes the form whether the user confirms or cancels.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting) {
            using (FormStockUpdateCostRangeSet f = new FormStockUpdateCostRangeSet(dbSetting))
            {
                // The focused row only supplies default values and need not be one of the selected
                // rows. If it is null, the editors start empty and the Description length limit is
                // left unchanged.
                DataRow firstRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (firstRow != null) {
                    f.ItemCode = firstRow["ItemCode"];
                    f.OldCost = firstRow["OldCost"];
                    f.NewCost = firstRow["NewCost"];
                    f.Description = firstRow["Description"];
                    // Capping the editor at the column's MaxLength keeps the typed description
                    // within what the Description column allows.
                    f.edtDescription.Properties.MaxLength = firstRow.Table.Columns["Description"].MaxLength;
                }
                f.TotalRowsAffected = gridView.SelectedRowsCount;
                if (f.ShowDialog(owner) == DialogResult.OK)
                {
                    // Every handle is resolved to its DataRow before any value is written. The
                    // rows being updated stay fixed even if the edits below re-sort the view and
                    // shift what a handle points to.
                    int[] rowHandles = gridView.GetSelectedRows();
                    DataRow[] rows = new DataRow[rowHandles.Length];
                    for (int i = 0; i < rowHandles.Length; i++)
                        rows[i] = gridView.GetDataRow(rowHandles[i]);
                    foreach (DataRow row in rows)
                    {
                        // GetDataRow gives null for handles without a data row, such as group
                        // rows, so those handles are skipped.
                        if (row != null)
                        {
                            if (f.SelectItemCode) { row["ItemCode"] = f.ItemCode; }
                            if (f.SelectDescription) { row["Description"] = f.Description; }
                            if (f.SelectOldCost) { row["OldCost"] = f.OldCost; }
                            if (f.SelectNewCost) { row["NewCost"] = f.NewCost; }
                            // Each ticked field is assigned independently; unticked fields keep
                            // their existing values in that row.
                            row.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// myDecimalSetting must be set here, because the OldCost and NewCost setters call
        /// RoundCost on it.
        /// </summary>
        public FormStockUpdateCostRangeSet(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        public bool SelectItemCode { get { return chkEdtItemCode.Checked; } }
        public bool SelectOldCost { get { return chkEdtOldCost.Checked; } }
        public bool SelectNewCost { get { return chkEdtNewCost.Checked; } }
        public bool SelectDescription { get { return chkEdtDescription.Checked; } }

        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        private System.ComponentModel.IContainer components;

        public object ItemCode { get { return luItemCode.EditValue; } set { luItemCode.EditValue = value; } }
        public object OldCost 
        { 
            get 
            { 
                return edtOldCost.EditValue; 
            } 
            set 
            { 
                // DBNull is stored as is, because it cannot be rounded. Any other value is passed
                // through RoundCost. The getter returns the editor's value without rounding it
                // again.
                if (value != System.DBNull.Value)
                    edtOldCost.EditValue = myDecimalSetting.RoundCost(value);
                else
                    edtOldCost.EditValue = value;
            } 
        }
        public object NewCost 
        { 
            get 
            { 
                return edtNewCost.EditValue; 
            } 
            set 
            {
                if (value != System.DBNull.Value)
                    edtNewCost.EditValue = myDecimalSetting.RoundCost(value);
                else
                    edtNewCost.EditValue = value;
            }
        }
        public object Description { get { return edtDescription.EditValue; } set { edtDescription.EditValue = value; } }

        /// <summary>
        /// This property is write-only. It formats the count into a localized message in the label
        /// and keeps no copy of the number.
        /// </summary>
        public int TotalRowsAffected { set { lblAffectedRows.Text = Localizer.GetString(StockUpdateCostStringId.ErrorMessage_AffectedRows, value.ToString()); } }

        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.LookUpEdit luItemCode;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraEditors.CheckEdit chkEdtItemCode;
        private DevExpress.XtraEditors.CheckEdit chkEdtDescription;
        private DBSetting myDBSetting;
        private System.Windows.Forms.Label lblAffectedRows;
        private DevExpress.XtraEditors.CheckEdit chkEdtOldCost;
        private DevExpress.XtraEditors.CheckEdit chkEdtNewCost;
        private DevExpress.XtraEditors.TextEdit edtOldCost;
        private DevExpress.XtraEditors.TextEdit edtNewCost;
        private PanelControl panelControl1;

        /// <summary>
        /// Load runs inside ShowDialog. The item lookup is therefore built after RangeSet has
        /// already assigned ItemCode.
        /// </summary>
        private void FormStockDocumentBulkSet_Load(object sender, EventArgs e) {
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            ItemLookupEditBuilder.Create().BuildLookupEdit(luItemCode.Properties, myDBSetting);
        }

        private void sbtnOK_Click(object sender, EventArgs e) {
            // The designer gives sbtnOK a DialogResult of OK, so a click would close the dialog by
            // default. Resetting the result to None here keeps the dialog open whenever a check
            // below returns early.
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            if (!chkEdtItemCode.Checked
                && !chkEdtOldCost.Checked
                && !chkEdtNewCost.Checked
                && !chkEdtDescription.Checked) {
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(StockUpdateCostStringId.ErrorMessage_TickCheckBox));
                chkEdtOldCost.Focus();
                return;
            }
            if (chkEdtOldCost.Checked) {
                try {
                    // The converted value is thrown away; the call only tests that the text
                    // converts. Any exception shows the error message and moves focus to the
                    // editor.
                    CYDETOR.Data.Convert.ToDecimal(this.edtOldCost.EditValue);
                }
                catch {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(StockUpdateCostStringId.ErrorMessage_InvalidOldCost));
                    this.edtOldCost.Focus();
                    return;
                }
            }
            if (chkEdtNewCost.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(this.edtNewCost.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(StockUpdateCostStringId.ErrorMessage_InvalidNewCost));
                    this.edtNewCost.Focus();
                    return;
                }
            }
            // The result is set to OK only after every check has passed, which lets ShowDialog in
            // RangeSet return OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Disposing components releases any designer-created components before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, captions and masks are loaded from resources here. The OK and Cancel dialog
        /// results, the Escape cancel button and the Load handler are also wired up in this method.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockUpdateCostRangeSet));
            this.label1 = new System.Windows.Forms.Label();
            this.chkEdtOldCost = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtNewCost = new DevExpress.XtraEditors.CheckEdit();
            this.edtOldCost = new DevExpress.XtraEditors.TextEdit();
            this.edtNewCost = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.luItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEdtDescription = new DevExpress.XtraEditors.CheckEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtOldCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtNewCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOldCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNewCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkEdtOldCost
            // 
            resources.ApplyResources(this.chkEdtOldCost, "chkEdtOldCost");
            this.chkEdtOldCost.Name = "chkEdtOldCost";
            this.chkEdtOldCost.Properties.AccessibleDescription = resources.GetString("chkEdtOldCost.Properties.AccessibleDescription");
            this.chkEdtOldCost.Properties.AccessibleName = resources.GetString("chkEdtOldCost.Properties.AccessibleName");
            this.chkEdtOldCost.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtOldCost.Properties.AutoHeight")));
            this.chkEdtOldCost.Properties.Caption = resources.GetString("chkEdtOldCost.Properties.Caption");
            this.chkEdtOldCost.Properties.DisplayValueChecked = resources.GetString("chkEdtOldCost.Properties.DisplayValueChecked");
            this.chkEdtOldCost.Properties.DisplayValueGrayed = resources.GetString("chkEdtOldCost.Properties.DisplayValueGrayed");
            this.chkEdtOldCost.Properties.DisplayValueUnchecked = resources.GetString("chkEdtOldCost.Properties.DisplayValueUnchecked");
            // 
            // chkEdtNewCost
            // 
            resources.ApplyResources(this.chkEdtNewCost, "chkEdtNewCost");
            this.chkEdtNewCost.Name = "chkEdtNewCost";
            this.chkEdtNewCost.Properties.AccessibleDescription = resources.GetString("chkEdtNewCost.Properties.AccessibleDescription");
            this.chkEdtNewCost.Properties.AccessibleName = resources.GetString("chkEdtNewCost.Properties.AccessibleName");
            this.chkEdtNewCost.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtNewCost.Properties.AutoHeight")));
            this.chkEdtNewCost.Properties.Caption = resources.GetString("chkEdtNewCost.Properties.Caption");
            this.chkEdtNewCost.Properties.DisplayValueChecked = resources.GetString("chkEdtNewCost.Properties.DisplayValueChecked");
            this.chkEdtNewCost.Properties.DisplayValueGrayed = resources.GetString("chkEdtNewCost.Properties.DisplayValueGrayed");
            this.chkEdtNewCost.Properties.DisplayValueUnchecked = resources.GetString("chkEdtNewCost.Properties.DisplayValueUnchecked");
            // 
            // edtOldCost
            // 
            resources.ApplyResources(this.edtOldCost, "edtOldCost");
            this.edtOldCost.Name = "edtOldCost";
            this.edtOldCost.Properties.AccessibleDescription = resources.GetString("edtOldCost.Properties.AccessibleDescription");
            this.edtOldCost.Properties.AccessibleName = resources.GetString("edtOldCost.Properties.AccessibleName");
            this.edtOldCost.Properties.AutoHeight = ((bool)(resources.GetObject("edtOldCost.Properties.AutoHeight")));
            this.edtOldCost.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtOldCost.Properties.Mask.AutoComplete")));
            this.edtOldCost.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtOldCost.Properties.Mask.BeepOnError")));
            this.edtOldCost.Properties.Mask.EditMask = resources.GetString("edtOldCost.Properties.Mask.EditMask");
            this.edtOldCost.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtOldCost.Properties.Mask.IgnoreMaskBlank")));
            this.edtOldCost.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtOldCost.Properties.Mask.MaskType")));
            this.edtOldCost.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtOldCost.Properties.Mask.PlaceHolder")));
            this.edtOldCost.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtOldCost.Properties.Mask.SaveLiteral")));
            this.edtOldCost.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtOldCost.Properties.Mask.ShowPlaceHolders")));
            this.edtOldCost.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtOldCost.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtOldCost.Properties.NullValuePrompt = resources.GetString("edtOldCost.Properties.NullValuePrompt");
            this.edtOldCost.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtOldCost.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtNewCost
            // 
            resources.ApplyResources(this.edtNewCost, "edtNewCost");
            this.edtNewCost.Name = "edtNewCost";
            this.edtNewCost.Properties.AccessibleDescription = resources.GetString("edtNewCost.Properties.AccessibleDescription");
            this.edtNewCost.Properties.AccessibleName = resources.GetString("edtNewCost.Properties.AccessibleName");
            this.edtNewCost.Properties.AutoHeight = ((bool)(resources.GetObject("edtNewCost.Properties.AutoHeight")));
            this.edtNewCost.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtNewCost.Properties.Mask.AutoComplete")));
            this.edtNewCost.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtNewCost.Properties.Mask.BeepOnError")));
            this.edtNewCost.Properties.Mask.EditMask = resources.GetString("edtNewCost.Properties.Mask.EditMask");
            this.edtNewCost.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtNewCost.Properties.Mask.IgnoreMaskBlank")));
            this.edtNewCost.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtNewCost.Properties.Mask.MaskType")));
            this.edtNewCost.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtNewCost.Properties.Mask.PlaceHolder")));
            this.edtNewCost.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtNewCost.Properties.Mask.SaveLiteral")));
            this.edtNewCost.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtNewCost.Properties.Mask.ShowPlaceHolders")));
            this.edtNewCost.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtNewCost.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtNewCost.Properties.NullValuePrompt = resources.GetString("edtNewCost.Properties.NullValuePrompt");
            this.edtNewCost.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtNewCost.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // chkEdtItemCode
            // 
            resources.ApplyResources(this.chkEdtItemCode, "chkEdtItemCode");
            this.chkEdtItemCode.Name = "chkEdtItemCode";
            this.chkEdtItemCode.Properties.AccessibleDescription = resources.GetString("chkEdtItemCode.Properties.AccessibleDescription");
            this.chkEdtItemCode.Properties.AccessibleName = resources.GetString("chkEdtItemCode.Properties.AccessibleName");
            this.chkEdtItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtItemCode.Properties.AutoHeight")));
            this.chkEdtItemCode.Properties.Caption = resources.GetString("chkEdtItemCode.Properties.Caption");
            this.chkEdtItemCode.Properties.DisplayValueChecked = resources.GetString("chkEdtItemCode.Properties.DisplayValueChecked");
            this.chkEdtItemCode.Properties.DisplayValueGrayed = resources.GetString("chkEdtItemCode.Properties.DisplayValueGrayed");
            this.chkEdtItemCode.Properties.DisplayValueUnchecked = resources.GetString("chkEdtItemCode.Properties.DisplayValueUnchecked");
            // 
            // luItemCode
            // 
            resources.ApplyResources(this.luItemCode, "luItemCode");
            this.luItemCode.Name = "luItemCode";
            this.luItemCode.Properties.AccessibleDescription = resources.GetString("luItemCode.Properties.AccessibleDescription");
            this.luItemCode.Properties.AccessibleName = resources.GetString("luItemCode.Properties.AccessibleName");
            this.luItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("luItemCode.Properties.AutoHeight")));
            this.luItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luItemCode.Properties.Buttons"))))});
            this.luItemCode.Properties.NullValuePrompt = resources.GetString("luItemCode.Properties.NullValuePrompt");
            this.luItemCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luItemCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtDescription
            // 
            resources.ApplyResources(this.chkEdtDescription, "chkEdtDescription");
            this.chkEdtDescription.Name = "chkEdtDescription";
            this.chkEdtDescription.Properties.AccessibleDescription = resources.GetString("chkEdtDescription.Properties.AccessibleDescription");
            this.chkEdtDescription.Properties.AccessibleName = resources.GetString("chkEdtDescription.Properties.AccessibleName");
            this.chkEdtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDescription.Properties.AutoHeight")));
            this.chkEdtDescription.Properties.Caption = resources.GetString("chkEdtDescription.Properties.Caption");
            this.chkEdtDescription.Properties.DisplayValueChecked = resources.GetString("chkEdtDescription.Properties.DisplayValueChecked");
            this.chkEdtDescription.Properties.DisplayValueGrayed = resources.GetString("chkEdtDescription.Properties.DisplayValueGrayed");
            this.chkEdtDescription.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDescription.Properties.DisplayValueUnchecked");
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
            // lblAffectedRows
            // 
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.edtNewCost);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.chkEdtItemCode);
            this.panelControl1.Controls.Add(this.luItemCode);
            this.panelControl1.Controls.Add(this.chkEdtDescription);
            this.panelControl1.Controls.Add(this.edtDescription);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.chkEdtOldCost);
            this.panelControl1.Controls.Add(this.chkEdtNewCost);
            this.panelControl1.Controls.Add(this.edtOldCost);
            this.panelControl1.Name = "panelControl1";
            // 
            // FormStockUpdateCostRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStockUpdateCostRangeSet";
            this.Load += new System.EventHandler(this.FormStockDocumentBulkSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtOldCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtNewCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOldCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNewCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
