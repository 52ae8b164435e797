using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    public class FormDebitNoteRangeSet : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDebitNoteRangeSet));
            this.chkEdtLocation = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.chkEdtProjNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDeptNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_UnitPrice = new DevExpress.XtraEditors.CheckEdit();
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
            this.checkEdit_FOCQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_TaxType = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_Discount = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_Discount = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_FOCQty = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_TaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit_UOM = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEditUsePriceBook = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.checkEditAccNo = new DevExpress.XtraEditors.CheckEdit();
            this.luAccNo = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UnitPrice.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_FOCQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_TaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Discount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Discount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_FOCQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luAccNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEdtLocation
            // 
            resources.ApplyResources(this.chkEdtLocation, "chkEdtLocation");
            this.chkEdtLocation.Name = "chkEdtLocation";
            this.chkEdtLocation.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtLocation.Properties.Appearance.BackColor")));
            this.chkEdtLocation.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtLocation.Properties.Caption = resources.GetString("chkEdtLocation.Properties.Caption");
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
            this.chkEdtProjNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtProjNo.Properties.Appearance.BackColor")));
            this.chkEdtProjNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtProjNo.Properties.Caption = resources.GetString("chkEdtProjNo.Properties.Caption");
            // 
            // chkEdtDeptNo
            // 
            resources.ApplyResources(this.chkEdtDeptNo, "chkEdtDeptNo");
            this.chkEdtDeptNo.Name = "chkEdtDeptNo";
            this.chkEdtDeptNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.BackColor")));
            this.chkEdtDeptNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDeptNo.Properties.Caption = resources.GetString("chkEdtDeptNo.Properties.Caption");
            // 
            // chkEdtQty
            // 
            resources.ApplyResources(this.chkEdtQty, "chkEdtQty");
            this.chkEdtQty.Name = "chkEdtQty";
            this.chkEdtQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtQty.Properties.Appearance.BackColor")));
            this.chkEdtQty.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtQty.Properties.Caption = resources.GetString("chkEdtQty.Properties.Caption");
            // 
            // checkEdit_UnitPrice
            // 
            resources.ApplyResources(this.checkEdit_UnitPrice, "checkEdit_UnitPrice");
            this.checkEdit_UnitPrice.Name = "checkEdit_UnitPrice";
            this.checkEdit_UnitPrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_UnitPrice.Properties.Appearance.BackColor")));
            this.checkEdit_UnitPrice.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_UnitPrice.Properties.Caption = resources.GetString("checkEdit_UnitPrice.Properties.Caption");
            // 
            // luLocation
            // 
            resources.ApplyResources(this.luLocation, "luLocation");
            this.luLocation.Name = "luLocation";
            this.luLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luLocation.Properties.Buttons"))))});
            // 
            // luProjNo
            // 
            resources.ApplyResources(this.luProjNo, "luProjNo");
            this.luProjNo.Name = "luProjNo";
            this.luProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luProjNo.Properties.Buttons"))))});
            // 
            // luDeptNo
            // 
            resources.ApplyResources(this.luDeptNo, "luDeptNo");
            this.luDeptNo.Name = "luDeptNo";
            this.luDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDeptNo.Properties.Buttons"))))});
            // 
            // edtQty
            // 
            resources.ApplyResources(this.edtQty, "edtQty");
            this.edtQty.Name = "edtQty";
            // 
            // edtUnitPrice
            // 
            resources.ApplyResources(this.edtUnitPrice, "edtUnitPrice");
            this.edtUnitPrice.Name = "edtUnitPrice";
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
            this.chkEdtItemCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtItemCode.Properties.Appearance.BackColor")));
            this.chkEdtItemCode.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtItemCode.Properties.Caption = resources.GetString("chkEdtItemCode.Properties.Caption");
            // 
            // luItemCode
            // 
            resources.ApplyResources(this.luItemCode, "luItemCode");
            this.luItemCode.Name = "luItemCode";
            this.luItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luItemCode.Properties.Buttons"))))});
            // 
            // chkEdtDescription
            // 
            resources.ApplyResources(this.chkEdtDescription, "chkEdtDescription");
            this.chkEdtDescription.Name = "chkEdtDescription";
            this.chkEdtDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDescription.Properties.Appearance.BackColor")));
            this.chkEdtDescription.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDescription.Properties.Caption = resources.GetString("chkEdtDescription.Properties.Caption");
            // 
            // edtDescription
            // 
            resources.ApplyResources(this.edtDescription, "edtDescription");
            this.edtDescription.Name = "edtDescription";
            // 
            // lblAffectedRows
            // 
            this.lblAffectedRows.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // checkEdit_UOM
            // 
            resources.ApplyResources(this.checkEdit_UOM, "checkEdit_UOM");
            this.checkEdit_UOM.Name = "checkEdit_UOM";
            this.checkEdit_UOM.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_UOM.Properties.Appearance.BackColor")));
            this.checkEdit_UOM.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_UOM.Properties.Caption = resources.GetString("checkEdit_UOM.Properties.Caption");
            // 
            // checkEdit_FOCQty
            // 
            resources.ApplyResources(this.checkEdit_FOCQty, "checkEdit_FOCQty");
            this.checkEdit_FOCQty.Name = "checkEdit_FOCQty";
            this.checkEdit_FOCQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_FOCQty.Properties.Appearance.BackColor")));
            this.checkEdit_FOCQty.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_FOCQty.Properties.Caption = resources.GetString("checkEdit_FOCQty.Properties.Caption");
            // 
            // checkEdit_TaxType
            // 
            resources.ApplyResources(this.checkEdit_TaxType, "checkEdit_TaxType");
            this.checkEdit_TaxType.Name = "checkEdit_TaxType";
            this.checkEdit_TaxType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_TaxType.Properties.Appearance.BackColor")));
            this.checkEdit_TaxType.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_TaxType.Properties.Caption = resources.GetString("checkEdit_TaxType.Properties.Caption");
            // 
            // checkEdit_Discount
            // 
            resources.ApplyResources(this.checkEdit_Discount, "checkEdit_Discount");
            this.checkEdit_Discount.Name = "checkEdit_Discount";
            this.checkEdit_Discount.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_Discount.Properties.Appearance.BackColor")));
            this.checkEdit_Discount.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_Discount.Properties.Caption = resources.GetString("checkEdit_Discount.Properties.Caption");
            // 
            // textEdit_Discount
            // 
            resources.ApplyResources(this.textEdit_Discount, "textEdit_Discount");
            this.textEdit_Discount.Name = "textEdit_Discount";
            // 
            // textEdit_FOCQty
            // 
            resources.ApplyResources(this.textEdit_FOCQty, "textEdit_FOCQty");
            this.textEdit_FOCQty.Name = "textEdit_FOCQty";
            // 
            // lookUpEdit_TaxType
            // 
            resources.ApplyResources(this.lookUpEdit_TaxType, "lookUpEdit_TaxType");
            this.lookUpEdit_TaxType.Name = "lookUpEdit_TaxType";
            this.lookUpEdit_TaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxType.Properties.Buttons"))))});
            // 
            // lookUpEdit_UOM
            // 
            resources.ApplyResources(this.lookUpEdit_UOM, "lookUpEdit_UOM");
            this.lookUpEdit_UOM.Name = "lookUpEdit_UOM";
            this.lookUpEdit_UOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_UOM.Properties.Buttons"))))});
            // 
            // chkEditUsePriceBook
            // 
            resources.ApplyResources(this.chkEditUsePriceBook, "chkEditUsePriceBook");
            this.chkEditUsePriceBook.Name = "chkEditUsePriceBook";
            this.chkEditUsePriceBook.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEditUsePriceBook.Properties.Appearance.BackColor")));
            this.chkEditUsePriceBook.Properties.Appearance.Options.UseBackColor = true;
            this.chkEditUsePriceBook.Properties.Caption = resources.GetString("chkEditUsePriceBook.Properties.Caption");
            this.chkEditUsePriceBook.CheckedChanged += new System.EventHandler(this.chkEditUsePriceBook_CheckedChanged);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.checkEdit_Discount);
            this.panelControl1.Controls.Add(this.textEdit_Discount);
            this.panelControl1.Controls.Add(this.edtDescription);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.edtUnitPrice);
            this.panelControl1.Controls.Add(this.chkEdtLocation);
            this.panelControl1.Controls.Add(this.luProjNo);
            this.panelControl1.Controls.Add(this.textEdit_FOCQty);
            this.panelControl1.Controls.Add(this.lookUpEdit_TaxType);
            this.panelControl1.Controls.Add(this.lookUpEdit_UOM);
            this.panelControl1.Controls.Add(this.chkEditUsePriceBook);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.chkEdtItemCode);
            this.panelControl1.Controls.Add(this.luItemCode);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.chkEdtProjNo);
            this.panelControl1.Controls.Add(this.chkEdtDeptNo);
            this.panelControl1.Controls.Add(this.chkEdtQty);
            this.panelControl1.Controls.Add(this.checkEdit_UnitPrice);
            this.panelControl1.Controls.Add(this.luLocation);
            this.panelControl1.Controls.Add(this.checkEdit_UOM);
            this.panelControl1.Controls.Add(this.luDeptNo);
            this.panelControl1.Controls.Add(this.edtQty);
            this.panelControl1.Controls.Add(this.checkEdit_FOCQty);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.checkEdit_TaxType);
            this.panelControl1.Controls.Add(this.checkEditAccNo);
            this.panelControl1.Controls.Add(this.luAccNo);
            this.panelControl1.Controls.Add(this.chkEdtDescription);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // checkEditAccNo
            // 
            resources.ApplyResources(this.checkEditAccNo, "checkEditAccNo");
            this.checkEditAccNo.Name = "checkEditAccNo";
            this.checkEditAccNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditAccNo.Properties.Appearance.BackColor")));
            this.checkEditAccNo.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditAccNo.Properties.Caption = resources.GetString("checkEditAccNo.Properties.Caption");
            // 
            // luAccNo
            // 
            resources.ApplyResources(this.luAccNo, "luAccNo");
            this.luAccNo.Name = "luAccNo";
            this.luAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luAccNo.Properties.Buttons"))))});
            // 
            // FormDebitNoteRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDebitNoteRangeSet";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormStockDocumentBulkSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UnitPrice.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_FOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_TaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Discount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Discount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_FOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luAccNo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        public static void RangeSet(IWin32Window owner, GridView gridView, DebitNote document, List<string> noUOMItemCodeList)
        {
            if (gridView.RowCount < 1)
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(DebitNoteStringId.InfoMessage_NoItem));
                return;
            }

            ModuleController module = LicenseControl.ModuleControl.GetOrCreate(document.Command.DBSetting).ModuleController;

            bool usedTaxType = document.Command.DBReg.GetBoolean(new UseTaxType());
            myAllowRunTaxType = document.IsAllowRunTaxType;
            DBSetting dbsetting = document.Command.DBSetting;


            bool accessAllowupdateTaxType = document.UserAuthentication.AccessRight.IsAccessible(TelroNex.Authentication.AccessRightStringId.AllowUpdateTaxType.ToString());
            bool allowEditUnitPrice = SystemOptionPolicy.GetOrCreate(document.Command.DBSetting).DebitNoteSystemOptionPolicy.CanEditUnitPrice;

            int[] selectedRows = gridView.GetSelectedRows();
            List<string> selectedItemCodeList = new List<string>(selectedRows.Length);
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow rowView = gridView.GetDataRow(selectedRows[i]);
                if (rowView != null)
                {
                    selectedItemCodeList.Add(rowView["ItemCode"].ToString());
                }
            }

            using (FormDebitNoteRangeSet formSet = new FormDebitNoteRangeSet(dbsetting, selectedItemCodeList))
            {
                DataRow focusedRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (focusedRow != null)
                {
                    formSet.AccNo = focusedRow["AccNo"];

                    formSet.ItemCode = focusedRow["ItemCode"];
                    formSet.Qty = focusedRow["Qty"];
                    formSet.UnitPrice = focusedRow["UnitPrice"];
                    formSet.Description = focusedRow["Description"];
                    formSet.UOM = focusedRow["UOM"];
                    formSet.Discount = focusedRow["Discount"];
                    if (module.MultiLocationStock.Enable)
                    {
                        formSet.StockLocation = focusedRow["Location"];
                    }
                    if (module.Project.Enable)
                    {
                        formSet.ProjNo = focusedRow["ProjNo"];
                    }
                    if (module.Department.Enable)
                    {
                        formSet.DeptNo = focusedRow["DeptNo"];
                    }
                    if (module.FOC.Enable)
                    {
                        formSet.FOCQty = focusedRow["FOCQty"];
                    }
                    if (usedTaxType && myAllowRunTaxType && accessAllowupdateTaxType)
                    {
                        formSet.TaxType = focusedRow["TaxType"];
                    }
                    formSet.textEdit_Discount.Properties.MaxLength = document.DataTableDetail.Columns["Discount"].MaxLength;
                    formSet.edtDescription.Properties.MaxLength = document.DataTableDetail.Columns["Description"].MaxLength;
                }
                formSet.TotalRowsAffected = gridView.SelectedRowsCount;
                if (formSet.ShowDialog(owner) == DialogResult.OK)
                {
                    gridView.BeginUpdate();
                    document.DisableCalcNetTotal();
                    try
                    {
                        int[] rowHandles = gridView.GetSelectedRows();
                        if (rowHandles == null || rowHandles.Length == 0)
                        {
                            if (gridView.FocusedRowHandle >= 0)
                            {
                                rowHandles = new int[] { gridView.FocusedRowHandle };
                            }
                        }

                        ColumnLockEntity headerColumnLockEntity = TelroNex.Common.ColumnLock.GetOrCreate(dbsetting).GetColumnLockEntity("DN", ColumnLockDetailType.Normal);
                        ColumnLockEntity columnLockEntity = null;

                        StockPrice obj_StockPrice = StockPrice.Create(dbsetting);
                        foreach (int rowHandle in rowHandles)
                        {
                            DataRow row = gridView.GetDataRow(rowHandle);
                            columnLockEntity = null;
                            if (row != null)
                            {
                                if (row["DtlType"].ToString() == "N" || row["DtlType"].ToString() == "P")
                                {
                                    if (row["DtlType"].ToString() == "N")
                                    {
                                        columnLockEntity = headerColumnLockEntity;
                                    }

                                    if (formSet.SelectAccNo)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("AccNo")) { row["AccNo"] = formSet.AccNo; }
                                    }

                                    if (formSet.SelectItemCode)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("ItemCode")) { row["ItemCode"] = formSet.ItemCode; }
                                    }

                                    if (formSet.SelectDescription)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Description")) { row["Description"] = formSet.Description; }
                                    }

                                    if (formSet.SelectLocation)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Location")) { row["Location"] = formSet.StockLocation; }
                                    }

                                    if (formSet.SelectProjNo)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("ProjNo")) { row["ProjNo"] = formSet.ProjNo; }
                                    }

                                    if (formSet.SelectDeptNo)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("DeptNo")) { row["DeptNo"] = formSet.DeptNo; }
                                    }

                                    if (formSet.SelectQty)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Qty")) { row["Qty"] = formSet.Qty; }
                                    }

                                    if (formSet.SelectUnitPrice && (columnLockEntity == null || !columnLockEntity.IsLock("UnitPrice")) && allowEditUnitPrice)
                                    {
                                        if (!formSet.SelectPriceBook)
                                        {
                                            row["UnitPrice"] = formSet.UnitPrice;
                                        }
                                        else
                                        {
                                            UnitPriceInfo objUnitPriceInfo = obj_StockPrice.GetPriceBookUnitPriceInfo((string)document.DebtorCode, row["ItemCode"].ToString(), row["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(row["Qty"]), (decimal)document.CurrencyRate, true, true);
                                            if (objUnitPriceInfo != null)
                                            {
                                                row["UnitPrice"] = CYDETOR.Data.Convert.ToDBObject(objUnitPriceInfo.UnitPrice);
                                            }
                                        }
                                    }

                                    if (formSet.SelectDiscount)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Discount"))
                                        {
                                            if (!formSet.SelectPriceBook)
                                            {
                                                row["Discount"] = formSet.Discount;
                                            }
                                            else
                                            {
                                                UnitPriceInfo objUnitPriceInfo = obj_StockPrice.GetPriceBookUnitPriceInfo((string)document.DebtorCode, row["ItemCode"].ToString(), row["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(row["Qty"]), (decimal)document.CurrencyRate, true, true);
                                                if (objUnitPriceInfo != null)
                                                {
                                                    row["Discount"] = CYDETOR.Data.Convert.ToDBObject(objUnitPriceInfo.Discount);
                                                }
                                            }
                                        }
                                    }

                                    if (formSet.SelectFOCQty)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("FOCQty")) { row["FOCQty"] = formSet.FOCQty; }
                                    }

                                    if (formSet.SelectTaxType)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("TaxType")) { row["TaxType"] = formSet.TaxType; }
                                    }

                                    if (formSet.SelectUOM)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("UOM"))
                                        {
                                            if (row["ItemCode"] != DBNull.Value)
                                            {

                                                if ((int)dbsetting.ExecuteScalar("SELECT COUNT(*) FROM ItemUOM WHERE ItemCode=? AND UOM=?",
                                                    row["ItemCode"], formSet.UOM) > 0
                                                    )
                                                {
                                                    row["UOM"] = formSet.UOM;
                                                }
                                                else
                                                {
                                                    noUOMItemCodeList.Add(row["ItemCode"].ToString());
                                                }
                                            }
                                        }
                                    }

                                    row.EndEdit();
                                }
                            }
                        }
                    }
                    finally
                    {
                        document.EnableCalcNetTotal();
                        gridView.EndUpdate();
                    }
                }
            }
        }


        DevExpress.XtraEditors.CheckEdit checkEdit_Discount;
        DevExpress.XtraEditors.CheckEdit checkEdit_FOCQty;
        DevExpress.XtraEditors.CheckEdit checkEdit_TaxType;
        DevExpress.XtraEditors.CheckEdit checkEdit_UnitPrice;
        DevExpress.XtraEditors.CheckEdit checkEdit_UOM;
        DevExpress.XtraEditors.CheckEdit checkEditAccNo;
        DevExpress.XtraEditors.CheckEdit chkEditUsePriceBook;
        DevExpress.XtraEditors.CheckEdit chkEdtDeptNo;
        DevExpress.XtraEditors.CheckEdit chkEdtDescription;
        DevExpress.XtraEditors.CheckEdit chkEdtItemCode;
        DevExpress.XtraEditors.CheckEdit chkEdtLocation;
        DevExpress.XtraEditors.CheckEdit chkEdtProjNo;
        DevExpress.XtraEditors.CheckEdit chkEdtQty;
        DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxType;
        DevExpress.XtraEditors.LookUpEdit lookUpEdit_UOM;
        DevExpress.XtraEditors.LookUpEdit luAccNo;
        DevExpress.XtraEditors.LookUpEdit luDeptNo;
        DevExpress.XtraEditors.LookUpEdit luItemCode;
        DevExpress.XtraEditors.LookUpEdit luLocation;
        DevExpress.XtraEditors.LookUpEdit luProjNo;
        DevExpress.XtraEditors.PanelControl panelControl1;
        DevExpress.XtraEditors.SimpleButton sbtnCancel;
        DevExpress.XtraEditors.SimpleButton sbtnOK;
        DevExpress.XtraEditors.TextEdit edtDescription;
        DevExpress.XtraEditors.TextEdit edtQty;
        DevExpress.XtraEditors.TextEdit edtUnitPrice;
        DevExpress.XtraEditors.TextEdit textEdit_Discount;
        DevExpress.XtraEditors.TextEdit textEdit_FOCQty;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label lblAffectedRows;

        DBSetting myDBSetting;
        List<string> myItemCodeList;

        protected DecimalSetting myDecimalSetting;

        public FormDebitNoteRangeSet(DBSetting dbSetting, List<string> itemCodeList)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.myDBSetting = dbSetting;
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            this.myItemCodeList = itemCodeList;
        }

        public bool SelectAccNo
        {
            get { return this.checkEditAccNo.Checked; }
        }

        public bool SelectItemCode
        {
            get { return this.chkEdtItemCode.Checked; }
        }

        public bool SelectLocation
        {
            get { return this.chkEdtLocation.Checked; }
        }

        public bool SelectProjNo
        {
            get { return this.chkEdtProjNo.Checked; }
        }

        public bool SelectDeptNo
        {
            get { return this.chkEdtDeptNo.Checked; }
        }

        public bool SelectQty
        {
            get { return this.chkEdtQty.Checked; }
        }

        public bool SelectUnitPrice
        {
            get { return this.checkEdit_UnitPrice.Checked; }
        }

        public bool SelectPriceBook
        {
            get { return this.chkEditUsePriceBook.Checked; }
        }

        public bool SelectDescription
        {
            get { return this.chkEdtDescription.Checked; }
        }

        public bool SelectUOM
        {
            get { return this.checkEdit_UOM.Checked; }
        }

        public bool SelectTaxType
        {
            get { return this.checkEdit_TaxType.Checked; }
        }

       public bool SelectFOCQty
        {
            get { return this.checkEdit_FOCQty.Checked; }
        }

        public bool SelectDiscount
        {
            get { return this.checkEdit_Discount.Checked; }
        }

        public object AccNo
        {
            get { return luAccNo.EditValue; }
            set { luAccNo.EditValue = value; }
        }

        public object ItemCode
        {
            get { return luItemCode.EditValue; }
            set { luItemCode.EditValue = value; }
        }

        public object UOM
        {
            get { return lookUpEdit_UOM.EditValue; }
            set { lookUpEdit_UOM.EditValue = value; }
        }

        public object TaxType
        {
            get { return lookUpEdit_TaxType.EditValue; }
            set { lookUpEdit_TaxType.EditValue = value; }
        }

        public object FOCQty
        {
            get { return this.textEdit_FOCQty.EditValue; }
            set
            {
                if (value != DBNull.Value)
                {
                    this.textEdit_FOCQty.EditValue = this.myDecimalSetting.RoundQuantity(value);
                }
                else
                {
                    this.textEdit_FOCQty.EditValue = value;
                }
            }
        }

        public object Discount
        {
            get { return textEdit_Discount.EditValue; }
            set { textEdit_Discount.EditValue = value; }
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
            set
            {
                if (value != DBNull.Value)
                {
                    this.edtQty.EditValue = this.myDecimalSetting.RoundQuantity(value);
                }
                else
                {
                    this.edtQty.EditValue = value;
                }
            }
        }

        public object UnitPrice
        {
            get { return edtUnitPrice.EditValue; }
            set
            {
                if (value != DBNull.Value)
                {
                    this.edtUnitPrice.EditValue = this.myDecimalSetting.RoundCost(value);
                }
                else
                {
                    this.edtUnitPrice.EditValue = value;
                }
            }
        }

        public object Description
        {
            get { return edtDescription.EditValue; }
            set { edtDescription.EditValue = value; }
        }

        public int TotalRowsAffected
        {
            set
            {
                lblAffectedRows.Text = Localizer.GetString(DebitNoteStringId.ErrorMessage_AffectedRows, value.ToString());
            }
        }

        private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
        {
            new NormalAccountLookupEditBuilder().BuildLookupEdit(this.luAccNo.Properties, this.myDBSetting);

            ItemLookupEditBuilder.Create().BuildLookupEdit(this.luItemCode.Properties, this.myDBSetting);
            new LocationLookupEditBuilder().BuildLookupEdit(this.luLocation.Properties, this.myDBSetting);
            new ProjectLookupEditBuilder().BuildLookupEdit(this.luProjNo.Properties, this.myDBSetting);
            new TelroNex.XtraUtils.LookupEditBuilder.DepartmentLookupEditBuilder().BuildLookupEdit(this.luDeptNo.Properties, this.myDBSetting);
            ItemUOMLookupEditBuilder objItemUOMLookupEditBuilder = new ItemUOMLookupEditBuilder();
            objItemUOMLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_UOM.Properties, this.myDBSetting);
            objItemUOMLookupEditBuilder.FilterItemCodeUOMList(this.myItemCodeList);

            new TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.DebitNote).BuildLookupEdit(this.lookUpEdit_TaxType.Properties, this.myDBSetting);

            DBRegistry dbReg = DBRegistry.Create(this.myDBSetting);
            ModuleController module = LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
            bool usedTaxType = dbReg.GetBoolean(new UseTaxType());

            bool accessAllowupdateTaxType = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).AccessRight.IsAccessible(TelroNex.Authentication.AccessRightStringId.AllowUpdateTaxType.ToString());
            this.chkEdtLocation.Enabled = module.MultiLocationStock.Enable;
            this.luLocation.Enabled = module.MultiLocationStock.Enable;
            this.chkEdtProjNo.Enabled = module.Project.Enable;
            this.luProjNo.Enabled = module.Project.Enable;
            this.chkEdtDeptNo.Enabled = module.Department.Enable;
            this.luDeptNo.Enabled = module.Department.Enable;
            this.checkEdit_FOCQty.Enabled = module.FOC.Enable;
            this.textEdit_FOCQty.Enabled = module.FOC.Enable;
            this.checkEdit_TaxType.Enabled = usedTaxType && myAllowRunTaxType && accessAllowupdateTaxType;
            this.lookUpEdit_TaxType.Enabled = usedTaxType && myAllowRunTaxType && accessAllowupdateTaxType;
        }

        static bool myAllowRunTaxType = true;
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.None;

            if (!checkEditAccNo.Checked
                && !chkEdtItemCode.Checked
                && !chkEdtLocation.Checked
                && !chkEdtProjNo.Checked
                && !chkEdtDeptNo.Checked
                && !chkEdtQty.Checked
                && !checkEdit_UnitPrice.Checked
                && !chkEdtDescription.Checked
                && !checkEdit_Discount.Checked
                && !checkEdit_FOCQty.Checked
                && !checkEdit_TaxType.Checked
                && !checkEdit_UOM.Checked)
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(this, Localizer.GetString(DebitNoteStringId.InfoMessage_TickCheckBoxToUpdate));
                chkEdtLocation.Focus();
                return;
            }

            if (chkEdtQty.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(this.edtQty.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DebitNoteStringId.ErrorMessage_InvalidQty));
                    edtQty.Focus();
                    return;
                }
            }

            if (checkEdit_FOCQty.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(this.textEdit_FOCQty.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DebitNoteStringId.ErrorMessage_InvalidQty));
                    textEdit_FOCQty.Focus();
                    return;
                }
            }
            if (checkEdit_UnitPrice.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(this.edtUnitPrice.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DebitNoteStringId.ErrorMessage_InvalidUnitPrice));
                    edtUnitPrice.Focus();
                    return;
                }
            }
          
            this.DialogResult = DialogResult.OK;
        }

        private void chkEditUsePriceBook_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEditUsePriceBook.Checked == true)
            {
                edtUnitPrice.Enabled = false;
            }
            else
            {
                edtUnitPrice.Enabled = true;
            }
        }
    }
}
