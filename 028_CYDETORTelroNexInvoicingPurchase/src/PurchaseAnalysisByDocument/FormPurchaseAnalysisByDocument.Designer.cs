using CYDETOR.TelroNex.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument {
    /// <summary>
    /// Summary description for FormPurchaseAnalysisByDocument.
    /// </summary>
    partial class FormPurchaseAnalysisByDocument {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPurchaseAnalysisByDocument));
            groupBoxReportOptions = new GroupControl();
            chkedtShowDescription1 = new CheckEdit();
            chkedtShowPurchaseSummary1 = new CheckEdit();
            chkedtShowCriteria = new CheckEdit();
            groupBoxFilterOptions = new GroupControl();
            ucLocationSelector2 = new FilterUI.UCLocationSelector();
            lblPurchaseLocation = new Label();
            panStock = new PanelControl();
            ucItemTypeSelector1 = new FilterUI.UCItemTypeSelector();
            label14 = new Label();
            label8 = new Label();
            label5 = new Label();
            ucItemSelector1 = new FilterUI.UCItemSelector();
            ucItemGroupSelector1 = new FilterUI.UCItemGroupSelector();
            panLocation = new PanelControl();
            ucLocationSelector1 = new FilterUI.UCLocationSelector();
            label6 = new Label();
            ucCreditorTypeSelector1 = new FilterUI.UCCreditorTypeSelector();
            ucPurchaseAgentSelector1 = new FilterUI.UCPurchaseAgentSelector();
            ucAreaSelector1 = new FilterUI.UCAreaSelector();
            ucCreditorSelector1 = new FilterUI.UCCreditorSelector();
            dateEditTo = new DateEdit();
            dateEditFrom = new DateEdit();
            label2 = new Label();
            label7 = new Label();
            label10 = new Label();
            label11 = new Label();
            label12 = new Label();
            label13 = new Label();
            panCurrencyCode = new PanelControl();
            ucCurrencySelector1 = new FilterUI.UCCurrencySelector();
            label9 = new Label();
            groupBoxOtherOptions = new GroupControl();
            panCurrency = new PanelControl();
            chkedtShowLocalCurrency = new CheckEdit();
            chkedtIncludeEmpty2 = new CheckEdit();
            chkedtShowDetail2 = new CheckEdit();
            cboedtGroupLevel2 = new ComboBoxEdit();
            chkedtIncludeEmpty1 = new CheckEdit();
            chkedtShowDetail1 = new CheckEdit();
            cboedtGroupLevel1 = new ComboBoxEdit();
            chkIncludeCP = new CheckEdit();
            chkIncludePI = new CheckEdit();
            chkIncludePR = new CheckEdit();
            label3 = new Label();
            label1 = new Label();
            gctrReport = new DevExpress.XtraGrid.GridControl();
            gvPurchase = new DevExpress.XtraGrid.Views.Grid.GridView();
            TEMP = new DevExpress.XtraGrid.Columns.GridColumn();
            memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            sbtnToggleOptions = new SimpleButton();
            sBtnClose = new SimpleButton();
            sBtnInquiry = new SimpleButton();
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            barSubItem1 = new BarSubItem();
            barBtnDesignReport = new BarButtonItem();
            barButtonItem2 = new BarButtonItem();
            barbtnAdvancedFilter = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            panel1 = new PanelControl();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            panel3 = new PanelControl();
            printButton = new PrintButton();
            previewButton = new PreviewButton();
            pnCriteriaBasic = new PanelControl();
            sbtnMoreOptions = new SimpleButton();
            groupControl3 = new GroupControl();
            chkedtShowDescription2 = new CheckEdit();
            chkedtShowPurchaseSummary2 = new CheckEdit();
            chkedtShowCriteria2 = new CheckEdit();
            groupControl2 = new GroupControl();
            chkedtShowDetail12 = new CheckEdit();
            chkedtIncludeEmpty12 = new CheckEdit();
            chkedtIncludeEmpty22 = new CheckEdit();
            chkedtShowDetail22 = new CheckEdit();
            cboedtGroupLevel22 = new ComboBoxEdit();
            cboedtGroupLevel12 = new ComboBoxEdit();
            label19 = new Label();
            label18 = new Label();
            groupControl1 = new GroupControl();
            ucItemSelector2 = new FilterUI.UCItemSelector();
            ucCreditorSelector2 = new FilterUI.UCCreditorSelector();
            dateEditTo2 = new DateEdit();
            dateEditFrom2 = new DateEdit();
            label17 = new Label();
            label15 = new Label();
            label4 = new Label();
            label16 = new Label();
            panelCriteria = new PanelControl();
            panelHeader1 = new PanelHeader();
            ((ISupportInitialize) (groupBoxReportOptions)).BeginInit();
            groupBoxReportOptions.SuspendLayout();
            ((ISupportInitialize) (chkedtShowDescription1.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtShowPurchaseSummary1.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtShowCriteria.Properties)).BeginInit();
            ((ISupportInitialize) (groupBoxFilterOptions)).BeginInit();
            groupBoxFilterOptions.SuspendLayout();
            ((ISupportInitialize) (panStock)).BeginInit();
            panStock.SuspendLayout();
            ((ISupportInitialize) (panLocation)).BeginInit();
            panLocation.SuspendLayout();
            ((ISupportInitialize) (dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize) (dateEditTo.Properties)).BeginInit();
            ((ISupportInitialize) (dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize) (dateEditFrom.Properties)).BeginInit();
            ((ISupportInitialize) (panCurrencyCode)).BeginInit();
            panCurrencyCode.SuspendLayout();
            ((ISupportInitialize) (groupBoxOtherOptions)).BeginInit();
            groupBoxOtherOptions.SuspendLayout();
            ((ISupportInitialize) (panCurrency)).BeginInit();
            panCurrency.SuspendLayout();
            ((ISupportInitialize) (chkedtShowLocalCurrency.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtIncludeEmpty2.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtShowDetail2.Properties)).BeginInit();
            ((ISupportInitialize) (cboedtGroupLevel2.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtIncludeEmpty1.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtShowDetail1.Properties)).BeginInit();
            ((ISupportInitialize) (cboedtGroupLevel1.Properties)).BeginInit();
            ((ISupportInitialize) (chkIncludeCP.Properties)).BeginInit();
            ((ISupportInitialize) (chkIncludePI.Properties)).BeginInit();
            ((ISupportInitialize) (chkIncludePR.Properties)).BeginInit();
            ((ISupportInitialize) (gctrReport)).BeginInit();
            ((ISupportInitialize) (gvPurchase)).BeginInit();
            ((ISupportInitialize) (memoEditCriteria.Properties)).BeginInit();
            ((ISupportInitialize) (barManager1)).BeginInit();
            ((ISupportInitialize) (panel1)).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize) (xtraTabControl1)).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage3.SuspendLayout();
            xtraTabPage4.SuspendLayout();
            ((ISupportInitialize) (panel3)).BeginInit();
            panel3.SuspendLayout();
            ((ISupportInitialize) (pnCriteriaBasic)).BeginInit();
            pnCriteriaBasic.SuspendLayout();
            ((ISupportInitialize) (groupControl3)).BeginInit();
            groupControl3.SuspendLayout();
            ((ISupportInitialize) (chkedtShowDescription2.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtShowPurchaseSummary2.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtShowCriteria2.Properties)).BeginInit();
            ((ISupportInitialize) (groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((ISupportInitialize) (chkedtShowDetail12.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtIncludeEmpty12.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtIncludeEmpty22.Properties)).BeginInit();
            ((ISupportInitialize) (chkedtShowDetail22.Properties)).BeginInit();
            ((ISupportInitialize) (cboedtGroupLevel22.Properties)).BeginInit();
            ((ISupportInitialize) (cboedtGroupLevel12.Properties)).BeginInit();
            ((ISupportInitialize) (groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize) (dateEditTo2.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize) (dateEditTo2.Properties)).BeginInit();
            ((ISupportInitialize) (dateEditFrom2.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize) (dateEditFrom2.Properties)).BeginInit();
            ((ISupportInitialize) (panelCriteria)).BeginInit();
            panelCriteria.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxReportOptions
            // 
            resources.ApplyResources(groupBoxReportOptions, "groupBoxReportOptions");
            groupBoxReportOptions.Controls.Add(chkedtShowDescription1);
            groupBoxReportOptions.Controls.Add(chkedtShowPurchaseSummary1);
            groupBoxReportOptions.Controls.Add(chkedtShowCriteria);
            groupBoxReportOptions.Name = "groupBoxReportOptions";
            // 
            // chkedtShowDescription1
            // 
            resources.ApplyResources(chkedtShowDescription1, "chkedtShowDescription1");
            chkedtShowDescription1.Name = "chkedtShowDescription1";
            chkedtShowDescription1.Properties.AccessibleDescription = resources.GetString("chkedtShowDescription1.Properties.AccessibleDescription");
            chkedtShowDescription1.Properties.AccessibleName = resources.GetString("chkedtShowDescription1.Properties.AccessibleName");
            chkedtShowDescription1.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowDescription1.Properties.AutoHeight"));
            chkedtShowDescription1.Properties.Caption = resources.GetString("chkedtShowDescription1.Properties.Caption");
            chkedtShowDescription1.Properties.DisplayValueChecked = resources.GetString("chkedtShowDescription1.Properties.DisplayValueChecked");
            chkedtShowDescription1.Properties.DisplayValueGrayed = resources.GetString("chkedtShowDescription1.Properties.DisplayValueGrayed");
            chkedtShowDescription1.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowDescription1.Properties.DisplayValueUnchecked");
            chkedtShowDescription1.CheckedChanged += chkedtShowDescription1_CheckedChanged;
            // 
            // chkedtShowPurchaseSummary1
            // 
            resources.ApplyResources(chkedtShowPurchaseSummary1, "chkedtShowPurchaseSummary1");
            chkedtShowPurchaseSummary1.Name = "chkedtShowPurchaseSummary1";
            chkedtShowPurchaseSummary1.Properties.AccessibleDescription = resources.GetString("chkedtShowPurchaseSummary1.Properties.AccessibleDescription");
            chkedtShowPurchaseSummary1.Properties.AccessibleName = resources.GetString("chkedtShowPurchaseSummary1.Properties.AccessibleName");
            chkedtShowPurchaseSummary1.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowPurchaseSummary1.Properties.AutoHeight"));
            chkedtShowPurchaseSummary1.Properties.Caption = resources.GetString("chkedtShowPurchaseSummary1.Properties.Caption");
            chkedtShowPurchaseSummary1.Properties.DisplayValueChecked = resources.GetString("chkedtShowPurchaseSummary1.Properties.DisplayValueChecked");
            chkedtShowPurchaseSummary1.Properties.DisplayValueGrayed = resources.GetString("chkedtShowPurchaseSummary1.Properties.DisplayValueGrayed");
            chkedtShowPurchaseSummary1.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowPurchaseSummary1.Properties.DisplayValueUnchecked");
            chkedtShowPurchaseSummary1.CheckedChanged += chkedtShowPurchaseSummary1_CheckedChanged;
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(chkedtShowCriteria, "chkedtShowCriteria");
            chkedtShowCriteria.Name = "chkedtShowCriteria";
            chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
            chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
            chkedtShowCriteria.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowCriteria.Properties.AutoHeight"));
            chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
            chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
            chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
            chkedtShowCriteria.CheckedChanged += chkedtShowCriteria_CheckedChanged;
            // 
            // groupBoxFilterOptions
            // 
            resources.ApplyResources(groupBoxFilterOptions, "groupBoxFilterOptions");
            groupBoxFilterOptions.Controls.Add(ucLocationSelector2);
            groupBoxFilterOptions.Controls.Add(lblPurchaseLocation);
            groupBoxFilterOptions.Controls.Add(panStock);
            groupBoxFilterOptions.Controls.Add(ucCreditorTypeSelector1);
            groupBoxFilterOptions.Controls.Add(ucPurchaseAgentSelector1);
            groupBoxFilterOptions.Controls.Add(ucAreaSelector1);
            groupBoxFilterOptions.Controls.Add(ucCreditorSelector1);
            groupBoxFilterOptions.Controls.Add(dateEditTo);
            groupBoxFilterOptions.Controls.Add(dateEditFrom);
            groupBoxFilterOptions.Controls.Add(label2);
            groupBoxFilterOptions.Controls.Add(label7);
            groupBoxFilterOptions.Controls.Add(label10);
            groupBoxFilterOptions.Controls.Add(label11);
            groupBoxFilterOptions.Controls.Add(label12);
            groupBoxFilterOptions.Controls.Add(label13);
            groupBoxFilterOptions.Controls.Add(panCurrencyCode);
            groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // ucLocationSelector2
            // 
            resources.ApplyResources(ucLocationSelector2, "ucLocationSelector2");
            ucLocationSelector2.LocationType = FilterUI.UCLocationType.SearchLocation;
            ucLocationSelector2.Name = "ucLocationSelector2";
            // 
            // lblPurchaseLocation
            // 
            resources.ApplyResources(lblPurchaseLocation, "lblPurchaseLocation");
            lblPurchaseLocation.ForeColor = SystemColors.ControlText;
            lblPurchaseLocation.Name = "lblPurchaseLocation";
            // 
            // panStock
            // 
            resources.ApplyResources(panStock, "panStock");
            panStock.BorderStyle = BorderStyles.NoBorder;
            panStock.Controls.Add(ucItemTypeSelector1);
            panStock.Controls.Add(label14);
            panStock.Controls.Add(label8);
            panStock.Controls.Add(label5);
            panStock.Controls.Add(ucItemSelector1);
            panStock.Controls.Add(ucItemGroupSelector1);
            panStock.Controls.Add(panLocation);
            panStock.Name = "panStock";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(ucItemTypeSelector1, "ucItemTypeSelector1");
            ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.ForeColor = SystemColors.ControlText;
            label14.Name = "label14";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.ForeColor = SystemColors.ControlText;
            label8.Name = "label8";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.ForeColor = SystemColors.ControlText;
            label5.Name = "label5";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(ucItemSelector1, "ucItemSelector1");
            ucItemSelector1.Name = "ucItemSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(ucItemGroupSelector1, "ucItemGroupSelector1");
            ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // panLocation
            // 
            resources.ApplyResources(panLocation, "panLocation");
            panLocation.BorderStyle = BorderStyles.NoBorder;
            panLocation.Controls.Add(ucLocationSelector1);
            panLocation.Controls.Add(label6);
            panLocation.Name = "panLocation";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(ucLocationSelector1, "ucLocationSelector1");
            ucLocationSelector1.LocationType = FilterUI.UCLocationType.SearchLocation;
            ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.ForeColor = SystemColors.ControlText;
            label6.Name = "label6";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(ucAreaSelector1, "ucAreaSelector1");
            ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(ucCreditorSelector1, "ucCreditorSelector1");
            ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(dateEditTo, "dateEditTo");
            dateEditTo.Name = "dateEditTo";
            dateEditTo.Properties.AccessibleDescription = resources.GetString("dateEditTo.Properties.AccessibleDescription");
            dateEditTo.Properties.AccessibleName = resources.GetString("dateEditTo.Properties.AccessibleName");
            dateEditTo.Properties.AutoHeight = (bool) (resources.GetObject("dateEditTo.Properties.AutoHeight"));
            dateEditTo.Properties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("dateEditTo.Properties.Buttons"))});
            dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription");
            dateEditTo.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleName");
            dateEditTo.Properties.CalendarTimeProperties.AutoHeight = (bool) (resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.AutoHeight"));
            dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))});
            dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete = (AutoCompleteType) (resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete"));
            dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError = (bool) (resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError"));
            dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask");
            dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = (bool) (resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank"));
            dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType = (MaskType) (resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType"));
            dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder = (char) (resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder"));
            dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral = (bool) (resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral"));
            dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = (bool) (resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders"));
            dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = (bool) (resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat"));
            dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt");
            dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue"));
            dateEditTo.Properties.Mask.AutoComplete = (AutoCompleteType) (resources.GetObject("dateEditTo.Properties.Mask.AutoComplete"));
            dateEditTo.Properties.Mask.BeepOnError = (bool) (resources.GetObject("dateEditTo.Properties.Mask.BeepOnError"));
            dateEditTo.Properties.Mask.EditMask = resources.GetString("dateEditTo.Properties.Mask.EditMask");
            dateEditTo.Properties.Mask.IgnoreMaskBlank = (bool) (resources.GetObject("dateEditTo.Properties.Mask.IgnoreMaskBlank"));
            dateEditTo.Properties.Mask.MaskType = (MaskType) (resources.GetObject("dateEditTo.Properties.Mask.MaskType"));
            dateEditTo.Properties.Mask.PlaceHolder = (char) (resources.GetObject("dateEditTo.Properties.Mask.PlaceHolder"));
            dateEditTo.Properties.Mask.SaveLiteral = (bool) (resources.GetObject("dateEditTo.Properties.Mask.SaveLiteral"));
            dateEditTo.Properties.Mask.ShowPlaceHolders = (bool) (resources.GetObject("dateEditTo.Properties.Mask.ShowPlaceHolders"));
            dateEditTo.Properties.Mask.UseMaskAsDisplayFormat = (bool) (resources.GetObject("dateEditTo.Properties.Mask.UseMaskAsDisplayFormat"));
            dateEditTo.Properties.NullValuePrompt = resources.GetString("dateEditTo.Properties.NullValuePrompt");
            dateEditTo.Properties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("dateEditTo.Properties.NullValuePromptShowForEmptyValue"));
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(dateEditFrom, "dateEditFrom");
            dateEditFrom.Name = "dateEditFrom";
            dateEditFrom.Properties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.AccessibleDescription");
            dateEditFrom.Properties.AccessibleName = resources.GetString("dateEditFrom.Properties.AccessibleName");
            dateEditFrom.Properties.AutoHeight = (bool) (resources.GetObject("dateEditFrom.Properties.AutoHeight"));
            dateEditFrom.Properties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("dateEditFrom.Properties.Buttons"))});
            dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription");
            dateEditFrom.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleName");
            dateEditFrom.Properties.CalendarTimeProperties.AutoHeight = (bool) (resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.AutoHeight"));
            dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))});
            dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete = (AutoCompleteType) (resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete"));
            dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError = (bool) (resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError"));
            dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask");
            dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = (bool) (resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank"));
            dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType = (MaskType) (resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType"));
            dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder = (char) (resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder"));
            dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral = (bool) (resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral"));
            dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = (bool) (resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders"));
            dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = (bool) (resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat"));
            dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt");
            dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue"));
            dateEditFrom.Properties.Mask.AutoComplete = (AutoCompleteType) (resources.GetObject("dateEditFrom.Properties.Mask.AutoComplete"));
            dateEditFrom.Properties.Mask.BeepOnError = (bool) (resources.GetObject("dateEditFrom.Properties.Mask.BeepOnError"));
            dateEditFrom.Properties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.Mask.EditMask");
            dateEditFrom.Properties.Mask.IgnoreMaskBlank = (bool) (resources.GetObject("dateEditFrom.Properties.Mask.IgnoreMaskBlank"));
            dateEditFrom.Properties.Mask.MaskType = (MaskType) (resources.GetObject("dateEditFrom.Properties.Mask.MaskType"));
            dateEditFrom.Properties.Mask.PlaceHolder = (char) (resources.GetObject("dateEditFrom.Properties.Mask.PlaceHolder"));
            dateEditFrom.Properties.Mask.SaveLiteral = (bool) (resources.GetObject("dateEditFrom.Properties.Mask.SaveLiteral"));
            dateEditFrom.Properties.Mask.ShowPlaceHolders = (bool) (resources.GetObject("dateEditFrom.Properties.Mask.ShowPlaceHolders"));
            dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat = (bool) (resources.GetObject("dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat"));
            dateEditFrom.Properties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.NullValuePrompt");
            dateEditFrom.Properties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("dateEditFrom.Properties.NullValuePromptShowForEmptyValue"));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.ForeColor = SystemColors.ControlText;
            label2.Name = "label2";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.ForeColor = SystemColors.ControlText;
            label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.ForeColor = SystemColors.ControlText;
            label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.ForeColor = SystemColors.ControlText;
            label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.ForeColor = SystemColors.ControlText;
            label13.Name = "label13";
            // 
            // panCurrencyCode
            // 
            resources.ApplyResources(panCurrencyCode, "panCurrencyCode");
            panCurrencyCode.BorderStyle = BorderStyles.NoBorder;
            panCurrencyCode.Controls.Add(ucCurrencySelector1);
            panCurrencyCode.Controls.Add(label9);
            panCurrencyCode.Name = "panCurrencyCode";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(ucCurrencySelector1, "ucCurrencySelector1");
            ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.ForeColor = SystemColors.ControlText;
            label9.Name = "label9";
            // 
            // groupBoxOtherOptions
            // 
            resources.ApplyResources(groupBoxOtherOptions, "groupBoxOtherOptions");
            groupBoxOtherOptions.Controls.Add(panCurrency);
            groupBoxOtherOptions.Controls.Add(chkedtIncludeEmpty2);
            groupBoxOtherOptions.Controls.Add(chkedtShowDetail2);
            groupBoxOtherOptions.Controls.Add(cboedtGroupLevel2);
            groupBoxOtherOptions.Controls.Add(chkedtIncludeEmpty1);
            groupBoxOtherOptions.Controls.Add(chkedtShowDetail1);
            groupBoxOtherOptions.Controls.Add(cboedtGroupLevel1);
            groupBoxOtherOptions.Controls.Add(chkIncludeCP);
            groupBoxOtherOptions.Controls.Add(chkIncludePI);
            groupBoxOtherOptions.Controls.Add(chkIncludePR);
            groupBoxOtherOptions.Controls.Add(label3);
            groupBoxOtherOptions.Controls.Add(label1);
            groupBoxOtherOptions.Name = "groupBoxOtherOptions";
            // 
            // panCurrency
            // 
            resources.ApplyResources(panCurrency, "panCurrency");
            panCurrency.BorderStyle = BorderStyles.NoBorder;
            panCurrency.Controls.Add(chkedtShowLocalCurrency);
            panCurrency.Name = "panCurrency";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            chkedtShowLocalCurrency.Properties.AccessibleDescription = resources.GetString("chkedtShowLocalCurrency.Properties.AccessibleDescription");
            chkedtShowLocalCurrency.Properties.AccessibleName = resources.GetString("chkedtShowLocalCurrency.Properties.AccessibleName");
            chkedtShowLocalCurrency.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowLocalCurrency.Properties.AutoHeight"));
            chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            chkedtShowLocalCurrency.Properties.DisplayValueChecked = resources.GetString("chkedtShowLocalCurrency.Properties.DisplayValueChecked");
            chkedtShowLocalCurrency.Properties.DisplayValueGrayed = resources.GetString("chkedtShowLocalCurrency.Properties.DisplayValueGrayed");
            chkedtShowLocalCurrency.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowLocalCurrency.Properties.DisplayValueUnchecked");
            // 
            // chkedtIncludeEmpty2
            // 
            resources.ApplyResources(chkedtIncludeEmpty2, "chkedtIncludeEmpty2");
            chkedtIncludeEmpty2.Name = "chkedtIncludeEmpty2";
            chkedtIncludeEmpty2.Properties.AccessibleDescription = resources.GetString("chkedtIncludeEmpty2.Properties.AccessibleDescription");
            chkedtIncludeEmpty2.Properties.AccessibleName = resources.GetString("chkedtIncludeEmpty2.Properties.AccessibleName");
            chkedtIncludeEmpty2.Properties.AutoHeight = (bool) (resources.GetObject("chkedtIncludeEmpty2.Properties.AutoHeight"));
            chkedtIncludeEmpty2.Properties.Caption = resources.GetString("chkedtIncludeEmpty2.Properties.Caption");
            chkedtIncludeEmpty2.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeEmpty2.Properties.DisplayValueChecked");
            chkedtIncludeEmpty2.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeEmpty2.Properties.DisplayValueGrayed");
            chkedtIncludeEmpty2.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeEmpty2.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowDetail2
            // 
            resources.ApplyResources(chkedtShowDetail2, "chkedtShowDetail2");
            chkedtShowDetail2.Name = "chkedtShowDetail2";
            chkedtShowDetail2.Properties.AccessibleDescription = resources.GetString("chkedtShowDetail2.Properties.AccessibleDescription");
            chkedtShowDetail2.Properties.AccessibleName = resources.GetString("chkedtShowDetail2.Properties.AccessibleName");
            chkedtShowDetail2.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowDetail2.Properties.AutoHeight"));
            chkedtShowDetail2.Properties.Caption = resources.GetString("chkedtShowDetail2.Properties.Caption");
            chkedtShowDetail2.Properties.DisplayValueChecked = resources.GetString("chkedtShowDetail2.Properties.DisplayValueChecked");
            chkedtShowDetail2.Properties.DisplayValueGrayed = resources.GetString("chkedtShowDetail2.Properties.DisplayValueGrayed");
            chkedtShowDetail2.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowDetail2.Properties.DisplayValueUnchecked");
            chkedtShowDetail2.CheckedChanged += chkedtShowDetail2_CheckedChanged;
            // 
            // cboedtGroupLevel2
            // 
            resources.ApplyResources(cboedtGroupLevel2, "cboedtGroupLevel2");
            cboedtGroupLevel2.Name = "cboedtGroupLevel2";
            cboedtGroupLevel2.Properties.AccessibleDescription = resources.GetString("cboedtGroupLevel2.Properties.AccessibleDescription");
            cboedtGroupLevel2.Properties.AccessibleName = resources.GetString("cboedtGroupLevel2.Properties.AccessibleName");
            cboedtGroupLevel2.Properties.AutoHeight = (bool) (resources.GetObject("cboedtGroupLevel2.Properties.AutoHeight"));
            cboedtGroupLevel2.Properties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("cboedtGroupLevel2.Properties.Buttons"))});
            cboedtGroupLevel2.Properties.DropDownRows = 10;
            cboedtGroupLevel2.Properties.NullValuePrompt = resources.GetString("cboedtGroupLevel2.Properties.NullValuePrompt");
            cboedtGroupLevel2.Properties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("cboedtGroupLevel2.Properties.NullValuePromptShowForEmptyValue"));
            cboedtGroupLevel2.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboedtGroupLevel2.SelectedIndexChanged += cboedtGroupLevel2_SelectedIndexChanged;
            // 
            // chkedtIncludeEmpty1
            // 
            resources.ApplyResources(chkedtIncludeEmpty1, "chkedtIncludeEmpty1");
            chkedtIncludeEmpty1.Name = "chkedtIncludeEmpty1";
            chkedtIncludeEmpty1.Properties.AccessibleDescription = resources.GetString("chkedtIncludeEmpty1.Properties.AccessibleDescription");
            chkedtIncludeEmpty1.Properties.AccessibleName = resources.GetString("chkedtIncludeEmpty1.Properties.AccessibleName");
            chkedtIncludeEmpty1.Properties.AutoHeight = (bool) (resources.GetObject("chkedtIncludeEmpty1.Properties.AutoHeight"));
            chkedtIncludeEmpty1.Properties.Caption = resources.GetString("chkedtIncludeEmpty1.Properties.Caption");
            chkedtIncludeEmpty1.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeEmpty1.Properties.DisplayValueChecked");
            chkedtIncludeEmpty1.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeEmpty1.Properties.DisplayValueGrayed");
            chkedtIncludeEmpty1.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeEmpty1.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowDetail1
            // 
            resources.ApplyResources(chkedtShowDetail1, "chkedtShowDetail1");
            chkedtShowDetail1.Name = "chkedtShowDetail1";
            chkedtShowDetail1.Properties.AccessibleDescription = resources.GetString("chkedtShowDetail1.Properties.AccessibleDescription");
            chkedtShowDetail1.Properties.AccessibleName = resources.GetString("chkedtShowDetail1.Properties.AccessibleName");
            chkedtShowDetail1.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowDetail1.Properties.AutoHeight"));
            chkedtShowDetail1.Properties.Caption = resources.GetString("chkedtShowDetail1.Properties.Caption");
            chkedtShowDetail1.Properties.DisplayValueChecked = resources.GetString("chkedtShowDetail1.Properties.DisplayValueChecked");
            chkedtShowDetail1.Properties.DisplayValueGrayed = resources.GetString("chkedtShowDetail1.Properties.DisplayValueGrayed");
            chkedtShowDetail1.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowDetail1.Properties.DisplayValueUnchecked");
            chkedtShowDetail1.CheckedChanged += chkedtShowDetail1_CheckedChanged;
            // 
            // cboedtGroupLevel1
            // 
            resources.ApplyResources(cboedtGroupLevel1, "cboedtGroupLevel1");
            cboedtGroupLevel1.Name = "cboedtGroupLevel1";
            cboedtGroupLevel1.Properties.AccessibleDescription = resources.GetString("cboedtGroupLevel1.Properties.AccessibleDescription");
            cboedtGroupLevel1.Properties.AccessibleName = resources.GetString("cboedtGroupLevel1.Properties.AccessibleName");
            cboedtGroupLevel1.Properties.AutoHeight = (bool) (resources.GetObject("cboedtGroupLevel1.Properties.AutoHeight"));
            cboedtGroupLevel1.Properties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("cboedtGroupLevel1.Properties.Buttons"))});
            cboedtGroupLevel1.Properties.DropDownRows = 10;
            cboedtGroupLevel1.Properties.NullValuePrompt = resources.GetString("cboedtGroupLevel1.Properties.NullValuePrompt");
            cboedtGroupLevel1.Properties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("cboedtGroupLevel1.Properties.NullValuePromptShowForEmptyValue"));
            cboedtGroupLevel1.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboedtGroupLevel1.SelectedIndexChanged += cboedtGroupLevel1_SelectedIndexChanged;
            // 
            // chkIncludeCP
            // 
            resources.ApplyResources(chkIncludeCP, "chkIncludeCP");
            chkIncludeCP.Name = "chkIncludeCP";
            chkIncludeCP.Properties.AccessibleDescription = resources.GetString("chkIncludeCP.Properties.AccessibleDescription");
            chkIncludeCP.Properties.AccessibleName = resources.GetString("chkIncludeCP.Properties.AccessibleName");
            chkIncludeCP.Properties.AutoHeight = (bool) (resources.GetObject("chkIncludeCP.Properties.AutoHeight"));
            chkIncludeCP.Properties.Caption = resources.GetString("chkIncludeCP.Properties.Caption");
            chkIncludeCP.Properties.DisplayValueChecked = resources.GetString("chkIncludeCP.Properties.DisplayValueChecked");
            chkIncludeCP.Properties.DisplayValueGrayed = resources.GetString("chkIncludeCP.Properties.DisplayValueGrayed");
            chkIncludeCP.Properties.DisplayValueUnchecked = resources.GetString("chkIncludeCP.Properties.DisplayValueUnchecked");
            // 
            // chkIncludePI
            // 
            resources.ApplyResources(chkIncludePI, "chkIncludePI");
            chkIncludePI.Name = "chkIncludePI";
            chkIncludePI.Properties.AccessibleDescription = resources.GetString("chkIncludePI.Properties.AccessibleDescription");
            chkIncludePI.Properties.AccessibleName = resources.GetString("chkIncludePI.Properties.AccessibleName");
            chkIncludePI.Properties.AutoHeight = (bool) (resources.GetObject("chkIncludePI.Properties.AutoHeight"));
            chkIncludePI.Properties.Caption = resources.GetString("chkIncludePI.Properties.Caption");
            chkIncludePI.Properties.DisplayValueChecked = resources.GetString("chkIncludePI.Properties.DisplayValueChecked");
            chkIncludePI.Properties.DisplayValueGrayed = resources.GetString("chkIncludePI.Properties.DisplayValueGrayed");
            chkIncludePI.Properties.DisplayValueUnchecked = resources.GetString("chkIncludePI.Properties.DisplayValueUnchecked");
            // 
            // chkIncludePR
            // 
            resources.ApplyResources(chkIncludePR, "chkIncludePR");
            chkIncludePR.Name = "chkIncludePR";
            chkIncludePR.Properties.AccessibleDescription = resources.GetString("chkIncludePR.Properties.AccessibleDescription");
            chkIncludePR.Properties.AccessibleName = resources.GetString("chkIncludePR.Properties.AccessibleName");
            chkIncludePR.Properties.AutoHeight = (bool) (resources.GetObject("chkIncludePR.Properties.AutoHeight"));
            chkIncludePR.Properties.Caption = resources.GetString("chkIncludePR.Properties.Caption");
            chkIncludePR.Properties.DisplayValueChecked = resources.GetString("chkIncludePR.Properties.DisplayValueChecked");
            chkIncludePR.Properties.DisplayValueGrayed = resources.GetString("chkIncludePR.Properties.DisplayValueGrayed");
            chkIncludePR.Properties.DisplayValueUnchecked = resources.GetString("chkIncludePR.Properties.DisplayValueUnchecked");
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.ForeColor = SystemColors.ControlText;
            label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.ForeColor = SystemColors.ControlText;
            label1.Name = "label1";
            // 
            // gctrReport
            // 
            resources.ApplyResources(gctrReport, "gctrReport");
            gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = (DevExpress.Utils.DefaultBoolean) (resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip"));
            gctrReport.EmbeddedNavigator.Anchor = (AnchorStyles) (resources.GetObject("gctrReport.EmbeddedNavigator.Anchor"));
            gctrReport.EmbeddedNavigator.BackgroundImage = (Image) (resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage"));
            gctrReport.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout) (resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout"));
            gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
            gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
            gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
            gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
            gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrReport.EmbeddedNavigator.ImeMode = (ImeMode) (resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode"));
            gctrReport.EmbeddedNavigator.MaximumSize = (Size) (resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize"));
            gctrReport.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation) (resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation"));
            gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            gctrReport.EmbeddedNavigator.ToolTipIconType = (DevExpress.Utils.ToolTipIconType) (resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType"));
            gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            gctrReport.MainView = gvPurchase;
            gctrReport.Name = "gctrReport";
            gctrReport.UseEmbeddedNavigator = true;
            gctrReport.ViewCollection.AddRange(new BaseView[] {gvPurchase});
            // 
            // gvPurchase
            // 
            resources.ApplyResources(gvPurchase, "gvPurchase");
            gvPurchase.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {TEMP});
            gvPurchase.GridControl = gctrReport;
            gvPurchase.Name = "gvPurchase";
            gvPurchase.OptionsBehavior.Editable = false;
            gvPurchase.OptionsDetail.AllowZoomDetail = false;
            gvPurchase.OptionsPrint.AutoWidth = false;
            gvPurchase.OptionsPrint.ExpandAllDetails = true;
            gvPurchase.OptionsPrint.PrintDetails = true;
            gvPurchase.OptionsView.ShowFooter = true;
            gvPurchase.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            gvPurchase.Layout += gvPurchase_Layout;
            // 
            // TEMP
            // 
            resources.ApplyResources(TEMP, "TEMP");
            TEMP.Name = "TEMP";
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(memoEditCriteria, "memoEditCriteria");
            memoEditCriteria.Name = "memoEditCriteria";
            memoEditCriteria.Properties.AccessibleDescription = resources.GetString("memoEditCriteria.Properties.AccessibleDescription");
            memoEditCriteria.Properties.AccessibleName = resources.GetString("memoEditCriteria.Properties.AccessibleName");
            memoEditCriteria.Properties.Appearance.Font = (Font) (resources.GetObject("memoEditCriteria.Properties.Appearance.Font"));
            memoEditCriteria.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) (resources.GetObject("memoEditCriteria.Properties.Appearance.GradientMode"));
            memoEditCriteria.Properties.Appearance.Image = (Image) (resources.GetObject("memoEditCriteria.Properties.Appearance.Image"));
            memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            memoEditCriteria.Properties.NullValuePrompt = resources.GetString("memoEditCriteria.Properties.NullValuePrompt");
            memoEditCriteria.Properties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("memoEditCriteria.Properties.NullValuePromptShowForEmptyValue"));
            memoEditCriteria.Properties.ReadOnly = true;
            memoEditCriteria.UseOptimizedRendering = true;
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(sbtnToggleOptions, "sbtnToggleOptions");
            sbtnToggleOptions.Name = "sbtnToggleOptions";
            sbtnToggleOptions.Click += sbtnToggleOptions_Click;
            // 
            // sBtnClose
            // 
            resources.ApplyResources(sBtnClose, "sBtnClose");
            sBtnClose.DialogResult = DialogResult.Cancel;
            sBtnClose.Name = "sBtnClose";
            sBtnClose.Click += sBtnClose_Click;
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(sBtnInquiry, "sBtnInquiry");
            sBtnInquiry.Name = "sBtnInquiry";
            sBtnInquiry.Click += sBtnInquiry_Click;
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new[] {bar1});
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] {barSubItem1, barBtnDesignReport, barButtonItem2, barbtnAdvancedFilter});
            barManager1.MainMenu = bar1;
            barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            bar1.BarName = "Custom 1";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new[] {new LinkPersistInfo(barSubItem1, true)});
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.MultiLine = true;
            bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(barSubItem1, "barSubItem1");
            barSubItem1.Id = 0;
            barSubItem1.LinksPersistInfo.AddRange(new[] {new LinkPersistInfo(barBtnDesignReport), new LinkPersistInfo(barButtonItem2, true), new LinkPersistInfo(barbtnAdvancedFilter, true)});
            barSubItem1.MergeOrder = 1;
            barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(barBtnDesignReport, "barBtnDesignReport");
            barBtnDesignReport.Id = 1;
            barBtnDesignReport.Name = "barBtnDesignReport";
            barBtnDesignReport.ItemClick += barButtonItem1_ItemClick;
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(barButtonItem2, "barButtonItem2");
            barButtonItem2.Id = 2;
            barButtonItem2.Name = "barButtonItem2";
            barButtonItem2.ItemClick += barButtonItem2_ItemClick;
            // 
            // barbtnAdvancedFilter
            // 
            resources.ApplyResources(barbtnAdvancedFilter, "barbtnAdvancedFilter");
            barbtnAdvancedFilter.Id = 3;
            barbtnAdvancedFilter.Name = "barbtnAdvancedFilter";
            barbtnAdvancedFilter.ItemClick += barbtnAdvancedFilter_ItemClick;
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode"));
            barDockControlTop.Appearance.Image = (Image)(resources.GetObject("barDockControlTop.Appearance.Image"));
            barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) (resources.GetObject("barDockControlBottom.Appearance.GradientMode"));
            barDockControlBottom.Appearance.Image = (Image) (resources.GetObject("barDockControlBottom.Appearance.Image"));
            barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) (resources.GetObject("barDockControlLeft.Appearance.GradientMode"));
            barDockControlLeft.Appearance.Image = (Image) (resources.GetObject("barDockControlLeft.Appearance.Image"));
            barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) (resources.GetObject("barDockControlRight.Appearance.GradientMode"));
            barDockControlRight.Appearance.Image = (Image) (resources.GetObject("barDockControlRight.Appearance.Image"));
            barDockControlRight.CausesValidation = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(colItemCode, "colItemCode");
            colItemCode.Name = "colItemCode";
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.BorderStyle = BorderStyles.NoBorder;
            panel1.Controls.Add(xtraTabControl1);
            panel1.Name = "panel1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(xtraTabControl1, "xtraTabControl1");
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage3;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage3, xtraTabPage4 });
            // 
            // xtraTabPage3
            // 
            resources.ApplyResources(xtraTabPage3, "xtraTabPage3");
            xtraTabPage3.Controls.Add(gctrReport);
            xtraTabPage3.Name = "xtraTabPage3";
            // 
            // xtraTabPage4
            // 
            resources.ApplyResources(xtraTabPage4, "xtraTabPage4");
            xtraTabPage4.Controls.Add(memoEditCriteria);
            xtraTabPage4.Name = "xtraTabPage4";
            // 
            // panel3
            // 
            resources.ApplyResources(panel3, "panel3");
            panel3.BorderStyle = BorderStyles.NoBorder;
            panel3.Controls.Add(printButton);
            panel3.Controls.Add(previewButton);
            panel3.Controls.Add(sbtnToggleOptions);
            panel3.Controls.Add(sBtnClose);
            panel3.Controls.Add(sBtnInquiry);
            panel3.Name = "panel3";
            // 
            // printButton
            // 
            resources.ApplyResources(printButton, "printButton");
            printButton.Name = "printButton";
            printButton.ReportType = "";
            printButton.Print += printButton_Print;
            // 
            // previewButton
            // 
            resources.ApplyResources(previewButton, "previewButton");
            previewButton.Name = "previewButton";
            previewButton.ReportType = "";
            previewButton.Preview += previewButton_Preview;
            // 
            // pnCriteriaBasic
            // 
            resources.ApplyResources(pnCriteriaBasic, "pnCriteriaBasic");
            pnCriteriaBasic.BorderStyle = BorderStyles.NoBorder;
            pnCriteriaBasic.Controls.Add(sbtnMoreOptions);
            pnCriteriaBasic.Controls.Add(groupControl3);
            pnCriteriaBasic.Controls.Add(groupControl2);
            pnCriteriaBasic.Controls.Add(groupControl1);
            pnCriteriaBasic.Name = "pnCriteriaBasic";
            // 
            // sbtnMoreOptions
            // 
            resources.ApplyResources(sbtnMoreOptions, "sbtnMoreOptions");
            sbtnMoreOptions.Name = "sbtnMoreOptions";
            sbtnMoreOptions.Click += sbtnMoreOptions_Click;
            // 
            // groupControl3
            // 
            resources.ApplyResources(groupControl3, "groupControl3");
            groupControl3.Controls.Add(chkedtShowDescription2);
            groupControl3.Controls.Add(chkedtShowPurchaseSummary2);
            groupControl3.Controls.Add(chkedtShowCriteria2);
            groupControl3.Name = "groupControl3";
            // 
            // chkedtShowDescription2
            // 
            resources.ApplyResources(chkedtShowDescription2, "chkedtShowDescription2");
            chkedtShowDescription2.Name = "chkedtShowDescription2";
            chkedtShowDescription2.Properties.AccessibleDescription = resources.GetString("chkedtShowDescription2.Properties.AccessibleDescription");
            chkedtShowDescription2.Properties.AccessibleName = resources.GetString("chkedtShowDescription2.Properties.AccessibleName");
            chkedtShowDescription2.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowDescription2.Properties.AutoHeight"));
            chkedtShowDescription2.Properties.Caption = resources.GetString("chkedtShowDescription2.Properties.Caption");
            chkedtShowDescription2.Properties.DisplayValueChecked = resources.GetString("chkedtShowDescription2.Properties.DisplayValueChecked");
            chkedtShowDescription2.Properties.DisplayValueGrayed = resources.GetString("chkedtShowDescription2.Properties.DisplayValueGrayed");
            chkedtShowDescription2.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowDescription2.Properties.DisplayValueUnchecked");
            chkedtShowDescription2.CheckedChanged += chkedtShowDescription2_CheckedChanged;
            // 
            // chkedtShowPurchaseSummary2
            // 
            resources.ApplyResources(chkedtShowPurchaseSummary2, "chkedtShowPurchaseSummary2");
            chkedtShowPurchaseSummary2.Name = "chkedtShowPurchaseSummary2";
            chkedtShowPurchaseSummary2.Properties.AccessibleDescription = resources.GetString("chkedtShowPurchaseSummary2.Properties.AccessibleDescription");
            chkedtShowPurchaseSummary2.Properties.AccessibleName = resources.GetString("chkedtShowPurchaseSummary2.Properties.AccessibleName");
            chkedtShowPurchaseSummary2.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowPurchaseSummary2.Properties.AutoHeight"));
            chkedtShowPurchaseSummary2.Properties.Caption = resources.GetString("chkedtShowPurchaseSummary2.Properties.Caption");
            chkedtShowPurchaseSummary2.Properties.DisplayValueChecked = resources.GetString("chkedtShowPurchaseSummary2.Properties.DisplayValueChecked");
            chkedtShowPurchaseSummary2.Properties.DisplayValueGrayed = resources.GetString("chkedtShowPurchaseSummary2.Properties.DisplayValueGrayed");
            chkedtShowPurchaseSummary2.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowPurchaseSummary2.Properties.DisplayValueUnchecked");
            chkedtShowPurchaseSummary2.CheckedChanged += chkedtShowPurchaseSummary2_CheckedChanged;
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(chkedtShowCriteria2, "chkedtShowCriteria2");
            chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            chkedtShowCriteria2.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria2.Properties.AccessibleDescription");
            chkedtShowCriteria2.Properties.AccessibleName = resources.GetString("chkedtShowCriteria2.Properties.AccessibleName");
            chkedtShowCriteria2.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowCriteria2.Properties.AutoHeight"));
            chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            chkedtShowCriteria2.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria2.Properties.DisplayValueChecked");
            chkedtShowCriteria2.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria2.Properties.DisplayValueGrayed");
            chkedtShowCriteria2.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria2.Properties.DisplayValueUnchecked");
            chkedtShowCriteria2.CheckedChanged += chkedtShowCriteria2_CheckedChanged;
            // 
            // groupControl2
            // 
            resources.ApplyResources(groupControl2, "groupControl2");
            groupControl2.Controls.Add(chkedtShowDetail12);
            groupControl2.Controls.Add(chkedtIncludeEmpty12);
            groupControl2.Controls.Add(chkedtIncludeEmpty22);
            groupControl2.Controls.Add(chkedtShowDetail22);
            groupControl2.Controls.Add(cboedtGroupLevel22);
            groupControl2.Controls.Add(cboedtGroupLevel12);
            groupControl2.Controls.Add(label19);
            groupControl2.Controls.Add(label18);
            groupControl2.Name = "groupControl2";
            // 
            // chkedtShowDetail12
            // 
            resources.ApplyResources(chkedtShowDetail12, "chkedtShowDetail12");
            chkedtShowDetail12.Name = "chkedtShowDetail12";
            chkedtShowDetail12.Properties.AccessibleDescription = resources.GetString("chkedtShowDetail12.Properties.AccessibleDescription");
            chkedtShowDetail12.Properties.AccessibleName = resources.GetString("chkedtShowDetail12.Properties.AccessibleName");
            chkedtShowDetail12.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowDetail12.Properties.AutoHeight"));
            chkedtShowDetail12.Properties.Caption = resources.GetString("chkedtShowDetail12.Properties.Caption");
            chkedtShowDetail12.Properties.DisplayValueChecked = resources.GetString("chkedtShowDetail12.Properties.DisplayValueChecked");
            chkedtShowDetail12.Properties.DisplayValueGrayed = resources.GetString("chkedtShowDetail12.Properties.DisplayValueGrayed");
            chkedtShowDetail12.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowDetail12.Properties.DisplayValueUnchecked");
            chkedtShowDetail12.CheckedChanged += chkedtShowDetail12_CheckedChanged;
            // 
            // chkedtIncludeEmpty12
            // 
            resources.ApplyResources(chkedtIncludeEmpty12, "chkedtIncludeEmpty12");
            chkedtIncludeEmpty12.Name = "chkedtIncludeEmpty12";
            chkedtIncludeEmpty12.Properties.AccessibleDescription = resources.GetString("chkedtIncludeEmpty12.Properties.AccessibleDescription");
            chkedtIncludeEmpty12.Properties.AccessibleName = resources.GetString("chkedtIncludeEmpty12.Properties.AccessibleName");
            chkedtIncludeEmpty12.Properties.AutoHeight = (bool) (resources.GetObject("chkedtIncludeEmpty12.Properties.AutoHeight"));
            chkedtIncludeEmpty12.Properties.Caption = resources.GetString("chkedtIncludeEmpty12.Properties.Caption");
            chkedtIncludeEmpty12.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeEmpty12.Properties.DisplayValueChecked");
            chkedtIncludeEmpty12.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeEmpty12.Properties.DisplayValueGrayed");
            chkedtIncludeEmpty12.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeEmpty12.Properties.DisplayValueUnchecked");
            // 
            // chkedtIncludeEmpty22
            // 
            resources.ApplyResources(chkedtIncludeEmpty22, "chkedtIncludeEmpty22");
            chkedtIncludeEmpty22.Name = "chkedtIncludeEmpty22";
            chkedtIncludeEmpty22.Properties.AccessibleDescription = resources.GetString("chkedtIncludeEmpty22.Properties.AccessibleDescription");
            chkedtIncludeEmpty22.Properties.AccessibleName = resources.GetString("chkedtIncludeEmpty22.Properties.AccessibleName");
            chkedtIncludeEmpty22.Properties.AutoHeight = (bool) (resources.GetObject("chkedtIncludeEmpty22.Properties.AutoHeight"));
            chkedtIncludeEmpty22.Properties.Caption = resources.GetString("chkedtIncludeEmpty22.Properties.Caption");
            chkedtIncludeEmpty22.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeEmpty22.Properties.DisplayValueChecked");
            chkedtIncludeEmpty22.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeEmpty22.Properties.DisplayValueGrayed");
            chkedtIncludeEmpty22.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeEmpty22.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowDetail22
            // 
            resources.ApplyResources(chkedtShowDetail22, "chkedtShowDetail22");
            chkedtShowDetail22.Name = "chkedtShowDetail22";
            chkedtShowDetail22.Properties.AccessibleDescription = resources.GetString("chkedtShowDetail22.Properties.AccessibleDescription");
            chkedtShowDetail22.Properties.AccessibleName = resources.GetString("chkedtShowDetail22.Properties.AccessibleName");
            chkedtShowDetail22.Properties.AutoHeight = (bool) (resources.GetObject("chkedtShowDetail22.Properties.AutoHeight"));
            chkedtShowDetail22.Properties.Caption = resources.GetString("chkedtShowDetail22.Properties.Caption");
            chkedtShowDetail22.Properties.DisplayValueChecked = resources.GetString("chkedtShowDetail22.Properties.DisplayValueChecked");
            chkedtShowDetail22.Properties.DisplayValueGrayed = resources.GetString("chkedtShowDetail22.Properties.DisplayValueGrayed");
            chkedtShowDetail22.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowDetail22.Properties.DisplayValueUnchecked");
            chkedtShowDetail22.CheckedChanged += chkedtShowDetail22_CheckedChanged;
            // 
            // cboedtGroupLevel22
            // 
            resources.ApplyResources(cboedtGroupLevel22, "cboedtGroupLevel22");
            cboedtGroupLevel22.Name = "cboedtGroupLevel22";
            cboedtGroupLevel22.Properties.AccessibleDescription = resources.GetString("cboedtGroupLevel22.Properties.AccessibleDescription");
            cboedtGroupLevel22.Properties.AccessibleName = resources.GetString("cboedtGroupLevel22.Properties.AccessibleName");
            cboedtGroupLevel22.Properties.AutoHeight = (bool) (resources.GetObject("cboedtGroupLevel22.Properties.AutoHeight"));
            cboedtGroupLevel22.Properties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("cboedtGroupLevel22.Properties.Buttons"))});
            cboedtGroupLevel22.Properties.DropDownRows = 10;
            cboedtGroupLevel22.Properties.NullValuePrompt = resources.GetString("cboedtGroupLevel22.Properties.NullValuePrompt");
            cboedtGroupLevel22.Properties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("cboedtGroupLevel22.Properties.NullValuePromptShowForEmptyValue"));
            cboedtGroupLevel22.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboedtGroupLevel22.SelectedIndexChanged += cboedtGroupLevel22_SelectedIndexChanged;
            // 
            // cboedtGroupLevel12
            // 
            resources.ApplyResources(cboedtGroupLevel12, "cboedtGroupLevel12");
            cboedtGroupLevel12.Name = "cboedtGroupLevel12";
            cboedtGroupLevel12.Properties.AccessibleDescription = resources.GetString("cboedtGroupLevel12.Properties.AccessibleDescription");
            cboedtGroupLevel12.Properties.AccessibleName = resources.GetString("cboedtGroupLevel12.Properties.AccessibleName");
            cboedtGroupLevel12.Properties.AutoHeight = (bool) (resources.GetObject("cboedtGroupLevel12.Properties.AutoHeight"));
            cboedtGroupLevel12.Properties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("cboedtGroupLevel12.Properties.Buttons"))});
            cboedtGroupLevel12.Properties.DropDownRows = 10;
            cboedtGroupLevel12.Properties.NullValuePrompt = resources.GetString("cboedtGroupLevel12.Properties.NullValuePrompt");
            cboedtGroupLevel12.Properties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("cboedtGroupLevel12.Properties.NullValuePromptShowForEmptyValue"));
            cboedtGroupLevel12.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboedtGroupLevel12.SelectedIndexChanged += cboedtGroupLevel12_SelectedIndexChanged;
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            // 
            // groupControl1
            // 
            resources.ApplyResources(groupControl1, "groupControl1");
            groupControl1.Controls.Add(ucItemSelector2);
            groupControl1.Controls.Add(ucCreditorSelector2);
            groupControl1.Controls.Add(dateEditTo2);
            groupControl1.Controls.Add(dateEditFrom2);
            groupControl1.Controls.Add(label17);
            groupControl1.Controls.Add(label15);
            groupControl1.Controls.Add(label4);
            groupControl1.Controls.Add(label16);
            groupControl1.Name = "groupControl1";
            // 
            // ucItemSelector2
            // 
            resources.ApplyResources(ucItemSelector2, "ucItemSelector2");
            ucItemSelector2.Name = "ucItemSelector2";
            // 
            // ucCreditorSelector2
            // 
            resources.ApplyResources(ucCreditorSelector2, "ucCreditorSelector2");
            ucCreditorSelector2.Name = "ucCreditorSelector2";
            // 
            // dateEditTo2
            // 
            resources.ApplyResources(dateEditTo2, "dateEditTo2");
            dateEditTo2.Name = "dateEditTo2";
            dateEditTo2.Properties.AccessibleDescription = resources.GetString("dateEditTo2.Properties.AccessibleDescription");
            dateEditTo2.Properties.AccessibleName = resources.GetString("dateEditTo2.Properties.AccessibleName");
            dateEditTo2.Properties.AutoHeight = (bool) (resources.GetObject("dateEditTo2.Properties.AutoHeight"));
            dateEditTo2.Properties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("dateEditTo2.Properties.Buttons"))});
            dateEditTo2.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTo2.Properties.CalendarTimeProperties.AccessibleDescription");
            dateEditTo2.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTo2.Properties.CalendarTimeProperties.AccessibleName");
            dateEditTo2.Properties.CalendarTimeProperties.AutoHeight = (bool) (resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.AutoHeight"));
            dateEditTo2.Properties.CalendarTimeProperties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Buttons"))});
            dateEditTo2.Properties.CalendarTimeProperties.Mask.AutoComplete = (AutoCompleteType) (resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.AutoComplete"));
            dateEditTo2.Properties.CalendarTimeProperties.Mask.BeepOnError = (bool) (resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.BeepOnError"));
            dateEditTo2.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo2.Properties.CalendarTimeProperties.Mask.EditMask");
            dateEditTo2.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = (bool) (resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank"));
            dateEditTo2.Properties.CalendarTimeProperties.Mask.MaskType = (MaskType) (resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.MaskType"));
            dateEditTo2.Properties.CalendarTimeProperties.Mask.PlaceHolder = (char) (resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.PlaceHolder"));
            dateEditTo2.Properties.CalendarTimeProperties.Mask.SaveLiteral = (bool) (resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.SaveLiteral"));
            dateEditTo2.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = (bool) (resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders"));
            dateEditTo2.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = (bool) (resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat"));
            dateEditTo2.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo2.Properties.CalendarTimeProperties.NullValuePrompt");
            dateEditTo2.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue"));
            dateEditTo2.Properties.Mask.AutoComplete = (AutoCompleteType) (resources.GetObject("dateEditTo2.Properties.Mask.AutoComplete"));
            dateEditTo2.Properties.Mask.BeepOnError = (bool) (resources.GetObject("dateEditTo2.Properties.Mask.BeepOnError"));
            dateEditTo2.Properties.Mask.EditMask = resources.GetString("dateEditTo2.Properties.Mask.EditMask");
            dateEditTo2.Properties.Mask.IgnoreMaskBlank = (bool) (resources.GetObject("dateEditTo2.Properties.Mask.IgnoreMaskBlank"));
            dateEditTo2.Properties.Mask.MaskType = (MaskType) (resources.GetObject("dateEditTo2.Properties.Mask.MaskType"));
            dateEditTo2.Properties.Mask.PlaceHolder = (char) (resources.GetObject("dateEditTo2.Properties.Mask.PlaceHolder"));
            dateEditTo2.Properties.Mask.SaveLiteral = (bool) (resources.GetObject("dateEditTo2.Properties.Mask.SaveLiteral"));
            dateEditTo2.Properties.Mask.ShowPlaceHolders = (bool) (resources.GetObject("dateEditTo2.Properties.Mask.ShowPlaceHolders"));
            dateEditTo2.Properties.Mask.UseMaskAsDisplayFormat = (bool) (resources.GetObject("dateEditTo2.Properties.Mask.UseMaskAsDisplayFormat"));
            dateEditTo2.Properties.NullValuePrompt = resources.GetString("dateEditTo2.Properties.NullValuePrompt");
            dateEditTo2.Properties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("dateEditTo2.Properties.NullValuePromptShowForEmptyValue"));
            // 
            // dateEditFrom2
            // 
            resources.ApplyResources(dateEditFrom2, "dateEditFrom2");
            dateEditFrom2.Name = "dateEditFrom2";
            dateEditFrom2.Properties.AccessibleDescription = resources.GetString("dateEditFrom2.Properties.AccessibleDescription");
            dateEditFrom2.Properties.AccessibleName = resources.GetString("dateEditFrom2.Properties.AccessibleName");
            dateEditFrom2.Properties.AutoHeight = (bool) (resources.GetObject("dateEditFrom2.Properties.AutoHeight"));
            dateEditFrom2.Properties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("dateEditFrom2.Properties.Buttons"))});
            dateEditFrom2.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.AccessibleDescription");
            dateEditFrom2.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.AccessibleName");
            dateEditFrom2.Properties.CalendarTimeProperties.AutoHeight = (bool) (resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.AutoHeight"));
            dateEditFrom2.Properties.CalendarTimeProperties.Buttons.AddRange(new[] {new EditorButton((ButtonPredefines) resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Buttons"))});
            dateEditFrom2.Properties.CalendarTimeProperties.Mask.AutoComplete = (AutoCompleteType) (resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.AutoComplete"));
            dateEditFrom2.Properties.CalendarTimeProperties.Mask.BeepOnError = (bool) (resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.BeepOnError"));
            dateEditFrom2.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.Mask.EditMask");
            dateEditFrom2.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = (bool) (resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank"));
            dateEditFrom2.Properties.CalendarTimeProperties.Mask.MaskType = (MaskType) (resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.MaskType"));
            dateEditFrom2.Properties.CalendarTimeProperties.Mask.PlaceHolder = (char) (resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.PlaceHolder"));
            dateEditFrom2.Properties.CalendarTimeProperties.Mask.SaveLiteral = (bool) (resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.SaveLiteral"));
            dateEditFrom2.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = (bool) (resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders"));
            dateEditFrom2.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = (bool) (resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat"));
            dateEditFrom2.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.NullValuePrompt");
            dateEditFrom2.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue"));
            dateEditFrom2.Properties.Mask.AutoComplete = (AutoCompleteType) (resources.GetObject("dateEditFrom2.Properties.Mask.AutoComplete"));
            dateEditFrom2.Properties.Mask.BeepOnError = (bool) (resources.GetObject("dateEditFrom2.Properties.Mask.BeepOnError"));
            dateEditFrom2.Properties.Mask.EditMask = resources.GetString("dateEditFrom2.Properties.Mask.EditMask");
            dateEditFrom2.Properties.Mask.IgnoreMaskBlank = (bool) (resources.GetObject("dateEditFrom2.Properties.Mask.IgnoreMaskBlank"));
            dateEditFrom2.Properties.Mask.MaskType = (MaskType) (resources.GetObject("dateEditFrom2.Properties.Mask.MaskType"));
            dateEditFrom2.Properties.Mask.PlaceHolder = (char) (resources.GetObject("dateEditFrom2.Properties.Mask.PlaceHolder"));
            dateEditFrom2.Properties.Mask.SaveLiteral = (bool) (resources.GetObject("dateEditFrom2.Properties.Mask.SaveLiteral"));
            dateEditFrom2.Properties.Mask.ShowPlaceHolders = (bool) (resources.GetObject("dateEditFrom2.Properties.Mask.ShowPlaceHolders"));
            dateEditFrom2.Properties.Mask.UseMaskAsDisplayFormat = (bool) (resources.GetObject("dateEditFrom2.Properties.Mask.UseMaskAsDisplayFormat"));
            dateEditFrom2.Properties.NullValuePrompt = resources.GetString("dateEditFrom2.Properties.NullValuePrompt");
            dateEditFrom2.Properties.NullValuePromptShowForEmptyValue = (bool) (resources.GetObject("dateEditFrom2.Properties.NullValuePromptShowForEmptyValue"));
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // panelCriteria
            // 
            resources.ApplyResources(panelCriteria, "panelCriteria");
            panelCriteria.BorderStyle = BorderStyles.NoBorder;
            panelCriteria.Controls.Add(groupBoxFilterOptions);
            panelCriteria.Controls.Add(groupBoxOtherOptions);
            panelCriteria.Controls.Add(groupBoxReportOptions);
            panelCriteria.Name = "panelCriteria";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(panelHeader1, "panelHeader1");
            panelHeader1.HelpTopicId = "Purchase_Analysis_By_Document_.htm";
            panelHeader1.Name = "panelHeader1";
            // 
            // FormPurchaseAnalysisByDocument
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = sBtnClose;
            Controls.Add(panel1);
            Controls.Add(panel3);
            Controls.Add(pnCriteriaBasic);
            Controls.Add(panelCriteria);
            Controls.Add(panelHeader1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            KeyPreview = true;
            Name = "FormPurchaseAnalysisByDocument";
            WindowState = FormWindowState.Maximized;
            Activated += FormPurchaseAnalysisByDocument_Activated;
            FormClosed += FormPurchaseAnalysisByDocument_FormClosed;
            Load += FormPurchaseAnalysisByDocument_Load;
            KeyDown += FormPurchaseAnalysisByDocument_KeyDown;
            ((ISupportInitialize) (groupBoxReportOptions)).EndInit();
            groupBoxReportOptions.ResumeLayout(false);
            ((ISupportInitialize) (chkedtShowDescription1.Properties)).EndInit();
            ((ISupportInitialize) (chkedtShowPurchaseSummary1.Properties)).EndInit();
            ((ISupportInitialize) (chkedtShowCriteria.Properties)).EndInit();
            ((ISupportInitialize) (groupBoxFilterOptions)).EndInit();
            groupBoxFilterOptions.ResumeLayout(false);
            groupBoxFilterOptions.PerformLayout();
            ((ISupportInitialize) (panStock)).EndInit();
            panStock.ResumeLayout(false);
            panStock.PerformLayout();
            ((ISupportInitialize) (panLocation)).EndInit();
            panLocation.ResumeLayout(false);
            panLocation.PerformLayout();
            ((ISupportInitialize) (dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize) (dateEditTo.Properties)).EndInit();
            ((ISupportInitialize) (dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize) (dateEditFrom.Properties)).EndInit();
            ((ISupportInitialize) (panCurrencyCode)).EndInit();
            panCurrencyCode.ResumeLayout(false);
            panCurrencyCode.PerformLayout();
            ((ISupportInitialize) (groupBoxOtherOptions)).EndInit();
            groupBoxOtherOptions.ResumeLayout(false);
            groupBoxOtherOptions.PerformLayout();
            ((ISupportInitialize) (panCurrency)).EndInit();
            panCurrency.ResumeLayout(false);
            ((ISupportInitialize) (chkedtShowLocalCurrency.Properties)).EndInit();
            ((ISupportInitialize) (chkedtIncludeEmpty2.Properties)).EndInit();
            ((ISupportInitialize) (chkedtShowDetail2.Properties)).EndInit();
            ((ISupportInitialize) (cboedtGroupLevel2.Properties)).EndInit();
            ((ISupportInitialize) (chkedtIncludeEmpty1.Properties)).EndInit();
            ((ISupportInitialize) (chkedtShowDetail1.Properties)).EndInit();
            ((ISupportInitialize) (cboedtGroupLevel1.Properties)).EndInit();
            ((ISupportInitialize) (chkIncludeCP.Properties)).EndInit();
            ((ISupportInitialize) (chkIncludePI.Properties)).EndInit();
            ((ISupportInitialize) (chkIncludePR.Properties)).EndInit();
            ((ISupportInitialize) (gctrReport)).EndInit();
            ((ISupportInitialize) (gvPurchase)).EndInit();
            ((ISupportInitialize) (memoEditCriteria.Properties)).EndInit();
            ((ISupportInitialize) (barManager1)).EndInit();
            ((ISupportInitialize) (panel1)).EndInit();
            panel1.ResumeLayout(false);
            ((ISupportInitialize) (xtraTabControl1)).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPage3.ResumeLayout(false);
            xtraTabPage4.ResumeLayout(false);
            ((ISupportInitialize) (panel3)).EndInit();
            panel3.ResumeLayout(false);
            ((ISupportInitialize) (pnCriteriaBasic)).EndInit();
            pnCriteriaBasic.ResumeLayout(false);
            ((ISupportInitialize) (groupControl3)).EndInit();
            groupControl3.ResumeLayout(false);
            ((ISupportInitialize) (chkedtShowDescription2.Properties)).EndInit();
            ((ISupportInitialize) (chkedtShowPurchaseSummary2.Properties)).EndInit();
            ((ISupportInitialize) (chkedtShowCriteria2.Properties)).EndInit();
            ((ISupportInitialize) (groupControl2)).EndInit();
            groupControl2.ResumeLayout(false);
            groupControl2.PerformLayout();
            ((ISupportInitialize) (chkedtShowDetail12.Properties)).EndInit();
            ((ISupportInitialize) (chkedtIncludeEmpty12.Properties)).EndInit();
            ((ISupportInitialize) (chkedtIncludeEmpty22.Properties)).EndInit();
            ((ISupportInitialize) (chkedtShowDetail22.Properties)).EndInit();
            ((ISupportInitialize) (cboedtGroupLevel22.Properties)).EndInit();
            ((ISupportInitialize) (cboedtGroupLevel12.Properties)).EndInit();
            ((ISupportInitialize) (groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((ISupportInitialize) (dateEditTo2.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize) (dateEditTo2.Properties)).EndInit();
            ((ISupportInitialize) (dateEditFrom2.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize) (dateEditFrom2.Properties)).EndInit();
            ((ISupportInitialize) (panelCriteria)).EndInit();
            panelCriteria.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
