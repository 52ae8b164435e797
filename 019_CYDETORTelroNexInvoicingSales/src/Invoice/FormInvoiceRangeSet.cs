/*
 * A modal dialog that writes chosen field values into many invoice detail rows at once. RangeSet
 * gathers the item codes of the selected grid rows, builds the form, seeds its editors from the
 * focused row and shows it. The Load handler fills the lookups and enables editors from module
 * switches, the tax-type setting and the bulk-set access right. On OK, sbtnOK_Click requires at
 * least one ticked box and numeric quantities and price. RangeSet then copies each ticked value
 * into every selected N or P row, skipping columns that row's column lock marks as locked. The
 * static myAllowRunTaxType is set in RangeSet before the form exists and is read later in Load, so
 * that order matters.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.RegistryID;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Tax;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Convert = CYDETOR.Data.Convert;

    public class FormInvoiceRangeSet : XtraForm
    {
        /// <summary>
        /// Static, so it is shared by every instance. RangeSet overwrites it from the document
        /// before creating the dialog, and FormStockDocumentBulkSet_Load reads it to decide whether
        /// the tax type editors are enabled.
        /// </summary>
        private static bool myAllowRunTaxType = true;
        private IContainer components;
        private CheckEdit checkEdit_Discount;
        private CheckEdit checkEdit_FOCQty;
        private CheckEdit checkEdit_TaxType;
        private CheckEdit checkEdit_UnitPrice;
        private CheckEdit checkEdit_UOM;
        private CheckEdit checkEditAccNo;
        private CheckEdit chkEditUsePriceBook;
        private CheckEdit chkEdtDeliveryDate;
        private CheckEdit chkEdtDeptNo;
        private CheckEdit chkEdtDescription;
        private CheckEdit chkEdtEstimatedDeliveryDate;
        private CheckEdit chkEdtItemCode;
        private CheckEdit chkEdtLocation;
        private CheckEdit chkEdtProjNo;
        private CheckEdit chkEdtQty;
        private CheckEdit chkEdtYourPODate;
        private CheckEdit chkEdtYourPONo;
        private DateEdit dateEdtDeliveryDate;
        private DateEdit dateEdtYourPODate;
        private LookUpEdit lookUpEdit_TaxType;
        private LookUpEdit lookUpEdit_UOM;
        private LookUpEdit luAccNo;
        private LookUpEdit luDeptNo;
        private LookUpEdit luItemCode;
        private LookUpEdit luLocation;
        private LookUpEdit luProjNo;
        private PanelControl panelControl1;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnOK;
        private TextEdit edtDescription;
        private TextEdit edtQty;
        private TextEdit edtUnitPrice;
        private TextEdit textEdit_Discount;
        private TextEdit textEdit_EstimatedDeliveryDate;
        private TextEdit textEdit_FOCQty;
        private TextEdit txtEditYourPONo;
        private Label label1;
        private Label lblAffectedRows;
        private CheckEdit chkEdtTaxPermitNo;
        private TextEdit edtTaxPermitNo;
        private CheckEdit chkEdtTaxExportCountry;
        private TextEdit edtTaxExportCountry;
        /// <summary>
        /// Set by the constructor and used by the Load handler to build every lookup and to read
        /// the registry, module and access settings.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Item codes of the rows selected when the dialog opened. Load passes them to the UOM
        /// lookup builder.
        /// </summary>
        private List<string> myItemCodeList;
        /// <summary>
        /// Supplies the rounding applied by the Qty, FOCQty and UnitPrice setters. It is assigned
        /// after InitializeComponent, so those setters must not run before the constructor
        /// finishes.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every editor from the form's resource file and places them all on panelControl1.
        /// It wires three handlers: OK click, price book toggle and form Load. The OK button's
        /// DialogResult is OK, but the click handler resets it to None first so that a failed check
        /// keeps the dialog open.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInvoiceRangeSet));
            chkEdtLocation = new CheckEdit();
            label1 = new Label();
            chkEdtProjNo = new CheckEdit();
            chkEdtDeptNo = new CheckEdit();
            chkEdtQty = new CheckEdit();
            checkEdit_UnitPrice = new CheckEdit();
            luLocation = new LookUpEdit();
            luProjNo = new LookUpEdit();
            luDeptNo = new LookUpEdit();
            edtQty = new TextEdit();
            edtUnitPrice = new TextEdit();
            sbtnOK = new SimpleButton();
            sbtnCancel = new SimpleButton();
            chkEdtItemCode = new CheckEdit();
            luItemCode = new LookUpEdit();
            chkEdtDescription = new CheckEdit();
            edtDescription = new TextEdit();
            lblAffectedRows = new Label();
            checkEdit_UOM = new CheckEdit();
            checkEdit_FOCQty = new CheckEdit();
            checkEdit_TaxType = new CheckEdit();
            checkEdit_Discount = new CheckEdit();
            textEdit_Discount = new TextEdit();
            textEdit_FOCQty = new TextEdit();
            lookUpEdit_TaxType = new LookUpEdit();
            lookUpEdit_UOM = new LookUpEdit();
            chkEdtYourPODate = new CheckEdit();
            dateEdtYourPODate = new DateEdit();
            chkEdtDeliveryDate = new CheckEdit();
            txtEditYourPONo = new TextEdit();
            chkEdtYourPONo = new CheckEdit();
            chkEditUsePriceBook = new CheckEdit();
            panelControl1 = new PanelControl();
            chkEdtEstimatedDeliveryDate = new CheckEdit();
            dateEdtDeliveryDate = new DateEdit();
            textEdit_EstimatedDeliveryDate = new TextEdit();
            checkEditAccNo = new CheckEdit();
            luAccNo = new LookUpEdit();
            chkEdtTaxExportCountry = new CheckEdit();
            edtTaxExportCountry = new TextEdit();
            chkEdtTaxPermitNo = new CheckEdit();
            edtTaxPermitNo = new TextEdit();
            chkEdtLocation.Properties.BeginInit();
            chkEdtProjNo.Properties.BeginInit();
            chkEdtDeptNo.Properties.BeginInit();
            chkEdtQty.Properties.BeginInit();
            checkEdit_UnitPrice.Properties.BeginInit();
            luLocation.Properties.BeginInit();
            luProjNo.Properties.BeginInit();
            luDeptNo.Properties.BeginInit();
            edtQty.Properties.BeginInit();
            edtUnitPrice.Properties.BeginInit();
            chkEdtItemCode.Properties.BeginInit();
            luItemCode.Properties.BeginInit();
            chkEdtDescription.Properties.BeginInit();
            edtDescription.Properties.BeginInit();
            checkEdit_UOM.Properties.BeginInit();
            checkEdit_FOCQty.Properties.BeginInit();
            checkEdit_TaxType.Properties.BeginInit();
            checkEdit_Discount.Properties.BeginInit();
            textEdit_Discount.Properties.BeginInit();
            textEdit_FOCQty.Properties.BeginInit();
            lookUpEdit_TaxType.Properties.BeginInit();
            lookUpEdit_UOM.Properties.BeginInit();
            chkEdtYourPODate.Properties.BeginInit();
            dateEdtYourPODate.Properties.CalendarTimeProperties.BeginInit();
            dateEdtYourPODate.Properties.BeginInit();
            chkEdtDeliveryDate.Properties.BeginInit();
            txtEditYourPONo.Properties.BeginInit();
            chkEdtYourPONo.Properties.BeginInit();
            chkEditUsePriceBook.Properties.BeginInit();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            chkEdtEstimatedDeliveryDate.Properties.BeginInit();
            dateEdtDeliveryDate.Properties.CalendarTimeProperties.BeginInit();
            dateEdtDeliveryDate.Properties.BeginInit();
            textEdit_EstimatedDeliveryDate.Properties.BeginInit();
            checkEditAccNo.Properties.BeginInit();
            luAccNo.Properties.BeginInit();
            chkEdtTaxExportCountry.Properties.BeginInit();
            edtTaxExportCountry.Properties.BeginInit();
            chkEdtTaxPermitNo.Properties.BeginInit();
            edtTaxPermitNo.Properties.BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(chkEdtLocation, "chkEdtLocation");
            chkEdtLocation.Name = "chkEdtLocation";
            chkEdtLocation.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtLocation.Properties.Appearance.BackColor");
            chkEdtLocation.Properties.Appearance.Options.UseBackColor = true;
            chkEdtLocation.Properties.Caption = resources.GetString("chkEdtLocation.Properties.Caption");
            resources.ApplyResources(label1, "label1");
            label1.BackColor = Color.Transparent;
            label1.Name = "label1";
            resources.ApplyResources(chkEdtProjNo, "chkEdtProjNo");
            chkEdtProjNo.Name = "chkEdtProjNo";
            chkEdtProjNo.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtProjNo.Properties.Appearance.BackColor");
            chkEdtProjNo.Properties.Appearance.Options.UseBackColor = true;
            chkEdtProjNo.Properties.Caption = resources.GetString("chkEdtProjNo.Properties.Caption");
            resources.ApplyResources(chkEdtDeptNo, "chkEdtDeptNo");
            chkEdtDeptNo.Name = "chkEdtDeptNo";
            chkEdtDeptNo.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtDeptNo.Properties.Appearance.BackColor");
            chkEdtDeptNo.Properties.Appearance.Options.UseBackColor = true;
            chkEdtDeptNo.Properties.Caption = resources.GetString("chkEdtDeptNo.Properties.Caption");
            resources.ApplyResources(chkEdtQty, "chkEdtQty");
            chkEdtQty.Name = "chkEdtQty";
            chkEdtQty.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtQty.Properties.Appearance.BackColor");
            chkEdtQty.Properties.Appearance.Options.UseBackColor = true;
            chkEdtQty.Properties.Caption = resources.GetString("chkEdtQty.Properties.Caption");
            resources.ApplyResources(checkEdit_UnitPrice, "checkEdit_UnitPrice");
            checkEdit_UnitPrice.Name = "checkEdit_UnitPrice";
            checkEdit_UnitPrice.Properties.Appearance.BackColor = (Color)resources.GetObject("checkEdit_UnitPrice.Properties.Appearance.BackColor");
            checkEdit_UnitPrice.Properties.Appearance.Options.UseBackColor = true;
            checkEdit_UnitPrice.Properties.Caption = resources.GetString("checkEdit_UnitPrice.Properties.Caption");
            resources.ApplyResources(luLocation, "luLocation");
            luLocation.Name = "luLocation";
            luLocation.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("luLocation.Properties.Buttons")) });
            resources.ApplyResources(luProjNo, "luProjNo");
            luProjNo.Name = "luProjNo";
            luProjNo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("luProjNo.Properties.Buttons")) });
            resources.ApplyResources(luDeptNo, "luDeptNo");
            luDeptNo.Name = "luDeptNo";
            luDeptNo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("luDeptNo.Properties.Buttons")) });
            resources.ApplyResources(edtQty, "edtQty");
            edtQty.Name = "edtQty";
            resources.ApplyResources(edtUnitPrice, "edtUnitPrice");
            edtUnitPrice.Name = "edtUnitPrice";
            sbtnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(sbtnOK, "sbtnOK");
            sbtnOK.Name = "sbtnOK";
            sbtnOK.Click += new EventHandler(sbtnOK_Click);
            sbtnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(sbtnCancel, "sbtnCancel");
            sbtnCancel.Name = "sbtnCancel";
            resources.ApplyResources(chkEdtItemCode, "chkEdtItemCode");
            chkEdtItemCode.Name = "chkEdtItemCode";
            chkEdtItemCode.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtItemCode.Properties.Appearance.BackColor");
            chkEdtItemCode.Properties.Appearance.Options.UseBackColor = true;
            chkEdtItemCode.Properties.Caption = resources.GetString("chkEdtItemCode.Properties.Caption");
            resources.ApplyResources(luItemCode, "luItemCode");
            luItemCode.Name = "luItemCode";
            luItemCode.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("luItemCode.Properties.Buttons")) });
            resources.ApplyResources(chkEdtDescription, "chkEdtDescription");
            chkEdtDescription.Name = "chkEdtDescription";
            chkEdtDescription.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtDescription.Properties.Appearance.BackColor");
            chkEdtDescription.Properties.Appearance.Options.UseBackColor = true;
            chkEdtDescription.Properties.Caption = resources.GetString("chkEdtDescription.Properties.Caption");
            resources.ApplyResources(edtDescription, "edtDescription");
            edtDescription.Name = "edtDescription";
            lblAffectedRows.BackColor = Color.Transparent;
            resources.ApplyResources(lblAffectedRows, "lblAffectedRows");
            lblAffectedRows.Name = "lblAffectedRows";
            resources.ApplyResources(checkEdit_UOM, "checkEdit_UOM");
            checkEdit_UOM.Name = "checkEdit_UOM";
            checkEdit_UOM.Properties.Appearance.BackColor = (Color)resources.GetObject("checkEdit_UOM.Properties.Appearance.BackColor");
            checkEdit_UOM.Properties.Appearance.Options.UseBackColor = true;
            checkEdit_UOM.Properties.Caption = resources.GetString("checkEdit_UOM.Properties.Caption");
            resources.ApplyResources(checkEdit_FOCQty, "checkEdit_FOCQty");
            checkEdit_FOCQty.Name = "checkEdit_FOCQty";
            checkEdit_FOCQty.Properties.Appearance.BackColor = (Color)resources.GetObject("checkEdit_FOCQty.Properties.Appearance.BackColor");
            checkEdit_FOCQty.Properties.Appearance.Options.UseBackColor = true;
            checkEdit_FOCQty.Properties.Caption = resources.GetString("checkEdit_FOCQty.Properties.Caption");
            resources.ApplyResources(checkEdit_TaxType, "checkEdit_TaxType");
            checkEdit_TaxType.Name = "checkEdit_TaxType";
            checkEdit_TaxType.Properties.Appearance.BackColor = (Color)resources.GetObject("checkEdit_TaxType.Properties.Appearance.BackColor");
            checkEdit_TaxType.Properties.Appearance.Options.UseBackColor = true;
            checkEdit_TaxType.Properties.Caption = resources.GetString("checkEdit_TaxType.Properties.Caption");
            resources.ApplyResources(checkEdit_Discount, "checkEdit_Discount");
            checkEdit_Discount.Name = "checkEdit_Discount";
            checkEdit_Discount.Properties.Appearance.BackColor = (Color)resources.GetObject("checkEdit_Discount.Properties.Appearance.BackColor");
            checkEdit_Discount.Properties.Appearance.Options.UseBackColor = true;
            checkEdit_Discount.Properties.Caption = resources.GetString("checkEdit_Discount.Properties.Caption");
            resources.ApplyResources(textEdit_Discount, "textEdit_Discount");
            textEdit_Discount.Name = "textEdit_Discount";
            resources.ApplyResources(textEdit_FOCQty, "textEdit_FOCQty");
            textEdit_FOCQty.Name = "textEdit_FOCQty";
            resources.ApplyResources(lookUpEdit_TaxType, "lookUpEdit_TaxType");
            lookUpEdit_TaxType.Name = "lookUpEdit_TaxType";
            lookUpEdit_TaxType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("lookUpEdit_TaxType.Properties.Buttons")) });
            resources.ApplyResources(lookUpEdit_UOM, "lookUpEdit_UOM");
            lookUpEdit_UOM.Name = "lookUpEdit_UOM";
            lookUpEdit_UOM.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("lookUpEdit_UOM.Properties.Buttons")) });
            resources.ApplyResources(chkEdtYourPODate, "chkEdtYourPODate");
            chkEdtYourPODate.Name = "chkEdtYourPODate";
            chkEdtYourPODate.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtYourPODate.Properties.Appearance.BackColor");
            chkEdtYourPODate.Properties.Appearance.Options.UseBackColor = true;
            chkEdtYourPODate.Properties.Caption = resources.GetString("chkEdtYourPODate.Properties.Caption");
            resources.ApplyResources(dateEdtYourPODate, "dateEdtYourPODate");
            dateEdtYourPODate.Name = "dateEdtYourPODate";
            dateEdtYourPODate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("dateEdtYourPODate.Properties.Buttons")) });
            dateEdtYourPODate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Buttons")) });
            dateEdtYourPODate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            dateEdtYourPODate.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            resources.ApplyResources(chkEdtDeliveryDate, "chkEdtDeliveryDate");
            chkEdtDeliveryDate.Name = "chkEdtDeliveryDate";
            chkEdtDeliveryDate.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtDeliveryDate.Properties.Appearance.BackColor");
            chkEdtDeliveryDate.Properties.Appearance.Options.UseBackColor = true;
            chkEdtDeliveryDate.Properties.Caption = resources.GetString("chkEdtDeliveryDate.Properties.Caption");
            resources.ApplyResources(txtEditYourPONo, "txtEditYourPONo");
            txtEditYourPONo.Name = "txtEditYourPONo";
            resources.ApplyResources(chkEdtYourPONo, "chkEdtYourPONo");
            chkEdtYourPONo.Name = "chkEdtYourPONo";
            chkEdtYourPONo.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtYourPONo.Properties.Appearance.BackColor");
            chkEdtYourPONo.Properties.Appearance.Options.UseBackColor = true;
            chkEdtYourPONo.Properties.Caption = resources.GetString("chkEdtYourPONo.Properties.Caption");
            resources.ApplyResources(chkEditUsePriceBook, "chkEditUsePriceBook");
            chkEditUsePriceBook.Name = "chkEditUsePriceBook";
            chkEditUsePriceBook.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEditUsePriceBook.Properties.Appearance.BackColor");
            chkEditUsePriceBook.Properties.Appearance.Options.UseBackColor = true;
            chkEditUsePriceBook.Properties.Caption = resources.GetString("chkEditUsePriceBook.Properties.Caption");
            chkEditUsePriceBook.CheckedChanged += new EventHandler(chkEditUsePriceBook_CheckedChanged);
            panelControl1.BorderStyle = BorderStyles.NoBorder;
            panelControl1.Controls.Add(chkEdtTaxPermitNo);
            panelControl1.Controls.Add(edtTaxPermitNo);
            panelControl1.Controls.Add(chkEdtTaxExportCountry);
            panelControl1.Controls.Add(edtTaxExportCountry);
            panelControl1.Controls.Add(chkEdtEstimatedDeliveryDate);
            panelControl1.Controls.Add(dateEdtDeliveryDate);
            panelControl1.Controls.Add(lookUpEdit_TaxType);
            panelControl1.Controls.Add(checkEdit_Discount);
            panelControl1.Controls.Add(textEdit_Discount);
            panelControl1.Controls.Add(textEdit_FOCQty);
            panelControl1.Controls.Add(sbtnOK);
            panelControl1.Controls.Add(chkEdtProjNo);
            panelControl1.Controls.Add(sbtnCancel);
            panelControl1.Controls.Add(chkEdtItemCode);
            panelControl1.Controls.Add(checkEdit_TaxType);
            panelControl1.Controls.Add(lookUpEdit_UOM);
            panelControl1.Controls.Add(chkEdtYourPODate);
            panelControl1.Controls.Add(lblAffectedRows);
            panelControl1.Controls.Add(checkEdit_UOM);
            panelControl1.Controls.Add(edtUnitPrice);
            panelControl1.Controls.Add(chkEdtDeptNo);
            panelControl1.Controls.Add(chkEdtQty);
            panelControl1.Controls.Add(luItemCode);
            panelControl1.Controls.Add(chkEdtDescription);
            panelControl1.Controls.Add(edtDescription);
            panelControl1.Controls.Add(checkEdit_FOCQty);
            panelControl1.Controls.Add(edtQty);
            panelControl1.Controls.Add(luProjNo);
            panelControl1.Controls.Add(luDeptNo);
            panelControl1.Controls.Add(dateEdtYourPODate);
            panelControl1.Controls.Add(chkEdtLocation);
            panelControl1.Controls.Add(label1);
            panelControl1.Controls.Add(chkEdtDeliveryDate);
            panelControl1.Controls.Add(txtEditYourPONo);
            panelControl1.Controls.Add(chkEdtYourPONo);
            panelControl1.Controls.Add(chkEditUsePriceBook);
            panelControl1.Controls.Add(checkEdit_UnitPrice);
            panelControl1.Controls.Add(luLocation);
            panelControl1.Controls.Add(textEdit_EstimatedDeliveryDate);
            panelControl1.Controls.Add(checkEditAccNo);
            panelControl1.Controls.Add(luAccNo);
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Name = "panelControl1";
            resources.ApplyResources(chkEdtEstimatedDeliveryDate, "chkEdtEstimatedDeliveryDate");
            chkEdtEstimatedDeliveryDate.Name = "chkEdtEstimatedDeliveryDate";
            chkEdtEstimatedDeliveryDate.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.Appearance.BackColor");
            chkEdtEstimatedDeliveryDate.Properties.Appearance.Options.UseBackColor = true;
            chkEdtEstimatedDeliveryDate.Properties.Caption = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.Caption");
            resources.ApplyResources(dateEdtDeliveryDate, "dateEdtDeliveryDate");
            dateEdtDeliveryDate.Name = "dateEdtDeliveryDate";
            dateEdtDeliveryDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("dateEdtDeliveryDate.Properties.Buttons")) });
            dateEdtDeliveryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Buttons")) });
            dateEdtDeliveryDate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            dateEdtDeliveryDate.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            resources.ApplyResources(textEdit_EstimatedDeliveryDate, "textEdit_EstimatedDeliveryDate");
            textEdit_EstimatedDeliveryDate.Name = "textEdit_EstimatedDeliveryDate";
            resources.ApplyResources(checkEditAccNo, "checkEditAccNo");
            checkEditAccNo.Name = "checkEditAccNo";
            checkEditAccNo.Properties.Appearance.BackColor = (Color)resources.GetObject("checkEditAccNo.Properties.Appearance.BackColor");
            checkEditAccNo.Properties.Appearance.Options.UseBackColor = true;
            checkEditAccNo.Properties.Caption = resources.GetString("checkEditAccNo.Properties.Caption");
            resources.ApplyResources(luAccNo, "luAccNo");
            luAccNo.Name = "luAccNo";
            luAccNo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("luAccNo.Properties.Buttons")) });
            resources.ApplyResources(chkEdtTaxExportCountry, "chkEdtTaxExportCountry");
            chkEdtTaxExportCountry.Name = "chkEdtTaxExportCountry";
            chkEdtTaxExportCountry.Properties.Appearance.BackColor = (Color)resources.GetObject("checkEdit1.Properties.Appearance.BackColor");
            chkEdtTaxExportCountry.Properties.Appearance.Options.UseBackColor = true;
            chkEdtTaxExportCountry.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            resources.ApplyResources(edtTaxExportCountry, "edtTaxExportCountry");
            edtTaxExportCountry.Name = "edtTaxExportCountry";
            resources.ApplyResources(chkEdtTaxPermitNo, "chkEdtTaxPermitNo");
            chkEdtTaxPermitNo.Name = "chkEdtTaxPermitNo";
            chkEdtTaxPermitNo.Properties.Appearance.BackColor = (Color)resources.GetObject("checkEdit2.Properties.Appearance.BackColor");
            chkEdtTaxPermitNo.Properties.Appearance.Options.UseBackColor = true;
            chkEdtTaxPermitNo.Properties.Caption = resources.GetString("checkEdit2.Properties.Caption");
            resources.ApplyResources(edtTaxPermitNo, "edtTaxPermitNo");
            edtTaxPermitNo.Name = "edtTaxPermitNo";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(panelControl1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormInvoiceRangeSet";
            base.ShowInTaskbar = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.Load += new EventHandler(FormStockDocumentBulkSet_Load);
            chkEdtLocation.Properties.EndInit();
            chkEdtProjNo.Properties.EndInit();
            chkEdtDeptNo.Properties.EndInit();
            chkEdtQty.Properties.EndInit();
            checkEdit_UnitPrice.Properties.EndInit();
            luLocation.Properties.EndInit();
            luProjNo.Properties.EndInit();
            luDeptNo.Properties.EndInit();
            edtQty.Properties.EndInit();
            edtUnitPrice.Properties.EndInit();
            chkEdtItemCode.Properties.EndInit();
            luItemCode.Properties.EndInit();
            chkEdtDescription.Properties.EndInit();
            edtDescription.Properties.EndInit();
            checkEdit_UOM.Properties.EndInit();
            checkEdit_FOCQty.Properties.EndInit();
            checkEdit_TaxType.Properties.EndInit();
            checkEdit_Discount.Properties.EndInit();
            textEdit_Discount.Properties.EndInit();
            textEdit_FOCQty.Properties.EndInit();
            lookUpEdit_TaxType.Properties.EndInit();
            lookUpEdit_UOM.Properties.EndInit();
            chkEdtYourPODate.Properties.EndInit();
            dateEdtYourPODate.Properties.CalendarTimeProperties.EndInit();
            dateEdtYourPODate.Properties.EndInit();
            chkEdtDeliveryDate.Properties.EndInit();
            txtEditYourPONo.Properties.EndInit();
            chkEdtYourPONo.Properties.EndInit();
            chkEditUsePriceBook.Properties.EndInit();
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            chkEdtEstimatedDeliveryDate.Properties.EndInit();
            dateEdtDeliveryDate.Properties.CalendarTimeProperties.EndInit();
            dateEdtDeliveryDate.Properties.EndInit();
            textEdit_EstimatedDeliveryDate.Properties.EndInit();
            checkEditAccNo.Properties.EndInit();
            luAccNo.Properties.EndInit();
            chkEdtTaxExportCountry.Properties.EndInit();
            edtTaxExportCountry.Properties.EndInit();
            chkEdtTaxPermitNo.Properties.EndInit();
            edtTaxPermitNo.Properties.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Entry point for the bulk set. It shows the dialog over owner and, on OK, writes the
        /// ticked fields into the selected rows of gridView, which belong to document. Item codes
        /// that lack the chosen UOM are appended to noUOMItemCodeList, so the caller must pass a
        /// non-null list and read it afterwards.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, Invoice document, List<string> noUOMItemCodeList)
        {
            // With no rows in the grid there is nothing to update, so only an information message
            // is shown.
            if (gridView.RowCount < 1)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoiceStringId.InfoMessage_NoItem, new object[0]));
            }
            else
            {
                ModuleController controller = ModuleControl.GetOrCreate(document.Command.DBSetting).ModuleController;
                // The tax-type registry flag gates whether the tax editors are seeded here and
                // enabled in Load.
                bool configValue = document.Command.DBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                // Must be assigned before the form is constructed and shown, because the Load
                // handler reads this static field, not the document.
                myAllowRunTaxType = document.IsAllowRunTaxType;
                DBSetting dbSetting = document.Command.DBSetting;
                // The access right and the unit price policy are read once here and reused for
                // every row in the write loop below.
                bool canEditBulkSet = document.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.EditBulkSet.ToString());
                bool canEditUnitPrice = SystemOptionPolicy.GetOrCreate(document.Command.DBSetting).InvoiceSystemOptionPolicy.CanEditUnitPrice;
                // Selected handles whose GetDataRow returns null are skipped, so the list can be
                // shorter than selectedRows.
                int[] selectedRows = gridView.GetSelectedRows();
                List<string> itemCodeList = new List<string>(selectedRows.Length);
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRow dataRow = gridView.GetDataRow(selectedRows[i]);
                    if (dataRow != null)
                    {
                        itemCodeList.Add(dataRow["ItemCode"].ToString());
                    }
                }
                // The using block disposes the dialog after it closes. The property values are
                // read from it before disposal, inside the block.
                using (FormInvoiceRangeSet set = new FormInvoiceRangeSet(dbSetting, itemCodeList))
                {
                    // Editors take their starting values from the focused row only. With no
                    // focused data row they stay blank, and the MaxLength limits below are not
                    // applied.
                    DataRow focusedRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                    if (focusedRow != null)
                    {
                        set.AccNo = focusedRow["AccNo"];
                        set.ItemCode = focusedRow["ItemCode"];
                        set.Qty = focusedRow["Qty"];
                        set.UnitPrice = focusedRow["UnitPrice"];
                        set.Description = focusedRow["Description"];
                        set.UOM = focusedRow["UOM"];
                        set.Discount = focusedRow["Discount"];
                        set.DeliveryDate = focusedRow["DeliveryDate"];
                        set.EstimatedDeliveryDate = focusedRow["EstimatedDeliveryDate"];
                        set.YourPODate = focusedRow["YourPODate"];
                        set.YourPONo = focusedRow["YourPONo"];
                        // Location, project, department and FOC values are seeded only when their
                        // module is enabled. These are the same switches Load uses to enable the
                        // matching editors.
                        if (controller.MultiLocationStock.Enable)
                        {
                            set.StockLocation = focusedRow["Location"];
                        }
                        if (controller.Project.Enable)
                        {
                            set.ProjNo = focusedRow["ProjNo"];
                        }
                        if (controller.Department.Enable)
                        {
                            set.DeptNo = focusedRow["DeptNo"];
                        }
                        if (controller.FOC.Enable)
                        {
                            set.FOCQty = focusedRow["FOCQty"];
                        }
                        // Tax type is seeded under the same three-way condition that enables its
                        // editor in Load. Export country and permit number need only the registry
                        // flag.
                        if ((configValue && myAllowRunTaxType) && canEditBulkSet)
                        {
                            set.TaxType = focusedRow["TaxType"];
                        }
                        if (configValue)
                        {
                            set.TaxExportCountry = focusedRow["TaxExportCountry"];
                            set.TaxPermitNo = focusedRow["TaxPermitNo"];
                        }
                        // Text lengths are capped to the matching columns of the document's detail
                        // table, so a value typed here fits the column it will be written into.
                        set.textEdit_Discount.Properties.MaxLength = document.DataTableDetail.Columns["Discount"].MaxLength;
                        set.txtEditYourPONo.Properties.MaxLength = document.DataTableDetail.Columns["YourPONo"].MaxLength;
                        set.textEdit_EstimatedDeliveryDate.Properties.MaxLength = document.DataTableDetail.Columns["EstimatedDeliveryDate"].MaxLength;
                        set.edtDescription.Properties.MaxLength = document.DataTableDetail.Columns["Description"].MaxLength;
                        set.edtTaxExportCountry.Properties.MaxLength = document.DataTableDetail.Columns["TaxExportCountry"].MaxLength;
                        set.edtTaxPermitNo.Properties.MaxLength = document.DataTableDetail.Columns["TaxPermitNo"].MaxLength;
                    }
                    // The label shows the grid's selected count. With nothing selected it shows
                    // zero, although the write loop below may still update the focused row.
                    set.TotalRowsAffected = gridView.SelectedRowsCount;
                    if (set.ShowDialog(owner) == DialogResult.OK)
                    {
                        // Grid painting and net total recalculation are suspended while rows
                        // change. The finally block turns both back on even if a write throws.
                        gridView.BeginUpdate();
                        document.DisableCalcNetTotal();
                        try
                        {
                            // Handles are read again after the dialog closes. If none are
                            // selected, the focused row (handle 0 or above) becomes the only
                            // target. If neither exists, the loop does nothing.
                            int[] rowHandles = gridView.GetSelectedRows();
                            if ((rowHandles == null) || (rowHandles.Length == 0))
                            {
                                if (gridView.FocusedRowHandle >= 0)
                                {
                                    rowHandles = new int[] { gridView.FocusedRowHandle };
                                }
                            }
                            // One lock entity per detail origin, all under document type "IV":
                            // header for plain lines, no-package-item, and full transfer from
                            // canvas, from DO and from CS. Each row picks at most one of them.
                            ColumnLock columnLock = ColumnLock.GetOrCreate(dbSetting);
                            ColumnLockEntity columnLockEntity = columnLock.GetColumnLockEntity("IV", ColumnLockDetailType.Header);
                            ColumnLockEntity noPackageItemLock = columnLock.GetColumnLockEntity("IV", ColumnLockDetailType.DetailNoPackageItem);
                            ColumnLockEntity canvasTransferLock = columnLock.GetColumnLockEntity("IV", ColumnLockDetailType.DetailFullTransferFromCanvas);
                            ColumnLockEntity doTransferLock = columnLock.GetColumnLockEntity("IV", ColumnLockDetailType.DetailFullTransferFromDO);
                            ColumnLockEntity csTransferLock = columnLock.GetColumnLockEntity("IV", ColumnLockDetailType.DetailFullTransferFromCS);
                            ColumnLockEntity lineLock = null;
                            StockPrice price = StockPrice.Create(dbSetting);
                            foreach (int rowHandle in rowHandles)
                            {
                                DataRow detailRow = gridView.GetDataRow(rowHandle);
                                // Reset for every row so that a lock chosen for the previous row
                                // never carries over to this one.
                                lineLock = null;
                                if (detailRow != null)
                                {
                                    // Only rows with DtlType N or P are changed. Every other type
                                    // is left untouched and does not get EndEdit.
                                    if ((detailRow["DtlType"].ToString() == "N") || (detailRow["DtlType"].ToString() == "P"))
                                    {
                                        // Only N rows choose a lock. P rows keep lineLock null, so
                                        // every ticked field passes the lock test for them.
                                        if (detailRow["DtlType"].ToString() == "N")
                                        {
                                            // A line with all four transfer columns null was
                                            // entered directly and uses the header lock.
                                            if (((detailRow["FullTransferOption"] == DBNull.Value) && (detailRow["FromDocType"] == DBNull.Value)) && ((detailRow["FromDocNo"] == DBNull.Value) && (detailRow["FromDocDtlKey"] == DBNull.Value)))
                                            {
                                                lineLock = columnLockEntity;
                                            }
                                            else if ((detailRow["FullTransferOption"] != DBNull.Value) && (Convert.ToInt16(detailRow["FullTransferOption"]) != 0) && (detailRow["FromDocType"] != DBNull.Value))
                                            {
                                                string fullTransferOption = detailRow["FullTransferOption"].ToString();
                                                if (fullTransferOption == "1")
                                                {
                                                    lineLock = canvasTransferLock;
                                                }
                                                else if (fullTransferOption == "2")
                                                {
                                                    lineLock = doTransferLock;
                                                }
                                                else
                                                {
                                                    lineLock = csTransferLock;
                                                }
                                            }
                                            else if ((Convert.ToInt16(detailRow["FullTransferOption"]) == 0) && (detailRow["FromDocType"] != DBNull.Value))
                                            {
                                                lineLock = noPackageItemLock;
                                            }
                                        }
                                        // Every field below follows the same rule: it is written
                                        // only if its box was ticked and the row has no lock or
                                        // the lock does not cover that column name.
                                        if (set.SelectAccNo && ((lineLock == null) || !lineLock.IsLock("AccNo")))
                                        {
                                            detailRow["AccNo"] = set.AccNo;
                                        }
                                        // ItemCode and Qty are written before the price book
                                        // lookups further down, so those lookups see the new
                                        // values when these boxes are ticked.
                                        if (set.SelectItemCode && ((lineLock == null) || !lineLock.IsLock("ItemCode")))
                                        {
                                            detailRow["ItemCode"] = set.ItemCode;
                                        }
                                        if (set.SelectDescription && ((lineLock == null) || !lineLock.IsLock("Description")))
                                        {
                                            detailRow["Description"] = set.Description;
                                        }
                                        if (set.SelectLocation && ((lineLock == null) || !lineLock.IsLock("Location")))
                                        {
                                            detailRow["Location"] = set.StockLocation;
                                        }
                                        if (set.SelectProjNo && ((lineLock == null) || !lineLock.IsLock("ProjNo")))
                                        {
                                            detailRow["ProjNo"] = set.ProjNo;
                                        }
                                        if (set.SelectDeptNo && ((lineLock == null) || !lineLock.IsLock("DeptNo")))
                                        {
                                            detailRow["DeptNo"] = set.DeptNo;
                                        }
                                        if (set.SelectQty && ((lineLock == null) || !lineLock.IsLock("Qty")))
                                        {
                                            detailRow["Qty"] = set.Qty;
                                        }
                                        // Unit price also needs an empty PackageDocKey and the
                                        // system option allowing unit price edits. Package
                                        // component rows and users without that option keep their
                                        // price.
                                        if (((set.SelectUnitPrice && (detailRow["PackageDocKey"] == DBNull.Value)) && ((lineLock == null) || !lineLock.IsLock("UnitPrice"))) && canEditUnitPrice)
                                        {
                                            if (!set.SelectPriceBook)
                                            {
                                                detailRow["UnitPrice"] = set.UnitPrice;
                                            }
                                            else
                                            {
                                                // The price book is queried with the document's
                                                // debtor and currency rate and the row's own item,
                                                // UOM and quantity. UOM is changed later in this
                                                // loop, so the lookup sees the UOM the row had
                                                // before this pass. A null result leaves the price
                                                // unchanged.
                                                UnitPriceInfo info = price.GetPriceBookUnitPriceInfo((string) document.DebtorCode, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), Convert.ToDecimal(detailRow["Qty"]), (decimal) document.CurrencyRate, true, true);
                                                if (info != null)
                                                {
                                                    detailRow["UnitPrice"] = Convert.ToDBObject(info.UnitPrice);
                                                }
                                            }
                                        }
                                        // Discount uses the same price book lookup when that box
                                        // is ticked. It takes the Discount of the result instead
                                        // of the typed value, and nothing changes on a null
                                        // result.
                                        if (set.SelectDiscount && ((lineLock == null) || !lineLock.IsLock("Discount")))
                                        {
                                            if (!set.SelectPriceBook)
                                            {
                                                detailRow["Discount"] = set.Discount;
                                            }
                                            else
                                            {
                                                UnitPriceInfo discountInfo = price.GetPriceBookUnitPriceInfo((string) document.DebtorCode, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), Convert.ToDecimal(detailRow["Qty"]), (decimal) document.CurrencyRate, true, true);
                                                if (discountInfo != null)
                                                {
                                                    detailRow["Discount"] = Convert.ToDBObject(discountInfo.Discount);
                                                }
                                            }
                                        }
                                        if (set.SelectFOCQty && ((lineLock == null) || !lineLock.IsLock("FOCQty")))
                                        {
                                            detailRow["FOCQty"] = set.FOCQty;
                                        }
                                        if (set.SelectTaxType && ((lineLock == null) || !lineLock.IsLock("TaxType")))
                                        {
                                            detailRow["TaxType"] = set.TaxType;
                                        }
                                        if (set.SelectTaxExportCountry && ((lineLock == null) || !lineLock.IsLock("TaxExportCountry")))
                                        {
                                            detailRow["TaxExportCountry"] = set.TaxExportCountry;
                                        }
                                        if (set.SelectTaxPermitNo && ((lineLock == null) || !lineLock.IsLock("TaxPermitNo")))
                                        {
                                            detailRow["TaxPermitNo"] = set.TaxPermitNo;
                                        }
                                        // A new UOM is accepted only if ItemUOM has a row for this
                                        // item and UOM. Rows with a null ItemCode are skipped
                                        // without being reported.
                                        if (set.SelectUOM && ((lineLock == null) || !lineLock.IsLock("UOM")))
                                        {
                                            if (detailRow["ItemCode"] != DBNull.Value)
                                            {
                                                // Run once per row with the row's current item code,
                                                // so an ItemCode changed above is the one checked.
                                                if (((int) dbSetting.ExecuteScalar("SELECT COUNT(*) FROM ItemUOM WHERE ItemCode=? AND UOM=?", new object[] { detailRow["ItemCode"], set.UOM })) > 0)
                                                {
                                                    detailRow["UOM"] = set.UOM;
                                                }
                                                else
                                                {
                                                    // An item is added once for every row that fails, so
                                                    // the same code can appear more than once in the
                                                    // caller's list.
                                                    noUOMItemCodeList.Add(detailRow["ItemCode"].ToString());
                                                }
                                            }
                                        }
                                        if (set.SelectYourPODate && ((lineLock == null) || !lineLock.IsLock("YourPODate")))
                                        {
                                            detailRow["YourPODate"] = set.YourPODate;
                                        }
                                        if (set.SelectYourPONo && ((lineLock == null) || !lineLock.IsLock("YourPONo")))
                                        {
                                            detailRow["YourPONo"] = set.YourPONo;
                                        }
                                        if (set.SelectDeliveryDate && ((lineLock == null) || !lineLock.IsLock("DeliveryDate")))
                                        {
                                            detailRow["DeliveryDate"] = set.DeliveryDate;
                                        }
                                        if (set.SelectEstimatedDeliveryDate && ((lineLock == null) || !lineLock.IsLock("EstimatedDeliveryDate")))
                                        {
                                            detailRow["EstimatedDeliveryDate"] = set.EstimatedDeliveryDate;
                                        }
                                        // Ends the row edit so the changes of this row are
                                        // committed to the DataRow before the next one starts.
                                        detailRow.EndEdit();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // Restored in the opposite order to the suspension above.
                            document.EnableCalcNetTotal();
                            gridView.EndUpdate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The controls are created before the settings fields are assigned. Nothing reads these
        /// fields until Load, which runs only when the dialog is shown.
        /// </summary>
        public FormInvoiceRangeSet(DBSetting dbSetting, List<string> itemCodeList)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            this.myDBSetting = dbSetting;
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            this.myItemCodeList = itemCodeList;
        }

        /// <summary>
        /// Runs when the dialog is shown. It builds every lookup from myDBSetting and then enables
        /// or disables editor pairs from the same module, registry and access checks RangeSet used
        /// when seeding them.
        /// </summary>
        private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
        {
            new NormalAccountLookupEditBuilder().BuildLookupEdit(this.luAccNo.Properties, this.myDBSetting);
            ItemLookupEditBuilder.Create().BuildLookupEdit(this.luItemCode.Properties, this.myDBSetting);
            new LocationLookupEditBuilder().BuildLookupEdit(this.luLocation.Properties, this.myDBSetting);
            new ProjectLookupEditBuilder().BuildLookupEdit(this.luProjNo.Properties, this.myDBSetting);
            new DepartmentLookupEditBuilder().BuildLookupEdit(this.luDeptNo.Properties, this.myDBSetting);
            // The UOM builder is kept in a variable because, after the lookup is built, it is
            // given the item codes of the selected rows through FilterItemCodeUOMList.
            ItemUOMLookupEditBuilder builder = new ItemUOMLookupEditBuilder();
            builder.BuildLookupEdit(this.lookUpEdit_UOM.Properties, this.myDBSetting);
            builder.FilterItemCodeUOMList(this.myItemCodeList);
            // Tax types are built for the supply side, as on a sales invoice.
            new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Supply).BuildLookupEdit(this.lookUpEdit_TaxType.Properties, this.myDBSetting);
            FormControlUtil util = new FormControlUtil(this.myDBSetting);
            // Both date editors get the "Date2" setup from FormControlUtil, on top of the
            // dd/MM/yyyy display format set by the designer.
            util.SetupRepositoryItem(this.dateEdtYourPODate.Properties, "Date2");
            util.SetupRepositoryItem(this.dateEdtDeliveryDate.Properties, "Date2");
            DBRegistry registry = DBRegistry.Create(this.myDBSetting);
            ModuleController controller = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
            bool configValue = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            // The access right here comes from UserAuthentication for this DBSetting, while
            // RangeSet reads it from the document. Both decide whether tax type can be bulk set.
            bool canEditBulkSet = UserAuthentication.GetOrCreate(this.myDBSetting).AccessRight.IsAccessible(AccessRightStringId.EditBulkSet.ToString());
            // A disabled checkbox cannot be ticked, so its field is never written in RangeSet.
            // Each checkbox and its editor are switched together.
            this.chkEdtLocation.Enabled = controller.MultiLocationStock.Enable;
            this.luLocation.Enabled = controller.MultiLocationStock.Enable;
            this.chkEdtProjNo.Enabled = controller.Project.Enable;
            this.luProjNo.Enabled = controller.Project.Enable;
            this.chkEdtDeptNo.Enabled = controller.Department.Enable;
            this.luDeptNo.Enabled = controller.Department.Enable;
            this.checkEdit_FOCQty.Enabled = controller.FOC.Enable;
            this.textEdit_FOCQty.Enabled = controller.FOC.Enable;
            this.checkEdit_TaxType.Enabled = (configValue && myAllowRunTaxType) && canEditBulkSet;
            this.lookUpEdit_TaxType.Enabled = (configValue && myAllowRunTaxType) && canEditBulkSet;
            this.chkEdtTaxExportCountry.Enabled = configValue;
            this.edtTaxExportCountry.Enabled = configValue;
            this.chkEdtTaxPermitNo.Enabled = configValue;
            this.edtTaxPermitNo.Enabled = configValue;
        }

        /// <summary>
        /// Validates before closing. DialogResult is cleared first so that any early return leaves
        /// the form open, and it is set to OK only after every check passes.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.None;
            // At least one field checkbox must be ticked. The price book box is not part of this
            // test, so ticking only that box still shows the message.
            if ((((!this.checkEditAccNo.Checked && !this.chkEdtItemCode.Checked) && (((!this.chkEdtLocation.Checked && !this.chkEdtProjNo.Checked) && (!this.chkEdtDeptNo.Checked && !this.chkEdtQty.Checked)) && !this.checkEdit_UnitPrice.Checked)) && (!this.chkEdtDescription.Checked && (((!this.checkEdit_Discount.Checked && !this.checkEdit_FOCQty.Checked) && !this.checkEdit_TaxType.Checked) && (!this.chkEdtTaxExportCountry.Checked && !this.chkEdtTaxPermitNo.Checked)))) && (!this.checkEdit_UOM.Checked && (!this.chkEdtYourPODate.Checked && (!this.chkEdtYourPONo.Checked && (!this.chkEdtDeliveryDate.Checked && !this.chkEdtEstimatedDeliveryDate.Checked)))))
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(InvoiceStringId.InfoMessage_TickCheckBoxToUpdate, new object[0]));
                this.chkEdtLocation.Focus();
            }
            else
            {
                // Qty, FOC quantity and unit price must convert to decimal when ticked. A failure
                // shows an error, focuses the offending editor and returns with the dialog still
                // open. Discount and the text fields are not checked.
                if (this.chkEdtQty.Checked)
                {
                    try
                    {
                        Convert.ToDecimal(this.edtQty.EditValue);
                    }
                    catch
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(InvoiceStringId.ErrorMessage_InvalidQty, new object[0]));
                        this.edtQty.Focus();
                        return;
                    }
                }
                if (this.checkEdit_FOCQty.Checked)
                {
                    try
                    {
                        Convert.ToDecimal(this.textEdit_FOCQty.EditValue);
                    }
                    catch
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(InvoiceStringId.ErrorMessage_InvalidQty, new object[0]));
                        this.textEdit_FOCQty.Focus();
                        return;
                    }
                }
                if (this.checkEdit_UnitPrice.Checked)
                {
                    try
                    {
                        Convert.ToDecimal(this.edtUnitPrice.EditValue);
                    }
                    catch
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(InvoiceStringId.ErrorMessage_InvalidUnitPrice, new object[0]));
                        this.edtUnitPrice.Focus();
                        return;
                    }
                }
                base.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Using the price book disables the typed unit price, since RangeSet then takes prices
        /// from the price book. The unit price checkbox still decides whether any price is written.
        /// </summary>
        private void chkEditUsePriceBook_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkEditUsePriceBook.Checked)
            {
                this.edtUnitPrice.Enabled = false;
            }
            else
            {
                this.edtUnitPrice.Enabled = true;
            }
        }

        /// <summary>
        /// Each Select property reports whether its checkbox is ticked. RangeSet writes the paired
        /// value only when it is true.
        /// </summary>
        public bool SelectAccNo
        {
            get
            {
                return this.checkEditAccNo.Checked;
            }
        }

        public object AccNo
        {
            get
            {
                return this.luAccNo.EditValue;
            }
            set
            {
                this.luAccNo.EditValue = value;
            }
        }

        public bool SelectItemCode
        {
            get
            {
                return this.chkEdtItemCode.Checked;
            }
        }

        public object ItemCode
        {
            get
            {
                return this.luItemCode.EditValue;
            }
            set
            {
                this.luItemCode.EditValue = value;
            }
        }

        public bool SelectLocation
        {
            get
            {
                return this.chkEdtLocation.Checked;
            }
        }

        public bool SelectProjNo
        {
            get
            {
                return this.chkEdtProjNo.Checked;
            }
        }

        public bool SelectDeptNo
        {
            get
            {
                return this.chkEdtDeptNo.Checked;
            }
        }

        public bool SelectQty
        {
            get
            {
                return this.chkEdtQty.Checked;
            }
        }

        public bool SelectUnitPrice
        {
            get
            {
                return this.checkEdit_UnitPrice.Checked;
            }
        }

        public bool SelectPriceBook
        {
            get
            {
                return this.chkEditUsePriceBook.Checked;
            }
        }

        public bool SelectDescription
        {
            get
            {
                return this.chkEdtDescription.Checked;
            }
        }

        public bool SelectUOM
        {
            get
            {
                return this.checkEdit_UOM.Checked;
            }
        }

        /// <summary>
        /// The getter returns Text, so it yields a string, empty when blank, and never DBNull. The
        /// setter maps DBNull to an empty string.
        /// </summary>
        public object YourPONo
        {
            get
            {
                return this.txtEditYourPONo.Text;
            }
            set
            {
                if (value != DBNull.Value)
                {
                    this.txtEditYourPONo.Text = value.ToString();
                }
                else
                {
                    this.txtEditYourPONo.Text = "";
                }
            }
        }

        /// <summary>
        /// An empty editor reads back as DBNull, so bulk setting a cleared date writes DBNull into
        /// the rows. Otherwise it returns the editor's DateTime.
        /// </summary>
        public object YourPODate
        {
            get
            {
                if (this.dateEdtYourPODate.Text != "")
                {
                    return this.dateEdtYourPODate.DateTime;
                }
                return DBNull.Value;
            }
            set
            {
                // DBNull clears the editor by setting EditValue to null. Any other value goes
                // through Convert.ToDateTime.
                if (value != DBNull.Value)
                {
                    this.dateEdtYourPODate.DateTime = Convert.ToDateTime(value);
                }
                else
                {
                    this.dateEdtYourPODate.EditValue = null;
                }
            }
        }

        /// <summary>
        /// Same mapping as YourPODate: empty text reads as DBNull, and a DBNull value clears the
        /// editor.
        /// </summary>
        public object DeliveryDate
        {
            get
            {
                if (this.dateEdtDeliveryDate.Text != "")
                {
                    return this.dateEdtDeliveryDate.DateTime;
                }
                return DBNull.Value;
            }
            set
            {
                if (value != DBNull.Value)
                {
                    this.dateEdtDeliveryDate.DateTime = Convert.ToDateTime(value);
                }
                else
                {
                    this.dateEdtDeliveryDate.EditValue = null;
                }
            }
        }

        /// <summary>
        /// Backed by a plain text editor, so the value passes through as entered, with no date
        /// conversion.
        /// </summary>
        public object EstimatedDeliveryDate
        {
            get
            {
                return this.textEdit_EstimatedDeliveryDate.EditValue;
            }
            set
            {
                this.textEdit_EstimatedDeliveryDate.EditValue = value;
            }
        }

        /// <summary>
        /// The value is written to rows only after RangeSet checks it against ItemUOM for each
        /// row's item.
        /// </summary>
        public object UOM
        {
            get
            {
                return this.lookUpEdit_UOM.EditValue;
            }
            set
            {
                this.lookUpEdit_UOM.EditValue = value;
            }
        }

        public object TaxType
        {
            get
            {
                return this.lookUpEdit_TaxType.EditValue;
            }
            set
            {
                this.lookUpEdit_TaxType.EditValue = value;
            }
        }

        public bool SelectTaxType
        {
            get
            {
                return this.checkEdit_TaxType.Checked;
            }
        }

        public bool SelectTaxExportCountry
        {
            get
            {
                return this.chkEdtTaxExportCountry.Checked;
            }
        }

        public object TaxExportCountry
        {
            get
            {
                return this.edtTaxExportCountry.EditValue;
            }
            set
            {
                this.edtTaxExportCountry.EditValue = value;
            }
        }

        public bool SelectTaxPermitNo
        {
            get
            {
                return this.chkEdtTaxPermitNo.Checked;
            }
        }

        public object TaxPermitNo
        {
            get
            {
                return this.edtTaxPermitNo.EditValue;
            }
            set
            {
                this.edtTaxPermitNo.EditValue = value;
            }
        }

        public bool SelectFOCQty
        {
            get
            {
                return this.checkEdit_FOCQty.Checked;
            }
        }

        public bool SelectDiscount
        {
            get
            {
                return this.checkEdit_Discount.Checked;
            }
        }

        /// <summary>
        /// Non-null values are rounded with the quantity rule from myDecimalSetting, and DBNull is
        /// stored as is. The getter returns whatever the editor holds.
        /// </summary>
        public object FOCQty
        {
            get
            {
                return this.textEdit_FOCQty.EditValue;
            }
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

        /// <summary>
        /// Passed through unrounded and not validated on OK. The column's MaxLength is the only
        /// limit, set in RangeSet.
        /// </summary>
        public object Discount
        {
            get
            {
                return this.textEdit_Discount.EditValue;
            }
            set
            {
                this.textEdit_Discount.EditValue = value;
            }
        }

        public bool SelectDeliveryDate
        {
            get
            {
                return this.chkEdtDeliveryDate.Checked;
            }
        }

        public bool SelectEstimatedDeliveryDate
        {
            get
            {
                return this.chkEdtEstimatedDeliveryDate.Checked;
            }
        }

        public bool SelectYourPONo
        {
            get
            {
                return this.chkEdtYourPONo.Checked;
            }
        }

        public bool SelectYourPODate
        {
            get
            {
                return this.chkEdtYourPODate.Checked;
            }
        }

        /// <summary>
        /// Named StockLocation but written to the row's "Location" column in RangeSet.
        /// </summary>
        public object StockLocation
        {
            get
            {
                return this.luLocation.EditValue;
            }
            set
            {
                this.luLocation.EditValue = value;
            }
        }

        public object ProjNo
        {
            get
            {
                return this.luProjNo.EditValue;
            }
            set
            {
                this.luProjNo.EditValue = value;
            }
        }

        public object DeptNo
        {
            get
            {
                return this.luDeptNo.EditValue;
            }
            set
            {
                this.luDeptNo.EditValue = value;
            }
        }

        /// <summary>
        /// Seeded values are rounded with the quantity rule, and DBNull is kept. The value typed by
        /// the user is only checked for convertibility on OK.
        /// </summary>
        public object Qty
        {
            get
            {
                return this.edtQty.EditValue;
            }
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

        /// <summary>
        /// Rounded with the cost rule of myDecimalSetting, not the quantity rule, when not DBNull.
        /// </summary>
        public object UnitPrice
        {
            get
            {
                return this.edtUnitPrice.EditValue;
            }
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
            get
            {
                return this.edtDescription.EditValue;
            }
            set
            {
                this.edtDescription.EditValue = value;
            }
        }

        /// <summary>
        /// Write-only. It formats the localized rows-updated text with the given count and shows it
        /// in lblAffectedRows.
        /// </summary>
        public int TotalRowsAffected
        {
            set
            {
                this.lblAffectedRows.Text = Localizer.GetString(InvoiceStringId.Code_RowsUpdated, new object[] { value.ToString() });
            }
        }
    }
}
