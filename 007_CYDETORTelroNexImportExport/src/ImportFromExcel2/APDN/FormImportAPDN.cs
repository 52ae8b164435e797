/*
 * Reads tab-delimited text from the clipboard and hands it to an ImportAPDN object, which parses
 * it into master and detail tables. Those tables are shown in a two-level grid, and each master
 * row's Status cell is colored. When a cell is edited, ImportAPDN.UpdateDataSet is called again
 * for the master row and for every detail row with the same DocKey, and the per-status totals are
 * recomputed. The OK button commits pending grid edits and calls SaveDataSet, and the form stays
 * open after a successful save. A menu item closes this form and opens another form type with the
 * same constructor arguments.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APDN
{
	/// <summary>
	/// Import form marked SingleInstanceThreadForm. One ImportAPDN instance, created in the
	/// constructor, holds all parsed data and lookup tables for the life of the form.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormImportAPDN : XtraForm
	{
		private DBSetting myDBSetting = null;
		/// <summary>
		/// Shared by every handler below. The handlers that check it for null guard against events
		/// raised before the constructor assigns it.
		/// </summary>
		private ImportAPDN myImportAPDN = null;
		private JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
		/// <summary>
		/// A second journal-type builder, filtered to APBillDN entries. It serves rows whose
		/// IsJournal flag is not "T".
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
		private string myMainFormText;
		private BarManager myMainBarManager;
		/// <summary>
		/// The saved RichTextFont setting is an index into the combo items, which are added in this
		/// order. Reordering this array changes what existing saved settings select.
		/// </summary>
		private string[] myFont = new string[] {"Arial", "Times New Roman", "Tahoma", "Verdana"};

		private System.ComponentModel.IContainer components;
		private PanelHeader panelHeader1;
		private ComboBoxEdit cbDateTime;
		private ComboBoxEdit cbDuplicateDocNoAction;
		private MemoEdit memoEditCriteria;
		private MemoEdit memoedtStatusDesc;
		private PanelControl panelControl1;
		private PanelControl panelControl2;
		private PanelControl panelControl3;
		private PanelControl panelControl4;
		private PanelControl panelControl5;
		private RepositoryItemCheckEdit repositoryItemCheckEditIsJournal;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditCreditorCode;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditDisplayTerm;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditDNType;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditJournalType;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditJournalTypeAPDN;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditPurchaseAgent;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
		private SimpleButton sbtnCancel;
		private SimpleButton sbtnCopy;
		private SimpleButton sbtnOK;
		private SplitterControl splitterControl1;
		private GridColumn colAccNo;
		private GridColumn colAmount;
		private GridColumn colCreditorCode;
		private GridColumn colCurrencyRate;
		private GridColumn colDeptNo;
		private GridColumn colDescription;
		private GridColumn colDetailDescription;
		private GridColumn colDisplayTerm;
		private GridColumn colDNType;
		private GridColumn colDocDate;
		private GridColumn colDocNo;
		private GridColumn colIsJournal;
		private GridColumn colJournalType;
		private GridColumn colNote;
		private GridColumn colProjNo;
		private GridColumn colPurchaseAgent;
		private GridColumn colRef;
		private GridColumn colRefNo2;
		private GridColumn colRowNo;
		private GridColumn colStatus;
		private GridColumn colSuccessed;
		private GridColumn colSupplierDNNo;
		private GridColumn colTaxableAmt;
		private GridColumn colTaxAdjustment;
		private GridColumn colTaxType;
		private GridColumn colToAccountRate;
		private GridColumn colTotalAmount;
		private GridControl gctrReport;
		private GridView gvDetail;
		private GridView gvMaster;
		private XtraTabControl xtraTabControl1;
		private XtraTabPage xtraTabPage1;
		private XtraTabPage xtraTabPage2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private UCClipboardDataEncoding ucClipboardDataEncoding;
		private System.Windows.Forms.Label label8;
		private SpinEdit spinedtRichTextSize;
		private ComboBoxEdit cbRichTextFont;
		private System.Windows.Forms.Label label9;
		private GridColumn colInclusiveTax;
		private RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
		private GridColumn colReason;
		private GridColumn colTax;
		private GridColumn colTaxPermitNo;
		private GridColumn colSupplierInvoiceNo;
		private TextEdit lblNew2;
		private TextEdit lblNew;
		private TextEdit lblUpdate;
		private TextEdit lblUpdate2;
		private TextEdit lblError;
		private TextEdit lblError2;
		private CheckEdit chkedtAllowByPassTaxTransSeverity;
		private GridColumn colToTaxCurrencyRate;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private BarManager barManager1;
		private Bar bar1;
		private BarButtonItem barButtonItem1;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarSubItem barSubItem1;
		private GridColumn colTaxDate;

		public FormImportAPDN(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
		{
			InitializeComponent();
			// Called right after InitializeComponent so the shared utility can adjust the freshly
			// built controls.
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			Icon = Application.Icon;
			myDBSetting = aDBSetting;
			
			myMainFormText = mainFormText;
			myMainBarManager = mainBarManager;
			// Must exist before the bypass checkbox is read from it and before any grid event can
			// fire.
			myImportAPDN = ImportAPDN.Create(myDBSetting);

			new CustomizeGridLayout(myDBSetting, Name, gvMaster);
			new CustomizeGridLayout(myDBSetting, Name, gvDetail);
			
			foreach (string font in myFont)
			{
                cbRichTextFont.Properties.Items.AddRange(new object[] {font});
			}
			// Gives the combo a selection even before the saved setting is applied, so EditValue
			// is never null when a paste reads it.
			cbRichTextFont.SelectedIndex = 0;

			// With no saved setting, the defaults are the first font and size 8. A saved index
			// must fall within the four font items.
			ImportAPDNSetting setting = (ImportAPDNSetting ) PersistenceUtil.LoadUserSetting("ImportAPDN.setting");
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
            
			DBRegistry registry = DBRegistry.Create( myDBSetting );
			
			bool useTaxType = registry.GetBoolean(new UseTaxType());
			// The bypass option is shown only when the registry enables tax types. Its starting
			// state comes from ImportAPDN, and sbtnOK_Click writes it back before saving.
			chkedtAllowByPassTaxTransSeverity.Visible = (useTaxType);
			chkedtAllowByPassTaxTransSeverity.Checked = myImportAPDN.AllowByPassTaxTransSeverity;

			GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
			string taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
			// An empty registry value falls back to the local currency. The TaxDate column is then
			// hidden unless the resulting code is exactly "MYR".
			if (taxBaseCurrencyCode.Length == 0)
				taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;

			if (taxBaseCurrencyCode != "MYR")
				colTaxDate.Visible = false;

			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			// Master UDF columns are added by SetupGrid. Detail UDF columns are built by hand in
			// the loop below.
			udfUtil.SetupGrid(gvMaster, "APDN");

			foreach (UDFColumn column in udfUtil.GetUDF("APDNDTL"))
			{
				// Drops the first four characters of the UDF field name and prefixes "UDF_". For
				// example, "abcdColour" becomes "UDF_Colour". A name shorter than four characters
				// would make Substring throw.
				string fName = "UDF_" + column.FieldName.Substring(4, column.FieldName.Length - 4);
				
				GridColumn col = new GridColumn();
				col.Caption = column.Caption;
				col.Name = "col" + fName;
				col.FieldName = fName;
				// A high VisibleIndex places the UDF columns after the eleven designer columns of
				// the detail view.
				col.VisibleIndex = 70;
				
				if (column.Type == UDFType.CheckBox)
					col.ColumnEdit = repositoryItemCheckEdit1;

				// Skips a UDF whose field name already has a column, so each field appears only
				// once.
				if (gvDetail.Columns.ColumnByFieldName(col.FieldName) == null)
					gvDetail.Columns.Add(col);
			}

			InitLookupEdit();
			InitializeFormControl();
		}

		/// <summary>
		/// Fills each grid lookup repository item from the database. Two journal-type lists are
		/// built: JournalEntryOnly for journal rows and APBillDN for the rest.
		/// gvMaster_CustomRowCellEdit picks between them for each row.
		/// </summary>
		private void InitLookupEdit()
		{
			myJournalTypeAPDNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.APBillDN);
			myJournalTypeAPDNLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalTypeAPDN, myDBSetting);
			
			myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntryOnly);
			myJournalTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalType, myDBSetting);

			myPurchaseAgentLookupEditBuilder = new PurchaseAgentLookupEditBuilder();
			myPurchaseAgentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditPurchaseAgent, myDBSetting);
			
			myDisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
			myDisplayTermLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDisplayTerm, myDBSetting);
			
			myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
			myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);
			
			myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
			myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);
			
			myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Purchase);
			myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

			myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
			myNormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);

			myCreditorLookupEditBuilder = new CreditorLookupEditBuilder();
			myCreditorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditorCode, myDBSetting);
			
			myDNTypeLookupEditBuilder = new DNTypeLookupEditBuilder();
			myDNTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDNType, myDBSetting);
		}

		private void InitializeFormControl()
		{
			// Registers each numeric or date field with a format category such as Currency, Date
			// or CurrencyRate. InitControls then applies the formats across the form.
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
			formControlUtil.AddField("Amount", "Currency");
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("TaxDate", "Date");
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
			formControlUtil.AddField("ToAccountRate", "CurrencyRate");
			formControlUtil.AddField("TotalAmount", "Currency");
			formControlUtil.AddField("TaxableAmt", "Currency");
			formControlUtil.AddField("TaxAdjustment", "Currency");
			formControlUtil.InitControls(this);
		}

		private void sbtnCopy_Click(object sender, EventArgs e)
		{
			// The previous cursor is restored in the finally block even when ProcessClipboard
			// throws an exception other than the one it catches.
			Cursor prevCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				ProcessClipboard();
			}
			finally
			{
				Cursor.Current = prevCursor;
			}
		}

		private void ProcessClipboard()
		{
			try
			{
				// An empty clipboard text skips parsing and shows the clipboard-is-empty message.
				string clipText = ucClipboardDataEncoding.GetClipboardText();				
				if (clipText.Length > 0)
				{
					// The options are copied onto ImportAPDN before ImportFromTabDelimitedText
					// runs. DateTimeOption is the index among the six date-format items, while
					// DuplicateAction is the displayed text.
					myImportAPDN.DateTimeOption = cbDateTime.SelectedIndex;
					myImportAPDN.DuplicateAction = cbDuplicateDocNoAction.Text;
					myImportAPDN.RichTextFont = cbRichTextFont.EditValue.ToString();
					myImportAPDN.RichTextSize = (int) spinedtRichTextSize.Value;

					// A false result leaves the grid bound to its previous data and reports an
					// invalid document number.
					if (myImportAPDN.ImportFromTabDelimitedText(clipText) == true)
					{
						// Commits any pending cell edit in the current view before the data source
						// is replaced.
						gctrReport.MainView.UpdateCurrentRow();
						gctrReport.DataSource = myImportAPDN.ImportAPDNMasterTable;
						gctrReport.ForceInitialize();
						// Attaches gvDetail to the relation named MasterDetailRelation in the
						// newly bound data, which yields the detail rows under each master row.
						gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
						// Clearing first is needed because WinForms rejects a second binding on
						// the same EditValue property. The memo then follows StatusDesc of the
						// focused master row.
						memoedtStatusDesc.DataBindings.Clear();
						memoedtStatusDesc.DataBindings.Add("EditValue", myImportAPDN.ImportAPDNMasterTable, "StatusDesc");
						// Parse messages go to the read-only memo on the second tab.
						memoEditCriteria.EditValue = myImportAPDN.Error;
						SummaryTotal();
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
			catch (ExternalException)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
			}
		}

		private void sbtnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Colors only the Status column by comparing the cell text with the localized New, Update
		/// and Error codes. These give green, yellow and red, and any other value gives white. The
		/// fore color is the opposite of the background so the text stays readable.
		/// </summary>
		private void gvMaster_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (e.Column.FieldName == "Status")
			{
				GridView myView = (GridView) sender;
				object cellValue = myView.GetRowCellValue(e.RowHandle, myView.Columns["Status"]);

				Color backColor = Color.White;
				if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
					backColor = Color.Green;
				else if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
					backColor = Color.Yellow;
				else if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
					backColor = Color.Red;

				e.Appearance.BackColor = backColor;
				e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
			}
		}

		private void cbDuplicateDocNoAction_EditValueChanged(object sender, EventArgs e)
		{
			// Keeps the duplicate action current when the user changes it after a paste, not only
			// at parse time.
			myImportAPDN.DuplicateAction = cbDuplicateDocNoAction.Text;
		}

		private void sbtnOK_Click(object sender, EventArgs e)
		{
			Cursor prevCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Commits in-progress edits in both views so SaveDataSet sees the values the user
				// last typed.
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDetail);

				myImportAPDN.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
				// On success, DialogResult is reset to None so the form is not closed, and the
				// totals are refreshed to reflect any status changes. A DataAccessException is
				// shown as a message, and other exceptions propagate.
				if (myImportAPDN.SaveDataSet() == true)
				{
					DialogResult= DialogResult.None;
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
				Cursor.Current = prevCursor;
			}
		}

		/// <summary>
		/// Chooses the JournalType editor per row. IsJournal "T" uses the journal-entry list, and
		/// any other value uses the APBillDN list. "T" is the ValueChecked string of the IsJournal
		/// check editor.
		/// </summary>
		private void gvMaster_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column.FieldName == "JournalType")
			{
				DataRow row = gvMaster.GetDataRow(e.RowHandle);
				if (row == null)
					return;
				
				if (row["IsJournal"].ToString() == "T")
				{
					e.RepositoryItem = repositoryItemLookUpEditJournalType;
				}
				else
				{
					e.RepositoryItem = repositoryItemLookUpEditJournalTypeAPDN;
				}
			}
		}

		/// <summary>
		/// CreditorChanged runs first so the creditor-dependent fields are updated before
		/// UpdateDataSet. Then UpdateDataSet runs once per detail row sharing the DocKey, or once
		/// with a null detail when there are none. A master row with three details gets three
		/// calls.
		/// </summary>
		private void gvMaster_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (myImportAPDN != null)
			{
				DataRow row = gvMaster.GetDataRow(e.RowHandle);

				if (e.Column.FieldName == "CreditorCode")
					myImportAPDN.CreditorChanged(row);

				// DocKey is placed inside quotes in a DataTable.Select filter expression.
				DataRow[] subRows = myImportAPDN.ImportAPDNDetailTable.Select("DocKey = '" + row["DocKey"].ToString() + "'");
				if (subRows.Length != 0)
				{
					foreach (DataRow subRow in subRows)
					{	
						myImportAPDN.UpdateDataSet(row, subRow, "");
					}
				}
				else
				{
					myImportAPDN.UpdateDataSet(row, null, "");
				}
				SummaryTotal();
			}
		}

		private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// At runtime each expanded detail is a clone of gvDetail, so the view that raised the
			// event comes from sender.
			GridView myView = sender as GridView;
			if (myView == null)
				return;
			
			if (myImportAPDN != null)
			{
				// The master row is taken from gvMaster's focused row, and every detail row under
				// its DocKey is reprocessed.
				DataRow row = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
				if (row == null)
					return;
				
				foreach (DataRow subRow in myImportAPDN.ImportAPDNDetailTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
				{	
					myImportAPDN.UpdateDataSet(row, subRow, "");
				}
				
				// Only an Amount edit recomputes the master TotalAmount, keyed by the DocKey of
				// the edited detail row.
				if (e.Column.FieldName == "Amount")
				{
					DataRow subRow = myView.GetDataRow(e.RowHandle);
					UpdateAmount(subRow["DocKey"].ToString());
				}	
				
				SummaryTotal();
			}
		}

		/// <summary>
		/// When a value is not a key of the matching lookup table, the raw stored code is drawn
		/// instead. This makes imported codes that are unknown in the database still visible.
		/// DataRowCollection.Contains looks up by each table's primary key.
		/// </summary>
		private void gvMaster_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			DataRow row = gvMaster.GetDataRow(e.RowHandle);

			if (e.Column.FieldName == "PurchaseAgent" && !myImportAPDN.PurchaseAgentTable.Rows.Contains(row["PurchaseAgent"]))
			    e.DisplayText = row["PurchaseAgent"].ToString();

			if (e.Column.FieldName == "DisplayTerm" && !myImportAPDN.DisplayTermTable.Rows.Contains(row["DisplayTerm"]))
			    e.DisplayText = row["DisplayTerm"].ToString();
			
			if (e.Column.FieldName == "JournalType")
			{
				DataRow rowMaster = gvMaster.GetDataRow(e.RowHandle);
				if (rowMaster == null)
					return;
				
				// Uses the same IsJournal rule as gvMaster_CustomRowCellEdit, so the checked table
				// matches the editor that row received.
				if (rowMaster["IsJournal"].ToString() == "T")
				{
					if (!myImportAPDN.JournalTypeJournalEntryTable.Rows.Contains(row["JournalType"]))
					    e.DisplayText = row["JournalType"].ToString();
				}
				else
				{
					if (!myImportAPDN.JournalTypeAPDNTable.Rows.Contains(row["JournalType"]))
					    e.DisplayText = row["JournalType"].ToString();
				}
			}

            if (e.Column.FieldName == "DNType" && !myImportAPDN.DNTypeTable.Rows.Contains(row["DNType"]))
				e.DisplayText = row["DNType"].ToString();			

			if (e.Column.FieldName == "CreditorCode" && !myImportAPDN.CreditorTable.Rows.Contains(row["CreditorCode"]))
				e.DisplayText = row["CreditorCode"].ToString();
		}

		/// <summary>
		/// Applies the same raw-code fallback to detail columns. The row comes from the sender's
		/// clone, not from gvDetail.
		/// </summary>
		private void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			GridView myView = sender as GridView;
			DataRow row = myView.GetDataRow(e.RowHandle);

			if (e.Column.FieldName == "AccNo" && !myImportAPDN.AccountTable.Rows.Contains(row["AccNo"]))
				e.DisplayText = row["AccNo"].ToString();

			if (e.Column.FieldName == "ProjNo" && !myImportAPDN.ProjectTable.Rows.Contains(row["ProjNo"]))
				e.DisplayText = row["ProjNo"].ToString();
			
			if (e.Column.FieldName == "DeptNo" && !myImportAPDN.DepartmentTable.Rows.Contains(row["DeptNo"]))
				e.DisplayText = row["DeptNo"].ToString();
			
			if (e.Column.FieldName == "TaxType" && !myImportAPDN.TaxTypeTable.Rows.Contains(row["TaxType"]))
				e.DisplayText = row["TaxType"].ToString();
		}

		/// <summary>
		/// Totals are grouped by the localized New, Update and Error Status codes, and printed
		/// with two decimals in the invariant culture. For example, two New rows of 125.5 and 74.5
		/// show "200.00".
		/// </summary>
		private void SummaryTotal()
		{
			decimal newTotal = 0;
			decimal udpateTotal = 0;
			decimal errorTotal = 0;
			// The data source is the master table bound during ProcessClipboard.
			DataTable summaryTable = (DataTable) gctrReport.DataSource;

			// Single quotes in the localized code are doubled so it stays a valid string literal
			// in the Select filter. For example, x'y becomes 'x''y'.
			foreach (DataRow row in summaryTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
			{
				newTotal = newTotal + CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
			}

			foreach (DataRow row in summaryTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
			{
				udpateTotal = udpateTotal + CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
			}

			foreach (DataRow row in summaryTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
			{
				errorTotal = errorTotal + CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
			}
			lblNew.Text = newTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			lblUpdate.Text = udpateTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			lblError.Text = errorTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Sums Amount over every detail row with the given DocKey and writes the sum to
		/// TotalAmount on each matching master row. Details of 40 and 60.5 give 100.5. The sum is
		/// not rounded.
		/// </summary>
		private void UpdateAmount(string docKey)
		{
			// Like the other filters, the key is quoted into the Select expression.
			DataRow[] masterRows = myImportAPDN.ImportAPDNMasterTable.Select("DocKey = '" + docKey + "'");
			DataRow[] detailRows = myImportAPDN.ImportAPDNDetailTable.Select("DocKey = '" + docKey + "'");
			foreach (DataRow row in masterRows)
			{
				decimal amount = 0;
				foreach (DataRow subRow in detailRows)
				{
					amount = amount + CYDETOR.Data.Convert.ToDecimal(subRow["Amount"]);
				}
				row["TotalAmount"] = amount;
			}
		}

		/// <summary>
		/// Callback that ThreadForm invokes on the new form. The window state defaults to
		/// Maximized.
		/// </summary>
		private void InitForm( Form form )
		{
			FormWindowState windowState = FormWindowState.Maximized;
			if( this.myMainBarManager != null )
			{
				Type formType = form.GetType();
				object[] attributes = formType.GetCustomAttributes( typeof(SingleInstanceThreadFormAttribute), false );
				// Forms carrying the attribute or implementing IAppForm merge into the main menu.
				// The attribute, when present, can set the window state or turn off the merge.
				// Other forms, or any form when no main bar manager exists, get a window menu and
				// the main form text appended to their title.
				if( attributes.Length > 0 || formType.GetInterface("IAppForm")!=null  )
				{
					bool mergeMainMenu = true;
					if( attributes.Length > 0 )
					{
						SingleInstanceThreadFormAttribute attribute = (SingleInstanceThreadFormAttribute) attributes[0];
						windowState = attribute.WindowState;
						mergeMainMenu = attribute.MergeMainMenu;
					}
					if( mergeMainMenu )
					{
						XtraBarUtil.MergeMainMenu( form, this.myMainBarManager, this.myMainFormText );
					}
				}
				else
				{
					XtraBarUtil.AddWindowMenu( form );
					form.Text = form.Text + " - " + this.myMainFormText;
				}
			}
			else
			{
				XtraBarUtil.AddWindowMenu( form );
				form.Text = form.Text + " - " + this.myMainFormText;
			}
			form.WindowState = windowState;
		}

		/// <summary>
		/// Creates the named form type in a ThreadForm. The constructor signature is the DBSetting
		/// runtime type, string and BarManager, with this form's own values passed as arguments.
		/// InitForm is supplied to finish the setup.
		/// </summary>
		private void LaunchAppForm(string className)
		{
			new ThreadForm(className,
				new Type[] {
							   myDBSetting.GetType(),
							   myMainFormText.GetType(),
							   typeof(BarManager)
						   }
				, new object[] {
								   myDBSetting,
								   myMainFormText,
								   myMainBarManager
							   }
				, new ThreadForm.InitForm(InitForm)
				).Show();
		}

		/// <summary>
		/// Closes this form before launching the FormImportAPDN from the ImportFromExcel.APDN
		/// namespace with the same settings.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			this.Close();
			LaunchAppForm (typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.APDN.FormImportAPDN).AssemblyQualifiedName);
		}

		/// <summary>
		/// Disposes designer components held in the container, then the base form.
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
		/// Designer layout. Captions, sizes and positions come from the resource file. The check
		/// editors store "T" and "F" strings, and TotalAmount is read-only because UpdateAmount
		/// derives it. gvDetail is registered as the level template named Level1, and the four
		/// colored totals boxes sit in panel1.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportAPDN));
			GridLevelNode gridLevelNode1 = new GridLevelNode();
			this.gvDetail = new GridView();
			this.colAccNo = new GridColumn();
			this.repositoryItemLookUpEditAccNo = new RepositoryItemLookUpEdit();
			this.colToAccountRate = new GridColumn();
			this.colDetailDescription = new GridColumn();
			this.colProjNo = new GridColumn();
			this.repositoryItemLookUpEditProjNo = new RepositoryItemLookUpEdit();
			this.colDeptNo = new GridColumn();
			this.repositoryItemLookUpEditDeptNo = new RepositoryItemLookUpEdit();
			this.colTaxType = new GridColumn();
			this.repositoryItemLookUpEditTaxType = new RepositoryItemLookUpEdit();
			this.colTaxableAmt = new GridColumn();
			this.colTax = new GridColumn();
			this.colTaxAdjustment = new GridColumn();
			this.colAmount = new GridColumn();
			this.colTaxPermitNo = new GridColumn();
			this.gctrReport = new GridControl();
			this.gvMaster = new GridView();
			this.colStatus = new GridColumn();
			this.colSuccessed = new GridColumn();
			this.colDocNo = new GridColumn();
			this.colDocDate = new GridColumn();
			this.colCreditorCode = new GridColumn();
			this.repositoryItemLookUpEditCreditorCode = new RepositoryItemLookUpEdit();
			this.colSupplierDNNo = new GridColumn();
			this.colSupplierInvoiceNo = new GridColumn();
			this.colJournalType = new GridColumn();
			this.colDisplayTerm = new GridColumn();
			this.repositoryItemLookUpEditDisplayTerm = new RepositoryItemLookUpEdit();
			this.colPurchaseAgent = new GridColumn();
			this.repositoryItemLookUpEditPurchaseAgent = new RepositoryItemLookUpEdit();
			this.colDNType = new GridColumn();
			this.repositoryItemLookUpEditDNType = new RepositoryItemLookUpEdit();
			this.colDescription = new GridColumn();
			this.colCurrencyRate = new GridColumn();
			this.colToTaxCurrencyRate = new GridColumn();
			this.colIsJournal = new GridColumn();
			this.repositoryItemCheckEditIsJournal = new RepositoryItemCheckEdit();
			this.colRef = new GridColumn();
			this.colRefNo2 = new GridColumn();
			this.colInclusiveTax = new GridColumn();
			this.repositoryItemCheckEditInclusiveTax = new RepositoryItemCheckEdit();
			this.colNote = new GridColumn();
			this.colReason = new GridColumn();
			this.colRowNo = new GridColumn();
			this.colTotalAmount = new GridColumn();
			this.repositoryItemLookUpEditJournalType = new RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEditJournalTypeAPDN = new RepositoryItemLookUpEdit();
			this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
			this.panelControl1 = new PanelControl();
			this.chkedtAllowByPassTaxTransSeverity = new CheckEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
			this.spinedtRichTextSize = new SpinEdit();
			this.cbDuplicateDocNoAction = new ComboBoxEdit();
			this.cbRichTextFont = new ComboBoxEdit();
			this.cbDateTime = new ComboBoxEdit();
			this.label9 = new System.Windows.Forms.Label();
			this.sbtnCopy = new SimpleButton();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panelControl2 = new PanelControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblError = new TextEdit();
			this.lblError2 = new TextEdit();
			this.lblUpdate = new TextEdit();
			this.lblUpdate2 = new TextEdit();
			this.lblNew = new TextEdit();
			this.lblNew2 = new TextEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.panelControl5 = new PanelControl();
			this.xtraTabControl1 = new XtraTabControl();
			this.xtraTabPage1 = new XtraTabPage();
			this.xtraTabPage2 = new XtraTabPage();
			this.memoEditCriteria = new MemoEdit();
			this.panelControl3 = new PanelControl();
			this.memoedtStatusDesc = new MemoEdit();
			this.label4 = new System.Windows.Forms.Label();
			this.panelControl4 = new PanelControl();
			this.sbtnCancel = new SimpleButton();
			this.sbtnOK = new SimpleButton();
			this.label6 = new System.Windows.Forms.Label();
			this.splitterControl1 = new SplitterControl();
			this.panelHeader1 = new PanelHeader();
			this.barManager1 = new BarManager(this.components);
			this.bar1 = new Bar();
			this.barButtonItem1 = new BarButtonItem();
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.barSubItem1 = new BarSubItem();
			this.colTaxDate = new GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditorCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPurchaseAgent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDNType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsJournal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalTypeAPDN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinedtRichTextSize.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbDuplicateDocNoAction.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRichTextFont.Properties)).BeginInit();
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
			this.gvDetail.Columns.AddRange(new GridColumn[] {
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
			this.gvDetail.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gvDetail_CustomDrawCell);
			this.gvDetail.CellValueChanged += new CellValueChangedEventHandler(this.gvDetail_CellValueChanged);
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
			gridLevelNode1.RelationName = "Level1";
			this.gctrReport.LevelTree.Nodes.AddRange(new GridLevelNode[] {
				gridLevelNode1});
			this.gctrReport.MainView = this.gvMaster;
			this.gctrReport.Name = "gctrReport";
			this.gctrReport.RepositoryItems.AddRange(new RepositoryItem[] {
				this.repositoryItemLookUpEditCreditorCode,
				this.repositoryItemLookUpEditJournalType,
				this.repositoryItemLookUpEditDisplayTerm,
				this.repositoryItemLookUpEditPurchaseAgent,
				this.repositoryItemLookUpEditDNType,
				this.repositoryItemCheckEditIsJournal,
				this.repositoryItemLookUpEditProjNo,
				this.repositoryItemLookUpEditDeptNo,
				this.repositoryItemLookUpEditTaxType,
				this.repositoryItemLookUpEditAccNo,
				this.repositoryItemLookUpEditJournalTypeAPDN,
				this.repositoryItemCheckEditInclusiveTax,
				this.repositoryItemCheckEdit1});
			this.gctrReport.ViewCollection.AddRange(new BaseView[] {
				this.gvMaster,
				this.gvDetail});
			// 
			// gvMaster
			// 
			this.gvMaster.Columns.AddRange(new GridColumn[] {
				this.colStatus,
				this.colSuccessed,
				this.colDocNo,
				this.colDocDate,
				this.colTaxDate,
				this.colCreditorCode,
				this.colSupplierDNNo,
				this.colSupplierInvoiceNo,
				this.colJournalType,
				this.colDisplayTerm,
				this.colPurchaseAgent,
				this.colDNType,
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
			this.gvMaster.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gvMaster_CustomDrawCell);
			this.gvMaster.RowCellStyle += new RowCellStyleEventHandler(this.gvMaster_RowCellStyle);
			this.gvMaster.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gvMaster_CustomRowCellEdit);
			this.gvMaster.CellValueChanged += new CellValueChangedEventHandler(this.gvMaster_CellValueChanged);
			// 
			// colStatus
			// 
			resources.ApplyResources(this.colStatus, "colStatus");
			this.colStatus.FieldName = "Status";
			this.colStatus.Name = "colStatus";
			// 
			// colSuccessed
			// 
			resources.ApplyResources(this.colSuccessed, "colSuccessed");
			this.colSuccessed.FieldName = "Successed";
			this.colSuccessed.Name = "colSuccessed";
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
			// colSupplierDNNo
			// 
			resources.ApplyResources(this.colSupplierDNNo, "colSupplierDNNo");
			this.colSupplierDNNo.FieldName = "SupplierDNNo";
			this.colSupplierDNNo.Name = "colSupplierDNNo";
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
			this.colJournalType.FieldName = "JournalType";
			this.colJournalType.Name = "colJournalType";
			// 
			// colDisplayTerm
			// 
			resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
			this.colDisplayTerm.ColumnEdit = this.repositoryItemLookUpEditDisplayTerm;
			this.colDisplayTerm.FieldName = "DisplayTerm";
			this.colDisplayTerm.Name = "colDisplayTerm";
			// 
			// repositoryItemLookUpEditDisplayTerm
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditDisplayTerm, "repositoryItemLookUpEditDisplayTerm");
			this.repositoryItemLookUpEditDisplayTerm.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDisplayTerm.Buttons"))))});
			this.repositoryItemLookUpEditDisplayTerm.Name = "repositoryItemLookUpEditDisplayTerm";
			// 
			// colPurchaseAgent
			// 
			resources.ApplyResources(this.colPurchaseAgent, "colPurchaseAgent");
			this.colPurchaseAgent.ColumnEdit = this.repositoryItemLookUpEditPurchaseAgent;
			this.colPurchaseAgent.FieldName = "PurchaseAgent";
			this.colPurchaseAgent.Name = "colPurchaseAgent";
			// 
			// repositoryItemLookUpEditPurchaseAgent
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditPurchaseAgent, "repositoryItemLookUpEditPurchaseAgent");
			this.repositoryItemLookUpEditPurchaseAgent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPurchaseAgent.Buttons"))))});
			this.repositoryItemLookUpEditPurchaseAgent.Name = "repositoryItemLookUpEditPurchaseAgent";
			// 
			// colDNType
			// 
			resources.ApplyResources(this.colDNType, "colDNType");
			this.colDNType.ColumnEdit = this.repositoryItemLookUpEditDNType;
			this.colDNType.FieldName = "DNType";
			this.colDNType.Name = "colDNType";
			// 
			// repositoryItemLookUpEditDNType
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditDNType, "repositoryItemLookUpEditDNType");
			this.repositoryItemLookUpEditDNType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDNType.Buttons"))))});
			this.repositoryItemLookUpEditDNType.Name = "repositoryItemLookUpEditDNType";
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
			// 
			// colTotalAmount
			// 
			resources.ApplyResources(this.colTotalAmount, "colTotalAmount");
			this.colTotalAmount.FieldName = "TotalAmount";
			this.colTotalAmount.Name = "colTotalAmount";
			this.colTotalAmount.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemLookUpEditJournalType
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditJournalType, "repositoryItemLookUpEditJournalType");
			this.repositoryItemLookUpEditJournalType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJournalType.Buttons"))))});
			this.repositoryItemLookUpEditJournalType.Name = "repositoryItemLookUpEditJournalType";
			// 
			// repositoryItemLookUpEditJournalTypeAPDN
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditJournalTypeAPDN, "repositoryItemLookUpEditJournalTypeAPDN");
			this.repositoryItemLookUpEditJournalTypeAPDN.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJournalTypeAPDN.Buttons"))))});
			this.repositoryItemLookUpEditJournalTypeAPDN.Name = "repositoryItemLookUpEditJournalTypeAPDN";
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.ValueChecked = "T";
			this.repositoryItemCheckEdit1.ValueUnchecked = "F";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.chkedtAllowByPassTaxTransSeverity);
			this.panelControl1.Controls.Add(this.label8);
			this.panelControl1.Controls.Add(this.ucClipboardDataEncoding);
			this.panelControl1.Controls.Add(this.spinedtRichTextSize);
			this.panelControl1.Controls.Add(this.cbDuplicateDocNoAction);
			this.panelControl1.Controls.Add(this.cbRichTextFont);
			this.panelControl1.Controls.Add(this.cbDateTime);
			this.panelControl1.Controls.Add(this.label9);
			this.panelControl1.Controls.Add(this.sbtnCopy);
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
			// ucClipboardDataEncoding
			// 
			resources.ApplyResources(this.ucClipboardDataEncoding, "ucClipboardDataEncoding");
			this.ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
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
			this.cbDuplicateDocNoAction.EditValueChanged += new System.EventHandler(this.cbDuplicateDocNoAction_EditValueChanged);
			// 
			// cbRichTextFont
			// 
			resources.ApplyResources(this.cbRichTextFont, "cbRichTextFont");
			this.cbRichTextFont.Name = "cbRichTextFont";
			this.cbRichTextFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRichTextFont.Properties.Buttons"))))});
			this.cbRichTextFont.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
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
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.ForeColor = System.Drawing.Color.Green;
			this.label9.Name = "label9";
			// 
			// sbtnCopy
			// 
			resources.ApplyResources(this.sbtnCopy, "sbtnCopy");
			this.sbtnCopy.Name = "sbtnCopy";
			this.sbtnCopy.Click += new System.EventHandler(this.sbtnCopy_Click);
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
			this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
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
			this.panelControl4.Controls.Add(this.sbtnCancel);
			this.panelControl4.Controls.Add(this.sbtnOK);
			this.panelControl4.Controls.Add(this.label6);
			resources.ApplyResources(this.panelControl4, "panelControl4");
			this.panelControl4.Name = "panelControl4";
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
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.ForeColor = System.Drawing.Color.Green;
			this.label6.Name = "label6";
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
			this.barManager1.Bars.AddRange(new Bar[] {
				this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new BarItem[] {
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
			this.bar1.DockStyle = BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.barButtonItem1, true)});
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
			this.barButtonItem1.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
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
			// FormImportAPDN
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnCancel;
			this.Controls.Add(this.splitterControl1);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl3);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelControl4);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "FormImportAPDN";
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditorCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPurchaseAgent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDNType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsJournal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalTypeAPDN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinedtRichTextSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbDuplicateDocNoAction.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRichTextFont.Properties)).EndInit();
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
