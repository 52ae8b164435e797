/*
 * Bulk-edits several rows of a stock assembly order tree from one modal dialog. RangeSet fills the
 * dialog from the focused node, shows it, and, on OK, writes each checked field into every
 * selected node. It then passes each node's underlying data row and the changed column names to an
 * optional callback. The dialog binds its lookups to the database in its Load handler, and the OK
 * handler keeps the dialog open until at least one field is checked and the checked numeric fields
 * parse as decimals.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using DevExpress.XtraTreeList.Nodes;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using StringId = CYDETOR.TelroNex.Manufacturing.StockAssemblyOrderStringId;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    public class FormStockAssemblyOrderRangeSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database settings from the constructor; the lookup editors are built from them only when
        /// the form loads.
        /// </summary>
        DBSetting myDBSetting;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each check box gates one editor: the Select* properties read these boxes, and RangeSet
        /// writes a column only when its box is checked.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkEdtDeptNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtDescription;
        private DevExpress.XtraEditors.CheckEdit chkEdtItemCode;
        private DevExpress.XtraEditors.CheckEdit chkEdtLocation;
        private DevExpress.XtraEditors.CheckEdit chkEdtOverheadCost;
        private DevExpress.XtraEditors.CheckEdit chkEdtProjNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtQty;
        private DevExpress.XtraEditors.CheckEdit chkEdtUnitCost;
        private DevExpress.XtraEditors.LookUpEdit luDeptNo;
        private DevExpress.XtraEditors.LookUpEdit luItemCode;
        private DevExpress.XtraEditors.LookUpEdit luLocation;
        private DevExpress.XtraEditors.LookUpEdit luProjNo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraEditors.TextEdit edtOverheadCost;
        private DevExpress.XtraEditors.TextEdit edtQty;
        private DevExpress.XtraEditors.TextEdit edtUnitCost;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAffectedRows;

        /// <summary>
        /// selectedNodes must not be null, since its Count is read unconditionally. If focusNode is
        /// null the editors start empty. The tree must be bound so that GetDataRecordByNode returns
        /// a DataRowView, or the callback cast throws. The form is read after ShowDialog returns,
        /// which does not dispose a modal form, and is disposed when the using block ends.
        /// </summary>
        public static void RangeSet(System.Windows.Forms.IWin32Window owner, TreeListNode focusNode, TreeListNodes selectedNodes, DBSetting dbSetting, FillRowValueDelegate fillRowValueDelegate)
        {
            using (FormStockAssemblyOrderRangeSet frm = new FormStockAssemblyOrderRangeSet(dbSetting))
            {
                // Prefilling happens before ShowDialog, so these values are set before Load builds
                // the lookup data sources. The node's "ItemCost" column feeds the UnitCost editor.
                if (focusNode != null)
                {
                    frm.ItemCode = focusNode["ItemCode"];
                    frm.StockLocation = focusNode["Location"];
                    frm.ProjNo = focusNode["ProjNo"];
                    frm.DeptNo = focusNode["DeptNo"];
                    frm.Qty = focusNode["Qty"];
                    frm.UnitCost = focusNode["ItemCost"];
                    frm.OverheadCost = focusNode["OverheadCost"];
                    frm.Description = focusNode["Description"];
                }
                frm.TotalRowsAffected = selectedNodes.Count;
                // Cancel, or closing the window, leaves every node unchanged.
                if (frm.ShowDialog(owner) == DialogResult.OK)
                {
                    // Two passes over the flags: the first counts the checked columns to size the
                    // array exactly, and the second fills it in the same fixed order. For example,
                    // with ItemCode and Qty checked, colCount becomes 2 and the array is
                    // {"ItemCode", "Qty"}.
                    int colCount = 0;
                    if (frm.SelectItemCode) colCount++;
                    if (frm.SelectDescription) colCount++;
                    if (frm.SelectProjNo) colCount++;
                    if (frm.SelectDeptNo) colCount++;
                    if (frm.SelectQty) colCount++;
                    if (frm.SelectUnitCost) colCount++;
                    if (frm.SelectOverheadCost) colCount++;

                    string[] bulkSetColNames = new string[colCount];
                    colCount = 0;
                    if (frm.SelectItemCode) bulkSetColNames[colCount++] = "ItemCode";
                    if (frm.SelectDescription) bulkSetColNames[colCount++] = "Description";
                    if (frm.SelectProjNo) bulkSetColNames[colCount++] = "ProjNo";
                    if (frm.SelectDeptNo) bulkSetColNames[colCount++] = "DeptNo";
                    if (frm.SelectQty) bulkSetColNames[colCount++] = "Qty";
                    if (frm.SelectUnitCost) bulkSetColNames[colCount++] = "ItemCost";
                    if (frm.SelectOverheadCost) bulkSetColNames[colCount++] = "OverheadCost";

                    // Every selected node receives the same values. The callback runs once per
                    // node, after that node's columns are assigned, so it sees the new values in
                    // the row.
                    foreach (TreeListNode node in selectedNodes)
                    {
                        if (frm.SelectItemCode) node["ItemCode"] = frm.ItemCode;
                        if (frm.SelectDescription) node["Description"] = frm.Description;
                        if (frm.SelectLocation) node["Location"] = frm.StockLocation;
                        if (frm.SelectProjNo) node["ProjNo"] = frm.ProjNo;
                        if (frm.SelectDeptNo) node["DeptNo"] = frm.DeptNo;
                        if (frm.SelectQty) node["Qty"] = frm.Qty;
                        if (frm.SelectUnitCost) node["ItemCost"] = frm.UnitCost;
                        if (frm.SelectOverheadCost) node["OverheadCost"] = frm.OverheadCost;
                        if (fillRowValueDelegate != null)
                            fillRowValueDelegate(((System.Data.DataRowView)node.TreeList.GetDataRecordByNode(node)).Row, bulkSetColNames);
                    }
                }
            }
        }

        /// <summary>
        /// InitializeComponent must run first because AfterInitializeComponent and the properties
        /// below use the designer-created controls.
        /// </summary>
        public FormStockAssemblyOrderRangeSet(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// These flags read the check boxes live, so they reflect what the user left checked when
        /// OK was accepted.
        /// </summary>
        public bool SelectItemCode { get { return chkEdtItemCode.Checked; } }
        public bool SelectLocation { get { return chkEdtLocation.Checked; } }
        public bool SelectProjNo { get { return chkEdtProjNo.Checked; } }
        public bool SelectDeptNo { get { return chkEdtDeptNo.Checked; } }
        public bool SelectQty { get { return chkEdtQty.Checked; } }
        public bool SelectUnitCost { get { return chkEdtUnitCost.Checked; } }
        public bool SelectOverheadCost { get { return chkEdtOverheadCost.Checked; } }
        public bool SelectDescription { get { return chkEdtDescription.Checked; } }

        /// <summary>
        /// The value properties pass EditValue through untyped, so a null or empty editor value is
        /// written to the node as-is.
        /// </summary>
        public object ItemCode
        {
            get { return luItemCode.EditValue; }
            set { luItemCode.EditValue = value; }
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

        public object Qty
        {
            get { return edtQty.EditValue; }
            set { edtQty.EditValue = value; }
        }

        public object UnitCost
        {
            get { return edtUnitCost.EditValue; }
            set { edtUnitCost.EditValue = value; }
        }

        public object OverheadCost
        {
            get { return edtOverheadCost.EditValue; }
            set { edtOverheadCost.EditValue = value; }
        }

        public object Description
        {
            get { return edtDescription.EditValue; }
            set { edtDescription.EditValue = value; }
        }

        /// <summary>
        /// Write-only. It formats the selected-row count into a localized message on the label; for
        /// example, 5 selected nodes pass "5" to the string lookup.
        /// </summary>
        public int TotalRowsAffected
        {
            set { lblAffectedRows.Text = Localizer.GetString(StringId.ShowMessage_TotalRowsUpdated, value.ToString()); }
        }

        /// <summary>
        /// Runs on the first show, after the constructor has stored myDBSetting. Each lookup editor
        /// gets its own data source from the database settings.
        /// </summary>
        private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon;

            ItemLookupEditBuilder.Create().BuildLookupEdit(
                luItemCode.Properties, myDBSetting);

            new LocationLookupEditBuilder().BuildLookupEdit(luLocation.Properties, myDBSetting);
            new ProjectLookupEditBuilder().BuildLookupEdit(luProjNo.Properties, myDBSetting);
            new DepartmentLookupEditBuilder().BuildLookupEdit(luDeptNo.Properties, myDBSetting);
        }

        /// <summary>
        /// The designer gives sbtnOK a DialogResult of OK, which would close the form on any click.
        /// Resetting to None first keeps the dialog open when a check below fails.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.None;

            // Requires at least one checked field; otherwise there would be nothing to apply to
            // the rows.
            if (!chkEdtItemCode.Checked && !chkEdtLocation.Checked && !chkEdtProjNo.Checked && !chkEdtDeptNo.Checked &&
                !chkEdtQty.Checked && !chkEdtUnitCost.Checked && !chkEdtDescription.Checked && !chkEdtOverheadCost.Checked)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(StringId.ErrorMessage_CheckBox));
                chkEdtLocation.Focus();
                return;
            }

            // Only checked numeric fields are validated, in the order Qty, unit cost, overhead
            // cost; the first failure shows its message, focuses that editor and stops. Any
            // exception from the decimal conversion counts as invalid input. The converted value
            // is discarded, and the raw EditValue is what RangeSet writes.
            if (chkEdtQty.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtQty.EditValue);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StringId.ErrorMessage_InvalidQty));
                    edtQty.Focus();
                    return;
                }
            }

            if (chkEdtUnitCost.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtUnitCost.EditValue);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StringId.ErrorMessage_InvalidItemCost));
                    edtUnitCost.Focus();
                    return;
                }
            }

            if (chkEdtOverheadCost.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtOverheadCost.EditValue);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StringId.ErrorMessage_InvalidOverheadCost));
                    edtOverheadCost.Focus();
                    return;
                }
            }

            // Reached only when every check passed; setting OK here closes the modal dialog and
            // makes ShowDialog return OK to RangeSet.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on explicit disposal, which the
            // using block in RangeSet triggers.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormStockAssemblyOrderRangeSet));
            this.chkEdtLocation = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.chkEdtProjNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDeptNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtQty = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtUnitCost = new DevExpress.XtraEditors.CheckEdit();
            this.luLocation = new DevExpress.XtraEditors.LookUpEdit();
            this.luProjNo = new DevExpress.XtraEditors.LookUpEdit();
            this.luDeptNo = new DevExpress.XtraEditors.LookUpEdit();
            this.edtQty = new DevExpress.XtraEditors.TextEdit();
            this.edtUnitCost = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.luItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEdtDescription = new DevExpress.XtraEditors.CheckEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.edtOverheadCost = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtOverheadCost = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtUnitCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOverheadCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtOverheadCost.Properties)).BeginInit();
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
            this.chkEdtLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtLocation.Properties.AutoHeight")));
            this.chkEdtLocation.Properties.Caption = resources.GetString("chkEdtLocation.Properties.Caption");
            this.chkEdtLocation.Properties.DisplayValueChecked = resources.GetString("chkEdtLocation.Properties.DisplayValueChecked");
            this.chkEdtLocation.Properties.DisplayValueGrayed = resources.GetString("chkEdtLocation.Properties.DisplayValueGrayed");
            this.chkEdtLocation.Properties.DisplayValueUnchecked = resources.GetString("chkEdtLocation.Properties.DisplayValueUnchecked");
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
            // chkEdtUnitCost
            // 
            resources.ApplyResources(this.chkEdtUnitCost, "chkEdtUnitCost");
            this.chkEdtUnitCost.Name = "chkEdtUnitCost";
            this.chkEdtUnitCost.Properties.AccessibleDescription = resources.GetString("chkEdtUnitCost.Properties.AccessibleDescription");
            this.chkEdtUnitCost.Properties.AccessibleName = resources.GetString("chkEdtUnitCost.Properties.AccessibleName");
            this.chkEdtUnitCost.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtUnitCost.Properties.AutoHeight")));
            this.chkEdtUnitCost.Properties.Caption = resources.GetString("chkEdtUnitCost.Properties.Caption");
            this.chkEdtUnitCost.Properties.DisplayValueChecked = resources.GetString("chkEdtUnitCost.Properties.DisplayValueChecked");
            this.chkEdtUnitCost.Properties.DisplayValueGrayed = resources.GetString("chkEdtUnitCost.Properties.DisplayValueGrayed");
            this.chkEdtUnitCost.Properties.DisplayValueUnchecked = resources.GetString("chkEdtUnitCost.Properties.DisplayValueUnchecked");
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
            // edtUnitCost
            // 
            resources.ApplyResources(this.edtUnitCost, "edtUnitCost");
            this.edtUnitCost.Name = "edtUnitCost";
            this.edtUnitCost.Properties.AccessibleDescription = resources.GetString("edtUnitCost.Properties.AccessibleDescription");
            this.edtUnitCost.Properties.AccessibleName = resources.GetString("edtUnitCost.Properties.AccessibleName");
            this.edtUnitCost.Properties.AutoHeight = ((bool)(resources.GetObject("edtUnitCost.Properties.AutoHeight")));
            this.edtUnitCost.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtUnitCost.Properties.Mask.AutoComplete")));
            this.edtUnitCost.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtUnitCost.Properties.Mask.BeepOnError")));
            this.edtUnitCost.Properties.Mask.EditMask = resources.GetString("edtUnitCost.Properties.Mask.EditMask");
            this.edtUnitCost.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtUnitCost.Properties.Mask.IgnoreMaskBlank")));
            this.edtUnitCost.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtUnitCost.Properties.Mask.MaskType")));
            this.edtUnitCost.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtUnitCost.Properties.Mask.PlaceHolder")));
            this.edtUnitCost.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtUnitCost.Properties.Mask.SaveLiteral")));
            this.edtUnitCost.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtUnitCost.Properties.Mask.ShowPlaceHolders")));
            this.edtUnitCost.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtUnitCost.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtUnitCost.Properties.NullValuePrompt = resources.GetString("edtUnitCost.Properties.NullValuePrompt");
            this.edtUnitCost.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtUnitCost.Properties.NullValuePromptShowForEmptyValue")));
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
            // edtOverheadCost
            // 
            resources.ApplyResources(this.edtOverheadCost, "edtOverheadCost");
            this.edtOverheadCost.Name = "edtOverheadCost";
            this.edtOverheadCost.Properties.AccessibleDescription = resources.GetString("edtOverheadCost.Properties.AccessibleDescription");
            this.edtOverheadCost.Properties.AccessibleName = resources.GetString("edtOverheadCost.Properties.AccessibleName");
            this.edtOverheadCost.Properties.AutoHeight = ((bool)(resources.GetObject("edtOverheadCost.Properties.AutoHeight")));
            this.edtOverheadCost.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtOverheadCost.Properties.Mask.AutoComplete")));
            this.edtOverheadCost.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtOverheadCost.Properties.Mask.BeepOnError")));
            this.edtOverheadCost.Properties.Mask.EditMask = resources.GetString("edtOverheadCost.Properties.Mask.EditMask");
            this.edtOverheadCost.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtOverheadCost.Properties.Mask.IgnoreMaskBlank")));
            this.edtOverheadCost.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtOverheadCost.Properties.Mask.MaskType")));
            this.edtOverheadCost.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtOverheadCost.Properties.Mask.PlaceHolder")));
            this.edtOverheadCost.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtOverheadCost.Properties.Mask.SaveLiteral")));
            this.edtOverheadCost.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtOverheadCost.Properties.Mask.ShowPlaceHolders")));
            this.edtOverheadCost.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtOverheadCost.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtOverheadCost.Properties.NullValuePrompt = resources.GetString("edtOverheadCost.Properties.NullValuePrompt");
            this.edtOverheadCost.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtOverheadCost.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtOverheadCost
            // 
            resources.ApplyResources(this.chkEdtOverheadCost, "chkEdtOverheadCost");
            this.chkEdtOverheadCost.Name = "chkEdtOverheadCost";
            this.chkEdtOverheadCost.Properties.AccessibleDescription = resources.GetString("chkEdtOverheadCost.Properties.AccessibleDescription");
            this.chkEdtOverheadCost.Properties.AccessibleName = resources.GetString("chkEdtOverheadCost.Properties.AccessibleName");
            this.chkEdtOverheadCost.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtOverheadCost.Properties.AutoHeight")));
            this.chkEdtOverheadCost.Properties.Caption = resources.GetString("chkEdtOverheadCost.Properties.Caption");
            this.chkEdtOverheadCost.Properties.DisplayValueChecked = resources.GetString("chkEdtOverheadCost.Properties.DisplayValueChecked");
            this.chkEdtOverheadCost.Properties.DisplayValueGrayed = resources.GetString("chkEdtOverheadCost.Properties.DisplayValueGrayed");
            this.chkEdtOverheadCost.Properties.DisplayValueUnchecked = resources.GetString("chkEdtOverheadCost.Properties.DisplayValueUnchecked");
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.edtQty);
            this.panelControl1.Controls.Add(this.luDeptNo);
            this.panelControl1.Controls.Add(this.luProjNo);
            this.panelControl1.Controls.Add(this.luLocation);
            this.panelControl1.Controls.Add(this.chkEdtUnitCost);
            this.panelControl1.Controls.Add(this.chkEdtQty);
            this.panelControl1.Controls.Add(this.chkEdtDeptNo);
            this.panelControl1.Controls.Add(this.chkEdtProjNo);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.chkEdtLocation);
            this.panelControl1.Controls.Add(this.chkEdtItemCode);
            this.panelControl1.Controls.Add(this.luItemCode);
            this.panelControl1.Controls.Add(this.chkEdtDescription);
            this.panelControl1.Controls.Add(this.edtDescription);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.edtOverheadCost);
            this.panelControl1.Controls.Add(this.chkEdtOverheadCost);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.edtUnitCost);
            this.panelControl1.Name = "panelControl1";
            // 
            // FormStockAssemblyOrderRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStockAssemblyOrderRangeSet";
            this.Load += new System.EventHandler(this.FormStockDocumentBulkSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtUnitCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOverheadCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtOverheadCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
