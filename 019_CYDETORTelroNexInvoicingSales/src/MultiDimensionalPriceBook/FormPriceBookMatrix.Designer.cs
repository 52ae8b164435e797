namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook
{
    partial class FormPriceBookMatrix
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtY;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lbl;
        private DevExpress.XtraEditors.DateEdit datedtTo;
        private DevExpress.XtraEditors.DateEdit datedtFrom;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkedtUnitPrice;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtX;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit chkedtDiscount;
        private DevExpress.XtraEditors.TextEdit txtedtQty;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton sBtnSearch;
        private DevExpress.XtraGrid.GridControl gCtlMatrix;
        private DevExpress.XtraEditors.PanelControl panBottom;
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.TextEdit txtedtMatrixName;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDepartmentSelector ucDepartmentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCProjectSelector ucProjectSelector1;
        private DevExpress.XtraEditors.PanelControl panInvisible;
        private DevExpress.XtraEditors.PanelControl panXuc;
        private DevExpress.XtraEditors.PanelControl panYuc;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDisplayTermSelector ucDisplayTermSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCPriceCategorySelector ucPriceCategorySelector1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bgvMatrix;
        private DevExpress.XtraEditors.SimpleButton sBtnDelete;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton sbtnSetNull;
        private DevExpress.XtraEditors.CheckEdit chkedtIsActive;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraEditors.TextEdit txtedtPriority;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SimpleButton sBtnCopy;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPriceBookMatrix));
            this.panCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sBtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.txtedtPriority = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.chkedtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnSetNull = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.panXuc = new DevExpress.XtraEditors.PanelControl();
            this.panYuc = new DevExpress.XtraEditors.PanelControl();
            this.panInvisible = new DevExpress.XtraEditors.PanelControl();
            this.ucPriceCategorySelector1 = new CYDETOR.TelroNex.FilterUI.UCPriceCategorySelector();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.ucDisplayTermSelector1 = new CYDETOR.TelroNex.FilterUI.UCDisplayTermSelector();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCDepartmentSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCProjectSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.txtedtMatrixName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.sBtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.txtedtQty = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.chkedtDiscount = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtUnitPrice = new DevExpress.XtraEditors.CheckEdit();
            this.cboedtX = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cboedtY = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lbl = new DevExpress.XtraEditors.LabelControl();
            this.datedtTo = new DevExpress.XtraEditors.DateEdit();
            this.datedtFrom = new DevExpress.XtraEditors.DateEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gCtlMatrix = new DevExpress.XtraGrid.GridControl();
            this.bgvMatrix = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.panBottom = new DevExpress.XtraEditors.PanelControl();
            this.sBtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panCriteria)).BeginInit();
            this.panCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panXuc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panYuc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panInvisible)).BeginInit();
            this.panInvisible.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtMatrixName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMatrix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvMatrix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panCriteria
            // 
            resources.ApplyResources(this.panCriteria, "panCriteria");
            this.panCriteria.Controls.Add(this.sBtnCopy);
            this.panCriteria.Controls.Add(this.txtedtPriority);
            this.panCriteria.Controls.Add(this.labelControl7);
            this.panCriteria.Controls.Add(this.chkedtIsActive);
            this.panCriteria.Controls.Add(this.sbtnSetNull);
            this.panCriteria.Controls.Add(this.labelControl6);
            this.panCriteria.Controls.Add(this.panXuc);
            this.panCriteria.Controls.Add(this.panYuc);
            this.panCriteria.Controls.Add(this.panInvisible);
            this.panCriteria.Controls.Add(this.txtedtMatrixName);
            this.panCriteria.Controls.Add(this.labelControl5);
            this.panCriteria.Controls.Add(this.sBtnSearch);
            this.panCriteria.Controls.Add(this.txtedtQty);
            this.panCriteria.Controls.Add(this.labelControl4);
            this.panCriteria.Controls.Add(this.chkedtDiscount);
            this.panCriteria.Controls.Add(this.chkedtUnitPrice);
            this.panCriteria.Controls.Add(this.cboedtX);
            this.panCriteria.Controls.Add(this.labelControl3);
            this.panCriteria.Controls.Add(this.cboedtY);
            this.panCriteria.Controls.Add(this.labelControl2);
            this.panCriteria.Controls.Add(this.lbl);
            this.panCriteria.Controls.Add(this.datedtTo);
            this.panCriteria.Controls.Add(this.datedtFrom);
            this.panCriteria.Controls.Add(this.labelControl1);
            this.panCriteria.Name = "panCriteria";
            // 
            // sBtnCopy
            // 
            resources.ApplyResources(this.sBtnCopy, "sBtnCopy");
            this.sBtnCopy.Name = "sBtnCopy";
            this.sBtnCopy.Click += new System.EventHandler(this.sBtnCopy_Click);
            // 
            // txtedtPriority
            // 
            resources.ApplyResources(this.txtedtPriority, "txtedtPriority");
            this.txtedtPriority.Name = "txtedtPriority";
            this.txtedtPriority.Properties.AccessibleDescription = resources.GetString("txtedtPriority.Properties.AccessibleDescription");
            this.txtedtPriority.Properties.AccessibleName = resources.GetString("txtedtPriority.Properties.AccessibleName");
            this.txtedtPriority.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtPriority.Properties.AutoHeight")));
            this.txtedtPriority.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtPriority.Properties.Mask.AutoComplete")));
            this.txtedtPriority.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtPriority.Properties.Mask.BeepOnError")));
            this.txtedtPriority.Properties.Mask.EditMask = resources.GetString("txtedtPriority.Properties.Mask.EditMask");
            this.txtedtPriority.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtPriority.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtPriority.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtPriority.Properties.Mask.MaskType")));
            this.txtedtPriority.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtPriority.Properties.Mask.PlaceHolder")));
            this.txtedtPriority.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtPriority.Properties.Mask.SaveLiteral")));
            this.txtedtPriority.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtPriority.Properties.Mask.ShowPlaceHolders")));
            this.txtedtPriority.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtPriority.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtPriority.Properties.NullValuePrompt = resources.GetString("txtedtPriority.Properties.NullValuePrompt");
            this.txtedtPriority.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtPriority.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // chkedtIsActive
            // 
            resources.ApplyResources(this.chkedtIsActive, "chkedtIsActive");
            this.chkedtIsActive.Name = "chkedtIsActive";
            this.chkedtIsActive.Properties.AccessibleDescription = resources.GetString("chkedtIsActive.Properties.AccessibleDescription");
            this.chkedtIsActive.Properties.AccessibleName = resources.GetString("chkedtIsActive.Properties.AccessibleName");
            this.chkedtIsActive.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIsActive.Properties.AutoHeight")));
            this.chkedtIsActive.Properties.Caption = resources.GetString("chkedtIsActive.Properties.Caption");
            this.chkedtIsActive.Properties.DisplayValueChecked = resources.GetString("chkedtIsActive.Properties.DisplayValueChecked");
            this.chkedtIsActive.Properties.DisplayValueGrayed = resources.GetString("chkedtIsActive.Properties.DisplayValueGrayed");
            this.chkedtIsActive.Properties.DisplayValueUnchecked = resources.GetString("chkedtIsActive.Properties.DisplayValueUnchecked");
            this.chkedtIsActive.Properties.ValueChecked = "T";
            this.chkedtIsActive.Properties.ValueUnchecked = "F";
            // 
            // sbtnSetNull
            // 
            resources.ApplyResources(this.sbtnSetNull, "sbtnSetNull");
            this.sbtnSetNull.Name = "sbtnSetNull";
            this.sbtnSetNull.Click += new System.EventHandler(this.sbtnSetNull_Click);
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // panXuc
            // 
            resources.ApplyResources(this.panXuc, "panXuc");
            this.panXuc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panXuc.Name = "panXuc";
            // 
            // panYuc
            // 
            resources.ApplyResources(this.panYuc, "panYuc");
            this.panYuc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panYuc.Name = "panYuc";
            // 
            // panInvisible
            // 
            resources.ApplyResources(this.panInvisible, "panInvisible");
            this.panInvisible.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panInvisible.Controls.Add(this.ucPriceCategorySelector1);
            this.panInvisible.Controls.Add(this.ucCurrencySelector1);
            this.panInvisible.Controls.Add(this.ucAreaSelector1);
            this.panInvisible.Controls.Add(this.ucDebtorTypeSelector1);
            this.panInvisible.Controls.Add(this.ucDebtorSelector1);
            this.panInvisible.Controls.Add(this.ucDisplayTermSelector1);
            this.panInvisible.Controls.Add(this.ucSalesAgentSelector1);
            this.panInvisible.Controls.Add(this.ucDepartmentSelector1);
            this.panInvisible.Controls.Add(this.ucItemTypeSelector1);
            this.panInvisible.Controls.Add(this.ucItemSelector1);
            this.panInvisible.Controls.Add(this.ucProjectSelector1);
            this.panInvisible.Controls.Add(this.ucItemGroupSelector1);
            this.panInvisible.Controls.Add(this.ucLocationSelector1);
            this.panInvisible.Name = "panInvisible";
            // 
            // ucPriceCategorySelector1
            // 
            resources.ApplyResources(this.ucPriceCategorySelector1, "ucPriceCategorySelector1");
            this.ucPriceCategorySelector1.Name = "ucPriceCategorySelector1";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // ucDisplayTermSelector1
            // 
            resources.ApplyResources(this.ucDisplayTermSelector1, "ucDisplayTermSelector1");
            this.ucDisplayTermSelector1.Name = "ucDisplayTermSelector1";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // ucDepartmentSelector1
            // 
            resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // ucProjectSelector1
            // 
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.ItemLocation;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // txtedtMatrixName
            // 
            resources.ApplyResources(this.txtedtMatrixName, "txtedtMatrixName");
            this.txtedtMatrixName.Name = "txtedtMatrixName";
            this.txtedtMatrixName.Properties.AccessibleDescription = resources.GetString("txtedtMatrixName.Properties.AccessibleDescription");
            this.txtedtMatrixName.Properties.AccessibleName = resources.GetString("txtedtMatrixName.Properties.AccessibleName");
            this.txtedtMatrixName.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtMatrixName.Properties.AutoHeight")));
            this.txtedtMatrixName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtMatrixName.Properties.Mask.AutoComplete")));
            this.txtedtMatrixName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtMatrixName.Properties.Mask.BeepOnError")));
            this.txtedtMatrixName.Properties.Mask.EditMask = resources.GetString("txtedtMatrixName.Properties.Mask.EditMask");
            this.txtedtMatrixName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtMatrixName.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtMatrixName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtMatrixName.Properties.Mask.MaskType")));
            this.txtedtMatrixName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtMatrixName.Properties.Mask.PlaceHolder")));
            this.txtedtMatrixName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtMatrixName.Properties.Mask.SaveLiteral")));
            this.txtedtMatrixName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtMatrixName.Properties.Mask.ShowPlaceHolders")));
            this.txtedtMatrixName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtMatrixName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtMatrixName.Properties.NullValuePrompt = resources.GetString("txtedtMatrixName.Properties.NullValuePrompt");
            this.txtedtMatrixName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtMatrixName.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // sBtnSearch
            // 
            resources.ApplyResources(this.sBtnSearch, "sBtnSearch");
            this.sBtnSearch.Name = "sBtnSearch";
            this.sBtnSearch.Click += new System.EventHandler(this.sBtnSearch_Click);
            // 
            // txtedtQty
            // 
            resources.ApplyResources(this.txtedtQty, "txtedtQty");
            this.txtedtQty.Name = "txtedtQty";
            this.txtedtQty.Properties.AccessibleDescription = resources.GetString("txtedtQty.Properties.AccessibleDescription");
            this.txtedtQty.Properties.AccessibleName = resources.GetString("txtedtQty.Properties.AccessibleName");
            this.txtedtQty.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtQty.Properties.AutoHeight")));
            this.txtedtQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtQty.Properties.Mask.AutoComplete")));
            this.txtedtQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtQty.Properties.Mask.BeepOnError")));
            this.txtedtQty.Properties.Mask.EditMask = resources.GetString("txtedtQty.Properties.Mask.EditMask");
            this.txtedtQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtQty.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtQty.Properties.Mask.MaskType")));
            this.txtedtQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtQty.Properties.Mask.PlaceHolder")));
            this.txtedtQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtQty.Properties.Mask.SaveLiteral")));
            this.txtedtQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtQty.Properties.Mask.ShowPlaceHolders")));
            this.txtedtQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtQty.Properties.NullValuePrompt = resources.GetString("txtedtQty.Properties.NullValuePrompt");
            this.txtedtQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtQty.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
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
            this.chkedtDiscount.Properties.ValueChecked = "T";
            this.chkedtDiscount.Properties.ValueUnchecked = "F";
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
            this.chkedtUnitPrice.Properties.ValueChecked = "T";
            this.chkedtUnitPrice.Properties.ValueUnchecked = "F";
            // 
            // cboedtX
            // 
            resources.ApplyResources(this.cboedtX, "cboedtX");
            this.cboedtX.Name = "cboedtX";
            this.cboedtX.Properties.AccessibleDescription = resources.GetString("cboedtX.Properties.AccessibleDescription");
            this.cboedtX.Properties.AccessibleName = resources.GetString("cboedtX.Properties.AccessibleName");
            this.cboedtX.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtX.Properties.AutoHeight")));
            this.cboedtX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtX.Properties.Buttons"))))});
            this.cboedtX.Properties.NullValuePrompt = resources.GetString("cboedtX.Properties.NullValuePrompt");
            this.cboedtX.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtX.Properties.NullValuePromptShowForEmptyValue")));
            this.cboedtX.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboedtX.SelectedIndexChanged += new System.EventHandler(this.cboedtX_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // cboedtY
            // 
            resources.ApplyResources(this.cboedtY, "cboedtY");
            this.cboedtY.Name = "cboedtY";
            this.cboedtY.Properties.AccessibleDescription = resources.GetString("cboedtY.Properties.AccessibleDescription");
            this.cboedtY.Properties.AccessibleName = resources.GetString("cboedtY.Properties.AccessibleName");
            this.cboedtY.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtY.Properties.AutoHeight")));
            this.cboedtY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtY.Properties.Buttons"))))});
            this.cboedtY.Properties.NullValuePrompt = resources.GetString("cboedtY.Properties.NullValuePrompt");
            this.cboedtY.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtY.Properties.NullValuePromptShowForEmptyValue")));
            this.cboedtY.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboedtY.SelectedIndexChanged += new System.EventHandler(this.cboedtY_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // lbl
            // 
            resources.ApplyResources(this.lbl, "lbl");
            this.lbl.Name = "lbl";
            // 
            // datedtTo
            // 
            resources.ApplyResources(this.datedtTo, "datedtTo");
            this.datedtTo.Name = "datedtTo";
            this.datedtTo.Properties.AccessibleDescription = resources.GetString("datedtTo.Properties.AccessibleDescription");
            this.datedtTo.Properties.AccessibleName = resources.GetString("datedtTo.Properties.AccessibleName");
            this.datedtTo.Properties.AutoHeight = ((bool)(resources.GetObject("datedtTo.Properties.AutoHeight")));
            this.datedtTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtTo.Properties.Buttons"))))});
            this.datedtTo.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("datedtTo.Properties.CalendarTimeProperties.AccessibleDescription");
            this.datedtTo.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("datedtTo.Properties.CalendarTimeProperties.AccessibleName");
            this.datedtTo.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.AutoHeight")));
            this.datedtTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Buttons"))))});
            this.datedtTo.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.datedtTo.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.datedtTo.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("datedtTo.Properties.CalendarTimeProperties.Mask.EditMask");
            this.datedtTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.datedtTo.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.datedtTo.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.datedtTo.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.datedtTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.datedtTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.datedtTo.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("datedtTo.Properties.CalendarTimeProperties.NullValuePrompt");
            this.datedtTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.datedtTo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("datedtTo.Properties.Mask.AutoComplete")));
            this.datedtTo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("datedtTo.Properties.Mask.BeepOnError")));
            this.datedtTo.Properties.Mask.EditMask = resources.GetString("datedtTo.Properties.Mask.EditMask");
            this.datedtTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("datedtTo.Properties.Mask.IgnoreMaskBlank")));
            this.datedtTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("datedtTo.Properties.Mask.MaskType")));
            this.datedtTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("datedtTo.Properties.Mask.PlaceHolder")));
            this.datedtTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("datedtTo.Properties.Mask.SaveLiteral")));
            this.datedtTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("datedtTo.Properties.Mask.ShowPlaceHolders")));
            this.datedtTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("datedtTo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.datedtTo.Properties.NullValuePrompt = resources.GetString("datedtTo.Properties.NullValuePrompt");
            this.datedtTo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("datedtTo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // datedtFrom
            // 
            resources.ApplyResources(this.datedtFrom, "datedtFrom");
            this.datedtFrom.Name = "datedtFrom";
            this.datedtFrom.Properties.AccessibleDescription = resources.GetString("datedtFrom.Properties.AccessibleDescription");
            this.datedtFrom.Properties.AccessibleName = resources.GetString("datedtFrom.Properties.AccessibleName");
            this.datedtFrom.Properties.AutoHeight = ((bool)(resources.GetObject("datedtFrom.Properties.AutoHeight")));
            this.datedtFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtFrom.Properties.Buttons"))))});
            this.datedtFrom.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("datedtFrom.Properties.CalendarTimeProperties.AccessibleDescription");
            this.datedtFrom.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("datedtFrom.Properties.CalendarTimeProperties.AccessibleName");
            this.datedtFrom.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.AutoHeight")));
            this.datedtFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Buttons"))))});
            this.datedtFrom.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.datedtFrom.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.datedtFrom.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("datedtFrom.Properties.CalendarTimeProperties.Mask.EditMask");
            this.datedtFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.datedtFrom.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.datedtFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.datedtFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.datedtFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.datedtFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.datedtFrom.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("datedtFrom.Properties.CalendarTimeProperties.NullValuePrompt");
            this.datedtFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.datedtFrom.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("datedtFrom.Properties.Mask.AutoComplete")));
            this.datedtFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("datedtFrom.Properties.Mask.BeepOnError")));
            this.datedtFrom.Properties.Mask.EditMask = resources.GetString("datedtFrom.Properties.Mask.EditMask");
            this.datedtFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("datedtFrom.Properties.Mask.IgnoreMaskBlank")));
            this.datedtFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("datedtFrom.Properties.Mask.MaskType")));
            this.datedtFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("datedtFrom.Properties.Mask.PlaceHolder")));
            this.datedtFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("datedtFrom.Properties.Mask.SaveLiteral")));
            this.datedtFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("datedtFrom.Properties.Mask.ShowPlaceHolders")));
            this.datedtFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("datedtFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.datedtFrom.Properties.NullValuePrompt = resources.GetString("datedtFrom.Properties.NullValuePrompt");
            this.datedtFrom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("datedtFrom.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // gCtlMatrix
            // 
            resources.ApplyResources(this.gCtlMatrix, "gCtlMatrix");
            this.gCtlMatrix.EmbeddedNavigator.AccessibleDescription = resources.GetString("gCtlMatrix.EmbeddedNavigator.AccessibleDescription");
            this.gCtlMatrix.EmbeddedNavigator.AccessibleName = resources.GetString("gCtlMatrix.EmbeddedNavigator.AccessibleName");
            this.gCtlMatrix.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gCtlMatrix.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gCtlMatrix.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gCtlMatrix.EmbeddedNavigator.Anchor")));
            this.gCtlMatrix.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gCtlMatrix.EmbeddedNavigator.BackgroundImage")));
            this.gCtlMatrix.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gCtlMatrix.EmbeddedNavigator.BackgroundImageLayout")));
            this.gCtlMatrix.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gCtlMatrix.EmbeddedNavigator.Buttons.Append.Hint");
            this.gCtlMatrix.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMatrix.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gCtlMatrix.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gCtlMatrix.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMatrix.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gCtlMatrix.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gCtlMatrix.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMatrix.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gCtlMatrix.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gCtlMatrix.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMatrix.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gCtlMatrix.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gCtlMatrix.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMatrix.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gCtlMatrix.EmbeddedNavigator.ImeMode")));
            this.gCtlMatrix.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gCtlMatrix.EmbeddedNavigator.MaximumSize")));
            this.gCtlMatrix.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gCtlMatrix.EmbeddedNavigator.TextLocation")));
            this.gCtlMatrix.EmbeddedNavigator.ToolTip = resources.GetString("gCtlMatrix.EmbeddedNavigator.ToolTip");
            this.gCtlMatrix.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gCtlMatrix.EmbeddedNavigator.ToolTipIconType")));
            this.gCtlMatrix.EmbeddedNavigator.ToolTipTitle = resources.GetString("gCtlMatrix.EmbeddedNavigator.ToolTipTitle");
            this.gCtlMatrix.MainView = this.bgvMatrix;
            this.gCtlMatrix.Name = "gCtlMatrix";
            this.gCtlMatrix.UseEmbeddedNavigator = true;
            this.gCtlMatrix.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bgvMatrix});
            // 
            // bgvMatrix
            // 
            this.bgvMatrix.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            resources.ApplyResources(this.bgvMatrix, "bgvMatrix");
            this.bgvMatrix.GridControl = this.gCtlMatrix;
            this.bgvMatrix.Name = "bgvMatrix";
            this.bgvMatrix.OptionsView.ColumnAutoWidth = false;
            // 
            // gridBand1
            // 
            resources.ApplyResources(this.gridBand1, "gridBand1");
            this.gridBand1.VisibleIndex = 0;
            // 
            // panBottom
            // 
            resources.ApplyResources(this.panBottom, "panBottom");
            this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBottom.Controls.Add(this.sBtnDelete);
            this.panBottom.Controls.Add(this.sBtnSave);
            this.panBottom.Controls.Add(this.sBtnClose);
            this.panBottom.Name = "panBottom";
            // 
            // sBtnDelete
            // 
            resources.ApplyResources(this.sBtnDelete, "sBtnDelete");
            this.sBtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sBtnDelete.Appearance.ForeColor")));
            this.sBtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sBtnDelete.Appearance.GradientMode")));
            this.sBtnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sBtnDelete.Appearance.Image")));
            this.sBtnDelete.Appearance.Options.UseForeColor = true;
            this.sBtnDelete.Name = "sBtnDelete";
            this.sBtnDelete.Click += new System.EventHandler(this.sBtnDelete_Click);
            // 
            // sBtnSave
            // 
            resources.ApplyResources(this.sBtnSave, "sBtnSave");
            this.sBtnSave.Name = "sBtnSave";
            this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
            // 
            // sBtnClose
            // 
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // FormPriceBookMatrix
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gCtlMatrix);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.panCriteria);
            this.Name = "FormPriceBookMatrix";
            this.Load += new System.EventHandler(this.FormPriceBookMatrix_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panCriteria)).EndInit();
            this.panCriteria.ResumeLayout(false);
            this.panCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panXuc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panYuc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panInvisible)).EndInit();
            this.panInvisible.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtedtMatrixName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMatrix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvMatrix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
