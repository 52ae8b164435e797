/*
 * Shows a modal dialog where the user ticks which detail fields to overwrite and enters one value
 * for each, then writes those values into every selected row of a grid view. RangeSet is the entry
 * point: it builds the form, fills its editors from the focused row, shows the dialog, and on OK
 * copies each ticked field into each target row. For each row it then passes the row and the
 * changed field names to an optional callback before ending the edit. The Select properties read
 * the check boxes, while the value properties wrap the editors and round quantity and price
 * through the decimal setting. The load handler binds the lookups and turns the location, project
 * and department controls on or off from the module flags, and the OK handler refuses a quantity
 * that will not convert to a decimal.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Localization;
using CYDETOR.Application;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing
{
    ///<summary>
    ///Represents a form for bulk update of consignment note detail rows.
    ///</summary>
    public class FormConsignmentRangeSet : XtraForm
	{
        ///<summary>
        ///Show the form with owner and update the selected rows of the grid view.
        ///</summary>
        ///<param name="owner">Owner window for the form.</param>
        ///<param name="gridView">Grid view whose selected rows are updated.</param>
        ///<param name="dbSetting">Database for schema reference.</param>
        ///<param name="fillRowValueDelegate">The delegate to fill in the DataRow value.</param>
        public static void RangeSet(IWin32Window owner, GridView gridView, CYDETOR.Data.DBSetting dbSetting, CYDETOR.Application.FillRowValueDelegate fillRowValueDelegate)
        {
            // The module flags are read once here so that Location, ProjNo and DeptNo are copied
            // from the focused row only when their modules are enabled; the load handler uses the
            // same flags to enable or disable those controls.
            ModuleController moduleController = ModuleControl.GetOrCreate(dbSetting).ModuleController;
            // The form is disposed when this block ends, so every value the update needs is read
            // from it inside the block.
            using (FormConsignmentRangeSet form = new FormConsignmentRangeSet(dbSetting))
            {
                // When this yields null, for example when no data row is focused, the editors
                // start empty and the length limits below are not applied.
                DataRow dataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (dataRow != null)
                {
                    form.ItemCode = dataRow["ItemCode"];
                    form.Qty = dataRow["Qty"];
                    form.Description = dataRow["Description"];
                    form.Remark = dataRow["Remark"];
                    // The UnitPrice and Qty setters round any value other than DBNull, so the
                    // dialog opens with the rounded figures rather than the raw column values.
                    form.UnitPrice = dataRow["UnitPrice"];
                    form.Discount = dataRow["Discount"];
                    if (moduleController.MultiLocationStock.Enable)
                    {
                        form.StockLocation = dataRow["Location"];
                    }
                    if (moduleController.Project.Enable)
                    {
                        form.ProjNo = dataRow["ProjNo"];
                    }
                    if (moduleController.Department.Enable)
                    {
                        form.DeptNo = dataRow["DeptNo"];
                    }
                    // Each text editor's limit comes from the schema of the grid's own table, so
                    // text typed here cannot be longer than the column allows.
                    form.txtedtDiscount.Properties.MaxLength = dataRow.Table.Columns["Discount"].MaxLength;
                    form.edtRemark.Properties.MaxLength = dataRow.Table.Columns["Remark"].MaxLength;
                    form.edtDescription.Properties.MaxLength = dataRow.Table.Columns["Description"].MaxLength;
                }
                // The label shows the selection count, but the update below falls back to the
                // focused row when nothing is selected.
                form.TotalRowsAffected = gridView.SelectedRowsCount;
                // Only an OK result applies changes; Cancel closes the dialog without touching any
                // row.
                if (form.ShowDialog(owner) == DialogResult.OK)
                {
                    // Fallback example: with no selection and focused handle 3, rows becomes {3}.
                    // With a negative focused handle, rows stays empty, or null if the grid
                    // returned null.
                    int[] rows = gridView.GetSelectedRows();
                    if (rows == null || rows.Length == 0)
                    {
                        if (gridView.FocusedRowHandle >= 0)
                        {
                            rows = new[] { gridView.FocusedRowHandle };
                        }
                    }
                    // The names array is built in two passes: the first counts the ticked boxes to
                    // size it exactly, the second fills it. For example, with ItemCode and Qty
                    // ticked the count is 2 and the names are {"ItemCode", "Qty"}.
                    int elementCount = 0;
                    if (form.SelectItemCode) elementCount++;
                    if (form.SelectLocation) elementCount++;
                    if (form.SelectProjNo) elementCount++;
                    if (form.SelectDeptNo) elementCount++;
                    if (form.SelectQty) elementCount++;
                    if (form.SelectDescription) elementCount++;
                    if (form.SelectRemark) elementCount++;
                    if (form.SelectUnitPrice) elementCount++;
                    if (form.SelectDiscount) elementCount++;
                    string[] fieldNames = new string[elementCount];
                    elementCount = 0;
                    // The names are added in a fixed order that differs from the counting order;
                    // the set of names is the same, so the array size still matches.
                    if (form.SelectItemCode) fieldNames[elementCount++] = "ItemCode";
                    if (form.SelectLocation) fieldNames[elementCount++] = "Location";
                    if (form.SelectDescription) fieldNames[elementCount++] = "Description";
                    if (form.SelectRemark) fieldNames[elementCount++] = "Remark";
                    if (form.SelectProjNo) fieldNames[elementCount++] = "ProjNo";
                    if (form.SelectDeptNo) fieldNames[elementCount++] = "DeptNo";
                    if (form.SelectQty) fieldNames[elementCount++] = "Qty";
                    if (form.SelectUnitPrice) fieldNames[elementCount++] = "UnitPrice";
                    if (form.SelectDiscount) fieldNames[elementCount++] = "Discount";
                    // This is reached only when the grid returned null and there was no focused
                    // row to fall back on; an empty array simply runs the loop zero times.
                    if (rows == null)
                    {
                        return;
                    }
                    // All rows are looked up before any is edited, since an edit may move rows.
                    DataRow[] dataRows = new DataRow[rows.Length];
                    for (int i = 0; i < rows.Length; i++)
                        dataRows[i] = gridView.GetDataRow(rows[i]);
                    foreach (DataRow selectedRow in dataRows)
                    {
                        // This reuses the variable from the seeding step; it now holds the target
                        // row, not the focused one.
                        dataRow = selectedRow;
                        if (dataRow != null)
                        {
                            // The same form values are written to every target row, and unticked
                            // fields keep each row's own value.
                            if (form.SelectItemCode) dataRow["ItemCode"] = form.ItemCode;
                            if (form.SelectLocation) dataRow["Location"] = form.StockLocation;
                            if (form.SelectProjNo) dataRow["ProjNo"] = form.ProjNo;
                            if (form.SelectDeptNo) dataRow["DeptNo"] = form.DeptNo;
                            if (form.SelectQty) dataRow["Qty"] = form.Qty;
                            if (form.SelectDescription) dataRow["Description"] = form.Description;
                            if (form.SelectRemark) dataRow["Remark"] = form.Remark;
                            if (form.SelectUnitPrice) dataRow["UnitPrice"] = form.UnitPrice;
                            if (form.SelectDiscount) dataRow["Discount"] = form.Discount;
                            // The callback receives the row and the fixed-order list of changed
                            // field names, so it sees every changed field at once rather than one
                            // at a time.
                            if (fillRowValueDelegate != null)
                            {
                                fillRowValueDelegate(dataRow, fieldNames);
                            }
                            // EndEdit is called after the callback so that any values the callback
                            // writes go into the same edit as the field values.
                            dataRow.EndEdit();
                        }
                    }   //for each rows
                }
            }
        }   //end method RangeSet

        
        /// <summary>
        /// The database setting is kept so the load handler can build the lookups and read the
        /// module flags later.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Decimal Setting Information for Display
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit chkEdtDeptNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtDescription;
        private DevExpress.XtraEditors.CheckEdit chkedtDiscount;
        private DevExpress.XtraEditors.CheckEdit chkEdtItemCode;
        private DevExpress.XtraEditors.CheckEdit chkEdtLocation;
        private DevExpress.XtraEditors.CheckEdit chkEdtProjNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtQty;
        private DevExpress.XtraEditors.CheckEdit chkEdtRemark;
        private DevExpress.XtraEditors.CheckEdit chkedtUnitPrice;
        private DevExpress.XtraEditors.LookUpEdit luDeptNo;
        private DevExpress.XtraEditors.LookUpEdit luItemCode;
        private DevExpress.XtraEditors.LookUpEdit luLocation;
        private DevExpress.XtraEditors.LookUpEdit luProjNo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraEditors.TextEdit edtQty;
        private DevExpress.XtraEditors.TextEdit edtRemark;
        private DevExpress.XtraEditors.TextEdit txtedtDiscount;
        private DevExpress.XtraEditors.TextEdit txtedtUnitPrice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAffectedRows;

        /// <summary>
        /// Create instance of the form.
        /// </summary>
        ///<param name="dbSetting">Database for schema reference.</param>
        public FormConsignmentRangeSet(CYDETOR.Data.DBSetting dbSetting)
        {
            // The controls must exist before the constructor configures them, so
            // InitializeComponent runs first.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;

            // This must be set before the Qty or UnitPrice setters run, because both round through
            // it; RangeSet uses those setters only after construction.
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            // These calls configure the price and quantity editors from the database's settings,
            // under the "Price" and "Quantity" keys.
            formControlUtil.SetupRepositoryItem(txtedtUnitPrice.Properties, "Price");
            formControlUtil.SetupRepositoryItem(edtQty.Properties, "Quantity");
        }

        /// <summary>
        /// Get whether item code field is selected to update.
        /// </summary>
        public Boolean SelectItemCode
        {
            // Each Select property reads live check-box state; RangeSet reads it once while sizing
            // the names array, once while filling it, and once per row.
            get { return chkEdtItemCode.Checked; }
        }

        /// <summary>
        /// Get whether stock location field is selected to update.
        /// </summary>
        public Boolean SelectLocation
        {
            get { return chkEdtLocation.Checked; }
        }

        /// <summary>
        /// Get whether project number field is selected to update.
        /// </summary>
        public Boolean SelectProjNo
        {
            get { return chkEdtProjNo.Checked; }
        }

        /// <summary>
        /// Get whether department number field is selected to update.
        /// </summary>
        public Boolean SelectDeptNo
        {
            get { return chkEdtDeptNo.Checked; }
        }

        /// <summary>
        /// Get whether quantity field is selected to update.
        /// </summary>
        public Boolean SelectQty
        {
            get { return chkEdtQty.Checked; }
        }

        /// <summary>
        /// Get whether description field is selected to update.
        /// </summary>
        public Boolean SelectDescription
        {
            get { return chkEdtDescription.Checked; }
        }
        /// <summary>
        /// Get whether item Remark is selected to update.
        /// </summary>
        public Boolean SelectRemark
        {
            get { return chkEdtRemark.Checked; }
        }
        /// <summary>
        /// Get whether item Unit Price is selected to update.
        /// </summary>
        public Boolean SelectUnitPrice
        {
            get { return chkedtUnitPrice.Checked; }
        }
        /// <summary>
		/// Get whether item Discount is selected to update.
		/// </summary>
		public Boolean SelectDiscount
		{
			get { return chkedtDiscount.Checked; }
		}

        /// <summary>
        /// Get or set item code.
        /// </summary>
        public Object ItemCode
        {
            // The value getters return the editor's EditValue unchanged, so whatever the editor
            // holds, including null or DBNull, is written into the rows.
            get { return luItemCode.EditValue; }
            set { luItemCode.EditValue = value; }
        }

        /// <summary>
        /// Get or set stock location.
        /// </summary>
        public Object StockLocation
        {
            get { return luLocation.EditValue; }
            set { luLocation.EditValue = value; }
        }

        /// <summary>
        /// Get or set project number.
        /// </summary>
        public Object ProjNo
        {
            get { return luProjNo.EditValue; }
            set { luProjNo.EditValue = value; }
        }

        /// <summary>
        /// Get or set department number.
        /// </summary>
        public Object DeptNo
        {
            get { return luDeptNo.EditValue; }
            set { luDeptNo.EditValue = value; }
        }

        /// <summary>
        /// Get or set qty.
        /// </summary>
        public Object Qty
        {
            get { return edtQty.EditValue; }
            set
            {
                // DBNull skips rounding, so an empty column value stays empty instead of being
                // passed to RoundQuantity.
                if (value != DBNull.Value)
                    edtQty.EditValue = myDecimalSetting.RoundQuantity(value);
                else
                    edtQty.EditValue = value;
            }
        }
        /// <summary>
        /// Get or set Unit Price.
        /// </summary>
        public Object UnitPrice
        {
            get { return txtedtUnitPrice.EditValue; }
            set
            {
                // Unit prices are rounded with the sales-price rule; DBNull passes through
                // unrounded, as it does for quantity.
                if (value != DBNull.Value)
                    txtedtUnitPrice.EditValue = myDecimalSetting.RoundSalesPrice(value);
                else
                    txtedtUnitPrice.EditValue = value;
            }
        }
        /// <summary>
		/// Get or set Discount.
		/// </summary>
		public Object Discount
		{
			get { return txtedtDiscount.EditValue; }
			set
			{
				// Discount is stored as given, with no rounding; the only limit applied to it is
				// the column-based maximum length that RangeSet sets.
				txtedtDiscount.EditValue = value;
			}
		}

        /// <summary>
        /// Get or set description.
        /// </summary>
        public Object Description
        {
            get { return edtDescription.EditValue; }
            set { edtDescription.EditValue = value; }
        }
        
        /// <summary>
        /// Get or set remark.
        /// </summary>
        public Object Remark
        {
            get { return edtRemark.EditValue; }
            set { edtRemark.EditValue = value; }
        }

        /// <summary>
        /// Set the number of rows to be updated.
        /// </summary>
        public Int32 TotalRowsAffected
        {
            // The property is write-only: the count is formatted into a localized message and
            // shown in the label.
            set { lblAffectedRows.Text = Localizer.GetString(InvoicingStringId.ShowMessage_TotalRowsUpdated, value.ToString()); }
        }

        /// <summary>
        /// Runs when ShowDialog displays the form, so the lookups are bound after RangeSet has
        /// already put values into their editors.
        /// </summary>
        private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
        {
            ItemLookupEditBuilder.Create().BuildLookupEdit(luItemCode.Properties, myDBSetting);
            new LocationLookupEditBuilder().BuildLookupEdit(luLocation.Properties, myDBSetting);
            new ProjectLookupEditBuilder().BuildLookupEdit(luProjNo.Properties, myDBSetting);
            new DepartmentLookupEditBuilder().BuildLookupEdit(luDeptNo.Properties, myDBSetting);
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // The check box and the editor for each optional field are disabled together when its
            // module is off, so the user cannot tick a field that has no usable value.
            chkEdtLocation.Enabled = moduleController.MultiLocationStock.Enable;
            luLocation.Enabled = moduleController.MultiLocationStock.Enable;
            chkEdtProjNo.Enabled = moduleController.Project.Enable;
            luProjNo.Enabled = moduleController.Project.Enable;
            chkEdtDeptNo.Enabled = moduleController.Department.Enable;
            luDeptNo.Enabled = moduleController.Department.Enable;
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult is OK, so the form's result is reset to None first; the
            // dialog stays open unless the check below passes.
            DialogResult = DialogResult.None;
            if (chkEdtQty.Checked == true)
            {
                try
                {
                    // The conversion only validates the input and its result is discarded; any
                    // exception means the quantity is rejected. Quantity is checked only when it
                    // is ticked.
                    Object objVal = CYDETOR.Data.Convert.ToDecimal(edtQty.EditValue);
                }
                catch
                {
                    // After the message, focus moves to the quantity editor and the result stays
                    // None, so the user can correct the value without losing the other entries.
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(InvoicingStringId.ShowMessage_InvalidQty));
                    edtQty.Focus();
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call, not during finalization,
            // and only when a container exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Captions, layout, masks and accessibility text all come from the form's resource file;
        /// this method also wires the OK click and the Load handler that the logic above relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConsignmentRangeSet));
            this.label1 = new System.Windows.Forms.Label();
            this.chkEdtProjNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDeptNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtQty = new DevExpress.XtraEditors.CheckEdit();
            this.luProjNo = new DevExpress.XtraEditors.LookUpEdit();
            this.luDeptNo = new DevExpress.XtraEditors.LookUpEdit();
            this.edtQty = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.luItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEdtDescription = new DevExpress.XtraEditors.CheckEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.edtRemark = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtRemark = new DevExpress.XtraEditors.CheckEdit();
            this.luLocation = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEdtLocation = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.txtedtUnitPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtedtDiscount = new DevExpress.XtraEditors.TextEdit();
            this.chkedtDiscount = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtUnitPrice = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUnitPrice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkEdtProjNo
            // 
            resources.ApplyResources(this.chkEdtProjNo, "chkEdtProjNo");
            this.chkEdtProjNo.Name = "chkEdtProjNo";
            this.chkEdtProjNo.Properties.AccessibleDescription = resources.GetString("chkEdtProjNo.Properties.AccessibleDescription");
            this.chkEdtProjNo.Properties.AccessibleName = resources.GetString("chkEdtProjNo.Properties.AccessibleName");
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
            this.chkEdtQty.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtQty.Properties.AutoHeight")));
            this.chkEdtQty.Properties.Caption = resources.GetString("chkEdtQty.Properties.Caption");
            this.chkEdtQty.Properties.DisplayValueChecked = resources.GetString("chkEdtQty.Properties.DisplayValueChecked");
            this.chkEdtQty.Properties.DisplayValueGrayed = resources.GetString("chkEdtQty.Properties.DisplayValueGrayed");
            this.chkEdtQty.Properties.DisplayValueUnchecked = resources.GetString("chkEdtQty.Properties.DisplayValueUnchecked");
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
            // edtRemark
            // 
            resources.ApplyResources(this.edtRemark, "edtRemark");
            this.edtRemark.Name = "edtRemark";
            this.edtRemark.Properties.AccessibleDescription = resources.GetString("edtRemark.Properties.AccessibleDescription");
            this.edtRemark.Properties.AccessibleName = resources.GetString("edtRemark.Properties.AccessibleName");
            this.edtRemark.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark.Properties.AutoHeight")));
            this.edtRemark.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark.Properties.Mask.AutoComplete")));
            this.edtRemark.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark.Properties.Mask.BeepOnError")));
            this.edtRemark.Properties.Mask.EditMask = resources.GetString("edtRemark.Properties.Mask.EditMask");
            this.edtRemark.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark.Properties.Mask.IgnoreMaskBlank")));
            this.edtRemark.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark.Properties.Mask.MaskType")));
            this.edtRemark.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark.Properties.Mask.PlaceHolder")));
            this.edtRemark.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark.Properties.Mask.SaveLiteral")));
            this.edtRemark.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark.Properties.Mask.ShowPlaceHolders")));
            this.edtRemark.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtRemark.Properties.NullValuePrompt = resources.GetString("edtRemark.Properties.NullValuePrompt");
            this.edtRemark.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtRemark
            // 
            resources.ApplyResources(this.chkEdtRemark, "chkEdtRemark");
            this.chkEdtRemark.Name = "chkEdtRemark";
            this.chkEdtRemark.Properties.AccessibleDescription = resources.GetString("chkEdtRemark.Properties.AccessibleDescription");
            this.chkEdtRemark.Properties.AccessibleName = resources.GetString("chkEdtRemark.Properties.AccessibleName");
            this.chkEdtRemark.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtRemark.Properties.AutoHeight")));
            this.chkEdtRemark.Properties.Caption = resources.GetString("chkEdtRemark.Properties.Caption");
            this.chkEdtRemark.Properties.DisplayValueChecked = resources.GetString("chkEdtRemark.Properties.DisplayValueChecked");
            this.chkEdtRemark.Properties.DisplayValueGrayed = resources.GetString("chkEdtRemark.Properties.DisplayValueGrayed");
            this.chkEdtRemark.Properties.DisplayValueUnchecked = resources.GetString("chkEdtRemark.Properties.DisplayValueUnchecked");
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
            // chkEdtLocation
            // 
            resources.ApplyResources(this.chkEdtLocation, "chkEdtLocation");
            this.chkEdtLocation.Name = "chkEdtLocation";
            this.chkEdtLocation.Properties.AccessibleDescription = resources.GetString("chkEdtLocation.Properties.AccessibleDescription");
            this.chkEdtLocation.Properties.AccessibleName = resources.GetString("chkEdtLocation.Properties.AccessibleName");
            this.chkEdtLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtLocation.Properties.AutoHeight")));
            this.chkEdtLocation.Properties.Caption = resources.GetString("chkEdtLocation.Properties.Caption");
            this.chkEdtLocation.Properties.DisplayValueChecked = resources.GetString("chkEdtLocation.Properties.DisplayValueChecked");
            this.chkEdtLocation.Properties.DisplayValueGrayed = resources.GetString("chkEdtLocation.Properties.DisplayValueGrayed");
            this.chkEdtLocation.Properties.DisplayValueUnchecked = resources.GetString("chkEdtLocation.Properties.DisplayValueUnchecked");
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.txtedtUnitPrice);
            this.panelControl1.Controls.Add(this.txtedtDiscount);
            this.panelControl1.Controls.Add(this.chkedtDiscount);
            this.panelControl1.Controls.Add(this.chkedtUnitPrice);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.chkEdtProjNo);
            this.panelControl1.Controls.Add(this.chkEdtDeptNo);
            this.panelControl1.Controls.Add(this.chkEdtQty);
            this.panelControl1.Controls.Add(this.luProjNo);
            this.panelControl1.Controls.Add(this.luDeptNo);
            this.panelControl1.Controls.Add(this.edtQty);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.chkEdtItemCode);
            this.panelControl1.Controls.Add(this.luItemCode);
            this.panelControl1.Controls.Add(this.chkEdtDescription);
            this.panelControl1.Controls.Add(this.edtDescription);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.edtRemark);
            this.panelControl1.Controls.Add(this.chkEdtRemark);
            this.panelControl1.Controls.Add(this.luLocation);
            this.panelControl1.Controls.Add(this.chkEdtLocation);
            this.panelControl1.Name = "panelControl1";
            // 
            // txtedtUnitPrice
            // 
            resources.ApplyResources(this.txtedtUnitPrice, "txtedtUnitPrice");
            this.txtedtUnitPrice.Name = "txtedtUnitPrice";
            this.txtedtUnitPrice.Properties.AccessibleDescription = resources.GetString("txtedtUnitPrice.Properties.AccessibleDescription");
            this.txtedtUnitPrice.Properties.AccessibleName = resources.GetString("txtedtUnitPrice.Properties.AccessibleName");
            this.txtedtUnitPrice.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtUnitPrice.Properties.AutoHeight")));
            this.txtedtUnitPrice.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtUnitPrice.Properties.Mask.AutoComplete")));
            this.txtedtUnitPrice.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtUnitPrice.Properties.Mask.BeepOnError")));
            this.txtedtUnitPrice.Properties.Mask.EditMask = resources.GetString("txtedtUnitPrice.Properties.Mask.EditMask");
            this.txtedtUnitPrice.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtUnitPrice.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtUnitPrice.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtUnitPrice.Properties.Mask.MaskType")));
            this.txtedtUnitPrice.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtUnitPrice.Properties.Mask.PlaceHolder")));
            this.txtedtUnitPrice.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtUnitPrice.Properties.Mask.SaveLiteral")));
            this.txtedtUnitPrice.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtUnitPrice.Properties.Mask.ShowPlaceHolders")));
            this.txtedtUnitPrice.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtUnitPrice.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtUnitPrice.Properties.NullValuePrompt = resources.GetString("txtedtUnitPrice.Properties.NullValuePrompt");
            this.txtedtUnitPrice.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtUnitPrice.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtedtDiscount
            // 
            resources.ApplyResources(this.txtedtDiscount, "txtedtDiscount");
            this.txtedtDiscount.Name = "txtedtDiscount";
            this.txtedtDiscount.Properties.AccessibleDescription = resources.GetString("txtedtDiscount.Properties.AccessibleDescription");
            this.txtedtDiscount.Properties.AccessibleName = resources.GetString("txtedtDiscount.Properties.AccessibleName");
            this.txtedtDiscount.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDiscount.Properties.AutoHeight")));
            this.txtedtDiscount.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDiscount.Properties.Mask.AutoComplete")));
            this.txtedtDiscount.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDiscount.Properties.Mask.BeepOnError")));
            this.txtedtDiscount.Properties.Mask.EditMask = resources.GetString("txtedtDiscount.Properties.Mask.EditMask");
            this.txtedtDiscount.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDiscount.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDiscount.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDiscount.Properties.Mask.MaskType")));
            this.txtedtDiscount.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDiscount.Properties.Mask.PlaceHolder")));
            this.txtedtDiscount.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDiscount.Properties.Mask.SaveLiteral")));
            this.txtedtDiscount.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDiscount.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDiscount.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDiscount.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDiscount.Properties.NullValuePrompt = resources.GetString("txtedtDiscount.Properties.NullValuePrompt");
            this.txtedtDiscount.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDiscount.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkedtDiscount
            // 
            resources.ApplyResources(this.chkedtDiscount, "chkedtDiscount");
            this.chkedtDiscount.Name = "chkedtDiscount";
            this.chkedtDiscount.Properties.AccessibleDescription = resources.GetString("chkedtDiscount.Properties.AccessibleDescription");
            this.chkedtDiscount.Properties.AccessibleName = resources.GetString("chkedtDiscount.Properties.AccessibleName");
            this.chkedtDiscount.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDiscount.Properties.AutoHeight")));
            this.chkedtDiscount.Properties.Caption = resources.GetString("chkedtDiscount.Properties.Caption");
            this.chkedtDiscount.Properties.DisplayValueChecked = resources.GetString("chkedtDiscount.Properties.DisplayValueChecked");
            this.chkedtDiscount.Properties.DisplayValueGrayed = resources.GetString("chkedtDiscount.Properties.DisplayValueGrayed");
            this.chkedtDiscount.Properties.DisplayValueUnchecked = resources.GetString("chkedtDiscount.Properties.DisplayValueUnchecked");
            // 
            // chkedtUnitPrice
            // 
            resources.ApplyResources(this.chkedtUnitPrice, "chkedtUnitPrice");
            this.chkedtUnitPrice.Name = "chkedtUnitPrice";
            this.chkedtUnitPrice.Properties.AccessibleDescription = resources.GetString("chkedtUnitPrice.Properties.AccessibleDescription");
            this.chkedtUnitPrice.Properties.AccessibleName = resources.GetString("chkedtUnitPrice.Properties.AccessibleName");
            this.chkedtUnitPrice.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtUnitPrice.Properties.AutoHeight")));
            this.chkedtUnitPrice.Properties.Caption = resources.GetString("chkedtUnitPrice.Properties.Caption");
            this.chkedtUnitPrice.Properties.DisplayValueChecked = resources.GetString("chkedtUnitPrice.Properties.DisplayValueChecked");
            this.chkedtUnitPrice.Properties.DisplayValueGrayed = resources.GetString("chkedtUnitPrice.Properties.DisplayValueGrayed");
            this.chkedtUnitPrice.Properties.DisplayValueUnchecked = resources.GetString("chkedtUnitPrice.Properties.DisplayValueUnchecked");
            // 
            // FormConsignmentRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConsignmentRangeSet";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormStockDocumentBulkSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUnitPrice.Properties)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
