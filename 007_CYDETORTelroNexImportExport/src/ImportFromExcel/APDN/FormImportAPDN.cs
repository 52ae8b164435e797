/*
 * Imports AP debit notes pasted from the clipboard as tab-delimited text into a master/detail
 * grid, lets the user correct lookup values, and saves the result. The constructor creates the
 * ImportAPDN object, restores the rich-text font settings, sets column visibility, adds detail UDF
 * columns and builds every lookup editor. The Copy button pushes the current options onto that
 * object, runs the import and binds the grid to its master table, so the grid and myImportAPDN
 * share the same rows. Cell edits in either view are fed back through UpdateDataSet and the
 * New/Update/Error totals are recomputed; OK commits pending edits and calls SaveDataSet.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APDN
{   
    [SingleInstanceThreadForm()]   
	public partial class FormImportAPDN : DevExpress.XtraEditors.XtraForm
    {
		#region Private Members
        /// <summary>
        /// Database settings passed in by the caller; the import object, registry reads, grid
        /// layout, UDF setup and every lookup builder are created from it.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns the imported master and detail tables and the lookup tables; after an import the
        /// grid is bound straight to its master table, so grid edits change these rows in place.
        /// </summary>
        private ImportAPDN myImportAPDN;

        /// <summary>
        /// Journal-type editor limited to journal entries; gvMaster_CustomRowCellEdit uses it for
        /// rows whose IsJournal is "T".
        /// </summary>
        private JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
        /// <summary>
        /// Journal-type editor for AP bill debit notes, used for every row whose IsJournal is not
        /// "T".
        /// </summary>
        private JournalTypeLookupEditBuilder myJournalTypeAPDNLookupEditBuilder;
        private DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
        private PurchaseAgentLookupEditBuilder myPurchaseAgentLookupEditBuilder;
        
        private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
		private NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder;
        private CreditorLookupEditBuilder myCreditorLookupEditBuilder;
        private DNTypeLookupEditBuilder myDNTypeLookupEditBuilder;

        /// <summary>
        /// Main window title; InitForm appends it to a launched form's title, and LaunchAppForm
        /// passes it on to that form.
        /// </summary>
        private string myMainFormText = null;
        /// <summary>
        /// May be null; in that case InitForm never merges menus and always adds a window menu to a
        /// launched form instead.
        /// </summary>
        private DevExpress.XtraBars.BarManager myMainBarManager = null;
		#endregion

        #region Constructor
        public FormImportAPDN(DBSetting aDBSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;

            myDBSetting = aDBSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;
            // Created before the checkbox and lookups below, which read from it.
            myImportAPDN = ImportAPDN.Create(myDBSetting);

            new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
            new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);

            // Fills the font combo from myFont, so the combo's indexes follow the array order.
            foreach (string fontName in myFont)
                cbRichTextFont.Properties.Items.AddRange(new object[] { fontName });
            cbRichTextFont.SelectedIndex = 0;

            // The saved RichTextFont is an index into the combo, so reordering myFont changes
            // which font an existing saved setting selects. With no saved setting the defaults are
            // the first font and size 8, inside the spin edit's 6–100 range.
            ImportAPDNSetting setting = (ImportAPDNSetting)PersistenceUtil.LoadUserSetting("ImportAPDN.setting");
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

            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            // The bypass checkbox is shown only when the database uses tax types; its initial
            // state comes from the import object, and sbtnOK copies it back before saving.
            bool useTaxType = dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            chkedtAllowByPassTaxTransSeverity.Visible = useTaxType;
            chkedtAllowByPassTaxTransSeverity.Checked = myImportAPDN.AllowByPassTaxTransSeverity;

            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
            // An empty registry value falls back to the local currency. Example: registry empty
            // and local currency "SGD" gives "SGD", so the TaxDate column is hidden; only "MYR"
            // keeps it visible.
            string taxBaseCurrencyCode = dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
            if (taxBaseCurrencyCode != "MYR")
                colTaxDate.Visible = false;

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // Master UDF columns are set up by the helper, while detail UDF columns are built by
            // hand below.
            udfUtil.SetupGrid(gvMaster, "APDN");
            foreach (UDFColumn udfColumn in udfUtil.GetUDF("APDNDTL"))
            {
                // Drops the first four characters of the UDF field name and prefixes "UDF_".
                // Example: "ABCDRemark" becomes "UDF_Remark". A name shorter than four characters
                // makes Substring throw.
                string fieldName = "UDF_" + udfColumn.FieldName.Substring(4, udfColumn.FieldName.Length - 4);
                DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn();
                column.Caption = udfColumn.Caption;
                column.Name = "col" + fieldName;
                column.FieldName = fieldName;
                // Index 70 lies past the designer's detail columns, so the UDF columns appear
                // after them.
                column.VisibleIndex = 70;
                // A field name already present is skipped, so a designer column or an earlier UDF
                // with the same name is kept.
                if (gvDetail.Columns.ColumnByFieldName(column.FieldName) == null)
                    gvDetail.Columns.Add(column);
            }

            // Runs after the grid columns exist so the repository items are filled before any data
            // is shown.
            InitLookupEdit();
            InitializeFormControl();
        }
        #endregion

		#region Private Methods
		/// <summary>
		/// Binds each repository editor from the designer to its database-backed list; without this
		/// the lookup columns have nothing to pick from.
		/// </summary>
		private void InitLookupEdit()
		{
			// The AP debit-note journal types, paired with the journal-entry-only builder below
			// for the JournalType column.
			myJournalTypeAPDNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.APBillDN);
            myJournalTypeAPDNLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditJournalTypeAPDN, myDBSetting);

			myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntryOnly);
			myJournalTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditJournalType, myDBSetting);

            myPurchaseAgentLookupEditBuilder = new PurchaseAgentLookupEditBuilder();
            myPurchaseAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPurchaseAgent, myDBSetting);

			myDisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
			myDisplayTermLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDisplayTerm, myDBSetting);

            myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            myProjNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, myDBSetting);

            myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();           
            myDeptNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, myDBSetting);

            // Only purchase tax types are offered for detail lines.
            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);

			myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
			myNormalAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditAccNo, myDBSetting);

            myCreditorLookupEditBuilder = new CreditorLookupEditBuilder();
            myCreditorLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCreditorCode, myDBSetting);

            myDNTypeLookupEditBuilder = new DNTypeLookupEditBuilder();
            myDNTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDNType, myDBSetting);            
		}

        /// <summary>
        /// Registers each field name with a format kind (Currency, Date, CurrencyRate), then
        /// InitControls applies them across this form's controls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil helper = new FormControlUtil(myDBSetting, false);
            helper.AddField("Amount", "Currency");
            helper.AddField("DocDate", "Date");
            helper.AddField("TaxDate", "Date");
            helper.AddField("CurrencyRate", "CurrencyRate");
            helper.AddField("ToTaxCurrencyRate", "CurrencyRate");
            helper.AddField("ToAccountRate", "CurrencyRate");
            helper.AddField("TotalAmount", "Currency");
            helper.AddField("TaxableAmt", "Currency");
            helper.AddField("TaxAdjustment", "Currency");
            helper.InitControls(this);
        }
		
		#region sbtnCopy_Click
        /// <summary>
        /// The previous cursor is restored in finally, so it comes back even if ProcessClipboard
        /// throws.
        /// </summary>
        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            Cursor tempCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ProcessClipboard();
            }
            finally
            {
                Cursor.Current = tempCursor;
            }
        }

        private void ProcessClipboard()
        {
            try
            {
                // An empty string means nothing usable was on the clipboard; the else branch then
                // reports it and nothing is imported.
                string clipText = ucClipboardDataEncoding.GetClipboardText();
                if (clipText.Length > 0)
                {
					// The date option, duplicate-doc-no action and rich-text font/size are set on
					// the import object before the import runs.
					myImportAPDN.DateTimeOption = cbDateTime.SelectedIndex;
					myImportAPDN.DuplicateDocNoAction = cbDuplicateDocNoAction.Text;

                    myImportAPDN.RichTextFont = cbRichTextFont.EditValue.ToString();
                    myImportAPDN.RichTextSize = (int)spinedtRichTextSize.Value;
                   

                    // A false result leaves the grid bound to whatever it showed before and only
                    // shows the invalid-document-number message.
                    if (myImportAPDN.ImportFromTabDelimitedText(clipText))
                    {
						// Commits any pending edit in the current row before the data source is
						// replaced.
						gctrReport.MainView.UpdateCurrentRow();
						gctrReport.DataSource = myImportAPDN.ImportAPDNMasterTable;
						gctrReport.ForceInitialize();
						// The node name must match the master-detail relation name for gvDetail to
						// be used for the child rows of this data source.
						gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
						// Bindings are cleared first because adding a second EditValue binding on
						// a later import would throw.
						memoedtStatusDesc.DataBindings.Clear();
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportAPDN.ImportAPDNMasterTable, "StatusDesc");
                        // The import's error text goes to the read-only memo on the second tab.
                        memoEditCriteria.EditValue = myImportAPDN.Error;

                        SummaryTotal();
                    }
                    else
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
                        return;
                    }
                }
                else
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
            }
            catch (ExternalException)
            {
                // Clipboard access failures surface as ExternalException and are reported as a
                // clipboard error; other exceptions propagate.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
        }
		#endregion

		#region sbtnCancel_Click
		private void sbtnCancel_Click(object sender, EventArgs e)
        {
			this.Close();
        }
		#endregion

        #region gvMaster_RowCellStyle
        /// <summary>
        /// Colours only the Status cell: green for New, yellow for Update, red for Error, white for
        /// anything else, with the text colour set to the opposite of the background.
        /// </summary>
        private void gvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                object obj = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);

                Color mybackcolor = Color.White;

                // Status holds localized text, so the comparison uses the same localized codes.
                if (obj.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                    mybackcolor = Color.Green;
                else if (obj.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                    mybackcolor = Color.Yellow;
                else if (obj.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                    mybackcolor = Color.Red;

                e.Appearance.BackColor = mybackcolor;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }
        #endregion

		#region cbDuplicateDocNoAction_EditValueChanged
		/// <summary>
		/// Keeps the import object in step when the user changes the action after importing.
		/// </summary>
		private void cbDuplicateDocNoAction_EditValueChanged(object sender, EventArgs e)
        {
			myImportAPDN.DuplicateDocNoAction = cbDuplicateDocNoAction.Text;
        }
		#endregion

        #region sbtnOK_Click
        
        /// <summary>
        /// Commits grid edits, copies the bypass option, saves, and on success keeps the form open
        /// and refreshes the totals; a DataAccessException is shown as an error, and other
        /// exceptions propagate.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor tempCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Pushes values still in an open cell editor into the rows; without it the last
                // edit would not be saved.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDetail);

                this.myImportAPDN.AllowByPassTaxTransSeverity = this.chkedtAllowByPassTaxTransSeverity.Checked;
                
                if (myImportAPDN.SaveDataSet())                
                {
                    // Keeps the dialog open after a successful save so the user can see the
                    // updated statuses.
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));

                    SummaryTotal();
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = tempCursor;
            }
        }


        #endregion

        #region gvMaster_CustomRowCellEdit
        /// <summary>
        /// Swaps the JournalType editor per row. The IsJournal check edit stores "T" or "F" and
        /// treats null as unchecked, so any value other than "T" gets the debit-note list.
        /// </summary>
        private void gvMaster_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == "JournalType")
            {
                DataRow seek = gvMaster.GetDataRow(e.RowHandle);
                if (seek == null)
                    return;

                if (seek["IsJournal"].ToString() == "T")
                    e.RepositoryItem = repositoryItemLookUpEditJournalType;
                else
                    e.RepositoryItem = repositoryItemLookUpEditJournalTypeAPDN;
            }
        }
        #endregion

		#region gvMaster_CellValueChanged
		/// <summary>
		/// Creditor changes are applied first so the master row is updated before the details are
		/// re-synced. Then every detail row with the same DocKey is passed to UpdateDataSet, or
		/// null when the document has no details, and the totals are refreshed.
		/// </summary>
		private void gvMaster_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
			if (this.myImportAPDN != null)
			{
				DataRow row = gvMaster.GetDataRow(e.RowHandle);

                if (e.Column.FieldName == "CreditorCode")
                    this.myImportAPDN.CreditorChanged(row);                    

				DataRow[] rows = this.myImportAPDN.ImportAPDNDetailTable.Select("DocKey = '" + row["DocKey"].ToString() + "'");

				if (rows.Length > 0)
				{
					foreach (DataRow r in rows)					
						myImportAPDN.UpdateDataSet(row, r, false);					
				}
				else
					myImportAPDN.UpdateDataSet(row, null, false);	

				SummaryTotal();
			}
        }
		#endregion

		#region gvDetail_CellValueChanged
		/// <summary>
		/// Re-syncs all detail rows of the document selected by gvMaster's focused row, not by the
		/// edited detail row. An Amount edit also rebuilds the master TotalAmount from the edited
		/// detail's DocKey.
		/// </summary>
		private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (view == null)
				return;

			if (this.myImportAPDN != null)
			{
				DataRow row = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
				if (row == null)
					return;

				DataRow[] rows = this.myImportAPDN.ImportAPDNDetailTable.Select("DocKey = '" + row["DocKey"].ToString() + "'");

				foreach (DataRow r in rows)
					myImportAPDN.UpdateDataSet(row, r, false);	
				
                    
				if (e.Column.FieldName == "Amount") 
				{
					DataRow detail = view.GetDataRow(e.RowHandle);
					UpdateAmount(detail["DocKey"].ToString());
				}
				
				SummaryTotal();
			}
        }
		#endregion

        #region gvMaster_CustomDrawCell

        /// <summary>
        /// When a lookup column's value is not a key in its lookup table, the raw value is drawn so
        /// that unmatched imported codes stay visible. Rows.Contains needs each lookup table to
        /// have a primary key.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow row = gvMaster.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "PurchaseAgent" && !myImportAPDN.PurchaseAgentTable.Rows.Contains(row["PurchaseAgent"]))
            {
                e.DisplayText = row["PurchaseAgent"].ToString();
            }

            if (e.Column.FieldName == "DisplayTerm" && !myImportAPDN.DisplayTermTable.Rows.Contains(row["DisplayTerm"]))
            {
                e.DisplayText = row["DisplayTerm"].ToString();
            }
            // Checks the same table that gvMaster_CustomRowCellEdit chose as the editor for this
            // row, so the check follows the row's IsJournal value.
            if (e.Column.FieldName == "JournalType")
            {
                DataRow criteria = gvMaster.GetDataRow(e.RowHandle);
                if (criteria == null)
                    return;
                if (criteria["IsJournal"].ToString() == "T")
                {
                    if (!myImportAPDN.JournalTypeJournalEntryTable.Rows.Contains(row["JournalType"]))
                    {
                        e.DisplayText = row["JournalType"].ToString();
                    }
                }
                else
                {
                    if (!myImportAPDN.JournalTypeAPDNTable.Rows.Contains(row["JournalType"]))
                    {
                        e.DisplayText = row["JournalType"].ToString();
                    }
                }
            }
            if (e.Column.FieldName == "DNType" && !myImportAPDN.DNTypeTable.Rows.Contains(row["DNType"]))
            {
                e.DisplayText = row["DNType"].ToString();
            }
            if (e.Column.FieldName == "CreditorCode" && !myImportAPDN.CreditorTable.Rows.Contains(row["CreditorCode"]))
            {
                e.DisplayText = row["CreditorCode"].ToString();
            }
        }

        #endregion

		#region gvDetail_CustomDrawCell

		/// <summary>
		/// Applies the same rule as gvMaster_CustomDrawCell to the detail lookups: account,
		/// project, department and tax type.
		/// </summary>
		private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (view == null)
				return;

            DataRow row = view.GetDataRow(e.RowHandle);
			if (e.Column.FieldName == "AccNo" && !myImportAPDN.AccountTable.Rows.Contains(row["AccNo"]))
			{
				e.DisplayText = row["AccNo"].ToString();
			}

            if (e.Column.FieldName == "ProjNo" && !myImportAPDN.ProjectTable.Rows.Contains(row["ProjNo"]))
            {
                e.DisplayText = row["ProjNo"].ToString();
            }

            if (e.Column.FieldName == "DeptNo" && !myImportAPDN.DepartmentTable.Rows.Contains(row["DeptNo"]))
            {
                e.DisplayText = row["DeptNo"].ToString();
            }

            if (e.Column.FieldName == "TaxType" && !myImportAPDN.TaxTypeTable.Rows.Contains(row["TaxType"]))
            {
                e.DisplayText = row["TaxType"].ToString();
            }   		
		}

		#endregion

        #region SummaryTotal
        /// <summary>
        /// Sums TotalAmount per status into the three total boxes, formatted invariantly with two
        /// decimals. Example: two New rows of 100 and 50.5 show "150.50" in lblNew.
        /// </summary>
        private void SummaryTotal()
        {
            decimal total1 = 0;
            decimal total2 = 0;
            decimal total3 = 0;

            // The data source is the master table bound by ProcessClipboard.
            DataTable dt = (DataTable)gctrReport.DataSource;
            // Only rows whose Status is exactly the localized New, Update or Error code are counted.
            // Rows with any other status are left out of every total.
            foreach (DataRow rw in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
                total1 += CYDETOR.Data.Convert.ToDecimal(rw["TotalAmount"]);

            foreach (DataRow rw in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
                total2 += CYDETOR.Data.Convert.ToDecimal(rw["TotalAmount"]);

            foreach (DataRow rw in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
                total3 += CYDETOR.Data.Convert.ToDecimal(rw["TotalAmount"]);

            this.lblNew.Text = total1.ToString("0.00", CultureInfo.InvariantCulture);

            this.lblUpdate.Text = total2.ToString("0.00", CultureInfo.InvariantCulture);

            this.lblError.Text = total3.ToString("0.00", CultureInfo.InvariantCulture);
        }
        #endregion

        #region UpdateAmount
        /// <summary>
        /// Sets TotalAmount of each master row with this DocKey to the sum of its detail Amounts.
        /// Example: details of 30 and 20 give 50; a document with no details gets 0.
        /// </summary>
        private void UpdateAmount(string docKey)
        {
            DataRow[] master = this.myImportAPDN.ImportAPDNMasterTable.Select("DocKey = '" + docKey + "'");
            DataRow[] details = this.myImportAPDN.ImportAPDNDetailTable.Select("DocKey = '" + docKey + "'");

            foreach (DataRow m in master)
            {
                decimal amount = 0;
                foreach (DataRow d in details)
                    amount += CYDETOR.Data.Convert.ToDecimal(d["Amount"]);

                m["TotalAmount"] = amount;
            }
        }
        #endregion

        #region InitForm
        /// <summary>
        /// Setup callback for a form opened by LaunchAppForm. The form starts maximized unless its
        /// SingleInstanceThreadForm attribute names another state. Forms with that attribute or
        /// IAppForm merge into the main menu unless the attribute turns merging off; other forms
        /// get a window menu and the main title appended.
        /// </summary>
        private void InitForm(Form form)
        {
            FormWindowState state = FormWindowState.Maximized;
            if (myMainBarManager != null)
            {
                Type type = form.GetType();
                object[] attrs = type.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                if (attrs.Length > 0 || type.GetInterface("IAppForm") != null)
                {
                    bool mergeMainMenu = true;
                    if (attrs.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute attr = (SingleInstanceThreadFormAttribute)attrs[0];
                        state = attr.WindowState;
                        mergeMainMenu = attr.MergeMainMenu;
                    }
                    if (mergeMainMenu)
                        XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                }
                else
                {
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + myMainFormText;
                }
            }
            else
            {
                XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + myMainFormText;
            }

            form.WindowState = state;
        }
        #endregion

        #region LaunchAppForm
        /// <summary>
        /// Opens the named form class through ThreadForm and passes InitForm as its setup callback.
        /// </summary>
        private void LaunchAppForm(string className)
        {
            // The Type array has to match a constructor of the target form taking (DBSetting,
            // string, BarManager). The BarManager type is named, so myMainBarManager may be null.
            new CYDETOR.Application.ThreadForm(className,
                    new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) },
                    new object[] { myDBSetting, myMainFormText, myMainBarManager }, this.InitForm).Show();
        }
        #endregion

        /// <summary>
        /// Closes this form and opens the FormImportAPDN class from the ImportFromExcel2.APDN
        /// namespace with the same settings.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APDN.FormImportAPDN).AssemblyQualifiedName);
        }

		#endregion
    }
}
