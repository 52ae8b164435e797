/*
 * Runs an interactive import of AR debit notes pasted from a spreadsheet. The constructor creates
 * an ImportARDN engine and sets up the lookup editors and UDF columns. The Copy button then parses
 * tab-delimited clipboard text into the engine's master and detail tables and binds them to a
 * master-detail grid. Edits in either grid view are passed back through ImportARDN.UpdateDataSet
 * for every detail row sharing the edited DocKey, and SummaryTotal then recomputes the New, Update
 * and Error totals from the table bound to gctrReport. OK commits pending grid edits and calls
 * SaveDataSet, while a bar button closes this form and opens the ImportFromExcel variant on its
 * own thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using FormUtils = System.Windows.Forms.FormUtils;
using ContextMenu = System.Windows.Forms.ContextMenu;
using CheckBox = System.Windows.Forms.CheckBox;
using Path = System.IO.Path;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using Keys = System.Windows.Forms.Keys;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARDN {
	/// <summary>
	/// InitForm below reads this same attribute from each form it launches to pick the window state
	/// and whether to merge the main menu.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormImportARDN : DevExpress.XtraEditors.XtraForm {
		#region Constructors
		/// <summary>
		/// A saved setting stores only an index into this array, so reordering the fonts changes
		/// which font a previously saved index selects.
		/// </summary>
		private string[] myFont = new string[] { "Arial", "Times New Roman", "Tahoma", "Verdana" };
		private DBSetting myDBSetting;
		private ImportARDN myImportARDN;
		/// <summary>
		/// The builders are kept as fields after InitLookupEdit binds each to its repository item.
		/// There are two journal type builders because gvMaster_CustomRowCellEdit swaps between
		/// their editors row by row.
		/// </summary>
		private JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
		private JournalTypeLookupEditBuilder myJournalTypeARDNLookupEditBuilder;
    private DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
		private SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;
		private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
		private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
    private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
    private NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder;
	  private DebtorLookupEditBuilder myDebtorLookupEditBuilder;
		private DNTypeLookupEditBuilder myDNTypeLookupEditBuilder;

		/// <summary>
		/// The main form text and bar manager are passed unchanged to forms started by
		/// LaunchAppForm, and InitForm uses them for titles and menu merging.
		/// </summary>
		private string myMainFormText;
		private DevExpress.XtraBars.BarManager myMainBarManager;

		/// <summary>
		/// Setup runs in this order: designer controls, engine creation, grid layout customisation,
		/// rich text options, tax options, detail UDF columns, lookup editors, then field
		/// formatting.
		/// </summary>
		public FormImportARDN(DBSetting aDBSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager) {
			this.InitializeComponent();
   		System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = Application.Icon;

			myDBSetting = aDBSetting;
			myMainFormText = mainFormText;
			myMainBarManager = mainBarManager;
			// Every handler below reads and updates this single engine instance.
			myImportARDN = ImportARDN.Create(myDBSetting);

			// Grid layout customisation is attached to each view under the form's Name; the
			// returned objects are not kept.
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvDetail);

			#region 初始化Rich Text相关
			foreach (string item in myFont) {
				cbRichTextFont.Properties.Items.AddRange(new object[] { item });
			}
			cbRichTextFont.SelectedIndex = 0;

			// When no saved setting is found, the font falls back to index 0 (Arial) and the size
			// to 8, which lies inside the spinner's 6 to 100 range set by the designer.
			ImportARDNSetting setting = (ImportARDNSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("ImportARDN.setting");
			if (setting != null) {
				cbRichTextFont.SelectedIndex = setting.RichTextFont;
				spinedtRichTextSize.Value = setting.RichTextSize;
			} else {
				cbRichTextFont.SelectedIndex = 0;
				spinedtRichTextSize.Value = 8;
			}
			#endregion

			CYDETOR.Data.DBRegistry aDBRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
			// The bypass checkbox is shown only when the UseTaxType registry flag is on. Its state
			// starts from the engine's value, and sbtnOK_Click copies it back before saving.
			bool useTaxType = aDBRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
			chkedtAllowByPassTaxTransSeverity.Visible = useTaxType;
			chkedtAllowByPassTaxTransSeverity.Checked = myImportARDN.AllowByPassTaxTransSeverity;

			CYDETOR.TelroNex.Settings.GeneralSetting generalSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);

			// An empty registry value falls back to the local currency code. For example, an empty
			// registry value with local currency "MYR" keeps colTaxDate visible, while a registry
			// value of "SGD" hides it.
			String taxBaseCurrencyCode = aDBRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
			if (taxBaseCurrencyCode.Length == 0) {
				taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
			}
			if (taxBaseCurrencyCode != "MYR") {
				colTaxDate.Visible = false;
			}

      #region UDF
      // Master-level UDF columns are set up by UDFUtil; the detail UDF columns are built by hand
      // below.
      UDFUtil udfUtil = new UDFUtil(myDBSetting);
      udfUtil.SetupGrid(gvMaster, "ARDN");

      UDFColumn[] udfColumns = udfUtil.GetUDF("ARDNDTL");
      foreach (UDFColumn udfColumn in udfColumns) {
        // The first four characters of the UDF field name are replaced by "UDF_", so "ABCDWeight"
        // becomes "UDF_Weight". A field name shorter than four characters makes Substring throw.
        string fieldName = "UDF_" + udfColumn.FieldName.Substring(4, udfColumn.FieldName.Length - 4);
        DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn();
        column.Caption = udfColumn.Caption;
        column.Name = "col" + fieldName;
        column.FieldName = fieldName;
        // A visible index of 70 is well past the twelve designer detail columns, so the UDF
        // columns show after them.
        column.VisibleIndex = 70;
        // Boolean UDFs use the check editor whose checked and unchecked values are "T" and "F".
        if (udfColumn.Type == UDFType.Boolean) {
          column.ColumnEdit = repositoryItemCheckEdit1;
        }
        // A field already present in gvDetail is skipped, so a UDF matching an existing column is
        // not added twice.
        if (gvDetail.Columns.ColumnByFieldName(column.FieldName) == null) {
          gvDetail.Columns.Add(column);
        }
      }
      #endregion

			this.InitLookupEdit();
			this.InitializeFormControl();
		}
		#endregion
		#region 初始化LookupEdit
		private void InitLookupEdit() {
      // Two journal type lists are built. The ARInvoiceDN list is used for normal rows and the
      // JournalEntryOnly list for rows whose IsJournal is "T".
      myJournalTypeARDNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.ARInvoiceDN);
      myJournalTypeARDNLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditJournalTypeARDN, myDBSetting);

      myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntryOnly);
      myJournalTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditJournalType, myDBSetting);

      mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
      mySalesAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSalesAgent, myDBSetting);

      myDisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
      myDisplayTermLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDisplayTerm, myDBSetting);

			myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
			myProjNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, myDBSetting);

			myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
			myDeptNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, myDBSetting);

      // Tax types are limited to the sales side for debit notes to debtors.
      myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Sales);
      myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);

      myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
			myNormalAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditAccNo, myDBSetting);

			myDebtorLookupEditBuilder = new DebtorLookupEditBuilder();
			myDebtorLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDebtorCode, myDBSetting);

			myDNTypeLookupEditBuilder = new DNTypeLookupEditBuilder();
			myDNTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDNType, myDBSetting);
		}
		#endregion
		#region InitializeFormControl
		/// <summary>
		/// Each field name is registered with a format kind (Currency, Date or CurrencyRate), and
		/// InitControls then applies these registrations to the controls of this form.
		/// </summary>
		private void InitializeFormControl() {
			CYDETOR.TelroNex.XtraUtils.FormControlUtil util = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
			util.AddField("Amount", "Currency");
			util.AddField("DocDate", "Date");
			util.AddField("TaxDate", "Date");
			util.AddField("CurrencyRate", "CurrencyRate");
			util.AddField("ToTaxCurrencyRate", "CurrencyRate");
			util.AddField("ToAccountRate", "CurrencyRate");
			util.AddField("TotalAmount", "Currency");
			util.AddField("TaxableAmt", "Currency");
			util.AddField("TaxAdjustment", "Currency");
			util.InitControls(this);
		}
		#endregion

		#region sbtnCopy_Click
		/// <summary>
		/// The previous cursor is restored in finally, even if ProcessClipboard throws.
		/// </summary>
		private void sbtnCopy_Click(object sender, System.EventArgs e) {
			Cursor saveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				ProcessClipboard();
			} finally {
				Cursor.Current = saveCursor;
			}
		}
		#endregion
		#region ProcessClipboard
		/// <summary>
		/// Empty clipboard text and a failed parse each end with an error message, and the grid is
		/// left as it was. On success the master table is rebound, the status memo follows the
		/// current master row, and the totals are recomputed.
		/// </summary>
		private void ProcessClipboard() {
			try {
				string clipboardText = ucClipboardDataEncoding.GetClipboardText();
				if (clipboardText.Length > 0) {
					// DateTimeOption receives the combo's index, not its text, so the order of the
					// designer's six items is significant.
					myImportARDN.DateTimeOption = cbDateTime.SelectedIndex;
					myImportARDN.DuplicateAction = cbDuplicateDocNoAction.Text;
					myImportARDN.RichTextFont = cbRichTextFont.EditValue.ToString();
					myImportARDN.RichTextSize = (int)spinedtRichTextSize.Value;
					if (myImportARDN.ImportFromTabDelimitedText(clipboardText)) {
						// Any pending cell edit is committed before the data source is replaced.
						this.gctrReport.MainView.UpdateCurrentRow();
						this.gctrReport.DataSource = this.myImportARDN.ImportARDNMasterTable;
						this.gctrReport.ForceInitialize();
						// The grid shows gvDetail for the data relation whose name matches
						// "MasterDetailRelation" in the engine's data set.
						this.gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", this.gvDetail);
						// Bindings are cleared first, because WinForms throws when the same
						// property is bound twice on a repeated import.
						this.memoedtStatusDesc.DataBindings.Clear();
						this.memoedtStatusDesc.DataBindings.Add("EditValue", this.myImportARDN.ImportARDNMasterTable, "StatusDesc");
						// The engine's error text is shown read-only on the second tab.
						this.memoEditCriteria.EditValue = this.myImportARDN.Error;
						SummaryTotal();
					} else {
						AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
					}
				} else {
					AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
				}
			} catch (ExternalException) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
			}
		}
		#endregion
		#region sbtnCancel_Click
		private void sbtnCancel_Click( object sender, EventArgs e ) {
			this.Close();
		}
		#endregion
		#region gcDoc_RowCellStyle
		/// <summary>
		/// Status cells are coloured green for New, yellow for Update, red for Error and white
		/// otherwise. They are matched against the localized codes the engine writes, and the text
		/// colour is the contrasting colour of the background.
		/// </summary>
		private void gvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e) {
			if (e.Column.FieldName == "Status") {
				DevExpress.XtraGrid.Views.Grid.GridView gvDoc = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
				object status = gvDoc.GetRowCellValue(e.RowHandle, gvDoc.Columns["Status"]);
				Color fcolor = Color.White;
				if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_New)) {
					fcolor = Color.Green;
				} else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Update)) {
					fcolor = Color.Yellow;
				} else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Error)) {
					fcolor = Color.Red;
				}
				e.Appearance.BackColor = fcolor;
				e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
			}
		}
		#endregion
		#region cbDuplicateDocNoAction_EditValueChanged
		/// <summary>
		/// Keeps the engine's duplicate action in step with the combo between imports;
		/// ProcessClipboard also sets it just before parsing.
		/// </summary>
		private void cbDuplicateDocNoAction_EditValueChanged(object sender, System.EventArgs e) {
			myImportARDN.DuplicateAction = cbDuplicateDocNoAction.Text;
		}
		#endregion
		#region sbtnOK_Click
		/// <summary>
		/// Pending edits in both views are committed before the checkbox value is copied and the
		/// data set is saved. On success DialogResult is reset to None so the form stays open and
		/// the totals refresh. A DataAccessException is shown as a message; other exceptions
		/// propagate.
		/// </summary>
		private void sbtnOK_Click(object sender, System.EventArgs e) {
			Cursor saveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvMaster);
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvDetail);
				myImportARDN.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
				if (myImportARDN.SaveDataSet()) {
					this.DialogResult = DialogResult.None;
					AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
					SummaryTotal();
				}
			} catch (CYDETOR.Data.DataAccessException error) {
				AppMessage.ShowErrorMessage(this, error.Message);
			} finally {
				Cursor.Current = saveCursor;
			}
		}
		#endregion
		#region Grid event
		/// <summary>
		/// The JournalType editor is chosen per row from IsJournal, using the same rule as
		/// gvMaster_CustomDrawCell. A row handle without a data row keeps the column's default
		/// editor.
		/// </summary>
		private void gvMaster_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e) {
			if (e.Column.FieldName == "JournalType") {
				DataRow dr = gvMaster.GetDataRow(e.RowHandle);
				if (dr == null) { return; }
				if (dr["IsJournal"].ToString() == "T") {
					e.RepositoryItem = repositoryItemLookUpEditJournalType;
				} else {
					e.RepositoryItem = this.repositoryItemLookUpEditJournalTypeARDN;
				}
			}

		}

		/// <summary>
		/// A DebtorCode change is handed to DebtorChanged first. Then every detail row with the
		/// same DocKey is re-run through UpdateDataSet, or the master alone with a null detail when
		/// it has none, before the totals refresh.
		/// </summary>
		private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
			if (myImportARDN != null) {
				DataRow masterRow = gvMaster.GetDataRow(e.RowHandle);
				if (e.Column.FieldName == "DebtorCode") {
					myImportARDN.DebtorChanged(masterRow);
				}

				// The DocKey is matched as a quoted string inside a DataTable filter expression.
				DataRow[] detailRows = myImportARDN.ImportARDNDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'");
				if (detailRows.Length != 0) {
					foreach (DataRow detailRow in detailRows) {
						myImportARDN.UpdateDataSet(masterRow, detailRow, "");
					}
				} else {
					myImportARDN.UpdateDataSet(masterRow, null, "");

				}
				SummaryTotal();
			}
		}

		/// <summary>
		/// The parent row is taken from gvMaster's focused row, not looked up from the edited
		/// detail row. After every sibling detail is updated, an Amount edit also rebuilds the
		/// master TotalAmount before SummaryTotal runs.
		/// </summary>
		private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (view == null) {
				return;
			}
			if (myImportARDN != null) {
				DataRow masterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
				if (masterRow == null) return;
				DataRow[] detailRows = myImportARDN.ImportARDNDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'");
				foreach (DataRow detailRow in detailRows) {
					myImportARDN.UpdateDataSet(masterRow, detailRow, "");
				}
				if (e.Column.FieldName == "Amount") {
					DataRow dr = view.GetDataRow(e.RowHandle);
					UpdateAmount(dr["DocKey"].ToString());
				}
				SummaryTotal();
			}
		}

		/// <summary>
		/// When a cell's code is not a key in its lookup table, the raw code is drawn instead, so
		/// unknown imported codes stay visible. Rows.Contains needs each of these tables to have a
		/// primary key.
		/// </summary>
		private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			DataRow row = gvMaster.GetDataRow(e.RowHandle);
			if (e.Column.FieldName == "SalesAgent") {
				if (!myImportARDN.SalesAgentTable.Rows.Contains(row["SalesAgent"]))
					e.DisplayText = row["SalesAgent"].ToString();
			}
			if (e.Column.FieldName == "DisplayTerm") {
				if (!myImportARDN.DisplayTermTable.Rows.Contains(row["DisplayTerm"]))
					e.DisplayText = row["DisplayTerm"].ToString();
			}
			if (e.Column.FieldName == "JournalType") {
				DataRow dr = gvMaster.GetDataRow(e.RowHandle);
				if (dr == null) { return; }
				// Uses the same IsJournal "T" rule as gvMaster_CustomRowCellEdit, so the table
				// checked matches the editor in use.
				if (dr["IsJournal"].ToString() == "T") {
					if (!myImportARDN.JournalTypeJournalEntryTable.Rows.Contains(row["JournalType"]))
						e.DisplayText = row["JournalType"].ToString();
				} else {
					if (!myImportARDN.JournalTypeARDNTable.Rows.Contains(row["JournalType"]))
						e.DisplayText = row["JournalType"].ToString();
				}
			}
			if (e.Column.FieldName == "DNType") {
				if (!myImportARDN.DNTypeTable.Rows.Contains(row["DNType"]))
					e.DisplayText = row["DNType"].ToString();
			}
			if (e.Column.FieldName == "DebtorCode") {
				if (!myImportARDN.DebtorTable.Rows.Contains(row["DebtorCode"]))
					e.DisplayText = row["DebtorCode"].ToString();
			}
		}

		/// <summary>
		/// Works the same way as gvMaster_CustomDrawCell for the account, project, department and
		/// tax type codes of detail rows.
		/// </summary>
		private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			DataRow row = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(e.RowHandle);

			if (e.Column.FieldName == "AccNo") {
				if (!myImportARDN.AccountTable.Rows.Contains(row["AccNo"]))
					e.DisplayText = row["AccNo"].ToString();
			}
			if (e.Column.FieldName == "ProjNo") {
				if (!myImportARDN.ProjectTable.Rows.Contains(row["ProjNo"]))
					e.DisplayText = row["ProjNo"].ToString();
			}
			if (e.Column.FieldName == "DeptNo") {
				if (!myImportARDN.DepartmentTable.Rows.Contains(row["DeptNo"]))
					e.DisplayText = row["DeptNo"].ToString();
			}
			if (e.Column.FieldName == "TaxType") {
				if (!myImportARDN.TaxTypeTable.Rows.Contains(row["TaxType"]))
					e.DisplayText = row["TaxType"].ToString();
			}
		}
		#endregion
		#region SummaryTotal
		/// <summary>
		/// Sums TotalAmount per status over all master rows of the bound table. Single quotes in
		/// the localized status are doubled for the filter expression. For example, two New rows of
		/// 100 and 50.5 show "150.50" under the invariant format.
		/// </summary>
		private void SummaryTotal() {
			decimal New = 0;
			decimal Update = 0;
			decimal Err = 0;
			DataTable summaryTable = (DataTable)gctrReport.DataSource;
			foreach (DataRow dr in summaryTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'")) {
				New += CYDETOR.Data.Convert.ToDecimal(dr["TotalAmount"]);
			}
			foreach (DataRow dr in summaryTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'")) {
				Update += CYDETOR.Data.Convert.ToDecimal(dr["TotalAmount"]);
			}
			foreach (DataRow dr in summaryTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'")) {
				Err += CYDETOR.Data.Convert.ToDecimal(dr["TotalAmount"]);
			}
			lblNew.Text = New.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			lblUpdate.Text = Update.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			lblError.Text = Err.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Each master row with this DocKey gets the sum of its detail Amounts. For example,
		/// details of 10 and 25.5 give a TotalAmount of 35.5, and no details gives 0.
		/// </summary>
		private void UpdateAmount(string docKey) {
			DataRow[] masterRows = myImportARDN.ImportARDNMasterTable.Select("DocKey = '" + docKey + "'");
			DataRow[] detailRows = myImportARDN.ImportARDNDetailTable.Select("DocKey = '" + docKey + "'");
			foreach (DataRow masterRow in masterRows) {
				decimal Amt = 0;
				foreach (DataRow detail in detailRows) {
					Amt += CYDETOR.Data.Convert.ToDecimal(detail["Amount"]);
				}
				masterRow["TotalAmount"] = Amt;
			}
		}
		#endregion

		/// <summary>
		/// Callback that ThreadForm runs on a newly created form. The default is maximized. With a
		/// main bar manager, forms carrying the attribute or the IAppForm interface merge into the
		/// main menu unless the attribute turns that off, and the attribute also supplies the
		/// window state. Any other form gets a window menu and a title suffix, so "Import" becomes
		/// "Import - Main" when the main text is "Main".
		/// </summary>
		private void InitForm(Form form) {
			Form newForm = form;
			FormWindowState windowState = FormWindowState.Maximized;
			if (myMainBarManager != null) {
				Type newFormType = newForm.GetType();
				Object[] attributes = newFormType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
				if (attributes.Length > 0 || newFormType.GetInterface("IAppForm") != null) {
					bool mergeMainMenu = true;
					if (attributes.Length > 0) {
						SingleInstanceThreadFormAttribute instanceAttribute = (SingleInstanceThreadFormAttribute)attributes[0];
						windowState = instanceAttribute.WindowState;
						mergeMainMenu = instanceAttribute.MergeMainMenu;
					}
					if (mergeMainMenu) {
						TelroNex.XtraUtils.XtraBarUtil.MergeMainMenu(newForm, myMainBarManager, myMainFormText);
					}
				} else {
					TelroNex.XtraUtils.XtraBarUtil.AddWindowMenu(newForm);
					newForm.Text = newForm.Text + " - " + myMainFormText;
				}
			} else {
				TelroNex.XtraUtils.XtraBarUtil.AddWindowMenu(newForm);
				newForm.Text = newForm.Text + " - " + myMainFormText;
			}


			newForm.WindowState = windowState;

		}

		/// <summary>
		/// The target class needs a constructor taking these three types. The first type is the
		/// runtime type of myDBSetting, and the values are passed in the same order.
		/// </summary>
		private void LaunchAppForm(string className) {
			ThreadForm threadForm = new ThreadForm(className, new Type[]{
																															myDBSetting.GetType()
																															, myMainFormText.GetType()
																															, typeof(DevExpress.XtraBars.BarManager)
																														}, new Object[]{
																															myDBSetting
																															, myMainFormText
																															, myMainBarManager
																														}, new ThreadForm.InitForm(InitForm));
			threadForm.Show();
		}


		#region barButtonItem1_ItemClick
		/// <summary>
		/// Closes this form, then starts the ImportFromExcel version of FormImportARDN with the
		/// same database setting, main form text and bar manager.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			this.Close();
			LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARDN.FormImportARDN).AssemblyQualifiedName);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Holds the components that Dispose releases, including barManager1.
		/// </summary>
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
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditIsJournal;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDebtorCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDisplayTerm;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDNType;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalType;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalTypeARDN;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSalesAgent;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnCopy;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colAmount;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
		private DevExpress.XtraGrid.Columns.GridColumn colDNType;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colIsJournal;
		private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
		private DevExpress.XtraGrid.Columns.GridColumn colNote;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colRef;
		private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
		private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
		private DevExpress.XtraGrid.Columns.GridColumn colStatus;
		private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
		private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalAmount;
		/// <summary>
		/// A single grid shows master rows through gvMaster and their details through gvDetail as a
		/// child level.
		/// </summary>
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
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
		private System.Windows.Forms.Label label8;
		private DevExpress.XtraEditors.SpinEdit spinedtRichTextSize;
		private DevExpress.XtraEditors.ComboBoxEdit cbRichTextFont;
		private System.Windows.Forms.Label label9;
		private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
		private DevExpress.XtraGrid.Columns.GridColumn colSupplierInvoiceNo;
		private DevExpress.XtraGrid.Columns.GridColumn colReason;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxExportCountry;
		private DevExpress.XtraGrid.Columns.GridColumn colTax;
		private DevExpress.XtraEditors.TextEdit lblError;
		private DevExpress.XtraEditors.TextEdit lblError2;
		private DevExpress.XtraEditors.TextEdit lblUpdate;
		private DevExpress.XtraEditors.TextEdit lblUpdate2;
		private DevExpress.XtraEditors.TextEdit lblNew;
		private DevExpress.XtraEditors.TextEdit lblNew2;
		private DevExpress.XtraEditors.CheckEdit chkedtAllowByPassTaxTransSeverity;
		private DevExpress.XtraGrid.Columns.GridColumn colToTaxCurrencyRate;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;

		/// <summary>
		/// Releases the designer components container before the base form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout that also wires every grid, button, combo and bar event to the
		/// handlers above. It makes the IsJournal, InclusiveTax and UDF check editors store "T" and
		/// "F", limits the size spinner to 6 to 100, and makes TotalAmount read-only in the grid so
		/// it is set from code, as UpdateAmount does.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportARDN));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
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
			this.colTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gctrReport = new DevExpress.XtraGrid.GridControl();
			this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditDebtorCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditDisplayTerm = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colDNType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditDNType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsJournal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEditIsJournal = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colSupplierInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReason = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditJournalType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEditJournalTypeARDN = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.chkedtAllowByPassTaxTransSeverity = new DevExpress.XtraEditors.CheckEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.spinedtRichTextSize = new DevExpress.XtraEditors.SpinEdit();
			this.cbRichTextFont = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label9 = new System.Windows.Forms.Label();
			this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
			this.cbDuplicateDocNoAction = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cbDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
			this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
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
			this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.label6 = new System.Windows.Forms.Label();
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
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtorCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDNType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsJournal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalTypeARDN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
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
				this.colTaxExportCountry,
				this.colTaxPermitNo,
				this.colTaxableAmt,
				this.colTax,
				this.colTaxAdjustment,
				this.colAmount});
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
			// colTaxExportCountry
			// 
			resources.ApplyResources(this.colTaxExportCountry, "colTaxExportCountry");
			this.colTaxExportCountry.FieldName = "TaxExportCountry";
			this.colTaxExportCountry.Name = "colTaxExportCountry";
			// 
			// colTaxPermitNo
			// 
			resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
			this.colTaxPermitNo.FieldName = "TaxPermitNo";
			this.colTaxPermitNo.Name = "colTaxPermitNo";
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
			// gctrReport
			// 
			resources.ApplyResources(this.gctrReport, "gctrReport");
			gridLevelNode1.LevelTemplate = this.gvDetail;
			gridLevelNode1.RelationName = "Level1";
			this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
				gridLevelNode1});
			this.gctrReport.MainView = this.gvMaster;
			this.gctrReport.Name = "gctrReport";
			this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemLookUpEditDebtorCode,
				this.repositoryItemLookUpEditJournalType,
				this.repositoryItemLookUpEditDisplayTerm,
				this.repositoryItemLookUpEditSalesAgent,
				this.repositoryItemLookUpEditDNType,
				this.repositoryItemCheckEditIsJournal,
				this.repositoryItemLookUpEditProjNo,
				this.repositoryItemLookUpEditDeptNo,
				this.repositoryItemLookUpEditTaxType,
				this.repositoryItemLookUpEditAccNo,
				this.repositoryItemLookUpEditJournalTypeARDN,
				this.repositoryItemCheckEditInclusiveTax,
				this.repositoryItemCheckEdit1});
			this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gvMaster,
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
				this.colDebtorCode,
				this.colJournalType,
				this.colDisplayTerm,
				this.colSalesAgent,
				this.colDNType,
				this.colDescription,
				this.colCurrencyRate,
				this.colToTaxCurrencyRate,
				this.colIsJournal,
				this.colSupplierInvoiceNo,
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
			// colDebtorCode
			// 
			resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
			this.colDebtorCode.ColumnEdit = this.repositoryItemLookUpEditDebtorCode;
			this.colDebtorCode.FieldName = "DebtorCode";
			this.colDebtorCode.Name = "colDebtorCode";
			// 
			// repositoryItemLookUpEditDebtorCode
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditDebtorCode, "repositoryItemLookUpEditDebtorCode");
			this.repositoryItemLookUpEditDebtorCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDebtorCode.Buttons"))))});
			this.repositoryItemLookUpEditDebtorCode.Name = "repositoryItemLookUpEditDebtorCode";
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
			// colSalesAgent
			// 
			resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
			this.colSalesAgent.ColumnEdit = this.repositoryItemLookUpEditSalesAgent;
			this.colSalesAgent.FieldName = "SalesAgent";
			this.colSalesAgent.Name = "colSalesAgent";
			// 
			// repositoryItemLookUpEditSalesAgent
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditSalesAgent, "repositoryItemLookUpEditSalesAgent");
			this.repositoryItemLookUpEditSalesAgent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditSalesAgent.Buttons"))))});
			this.repositoryItemLookUpEditSalesAgent.Name = "repositoryItemLookUpEditSalesAgent";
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
			// colSupplierInvoiceNo
			// 
			resources.ApplyResources(this.colSupplierInvoiceNo, "colSupplierInvoiceNo");
			this.colSupplierInvoiceNo.FieldName = "SupplierInvoiceNo";
			this.colSupplierInvoiceNo.Name = "colSupplierInvoiceNo";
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
			// repositoryItemLookUpEditJournalTypeARDN
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditJournalTypeARDN, "repositoryItemLookUpEditJournalTypeARDN");
			this.repositoryItemLookUpEditJournalTypeARDN.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJournalTypeARDN.Buttons"))))});
			this.repositoryItemLookUpEditJournalTypeARDN.Name = "repositoryItemLookUpEditJournalTypeARDN";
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
			this.panelControl1.Controls.Add(this.spinedtRichTextSize);
			this.panelControl1.Controls.Add(this.cbRichTextFont);
			this.panelControl1.Controls.Add(this.label9);
			this.panelControl1.Controls.Add(this.ucClipboardDataEncoding);
			this.panelControl1.Controls.Add(this.cbDuplicateDocNoAction);
			this.panelControl1.Controls.Add(this.cbDateTime);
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
			this.cbRichTextFont.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
			// cbDuplicateDocNoAction
			// 
			resources.ApplyResources(this.cbDuplicateDocNoAction, "cbDuplicateDocNoAction");
			this.cbDuplicateDocNoAction.Name = "cbDuplicateDocNoAction";
			this.cbDuplicateDocNoAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDuplicateDocNoAction.Properties.Buttons"))))});
			this.cbDuplicateDocNoAction.Properties.Items.AddRange(new object[] {
				resources.GetString("cbDuplicateDocNoAction.Properties.Items"),
				resources.GetString("cbDuplicateDocNoAction.Properties.Items1")});
			this.cbDuplicateDocNoAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbDuplicateDocNoAction.EditValueChanged += new System.EventHandler(this.cbDuplicateDocNoAction_EditValueChanged);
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
			this.cbDateTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
			// FormImportARDN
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
			this.Name = "FormImportARDN";
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtorCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDNType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsJournal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalTypeARDN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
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
		#endregion

	}
}
