/*
 * Lets a user paste tab-delimited credit-note rows from the clipboard, review and correct them in
 * a master grid with detail and knock-off sub-levels, and then save them to the database.
 * ImportAPCN does all parsing, recalculation and saving; the form passes it the user's options,
 * binds its master table to the grid and calls back into it whenever a cell changes. A clipboard
 * import has to succeed before editing or saving, because the edit handlers and SummaryTotal read
 * the tables that import sets up. After each import, edit and save, the New, Update and Error
 * totals are recomputed from the master table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Reflection;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.XtraUtils;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APCN;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APCN
{
	/// <summary>
	/// Form that hosts one import session over the ImportAPCN instance created in its constructor.
	/// InitForm reads this attribute when it sets up another form launched from here.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormImportAPCN : DevExpress.XtraEditors.XtraForm
	{
		private DBSetting myDBSetting = null;
		/// <summary>
		/// Holds the parsed master, detail and knock-off tables and the lookup tables. The
		/// constructor sets it, and every handler works through it.
		/// </summary>
		private ImportAPCN myImportAPCN = null;

		/// <summary>
		/// Each builder fills one repository lookup editor from the database; they are kept as
		/// fields for the life of the form.
		/// </summary>
		CreditorLookupEditBuilder myCreditorLookupEditBuilder = null;
		CurrencyLookupEditBuilder myCurrencyLookupEditBuilder = null;
		/// <summary>
		/// Journal types restricted to journal-entry-only types; used for rows whose IsJournal is
		/// "T".
		/// </summary>
		JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder = null;
		/// <summary>
		/// Journal types restricted to the APCN type; used for every other row.
		/// gvMaster_CustomRowCellEdit chooses between the two for each row.
		/// </summary>
		JournalTypeLookupEditBuilder myJournalTypeAPCNLookupEditBuilder = null;
		ProjectLookupEditBuilder myProjNoLookupEditBuilder = null;
		DepartmentLookupEditBuilder myDeptNoLookupEditBuilder = null;
		TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder = null;
		NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder = null;
		CNTypeLookupEditBuilder myCNTypeLookupEditBuilder = null;

		/// <summary>
		/// The main window's caption and bar manager are kept only so LaunchAppForm and InitForm
		/// can pass them on to forms opened from here.
		/// </summary>
		private string myMainFormText = null;
		private DevExpress.XtraBars.BarManager myMainBarManager = null;

		private System.ComponentModel.IContainer components = null;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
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
		private RepositoryItemLookUpEdit repositoryItemLookUpEditCNType;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditCreditorCode;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditCurrencyCode;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditJournalType;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditJournalTypeAPCN;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
		private SimpleButton sbtnCancel;
		private SimpleButton sbtnCopy;
		private SimpleButton sbtnOK;
		private SplitterControl splitterControl1;
		private GridColumn colAccNo;
		private GridColumn colAmount;
		private GridColumn colCNType;
		private GridColumn colCreditorCode;
		private GridColumn colCurrencyRate;
		private GridColumn colDeptNo;
		private GridColumn colDescription;
		private GridColumn colDetailDescription;
		private GridColumn colDocDate;
		private GridColumn colDocNo;
		private GridColumn colIsJournal;
		private GridColumn colJournalType;
		private GridColumn colKnockOffAmt;
		private GridColumn colKnockOffDocNo;
		private GridColumn colKnockOffDocType;
		private GridColumn colNote;
		private GridColumn colProjNo;
		private GridColumn colRef;
		private GridColumn colRefNo2;
		private GridColumn colRowNo;
		private GridColumn colStatus;
		private GridColumn colSuccessed;
		private GridColumn colSupplierCNNo;
		private GridColumn colTaxableAmt;
		private GridColumn colTaxAdjustment;
		private GridColumn colTaxType;
		private GridColumn colToAccountRate;
		private GridColumn colTotalAmount;
		private GridControl gctrReport;
		private GridView gvDetail;
		private GridView gvKnockOff;
		private GridView gvMaster;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private Label label7;
		private Panel panel1;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private UCClipboardDataEncoding ucClipboardDataEncoding;
		private Label label8;
		private SpinEdit spinedtRichTextSize;
		private ComboBoxEdit cbRichTextFont;
		private Label label9;
		private GridColumn colInclusiveTax;
		private RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
		private GridColumn colSupplierInvoiceNo;
		private GridColumn colReason;
		private GridColumn colTax;
		private GridColumn colTaxPermitNo;
		private TextEdit lblNew2;
		private TextEdit lblNew;
		private TextEdit lblUpdate;
		private TextEdit lblUpdate2;
		private TextEdit lblError;
		private TextEdit lblError2;
		private CheckEdit chkedtAllowByPassTaxTransSeverity;
		private GridColumn colToTaxCurrencyRate;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private GridColumn colTaxDate;

		/// <summary>
		/// The saved RichTextFont setting is an index into this list, so reordering it changes
		/// which font a saved setting selects.
		/// </summary>
		string[] myFont = new string[4] {"Arial", "Times New Roman", "Tahoma", "Verdana"};

		/// <summary>
		/// Builds the controls first, because every later step reads them. Then it restores view
		/// layouts and font options, sets tax-related visibility, adds UDF columns and binds the
		/// lookup editors.
		/// </summary>
		public FormImportAPCN(DBSetting aDBSetting, string mainFormText,
			DevExpress.XtraBars.BarManager mainBarManager)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = aDBSetting;
			myMainFormText = mainFormText;
			myMainBarManager = mainBarManager;
			myImportAPCN = ImportAPCN.Create(myDBSetting);

			// load gridview layout
			new CustomizeGridLayout(myDBSetting, Name, gvMaster);
			new CustomizeGridLayout(myDBSetting, Name, gvDetail);
			new CustomizeGridLayout(myDBSetting, Name, gvKnockOff);

			// Fills the font combo in array order, so index 0 is "Arial" and becomes the default
			// selection.
			foreach (string fontName in myFont)
			{
				cbRichTextFont.Properties.Items.AddRange(new object[] { fontName });
			}
			cbRichTextFont.SelectedIndex = 0;

			// the setting
			ImportAPCNSetting saveSetting = (ImportAPCNSetting)PersistenceUtil.LoadUserSetting("ImportAPCN.setting");
			// A saved user setting restores the font index and size; without one the form falls
			// back to the first font at size 8.
			if (saveSetting != null)
			{
				cbRichTextFont.SelectedIndex = saveSetting.RichTextFont;
				spinedtRichTextSize.Value = saveSetting.RichTextSize;
			}
			else
			{
				cbRichTextFont.SelectedIndex = 0;
				spinedtRichTextSize.Value = 8;
			}

			DBRegistry registry = DBRegistry.Create(myDBSetting);

			// The bypass checkbox is shown only when the registry enables tax types, but its
			// checked state always comes from the importer.
			bool useTaxType = registry.GetBoolean(new UseTaxType());
			chkedtAllowByPassTaxTransSeverity.Visible = useTaxType;
			chkedtAllowByPassTaxTransSeverity.Checked = myImportAPCN.AllowByPassTaxTransSeverity;
			GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
			string taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());

			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			udfUtil.SetupGrid(gvMaster, "APCN");
			foreach (UDFColumn column in udfUtil.GetUDF("APCNDTL"))
			{
				// The first four characters of the UDF field name are replaced with "UDF_", so a
				// field "abcdNote" becomes column "UDF_Note". A name shorter than four characters
				// makes Substring throw.
				string newFieldName = "UDF_" + column.FieldName.Substring(4, column.FieldName.Length - 4);
				GridColumn newColumn = new GridColumn();
				newColumn.Caption = column.Caption;
				newColumn.Name = "col" + newFieldName;
				newColumn.FieldName = newFieldName;
				// A visible index of 70 places each UDF column after the built-in detail columns.
				newColumn.VisibleIndex = 70;
				// Skips a field name the detail view already has, so the same column is never
				// added twice.
				if (gvDetail.Columns.ColumnByFieldName(newColumn.FieldName) == null)
					gvDetail.Columns.Add(newColumn);
			}

			// An empty tax base currency falls back to the local currency. The TaxDate column
			// stays visible only when the result is "MYR".
			if (taxBaseCurrencyCode == "")
			{
				taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
			}
			if (taxBaseCurrencyCode != "MYR")
			{
				colTaxDate.Visible = false;
			}

			// init lookup edit
			InitLookupEdit();

			// initialize formcontrol
			InitializeFormControl();
		}

		/// <summary>
		/// Binds each grid lookup editor to its data source. The CustomDrawCell handlers show raw
		/// codes for values these lists do not contain.
		/// </summary>
		private void InitLookupEdit()
		{
			myCreditorLookupEditBuilder = new CreditorLookupEditBuilder();
			myCreditorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditorCode, myDBSetting);
			myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
			myCurrencyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCurrencyCode, myDBSetting);
			myJournalTypeAPCNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.APCN);
			myJournalTypeAPCNLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalTypeAPCN, myDBSetting);
			myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntryOnly);
			myJournalTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalType, myDBSetting);
			myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
			myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);
			myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
			myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);
			// Offers only purchase-side tax types.
			myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Purchase);
			myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
			myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
			myNormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);
			myCNTypeLookupEditBuilder = new CNTypeLookupEditBuilder();
			myCNTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCNType, myDBSetting);
		}

		/// <summary>
		/// Links the date, rate and amount field names to named format kinds; InitControls then
		/// applies them across the form.
		/// </summary>
		private void InitializeFormControl()
		{
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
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
		/// The wait cursor is restored in finally, so it resets even if ProcessClipboard throws
		/// something other than the clipboard error it handles.
		/// </summary>
		private void sbtnCopy_Click(object sender, EventArgs e)
		{
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				this.ProcessClipboard();
			}
			finally
			{
				Cursor.Current = cursor;
			}
		}

		/// <summary>
		/// On empty clipboard text or a failed parse it only shows a message, and the grid keeps
		/// its previous data.
		/// </summary>
		private void ProcessClipboard()
		{
			try
			{
				string data = ucClipboardDataEncoding.GetClipboardText(); ;
				if (data.Length > 0)
				{
					// The current option choices are copied into the importer before
					// ImportFromTabDelimitedText is called, so the parse uses what is selected
					// now.
					myImportAPCN.DateTimeOption = cbDateTime.SelectedIndex;
					myImportAPCN.DuplicateDocNoAction = cbDuplicateDocNoAction.Text;
					myImportAPCN.RichTextFont = cbRichTextFont.EditValue.ToString();
					myImportAPCN.RichTextSize = (int)spinedtRichTextSize.Value;

					if (myImportAPCN.ImportFromTabDelimitedText(data))
					{

						// Commits any pending cell edit before the data source is replaced.
						gctrReport.MainView.UpdateCurrentRow();
						gctrReport.DataSource = myImportAPCN.ImportAPCNMasterTable;
						gctrReport.ForceInitialize();

						// The level nodes are matched by name to the relations in the importer's
						// dataset, which lets the detail and knock-off views open under each
						// master row.
						gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
						gctrReport.LevelTree.Nodes.Add("MasterKnockOffRelation", gvKnockOff);

						// Existing bindings are cleared first, because WinForms throws when the
						// same property is bound twice; without this a second import would fail
						// here.
						memoedtStatusDesc.DataBindings.Clear();
						memoedtStatusDesc.DataBindings.Add("EditValue", myImportAPCN.ImportAPCNMasterTable, "StatusDesc");
						// The importer's error text goes to the read-only memo on the second tab.
						memoEditCriteria.EditValue = myImportAPCN.Error;

						SummaryTotal();
					}
					else
					{
						// A false result from the parse is reported as an invalid document number
						// message, and nothing is rebound.
						AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
						return;
					}
				}
				else
				{
					AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
				}
			}
			catch (System.Runtime.InteropServices.ExternalException)
			{
				// Clipboard access raises ExternalException when another process holds the
				// clipboard.
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
			}
		}

		/// <summary>
		/// Commits pending edits in all three views so SaveDataSet sees them. Only
		/// DataAccessException is caught and shown; other exceptions pass to the caller.
		/// </summary>
		private void sbtnOK_Click(object sender, EventArgs e)
		{
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDetail);
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvKnockOff);

				myImportAPCN.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
				if (myImportAPCN.SaveDataSet())
				{
					// Setting DialogResult to None keeps the form open after a successful save,
					// and the totals are then recomputed from the rows as they stand after the
					// save.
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
				Cursor.Current = cursor;
			}
		}

		private void sbtnCancel_Click(object sender, EventArgs e)
		{
			// sbtnCancel is also the form's CancelButton, so Esc closes the form through this
			// handler too.
			this.Close();
		}

		/// <summary>
		/// Recalculates the focused master document. A creditor change is applied first, then each
		/// knock-off row for the document adds its result to stockBalQty, and that combined string
		/// is passed to UpdateDataSet for every detail row. The knock-off pass must run first
		/// because its output feeds the detail pass.
		/// </summary>
		private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// master detail relationship
			if (myImportAPCN != null)
			{
				DataRow row = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
				if (row == null)
					return;
				if (e.Column.FieldName == "CreditorCode")
				{
					myImportAPCN.CreditorChanged(row);
				}

				string stockBalQty = "";
				foreach (DataRow dr in myImportAPCN.ImportAPPaymentKnockOffTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
				{
					stockBalQty += myImportAPCN.UpdateDataSetOnKnockOff(dr, row);
				}
				foreach (DataRow drDtl in myImportAPCN.ImportAPCNDetailTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
				{
					myImportAPCN.UpdateDataSet(row, drDtl, stockBalQty, false);
				}
				SummaryTotal();
			}
		}

		/// <summary>
		/// Runs the same knock-off-then-detail recalculation for the focused master row. When
		/// Amount changed, it also sums the edited row's document into the master TotalAmount
		/// before refreshing the totals.
		/// </summary>
		private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			GridView detailView = sender as GridView;
			if (detailView == null)
				return;
			// master detail relationship
			if (myImportAPCN != null)
			{
				DataRow row = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
				if (row == null)
					return;

				string stockBalQty = "";
				foreach (DataRow dr in myImportAPCN.ImportAPPaymentKnockOffTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
				{
					stockBalQty += myImportAPCN.UpdateDataSetOnKnockOff(dr, row);
				}

				foreach (DataRow drDtl in myImportAPCN.ImportAPCNDetailTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
				{
					myImportAPCN.UpdateDataSet(row, drDtl, stockBalQty, false);
				}
				if (e.Column.FieldName == "Amount")
				{
					DataRow rowDetail = ((GridView)sender).GetDataRow(e.RowHandle);
					UpdateAmount(rowDetail["DocKey"].ToString());
				}
				SummaryTotal();
			}
		}

		/// <summary>
		/// Runs the same recalculation as the other views after a knock-off cell edit; there is no
		/// total step here.
		/// </summary>
		private void gvKnockOff_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (!(sender is GridView))
				return;
			// master detail relationship
			if (myImportAPCN != null)
			{
				DataRow row = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
				if (row == null)
					return;
				string stockBalQty = "";
				foreach (DataRow dr in myImportAPCN.ImportAPPaymentKnockOffTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
				{
					stockBalQty += myImportAPCN.UpdateDataSetOnKnockOff(dr, row);
				}
				foreach (DataRow drDtl in myImportAPCN.ImportAPCNDetailTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
				{
					myImportAPCN.UpdateDataSet(row, drDtl, stockBalQty, false);
				}
				SummaryTotal();
			}
		}

		/// <summary>
		/// If a code is not among the lookup table's rows (Rows.Contains searches by primary key),
		/// the raw imported code is drawn instead of the blank text the lookup would show. This
		/// makes unmatched codes visible so they can be fixed.
		/// </summary>
		private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			DataRow row = gvMaster.GetDataRow(e.RowHandle);
			if (e.Column.FieldName == "CreditorCode")
			{
				if (!myImportAPCN.CreditorTable.Rows.Contains(row["CreditorCode"]))
				{
					e.DisplayText = row["CreditorCode"].ToString();
				}
			}
			if (e.Column.FieldName == "JournalType")
			{
				DataRow dr = gvMaster.GetDataRow(e.RowHandle);
				if (dr == null)
				{
					return;
				}
				// Uses the same "T" test as gvMaster_CustomRowCellEdit, so the table checked here
				// matches the editor that row uses.
				if (dr["IsJournal"].ToString() == "T")
				{
					if (!myImportAPCN.JournalTypeJournalEntryTable.Rows.Contains(row["JournalType"]))
					{
						e.DisplayText = row["JournalType"].ToString();
					}
				}
				else
				{
					if (!myImportAPCN.JournalTypeAPCNTable.Rows.Contains(row["JournalType"]))
					{
						e.DisplayText = row["JournalType"].ToString();
					}
				}
			}
			if (e.Column.FieldName == "CNType")
			{
				if (!myImportAPCN.CNTypeTable.Rows.Contains(row["CNType"]))
				{
					e.DisplayText = row["CNType"].ToString();
				}
			}
		}

		/// <summary>
		/// Shows unmatched account, project, department and tax codes as raw text, the same way the
		/// master view does.
		/// </summary>
		private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			DataRow row = (sender as GridView).GetDataRow(e.RowHandle);
			if (e.Column.FieldName == "AccNo")
			{
				if (!myImportAPCN.AccountTable.Rows.Contains(row["AccNo"]))
				{
					e.DisplayText = row["AccNo"].ToString();
				}
			}
			if (e.Column.FieldName == "ProjNo")
			{
				if (!myImportAPCN.ProjectTable.Rows.Contains(row["ProjNo"]))
				{
					e.DisplayText = row["ProjNo"].ToString();
				}
			}
			if (e.Column.FieldName == "DeptNo")
			{
				if (!myImportAPCN.DepartmentTable.Rows.Contains(row["DeptNo"]))
				{
					e.DisplayText = row["DeptNo"].ToString();
				}
			}
			if (e.Column.FieldName == "TaxType")
			{
				if (!myImportAPCN.TaxTypeTable.Rows.Contains(row["TaxType"]))
				{
					e.DisplayText = row["TaxType"].ToString();
				}
			}
		}

		/// <summary>
		/// Keeps the importer's duplicate-document action in step with the combo between imports;
		/// ProcessClipboard also sets it again before each parse.
		/// </summary>
		private void cbDuplicateDocNoAction_SelectedIndexChanged(object sender, EventArgs e)
		{
			myImportAPCN.DuplicateDocNoAction = cbDuplicateDocNoAction.Text;
		}

		/// <summary>
		/// Colours the Status cell by comparing its text with the localized codes: New is green,
		/// Update yellow, Error red, and anything else white. The text colour is the opposite of
		/// the background so it stays readable.
		/// </summary>
		private void gvMaster_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (e.Column.FieldName == "Status")
			{
				GridView gridView = (GridView)sender;
				object value = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["Status"]);
				Color color = Color.White;
				if (value.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
				{
					color = Color.Green;
				}
				else if (value.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
				{
					color = Color.Yellow;
				}
				else if (value.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
				{
					color = Color.Red;
				}
				e.Appearance.BackColor = color;
				e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
			}
		}

		/// <summary>
		/// "T" is the check editor's checked value for IsJournal, so checked rows get the
		/// journal-entry-only list and all other rows get the APCN list.
		/// </summary>
		private void gvMaster_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column.FieldName == "JournalType")
			{
				DataRow dr = gvMaster.GetDataRow(e.RowHandle);
				if (dr == null)
				{
					return;
				}
				if (dr["IsJournal"].ToString() == "T")
				{
					e.RepositoryItem = repositoryItemLookUpEditJournalType;
				}
				else
				{
					e.RepositoryItem = repositoryItemLookUpEditJournalTypeAPCN;
				}
			}
		}

		/// <summary>
		/// Sums TotalAmount per status. The filters use the localized New, Update and Error codes.
		/// Output uses invariant culture, so 1234.5 shows as "1234.50" with no group separator.
		/// </summary>
		private void SummaryTotal()
		{
			decimal totalNew = 0;
			decimal totalUpdate = 0;
			decimal totalError = 0;

			// The data source is the master table that ProcessClipboard bound.
			DataTable dt = (DataTable)gctrReport.DataSource;
			// Single quotes are doubled so a localized code containing an apostrophe is still a
			// valid filter literal; for example, it's becomes 'it''s'.
			foreach (DataRow dr in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
			{
				totalNew += CYDETOR.Data.Convert.ToDecimal(dr["TotalAmount"]);
			}
			foreach (DataRow dr in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
			{
				totalUpdate += CYDETOR.Data.Convert.ToDecimal(dr["TotalAmount"]);
			}
			foreach (DataRow dr in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
			{
				totalError += CYDETOR.Data.Convert.ToDecimal(dr["TotalAmount"]);
			}
			lblNew.Text = totalNew.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			lblUpdate.Text = totalUpdate.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			lblError.Text = totalError.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Writes the sum of the detail Amount values into TotalAmount on each master row with this
		/// key. For example, details of 100 and 25.50 give 125.50; a key with no details gives 0.
		/// </summary>
		private void UpdateAmount(string docKey)
		{
			DataRow[] masterRows = myImportAPCN.ImportAPCNMasterTable.Select("DocKey = '" + docKey + "'");
			DataRow[] detailRows = myImportAPCN.ImportAPCNDetailTable.Select("DocKey = '" + docKey + "'");
			foreach (DataRow masterRow in masterRows)
			{
				decimal totalAmount = 0;
				foreach (DataRow detailRow in detailRows)
				{
					totalAmount += CYDETOR.Data.Convert.ToDecimal(detailRow["Amount"]);
				}
				masterRow["TotalAmount"] = totalAmount;
			}
		}

		/// <summary>
		/// Called by ThreadForm for a newly launched form. Forms with the attribute use its window
		/// state and menu-merge flag. IAppForm forms without it stay maximized and merge the menu.
		/// Any other form, or any form when there is no main bar manager, gets a window menu and a
		/// caption suffix, so "Import" becomes "Import - Main".
		/// </summary>
		private void InitForm(Form form)
		{
			FormWindowState windowState = FormWindowState.Maximized;
			if (myMainBarManager != null)
			{
				Type formType = form.GetType();
				object[] singleInstanceThreadFormAttributes =
					formType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
				if (singleInstanceThreadFormAttributes.Length > 0 ||
					formType.GetInterface("IAppForm") != null)
				{
					bool mergeMainMenu = true;
					if (singleInstanceThreadFormAttributes.Length > 0)
					{
						SingleInstanceThreadFormAttribute attribute =
							(SingleInstanceThreadFormAttribute)singleInstanceThreadFormAttributes[0];
						windowState = attribute.WindowState;
						mergeMainMenu = attribute.MergeMainMenu;
					}
					if (mergeMainMenu)
					{
						XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
					}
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
			form.WindowState = windowState;
		}
		/// <summary>
		/// The parameter types and values match this form's constructor (DBSetting, string,
		/// BarManager), so any form with that constructor can be launched this way.
		/// </summary>
		private void LaunchAppForm(string className)
		{
			new ThreadForm(className,
				new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) },
				new object[] { myDBSetting, myMainFormText, myMainBarManager },
				new ThreadForm.InitForm(InitForm)).Show();
		}

		/// <summary>
		/// Closes this form and opens the FormImportAPCN from the ImportFromExcel2.APCN namespace
		/// in its place, with the same settings.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.Close();

			LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APCN.FormImportAPCN).AssemblyQualifiedName);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout. It nests the knock-off level under the detail level, sets
		/// the IsJournal and InclusiveTax check editors to store "T" and "F", and limits the
		/// rich-text size spinner to 6 through 100.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportAPCN));
			GridLevelNode gridLevelNode1 = new GridLevelNode();
			GridLevelNode gridLevelNode2 = new GridLevelNode();
			gvDetail = new GridView();
			colAccNo = new GridColumn();
			repositoryItemLookUpEditAccNo = new RepositoryItemLookUpEdit();
			colToAccountRate = new GridColumn();
			colDetailDescription = new GridColumn();
			colProjNo = new GridColumn();
			repositoryItemLookUpEditProjNo = new RepositoryItemLookUpEdit();
			colDeptNo = new GridColumn();
			repositoryItemLookUpEditDeptNo = new RepositoryItemLookUpEdit();
			colTaxType = new GridColumn();
			repositoryItemLookUpEditTaxType = new RepositoryItemLookUpEdit();
			colTaxableAmt = new GridColumn();
			colTax = new GridColumn();
			colTaxAdjustment = new GridColumn();
			colAmount = new GridColumn();
			colTaxPermitNo = new GridColumn();
			gctrReport = new GridControl();
			gvMaster = new GridView();
			colStatus = new GridColumn();
			colSuccessed = new GridColumn();
			colDocNo = new GridColumn();
			colDocDate = new GridColumn();
			colCreditorCode = new GridColumn();
			repositoryItemLookUpEditCreditorCode = new RepositoryItemLookUpEdit();
			colSupplierCNNo = new GridColumn();
			colSupplierInvoiceNo = new GridColumn();
			colJournalType = new GridColumn();
			repositoryItemLookUpEditJournalType = new RepositoryItemLookUpEdit();
			colCNType = new GridColumn();
			repositoryItemLookUpEditCNType = new RepositoryItemLookUpEdit();
			colDescription = new GridColumn();
			colCurrencyRate = new GridColumn();
			colToTaxCurrencyRate = new GridColumn();
			colIsJournal = new GridColumn();
			repositoryItemCheckEditIsJournal = new RepositoryItemCheckEdit();
			colRef = new GridColumn();
			colRefNo2 = new GridColumn();
			colInclusiveTax = new GridColumn();
			repositoryItemCheckEditInclusiveTax = new RepositoryItemCheckEdit();
			colNote = new GridColumn();
			colReason = new GridColumn();
			colRowNo = new GridColumn();
			colTotalAmount = new GridColumn();
			repositoryItemLookUpEditCurrencyCode = new RepositoryItemLookUpEdit();
			repositoryItemLookUpEditJournalTypeAPCN = new RepositoryItemLookUpEdit();
			gvKnockOff = new GridView();
			colKnockOffDocType = new GridColumn();
			colKnockOffDocNo = new GridColumn();
			colKnockOffAmt = new GridColumn();
			panelControl1 = new PanelControl();
			chkedtAllowByPassTaxTransSeverity = new CheckEdit();
			label8 = new Label();
			spinedtRichTextSize = new SpinEdit();
			cbRichTextFont = new ComboBoxEdit();
			label9 = new Label();
			ucClipboardDataEncoding = new UCClipboardDataEncoding();
			sbtnCopy = new SimpleButton();
			cbDuplicateDocNoAction = new ComboBoxEdit();
			cbDateTime = new ComboBoxEdit();
			label3 = new Label();
			label5 = new Label();
			label2 = new Label();
			label1 = new Label();
			panelControl2 = new PanelControl();
			panel1 = new Panel();
			lblError = new TextEdit();
			lblError2 = new TextEdit();
			lblUpdate = new TextEdit();
			lblUpdate2 = new TextEdit();
			lblNew = new TextEdit();
			lblNew2 = new TextEdit();
			label7 = new Label();
			panelControl5 = new PanelControl();
			xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			memoEditCriteria = new MemoEdit();
			panelControl3 = new PanelControl();
			memoedtStatusDesc = new MemoEdit();
			label4 = new Label();
			panelControl4 = new PanelControl();
			label6 = new Label();
			sbtnCancel = new SimpleButton();
			sbtnOK = new SimpleButton();
			splitterControl1 = new SplitterControl();
			panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			barManager1 = new DevExpress.XtraBars.BarManager(components);
			bar1 = new DevExpress.XtraBars.Bar();
			barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			colTaxDate = new GridColumn();
			((System.ComponentModel.ISupportInitialize)gvDetail).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditAccNo).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditProjNo).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditDeptNo).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditTaxType).BeginInit();
			((System.ComponentModel.ISupportInitialize)gctrReport).BeginInit();
			((System.ComponentModel.ISupportInitialize)gvMaster).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditCreditorCode).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditJournalType).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditCNType).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemCheckEditIsJournal).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemCheckEditInclusiveTax).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditCurrencyCode).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditJournalTypeAPCN).BeginInit();
			((System.ComponentModel.ISupportInitialize)gvKnockOff).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
			panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkedtAllowByPassTaxTransSeverity.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)spinedtRichTextSize.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbRichTextFont.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbDuplicateDocNoAction.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbDateTime.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
			panelControl2.SuspendLayout();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)lblError.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblError2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblUpdate.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblUpdate2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblNew.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)lblNew2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl5).BeginInit();
			panelControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)xtraTabControl1).BeginInit();
			xtraTabControl1.SuspendLayout();
			xtraTabPage1.SuspendLayout();
			xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)memoEditCriteria.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl3).BeginInit();
			panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)memoedtStatusDesc.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl4).BeginInit();
			panelControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
			SuspendLayout();
			// 
			// gvDetail
			// 
			gvDetail.Columns.AddRange(new GridColumn[] { colAccNo, colToAccountRate, colDetailDescription, colProjNo, colDeptNo, colTaxType, colTaxableAmt, colTax, colTaxAdjustment, colAmount, colTaxPermitNo });
			gvDetail.GridControl = gctrReport;
			gvDetail.Name = "gvDetail";
			gvDetail.OptionsView.ShowGroupPanel = false;
			gvDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(gvDetail_CustomDrawCell);
			gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gvDetail_CellValueChanged);
			// 
			// colAccNo
			// 
			resources.ApplyResources(colAccNo, "colAccNo");
			colAccNo.ColumnEdit = repositoryItemLookUpEditAccNo;
			colAccNo.FieldName = "AccNo";
			colAccNo.Name = "colAccNo";
			// 
			// repositoryItemLookUpEditAccNo
			// 
			resources.ApplyResources(repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
			repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemLookUpEditAccNo.Buttons")) });
			repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";
			// 
			// colToAccountRate
			// 
			resources.ApplyResources(colToAccountRate, "colToAccountRate");
			colToAccountRate.FieldName = "ToAccountRate";
			colToAccountRate.Name = "colToAccountRate";
			// 
			// colDetailDescription
			// 
			resources.ApplyResources(colDetailDescription, "colDetailDescription");
			colDetailDescription.FieldName = "DetailDescription";
			colDetailDescription.Name = "colDetailDescription";
			// 
			// colProjNo
			// 
			resources.ApplyResources(colProjNo, "colProjNo");
			colProjNo.ColumnEdit = repositoryItemLookUpEditProjNo;
			colProjNo.FieldName = "ProjNo";
			colProjNo.Name = "colProjNo";
			// 
			// repositoryItemLookUpEditProjNo
			// 
			resources.ApplyResources(repositoryItemLookUpEditProjNo, "repositoryItemLookUpEditProjNo");
			repositoryItemLookUpEditProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemLookUpEditProjNo.Buttons")) });
			repositoryItemLookUpEditProjNo.Name = "repositoryItemLookUpEditProjNo";
			// 
			// colDeptNo
			// 
			resources.ApplyResources(colDeptNo, "colDeptNo");
			colDeptNo.ColumnEdit = repositoryItemLookUpEditDeptNo;
			colDeptNo.FieldName = "DeptNo";
			colDeptNo.Name = "colDeptNo";
			// 
			// repositoryItemLookUpEditDeptNo
			// 
			resources.ApplyResources(repositoryItemLookUpEditDeptNo, "repositoryItemLookUpEditDeptNo");
			repositoryItemLookUpEditDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemLookUpEditDeptNo.Buttons")) });
			repositoryItemLookUpEditDeptNo.Name = "repositoryItemLookUpEditDeptNo";
			// 
			// colTaxType
			// 
			resources.ApplyResources(colTaxType, "colTaxType");
			colTaxType.ColumnEdit = repositoryItemLookUpEditTaxType;
			colTaxType.FieldName = "TaxType";
			colTaxType.Name = "colTaxType";
			// 
			// repositoryItemLookUpEditTaxType
			// 
			resources.ApplyResources(repositoryItemLookUpEditTaxType, "repositoryItemLookUpEditTaxType");
			repositoryItemLookUpEditTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemLookUpEditTaxType.Buttons")) });
			repositoryItemLookUpEditTaxType.Name = "repositoryItemLookUpEditTaxType";
			// 
			// colTaxableAmt
			// 
			resources.ApplyResources(colTaxableAmt, "colTaxableAmt");
			colTaxableAmt.FieldName = "TaxableAmt";
			colTaxableAmt.Name = "colTaxableAmt";
			// 
			// colTax
			// 
			resources.ApplyResources(colTax, "colTax");
			colTax.FieldName = "Tax";
			colTax.Name = "colTax";
			// 
			// colTaxAdjustment
			// 
			resources.ApplyResources(colTaxAdjustment, "colTaxAdjustment");
			colTaxAdjustment.FieldName = "TaxAdjustment";
			colTaxAdjustment.Name = "colTaxAdjustment";
			// 
			// colAmount
			// 
			resources.ApplyResources(colAmount, "colAmount");
			colAmount.FieldName = "Amount";
			colAmount.Name = "colAmount";
			// 
			// colTaxPermitNo
			// 
			resources.ApplyResources(colTaxPermitNo, "colTaxPermitNo");
			colTaxPermitNo.FieldName = "TaxPermitNo";
			colTaxPermitNo.Name = "colTaxPermitNo";
			// 
			// gctrReport
			// 
			resources.ApplyResources(gctrReport, "gctrReport");
			gridLevelNode1.LevelTemplate = gvDetail;
			gridLevelNode2.LevelTemplate = gvKnockOff;
			gridLevelNode2.RelationName = "Level2";
			gridLevelNode1.Nodes.AddRange(new GridLevelNode[] { gridLevelNode2 });
			gridLevelNode1.RelationName = "Level1";
			gctrReport.LevelTree.Nodes.AddRange(new GridLevelNode[] { gridLevelNode1 });
			gctrReport.MainView = gvMaster;
			gctrReport.Name = "gctrReport";
			gctrReport.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemLookUpEditCreditorCode, repositoryItemLookUpEditCurrencyCode, repositoryItemLookUpEditJournalType, repositoryItemLookUpEditCNType, repositoryItemLookUpEditAccNo, repositoryItemCheckEditIsJournal, repositoryItemLookUpEditProjNo, repositoryItemLookUpEditDeptNo, repositoryItemLookUpEditTaxType, repositoryItemLookUpEditJournalTypeAPCN, repositoryItemCheckEditInclusiveTax });
			gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvMaster, gvKnockOff, gvDetail });
			// 
			// gvMaster
			// 
			gvMaster.Columns.AddRange(new GridColumn[] { colStatus, colSuccessed, colDocNo, colDocDate, colTaxDate, colCreditorCode, colSupplierCNNo, colSupplierInvoiceNo, colJournalType, colCNType, colDescription, colCurrencyRate, colToTaxCurrencyRate, colIsJournal, colRef, colRefNo2, colInclusiveTax, colNote, colReason, colRowNo, colTotalAmount });
			gvMaster.GridControl = gctrReport;
			gvMaster.Name = "gvMaster";
			gvMaster.OptionsView.ShowGroupPanel = false;
			gvMaster.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(gvMaster_CustomDrawCell);
			gvMaster.RowCellStyle += new RowCellStyleEventHandler(gvMaster_RowCellStyle);
			gvMaster.CustomRowCellEdit += new CustomRowCellEditEventHandler(gvMaster_CustomRowCellEdit);
			gvMaster.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gvMaster_CellValueChanged);
			// 
			// colStatus
			// 
			resources.ApplyResources(colStatus, "colStatus");
			colStatus.FieldName = "Status";
			colStatus.Name = "colStatus";
			colStatus.OptionsColumn.AllowEdit = false;
			// 
			// colSuccessed
			// 
			resources.ApplyResources(colSuccessed, "colSuccessed");
			colSuccessed.FieldName = "Successed";
			colSuccessed.Name = "colSuccessed";
			colSuccessed.OptionsColumn.AllowEdit = false;
			// 
			// colDocNo
			// 
			resources.ApplyResources(colDocNo, "colDocNo");
			colDocNo.FieldName = "DocNo";
			colDocNo.Name = "colDocNo";
			// 
			// colDocDate
			// 
			resources.ApplyResources(colDocDate, "colDocDate");
			colDocDate.FieldName = "DocDate";
			colDocDate.Name = "colDocDate";
			// 
			// colCreditorCode
			// 
			resources.ApplyResources(colCreditorCode, "colCreditorCode");
			colCreditorCode.ColumnEdit = repositoryItemLookUpEditCreditorCode;
			colCreditorCode.FieldName = "CreditorCode";
			colCreditorCode.Name = "colCreditorCode";
			// 
			// repositoryItemLookUpEditCreditorCode
			// 
			resources.ApplyResources(repositoryItemLookUpEditCreditorCode, "repositoryItemLookUpEditCreditorCode");
			repositoryItemLookUpEditCreditorCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemLookUpEditCreditorCode.Buttons")) });
			repositoryItemLookUpEditCreditorCode.Name = "repositoryItemLookUpEditCreditorCode";
			// 
			// colSupplierCNNo
			// 
			resources.ApplyResources(colSupplierCNNo, "colSupplierCNNo");
			colSupplierCNNo.FieldName = "SupplierCNNo";
			colSupplierCNNo.Name = "colSupplierCNNo";
			// 
			// colSupplierInvoiceNo
			// 
			resources.ApplyResources(colSupplierInvoiceNo, "colSupplierInvoiceNo");
			colSupplierInvoiceNo.FieldName = "SupplierInvoiceNo";
			colSupplierInvoiceNo.Name = "colSupplierInvoiceNo";
			// 
			// colJournalType
			// 
			resources.ApplyResources(colJournalType, "colJournalType");
			colJournalType.ColumnEdit = repositoryItemLookUpEditJournalType;
			colJournalType.FieldName = "JournalType";
			colJournalType.Name = "colJournalType";
			// 
			// repositoryItemLookUpEditJournalType
			// 
			resources.ApplyResources(repositoryItemLookUpEditJournalType, "repositoryItemLookUpEditJournalType");
			repositoryItemLookUpEditJournalType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemLookUpEditJournalType.Buttons")) });
			repositoryItemLookUpEditJournalType.Name = "repositoryItemLookUpEditJournalType";
			// 
			// colCNType
			// 
			resources.ApplyResources(colCNType, "colCNType");
			colCNType.ColumnEdit = repositoryItemLookUpEditCNType;
			colCNType.FieldName = "CNType";
			colCNType.Name = "colCNType";
			// 
			// repositoryItemLookUpEditCNType
			// 
			resources.ApplyResources(repositoryItemLookUpEditCNType, "repositoryItemLookUpEditCNType");
			repositoryItemLookUpEditCNType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemLookUpEditCNType.Buttons")) });
			repositoryItemLookUpEditCNType.Name = "repositoryItemLookUpEditCNType";
			// 
			// colDescription
			// 
			resources.ApplyResources(colDescription, "colDescription");
			colDescription.FieldName = "Description";
			colDescription.Name = "colDescription";
			// 
			// colCurrencyRate
			// 
			resources.ApplyResources(colCurrencyRate, "colCurrencyRate");
			colCurrencyRate.FieldName = "CurrencyRate";
			colCurrencyRate.Name = "colCurrencyRate";
			// 
			// colToTaxCurrencyRate
			// 
			resources.ApplyResources(colToTaxCurrencyRate, "colToTaxCurrencyRate");
			colToTaxCurrencyRate.FieldName = "ToTaxCurrencyRate";
			colToTaxCurrencyRate.Name = "colToTaxCurrencyRate";
			// 
			// colIsJournal
			// 
			resources.ApplyResources(colIsJournal, "colIsJournal");
			colIsJournal.ColumnEdit = repositoryItemCheckEditIsJournal;
			colIsJournal.FieldName = "IsJournal";
			colIsJournal.Name = "colIsJournal";
			// 
			// repositoryItemCheckEditIsJournal
			// 
			resources.ApplyResources(repositoryItemCheckEditIsJournal, "repositoryItemCheckEditIsJournal");
			repositoryItemCheckEditIsJournal.Name = "repositoryItemCheckEditIsJournal";
			repositoryItemCheckEditIsJournal.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			repositoryItemCheckEditIsJournal.ValueChecked = "T";
			repositoryItemCheckEditIsJournal.ValueUnchecked = "F";
			// 
			// colRef
			// 
			resources.ApplyResources(colRef, "colRef");
			colRef.FieldName = "Ref";
			colRef.Name = "colRef";
			// 
			// colRefNo2
			// 
			resources.ApplyResources(colRefNo2, "colRefNo2");
			colRefNo2.FieldName = "RefNo2";
			colRefNo2.Name = "colRefNo2";
			// 
			// colInclusiveTax
			// 
			resources.ApplyResources(colInclusiveTax, "colInclusiveTax");
			colInclusiveTax.ColumnEdit = repositoryItemCheckEditInclusiveTax;
			colInclusiveTax.FieldName = "InclusiveTax";
			colInclusiveTax.Name = "colInclusiveTax";
			// 
			// repositoryItemCheckEditInclusiveTax
			// 
			resources.ApplyResources(repositoryItemCheckEditInclusiveTax, "repositoryItemCheckEditInclusiveTax");
			repositoryItemCheckEditInclusiveTax.Name = "repositoryItemCheckEditInclusiveTax";
			repositoryItemCheckEditInclusiveTax.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			repositoryItemCheckEditInclusiveTax.ValueChecked = "T";
			repositoryItemCheckEditInclusiveTax.ValueUnchecked = "F";
			// 
			// colNote
			// 
			resources.ApplyResources(colNote, "colNote");
			colNote.FieldName = "Note";
			colNote.Name = "colNote";
			// 
			// colReason
			// 
			resources.ApplyResources(colReason, "colReason");
			colReason.FieldName = "Reason";
			colReason.Name = "colReason";
			// 
			// colRowNo
			// 
			resources.ApplyResources(colRowNo, "colRowNo");
			colRowNo.FieldName = "RowNo";
			colRowNo.Name = "colRowNo";
			colRowNo.OptionsColumn.AllowEdit = false;
			// 
			// colTotalAmount
			// 
			resources.ApplyResources(colTotalAmount, "colTotalAmount");
			colTotalAmount.FieldName = "TotalAmount";
			colTotalAmount.Name = "colTotalAmount";
			colTotalAmount.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemLookUpEditCurrencyCode
			// 
			resources.ApplyResources(repositoryItemLookUpEditCurrencyCode, "repositoryItemLookUpEditCurrencyCode");
			repositoryItemLookUpEditCurrencyCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemLookUpEditCurrencyCode.Buttons")) });
			repositoryItemLookUpEditCurrencyCode.Name = "repositoryItemLookUpEditCurrencyCode";
			// 
			// repositoryItemLookUpEditJournalTypeAPCN
			// 
			resources.ApplyResources(repositoryItemLookUpEditJournalTypeAPCN, "repositoryItemLookUpEditJournalTypeAPCN");
			repositoryItemLookUpEditJournalTypeAPCN.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemLookUpEditJournalTypeAPCN.Buttons")) });
			repositoryItemLookUpEditJournalTypeAPCN.Name = "repositoryItemLookUpEditJournalTypeAPCN";
			// 
			// gvKnockOff
			// 
			gvKnockOff.Columns.AddRange(new GridColumn[] { colKnockOffDocType, colKnockOffDocNo, colKnockOffAmt });
			gvKnockOff.GridControl = gctrReport;
			gvKnockOff.Name = "gvKnockOff";
			gvKnockOff.OptionsView.ShowGroupPanel = false;
			gvKnockOff.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gvKnockOff_CellValueChanged);
			// 
			// colKnockOffDocType
			// 
			resources.ApplyResources(colKnockOffDocType, "colKnockOffDocType");
			colKnockOffDocType.FieldName = "KnockOffDocType";
			colKnockOffDocType.Name = "colKnockOffDocType";
			// 
			// colKnockOffDocNo
			// 
			resources.ApplyResources(colKnockOffDocNo, "colKnockOffDocNo");
			colKnockOffDocNo.FieldName = "KnockOffDocNo";
			colKnockOffDocNo.Name = "colKnockOffDocNo";
			// 
			// colKnockOffAmt
			// 
			resources.ApplyResources(colKnockOffAmt, "colKnockOffAmt");
			colKnockOffAmt.FieldName = "KnockOffAmt";
			colKnockOffAmt.Name = "colKnockOffAmt";
			// 
			// panelControl1
			// 
			panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControl1.Controls.Add(chkedtAllowByPassTaxTransSeverity);
			panelControl1.Controls.Add(label8);
			panelControl1.Controls.Add(spinedtRichTextSize);
			panelControl1.Controls.Add(cbRichTextFont);
			panelControl1.Controls.Add(label9);
			panelControl1.Controls.Add(ucClipboardDataEncoding);
			panelControl1.Controls.Add(sbtnCopy);
			panelControl1.Controls.Add(cbDuplicateDocNoAction);
			panelControl1.Controls.Add(cbDateTime);
			panelControl1.Controls.Add(label3);
			panelControl1.Controls.Add(label5);
			panelControl1.Controls.Add(label2);
			panelControl1.Controls.Add(label1);
			resources.ApplyResources(panelControl1, "panelControl1");
			panelControl1.Name = "panelControl1";
			// 
			// chkedtAllowByPassTaxTransSeverity
			// 
			resources.ApplyResources(chkedtAllowByPassTaxTransSeverity, "chkedtAllowByPassTaxTransSeverity");
			chkedtAllowByPassTaxTransSeverity.Name = "chkedtAllowByPassTaxTransSeverity";
			chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Font = (Font)resources.GetObject("chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Font");
			chkedtAllowByPassTaxTransSeverity.Properties.Appearance.ForeColor = (Color)resources.GetObject("chkedtAllowByPassTaxTransSeverity.Properties.Appearance.ForeColor");
			chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Options.UseFont = true;
			chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Options.UseForeColor = true;
			chkedtAllowByPassTaxTransSeverity.Properties.Caption = resources.GetString("chkedtAllowByPassTaxTransSeverity.Properties.Caption");
			// 
			// label8
			// 
			resources.ApplyResources(label8, "label8");
			label8.ForeColor = Color.Green;
			label8.Name = "label8";
			// 
			// spinedtRichTextSize
			// 
			resources.ApplyResources(spinedtRichTextSize, "spinedtRichTextSize");
			spinedtRichTextSize.Name = "spinedtRichTextSize";
			spinedtRichTextSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			spinedtRichTextSize.Properties.IsFloatValue = false;
			spinedtRichTextSize.Properties.Mask.EditMask = resources.GetString("spinedtRichTextSize.Properties.Mask.EditMask");
			spinedtRichTextSize.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
			spinedtRichTextSize.Properties.MinValue = new decimal(new int[] { 6, 0, 0, 0 });
			// 
			// cbRichTextFont
			// 
			resources.ApplyResources(cbRichTextFont, "cbRichTextFont");
			cbRichTextFont.Name = "cbRichTextFont";
			cbRichTextFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbRichTextFont.Properties.Buttons")) });
			cbRichTextFont.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label9
			// 
			resources.ApplyResources(label9, "label9");
			label9.ForeColor = Color.Green;
			label9.Name = "label9";
			// 
			// ucClipboardDataEncoding
			// 
			resources.ApplyResources(ucClipboardDataEncoding, "ucClipboardDataEncoding");
			ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
			// 
			// sbtnCopy
			// 
			resources.ApplyResources(sbtnCopy, "sbtnCopy");
			sbtnCopy.Name = "sbtnCopy";
			sbtnCopy.Click += new EventHandler(sbtnCopy_Click);
			// 
			// cbDuplicateDocNoAction
			// 
			resources.ApplyResources(cbDuplicateDocNoAction, "cbDuplicateDocNoAction");
			cbDuplicateDocNoAction.Name = "cbDuplicateDocNoAction";
			cbDuplicateDocNoAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbDuplicateDocNoAction.Properties.Buttons")) });
			cbDuplicateDocNoAction.Properties.Items.AddRange(new object[] { resources.GetString("cbDuplicateDocNoAction.Properties.Items"), resources.GetString("cbDuplicateDocNoAction.Properties.Items1") });
			cbDuplicateDocNoAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			cbDuplicateDocNoAction.SelectedIndexChanged += new EventHandler(cbDuplicateDocNoAction_SelectedIndexChanged);
			// 
			// cbDateTime
			// 
			resources.ApplyResources(cbDateTime, "cbDateTime");
			cbDateTime.Name = "cbDateTime";
			cbDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbDateTime.Properties.Buttons")) });
			cbDateTime.Properties.Items.AddRange(new object[] { resources.GetString("cbDateTime.Properties.Items"), resources.GetString("cbDateTime.Properties.Items1"), resources.GetString("cbDateTime.Properties.Items2"), resources.GetString("cbDateTime.Properties.Items3"), resources.GetString("cbDateTime.Properties.Items4"), resources.GetString("cbDateTime.Properties.Items5") });
			cbDateTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			label3.ForeColor = Color.Green;
			label3.Name = "label3";
			// 
			// label5
			// 
			resources.ApplyResources(label5, "label5");
			label5.ForeColor = Color.Green;
			label5.Name = "label5";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.ForeColor = Color.Green;
			label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.ForeColor = Color.Green;
			label1.Name = "label1";
			// 
			// panelControl2
			// 
			panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControl2.Controls.Add(panel1);
			panelControl2.Controls.Add(panelControl5);
			resources.ApplyResources(panelControl2, "panelControl2");
			panelControl2.Name = "panelControl2";
			// 
			// panel1
			// 
			panel1.Controls.Add(lblError);
			panel1.Controls.Add(lblError2);
			panel1.Controls.Add(lblUpdate);
			panel1.Controls.Add(lblUpdate2);
			panel1.Controls.Add(lblNew);
			panel1.Controls.Add(lblNew2);
			panel1.Controls.Add(label7);
			resources.ApplyResources(panel1, "panel1");
			panel1.Name = "panel1";
			// 
			// lblError
			// 
			resources.ApplyResources(lblError, "lblError");
			lblError.Name = "lblError";
			lblError.Properties.AllowFocused = false;
			lblError.Properties.AppearanceDisabled.BorderColor = (Color)resources.GetObject("lblError.Properties.AppearanceDisabled.BorderColor");
			lblError.Properties.AppearanceDisabled.ForeColor = (Color)resources.GetObject("lblError.Properties.AppearanceDisabled.ForeColor");
			lblError.Properties.AppearanceDisabled.Options.UseBorderColor = true;
			lblError.Properties.AppearanceDisabled.Options.UseForeColor = true;
			lblError.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			lblError.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Far;
			lblError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			// 
			// lblError2
			// 
			resources.ApplyResources(lblError2, "lblError2");
			lblError2.Name = "lblError2";
			lblError2.Properties.AllowFocused = false;
			lblError2.Properties.Appearance.BackColor = (Color)resources.GetObject("lblError2.Properties.Appearance.BackColor");
			lblError2.Properties.Appearance.Options.UseBackColor = true;
			lblError2.Properties.AppearanceDisabled.BackColor = (Color)resources.GetObject("lblError2.Properties.AppearanceDisabled.BackColor");
			lblError2.Properties.AppearanceDisabled.ForeColor = (Color)resources.GetObject("lblError2.Properties.AppearanceDisabled.ForeColor");
			lblError2.Properties.AppearanceDisabled.Options.UseBackColor = true;
			lblError2.Properties.AppearanceDisabled.Options.UseForeColor = true;
			lblError2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			lblError2.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Center;
			lblError2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			// 
			// lblUpdate
			// 
			resources.ApplyResources(lblUpdate, "lblUpdate");
			lblUpdate.Name = "lblUpdate";
			lblUpdate.Properties.AllowFocused = false;
			lblUpdate.Properties.AppearanceDisabled.BorderColor = (Color)resources.GetObject("lblUpdate.Properties.AppearanceDisabled.BorderColor");
			lblUpdate.Properties.AppearanceDisabled.ForeColor = (Color)resources.GetObject("lblUpdate.Properties.AppearanceDisabled.ForeColor");
			lblUpdate.Properties.AppearanceDisabled.Options.UseBorderColor = true;
			lblUpdate.Properties.AppearanceDisabled.Options.UseForeColor = true;
			lblUpdate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			lblUpdate.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Far;
			lblUpdate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			// 
			// lblUpdate2
			// 
			resources.ApplyResources(lblUpdate2, "lblUpdate2");
			lblUpdate2.Name = "lblUpdate2";
			lblUpdate2.Properties.AllowFocused = false;
			lblUpdate2.Properties.Appearance.BackColor = (Color)resources.GetObject("lblUpdate2.Properties.Appearance.BackColor");
			lblUpdate2.Properties.Appearance.Options.UseBackColor = true;
			lblUpdate2.Properties.AppearanceDisabled.BackColor = (Color)resources.GetObject("lblUpdate2.Properties.AppearanceDisabled.BackColor");
			lblUpdate2.Properties.AppearanceDisabled.ForeColor = (Color)resources.GetObject("lblUpdate2.Properties.AppearanceDisabled.ForeColor");
			lblUpdate2.Properties.AppearanceDisabled.Options.UseBackColor = true;
			lblUpdate2.Properties.AppearanceDisabled.Options.UseForeColor = true;
			lblUpdate2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			lblUpdate2.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Center;
			lblUpdate2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			// 
			// lblNew
			// 
			resources.ApplyResources(lblNew, "lblNew");
			lblNew.Name = "lblNew";
			lblNew.Properties.AllowFocused = false;
			lblNew.Properties.AppearanceDisabled.BorderColor = (Color)resources.GetObject("lblNew.Properties.AppearanceDisabled.BorderColor");
			lblNew.Properties.AppearanceDisabled.ForeColor = (Color)resources.GetObject("lblNew.Properties.AppearanceDisabled.ForeColor");
			lblNew.Properties.AppearanceDisabled.Options.UseBorderColor = true;
			lblNew.Properties.AppearanceDisabled.Options.UseForeColor = true;
			lblNew.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			lblNew.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Far;
			lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			// 
			// lblNew2
			// 
			resources.ApplyResources(lblNew2, "lblNew2");
			lblNew2.Name = "lblNew2";
			lblNew2.Properties.AllowFocused = false;
			lblNew2.Properties.Appearance.BackColor = (Color)resources.GetObject("lblNew2.Properties.Appearance.BackColor");
			lblNew2.Properties.Appearance.Options.UseBackColor = true;
			lblNew2.Properties.AppearanceDisabled.BackColor = (Color)resources.GetObject("lblNew2.Properties.AppearanceDisabled.BackColor");
			lblNew2.Properties.AppearanceDisabled.ForeColor = (Color)resources.GetObject("lblNew2.Properties.AppearanceDisabled.ForeColor");
			lblNew2.Properties.AppearanceDisabled.Options.UseBackColor = true;
			lblNew2.Properties.AppearanceDisabled.Options.UseForeColor = true;
			lblNew2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			lblNew2.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Center;
			lblNew2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			// 
			// label7
			// 
			resources.ApplyResources(label7, "label7");
			label7.Name = "label7";
			// 
			// panelControl5
			// 
			resources.ApplyResources(panelControl5, "panelControl5");
			panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControl5.Controls.Add(xtraTabControl1);
			panelControl5.Name = "panelControl5";
			// 
			// xtraTabControl1
			// 
			resources.ApplyResources(xtraTabControl1, "xtraTabControl1");
			xtraTabControl1.Name = "xtraTabControl1";
			xtraTabControl1.SelectedTabPage = xtraTabPage1;
			xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1, xtraTabPage2 });
			// 
			// xtraTabPage1
			// 
			xtraTabPage1.Controls.Add(gctrReport);
			xtraTabPage1.Name = "xtraTabPage1";
			resources.ApplyResources(xtraTabPage1, "xtraTabPage1");
			// 
			// xtraTabPage2
			// 
			xtraTabPage2.Controls.Add(memoEditCriteria);
			xtraTabPage2.Name = "xtraTabPage2";
			resources.ApplyResources(xtraTabPage2, "xtraTabPage2");
			// 
			// memoEditCriteria
			// 
			resources.ApplyResources(memoEditCriteria, "memoEditCriteria");
			memoEditCriteria.Name = "memoEditCriteria";
			memoEditCriteria.Properties.ReadOnly = true;
			memoEditCriteria.UseOptimizedRendering = true;
			// 
			// panelControl3
			// 
			panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControl3.Controls.Add(memoedtStatusDesc);
			panelControl3.Controls.Add(label4);
			resources.ApplyResources(panelControl3, "panelControl3");
			panelControl3.Name = "panelControl3";
			// 
			// memoedtStatusDesc
			// 
			resources.ApplyResources(memoedtStatusDesc, "memoedtStatusDesc");
			memoedtStatusDesc.Name = "memoedtStatusDesc";
			memoedtStatusDesc.Properties.ReadOnly = true;
			memoedtStatusDesc.UseOptimizedRendering = true;
			// 
			// label4
			// 
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			// 
			// panelControl4
			// 
			panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControl4.Controls.Add(label6);
			panelControl4.Controls.Add(sbtnCancel);
			panelControl4.Controls.Add(sbtnOK);
			resources.ApplyResources(panelControl4, "panelControl4");
			panelControl4.Name = "panelControl4";
			// 
			// label6
			// 
			resources.ApplyResources(label6, "label6");
			label6.ForeColor = Color.Green;
			label6.Name = "label6";
			// 
			// sbtnCancel
			// 
			resources.ApplyResources(sbtnCancel, "sbtnCancel");
			sbtnCancel.DialogResult = DialogResult.Cancel;
			sbtnCancel.Name = "sbtnCancel";
			sbtnCancel.Click += new EventHandler(sbtnCancel_Click);
			// 
			// sbtnOK
			// 
			resources.ApplyResources(sbtnOK, "sbtnOK");
			sbtnOK.Name = "sbtnOK";
			sbtnOK.Click += new EventHandler(sbtnOK_Click);
			// 
			// splitterControl1
			// 
			resources.ApplyResources(splitterControl1, "splitterControl1");
			splitterControl1.Name = "splitterControl1";
			splitterControl1.TabStop = false;
			// 
			// panelHeader1
			// 
			resources.ApplyResources(panelHeader1, "panelHeader1");
			panelHeader1.Name = "panelHeader1";
			// 
			// barManager1
			// 
			barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonItem1, barSubItem1 });
			barManager1.MainMenu = bar1;
			barManager1.MaxItemId = 10;
			// 
			// bar1
			// 
			bar1.BarName = "Custom 1";
			bar1.DockCol = 0;
			bar1.DockRow = 0;
			bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItem1, true) });
			bar1.OptionsBar.AllowQuickCustomization = false;
			bar1.OptionsBar.DrawDragBorder = false;
			bar1.OptionsBar.MultiLine = true;
			bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(bar1, "bar1");
			// 
			// barButtonItem1
			// 
			resources.ApplyResources(barButtonItem1, "barButtonItem1");
			barButtonItem1.Id = 8;
			barButtonItem1.MergeOrder = 1;
			barButtonItem1.Name = "barButtonItem1";
			barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem1_ItemClick);
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			resources.ApplyResources(barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			resources.ApplyResources(barDockControlRight, "barDockControlRight");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(barSubItem1, "barSubItem1");
			barSubItem1.Id = 9;
			barSubItem1.Name = "barSubItem1";
			// 
			// colTaxDate
			// 
			resources.ApplyResources(colTaxDate, "colTaxDate");
			colTaxDate.FieldName = "TaxDate";
			colTaxDate.Name = "colTaxDate";
			// 
			// FormImportAPCN
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Dpi;
			CancelButton = sbtnCancel;
			Controls.Add(splitterControl1);
			Controls.Add(panelControl2);
			Controls.Add(panelControl3);
			Controls.Add(panelControl4);
			Controls.Add(panelControl1);
			Controls.Add(panelHeader1);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "FormImportAPCN";
			((System.ComponentModel.ISupportInitialize)gvDetail).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditAccNo).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditProjNo).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditDeptNo).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditTaxType).EndInit();
			((System.ComponentModel.ISupportInitialize)gctrReport).EndInit();
			((System.ComponentModel.ISupportInitialize)gvMaster).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditCreditorCode).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditJournalType).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditCNType).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemCheckEditIsJournal).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemCheckEditInclusiveTax).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditCurrencyCode).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditJournalTypeAPCN).EndInit();
			((System.ComponentModel.ISupportInitialize)gvKnockOff).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
			panelControl1.ResumeLayout(false);
			panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkedtAllowByPassTaxTransSeverity.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinedtRichTextSize.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbRichTextFont.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbDuplicateDocNoAction.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbDateTime.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
			panelControl2.ResumeLayout(false);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)lblError.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)lblError2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)lblUpdate.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)lblUpdate2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)lblNew.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)lblNew2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl5).EndInit();
			panelControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)xtraTabControl1).EndInit();
			xtraTabControl1.ResumeLayout(false);
			xtraTabPage1.ResumeLayout(false);
			xtraTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)memoEditCriteria.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl3).EndInit();
			panelControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)memoedtStatusDesc.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl4).EndInit();
			panelControl4.ResumeLayout(false);
			panelControl4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
			ResumeLayout(false);
		}
	}
}
