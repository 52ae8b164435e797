/*
 * Provides a master/detail grid for importing AR invoices from tab-delimited clipboard text. The
 * user copies the text, picks date, duplicate-number and rich-text options, and imports. Each row
 * is then shown as New, Update or Error, and edits can be made before saving. ImportARInvoice,
 * held in myImportARInvoice, owns every data table the grids and handlers read. Cell edits push
 * changes back through UpdateDataSet and then refresh the status totals. The bar button closes
 * this form and opens the other import form on its own thread through LaunchAppForm and InitForm.
 */
#region Using Directives
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.Misc;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using FormUtils = System.Windows.Forms.FormUtils;
#endregion

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARInvoice
{
	/// <summary>
	/// InitForm reads this same attribute from any form it launches, to pick that form's window
	/// state and whether to merge its menu into the main bar manager.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormImportARInvoice : DevExpress.XtraEditors.XtraForm
	{

		/// <summary>
		/// The order of these names matters. The font setting saved by the user is an index into
		/// this list, which the constructor loads into cbRichTextFont.
		/// </summary>
		private string[] myFont = {"Arial", "Times New Roman", "Tahoma", "Verdana"};

		#region Private Members

		private DBSetting myDBSetting;
		/// <summary>
		/// Owns the master and detail import tables and the lookup tables. Created once in the
		/// constructor; every handler below reads from it.
		/// </summary>
		private ImportARInvoice myImportARInvoice;
		private JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
		private DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
		private SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;
		private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
		private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
		private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
		private NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder;
		private DebtorLookupEditBuilder myDebtorLookupEditBuilder;

		/// <summary>
		/// Both of these are passed unchanged to any form opened through LaunchAppForm, and used by
		/// InitForm to build the title and merge menus.
		/// </summary>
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
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDebtorCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDisplayTerm;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalType;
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
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
		private DevExpress.XtraGrid.Columns.GridColumn colNote;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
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
		private GridColumn colInclusiveTax;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
		private GridColumn colTaxExportCountry;
		private GridColumn colTax;
		private TextEdit lblError;
		private TextEdit lblError2;
		private TextEdit lblUpdate;
		private TextEdit lblUpdate2;
		private TextEdit lblNew;
		private TextEdit lblNew2;
		private CheckEdit chkedtAllowByPassTaxTransSeverity;
		private GridColumn colToTaxCurrencyRate;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private GridColumn colTaxPermitNo;
		private GridColumn colTaxDate;
		#endregion
		
		#region Initialization

		/// <summary>
		/// Order matters here: the import object must exist before its AllowByPassTaxTransSeverity
		/// is read. The lookup editors and field formats are set up last, after all grid columns,
		/// including UDF columns, exist.
		/// </summary>
		public FormImportARInvoice(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Add any constructor code after InitializeComponent call
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			Icon = Application.Icon;

			myDBSetting = aDBSetting;
			myMainFormText = mainFormText;
			myMainBarManager = mainBarManager;
			
			// Created before anything below reads its properties or tables.
			myImportARInvoice = ImportARInvoice.Create(myDBSetting);

			// Gives each grid view its own layout handling, keyed by this form's name.
			new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
			new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
			
			foreach (string font in myFont)
			{
				this.cbRichTextFont.Properties.Items.AddRange(new object[]
				{
					font
				});
			}

			// Index 0 is the default. It is replaced just below if a saved user setting exists.
			this.cbRichTextFont.SelectedIndex = 0;

			// The saved RichTextFont is applied as an index into myFont, not as a font name.
			ImportARInvoiceSetting setting = (ImportARInvoiceSetting)(PersistenceUtil.LoadUserSetting("ImportARInvoice.setting"));
			if (setting != null)
			{
				this.cbRichTextFont.SelectedIndex = setting.RichTextFont;
				this.spinedtRichTextSize.Value = (decimal)setting.RichTextSize;
			}
			else
			{
				this.cbRichTextFont.SelectedIndex = 0;
				this.spinedtRichTextSize.Value = 8;
			}

			DBRegistry reg = DBRegistry.Create(myDBSetting);
			// The bypass checkbox is visible only when the registry's UseTaxType flag is set. Its
			// initial tick comes from the import object, not from the saved user setting.
			bool flagGST = reg.GetBoolean(new UseTaxType());
			chkedtAllowByPassTaxTransSeverity.Visible = flagGST;
			chkedtAllowByPassTaxTransSeverity.Checked = myImportARInvoice.AllowByPassTaxTransSeverity;

			GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
			string taxBaseCurrencyCode = reg.GetString(new TaxBaseCurrencyCode());
			// An empty registry value falls back to the local currency code from the general
			// settings.
			if (taxBaseCurrencyCode.Length == 0)
			{
				taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
			}
			// The TaxDate column stays visible only when the tax base currency code is exactly
			// "MYR".
			if (taxBaseCurrencyCode != "MYR")
			{
				this.colTaxDate.Visible = false;
			}

			//GST - Added UDF Support
			UDFUtil udf = new UDFUtil(myDBSetting);
			udf.SetupGrid(gvMaster, "ARInvoice");

			
			// Detail UDF columns are added by hand. The first four characters of each UDF field
			// name are replaced with "UDF_" to form the column's field name. VisibleIndex 70
			// places them after the designer columns.
			foreach (UDFColumn col in udf.GetUDF("ARInvoiceDTL"))
			{
				string fieldName = "UDF_" + col.FieldName.Substring(4, col.FieldName.Length - 4);
				GridColumn addColumn = new GridColumn();
				addColumn.Caption = col.Caption;
				addColumn.Name = "col" + fieldName;
				addColumn.FieldName = fieldName;
				addColumn.VisibleIndex = 70;
				if (col.Type == UDFType.Boolean)
				{
					addColumn.ColumnEdit = repositoryItemCheckEdit1;
				}

				// A column whose field name already exists in gvDetail is skipped, so duplicates
				// are not added.
				if (gvDetail.Columns.ColumnByFieldName(addColumn.FieldName) == null)
				{
					gvDetail.Columns.Add(addColumn);
				}
			}

			// Must run after InitializeComponent, because it fills the repository items that the
			// designer attached to the grid columns.
			InitLookupEdit();
			InitializeFormControl();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Binds each lookup repository item to its list from the database. The grids' lookup
		/// columns show matching entries through these items.
		/// </summary>
		private void InitLookupEdit()
		{
			myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder();
			myJournalTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalType, myDBSetting);

			mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
			mySalesAgentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSalesAgent, myDBSetting);

			myDisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
			myDisplayTermLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDisplayTerm, myDBSetting);

			myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
			myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);

			myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
			myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);

			// Tax types are built for the supply side, since AR invoices are sales.
			myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Supply); //AR Invoice = Supply
			myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

			myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
			myNormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);

			myDebtorLookupEditBuilder = new DebtorLookupEditBuilder();
			myDebtorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDebtorCode, myDBSetting);
		}

		/// <summary>
		/// Registers a display format kind for each numeric or date field name. InitControls then
		/// applies these formats to the matching controls and grid columns on this form.
		/// </summary>
		private void InitializeFormControl()
		{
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

		private void sbtnCopy_Click(object sender, System.EventArgs e)
		{
			// The previous cursor is restored in finally, even if the import throws.
			Cursor savedCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				ProcessClipboard();
			}
			finally
			{
				Cursor.Current = savedCursor;
			}
		}

		/// <summary>
		/// Reads the clipboard text and pushes the current UI options into the import object before
		/// parsing. On success it binds the master table to the grid and refreshes the totals.
		/// </summary>
		private void ProcessClipboard()
		{
			try
			{
				string clipboardText = ucClipboardDataEncoding.GetClipboardText();

				if (clipboardText.Length > 0)
				{
					// These options must be set before ImportFromTabDelimitedText, which uses them
					// while parsing.
					myImportARInvoice.DateTimeOption = cbDateTime.SelectedIndex;
					myImportARInvoice.DuplicateAction = cbDuplicateDocNoAction.Text;
					
					myImportARInvoice.RichTextFont = cbRichTextFont.EditValue.ToString();
					myImportARInvoice.RichTextSize = (int)spinedtRichTextSize.Value;
					if (myImportARInvoice.ImportFromTabDelimitedText(clipboardText))
					{
						// Commits any open cell edit before the data source is replaced.
						gctrReport.MainView.UpdateCurrentRow();
						gctrReport.DataSource = myImportARInvoice.ImportARInvoiceMasterTable;
						gctrReport.ForceInitialize();
						// The grid pairs gvDetail with detail rows through a data relation with
						// this name, so it must match the relation set up by the import object's
						// data set.
						this.gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);

						// Binding the same property twice throws in WinForms, so the old binding
						// is removed first. This matters on a second import.
						this.memoedtStatusDesc.DataBindings.Clear();
						this.memoedtStatusDesc.DataBindings.Add("EditValue", myImportARInvoice.ImportARInvoiceMasterTable, "StatusDesc");

						// Parse errors go to the read-only memo on the second tab.
						this.memoEditCriteria.EditValue = myImportARInvoice.Error;

						SummaryTotal();
					}
					else
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
						return;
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

		private void sbtnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// When the debtor changes, DebtorChanged runs first so that dependent master fields
		/// update. Then every detail row of the same DocKey is passed through UpdateDataSet. A
		/// master with no details is passed alone with a null detail row.
		/// </summary>
		private void gvMaster_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (myImportARInvoice != null)
			{
				DataRow masterRow = gvMaster.GetDataRow(e.RowHandle);

				if (e.Column.FieldName == "DebtorCode")
				{
					myImportARInvoice.DebtorChanged(masterRow);
				}

				// DocKey is compared as a quoted string in the DataTable filter expression.
				DataRow[] detailRows =myImportARInvoice.ImportARInvoiceDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'");

				if (detailRows.Length > 0)
				{
					foreach (DataRow detailRow in detailRows)
					{
						myImportARInvoice.UpdateDataSet(masterRow, detailRow, "");
					}
				}
				else
				{
					myImportARInvoice.UpdateDataSet(masterRow, null, "");
				}

				SummaryTotal();

			}
		}

		/// <summary>
		/// Colours the Status cell by comparing the shown text with the localized codes: green for
		/// New, yellow for Update, red for Error, white otherwise. The text colour is the opposite
		/// colour, for contrast.
		/// </summary>
		private void gvMaster_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (e.Column.FieldName == "Status")
			{
				GridView view = (GridView)sender;
                object value = view.GetRowCellValue(e.RowHandle,view.Columns["Status"]);
				Color bc = Color.White;
				
				if (value.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
				{
					bc = Color.Green;
				}
				else if (value.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
				{
					bc = Color.Yellow;
				}
				else if (value.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
				{
					bc = Color.Red;
				}
				
				e.Appearance.BackColor = bc;
				e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor); 
			}
		}

		/// <summary>
		/// The owning master row is taken from gvMaster's focused row, not from the edited detail
		/// row. If no master row is focused, nothing is recalculated.
		/// </summary>
		private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			GridView view = sender as GridView;
			if (view == null)
			{
				return;
			}

			if (myImportARInvoice != null)
			{
				DataRow aMasterRow;
				aMasterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
				if (aMasterRow == null)
				{
					return;
				}

				// All detail rows of the master are revalidated, not only the edited one.
				foreach (DataRow aDetailRow in myImportARInvoice.ImportARInvoiceDetailTable.Select("DocKey = '" + aMasterRow["DocKey"].ToString() + "'"))
				{
					myImportARInvoice.UpdateDataSet(aMasterRow, aDetailRow, "");
				}

				// Only Amount edits recompute the header total. The DocKey comes from the edited
				// detail row.
				if (e.Column.FieldName == "Amount")
				{
					DataRow row = view.GetDataRow(e.RowHandle);
					UpdateAmount(row["DocKey"].ToString());
				}

				SummaryTotal();
			}
		}

		/// <summary>
		/// UpdateData commits pending editor values in both views before saving. DialogResult.None
		/// keeps the form open after success, and the totals are recomputed. Only
		/// DataAccessException is caught and shown; other exceptions propagate.
		/// </summary>
		private void sbtnOK_Click(object sender, System.EventArgs e)
		{
			Cursor savedCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDetail);

				myImportARInvoice.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
				if (myImportARInvoice.SaveDataSet())
				{
					DialogResult = DialogResult.None;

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
				Cursor.Current = savedCursor;
			}
		}

		/// <summary>
		/// A lookup editor shows nothing for a value missing from its list. When the raw value is
		/// not a key in the lookup table, it is drawn as plain text so the imported value stays
		/// visible. Rows.Contains searches by the table's primary key.
		/// </summary>
		private void gvMaster_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			DataRow row = gvMaster.GetDataRow(e.RowHandle);

			if (e.Column.FieldName == "SalesAgent" && !myImportARInvoice.SalesAgentTable.Rows.Contains(row["SalesAgent"]))
			{
				e.DisplayText = row["SalesAgent"].ToString();
			}

			if (e.Column.FieldName == "DisplayTerm" && !myImportARInvoice.DisplayTermTable.Rows.Contains(row["DisplayTerm"]))
			{
				e.DisplayText = row["DisplayTerm"].ToString();
			}


			if (e.Column.FieldName == "JournalType" && !myImportARInvoice.JournalTable.Rows.Contains(row["JournalType"]))
			{
				e.DisplayText = row["JournalType"].ToString();
			}

			if (e.Column.FieldName == "DebtorCode" && !myImportARInvoice.DebtorTable.Rows.Contains(row["DebtorCode"]))
			{
				e.DisplayText = row["DebtorCode"].ToString();
			}
		}

		/// <summary>
		/// Same fallback as the master grid, applied to the detail lookup columns.
		/// </summary>
		private void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			GridView view = (GridView)sender;

			DataRow row = view.GetDataRow(e.RowHandle);

			if (e.Column.FieldName == "AccNo" && !myImportARInvoice.AccountTable.Rows.Contains(row["AccNo"]))
			{
				e.DisplayText = row["AccNo"].ToString();
			}
		
			if (e.Column.FieldName == "ProjNo" && !myImportARInvoice.ProjectTable.Rows.Contains(row["ProjNo"]))
			{
				e.DisplayText = row["ProjNo"].ToString();
			}

			if (e.Column.FieldName == "DeptNo" && !myImportARInvoice.DepartmentTable.Rows.Contains(row["DeptNo"]))
			{
				e.DisplayText = row["DeptNo"].ToString();
			}

			if (e.Column.FieldName == "TaxType" && !myImportARInvoice.TaxTypeTable.Rows.Contains(row["TaxType"]))
			{
				e.DisplayText = row["TaxType"].ToString();
			}
		}

		/// <summary>
		/// Keeps the duplicate action in step whenever the combo changes, not only at import time.
		/// </summary>
		private void cbDuplicateDocNoAction_EditValueChanged(object sender, System.EventArgs e)
		{
			myImportARInvoice.DuplicateAction = cbDuplicateDocNoAction.Text;
		}

		/// <summary>
		/// Sums TotalAmount for master rows by status. Single quotes in the localized codes are
		/// doubled so the filter string stays valid. Example: two New rows of 100.50 and 20 give
		/// lblNew "120.50". Invariant culture always uses '.' as the decimal separator.
		/// </summary>
		private void SummaryTotal()
		{
			decimal totalNew = 0;
			decimal totalUpdate = 0;
			decimal totalError = 0;

			// Assumes the grid is already bound to the master table, as ProcessClipboard does.
			DataTable dt = (DataTable)gctrReport.DataSource;
			DataRow[] newRows = dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'");
			DataRow[] updateRows = dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'");
			DataRow[] errorRows = dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'");

			foreach (DataRow row in newRows)
			{
				totalNew += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
			}

			foreach (DataRow row in updateRows)
			{
				totalUpdate += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
			}

			foreach (DataRow row in errorRows)
			{
				totalError += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
			}

			lblNew.Text = totalNew.ToString("0.00", CultureInfo.InvariantCulture);
			lblUpdate.Text = totalUpdate.ToString("0.00", CultureInfo.InvariantCulture);
			lblError.Text = totalError.ToString("0.00", CultureInfo.InvariantCulture);

		}

		/// <summary>
		/// Recomputes a header total as the plain sum of its detail Amount values. Example: details
		/// 10, 20 and 30.5 set TotalAmount to 60.5. Every master row with the DocKey gets the same
		/// total, and no details gives 0.
		/// </summary>
		private void UpdateAmount(string docKey)
		{
			DataRow[] masterRows = myImportARInvoice.ImportARInvoiceMasterTable.Select("DocKey = '" + docKey + "'");
			DataRow[] detailRows = myImportARInvoice.ImportARInvoiceDetailTable.Select("DocKey = '" + docKey + "'");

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


		#endregion

		#region SingleInstance Thread Form

		/// <summary>
		/// Passed to ThreadForm as a callback to prepare the newly created form. Forms default to
		/// maximized.
		/// </summary>
		private void InitForm(Form form)
		{
			FormWindowState windowState = FormWindowState.Maximized;

			if (myMainBarManager != null)
			{
				Type formType = form.GetType();
				object[] attributeArray = formType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);

				// A form carrying the attribute, or implementing IAppForm, merges into the main
				// menu, unless the attribute turns merging off. Any other form gets a Window menu
				// and the main title appended.
				if (attributeArray.Length > 0 || formType.GetInterface("IAppForm") != null)
				{
					// Merge Main Menu
					bool mergeMainMenu = true;
					if (attributeArray.Length > 0)
					{
						SingleInstanceThreadFormAttribute attribute = (SingleInstanceThreadFormAttribute)attributeArray[0];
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
					// Add Window Menu
					XtraBarUtil.AddWindowMenu(form);
					form.Text += " - " + myMainFormText;
				}
			}
			else
			{
				// Add Window Menu
				XtraBarUtil.AddWindowMenu(form);
				form.Text += " - " + myMainFormText;
			}

			form.WindowState = windowState;
		}

		/// <summary>
		/// The type array must match the target form's constructor parameters (DBSetting, string,
		/// BarManager) in order, and the object array supplies the values in the same order.
		/// </summary>
		private void LaunchAppForm(string className)
		{
			ThreadForm threadForm = new ThreadForm(className, new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) }, new object[] { myDBSetting, myMainFormText, myMainBarManager }, new ThreadForm.InitForm(InitForm));
			threadForm.Show();
		}
		#endregion

		/// <summary>
		/// Closes this form first, then opens the form of the same name from the ImportFromExcel
		/// namespace, using the settings this form still holds.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Close();
			
			LaunchAppForm(typeof(ImportFromExcel.ARInvoice.FormImportARInvoice).AssemblyQualifiedName);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the designer-created components, including barManager1, so they are
			// released with the form.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the designer layout. gridLevelNode1 attaches gvDetail to a relation named Level1;
		/// ProcessClipboard adds another node at run time.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportARInvoice));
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
			this.repositoryItemLookUpEditJournalType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditDisplayTerm = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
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
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtorCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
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
            this.repositoryItemLookUpEditJournalType,
            this.repositoryItemLookUpEditSalesAgent,
            this.repositoryItemLookUpEditDisplayTerm,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditDeptNo,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemLookUpEditDebtorCode,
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
            this.colDescription,
            this.colCurrencyRate,
            this.colToTaxCurrencyRate,
            this.colRefNo2,
            this.colInclusiveTax,
            this.colNote,
            this.colRowNo,
            this.colTotalAmount});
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
			this.lblError2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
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
			this.lblUpdate2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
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
			this.lblNew2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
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
			// $this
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
			this.Name = "FormImportARInvoice";
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtorCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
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
