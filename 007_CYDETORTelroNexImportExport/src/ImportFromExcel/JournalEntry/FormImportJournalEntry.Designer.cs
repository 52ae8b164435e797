namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.JournalEntry
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using CYDETOR.XtraUtils;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;

    [SingleInstanceThreadForm]
    public class FormImportJournalEntry : XtraForm
    {
        private DBSetting myDBSetting;
        private ImportJournalEntry myImportJournalEntry;
        private JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
        private SupplyPurchaseLookupEditBuilder mySupplyPurchaseLookupEditBuilder;
        private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
        private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        private SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;
        private JournalEntryAccountLookupEditBuilder myJEEntryAccountLookupEditBuilder;
        private string myMainFormText;
        private BarManager myMainBarManager;
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.ComboBoxEdit cbDateTime;
        private DevExpress.XtraEditors.ComboBoxEdit cbDuplicateDocNoAction;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.MemoEdit memoedtStatusDesc;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCurrencyCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSalesAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSupplyPurchase;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCR;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDR;
        private DevExpress.XtraGrid.Columns.GridColumn colFloatDay;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colIsRCHQ;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRCHQDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplyPurchase;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableCR;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableDR;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn colToBankRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalCR;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalDR;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.SpinEdit spinedtRichTextSize;
        private DevExpress.XtraEditors.ComboBoxEdit cbRichTextFont;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDR;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxCR;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxExportCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBRNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBName;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRefNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBillDate;
        private DevExpress.XtraEditors.CheckEdit chkedtAllowByPassTaxTransSeverity;
        private DevExpress.XtraGrid.Columns.GridColumn colToTaxCurrencyRate;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.TextEdit lblError2;
        private DevExpress.XtraEditors.TextEdit label13;
        private DevExpress.XtraEditors.TextEdit lblUpdate2;
        private DevExpress.XtraEditors.TextEdit label11;
        private DevExpress.XtraEditors.TextEdit lblNew2;
        private DevExpress.XtraEditors.TextEdit label9;
        private DevExpress.XtraEditors.TextEdit lblError;
        private DevExpress.XtraEditors.TextEdit lblError3;
        private DevExpress.XtraEditors.TextEdit lblUpdate;
        private DevExpress.XtraEditors.TextEdit lblUpdate3;
        private DevExpress.XtraEditors.TextEdit lblNew;
        private DevExpress.XtraEditors.TextEdit lblNew3;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;
        private string[] myFont;

        public FormImportJournalEntry(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
        {
            this.myFont = new string[] { "Arial", "Times New Roman", "Tahoma", "Verdana" };
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = aDBSetting;
            this.myMainFormText = mainFormText;
            this.myMainBarManager = mainBarManager;
            this.myImportJournalEntry = ImportJournalEntry.Create(this.myDBSetting);
            new CustomizeGridLayout(this.myDBSetting, base.Name, this.gvMaster);
            new CustomizeGridLayout(this.myDBSetting, base.Name, this.gvDetail);
            foreach (string fontName in this.myFont)
            {
                this.cbRichTextFont.Properties.Items.AddRange(new object[] { fontName });
            }
            this.cbRichTextFont.SelectedIndex = 0;
            ImportJournalEntrySetting setting = (ImportJournalEntrySetting) PersistenceUtil.LoadUserSetting("ImportJournalEntry.setting");
            if (setting != null)
            {
                this.cbRichTextFont.SelectedIndex = setting.RichTextFont;
                this.spinedtRichTextSize.Value = setting.RichTextSize;
            }
            else
            {
                this.cbRichTextFont.SelectedIndex = 0;
                this.spinedtRichTextSize.Value = 8M;
            }
            DBRegistry registry = DBRegistry.Create(aDBSetting);
            bool useTaxType = registry.GetBoolean(new UseTaxType());
            this.chkedtAllowByPassTaxTransSeverity.Visible = useTaxType;
            this.chkedtAllowByPassTaxTransSeverity.Checked = this.myImportJournalEntry.AllowByPassTaxTransSeverity;
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(aDBSetting);
            string taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
            }
            if (taxBaseCurrencyCode != "MYR")
            {
                this.colTaxDate.Visible = false;
            }
            UDFUtil udfutil = new UDFUtil(this.myDBSetting);
            udfutil.SetupGrid(this.gvMaster, "JE");
            foreach (UDFColumn column in udfutil.GetUDF("JEDTL"))
            {
                string fieldName = "UDF_" + column.FieldName.Substring(4, column.FieldName.Length - 4);
                GridColumn gridColumn = new GridColumn();
                gridColumn.Caption = column.Caption;
                gridColumn.Name = "col" + fieldName;
                gridColumn.FieldName = fieldName;
                gridColumn.VisibleIndex = 70;
                if (this.gvDetail.Columns.ColumnByFieldName(gridColumn.FieldName) == null)
                {
                    this.gvDetail.Columns.Add(gridColumn);
                }
            }
            this.InitLookupEdit();
            this.InitializeFormControl();
        }

        private void InitLookupEdit()
        {
            this.myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            this.myCurrencyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCurrencyCode, this.myDBSetting);
            this.myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntryOnly);
            this.myJournalTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditJournalType, this.myDBSetting);
            this.mySupplyPurchaseLookupEditBuilder = new SupplyPurchaseLookupEditBuilder();
            this.mySupplyPurchaseLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSupplyPurchase, this.myDBSetting);
            this.myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            this.myProjNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, this.myDBSetting);
            this.myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
            this.myDeptNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, this.myDBSetting);
            this.myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder();
            this.myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, this.myDBSetting);
            this.mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
            this.mySalesAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSalesAgent, this.myDBSetting);
            this.myJEEntryAccountLookupEditBuilder = new JournalEntryAccountLookupEditBuilder();
            this.myJEEntryAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditAccNo, this.myDBSetting);
        }

        private void InitializeFormControl()
        {
            FormControlUtil util = new FormControlUtil(this.myDBSetting, false);
            util.AddField("DocDate", "Date");
            util.AddField("TaxDate", "Date");
            util.AddField("CurrencyRate", "CurrencyRate");
            util.AddField("ToTaxCurrencyRate", "CurrencyRate");
            util.AddField("ToAccountRate", "CurrencyRate");
            util.AddField("ToBankRate", "CurrencyRate");
            util.AddField("CR", "Currency");
            util.AddField("DR", "Currency");
            util.AddField("TaxableDR", "Currency");
            util.AddField("TaxableCR", "Currency");
            util.AddField("TotalDR", "Currency");
            util.AddField("TotalCR", "Currency");
            util.AddField("TaxBillDate", "Date");
            util.InitControls(this);
        }

        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.ProcessClipboard();
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void ProcessClipboard()
        {
            try
            {
                string clipboardText = this.ucClipboardDataEncoding.GetClipboardText();
                if (clipboardText.Length <= 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing, new object[0]));
                }
                else
                {
                    this.myImportJournalEntry.DateTimeOption = this.cbDateTime.SelectedIndex;
                    this.myImportJournalEntry.DuplicateDocNoAction = this.cbDuplicateDocNoAction.Text;
                    this.myImportJournalEntry.RichTextFont = this.cbRichTextFont.EditValue.ToString();
                    this.myImportJournalEntry.RichTextSize = (int) this.spinedtRichTextSize.Value;
                    if (this.myImportJournalEntry.ImportFromTabDelimitedText(clipboardText))
                    {
                        this.gctrReport.MainView.UpdateCurrentRow();
                        this.gctrReport.DataSource = this.myImportJournalEntry.ImportJournalEntryMasterTable;
                        this.gctrReport.ForceInitialize();
                        this.gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", this.gvDetail);
                        this.memoedtStatusDesc.DataBindings.Clear();
                        this.memoedtStatusDesc.DataBindings.Add("EditValue", this.myImportJournalEntry.ImportJournalEntryMasterTable, "StatusDesc");
                        this.memoEditCriteria.EditValue = this.myImportJournalEntry.Error;
                        this.SummaryTotal();
                    }
                    else
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo, new object[0]));
                    }
                }
            }
            catch (ExternalException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError, new object[0]));
            }
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvDetail);
                this.myImportJournalEntry.AllowByPassTaxTransSeverity = this.chkedtAllowByPassTaxTransSeverity.Checked;
                if (this.myImportJournalEntry.SaveDataSet())
                {
                    base.DialogResult =DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess, new object[0]));
                    this.SummaryTotal();
                }
            }
            catch (DataAccessException exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void gvMaster_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (this.myImportJournalEntry != null)
            {
                DataRow masterRow = this.gvMaster.GetDataRow(this.gvMaster.FocusedRowHandle);
                if (masterRow != null)
                {
                    string statusDesc = "";
                    DataRow[] detailRows = this.myImportJournalEntry.ImportJournalEntryDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'");
                    if (detailRows.Length > 0)
                    {
                        bool updateZeroBalanceExcludedAccount = true;
                        foreach (DataRow detailRow in detailRows)
                        {
                            this.myImportJournalEntry.UpdateDataSet(masterRow, detailRow, statusDesc, updateZeroBalanceExcludedAccount);
                            statusDesc = masterRow["StatusDesc"].ToString();
                            updateZeroBalanceExcludedAccount = false;
                        }
                    }
                    else
                    {
                        this.myImportJournalEntry.UpdateDataSet(masterRow, null, statusDesc, true);
                    }
                    this.SummaryTotal();
                }
            }
        }

        private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null)
            {
                if (this.myImportJournalEntry != null)
                {
                    DataRow masterRow = this.gvMaster.GetDataRow(view.SourceRowHandle);
                    if (masterRow == null)
                    {
                        return;
                    }
                    DataRow[] detailRows = this.myImportJournalEntry.ImportJournalEntryDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'");
                    string statusDesc = "";
                    bool updateZeroBalanceExcludedAccount = true;
                    foreach (DataRow detailRow in detailRows)
                    {
                        this.myImportJournalEntry.UpdateDataSet(masterRow, detailRow, statusDesc, updateZeroBalanceExcludedAccount);
                        statusDesc = masterRow["StatusDesc"].ToString();
                        updateZeroBalanceExcludedAccount = false;
                    }
                    if ((e.Column.FieldName == "DR") || (e.Column.FieldName == "CR"))
                    {
                        DataRow changedRow = view.GetDataRow(e.RowHandle);
                        this.UpdateAmount(changedRow["DocKey"].ToString());
                    }
                    this.SummaryTotal();
                }
                this.gvMaster.FocusedRowHandle = view.SourceRowHandle;
            }
        }

        private void gvMaster_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = (GridView) sender;
            DataRow dataRow = view.GetDataRow(e.RowHandle);
            if ((e.Column.FieldName == "CurrencyCode") && !this.myImportJournalEntry.CurrencyTable.Rows.Contains(dataRow["CurrencyCode"]))
            {
                e.DisplayText = dataRow["CurrencyCode"].ToString();
            }
        }

        private void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = (GridView) sender;
            DataRow dataRow = view.GetDataRow(e.RowHandle);
            if ((e.Column.FieldName == "AccNo") && !this.myImportJournalEntry.AccountTable.Rows.Contains(dataRow["AccNo"]))
            {
                e.DisplayText = dataRow["AccNo"].ToString();
            }
            if ((e.Column.FieldName == "ProjNo") && !this.myImportJournalEntry.ProjectTable.Rows.Contains(dataRow["ProjNo"]))
            {
                e.DisplayText = dataRow["ProjNo"].ToString();
            }
            if ((e.Column.FieldName == "DeptNo") && !this.myImportJournalEntry.DepartmentTable.Rows.Contains(dataRow["DeptNo"]))
            {
                e.DisplayText = dataRow["DeptNo"].ToString();
            }
            if ((e.Column.FieldName == "TaxType") && !this.myImportJournalEntry.TaxTypeTable.Rows.Contains(dataRow["TaxType"]))
            {
                e.DisplayText = dataRow["TaxType"].ToString();
            }
            if ((e.Column.FieldName == "SalesAgent") && !this.myImportJournalEntry.SalesAgentTable.Rows.Contains(dataRow["SalesAgent"]))
            {
                e.DisplayText = dataRow["SalesAgent"].ToString();
            }
        }

        private void cbDuplicateDocNoAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.myImportJournalEntry.DuplicateDocNoAction = this.cbDuplicateDocNoAction.Text;
        }

        private void gvMaster_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                GridView view = (GridView) sender;
                object rowCellValue = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
                Color backColor = Color.White;
                if (rowCellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_New, new object[0]))
                {
                    backColor = Color.Green;
                }
                else if (rowCellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Update, new object[0]))
                {
                    backColor = Color.Yellow;
                }
                else if (rowCellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Error, new object[0]))
                {
                    backColor = Color.Red;
                }
                e.Appearance.BackColor = backColor;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        private void SummaryTotal()
        {
            decimal updateDR = 0M;
            decimal newDR = 0M;
            decimal updateCR= 0M;
            decimal newCR= 0M;
            decimal errorDR = 0M;
            decimal errorCR = 0M;
            foreach (DataRow newRow in ((DataTable) this.gctrReport.DataSource).Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New, new object[0]).Replace("'", "''") + "'"))
            {
                newDR += CYDETOR.Data.Convert.ToDecimal(newRow["TotalDR"]);
                newCR += CYDETOR.Data.Convert.ToDecimal(newRow["TotalCR"]);
            }
            foreach (DataRow updateRow in ((DataTable) this.gctrReport.DataSource).Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update, new object[0]).Replace("'", "''") + "'"))
            {
                updateDR += CYDETOR.Data.Convert.ToDecimal(updateRow["TotalDR"]);
                updateCR += CYDETOR.Data.Convert.ToDecimal(updateRow["TotalCR"]);
            }
            foreach (DataRow errorRow in ((DataTable) this.gctrReport.DataSource).Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error, new object[0]).Replace("'", "''") + "'"))
            {
                errorDR += CYDETOR.Data.Convert.ToDecimal(errorRow["TotalDR"]);
                errorCR += CYDETOR.Data.Convert.ToDecimal(errorRow["TotalCR"]);
            }
            this.lblNew.Text = newDR.ToString("0.00", CultureInfo.InvariantCulture);
            this.lblUpdate.Text = updateDR.ToString("0.00", CultureInfo.InvariantCulture);
            this.lblError.Text = errorDR.ToString("0.00", CultureInfo.InvariantCulture);
            this.lblNew2.Text = newCR.ToString("0.00", CultureInfo.InvariantCulture);
            this.lblUpdate2.Text = updateCR.ToString("0.00", CultureInfo.InvariantCulture);
            this.lblError2.Text = errorCR.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private void UpdateAmount(string docKey)
        {
            DataRow[] masterRows = this.myImportJournalEntry.ImportJournalEntryMasterTable.Select("DocKey = '" + docKey + "'");
            DataRow[] detailRows = this.myImportJournalEntry.ImportJournalEntryDetailTable.Select("DocKey = '" + docKey + "'");
            foreach (DataRow masterRow in masterRows)
            {
                decimal totalDR = 0M;
                decimal totalCR = 0M;
                foreach (DataRow detailRow in detailRows)
                {
                    totalDR += CYDETOR.Data.Convert.ToDecimal(detailRow["DR"]);
                    totalCR += CYDETOR.Data.Convert.ToDecimal(detailRow["CR"]);
                }
                masterRow["TotalDR"] = totalDR;
                masterRow["TotalCR"] = totalCR;
            }
        }

        private void InitForm(Form form)
        {
            FormWindowState windowState = FormWindowState.Maximized;
            if (this.myMainBarManager == null)
            {
                XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + this.myMainFormText;
            }
            else
            {
                Type type = form.GetType();
                object[] customAttributes = type.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                if ((customAttributes.Length > 0) || (type.GetInterface("IAppForm") != null))
                {
                    bool mergeMainMenu = true;
                    if (customAttributes.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute attribute = (SingleInstanceThreadFormAttribute) customAttributes[0];
                        windowState = attribute.WindowState;
                        mergeMainMenu = attribute.MergeMainMenu;
                    }
                    if (mergeMainMenu)
                    {
                        XtraBarUtil.MergeMainMenu(form, this.myMainBarManager, this.myMainFormText);
                    }
                }
                else
                {
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + this.myMainFormText;
                }
            }
            form.WindowState = windowState;
        }

        private void LaunchAppForm(string className)
        {
            new ThreadForm(className, new Type[] { this.myDBSetting.GetType(), this.myMainFormText.GetType(), typeof(BarManager) }, new object[] { this.myDBSetting, this.myMainFormText, this.myMainBarManager }, new ThreadForm.InitForm(this.InitForm)).Show();
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            base.Close();
            LaunchAppForm(typeof(ImportExport.ImportFromExcel2.JournalEntry.FormImportJournalEntry).AssemblyQualifiedName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportJournalEntry));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colSupplyPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditSupplyPurchase = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBRNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBillDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditJournalType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCurrencyCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRCHQ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtAllowByPassTaxTransSeverity = new DevExpress.XtraEditors.CheckEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.spinedtRichTextSize = new DevExpress.XtraEditors.SpinEdit();
            this.cbRichTextFont = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.ucClipboardDataEncoding = new CYDETOR.TelroNex.ImportExport.UCClipboardDataEncoding();
            this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.cbDuplicateDocNoAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblError2 = new DevExpress.XtraEditors.TextEdit();
            this.label13 = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate2 = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new DevExpress.XtraEditors.TextEdit();
            this.lblNew2 = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new DevExpress.XtraEditors.TextEdit();
            this.lblError = new DevExpress.XtraEditors.TextEdit();
            this.lblError3 = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate3 = new DevExpress.XtraEditors.TextEdit();
            this.lblNew = new DevExpress.XtraEditors.TextEdit();
            this.lblNew3 = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.memoedtStatusDesc = new DevExpress.XtraEditors.MemoEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.label6 = new System.Windows.Forms.Label();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSupplyPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtRichTextSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRichTextFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDuplicateDocNoAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblError2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();

            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colToAccountRate,
            this.colDeptNo,
            this.colProjNo,
            this.colTaxType,
            this.colDescription,
            this.colFurtherDescription,
            this.colRefNo2,
            this.colSalesAgent,
            this.colSupplyPurchase,
            this.colDR,
            this.colCR,
            this.colTaxableDR,
            this.colTaxableCR,
            this.colTaxDR,
            this.colTaxCR,
            this.colTaxAdjustment,
            this.colTaxPermitNo,
            this.colTaxExportCountry,
            this.colTaxBRNo,
            this.colTaxRegisterNo,
            this.colTaxBName,
            this.colTaxRefNo,
            this.colTaxBillDate});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvDetail_CustomDrawCell);
            this.gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanged);

            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.ColumnEdit = this.repositoryItemLookUpEditAccNo;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";

            resources.ApplyResources(this.repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
            this.repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAccNo.Buttons")))) });
            this.repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";

            resources.ApplyResources(this.colToAccountRate, "colToAccountRate");
            this.colToAccountRate.FieldName = "ToAccountRate";
            this.colToAccountRate.Name = "colToAccountRate";

            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repositoryItemLookUpEditDeptNo;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";

            resources.ApplyResources(this.repositoryItemLookUpEditDeptNo, "repositoryItemLookUpEditDeptNo");
            this.repositoryItemLookUpEditDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDeptNo.Buttons")))) });
            this.repositoryItemLookUpEditDeptNo.Name = "repositoryItemLookUpEditDeptNo";

            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.ColumnEdit = this.repositoryItemLookUpEditProjNo;
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";

            resources.ApplyResources(this.repositoryItemLookUpEditProjNo, "repositoryItemLookUpEditProjNo");
            this.repositoryItemLookUpEditProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditProjNo.Buttons")))) });
            this.repositoryItemLookUpEditProjNo.Name = "repositoryItemLookUpEditProjNo";

            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryItemLookUpEditTaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";

            resources.ApplyResources(this.repositoryItemLookUpEditTaxType, "repositoryItemLookUpEditTaxType");
            this.repositoryItemLookUpEditTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTaxType.Buttons")))) });
            this.repositoryItemLookUpEditTaxType.Name = "repositoryItemLookUpEditTaxType";

            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";

            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";

            resources.ApplyResources(this.colRefNo2, "colRefNo2");
            this.colRefNo2.FieldName = "RefNo2";
            this.colRefNo2.Name = "colRefNo2";

            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.ColumnEdit = this.repositoryItemLookUpEditSalesAgent;
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";

            resources.ApplyResources(this.repositoryItemLookUpEditSalesAgent, "repositoryItemLookUpEditSalesAgent");
            this.repositoryItemLookUpEditSalesAgent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditSalesAgent.Buttons")))) });
            this.repositoryItemLookUpEditSalesAgent.Name = "repositoryItemLookUpEditSalesAgent";

            resources.ApplyResources(this.colSupplyPurchase, "colSupplyPurchase");
            this.colSupplyPurchase.ColumnEdit = this.repositoryItemLookUpEditSupplyPurchase;
            this.colSupplyPurchase.FieldName = "SupplyPurchase";
            this.colSupplyPurchase.Name = "colSupplyPurchase";

            resources.ApplyResources(this.repositoryItemLookUpEditSupplyPurchase, "repositoryItemLookUpEditSupplyPurchase");
            this.repositoryItemLookUpEditSupplyPurchase.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditSupplyPurchase.Buttons")))) });
            this.repositoryItemLookUpEditSupplyPurchase.Name = "repositoryItemLookUpEditSupplyPurchase";

            resources.ApplyResources(this.colDR, "colDR");
            this.colDR.FieldName = "DR";
            this.colDR.Name = "colDR";

            resources.ApplyResources(this.colCR, "colCR");
            this.colCR.FieldName = "CR";
            this.colCR.Name = "colCR";

            resources.ApplyResources(this.colTaxableDR, "colTaxableDR");
            this.colTaxableDR.FieldName = "TaxableDR";
            this.colTaxableDR.Name = "colTaxableDR";

            resources.ApplyResources(this.colTaxableCR, "colTaxableCR");
            this.colTaxableCR.FieldName = "TaxableCR";
            this.colTaxableCR.Name = "colTaxableCR";

            resources.ApplyResources(this.colTaxDR, "colTaxDR");
            this.colTaxDR.FieldName = "TaxDR";
            this.colTaxDR.Name = "colTaxDR";

            resources.ApplyResources(this.colTaxCR, "colTaxCR");
            this.colTaxCR.FieldName = "TaxCR";
            this.colTaxCR.Name = "colTaxCR";

            resources.ApplyResources(this.colTaxAdjustment, "colTaxAdjustment");
            this.colTaxAdjustment.FieldName = "TaxAdjustment";
            this.colTaxAdjustment.Name = "colTaxAdjustment";

            resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
            this.colTaxPermitNo.FieldName = "TaxPermitNo";
            this.colTaxPermitNo.Name = "colTaxPermitNo";

            resources.ApplyResources(this.colTaxExportCountry, "colTaxExportCountry");
            this.colTaxExportCountry.FieldName = "TaxExportCountry";
            this.colTaxExportCountry.Name = "colTaxExportCountry";

            resources.ApplyResources(this.colTaxBRNo, "colTaxBRNo");
            this.colTaxBRNo.FieldName = "TaxBRNo";
            this.colTaxBRNo.Name = "colTaxBRNo";

            resources.ApplyResources(this.colTaxRegisterNo, "colTaxRegisterNo");
            this.colTaxRegisterNo.FieldName = "TaxRegisterNo";
            this.colTaxRegisterNo.Name = "colTaxRegisterNo";

            resources.ApplyResources(this.colTaxBName, "colTaxBName");
            this.colTaxBName.FieldName = "TaxBName";
            this.colTaxBName.Name = "colTaxBName";

            resources.ApplyResources(this.colTaxRefNo, "colTaxRefNo");
            this.colTaxRefNo.FieldName = "TaxRefNo";
            this.colTaxRefNo.Name = "colTaxRefNo";
            resources.ApplyResources(this.colTaxBillDate, "colTaxBillDate");

            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";

            this.colTaxBillDate.FieldName = "TaxBillDate";
            this.colTaxBillDate.Name = "colTaxBillDate";
            resources.ApplyResources(this.gctrReport, "gctrReport");

            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditCurrencyCode,
            this.repositoryItemLookUpEditDeptNo,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditSalesAgent,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemTextEdit1,
            this.repositoryItemLookUpEditSupplyPurchase,
            this.repositoryItemLookUpEditJournalType,
            this.repositoryItemCheckEditInclusiveTax});

            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvDetail});
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatus,
            this.colSuccessed,
            this.colDocNo,
            this.colDocDate,
            this.colTaxDate,
            this.colDocDesc,
            this.colJournalType,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colToTaxCurrencyRate,
            this.colInclusiveTax,
            this.colNote,
            this.colRowNo,
            this.colTotalDR,
            this.colTotalCR,
            this.colDocNo2});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsView.ShowGroupPanel = false;
            this.gvMaster.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvMaster_CustomDrawCell);
            this.gvMaster.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvMaster_RowCellStyle);
            this.gvMaster.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvMaster_CellValueChanged);

            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;

            resources.ApplyResources(this.colSuccessed, "colSuccessed");
            this.colSuccessed.FieldName = "Successed";
            this.colSuccessed.Name = "colSuccessed";
            this.colSuccessed.OptionsColumn.AllowEdit = false;

            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";

            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";

            resources.ApplyResources(this.colDocDesc, "colDocDesc");
            this.colDocDesc.FieldName = "Description";
            this.colDocDesc.Name = "colDocDesc";

            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.ColumnEdit = this.repositoryItemLookUpEditJournalType;
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";

            resources.ApplyResources(this.repositoryItemLookUpEditJournalType, "repositoryItemLookUpEditJournalType");
            this.repositoryItemLookUpEditJournalType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJournalType.Buttons")))) });
            this.repositoryItemLookUpEditJournalType.Name = "repositoryItemLookUpEditJournalType";

            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.ColumnEdit = this.repositoryItemLookUpEditCurrencyCode;
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";

            resources.ApplyResources(this.repositoryItemLookUpEditCurrencyCode, "repositoryItemLookUpEditCurrencyCode");
            this.repositoryItemLookUpEditCurrencyCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCurrencyCode.Buttons")))) });
            this.repositoryItemLookUpEditCurrencyCode.Name = "repositoryItemLookUpEditCurrencyCode";

            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";

            resources.ApplyResources(this.colToTaxCurrencyRate, "colToTaxCurrencyRate");
            this.colToTaxCurrencyRate.FieldName = "ToTaxCurrencyRate";
            this.colToTaxCurrencyRate.Name = "colToTaxCurrencyRate";

            resources.ApplyResources(this.colInclusiveTax, "colInclusiveTax");
            this.colInclusiveTax.ColumnEdit = this.repositoryItemCheckEditInclusiveTax;
            this.colInclusiveTax.FieldName = "InclusiveTax";
            this.colInclusiveTax.Name = "colInclusiveTax";
            resources.ApplyResources(this.repositoryItemCheckEditInclusiveTax, "repositoryItemCheckEditInclusiveTax");
            this.repositoryItemCheckEditInclusiveTax.Name = "repositoryItemCheckEditInclusiveTax";
            this.repositoryItemCheckEditInclusiveTax.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEditInclusiveTax.ValueChecked = "T";
            this.repositoryItemCheckEditInclusiveTax.ValueUnchecked = "F";

            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";

            resources.ApplyResources(this.colRowNo, "colRowNo");
            this.colRowNo.FieldName = "RowNo";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.OptionsColumn.AllowEdit = false;

            resources.ApplyResources(this.colTotalDR, "colTotalDR");
            this.colTotalDR.FieldName = "TotalDR";
            this.colTotalDR.Name = "colTotalDR";
            this.colTotalDR.OptionsColumn.AllowEdit = false;

            resources.ApplyResources(this.colTotalCR, "colTotalCR");
            this.colTotalCR.FieldName = "TotalCR";
            this.colTotalCR.Name = "colTotalCR";
            this.colTotalCR.OptionsColumn.AllowEdit = false;

            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo2";
            this.colDocNo2.Name = "colDocNo2";

            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";

            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";

            this.colChequeNo.Name = "colChequeNo";
            this.colBankCharge.Name = "colBankCharge";
            this.colToBankRate.Name = "colToBankRate";
            this.colFloatDay.Name = "colFloatDay";
            this.colIsRCHQ.Name = "colIsRCHQ";
            this.colRCHQDate.Name = "colRCHQDate";
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkedtAllowByPassTaxTransSeverity);
            this.panelControl1.Controls.Add(this.label10);
            this.panelControl1.Controls.Add(this.spinedtRichTextSize);
            this.panelControl1.Controls.Add(this.cbRichTextFont);
            this.panelControl1.Controls.Add(this.label12);
            this.panelControl1.Controls.Add(this.ucClipboardDataEncoding);
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.cbDuplicateDocNoAction);
            this.panelControl1.Controls.Add(this.cbDateTime);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";

            resources.ApplyResources(this.chkedtAllowByPassTaxTransSeverity, "chkedtAllowByPassTaxTransSeverity");
            this.chkedtAllowByPassTaxTransSeverity.Name = "chkedtAllowByPassTaxTransSeverity";
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Font")));
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("chkedtAllowByPassTaxTransSeverity.Properties.Appearance.ForeColor")));
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Options.UseFont = true;
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Options.UseForeColor = true;
            this.chkedtAllowByPassTaxTransSeverity.Properties.Caption = resources.GetString("chkedtAllowByPassTaxTransSeverity.Properties.Caption");

            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Green;
            this.label10.Name = "label10";

            resources.ApplyResources(this.spinedtRichTextSize, "spinedtRichTextSize");
            this.spinedtRichTextSize.Name = "spinedtRichTextSize";
            this.spinedtRichTextSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinedtRichTextSize.Properties.IsFloatValue = false;
            this.spinedtRichTextSize.Properties.Mask.EditMask = resources.GetString("spinedtRichTextSize.Properties.Mask.EditMask");
            this.spinedtRichTextSize.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinedtRichTextSize.Properties.MinValue = new decimal(new int[] {
            6,
            0,
            0,
            0});

            resources.ApplyResources(this.cbRichTextFont, "cbRichTextFont");
            this.cbRichTextFont.Name = "cbRichTextFont";
            this.cbRichTextFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRichTextFont.Properties.Buttons"))))});
            this.cbRichTextFont.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.Green;
            this.label12.Name = "label12";

            resources.ApplyResources(this.ucClipboardDataEncoding, "ucClipboardDataEncoding");
            this.ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
            resources.ApplyResources(this.sbtnCopy, "sbtnCopy");
            this.sbtnCopy.Name = "sbtnCopy";
            this.sbtnCopy.Click += new System.EventHandler(this.sbtnCopy_Click);
            resources.ApplyResources(this.cbDuplicateDocNoAction, "cbDuplicateDocNoAction");
            this.cbDuplicateDocNoAction.Name = "cbDuplicateDocNoAction";
            this.cbDuplicateDocNoAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDuplicateDocNoAction.Properties.Buttons"))))});
            this.cbDuplicateDocNoAction.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDuplicateDocNoAction.Properties.Items"),
            resources.GetString("cbDuplicateDocNoAction.Properties.Items1")});
            this.cbDuplicateDocNoAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbDuplicateDocNoAction.SelectedIndexChanged += new System.EventHandler(this.cbDuplicateDocNoAction_SelectedIndexChanged);
            resources.ApplyResources(this.cbDateTime, "cbDateTime");
            this.cbDateTime.Name = "cbDateTime";
            this.cbDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDateTime.Properties.Buttons"))))});
            this.cbDateTime.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDateTime.Properties.Items"),
            resources.GetString("cbDateTime.Properties.Items1"),
            resources.GetString("cbDateTime.Properties.Items2"),
            resources.GetString("cbDateTime.Properties.Items3"),
            resources.GetString("cbDateTime.Properties.Items4"),
            resources.GetString("cbDateTime.Properties.Items5")});
            this.cbDateTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Green;
            this.label3.Name = "label3";

            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Green;
            this.label5.Name = "label5";

            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Name = "label2";

            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Name = "label1";

            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panel1);
            this.panelControl2.Controls.Add(this.panelControl5);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            this.panel1.Controls.Add(this.lblError2);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.lblUpdate2);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.lblNew2);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.lblError);
            this.panel1.Controls.Add(this.lblError3);
            this.panel1.Controls.Add(this.lblUpdate);
            this.panel1.Controls.Add(this.lblUpdate3);
            this.panel1.Controls.Add(this.lblNew);
            this.panel1.Controls.Add(this.lblNew3);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.lblError2, "lblError2");
            this.lblError2.Name = "lblError2";
            this.lblError2.Properties.AllowFocused = false;
            this.lblError2.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.AppearanceDisabled.BorderColor")));
            this.lblError2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.AppearanceDisabled.ForeColor")));
            this.lblError2.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblError2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblError2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblError2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblError2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.label13.Properties.AllowFocused = false;
            this.label13.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("label13.Properties.Appearance.BackColor")));
            this.label13.Properties.Appearance.Options.UseBackColor = true;
            this.label13.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("label13.Properties.AppearanceDisabled.BackColor")));
            this.label13.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("label13.Properties.AppearanceDisabled.ForeColor")));
            this.label13.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.label13.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.label13.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.label13.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label13.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.lblUpdate2, "lblUpdate2");
            this.lblUpdate2.Name = "lblUpdate2";
            this.lblUpdate2.Properties.AllowFocused = false;
            this.lblUpdate2.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.AppearanceDisabled.BorderColor")));
            this.lblUpdate2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.AppearanceDisabled.ForeColor")));
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblUpdate2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblUpdate2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.label11.Properties.AllowFocused = false;
            this.label11.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("label11.Properties.Appearance.BackColor")));
            this.label11.Properties.Appearance.Options.UseBackColor = true;
            this.label11.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("label11.Properties.AppearanceDisabled.BackColor")));
            this.label11.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("label11.Properties.AppearanceDisabled.ForeColor")));
            this.label11.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.label11.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.label11.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.label11.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label11.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.lblNew2, "lblNew2");
            this.lblNew2.Name = "lblNew2";
            this.lblNew2.Properties.AllowFocused = false;
            this.lblNew2.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.AppearanceDisabled.BorderColor")));
            this.lblNew2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.AppearanceDisabled.ForeColor")));
            this.lblNew2.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblNew2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblNew2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblNew2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblNew2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.label9.Properties.AllowFocused = false;
            this.label9.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("label9.Properties.Appearance.BackColor")));
            this.label9.Properties.Appearance.Options.UseBackColor = true;
            this.label9.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("label9.Properties.AppearanceDisabled.BackColor")));
            this.label9.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("label9.Properties.AppearanceDisabled.ForeColor")));
            this.label9.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.label9.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.label9.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.label9.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label9.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            this.lblError.Properties.AllowFocused = false;
            this.lblError.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblError.Properties.AppearanceDisabled.BorderColor")));
            this.lblError.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblError.Properties.AppearanceDisabled.ForeColor")));
            this.lblError.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblError.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblError.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblError.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.lblError3, "lblError3");
            this.lblError3.Name = "lblError3";
            this.lblError3.Properties.AllowFocused = false;
            this.lblError3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblError3.Properties.Appearance.BackColor")));
            this.lblError3.Properties.Appearance.Options.UseBackColor = true;
            this.lblError3.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblError3.Properties.AppearanceDisabled.BackColor")));
            this.lblError3.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblError3.Properties.AppearanceDisabled.ForeColor")));
            this.lblError3.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblError3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblError3.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblError3.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblError3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.lblUpdate, "lblUpdate");
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Properties.AllowFocused = false;
            this.lblUpdate.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate.Properties.AppearanceDisabled.BorderColor")));
            this.lblUpdate.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate.Properties.AppearanceDisabled.ForeColor")));
            this.lblUpdate.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblUpdate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblUpdate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblUpdate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblUpdate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.lblUpdate3, "lblUpdate3");
            this.lblUpdate3.Name = "lblUpdate3";
            this.lblUpdate3.Properties.AllowFocused = false;
            this.lblUpdate3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate3.Properties.Appearance.BackColor")));
            this.lblUpdate3.Properties.Appearance.Options.UseBackColor = true;
            this.lblUpdate3.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate3.Properties.AppearanceDisabled.BackColor")));
            this.lblUpdate3.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate3.Properties.AppearanceDisabled.ForeColor")));
            this.lblUpdate3.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblUpdate3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblUpdate3.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblUpdate3.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblUpdate3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.AllowFocused = false;
            this.lblNew.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.AppearanceDisabled.BorderColor")));
            this.lblNew.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.AppearanceDisabled.ForeColor")));
            this.lblNew.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblNew.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblNew.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblNew.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.lblNew3, "lblNew3");
            this.lblNew3.Name = "lblNew3";
            this.lblNew3.Properties.AllowFocused = false;
            this.lblNew3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew3.Properties.Appearance.BackColor")));
            this.lblNew3.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew3.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew3.Properties.AppearanceDisabled.BackColor")));
            this.lblNew3.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblNew3.Properties.AppearanceDisabled.ForeColor")));
            this.lblNew3.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblNew3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblNew3.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblNew3.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblNew3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";

            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";

            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.xtraTabControl1);
            this.panelControl5.Name = "panelControl5";
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.memoedtStatusDesc);
            this.panelControl3.Controls.Add(this.label4);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            resources.ApplyResources(this.memoedtStatusDesc, "memoedtStatusDesc");
            this.memoedtStatusDesc.Name = "memoedtStatusDesc";
            this.memoedtStatusDesc.Properties.ReadOnly = true;
            this.memoedtStatusDesc.UseOptimizedRendering = true;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.label6);
            this.panelControl4.Controls.Add(this.sbtnCancel);
            this.panelControl4.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Green;
            this.label6.Name = "label6";

            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barSubItem1});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.MergeOrder = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 9;
            this.barSubItem1.Name = "barSubItem1";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormImportJournalEntry";
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSupplyPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtRichTextSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRichTextFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDuplicateDocNoAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblError2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
