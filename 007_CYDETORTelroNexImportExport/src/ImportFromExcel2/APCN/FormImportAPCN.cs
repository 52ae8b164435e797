/*
 * Imports accounts-payable credit notes from tab-delimited clipboard text and lets the user
 * review, correct and save them. The data sits in a three-level grid: a master row per document,
 * with its detail lines and knock-off rows under it. Everything is held by one ImportAPCN object
 * created in the constructor; the Copy button fills it from the clipboard, and OK flushes grid
 * edits into it and saves. Any cell edit finds the focused master row's DocKey, recomputes that
 * document's knock-offs and detail lines, and refreshes the New, Update and Error totals. The
 * constructor must run the lookup and format setup after InitializeComponent has created the
 * editors.
 */
using System;
using System.Windows.Forms;
using System.IO;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APCN
{
	/// <summary>
	/// Summary description for FormImportAPCN.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]    
    public class FormImportAPCN : DevExpress.XtraEditors.XtraForm
	{
		private DBSetting myDBSetting;
		/// <summary>
		/// Holds the imported master, detail and knock-off tables, the lookup tables used for
		/// drawing, and the import options; every handler reads and writes through it.
		/// </summary>
		private ImportAPCN myImportAPCN;
		private CreditorLookupEditBuilder myCreditorLookupEditBuilder;
		private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
		private JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
		/// <summary>
		/// A second journal-type builder, filled with APCN entry types rather than general journal
		/// entry types; CustomRowCellEdit picks one of the two per row.
		/// </summary>
		private JournalTypeLookupEditBuilder myJournalTypeAPCNLookupEditBuilder;
		private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
		private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
		private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
		private NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder;
		private CNTypeLookupEditBuilder myCNTypeLookupEditBuilder;
		/// <summary>
		/// Kept with myMainBarManager so InitForm and LaunchAppForm can hand them to a newly
		/// launched form.
		/// </summary>
		private string myMainFormText;
		private DevExpress.XtraBars.BarManager myMainBarManager;
		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;

		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
		private DevExpress.XtraEditors.ComboBoxEdit cbDateTime;
		private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
		private DevExpress.XtraEditors.ComboBoxEdit cbDuplicateDocNoAction;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.MemoEdit memoedtStatusDesc;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private DevExpress.XtraEditors.PanelControl panelControl5;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraEditors.MemoEdit memoEditCriteria;

		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCreditorCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCurrencyCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalType;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCNType;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditIsJournal;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalTypeAPCN;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
		private DevExpress.XtraGrid.Views.Grid.GridView gvKnockOff;

		private DevExpress.XtraGrid.Columns.GridColumn colStatus;
		private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colSupplierCNNo;
		private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
		private DevExpress.XtraGrid.Columns.GridColumn colCNType;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn colIsJournal;
		private DevExpress.XtraGrid.Columns.GridColumn colRef;
		private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
		private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colReason;
		private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
		private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocType;
		private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colKnockOffAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
		private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;

		private Label label6;
		private Label label7;
		private Panel panel1;
        private TextEdit lblNew2;
        private TextEdit lblNew;
        private TextEdit lblUpdate;
        private TextEdit lblUpdate2;
        private TextEdit lblError;
        private TextEdit lblError2;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierInvoiceNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private Label label8;
        private SpinEdit spinedtRichTextSize;
        private ComboBoxEdit cbRichTextFont;
        private Label label9;
        /// <summary>
        /// The saved RichTextFont setting is an index into this list, so changing the order changes
        /// which font a saved index selects.
        /// </summary>
        private string[] myFont = { "Arial", "Times New Roman", "Tahoma", "Verdana" };
        private CheckEdit chkedtAllowByPassTaxTransSeverity;
        private DevExpress.XtraGrid.Columns.GridColumn colToTaxCurrencyRate;
        /// <summary>
        /// Check editor mapping "T" and "F", attached by the constructor to Boolean UDF detail
        /// columns.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;

		public FormImportAPCN(DBSetting aDBSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = aDBSetting;
			myMainFormText = mainFormText;
			myMainBarManager = mainBarManager;
			// Must come before the AllowByPassTaxTransSeverity read further down, which takes the
			// checkbox's initial state from this object.
			myImportAPCN = ImportAPCN.Create(myDBSetting);
			// One layout customizer per view, all keyed by this form's name.
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvKnockOff);

			foreach (string fontName in myFont)
			{
				cbRichTextFont.Properties.Items.AddRange(new object[] { fontName });
			}
			// Only a provisional choice; the saved setting or the fallback below replaces it.
			cbRichTextFont.SelectedIndex = 0;

			// If no setting has been saved, font index 0 and size 8 are used; the spin editor
			// accepts sizes from 6 to 100.
			ImportAPCNSetting importSetting = (ImportAPCNSetting)PersistenceUtil.LoadUserSetting("ImportAPCN.setting");
			if (importSetting != null)
			{
				cbRichTextFont.SelectedIndex = importSetting.RichTextFont;
				spinedtRichTextSize.Value = (decimal)importSetting.RichTextSize;
			}
			else
			{
				cbRichTextFont.SelectedIndex = 0;
				spinedtRichTextSize.Value = 8;
			}

			DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
			// The bypass checkbox is shown only when tax types are in use, but its Checked state
			// is loaded either way.
			bool useTaxType = dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
			chkedtAllowByPassTaxTransSeverity.Visible = useTaxType;
			chkedtAllowByPassTaxTransSeverity.Checked = myImportAPCN.AllowByPassTaxTransSeverity;

			CYDETOR.TelroNex.Settings.GeneralSetting generalSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
			string taxCurrencyCode = dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
			// An empty tax base currency falls back to the local currency. For example, if the
			// registry value is empty and the local currency is "MYR", the TaxDate column stays
			// visible; any other code hides it.
			if (taxCurrencyCode.Length == 0)
				taxCurrencyCode = generalSetting.LocalCurrencyCode;
			if (taxCurrencyCode != "MYR")
				colTaxDate.Visible = false;

			CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
			udfUtil.SetupGrid(gvMaster, "APCN");
			foreach (CYDETOR.TelroNex.UDF.UDFColumn udfColumn in udfUtil.GetUDF("APCNDTL"))
			{
				// Drops the first four characters of the UDF field name and prefixes "UDF_", so
				// "XXXXSize" becomes "UDF_Size"; a name shorter than four characters makes
				// Substring throw.
				string fieldName = "UDF_" + udfColumn.FieldName.Substring(4, udfColumn.FieldName.Length - 4);
				DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn();
				column.Caption = udfColumn.Caption;
				column.Name = "col" + fieldName;
				column.FieldName = fieldName;
				// A high visible index puts UDF columns after the designer-defined detail columns.
				column.VisibleIndex = 70;
				if (udfColumn.Type == CYDETOR.TelroNex.UDF.UDFType.Boolean)
					column.ColumnEdit = repositoryItemCheckEdit1;
				// A field already present in gvDetail is not added a second time.
				if (gvDetail.Columns.ColumnByFieldName(column.FieldName) == null)
					gvDetail.Columns.Add(column);
			}

			// Lookups are bound before form control formatting, and both after the UDF columns
			// exist.
			InitLookupEdit();
			InitializeFormControl();
		}

		/// <summary>
		/// Each builder fills one repository editor from the database. The two journal-type editors
		/// differ only in entry type, and the tax-type editor is limited to purchase tax types.
		/// </summary>
		private void InitLookupEdit()
		{
			myCreditorLookupEditBuilder = new CreditorLookupEditBuilder();
			myCreditorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditorCode, myDBSetting);
			myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
			myCurrencyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCurrencyCode, myDBSetting);
			myJournalTypeAPCNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.APCN);
			myJournalTypeAPCNLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalTypeAPCN, myDBSetting);
			myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntry);
			myJournalTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalType, myDBSetting);
			myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
			myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);
			myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
			myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);
			myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase);
			myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
			myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
			myNormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);
			myCNTypeLookupEditBuilder = new CNTypeLookupEditBuilder();
			myCNTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCNType, myDBSetting);
		}

		/// <summary>
		/// Registers date, rate and currency field names with their format category, then applies
		/// them to this form's controls through InitControls.
		/// </summary>
		private void InitializeFormControl()
		{
			CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("TaxDate", "Date");
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
			formControlUtil.AddField("ToAccountRate", "CurrencyRate");
			formControlUtil.AddField("Amount", "Currency");
			formControlUtil.AddField("KnockOffAmt", "Currency");
			formControlUtil.AddField("TotalAmount", "Currency");
			formControlUtil.AddField("TaxableAmt", "Currency");
			formControlUtil.AddField("TaxAdjustment", "Currency");
			formControlUtil.InitControls(this);
		}

		/// <summary>
		/// The wait cursor is restored in finally, even if the import throws an exception that
		/// ProcessClipboard does not catch.
		/// </summary>
		private void sbtnCopy_Click(object sender, System.EventArgs e)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				ProcessClipboard();
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Reads the clipboard through the encoding control, imports it, and on success rebinds the
		/// grid and the status memo. Empty text and a failed import each show a message. Clipboard
		/// access errors arrive as ExternalException and are reported; other exceptions propagate.
		/// </summary>
		private void ProcessClipboard()
		{
			try
			{
				string clipboardText = ucClipboardDataEncoding.GetClipboardText();
				if (clipboardText.Length > 0)
				{
					// Options are copied into the importer before the call, because
					// ImportFromTabDelimitedText reads them.
					myImportAPCN.DateTimeOption = cbDateTime.SelectedIndex;
					myImportAPCN.DuplicateAction = cbDuplicateDocNoAction.Text;
					myImportAPCN.RichTextFont = cbRichTextFont.EditValue.ToString();
					myImportAPCN.RichTextSize = (int)spinedtRichTextSize.Value;
					if (myImportAPCN.ImportFromTabDelimitedText(clipboardText))
					{
						// Commits any pending cell edit before the data source is replaced.
						gctrReport.MainView.UpdateCurrentRow();
						gctrReport.DataSource = myImportAPCN.ImportAPCNMasterTable;
						gctrReport.ForceInitialize();
						// The level nodes are tied to the dataset relations by these relation
						// names; the detail and knock-off views only show child rows when the
						// names match.
						gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
						gctrReport.LevelTree.Nodes.Add("MasterKnockOffRelation", gvKnockOff);
						// Clearing first lets a second import rebind EditValue; WinForms throws
						// when the same property is bound twice.
						memoedtStatusDesc.DataBindings.Clear();
						memoedtStatusDesc.DataBindings.Add("EditValue", myImportAPCN.ImportAPCNMasterTable, "StatusDesc");
						// Import errors go to the read-only memo on the second tab.
						memoEditCriteria.EditValue = myImportAPCN.Error;
						SummaryTotal();
					}
					else
					{
						CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo, new object[0]));
					}
				}
				else
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing, new object[0]));
				}
			}
			catch (System.Runtime.InteropServices.ExternalException)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError, new object[0]));
			}
		}

		/// <summary>
		/// Commits pending edits in all three views before saving, so values still in an open
		/// editor are included. The bypass flag is copied just before SaveDataSet.
		/// </summary>
		private void sbtnOK_Click(object sender, System.EventArgs e)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDetail);
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvKnockOff);
				myImportAPCN.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
				if (myImportAPCN.SaveDataSet())
				{
					// Keeps the form open after a successful save, and the totals are recomputed
					// from the current Status values.
					this.DialogResult = DialogResult.None;
					CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess, new object[0]));
					SummaryTotal();
				}
			}
			catch (DataAccessException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		private void sbtnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Works on the focused master row rather than e.RowHandle. A creditor change is applied
		/// first, so the knock-off and detail recalculation sees the new creditor.
		/// </summary>
		private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (myImportAPCN == null)
				return;

			System.Data.DataRow masterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
			if (masterRow == null)
				return;

			if (e.Column.FieldName == "CreditorCode")
				myImportAPCN.CreditorChanged(masterRow);

			// Messages from all of this document's knock-off rows are joined and passed to every
			// detail update, so knock-offs must be processed before details.
			string knockOffMessage = "";
			foreach (System.Data.DataRow knockOffRow in myImportAPCN.ImportAPPaymentKnockOffTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
			{
				knockOffMessage += myImportAPCN.UpdateDataSetOnKnockOff(knockOffRow, masterRow);
			}
			foreach (System.Data.DataRow detailRow in myImportAPCN.ImportAPCNDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
			{
				myImportAPCN.UpdateDataSet(masterRow, detailRow, knockOffMessage);
			}
			SummaryTotal();
		}

		/// <summary>
		/// Fires on the child detail view, which is passed as sender. The document is found through
		/// gvMaster's focused row, which is the row whose details are being edited.
		/// </summary>
		private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (view == null)
				return;
			if (myImportAPCN == null)
				return;

			System.Data.DataRow masterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
			if (masterRow == null)
				return;

			string knockOffMessage = "";
			foreach (System.Data.DataRow knockOffRow in myImportAPCN.ImportAPPaymentKnockOffTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
			{
				knockOffMessage += myImportAPCN.UpdateDataSetOnKnockOff(knockOffRow, masterRow);
			}
			foreach (System.Data.DataRow detailRow in myImportAPCN.ImportAPCNDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
			{
				myImportAPCN.UpdateDataSet(masterRow, detailRow, knockOffMessage);
			}
			// TotalAmount is rebuilt only after the detail updates, so UpdateDataSet above still
			// sees the previous total.
			if (e.Column.FieldName == "Amount")
			{
				System.Data.DataRow changedRow = view.GetDataRow(e.RowHandle);
				UpdateAmount(changedRow["DocKey"].ToString());
			}
			SummaryTotal();
		}

		/// <summary>
		/// Same recalculation as for the other two views; a knock-off edit does not change
		/// TotalAmount here.
		/// </summary>
		private void gvKnockOff_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView))
				return;
			if (myImportAPCN == null)
				return;

			System.Data.DataRow masterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
			if (masterRow == null)
				return;

			string knockOffMessage = "";
			foreach (System.Data.DataRow knockOffRow in myImportAPCN.ImportAPPaymentKnockOffTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
			{
				knockOffMessage += myImportAPCN.UpdateDataSetOnKnockOff(knockOffRow, masterRow);
			}
			foreach (System.Data.DataRow detailRow in myImportAPCN.ImportAPCNDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
			{
				myImportAPCN.UpdateDataSet(masterRow, detailRow, knockOffMessage);
			}
			SummaryTotal();
		}

		/// <summary>
		/// A lookup editor shows blank for a value missing from its list; writing the raw value
		/// keeps unrecognised imported codes visible so they can be corrected.
		/// </summary>
		private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			System.Data.DataRow row = gvMaster.GetDataRow(e.RowHandle);
			if (e.Column.FieldName == "CreditorCode" && !myImportAPCN.CreditorTable.Rows.Contains(row["CreditorCode"]))
				e.DisplayText = row["CreditorCode"].ToString();

			if (e.Column.FieldName == "JournalType")
			{
				System.Data.DataRow journalRow = gvMaster.GetDataRow(e.RowHandle);
				if (journalRow == null)
					return;
				// "T" marks a journal-entry document, so its JournalType is checked against
				// general journal types, and otherwise against APCN journal types. This is the
				// same split CustomRowCellEdit uses.
				if (journalRow["IsJournal"].ToString() == "T")
				{
					if (!myImportAPCN.JournalTypeJournalEntryTable.Rows.Contains(row["JournalType"]))
						e.DisplayText = row["JournalType"].ToString();
				}
				else if (!myImportAPCN.JournalTypeAPCNTable.Rows.Contains(row["JournalType"]))
				{
					e.DisplayText = row["JournalType"].ToString();
				}
			}

			if (e.Column.FieldName == "CNType" && !myImportAPCN.CNTypeTable.Rows.Contains(row["CNType"]))
				e.DisplayText = row["CNType"].ToString();
		}

		/// <summary>
		/// Same raw-value display as the master view, for account, project, department and tax type
		/// codes on detail lines.
		/// </summary>
		private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			System.Data.DataRow row = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(e.RowHandle);
			if (e.Column.FieldName == "AccNo" && !myImportAPCN.AccountTable.Rows.Contains(row["AccNo"]))
				e.DisplayText = row["AccNo"].ToString();
			if (e.Column.FieldName == "ProjNo" && !myImportAPCN.ProjectTable.Rows.Contains(row["ProjNo"]))
				e.DisplayText = row["ProjNo"].ToString();
			if (e.Column.FieldName == "DeptNo" && !myImportAPCN.DepartmentTable.Rows.Contains(row["DeptNo"]))
				e.DisplayText = row["DeptNo"].ToString();
			if (e.Column.FieldName == "TaxType" && !myImportAPCN.TaxTypeTable.Rows.Contains(row["TaxType"]))
				e.DisplayText = row["TaxType"].ToString();
		}

		/// <summary>
		/// Keeps the importer's duplicate action current between imports; ProcessClipboard also
		/// copies it before each import.
		/// </summary>
		private void cbDuplicateDocNoAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			myImportAPCN.DuplicateAction = cbDuplicateDocNoAction.Text;
		}

		/// <summary>
		/// Compares Status with the localized New, Update and Error strings: green, yellow and red,
		/// with white for anything else. ForeColor is derived from the background so the text stays
		/// readable.
		/// </summary>
		private void gvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			if (e.Column.FieldName == "Status")
			{
				DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
				object status = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
				System.Drawing.Color backColor = System.Drawing.Color.White;
				if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_New, new object[0]))
					backColor = System.Drawing.Color.Green;
				else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Update, new object[0]))
					backColor = System.Drawing.Color.Yellow;
				else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Error, new object[0]))
					backColor = System.Drawing.Color.Red;
				e.Appearance.BackColor = backColor;
				e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
			}
		}

		/// <summary>
		/// Chooses the JournalType editor per row. For example, a row whose IsJournal is "T" gets
		/// the general journal list, and "F" or any other value gets the APCN list.
		/// </summary>
		private void gvMaster_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			if (e.Column.FieldName == "JournalType")
			{
				System.Data.DataRow row = gvMaster.GetDataRow(e.RowHandle);
				if (row == null)
					return;
				if (row["IsJournal"].ToString() == "T")
					e.RepositoryItem = repositoryItemLookUpEditJournalType;
				else
					e.RepositoryItem = repositoryItemLookUpEditJournalTypeAPCN;
			}
		}

		/// <summary>
		/// Sums master TotalAmount by localized status. Single quotes are doubled because a quote
		/// inside the filter literal would otherwise end the string. For example, two New rows of
		/// 100.5 and 20 show "120.50"; the invariant culture always formats with a dot. Rows with
		/// any other status are not counted. The cast assumes an import has already set DataSource.
		/// </summary>
		private void SummaryTotal()
		{
			decimal newTotal = 0;
			decimal updateTotal = 0;
			decimal errorTotal = 0;
			System.Data.DataTable table = (System.Data.DataTable)gctrReport.DataSource;
			foreach (System.Data.DataRow row in table.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
			{
				newTotal += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
			}
			foreach (System.Data.DataRow row in table.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
			{
				updateTotal += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
			}
			foreach (System.Data.DataRow row in table.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
			{
				errorTotal += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
			}
			lblNew.Text = newTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			lblUpdate.Text = updateTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			lblError.Text = errorTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Sets each matching master row's TotalAmount to the sum of its detail Amounts. For
		/// example, details 100 and 50 give 150, and a document with no details gets 0.
		/// </summary>
		private void UpdateAmount(string docKey)
		{
			System.Data.DataRow[] masterRows = myImportAPCN.ImportAPCNMasterTable.Select("DocKey = '" + docKey + "'");
			System.Data.DataRow[] detailRows = myImportAPCN.ImportAPCNDetailTable.Select("DocKey = '" + docKey + "'");
			foreach (System.Data.DataRow masterRow in masterRows)
			{
				decimal total = 0;
				foreach (System.Data.DataRow detailRow in detailRows)
				{
					total += CYDETOR.Data.Convert.ToDecimal(detailRow["Amount"]);
				}
				masterRow["TotalAmount"] = total;
			}
		}

		/// <summary>
		/// Called by ThreadForm to prepare the launched form, which is maximized by default. When a
		/// main bar manager exists and the form has SingleInstanceThreadFormAttribute or implements
		/// IAppForm, the attribute supplies the window state and whether to merge menus; an
		/// IAppForm without the attribute stays maximized and merges. In every other case a Window
		/// menu is added and the main form text is appended to the caption.
		/// </summary>
		private void InitForm(Form form)
		{
			FormWindowState windowState = FormWindowState.Maximized;
			if (myMainBarManager != null)
			{
				Type formType = form.GetType();
				object[] attributes = formType.GetCustomAttributes(typeof(CYDETOR.Application.SingleInstanceThreadFormAttribute), false);
				if (attributes.Length != 0 || formType.GetInterface("IAppForm") != null)
				{
					bool mergeMainMenu = true;
					if (attributes.Length != 0)
					{
						CYDETOR.Application.SingleInstanceThreadFormAttribute attribute = (CYDETOR.Application.SingleInstanceThreadFormAttribute)attributes[0];
						windowState = attribute.WindowState;
						mergeMainMenu = attribute.MergeMainMenu;
					}
					if (mergeMainMenu)
						CYDETOR.TelroNex.XtraUtils.XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
				}
				else
				{
					CYDETOR.TelroNex.XtraUtils.XtraBarUtil.AddWindowMenu(form);
					form.Text = form.Text + " - " + myMainFormText;
				}
			}
			else
			{
				CYDETOR.TelroNex.XtraUtils.XtraBarUtil.AddWindowMenu(form);
				form.Text = form.Text + " - " + myMainFormText;
			}
			form.WindowState = windowState;
		}

		/// <summary>
		/// The type array and argument array follow the constructor signature (DBSetting, string,
		/// BarManager), so the launched form must have a matching constructor.
		/// </summary>
		private void LaunchAppForm(string className)
		{
			new CYDETOR.Application.ThreadForm(className,
				new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) },
				new object[] { myDBSetting, myMainFormText, myMainBarManager },
				new CYDETOR.Application.ThreadForm.InitForm(InitForm)).Show();
		}

		/// <summary>
		/// Closes this form, then opens the form of the same name in the ImportFromExcel.APCN
		/// namespace, passing the same settings.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.Close();
			LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.APCN.FormImportAPCN).AssemblyQualifiedName);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: all three views share gctrReport, with gvDetail under Level1 and
		/// gvKnockOff under Level2. The IsJournal and InclusiveTax check editors store "T" and "F",
		/// and the Status, Successed, RowNo and TotalAmount columns are read-only.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportAPCN));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
			this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gctrReport = new DevExpress.XtraGrid.GridControl();
			this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditCreditorCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colSupplierCNNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSupplierInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditJournalType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colCNType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditCNType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsJournal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEditIsJournal = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReason = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditCurrencyCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEditJournalTypeAPCN = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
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
			this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditorCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCNType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsJournal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalTypeAPCN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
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
				this.colAccNo,
				this.colToAccountRate,
				this.colDetailDescription,
				this.colProjNo,
				this.colDeptNo,
				this.colTaxType,
				this.colTaxableAmt,
				this.colTax,
				this.colTaxAdjustment,
				this.colAmount,
				this.colTaxPermitNo});
			this.gvDetail.GridControl = this.gctrReport;
			this.gvDetail.Name = "gvDetail";
			this.gvDetail.OptionsView.ShowGroupPanel = false;
			this.gvDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvDetail_CustomDrawCell);
			this.gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanged);
			// 
			// colAccNo
			// 
			resources.ApplyResources(this.colAccNo, "colAccNo");
			this.colAccNo.ColumnEdit = this.repositoryItemLookUpEditAccNo;
			this.colAccNo.FieldName = "AccNo";
			this.colAccNo.Name = "colAccNo";
			// 
			// repositoryItemLookUpEditAccNo
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
			this.repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAccNo.Buttons"))))});
			this.repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";
			// 
			// colToAccountRate
			// 
			resources.ApplyResources(this.colToAccountRate, "colToAccountRate");
			this.colToAccountRate.FieldName = "ToAccountRate";
			this.colToAccountRate.Name = "colToAccountRate";
			// 
			// colDetailDescription
			// 
			resources.ApplyResources(this.colDetailDescription, "colDetailDescription");
			this.colDetailDescription.FieldName = "DetailDescription";
			this.colDetailDescription.Name = "colDetailDescription";
			// 
			// colProjNo
			// 
			resources.ApplyResources(this.colProjNo, "colProjNo");
			this.colProjNo.ColumnEdit = this.repositoryItemLookUpEditProjNo;
			this.colProjNo.FieldName = "ProjNo";
			this.colProjNo.Name = "colProjNo";
			// 
			// repositoryItemLookUpEditProjNo
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditProjNo, "repositoryItemLookUpEditProjNo");
			this.repositoryItemLookUpEditProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditProjNo.Buttons"))))});
			this.repositoryItemLookUpEditProjNo.Name = "repositoryItemLookUpEditProjNo";
			// 
			// colDeptNo
			// 
			resources.ApplyResources(this.colDeptNo, "colDeptNo");
			this.colDeptNo.ColumnEdit = this.repositoryItemLookUpEditDeptNo;
			this.colDeptNo.FieldName = "DeptNo";
			this.colDeptNo.Name = "colDeptNo";
			// 
			// repositoryItemLookUpEditDeptNo
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditDeptNo, "repositoryItemLookUpEditDeptNo");
			this.repositoryItemLookUpEditDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDeptNo.Buttons"))))});
			this.repositoryItemLookUpEditDeptNo.Name = "repositoryItemLookUpEditDeptNo";
			// 
			// colTaxType
			// 
			resources.ApplyResources(this.colTaxType, "colTaxType");
			this.colTaxType.ColumnEdit = this.repositoryItemLookUpEditTaxType;
			this.colTaxType.FieldName = "TaxType";
			this.colTaxType.Name = "colTaxType";
			// 
			// repositoryItemLookUpEditTaxType
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditTaxType, "repositoryItemLookUpEditTaxType");
			this.repositoryItemLookUpEditTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTaxType.Buttons"))))});
			this.repositoryItemLookUpEditTaxType.Name = "repositoryItemLookUpEditTaxType";
			// 
			// colTaxableAmt
			// 
			resources.ApplyResources(this.colTaxableAmt, "colTaxableAmt");
			this.colTaxableAmt.FieldName = "TaxableAmt";
			this.colTaxableAmt.Name = "colTaxableAmt";
			// 
			// colTax
			// 
			resources.ApplyResources(this.colTax, "colTax");
			this.colTax.FieldName = "Tax";
			this.colTax.Name = "colTax";
			// 
			// colTaxAdjustment
			// 
			resources.ApplyResources(this.colTaxAdjustment, "colTaxAdjustment");
			this.colTaxAdjustment.FieldName = "TaxAdjustment";
			this.colTaxAdjustment.Name = "colTaxAdjustment";
			// 
			// colAmount
			// 
			resources.ApplyResources(this.colAmount, "colAmount");
			this.colAmount.FieldName = "Amount";
			this.colAmount.Name = "colAmount";
			// 
			// colTaxPermitNo
			// 
			resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
			this.colTaxPermitNo.FieldName = "TaxPermitNo";
			this.colTaxPermitNo.Name = "colTaxPermitNo";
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
				this.repositoryItemLookUpEditJournalType,
				this.repositoryItemLookUpEditCNType,
				this.repositoryItemLookUpEditAccNo,
				this.repositoryItemCheckEditIsJournal,
				this.repositoryItemLookUpEditProjNo,
				this.repositoryItemLookUpEditDeptNo,
				this.repositoryItemLookUpEditTaxType,
				this.repositoryItemLookUpEditJournalTypeAPCN,
				this.repositoryItemCheckEditInclusiveTax,
				this.repositoryItemCheckEdit1});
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
				this.colTaxDate,
				this.colCreditorCode,
				this.colSupplierCNNo,
				this.colSupplierInvoiceNo,
				this.colJournalType,
				this.colCNType,
				this.colDescription,
				this.colCurrencyRate,
				this.colToTaxCurrencyRate,
				this.colIsJournal,
				this.colRef,
				this.colRefNo2,
				this.colInclusiveTax,
				this.colNote,
				this.colReason,
				this.colRowNo,
				this.colTotalAmount});
			this.gvMaster.GridControl = this.gctrReport;
			this.gvMaster.Name = "gvMaster";
			this.gvMaster.OptionsView.ShowGroupPanel = false;
			this.gvMaster.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvMaster_CustomDrawCell);
			this.gvMaster.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvMaster_RowCellStyle);
			this.gvMaster.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvMaster_CustomRowCellEdit);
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
			// colSupplierCNNo
			// 
			resources.ApplyResources(this.colSupplierCNNo, "colSupplierCNNo");
			this.colSupplierCNNo.FieldName = "SupplierCNNo";
			this.colSupplierCNNo.Name = "colSupplierCNNo";
			// 
			// colSupplierInvoiceNo
			// 
			resources.ApplyResources(this.colSupplierInvoiceNo, "colSupplierInvoiceNo");
			this.colSupplierInvoiceNo.FieldName = "SupplierInvoiceNo";
			this.colSupplierInvoiceNo.Name = "colSupplierInvoiceNo";
			// 
			// colJournalType
			// 
			resources.ApplyResources(this.colJournalType, "colJournalType");
			this.colJournalType.ColumnEdit = this.repositoryItemLookUpEditJournalType;
			this.colJournalType.FieldName = "JournalType";
			this.colJournalType.Name = "colJournalType";
			// 
			// repositoryItemLookUpEditJournalType
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditJournalType, "repositoryItemLookUpEditJournalType");
			this.repositoryItemLookUpEditJournalType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJournalType.Buttons"))))});
			this.repositoryItemLookUpEditJournalType.Name = "repositoryItemLookUpEditJournalType";
			// 
			// colCNType
			// 
			resources.ApplyResources(this.colCNType, "colCNType");
			this.colCNType.ColumnEdit = this.repositoryItemLookUpEditCNType;
			this.colCNType.FieldName = "CNType";
			this.colCNType.Name = "colCNType";
			// 
			// repositoryItemLookUpEditCNType
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditCNType, "repositoryItemLookUpEditCNType");
			this.repositoryItemLookUpEditCNType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCNType.Buttons"))))});
			this.repositoryItemLookUpEditCNType.Name = "repositoryItemLookUpEditCNType";
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			// 
			// colCurrencyRate
			// 
			resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
			this.colCurrencyRate.FieldName = "CurrencyRate";
			this.colCurrencyRate.Name = "colCurrencyRate";
			// 
			// colToTaxCurrencyRate
			// 
			resources.ApplyResources(this.colToTaxCurrencyRate, "colToTaxCurrencyRate");
			this.colToTaxCurrencyRate.FieldName = "ToTaxCurrencyRate";
			this.colToTaxCurrencyRate.Name = "colToTaxCurrencyRate";
			// 
			// colIsJournal
			// 
			resources.ApplyResources(this.colIsJournal, "colIsJournal");
			this.colIsJournal.ColumnEdit = this.repositoryItemCheckEditIsJournal;
			this.colIsJournal.FieldName = "IsJournal";
			this.colIsJournal.Name = "colIsJournal";
			// 
			// repositoryItemCheckEditIsJournal
			// 
			resources.ApplyResources(this.repositoryItemCheckEditIsJournal, "repositoryItemCheckEditIsJournal");
			this.repositoryItemCheckEditIsJournal.Name = "repositoryItemCheckEditIsJournal";
			this.repositoryItemCheckEditIsJournal.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.repositoryItemCheckEditIsJournal.ValueChecked = "T";
			this.repositoryItemCheckEditIsJournal.ValueUnchecked = "F";
			// 
			// colRef
			// 
			resources.ApplyResources(this.colRef, "colRef");
			this.colRef.FieldName = "Ref";
			this.colRef.Name = "colRef";
			// 
			// colRefNo2
			// 
			resources.ApplyResources(this.colRefNo2, "colRefNo2");
			this.colRefNo2.FieldName = "RefNo2";
			this.colRefNo2.Name = "colRefNo2";
			// 
			// colInclusiveTax
			// 
			resources.ApplyResources(this.colInclusiveTax, "colInclusiveTax");
			this.colInclusiveTax.ColumnEdit = this.repositoryItemCheckEditInclusiveTax;
			this.colInclusiveTax.FieldName = "InclusiveTax";
			this.colInclusiveTax.Name = "colInclusiveTax";
			// 
			// repositoryItemCheckEditInclusiveTax
			// 
			resources.ApplyResources(this.repositoryItemCheckEditInclusiveTax, "repositoryItemCheckEditInclusiveTax");
			this.repositoryItemCheckEditInclusiveTax.Name = "repositoryItemCheckEditInclusiveTax";
			this.repositoryItemCheckEditInclusiveTax.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.repositoryItemCheckEditInclusiveTax.ValueChecked = "T";
			this.repositoryItemCheckEditInclusiveTax.ValueUnchecked = "F";
			// 
			// colNote
			// 
			resources.ApplyResources(this.colNote, "colNote");
			this.colNote.FieldName = "Note";
			this.colNote.Name = "colNote";
			// 
			// colReason
			// 
			resources.ApplyResources(this.colReason, "colReason");
			this.colReason.FieldName = "Reason";
			this.colReason.Name = "colReason";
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
			// repositoryItemLookUpEditCurrencyCode
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditCurrencyCode, "repositoryItemLookUpEditCurrencyCode");
			this.repositoryItemLookUpEditCurrencyCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCurrencyCode.Buttons"))))});
			this.repositoryItemLookUpEditCurrencyCode.Name = "repositoryItemLookUpEditCurrencyCode";
			// 
			// repositoryItemLookUpEditJournalTypeAPCN
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditJournalTypeAPCN, "repositoryItemLookUpEditJournalTypeAPCN");
			this.repositoryItemLookUpEditJournalTypeAPCN.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJournalTypeAPCN.Buttons"))))});
			this.repositoryItemLookUpEditJournalTypeAPCN.Name = "repositoryItemLookUpEditJournalTypeAPCN";
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.ValueChecked = "T";
			this.repositoryItemCheckEdit1.ValueUnchecked = "F";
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
			// colTaxDate
			// 
			resources.ApplyResources(this.colTaxDate, "colTaxDate");
			this.colTaxDate.FieldName = "TaxDate";
			this.colTaxDate.Name = "colTaxDate";
			// 
			// FormImportAPCN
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
			this.Name = "FormImportAPCN";
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditorCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCNType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsJournal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalTypeAPCN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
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
			((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			this.panelControl4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
