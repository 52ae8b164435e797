/*
 * Lets the user paste AP payment rows copied as tab-delimited text, review them in a three-level
 * grid, correct them and save them through the ImportAPPayment object created in the constructor.
 * The constructor sets up grid layouts, persisted font settings, UDF detail columns, lookup
 * editors and field formats. The Copy button then parses the clipboard and binds the master table,
 * and the OK button flushes pending grid edits before calling SaveDataSet. Cell edits in the
 * master, detail or knock-off view recompute the focused master row's knock-off and detail rows
 * and refresh the New, Update and Error totals. A menu button closes this form and opens another
 * import form on its own thread, with InitForm setting that form's window state and menu.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APPayment
{
	using System;
	using System.IO;
    using System.Data;
    using System.Globalization;
	using System.Text;
	using System.Drawing;
	using System.Windows.Forms;

	using CYDETOR.Data;
	using CYDETOR.TelroNex;
	using CYDETOR.XtraUtils;
    using CYDETOR.Localization;

    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Columns;

    using DevExpress.XtraEditors;

	
	using CYDETOR.Application;

    using CYDETOR.TelroNex.UDF;

    using CYDETOR.Misc;

    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

	/// <summary>
	/// InitForm reads this same attribute from any form it launches, taking its WindowState and
	/// MergeMainMenu values.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormImportAPPayment : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// The builders are created and bound in InitLookupEdit. Each fills one repository lookup
        /// editor from the database named by myDBSetting.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CreditorLookupEditBuilder myCreditorLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PaymentMethodLookupEditBuilder myPaymentMethodLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;

        /// <summary>
        /// The connection settings passed in by the caller. They are reused for the import object,
        /// layouts, UDFs, lookups, formats and any form launched from the menu.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns the master, detail and knock-off tables and the lookup tables that every grid
        /// handler reads and updates. The grid is bound to its master table only after a successful
        /// clipboard parse.
        /// </summary>
        private ImportAPPayment myImportAPPayment;
        /// <summary>
        /// The main form text and bar manager are kept so LaunchAppForm can pass them to the next
        /// form's constructor, and so InitForm can use them for the title suffix and menu merging.
        /// </summary>
        private string myMainFormText;
        private DevExpress.XtraBars.BarManager myMainBarManager;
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
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCreditorCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCurrencyCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPaymentMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIsRCHQ;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentBy;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRCHQDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
        private DevExpress.XtraGrid.Columns.GridColumn colToBankRate;
        private DevExpress.XtraGrid.Columns.GridColumn colToCreditorRate;
        private DevExpress.XtraGrid.Columns.GridColumn colToHomeRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAmount;
        private DevExpress.XtraGrid.Columns.GridColumn FloatDay;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvKnockOff;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeDeptNo;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.SpinEdit spinedtRichTextSize;
        private DevExpress.XtraEditors.ComboBoxEdit cbRichTextFont;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeTaxRefNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType;
        private DevExpress.XtraEditors.TextEdit lblUpdate;
        private DevExpress.XtraEditors.TextEdit lblUpdate2;
        private DevExpress.XtraEditors.TextEdit lblNew;
        private DevExpress.XtraEditors.TextEdit lblNew2;
        private DevExpress.XtraEditors.TextEdit lblError;
        private DevExpress.XtraEditors.TextEdit lblError2;
        private DevExpress.XtraEditors.CheckEdit chkedtAllowByPassTaxTransSeverity;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        /// <summary>
        /// Fonts offered in cbRichTextFont. The saved setting stores an index into this list, so
        /// reordering it changes which font a saved index selects.
        /// </summary>
        private string[] myFont = { "Arial", "Times New Roman", "Tahoma", "Verdana" };

		public FormImportAPPayment(DBSetting aDBSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = aDBSetting;
            this.myMainFormText = mainFormText;
            this.myMainBarManager = mainBarManager;

			// Created before any handler can run. Handlers test it against null, but it is set
			// here unconditionally.
			myImportAPPayment = ImportAPPayment.Create(myDBSetting);
			// One layout helper per view, all keyed by this form's Name.
			new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
			new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
			new CustomizeGridLayout(myDBSetting, this.Name, gvKnockOff);

            // The combo starts at the first font. A saved user setting, if one loads, overrides
            // both the font index and the size, and otherwise the size defaults to 8.
            foreach (String f in myFont)
            {
                this.cbRichTextFont.Properties.Items.AddRange(new object[] { f });
            }
            cbRichTextFont.SelectedIndex = 0;

            ImportAPPaymentSetting setting = (ImportAPPaymentSetting)PersistenceUtil.LoadUserSetting("ImportAPPayment.setting");
            if (setting != null)
            {
                cbRichTextFont.SelectedIndex = setting.RichTextFont;
                spinedtRichTextSize.Value = setting.RichTextSize;
            }
            else
            {
                cbRichTextFont.SelectedIndex = 0;
                spinedtRichTextSize.Value = 8;
            }

            // The bypass checkbox is shown only when the UseTaxType registry flag is on. Its
            // checked state always starts from the import object's current value and is copied
            // back only in sbtnOK_Click.
            bool useTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            this.chkedtAllowByPassTaxTransSeverity.Visible = useTaxType;

            this.chkedtAllowByPassTaxTransSeverity.Checked = myImportAPPayment.AllowByPassTaxTransSeverity;

            #region Init UDF
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // Master UDF columns are handled by SetupGrid. Detail UDF columns are built by hand
            // below so that they get the UDF_ field names used by the detail table.
            udfUtil.SetupGrid(gvMaster, "APPayment");
            UDFColumn[] udfCollection = udfUtil.GetUDF("APPaymentDTL");
            foreach (UDFColumn udf in udfCollection)
            {
                // The first four characters of the UDF field name are replaced by "UDF_", so
                // "UDF_Remark" maps to "UDF_Remark" and "ABC_Remark" also maps to "UDF_Remark". A
                // field name shorter than four characters makes Substring throw.
                string strFieldName = "UDF_" + udf.FieldName.Substring(4, udf.FieldName.Length - 4);
                GridColumn col = new GridColumn();
                col.Caption = udf.Caption;
                col.Name = "col" + strFieldName;
                col.FieldName = strFieldName;
                // A high visible index places these columns after the designer's 13 detail
                // columns.
                col.VisibleIndex = 70;

                // Check-style UDFs share repositoryItemCheckEdit1, which stores "T" and "F" and
                // shows null as unchecked.
                if (udf.Type == UDFType.UitCheckEdit)
                {
                    col.ColumnEdit = this.repositoryItemCheckEdit1;
                }

                // A column is skipped when its field name is already in the view, so a UDF never
                // gets a second column.
                if (gvDetail.Columns.ColumnByFieldName(col.FieldName) == null)
                    gvDetail.Columns.Add(col);
            }
            #endregion UDF Init

            // Lookup editors are bound before the format rules are applied, and both steps run
            // after the UDF columns have been added.
            this.InitLookupEdit();
            this.InitializeFormControl();
		}
        /// <summary>
        /// Each builder is kept in a field and binds one repository editor. The project and
        /// department editors are shared by the master ProjNo and DeptNo columns and the detail
        /// bank-charge project and department columns.
        /// </summary>
        private void InitLookupEdit()
        {
            myCreditorLookupEditBuilder = new CreditorLookupEditBuilder();
            myCreditorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditorCode, myDBSetting);

            myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            myCurrencyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCurrencyCode, myDBSetting);

            myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);

            myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
            myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);

            myPaymentMethodLookupEditBuilder = new PaymentMethodLookupEditBuilder();
            myPaymentMethodLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPaymentMethod, myDBSetting);

            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder();
            myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditBankChargeTaxType, myDBSetting);
        }
        
        /// <summary>
        /// Maps field names to the format categories Date, CurrencyRate, Currency and Integer, then
        /// applies them to this form's controls with InitControls. A newly imported numeric or date
        /// field needs an entry here to get the same formatting.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("DocDate", "Date");
            util.AddField("RCHQDate", "Date");
            util.AddField("ToHomeRate", "CurrencyRate");
            util.AddField("ToCreditorRate", "CurrencyRate");
            util.AddField("ToBankRate", "CurrencyRate");
            util.AddField("PaymentAmt", "Currency");
            util.AddField("BankCharge", "Currency");
            util.AddField("KnockOffAmt", "Currency");
            util.AddField("FloatDay", "Integer");
            util.AddField("TotalAmount", "Currency");
            util.InitControls(this);
        }

        /// <summary>
        /// The finally block restores the cursor even when ProcessClipboard throws an exception it
        /// does not catch.
        /// </summary>
        private void sbtnCopy_Click(object sender, System.EventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ProcessClipboard();
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// The clipboard text is decoded by the encoding control, then parsed by the import object.
        /// An empty string shows the clipboard-empty message, a false return from the parse shows
        /// the invalid document number message, and an ExternalException from clipboard access
        /// shows the clipboard error.
        /// </summary>
        private void ProcessClipboard()
        {
            try
            {
                // get text from clipboard
                string strBuff = this.ucClipboardDataEncoding.GetClipboardText();
                if (strBuff.Length > 0)
                {
                    // All four user options are copied onto the import object before
                    // ImportFromTabDelimitedText runs. The duplicate action is also pushed on
                    // every combo change.
                    myImportAPPayment.DateTimeOption = this.cbDateTime.SelectedIndex;
                    myImportAPPayment.DuplicateAction = this.cbDuplicateDocNoAction.Text;
                    myImportAPPayment.RichTextFont = this.cbRichTextFont.EditValue.ToString();
                    myImportAPPayment.RichTextSize = (int)this.spinedtRichTextSize.Value;
                    // parse string hold by buffer and create excelling data set;
                    if (myImportAPPayment.ImportFromTabDelimitedText(strBuff))
                    {
                        // bind data set to grid control
                        gvMaster.UpdateCurrentRow();
                        // Pending master edits are committed by UpdateCurrentRow before the grid
                        // is rebound to the freshly parsed master table.
                        gctrReport.DataSource = myImportAPPayment.ImportAPPaymentMasterTable;
                        gctrReport.ForceInitialize();

                        // These level nodes give the detail and knock-off views the relation names
                        // MasterDetailRelation and MasterKnockOffRelation, so each master row can
                        // open its children under those relations.
                        gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", this.gvDetail);
                        gctrReport.LevelTree.Nodes.Add("MasterKnockOffRelation", this.gvKnockOff);

                        // Bindings are cleared first so that a repeated paste does not add a
                        // second binding. After this the memo follows the StatusDesc of the
                        // current master row.
                        this.memoedtStatusDesc.DataBindings.Clear();
                        this.memoedtStatusDesc.DataBindings.Add("EditValue", myImportAPPayment.ImportAPPaymentMasterTable, "StatusDesc");

                        // The import's Error text goes to the read-only memo on the second tab.
                        this.memoEditCriteria.EditValue = myImportAPPayment.Error;

                        // Totals are refreshed only after the table is bound, because SummaryTotal
                        // reads gctrReport.DataSource.
                        this.SummaryTotal();
                    }
                    else
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
                    }
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                }

            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
        }

        /// <summary>
        /// All three views flush pending cell edits into the tables before the bypass flag is
        /// copied and SaveDataSet runs.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDetail);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvKnockOff);


                myImportAPPayment.AllowByPassTaxTransSeverity = this.chkedtAllowByPassTaxTransSeverity.Checked;
                if (myImportAPPayment.SaveDataSet())
                {
                    // DialogResult None keeps the form open after a successful save. SummaryTotal
                    // then recomputes the totals, since the save can change row statuses.
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                    this.SummaryTotal();
                }
            }
            catch (DataAccessException ex)
            {
                // Only DataAccessException is caught and shown. Any other exception passes on
                // after the cursor is restored.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// sbtnCancel is also the form's CancelButton, so Esc reaches this handler too.
        /// </summary>
        private void sbtnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Works on the focused master row. A CreditorCode change first calls CreditorChanged. Each
        /// knock-off row of the document is then recomputed, and their returned messages are joined
        /// into errMsg, which is passed to UpdateDataSet. The knock-off step must therefore come
        /// before the detail step.
        /// </summary>
        private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (myImportAPPayment == null) return;

            DataRow masterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
            if (masterRow == null) return;

            if (e.Column.FieldName == "CreditorCode") myImportAPPayment.CreditorChanged(masterRow);

            string errMsg = "";

            // The filter text is built by joining the master DocKey into a quoted literal.
            DataRow[] knockOffRows = myImportAPPayment.ImportAPPaymentKnockOffTable.Select("DocKey = '" + masterRow["DocKey"] + "'");
            foreach (DataRow knockOffRow in knockOffRows)
                errMsg += myImportAPPayment.UpdateDataSetOnKnockOff(knockOffRow, masterRow);

            // With no detail rows, UpdateDataSet is still called once with a null detail row, so a
            // master edit still refreshes its master row.
            DataRow[] detailRows = myImportAPPayment.ImportAPPaymentDetailTable.Select("DocKey = '" + masterRow["DocKey"] + "'");
            if (detailRows.Length > 0)
                foreach (DataRow detailRow in detailRows)
                    myImportAPPayment.UpdateDataSet(masterRow, detailRow, errMsg);
            else
                myImportAPPayment.UpdateDataSet(masterRow, null, errMsg);

            this.SummaryTotal();
        }

        /// <summary>
        /// Uses the focused master row, not the parent of the edited detail row. It repeats the
        /// master handler's knock-off-then-detail recompute but has no null-detail fallback, and
        /// runs no CreditorChanged step.
        /// </summary>
        private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null) return;

            if (myImportAPPayment == null) return;

            DataRow masterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
            if (masterRow == null) return;

            string errMsg = "";
            DataRow[] knockOffRows = myImportAPPayment.ImportAPPaymentKnockOffTable.Select("DocKey = '" + masterRow["DocKey"] + "'");
            foreach (DataRow knockOffRow in knockOffRows)
                errMsg += myImportAPPayment.UpdateDataSetOnKnockOff(knockOffRow, masterRow);

            DataRow[] detailRows = myImportAPPayment.ImportAPPaymentDetailTable.Select("DocKey = '" + masterRow["DocKey"] + "'");
            foreach (DataRow detailRow in detailRows)
                myImportAPPayment.UpdateDataSet(masterRow, detailRow, errMsg);

            // A PaymentAmt edit also re-sums that document's TotalAmount, after UpdateDataSet has
            // run. It uses the edited detail row's DocKey.
            if (e.Column.FieldName == "PaymentAmt")
            {
                DataRow dr = view.GetDataRow(e.RowHandle);
                this.UpdateAmount(dr["DocKey"].ToString());
            }

            this.SummaryTotal();
        }

        /// <summary>
        /// Checks only that the sender is a GridView, then runs the same knock-off-then-detail
        /// recompute for the focused master row as the detail handler, without any amount re-sum.
        /// </summary>
        private void gvKnockOff_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView)) return;

            if (myImportAPPayment == null) return;

            DataRow masterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
            if (masterRow == null) return;

            string errMsg = "";
            DataRow[] knockOffRows = myImportAPPayment.ImportAPPaymentKnockOffTable.Select("DocKey = '" + masterRow["DocKey"] + "'");
            foreach (DataRow knockOffRow in knockOffRows)
                errMsg += myImportAPPayment.UpdateDataSetOnKnockOff(knockOffRow, masterRow);

            DataRow[] detailRows = myImportAPPayment.ImportAPPaymentDetailTable.Select("DocKey = '" + masterRow["DocKey"] + "'");
            foreach (DataRow detailRow in detailRows)
                myImportAPPayment.UpdateDataSet(masterRow, detailRow, errMsg);

            this.SummaryTotal();

        }

        /// <summary>
        /// Rows.Contains searches by primary key, so each lookup table needs one. When an imported
        /// code is not found, the raw cell value is drawn as the display text, so codes missing
        /// from the lookup stay visible in the grid.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow row = gvMaster.GetDataRow(e.RowHandle);

            if (e.Column.FieldName == "CreditorCode" && !myImportAPPayment.CreditorTable.Rows.Contains(row["CreditorCode"]))
                e.DisplayText = row["CreditorCode"].ToString();

            if (e.Column.FieldName == "CurrencyCode" && !myImportAPPayment.CurrencyTable.Rows.Contains(row["CurrencyCode"]))
                e.DisplayText = row["CurrencyCode"].ToString();

            if (e.Column.FieldName == colProjNo.FieldName &&
                !myImportAPPayment.ProjectTable.Rows.Contains(row[colProjNo.FieldName]))
                    e.DisplayText = row[colProjNo.FieldName].ToString();

            if (e.Column.FieldName == colDeptNo.FieldName &&
                !myImportAPPayment.DepartmentTable.Rows.Contains(row[colDeptNo.FieldName]))
                    e.DisplayText = row[colDeptNo.FieldName].ToString();
        }

        /// <summary>
        /// Applies the same raw-value display fallback to the detail view's payment method,
        /// bank-charge tax type, project and department codes. The row comes from the sender, since
        /// each expanded detail grid is a separate view clone.
        /// </summary>
        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            DataRow row = view.GetDataRow(e.RowHandle);

            if (e.Column.FieldName == "PaymentMethod" && !myImportAPPayment.PaymentMethodTable.Rows.Contains(row["PaymentMethod"]))
                e.DisplayText = row["PaymentMethod"].ToString();

            if (e.Column.FieldName == "BankChargeTaxType" && !myImportAPPayment.TaxTypeTable.Rows.Contains(row["BankChargeTaxType"]))
                e.DisplayText = row["BankChargeTaxType"].ToString();

            if (e.Column.FieldName == colBankChargeProjNo.FieldName &&
                !myImportAPPayment.ProjectTable.Rows.Contains(row[colBankChargeProjNo.FieldName]))
                    e.DisplayText = row[colBankChargeProjNo.FieldName].ToString();

            if (e.Column.FieldName == colBankChargeDeptNo.FieldName &&
                !myImportAPPayment.DepartmentTable.Rows.Contains(row[colBankChargeDeptNo.FieldName]))
                    e.DisplayText = row[colBankChargeDeptNo.FieldName].ToString();
        }

        /// <summary>
        /// Keeps the duplicate document number choice in step between pastes. ProcessClipboard also
        /// sets it again before each parse.
        /// </summary>
        private void cbDuplicateDocNoAction_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            myImportAPPayment.DuplicateAction = this.cbDuplicateDocNoAction.Text;
        }

        /// <summary>
        /// Only the Status column is coloured, by matching its text to the localized New, Update
        /// and Error codes: green, yellow and red, with white otherwise. The text colour is derived
        /// from the back colour with GetOppositeColor so it stays readable.
        /// </summary>
        private void gvMaster_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                object obj = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
                Color color = Color.White;

                if (obj.ToString() == Localizer.GetString(ImportExportStringId.Code_New)) color = Color.Green;
                else if (obj.ToString() == Localizer.GetString(ImportExportStringId.Code_Update)) color = Color.Yellow;
                else if (obj.ToString() == Localizer.GetString(ImportExportStringId.Code_Error)) color = Color.Red;

                e.Appearance.BackColor = color;
                e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }
        
        /// <summary>
        /// Sums the TotalAmount of master rows whose Status is each localized code. The totals are
        /// formatted with two decimals in the invariant culture, so 1234.5 shows as "1234.50". Rows
        /// with any other status are not counted.
        /// </summary>
        private void SummaryTotal()
        {
            decimal totalNewRecord = 0;
            decimal totalUpdateRecord = 0;
            decimal totalErrorRecord = 0;

            // DataSource is set only in ProcessClipboard, so this needs a successful paste first.
            DataTable dt = (DataTable)gctrReport.DataSource;
            // These filters match the localized New, Update and Error codes, as the cell
            // colouring does.
            foreach (DataRow row in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'")) totalNewRecord += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            foreach (DataRow row in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'")) totalUpdateRecord += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            foreach (DataRow row in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'")) totalErrorRecord += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);

            this.lblNew.Text = totalNewRecord.ToString("0.00", CultureInfo.InvariantCulture);
            this.lblUpdate.Text = totalUpdateRecord.ToString("0.00", CultureInfo.InvariantCulture);
            this.lblError.Text = totalErrorRecord.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets TotalAmount on the master row or rows for docKey to the sum of PaymentAmt over all
        /// detail rows with that key. For detail amounts of 100 and 25.50 the result is 125.50, and
        /// with no detail rows it is 0.
        /// </summary>
        private void UpdateAmount(string docKey)
        {
            DataRow[] masterRow = myImportAPPayment.ImportAPPaymentMasterTable.Select("DocKey = '" + docKey + "'");
            DataRow[] detailRow = myImportAPPayment.ImportAPPaymentDetailTable.Select("DocKey = '" + docKey + "'");
            foreach (DataRow row in masterRow)
            {
                decimal paymentAmt = 0;
                foreach (DataRow detail in detailRow)
                {
                    paymentAmt += CYDETOR.Data.Convert.ToDecimal(detail["PaymentAmt"]);
                }
                row["TotalAmount"] = paymentAmt;
            }
        }

        /// <summary>
        /// Given to ThreadForm as the InitForm callback for a launched form. The window state
        /// defaults to Maximized. The menu is merged into the main bar manager only when one exists
        /// and the form either carries SingleInstanceThreadForm or implements IAppForm, and the
        /// attribute can override both the state and the merge.
        /// </summary>
        private void InitForm(Form form)
        {
            FormWindowState formWindowState = FormWindowState.Maximized;

            // to prevent it crash when create thread form in any other xls forms
            // main bar manager cant be call outside the xls apps
            if (myMainBarManager != null)
            {
                Type formType = form.GetType();
                Attribute[] attributes = Attribute.GetCustomAttributes(formType, typeof(SingleInstanceThreadFormAttribute), false);

                if (attributes.Length > 0 || (formType.GetInterface("IAppForm") != null))
                {
                    bool mergeMainMenu = true;

                    if (attributes.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute attribute = (SingleInstanceThreadFormAttribute)attributes[0];
                        formWindowState = attribute.WindowState;
                        mergeMainMenu = attribute.MergeMainMenu;
                    }

                    if (mergeMainMenu)
                    {
                        TelroNex.XtraUtils.XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                    }
                }
                else
                {
                    // Forms that are not merged get their own window menu and the main text
                    // appended to their title, so "Import" becomes "Import - " followed by the
                    // main form text.
                    TelroNex.XtraUtils.XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + myMainFormText;
                }
            }
            else
            {
                TelroNex.XtraUtils.XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + myMainFormText;
            }

            form.WindowState = formWindowState;
        }
        /// <summary>
        /// The type array must match the launched form's constructor signature (DBSetting, string,
        /// BarManager), and the object array supplies this form's own values in that order.
        /// </summary>
        private void LaunchAppForm(string className)
        {
            ThreadForm f = new ThreadForm(className, new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) },
                new object[] { myDBSetting, myMainFormText, myMainBarManager }, new ThreadForm.InitForm(InitForm));
            f.Show();
        }

        /// <summary>
        /// This form closes before the ImportFromExcel variant of FormImportAPPayment is launched
        /// by its assembly-qualified name. The launched form receives the same settings, main form
        /// text and bar manager.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
            LaunchAppForm(typeof(ImportExport.ImportFromExcel.APPayment.FormImportAPPayment).AssemblyQualifiedName);
        }

        /// <summary>
        /// Disposes the designer container, which owns barManager1, then the base form.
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
        /// The designer's level tree nests gvKnockOff under gvDetail with the relation names Level1
        /// and Level2. The detail check column stores "T" and "F", the font size spin is limited to
        /// 6 through 100, and the duplicate and date-time combos take their items from resources
        /// and allow no typed text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportAPPayment));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPaymentMethod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRCHQ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBankChargeDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBankChargeTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCreditorCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCurrencyCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToCreditorRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvKnockOff = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKnockOffDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtAllowByPassTaxTransSeverity = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.spinedtRichTextSize = new DevExpress.XtraEditors.SpinEdit();
            this.cbRichTextFont = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
            this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.cbDuplicateDocNoAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblError = new DevExpress.XtraEditors.TextEdit();
            this.lblError2 = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate2 = new DevExpress.XtraEditors.TextEdit();
            this.lblNew = new DevExpress.XtraEditors.TextEdit();
            this.lblNew2 = new DevExpress.XtraEditors.TextEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPaymentMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditorCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOff)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.lblError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew2.Properties)).BeginInit();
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
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPaymentMethod,
            this.colChequeNo,
            this.colPaymentAmt,
            this.colBankCharge,
            this.colToBankRate,
            this.colBankChargeTaxType,
            this.colPaymentBy,
            this.FloatDay,
            this.colIsRCHQ,
            this.colRCHQDate,
            this.colBankChargeProjNo,
            this.colBankChargeDeptNo,
            this.colBankChargeTaxRefNo});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvDetail_CustomDrawCell);
            this.gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanged);
            // 
            // colPaymentMethod
            // 
            resources.ApplyResources(this.colPaymentMethod, "colPaymentMethod");
            this.colPaymentMethod.ColumnEdit = this.repositoryItemLookUpEditPaymentMethod;
            this.colPaymentMethod.FieldName = "PaymentMethod";
            this.colPaymentMethod.Name = "colPaymentMethod";
            // 
            // repositoryItemLookUpEditPaymentMethod
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditPaymentMethod, "repositoryItemLookUpEditPaymentMethod");
            this.repositoryItemLookUpEditPaymentMethod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPaymentMethod.Buttons"))))});
            this.repositoryItemLookUpEditPaymentMethod.Name = "repositoryItemLookUpEditPaymentMethod";
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            // 
            // colBankCharge
            // 
            resources.ApplyResources(this.colBankCharge, "colBankCharge");
            this.colBankCharge.FieldName = "BankCharge";
            this.colBankCharge.Name = "colBankCharge";
            // 
            // colToBankRate
            // 
            resources.ApplyResources(this.colToBankRate, "colToBankRate");
            this.colToBankRate.FieldName = "ToBankRate";
            this.colToBankRate.Name = "colToBankRate";
            // 
            // colBankChargeTaxType
            // 
            resources.ApplyResources(this.colBankChargeTaxType, "colBankChargeTaxType");
            this.colBankChargeTaxType.ColumnEdit = this.repositoryItemLookUpEditBankChargeTaxType;
            this.colBankChargeTaxType.FieldName = "BankChargeTaxType";
            this.colBankChargeTaxType.Name = "colBankChargeTaxType";
            // 
            // repositoryItemLookUpEditBankChargeTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeTaxType, "repositoryItemLookUpEditBankChargeTaxType");
            this.repositoryItemLookUpEditBankChargeTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeTaxType.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeTaxType.Name = "repositoryItemLookUpEditBankChargeTaxType";
            // 
            // colPaymentBy
            // 
            resources.ApplyResources(this.colPaymentBy, "colPaymentBy");
            this.colPaymentBy.FieldName = "PaymentBy";
            this.colPaymentBy.Name = "colPaymentBy";
            // 
            // FloatDay
            // 
            resources.ApplyResources(this.FloatDay, "FloatDay");
            this.FloatDay.FieldName = "FloatDay";
            this.FloatDay.Name = "FloatDay";
            // 
            // colIsRCHQ
            // 
            resources.ApplyResources(this.colIsRCHQ, "colIsRCHQ");
            this.colIsRCHQ.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsRCHQ.FieldName = "IsRCHQ";
            this.colIsRCHQ.Name = "colIsRCHQ";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colRCHQDate
            // 
            resources.ApplyResources(this.colRCHQDate, "colRCHQDate");
            this.colRCHQDate.FieldName = "RCHQDate";
            this.colRCHQDate.Name = "colRCHQDate";
            // 
            // colBankChargeProjNo
            // 
            resources.ApplyResources(this.colBankChargeProjNo, "colBankChargeProjNo");
            this.colBankChargeProjNo.ColumnEdit = this.repositoryItemLookUpEditProjNo;
            this.colBankChargeProjNo.FieldName = "BankChargeProjNo";
            this.colBankChargeProjNo.Name = "colBankChargeProjNo";
            // 
            // repositoryItemLookUpEditProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditProjNo, "repositoryItemLookUpEditProjNo");
            this.repositoryItemLookUpEditProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditProjNo.Buttons"))))});
            this.repositoryItemLookUpEditProjNo.Name = "repositoryItemLookUpEditProjNo";
            // 
            // colBankChargeDeptNo
            // 
            resources.ApplyResources(this.colBankChargeDeptNo, "colBankChargeDeptNo");
            this.colBankChargeDeptNo.ColumnEdit = this.repositoryItemLookUpEditDeptNo;
            this.colBankChargeDeptNo.FieldName = "BankChargeDeptNo";
            this.colBankChargeDeptNo.Name = "colBankChargeDeptNo";
            // 
            // repositoryItemLookUpEditDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDeptNo, "repositoryItemLookUpEditDeptNo");
            this.repositoryItemLookUpEditDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditDeptNo.Name = "repositoryItemLookUpEditDeptNo";
            // 
            // colBankChargeTaxRefNo
            // 
            resources.ApplyResources(this.colBankChargeTaxRefNo, "colBankChargeTaxRefNo");
            this.colBankChargeTaxRefNo.FieldName = "BankChargeTaxRefNo";
            this.colBankChargeTaxRefNo.Name = "colBankChargeTaxRefNo";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode2.LevelTemplate = this.gvKnockOff;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditCreditorCode,
            this.repositoryItemLookUpEditCurrencyCode,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditDeptNo,
            this.repositoryItemLookUpEditPaymentMethod,
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEditBankChargeTaxType});
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvKnockOff,
            this.gvDetail});
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatus,
            this.colSuccessed,
            this.colDocNo,
            this.colDocDate,
            this.colCreditorCode,
            this.colCurrencyCode,
            this.colProjNo,
            this.colDeptNo,
            this.colDescription,
            this.colToHomeRate,
            this.colToCreditorRate,
            this.colNote,
            this.colRowNo,
            this.colTotalAmount,
            this.colDocNo2});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsView.ShowGroupPanel = false;
            this.gvMaster.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvMaster_CustomDrawCell);
            this.gvMaster.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvMaster_RowCellStyle);
            this.gvMaster.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvMaster_CellValueChanged);
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            // 
            // colSuccessed
            // 
            resources.ApplyResources(this.colSuccessed, "colSuccessed");
            this.colSuccessed.FieldName = "Successed";
            this.colSuccessed.Name = "colSuccessed";
            this.colSuccessed.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.ColumnEdit = this.repositoryItemLookUpEditCreditorCode;
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            // 
            // repositoryItemLookUpEditCreditorCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCreditorCode, "repositoryItemLookUpEditCreditorCode");
            this.repositoryItemLookUpEditCreditorCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCreditorCode.Buttons"))))});
            this.repositoryItemLookUpEditCreditorCode.Name = "repositoryItemLookUpEditCreditorCode";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.ColumnEdit = this.repositoryItemLookUpEditCurrencyCode;
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // repositoryItemLookUpEditCurrencyCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCurrencyCode, "repositoryItemLookUpEditCurrencyCode");
            this.repositoryItemLookUpEditCurrencyCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCurrencyCode.Buttons"))))});
            this.repositoryItemLookUpEditCurrencyCode.Name = "repositoryItemLookUpEditCurrencyCode";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.ColumnEdit = this.repositoryItemLookUpEditProjNo;
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repositoryItemLookUpEditDeptNo;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colToHomeRate
            // 
            resources.ApplyResources(this.colToHomeRate, "colToHomeRate");
            this.colToHomeRate.FieldName = "ToHomeRate";
            this.colToHomeRate.Name = "colToHomeRate";
            // 
            // colToCreditorRate
            // 
            resources.ApplyResources(this.colToCreditorRate, "colToCreditorRate");
            this.colToCreditorRate.FieldName = "ToCreditorRate";
            this.colToCreditorRate.Name = "colToCreditorRate";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // colRowNo
            // 
            resources.ApplyResources(this.colRowNo, "colRowNo");
            this.colRowNo.FieldName = "RowNo";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.OptionsColumn.AllowEdit = false;
            // 
            // colTotalAmount
            // 
            resources.ApplyResources(this.colTotalAmount, "colTotalAmount");
            this.colTotalAmount.FieldName = "TotalAmount";
            this.colTotalAmount.Name = "colTotalAmount";
            this.colTotalAmount.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo2";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // gvKnockOff
            // 
            this.gvKnockOff.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKnockOffDocType,
            this.colKnockOffDocNo,
            this.colKnockOffAmt});
            this.gvKnockOff.GridControl = this.gctrReport;
            this.gvKnockOff.Name = "gvKnockOff";
            this.gvKnockOff.OptionsView.ShowGroupPanel = false;
            this.gvKnockOff.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvKnockOff_CellValueChanged);
            // 
            // colKnockOffDocType
            // 
            resources.ApplyResources(this.colKnockOffDocType, "colKnockOffDocType");
            this.colKnockOffDocType.FieldName = "KnockOffDocType";
            this.colKnockOffDocType.Name = "colKnockOffDocType";
            // 
            // colKnockOffDocNo
            // 
            resources.ApplyResources(this.colKnockOffDocNo, "colKnockOffDocNo");
            this.colKnockOffDocNo.FieldName = "KnockOffDocNo";
            this.colKnockOffDocNo.Name = "colKnockOffDocNo";
            // 
            // colKnockOffAmt
            // 
            resources.ApplyResources(this.colKnockOffAmt, "colKnockOffAmt");
            this.colKnockOffAmt.FieldName = "KnockOffAmt";
            this.colKnockOffAmt.Name = "colKnockOffAmt";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkedtAllowByPassTaxTransSeverity);
            this.panelControl1.Controls.Add(this.label8);
            this.panelControl1.Controls.Add(this.spinedtRichTextSize);
            this.panelControl1.Controls.Add(this.cbRichTextFont);
            this.panelControl1.Controls.Add(this.label9);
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
            // 
            // chkedtAllowByPassTaxTransSeverity
            // 
            resources.ApplyResources(this.chkedtAllowByPassTaxTransSeverity, "chkedtAllowByPassTaxTransSeverity");
            this.chkedtAllowByPassTaxTransSeverity.Name = "chkedtAllowByPassTaxTransSeverity";
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Font")));
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("chkedtAllowByPassTaxTransSeverity.Properties.Appearance.ForeColor")));
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Options.UseFont = true;
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Options.UseForeColor = true;
            this.chkedtAllowByPassTaxTransSeverity.Properties.Caption = resources.GetString("chkedtAllowByPassTaxTransSeverity.Properties.Caption");
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.Green;
            this.label8.Name = "label8";
            // 
            // spinedtRichTextSize
            // 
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
            // 
            // cbRichTextFont
            // 
            resources.ApplyResources(this.cbRichTextFont, "cbRichTextFont");
            this.cbRichTextFont.Name = "cbRichTextFont";
            this.cbRichTextFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRichTextFont.Properties.Buttons"))))});
            this.cbRichTextFont.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Green;
            this.label9.Name = "label9";
            // 
            // ucClipboardDataEncoding
            // 
            resources.ApplyResources(this.ucClipboardDataEncoding, "ucClipboardDataEncoding");
            this.ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
            // 
            // sbtnCopy
            // 
            resources.ApplyResources(this.sbtnCopy, "sbtnCopy");
            this.sbtnCopy.Name = "sbtnCopy";
            this.sbtnCopy.Click += new System.EventHandler(this.sbtnCopy_Click);
            // 
            // cbDuplicateDocNoAction
            // 
            resources.ApplyResources(this.cbDuplicateDocNoAction, "cbDuplicateDocNoAction");
            this.cbDuplicateDocNoAction.Name = "cbDuplicateDocNoAction";
            this.cbDuplicateDocNoAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDuplicateDocNoAction.Properties.Buttons"))))});
            this.cbDuplicateDocNoAction.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDuplicateDocNoAction.Properties.Items"),
            resources.GetString("cbDuplicateDocNoAction.Properties.Items1")});
            this.cbDuplicateDocNoAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDuplicateDocNoAction.SelectedIndexChanged += new System.EventHandler(this.cbDuplicateDocNoAction_SelectedIndexChanged);
            // 
            // cbDateTime
            // 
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
            this.cbDateTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Green;
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Green;
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Name = "label1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panel1);
            this.panelControl2.Controls.Add(this.panelControl5);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblError);
            this.panel1.Controls.Add(this.lblError2);
            this.panel1.Controls.Add(this.lblUpdate);
            this.panel1.Controls.Add(this.lblUpdate2);
            this.panel1.Controls.Add(this.lblNew);
            this.panel1.Controls.Add(this.lblNew2);
            this.panel1.Controls.Add(this.label7);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblError
            // 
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
            // 
            // lblError2
            // 
            resources.ApplyResources(this.lblError2, "lblError2");
            this.lblError2.Name = "lblError2";
            this.lblError2.Properties.AllowFocused = false;
            this.lblError2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.Appearance.BackColor")));
            this.lblError2.Properties.Appearance.Options.UseBackColor = true;
            this.lblError2.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.AppearanceDisabled.BackColor")));
            this.lblError2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.AppearanceDisabled.ForeColor")));
            this.lblError2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblError2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblError2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblError2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblError2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblUpdate
            // 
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
            // 
            // lblUpdate2
            // 
            resources.ApplyResources(this.lblUpdate2, "lblUpdate2");
            this.lblUpdate2.Name = "lblUpdate2";
            this.lblUpdate2.Properties.AllowFocused = false;
            this.lblUpdate2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.Appearance.BackColor")));
            this.lblUpdate2.Properties.Appearance.Options.UseBackColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.AppearanceDisabled.BackColor")));
            this.lblUpdate2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.AppearanceDisabled.ForeColor")));
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblUpdate2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblUpdate2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblNew
            // 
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
            // 
            // lblNew2
            // 
            resources.ApplyResources(this.lblNew2, "lblNew2");
            this.lblNew2.Name = "lblNew2";
            this.lblNew2.Properties.AllowFocused = false;
            this.lblNew2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.Appearance.BackColor")));
            this.lblNew2.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew2.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.AppearanceDisabled.BackColor")));
            this.lblNew2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.AppearanceDisabled.ForeColor")));
            this.lblNew2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblNew2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblNew2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblNew2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblNew2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // panelControl5
            // 
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.xtraTabControl1);
            this.panelControl5.Name = "panelControl5";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.memoedtStatusDesc);
            this.panelControl3.Controls.Add(this.label4);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // memoedtStatusDesc
            // 
            resources.ApplyResources(this.memoedtStatusDesc, "memoedtStatusDesc");
            this.memoedtStatusDesc.Name = "memoedtStatusDesc";
            this.memoedtStatusDesc.Properties.ReadOnly = true;
            this.memoedtStatusDesc.UseOptimizedRendering = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.label6);
            this.panelControl4.Controls.Add(this.sbtnCancel);
            this.panelControl4.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Green;
            this.label6.Name = "label6";
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // barManager1
            // 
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
            // 
            // bar1
            // 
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
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.MergeOrder = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 9;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // FormImportAPPayment
            // 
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
            this.Name = "FormImportAPPayment";
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPaymentMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditorCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOff)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.lblError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew2.Properties)).EndInit();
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
