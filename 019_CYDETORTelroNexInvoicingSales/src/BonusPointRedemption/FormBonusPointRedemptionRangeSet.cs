/*
 * A modal dialog sets chosen field values on every selected row of a bonus point redemption grid
 * at once. The static RangeSet gathers item codes from the selected rows and seeds the editors
 * from the focused row. It then shows the dialog and, on OK, writes each ticked field into each
 * target DataRow. The Select* properties expose the checkboxes, and the value properties wrap
 * editor values, rounding quantity and points through the decimal settings. The Load handler fills
 * the lookups, narrowing units of measure to the gathered item codes. The OK handler keeps the
 * dialog open until at least one box is ticked and the ticked numeric fields parse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    public class FormBonusPointRedemptionRangeSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database connection settings; the Load handler uses them to build every lookup editor.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Item codes of the rows selected when the dialog was opened; the Load handler uses them
        /// to limit the UOM lookup.
        /// </summary>
        private List<string> myItemCodeList;
        /// <summary>
        /// Rounding rules applied by the Qty and UnitPoint setters before a value reaches its
        /// editor.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit checkEdit_UnitPoint;
        private DevExpress.XtraEditors.CheckEdit checkEdit_UOM;
        private DevExpress.XtraEditors.CheckEdit chkEdtDeptNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtDescription;
        private DevExpress.XtraEditors.CheckEdit chkEdtItemCode;
        private DevExpress.XtraEditors.CheckEdit chkEdtLocation;
        private DevExpress.XtraEditors.CheckEdit chkEdtProjNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtQty;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_UOM;
        private DevExpress.XtraEditors.LookUpEdit luDeptNo;
        private DevExpress.XtraEditors.LookUpEdit luItemCode;
        private DevExpress.XtraEditors.LookUpEdit luLocation;
        private DevExpress.XtraEditors.LookUpEdit luProjNo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraEditors.TextEdit edtQty;
        private DevExpress.XtraEditors.TextEdit edtUnitPrice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAffectedRows;

        /// <summary>
        /// The caller receives item codes through noUOMItemCodeList when a row's item has no
        /// ItemUOM entry for the chosen UOM. The list is only appended to, so rows sharing an item
        /// code add that code more than once.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting, List<string> noUOMItemCodeList)
        {
            // An empty grid gets an information message and no dialog.
            if (gridView.RowCount <= 0)
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(BonusPointRedemptionStringId.InfoMessage_NoItem));
                return;
            }

            // Only rows that resolve to a DataRow contribute an item code; these codes later limit
            // the UOM choices.
            int[] rows = gridView.GetSelectedRows();
            List<string> itemCodeList = new List<string>(rows.Length);
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = gridView.GetDataRow(rows[i]);
                if (row != null)
                {
                    itemCodeList.Add(row["ItemCode"].ToString());
                }
            }

            using (FormBonusPointRedemptionRangeSet form = new FormBonusPointRedemptionRangeSet(dbSetting, itemCodeList))
            {
                // Editors start with the focused row's values, not a merge of the selection; with
                // no focused DataRow they start empty.
                DataRow dataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (dataRow != null)
                {
                    form.ItemCode = dataRow["ItemCode"];
                    form.StockLocation = dataRow["Location"];
                    form.ProjNo = dataRow["ProjNo"];
                    form.DeptNo = dataRow["DeptNo"];
                    form.Qty = dataRow["Qty"];
                    form.UnitPoint = dataRow["UnitPoint"];
                    form.Description = dataRow["Description"];
                    form.UOM = dataRow["UOM"];
                    // Caps typed descriptions at the Description column's length so the later
                    // write fits the column.
                    form.edtDescription.Properties.MaxLength = dataRow.Table.Columns["Description"].MaxLength;
                }

                form.TotalRowsAffected = gridView.SelectedRowsCount;
                if (form.ShowDialog(owner) == DialogResult.OK)
                {
                    gridView.BeginUpdate();

                    // The selection is read again after the dialog closes. With nothing selected,
                    // the focused row is used when its handle is non-negative.
                    int[] selectedRows = gridView.GetSelectedRows();

                    if (selectedRows == null || selectedRows.Length == 0)
                    {
                        if (gridView.FocusedRowHandle >= 0)
                        {
                            selectedRows = new int[] { gridView.FocusedRowHandle };
                        }
                    }

                    // Handles are turned into DataRows before any write, so each write hits the
                    // intended row even if edits reorder the view.
                    List<DataRow> dataRows = new List<DataRow>();
                    foreach (int selectedRow in selectedRows)
                        dataRows.Add(gridView.GetDataRow(selectedRow));

                    foreach (DataRow row in dataRows)
                    {
                        if (row != null)
                        {
                            // ItemCode is written before the UOM step, so the ItemUOM check below
                            // tests the new item code.
                            if (form.SelectItemCode)
                            {
                                row["ItemCode"] = form.ItemCode;
                            }

                            if (form.SelectDescription)
                            {
                                row["Description"] = form.Description;
                            }

                            if (form.SelectLocation)
                            {
                                row["Location"] = form.StockLocation;
                            }

                            if (form.SelectProjNo)
                            {
                                row["ProjNo"] = form.ProjNo;
                            }
                            if (form.SelectDeptNo)
                            {
                                row["DeptNo"] = form.DeptNo;
                            }
                            if (form.SelectQty)
                            {
                                row["Qty"] = form.Qty;
                                // SmallestQty is the new Qty times the row's own Rate, rounded as
                                // a quantity; for example, Qty 3 and Rate 12 give 36.
                                row["SmallestQty"] = ((BaseDecimalSetting)CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting)).RoundQuantity(CYDETOR.Data.Convert.ToDecimal(form.Qty) * CYDETOR.Data.Convert.ToDecimal(row["Rate"]));
                            }
                            if (form.SelectUnitPoint)
                            {
                                row["UnitPoint"] = form.UnitPoint;
                            }

                            if (form.SelectUOM)
                            {
                                // A row without an item code skips the UOM change and is not
                                // reported in noUOMItemCodeList.
                                if (row["ItemCode"] != DBNull.Value)
                                {
                                    // The UOM is set only if ItemUOM holds a row for this item and
                                    // unit; otherwise the row keeps its UOM and its item code is
                                    // reported.
                                    if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM ItemUOM WHERE ItemCode=? AND UOM=?", row["ItemCode"], form.UOM) > 0)
                                    {
                                        row["UOM"] = form.UOM;
                                    }
                                    else
                                    {
                                        noUOMItemCodeList.Add(row["ItemCode"].ToString());
                                    }
                                }
                            }

                            // Commits the row's pending edit so the grid and its bound table see
                            // the new values.
                            row.EndEdit();
                        }
                    }
                    gridView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Stores the settings and item codes for the Load handler, and fetches the decimal
        /// settings once for the rounding setters.
        /// </summary>
        public FormBonusPointRedemptionRangeSet(DBSetting dbSetting, List<string> itemCodeList)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

            this.myItemCodeList = itemCodeList;
        }

        /// <summary>
        /// Each Select* value tells RangeSet whether to overwrite that column; unticked columns
        /// keep their existing values.
        /// </summary>
        public bool SelectItemCode
        {
            get { return chkEdtItemCode.Checked; }
        }

        public bool SelectLocation
        {
            get { return chkEdtLocation.Checked; }
        }

        public bool SelectProjNo
        {
            get { return chkEdtProjNo.Checked; }
        }

        public bool SelectDeptNo
        {
            get { return chkEdtDeptNo.Checked; }
        }

        public bool SelectQty
        {
            get { return chkEdtQty.Checked; }
        }

        public bool SelectUnitPoint
        {
            get { return checkEdit_UnitPoint.Checked; }
        }

        public bool SelectDescription
        {
            get { return chkEdtDescription.Checked; }
        }

        public object ItemCode
        {
            get { return luItemCode.EditValue; }
            set { luItemCode.EditValue = value; }
        }

        public bool SelectUOM
        {
            get { return checkEdit_UOM.Checked; }
        }

        public object UOM
        {
            get { return lookUpEdit_UOM.EditValue; }
            set { lookUpEdit_UOM.EditValue = value; }
        }

        public object StockLocation
        {
            get { return luLocation.EditValue; }
            set { luLocation.EditValue = value; }
        }

        public object ProjNo
        {
            get { return luProjNo.EditValue; }
            set { luProjNo.EditValue = value; }
        }

        public object DeptNo
        {
            get { return luDeptNo.EditValue; }
            set { luDeptNo.EditValue = value; }
        }

        /// <summary>
        /// A non-null value is rounded with the quantity rules before display; DBNull passes
        /// through so the editor shows empty. The getter returns whatever the user left in the
        /// editor, unrounded.
        /// </summary>
        public object Qty
        {
            get { return edtQty.EditValue; }
            set
            {
                if (value != DBNull.Value)
                    edtQty.EditValue = ((BaseDecimalSetting)this.myDecimalSetting).RoundQuantity(value);
                else
                    edtQty.EditValue = value;
            }
        }

        /// <summary>
        /// Same pattern as Qty, but rounds with the cost rules and uses the edtUnitPrice editor.
        /// </summary>
        public object UnitPoint
        {
            get { return edtUnitPrice.EditValue; }
            set
            {
                if (value != DBNull.Value)
                    edtUnitPrice.EditValue = ((BaseDecimalSetting)this.myDecimalSetting).RoundCost(value);
                else
                    edtUnitPrice.EditValue = value;
            }
        }

        public object Description
        {
            get { return edtDescription.EditValue; }
            set { edtDescription.EditValue = value; }
        }

        /// <summary>
        /// Write-only; builds the localized "rows updated" text around the given count.
        /// </summary>
        public int TotalRowsAffected
        {
            set { lblAffectedRows.Text = Localizer.GetString(BonusPointRedemptionStringId.Code_RowsUpdated, value.ToString()); }
        }

        /// <summary>
        /// Runs after the constructor has stored the settings and item codes. The UOM filter is
        /// applied only after that lookup is built.
        /// </summary>
        private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
        {
            ItemLookupEditBuilder.Create().BuildLookupEdit(luItemCode.Properties, this.myDBSetting);
            new LocationLookupEditBuilder().BuildLookupEdit(luLocation.Properties, this.myDBSetting);
            new ProjectLookupEditBuilder().BuildLookupEdit(luProjNo.Properties, this.myDBSetting);
            new DepartmentLookupEditBuilder().BuildLookupEdit(luDeptNo.Properties, this.myDBSetting);

            ItemUOMLookupEditBuilder itemUOMLookupEditBuilder = new ItemUOMLookupEditBuilder();
            itemUOMLookupEditBuilder.BuildLookupEdit(lookUpEdit_UOM.Properties, this.myDBSetting);
            itemUOMLookupEditBuilder.FilterItemCodeUOMList(this.myItemCodeList);
        }

        /// <summary>
        /// sbtnOK carries DialogResult.OK, which would close the form on click, so the handler
        /// resets it to None and restores OK only after every check passes.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.None;

            // If no checkbox is ticked the OK would change nothing, so a message is shown and
            // focus moves to the Location checkbox.
            if (!chkEdtItemCode.Checked && !chkEdtLocation.Checked && !chkEdtProjNo.Checked && !chkEdtDeptNo.Checked && !chkEdtQty.Checked && !(checkEdit_UnitPoint.Checked) && !chkEdtDescription.Checked && !checkEdit_UOM.Checked)
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(this, Localizer.GetString(BonusPointRedemptionStringId.InfoMessage_TickCheckBoxToUpdate));
                chkEdtLocation.Focus();
                return;
            }

            // Qty is validated only when ticked; any exception from the decimal conversion counts
            // as invalid input and keeps the dialog open.
            if (chkEdtQty.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtQty.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(BonusPointRedemptionStringId.ErrorMessage_InvalidQty));
                    edtQty.Focus();
                    return;
                }
            }

            // The unit point value is checked the same way, also only when its box is ticked.
            if (checkEdit_UnitPoint.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtUnitPrice.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(BonusPointRedemptionStringId.ErrorMessage_InvalidUnitPrice));
                    edtUnitPrice.Focus();
                    return;
                }
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Disposes the designer container along with the components it owns, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their captions, layout and masks from the form's
        /// resources. It also wires the OK click handler, the Cancel result and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBonusPointRedemptionRangeSet));
            this.chkEdtLocation = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.chkEdtProjNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDeptNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_UnitPoint = new DevExpress.XtraEditors.CheckEdit();
            this.luLocation = new DevExpress.XtraEditors.LookUpEdit();
            this.luProjNo = new DevExpress.XtraEditors.LookUpEdit();
            this.luDeptNo = new DevExpress.XtraEditors.LookUpEdit();
            this.edtQty = new DevExpress.XtraEditors.TextEdit();
            this.edtUnitPrice = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.luItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEdtDescription = new DevExpress.XtraEditors.CheckEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.checkEdit_UOM = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEdit_UOM = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UnitPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEdtLocation
            // 
            resources.ApplyResources(this.chkEdtLocation, "chkEdtLocation");
            this.chkEdtLocation.Name = "chkEdtLocation";
            this.chkEdtLocation.Properties.AccessibleDescription = resources.GetString("chkEdtLocation.Properties.AccessibleDescription");
            this.chkEdtLocation.Properties.AccessibleName = resources.GetString("chkEdtLocation.Properties.AccessibleName");
            this.chkEdtLocation.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtLocation.Properties.Appearance.BackColor")));
            this.chkEdtLocation.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtLocation.Properties.Appearance.GradientMode")));
            this.chkEdtLocation.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtLocation.Properties.Appearance.Image")));
            this.chkEdtLocation.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtLocation.Properties.AutoHeight")));
            this.chkEdtLocation.Properties.Caption = resources.GetString("chkEdtLocation.Properties.Caption");
            this.chkEdtLocation.Properties.DisplayValueChecked = resources.GetString("chkEdtLocation.Properties.DisplayValueChecked");
            this.chkEdtLocation.Properties.DisplayValueGrayed = resources.GetString("chkEdtLocation.Properties.DisplayValueGrayed");
            this.chkEdtLocation.Properties.DisplayValueUnchecked = resources.GetString("chkEdtLocation.Properties.DisplayValueUnchecked");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // chkEdtProjNo
            // 
            resources.ApplyResources(this.chkEdtProjNo, "chkEdtProjNo");
            this.chkEdtProjNo.Name = "chkEdtProjNo";
            this.chkEdtProjNo.Properties.AccessibleDescription = resources.GetString("chkEdtProjNo.Properties.AccessibleDescription");
            this.chkEdtProjNo.Properties.AccessibleName = resources.GetString("chkEdtProjNo.Properties.AccessibleName");
            this.chkEdtProjNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtProjNo.Properties.Appearance.BackColor")));
            this.chkEdtProjNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtProjNo.Properties.Appearance.GradientMode")));
            this.chkEdtProjNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtProjNo.Properties.Appearance.Image")));
            this.chkEdtProjNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtProjNo.Properties.AutoHeight")));
            this.chkEdtProjNo.Properties.Caption = resources.GetString("chkEdtProjNo.Properties.Caption");
            this.chkEdtProjNo.Properties.DisplayValueChecked = resources.GetString("chkEdtProjNo.Properties.DisplayValueChecked");
            this.chkEdtProjNo.Properties.DisplayValueGrayed = resources.GetString("chkEdtProjNo.Properties.DisplayValueGrayed");
            this.chkEdtProjNo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtProjNo.Properties.DisplayValueUnchecked");
            // 
            // chkEdtDeptNo
            // 
            resources.ApplyResources(this.chkEdtDeptNo, "chkEdtDeptNo");
            this.chkEdtDeptNo.Name = "chkEdtDeptNo";
            this.chkEdtDeptNo.Properties.AccessibleDescription = resources.GetString("chkEdtDeptNo.Properties.AccessibleDescription");
            this.chkEdtDeptNo.Properties.AccessibleName = resources.GetString("chkEdtDeptNo.Properties.AccessibleName");
            this.chkEdtDeptNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.BackColor")));
            this.chkEdtDeptNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.GradientMode")));
            this.chkEdtDeptNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.Image")));
            this.chkEdtDeptNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDeptNo.Properties.AutoHeight")));
            this.chkEdtDeptNo.Properties.Caption = resources.GetString("chkEdtDeptNo.Properties.Caption");
            this.chkEdtDeptNo.Properties.DisplayValueChecked = resources.GetString("chkEdtDeptNo.Properties.DisplayValueChecked");
            this.chkEdtDeptNo.Properties.DisplayValueGrayed = resources.GetString("chkEdtDeptNo.Properties.DisplayValueGrayed");
            this.chkEdtDeptNo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDeptNo.Properties.DisplayValueUnchecked");
            // 
            // chkEdtQty
            // 
            resources.ApplyResources(this.chkEdtQty, "chkEdtQty");
            this.chkEdtQty.Name = "chkEdtQty";
            this.chkEdtQty.Properties.AccessibleDescription = resources.GetString("chkEdtQty.Properties.AccessibleDescription");
            this.chkEdtQty.Properties.AccessibleName = resources.GetString("chkEdtQty.Properties.AccessibleName");
            this.chkEdtQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtQty.Properties.Appearance.BackColor")));
            this.chkEdtQty.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtQty.Properties.Appearance.GradientMode")));
            this.chkEdtQty.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtQty.Properties.Appearance.Image")));
            this.chkEdtQty.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtQty.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtQty.Properties.AutoHeight")));
            this.chkEdtQty.Properties.Caption = resources.GetString("chkEdtQty.Properties.Caption");
            this.chkEdtQty.Properties.DisplayValueChecked = resources.GetString("chkEdtQty.Properties.DisplayValueChecked");
            this.chkEdtQty.Properties.DisplayValueGrayed = resources.GetString("chkEdtQty.Properties.DisplayValueGrayed");
            this.chkEdtQty.Properties.DisplayValueUnchecked = resources.GetString("chkEdtQty.Properties.DisplayValueUnchecked");
            // 
            // checkEdit_UnitPoint
            // 
            resources.ApplyResources(this.checkEdit_UnitPoint, "checkEdit_UnitPoint");
            this.checkEdit_UnitPoint.Name = "checkEdit_UnitPoint";
            this.checkEdit_UnitPoint.Properties.AccessibleDescription = resources.GetString("checkEdit_UnitPoint.Properties.AccessibleDescription");
            this.checkEdit_UnitPoint.Properties.AccessibleName = resources.GetString("checkEdit_UnitPoint.Properties.AccessibleName");
            this.checkEdit_UnitPoint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_UnitPoint.Properties.Appearance.BackColor")));
            this.checkEdit_UnitPoint.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_UnitPoint.Properties.Appearance.GradientMode")));
            this.checkEdit_UnitPoint.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_UnitPoint.Properties.Appearance.Image")));
            this.checkEdit_UnitPoint.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_UnitPoint.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_UnitPoint.Properties.AutoHeight")));
            this.checkEdit_UnitPoint.Properties.Caption = resources.GetString("checkEdit_UnitPoint.Properties.Caption");
            this.checkEdit_UnitPoint.Properties.DisplayValueChecked = resources.GetString("checkEdit_UnitPoint.Properties.DisplayValueChecked");
            this.checkEdit_UnitPoint.Properties.DisplayValueGrayed = resources.GetString("checkEdit_UnitPoint.Properties.DisplayValueGrayed");
            this.checkEdit_UnitPoint.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_UnitPoint.Properties.DisplayValueUnchecked");
            // 
            // luLocation
            // 
            resources.ApplyResources(this.luLocation, "luLocation");
            this.luLocation.Name = "luLocation";
            this.luLocation.Properties.AccessibleDescription = resources.GetString("luLocation.Properties.AccessibleDescription");
            this.luLocation.Properties.AccessibleName = resources.GetString("luLocation.Properties.AccessibleName");
            this.luLocation.Properties.AutoHeight = ((bool)(resources.GetObject("luLocation.Properties.AutoHeight")));
            this.luLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luLocation.Properties.Buttons"))))});
            this.luLocation.Properties.NullValuePrompt = resources.GetString("luLocation.Properties.NullValuePrompt");
            this.luLocation.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luLocation.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luProjNo
            // 
            resources.ApplyResources(this.luProjNo, "luProjNo");
            this.luProjNo.Name = "luProjNo";
            this.luProjNo.Properties.AccessibleDescription = resources.GetString("luProjNo.Properties.AccessibleDescription");
            this.luProjNo.Properties.AccessibleName = resources.GetString("luProjNo.Properties.AccessibleName");
            this.luProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("luProjNo.Properties.AutoHeight")));
            this.luProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luProjNo.Properties.Buttons"))))});
            this.luProjNo.Properties.NullValuePrompt = resources.GetString("luProjNo.Properties.NullValuePrompt");
            this.luProjNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luProjNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luDeptNo
            // 
            resources.ApplyResources(this.luDeptNo, "luDeptNo");
            this.luDeptNo.Name = "luDeptNo";
            this.luDeptNo.Properties.AccessibleDescription = resources.GetString("luDeptNo.Properties.AccessibleDescription");
            this.luDeptNo.Properties.AccessibleName = resources.GetString("luDeptNo.Properties.AccessibleName");
            this.luDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("luDeptNo.Properties.AutoHeight")));
            this.luDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDeptNo.Properties.Buttons"))))});
            this.luDeptNo.Properties.NullValuePrompt = resources.GetString("luDeptNo.Properties.NullValuePrompt");
            this.luDeptNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luDeptNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtQty
            // 
            resources.ApplyResources(this.edtQty, "edtQty");
            this.edtQty.Name = "edtQty";
            this.edtQty.Properties.AccessibleDescription = resources.GetString("edtQty.Properties.AccessibleDescription");
            this.edtQty.Properties.AccessibleName = resources.GetString("edtQty.Properties.AccessibleName");
            this.edtQty.Properties.AutoHeight = ((bool)(resources.GetObject("edtQty.Properties.AutoHeight")));
            this.edtQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtQty.Properties.Mask.AutoComplete")));
            this.edtQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtQty.Properties.Mask.BeepOnError")));
            this.edtQty.Properties.Mask.EditMask = resources.GetString("edtQty.Properties.Mask.EditMask");
            this.edtQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtQty.Properties.Mask.IgnoreMaskBlank")));
            this.edtQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtQty.Properties.Mask.MaskType")));
            this.edtQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtQty.Properties.Mask.PlaceHolder")));
            this.edtQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtQty.Properties.Mask.SaveLiteral")));
            this.edtQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtQty.Properties.Mask.ShowPlaceHolders")));
            this.edtQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtQty.Properties.NullValuePrompt = resources.GetString("edtQty.Properties.NullValuePrompt");
            this.edtQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtQty.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtUnitPrice
            // 
            resources.ApplyResources(this.edtUnitPrice, "edtUnitPrice");
            this.edtUnitPrice.Name = "edtUnitPrice";
            this.edtUnitPrice.Properties.AccessibleDescription = resources.GetString("edtUnitPrice.Properties.AccessibleDescription");
            this.edtUnitPrice.Properties.AccessibleName = resources.GetString("edtUnitPrice.Properties.AccessibleName");
            this.edtUnitPrice.Properties.AutoHeight = ((bool)(resources.GetObject("edtUnitPrice.Properties.AutoHeight")));
            this.edtUnitPrice.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtUnitPrice.Properties.Mask.AutoComplete")));
            this.edtUnitPrice.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.BeepOnError")));
            this.edtUnitPrice.Properties.Mask.EditMask = resources.GetString("edtUnitPrice.Properties.Mask.EditMask");
            this.edtUnitPrice.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.IgnoreMaskBlank")));
            this.edtUnitPrice.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtUnitPrice.Properties.Mask.MaskType")));
            this.edtUnitPrice.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtUnitPrice.Properties.Mask.PlaceHolder")));
            this.edtUnitPrice.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.SaveLiteral")));
            this.edtUnitPrice.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.ShowPlaceHolders")));
            this.edtUnitPrice.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtUnitPrice.Properties.NullValuePrompt = resources.GetString("edtUnitPrice.Properties.NullValuePrompt");
            this.edtUnitPrice.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtUnitPrice.Properties.NullValuePromptShowForEmptyValue")));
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
            this.chkEdtItemCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtItemCode.Properties.Appearance.BackColor")));
            this.chkEdtItemCode.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtItemCode.Properties.Appearance.GradientMode")));
            this.chkEdtItemCode.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtItemCode.Properties.Appearance.Image")));
            this.chkEdtItemCode.Properties.Appearance.Options.UseBackColor = true;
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
            this.chkEdtDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDescription.Properties.Appearance.BackColor")));
            this.chkEdtDescription.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtDescription.Properties.Appearance.GradientMode")));
            this.chkEdtDescription.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtDescription.Properties.Appearance.Image")));
            this.chkEdtDescription.Properties.Appearance.Options.UseBackColor = true;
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
            this.lblAffectedRows.BackColor = System.Drawing.Color.Transparent;
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // checkEdit_UOM
            // 
            resources.ApplyResources(this.checkEdit_UOM, "checkEdit_UOM");
            this.checkEdit_UOM.Name = "checkEdit_UOM";
            this.checkEdit_UOM.Properties.AccessibleDescription = resources.GetString("checkEdit_UOM.Properties.AccessibleDescription");
            this.checkEdit_UOM.Properties.AccessibleName = resources.GetString("checkEdit_UOM.Properties.AccessibleName");
            this.checkEdit_UOM.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_UOM.Properties.Appearance.BackColor")));
            this.checkEdit_UOM.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_UOM.Properties.Appearance.GradientMode")));
            this.checkEdit_UOM.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_UOM.Properties.Appearance.Image")));
            this.checkEdit_UOM.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_UOM.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_UOM.Properties.AutoHeight")));
            this.checkEdit_UOM.Properties.Caption = resources.GetString("checkEdit_UOM.Properties.Caption");
            this.checkEdit_UOM.Properties.DisplayValueChecked = resources.GetString("checkEdit_UOM.Properties.DisplayValueChecked");
            this.checkEdit_UOM.Properties.DisplayValueGrayed = resources.GetString("checkEdit_UOM.Properties.DisplayValueGrayed");
            this.checkEdit_UOM.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_UOM.Properties.DisplayValueUnchecked");
            // 
            // lookUpEdit_UOM
            // 
            resources.ApplyResources(this.lookUpEdit_UOM, "lookUpEdit_UOM");
            this.lookUpEdit_UOM.Name = "lookUpEdit_UOM";
            this.lookUpEdit_UOM.Properties.AccessibleDescription = resources.GetString("lookUpEdit_UOM.Properties.AccessibleDescription");
            this.lookUpEdit_UOM.Properties.AccessibleName = resources.GetString("lookUpEdit_UOM.Properties.AccessibleName");
            this.lookUpEdit_UOM.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_UOM.Properties.AutoHeight")));
            this.lookUpEdit_UOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_UOM.Properties.Buttons"))))});
            this.lookUpEdit_UOM.Properties.NullValuePrompt = resources.GetString("lookUpEdit_UOM.Properties.NullValuePrompt");
            this.lookUpEdit_UOM.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_UOM.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.chkEdtProjNo);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.chkEdtItemCode);
            this.panelControl1.Controls.Add(this.lookUpEdit_UOM);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.checkEdit_UOM);
            this.panelControl1.Controls.Add(this.edtUnitPrice);
            this.panelControl1.Controls.Add(this.chkEdtDeptNo);
            this.panelControl1.Controls.Add(this.chkEdtQty);
            this.panelControl1.Controls.Add(this.luItemCode);
            this.panelControl1.Controls.Add(this.chkEdtDescription);
            this.panelControl1.Controls.Add(this.edtDescription);
            this.panelControl1.Controls.Add(this.edtQty);
            this.panelControl1.Controls.Add(this.luProjNo);
            this.panelControl1.Controls.Add(this.luDeptNo);
            this.panelControl1.Controls.Add(this.chkEdtLocation);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.checkEdit_UnitPoint);
            this.panelControl1.Controls.Add(this.luLocation);
            this.panelControl1.Name = "panelControl1";
            // 
            // FormBonusPointRedemptionRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBonusPointRedemptionRangeSet";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormStockDocumentBulkSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UnitPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
