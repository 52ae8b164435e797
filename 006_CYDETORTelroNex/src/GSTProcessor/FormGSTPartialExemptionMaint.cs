/*
 * Maintains the GST partial exemption rows of one fiscal year in a grouped grid. The constructor
 * builds the fiscal-year lookup, preselects the year flagged active and extends the drill-down
 * tax-type lists from the TaxType table. Choosing a year in the lookup offers to save pending
 * edits, turns the year's dates into periods and loads rows through GSTPartialExemptionCommand.
 * That handler binds the command's table to both the grid and the report. Edits enable Save and
 * Cancel through HasChanges, and per-row rules plus access rights decide which columns can be
 * edited. Double-clicking a cell opens related dialogs, journal entries or tax transaction
 * drill-downs, and footer totals count only Current rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GST;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.Data;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;


namespace CYDETOR.TelroNex.GSTProcessor {
	[SingleInstanceThreadForm]
	public class FormGSTPartialExemptionMaint : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Row index into myFiscalYearTable for the chosen year. It stays -1 until a row matches,
		/// and ResetFiscalYear reads Rows at this index, so it must be valid before that call.
		/// </summary>
		public int selectedFiscalYearIndex = -1;
		private DBSetting myDBSetting;
		private FiscalYearLookupEdit myFiscalYearLookupEdit = new FiscalYearLookupEdit();
		/// <summary>
		/// Filled by ResetFiscalYear from the chosen row's FromDate and ToDate; the two periods are
		/// the range passed to LoadData.
		/// </summary>
		private DateTime myStartingDate;
		private Period myStartPeriodNo;
		private Period myEndPeriodNo;
		private DataTable myFiscalYearTable;
		private GSTPartialExemptionCommand myGSTPartialExemption;
		private GSTPartialExemptionReport myReport;
		protected DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;
		private MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Running totals for CustomSummaryCalculate, reset at Start, added to per row and
		/// formatted at Finalize; each footer column has its own total.
		/// </summary>
		private decimal myTotalTTaxableAmt;
		private decimal myTotalETaxableAmt;
		private decimal myTotalO1TaxableAmt;
		private decimal myTotalO2TaxableAmt;
		private decimal myTotalESTax;
		private decimal myTotalESTaxClaim;
		private decimal myTotalRETax;
		private decimal myTotalRETaxClaim;

		/// <summary>
		/// Tax types shown when drilling into TTaxableAmt. RebuildDrillDownTaxList appends types
		/// from the TaxType table whose IRAS code falls in the matching group.
		/// </summary>
		List<string> myTTaxableAmtList = new List<string>(new string[] { "SR-S", "SR-CG", "SR-MS", "ZRL", "ZRE", "ZRE-CG", "DS", "DS-ATMS", "DS-I", "RS", "RS-CG", "GS", "GS-CG", "ZDA", "ZDA-CG", "OS-TXM", "OS-TXM-CG", "NTX", "NTX-CG" });
		/// <summary>
		/// Tax types for the ETaxableAmt drill-down, extended the same way for IRAS codes ES and
		/// IES.
		/// </summary>
		List<string> myETaxableAmtList = new List<string>(new string[] { "ES", "ES-CG", "ES-GU", "IES" });
		/// <summary>
		/// Tax types for the RETax drill-down, extended for IRAS code TX-RE; the next list does the
		/// same for ESTax and TX-ES.
		/// </summary>
		List<string> myRETaxAmtList = new List<string>(new string[] { "TX-RE" });
		List<string> myESTaxAmtList = new List<string>(new string[] { "TX-ES" });

		/// <summary>
		/// The grid needs InitializeComponent to run before its headers are changed, and the lookup
		/// must be built before its table is read. The MouseDownHelper is bound to the grid so
		/// DoubleClick can check which button was pressed.
		/// </summary>
		public FormGSTPartialExemptionMaint(DBSetting dbSetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			// A 60-pixel header row together with word wrap lets long column captions break over
			// several lines.
			gridViewGSTPartialExemption.ColumnPanelRowHeight = 60;
			foreach (GridColumn col in gridViewGSTPartialExemption.Columns)
			{
				col.AppearanceHeader.Options.UseTextOptions = true;
				col.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
			}
			myDBSetting = dbSetting;
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(gridViewGSTPartialExemption);
			myGSTPartialExemption = GSTPartialExemptionCommand.Create(dbSetting);
			myReport = new GSTPartialExemptionReport(dbSetting);

			myFiscalYearLookupEdit.BuildLookupEdit(luedtFiscalYear.Properties, myDBSetting);
			myFiscalYearTable = myFiscalYearLookupEdit.GetDataTable();

			//find active fiscal year.
			for (int i = 0; i < myFiscalYearTable.Rows.Count; i++) {
				// Picks the first row whose IsActive text is "T". If no row is flagged, the index
				// stays -1 and the lookup is left without a value.
				if (myFiscalYearTable.Rows[i]["IsActive"].ToString() == "T") {
					selectedFiscalYearIndex = i;
					luedtFiscalYear.EditValue = myFiscalYearTable.Rows[i]["FiscalYearName"];
					// Keeps the command's FiscalYearName in step with the lookup. AskSave uses it
					// in its message, and the year-change handler uses it to put back the previous
					// year.
					myGSTPartialExemption.FiscalYearName = luedtFiscalYear.EditValue.ToString();
					break;
				}
			}

			// Runs after the fields are set up, so the seeded lists exist before types from the
			// database are appended.
			RebuildDrillDownTaxList();

			// The saved grid layout is keyed by the form's Name.
			new CustomizeGridLayout(dbSetting, this.Name, gridViewGSTPartialExemption);

			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FormGSTPartialExemptionMaintStringId.OpenedGSTPartialExemptionMaintenanceWindow, myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Reads TaxType rows with a non-blank IRASTaxCode and files each TaxType into one list by
		/// its IRAS code, compared without regard to case. Contains keeps each type in a list once,
		/// so calling this again adds nothing new. Codes outside the four groups are ignored. For
		/// example, a type "SR-8" with IRAS code "sr" joins myTTaxableAmtList, while one with code
		/// "ES-CG" joins no list.
		/// </summary>
		void RebuildDrillDownTaxList() {
			DataTable tBaseTable = myDBSetting.GetDataTable("Select * From TaxType Where ISNULL(IRASTaxCode, '') != ''", false);
			foreach (DataRow dr in tBaseTable.Rows) {
				string taxType = dr["TaxType"].ToString();
				string irasTaxCode = dr["IRASTaxCode"].ToString();
				// Only these exact IRAS codes count toward the taxable-supply list. A code such as
				// "SR-CG" does not match here, although the seeded list already holds a tax type
				// with that name.
				if (String.Compare(irasTaxCode, "SR", true) == 0 || String.Compare(irasTaxCode, "SR-MS", true) == 0 || String.Compare(irasTaxCode, "ZRL", true) == 0 || String.Compare(irasTaxCode, "ZRE", true) == 0 || String.Compare(irasTaxCode, "DS", true) == 0 || String.Compare(irasTaxCode, "RS", true) == 0 || String.Compare(irasTaxCode, "GS", true) == 0 || String.Compare(irasTaxCode, "ZDA", true) == 0 || String.Compare(irasTaxCode, "OS-TXM", true) == 0 || String.Compare(irasTaxCode, "NTX", true) == 0) {
					if (!myTTaxableAmtList.Contains(taxType)) {
						myTTaxableAmtList.Add(taxType);
					}
				} else if (String.Compare(irasTaxCode, "ES", true) == 0 || String.Compare(irasTaxCode, "IES", true) == 0) {
					if (!myETaxableAmtList.Contains(taxType)) {
						myETaxableAmtList.Add(taxType);
					}
				} else if (String.Compare(irasTaxCode, "TX-RE", true) == 0) {
					if (!myRETaxAmtList.Contains(taxType)) {
						myRETaxAmtList.Add(taxType);
					}
				} else if (String.Compare(irasTaxCode, "TX-ES", true) == 0) {
					if (!myESTaxAmtList.Contains(taxType)) {
						myESTaxAmtList.Add(taxType);
					}
				}
			}
		}

		/// <summary>
		/// Needs a valid selectedFiscalYearIndex. At -1, indexing Rows throws, so callers set the
		/// index from a matching row first.
		/// </summary>
		void ResetFiscalYear() {
			myStartingDate = CYDETOR.Data.Convert.ToDateTime(myFiscalYearTable.Rows[selectedFiscalYearIndex]["FromDate"]);
			myStartPeriodNo = new Period(this.myStartingDate);
			myEndPeriodNo = new Period(CYDETOR.Data.Convert.ToDateTime(myFiscalYearTable.Rows[selectedFiscalYearIndex]["ToDate"]));
		}

		/// <summary>
		/// Saves through the Save button's click handler so the same error handling and activity
		/// log apply. Returns false only when the user agreed to save and the save did not go
		/// through.
		/// </summary>
		bool AskSave() {
			if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormGSTPartialExemptionMaintStringId.Code_Save), Localizer.GetString(FormGSTPartialExemptionMaintStringId.ConfirmMessage_SaveGSTPartialExemption, myGSTPartialExemption.FiscalYearName))) {
				// Going through the button runs sBtnSave_Click. That handler catches errors
				// itself, so whether the save went through is read from HasChanges afterwards.
				sBtnSave.PerformClick();
				return !myGSTPartialExemption.HasChanges;
			} else {
				return true;
			}
		}

		/// <summary>
		/// Registers the display format of each field by name, then applies them to the form's
		/// controls. It is called once from Load.
		/// </summary>
		void InitFormControls() {
			FormControlUtil helper = new FormControlUtil(myDBSetting);
			helper.AddField("FromDate", "Date");
			helper.AddField("ToDate", "Date");
			helper.AddField("TTaxableAmt", "Currency");
			helper.AddField("ETaxableAmt", "Currency");
			helper.AddField("O1TaxableAmt", "Currency");
			helper.AddField("O2TaxableAmt", "Currency");
			helper.AddField("ESTax", "Currency");
			helper.AddField("RETax", "Currency");
			helper.AddField("ESTaxClaim", "Currency");
			helper.AddField("RETaxClaim", "Currency");
			helper.AddField("ESTaxClaimPeriodAdj", "Currency");
			helper.AddField("RETaxClaimPeriodAdj", "Currency");
			helper.AddField("IRRate", "Percent");
			helper.InitControls(this);
		}

		/// <summary>
		/// Save is enabled only while the command reports unsaved changes, and Cancel is always
		/// enabled or disabled along with Save.
		/// </summary>
		void UpdateStatus() {
			GridViewUtils.UpdateData(gridViewGSTPartialExemption);
			sBtnSave.Enabled = myGSTPartialExemption.HasChanges;
			sBtnCancel.Enabled = sBtnSave.Enabled;
		}

		/// <summary>
		/// Focuses the first row and sets button states before the controls are formatted. The
		/// report gets the command's table here, and again after every year load so it follows the
		/// grid.
		/// </summary>
		private void FormGSTPartialExemptionMaint_Load(object sender, EventArgs e) {
			gridViewGSTPartialExemption.FocusedRowHandle = 0;
			UpdateStatus();
			InitFormControls();
			myReport.DtblGSTPartialExemption = myGSTPartialExemption.DtblGSTPartialExemption;
		}

		/// <summary>
		/// Yes saves and closes, or keeps the form open if the save did not go through. No closes
		/// and discards, any other answer keeps the form open.
		/// </summary>
		private void FormGSTPartialExemptionMaint_Closing(object sender, CancelEventArgs e) {
			// The prompt appears only when there are unsaved changes; otherwise the form closes
			// without asking.
			if (myGSTPartialExemption.HasChanges) {
				DialogResult r = AppMessage.ShowConfirmSaveChangesMessage();
				if (r == DialogResult.Yes) {
					sBtnSave.PerformClick();
					e.Cancel = myGSTPartialExemption.HasChanges;
				} else {
					// Cancel and any other answer except No keep the form open.
					e.Cancel = r == DialogResult.No ? false : true;
				}
			}
		}

		/// <summary>
		/// Swaps the grid to the year chosen in the lookup. A wait cursor is shown during the load
		/// and put back on the normal paths.
		/// </summary>
		private void luedtFiscalYear_EditValueChanged(object sender, EventArgs e) {
			Cursor c = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// With edits pending, the user is asked to save before the year changes. If the save
			// fails, the handler detaches itself while the lookup is set back to the previous
			// year's name, so that the reset does not run this handler again. It then reattaches
			// and stops. For example, with unsaved edits on year A, picking B and failing to save
			// leaves the lookup showing A.
			if (sBtnSave.Enabled) {
				if (!AskSave()) {
					luedtFiscalYear.EditValueChanged -= luedtFiscalYear_EditValueChanged;
					luedtFiscalYear.EditValue = myGSTPartialExemption.FiscalYearName;
					luedtFiscalYear.EditValueChanged += luedtFiscalYear_EditValueChanged;
					Cursor.Current = c;
					return;
				}
			}
			//check selected fiscal year index.
			for (int i = 0; i < myFiscalYearTable.Rows.Count; i++) {
				if (myFiscalYearTable.Rows[i]["FiscalYearName"].ToString() == luedtFiscalYear.EditValue.ToString()) {
					selectedFiscalYearIndex = i;
					myGSTPartialExemption.FiscalYearName = luedtFiscalYear.EditValue.ToString();
					break;
				}
			}

			// The periods must be recomputed before LoadData, which receives them as its range.
			ResetFiscalYear();
			try {
				// Loads the rows, then the period-adjustment flag, then the AIRR-processed flag,
				// then the report title. The flags feed the checkbox below and
				// SetGSTPartialExemptionColEditable. On an error the message is shown and the
				// method returns before rebinding, so the grid keeps its previous data source.
				myGSTPartialExemption.LoadData(myStartPeriodNo, myEndPeriodNo, true);
				myGSTPartialExemption.ReloadProcessPartialExemptionPeriodAdjDoc();
				myGSTPartialExemption.ReloadIsAIRRProcessed();
				myReport.TaxYearTitle = myGSTPartialExemption.GetTaxYearTitle();
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			}
			// The grid and the report are both pointed at the command's table after each load,
			// since the loaded table is read from the command again here.
			gridCtl.DataSource = myGSTPartialExemption.DtblGSTPartialExemption;
			chkProcessPartialExemptionPeriodAdjDoc.Checked = myGSTPartialExemption.ProcessPartialExemptionPeriodAdjDoc;
			myReport.DtblGSTPartialExemption = myGSTPartialExemption.DtblGSTPartialExemption;
			UpdateStatus();
			Cursor.Current = c;
		}

		/// <summary>
		/// Saves through the command, then refreshes the buttons so Save and Cancel turn off once
		/// HasChanges clears. The activity log entry is written only when SaveData did not throw.
		/// The finally block puts back the cursor on both paths.
		/// </summary>
		private void sBtnSave_Click(object sender, EventArgs e) {
			Cursor c = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				myGSTPartialExemption.SaveData(true);
				UpdateStatus();
				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FormGSTPartialExemptionMaintStringId.SavedGSTPartialExemption, myUserAuthentication.LoginUserID), "");
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			} finally {
				Cursor.Current = c;
			}
		}

		private void sBtnCancel_Click(object sender, EventArgs e) {
			// Reverts every row of the table to its last accepted values, not only the focused
			// row, then refreshes the buttons.
			myGSTPartialExemption.DtblGSTPartialExemption.RejectChanges();
			UpdateStatus();
		}

		private void sBtnClose_Click(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Every cell edit re-evaluates HasChanges so the Save and Cancel buttons follow the data.
		/// </summary>
		private void gridViewGSTPartialExemption_CellValueChanged(object sender, CellValueChangedEventArgs e) {
			UpdateStatus();
		}

		/// <summary>
		/// Rows whose Type is not Current make the whole view read-only. For Current rows the view
		/// is editable, but the listed columns accept input only when GSTSeq is negative and AIRR
		/// has not been processed. Six of them also need their own access right. Example: a Current
		/// row with GSTSeq -1, AIRR unprocessed and no EDITIRRATE right leaves TTaxableAmt editable
		/// and IRRate locked. The same row with GSTSeq 3 locks every listed column.
		/// </summary>
		void SetGSTPartialExemptionColEditable() {
			DataRow dr = gridViewGSTPartialExemption.GetDataRow(gridViewGSTPartialExemption.FocusedRowHandle);
			// Nothing is changed when no data row is focused, for example on a group row.
			if (dr == null) {
				return;
			}
			if (dr["Type"].ToString() == PartialExemptionType.Current.ToString())
			{
				gridViewGSTPartialExemption.OptionsBehavior.Editable = true;
				bool isAdjustmentPeriod = CYDETOR.Data.Convert.ToInt32(dr["GSTSeq"]) < 0;
				bool isAIRRProcessed = myGSTPartialExemption.IsAIRRProcessed;

				colTTaxableAmt.OptionsColumn.AllowEdit = isAdjustmentPeriod && !isAIRRProcessed;
				colETaxableAmt.OptionsColumn.AllowEdit = isAdjustmentPeriod && !isAIRRProcessed;
				colESTax.OptionsColumn.AllowEdit = isAdjustmentPeriod && !isAIRRProcessed;
				colRETax.OptionsColumn.AllowEdit = isAdjustmentPeriod && !isAIRRProcessed;

				bool allowEditIsDeMinimis = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_EDITISDEMINIMIS.ToString());
				bool allowEditIRRate = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_EDITIRRATE.ToString());
				bool allowEditESTaxClaim = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_EDITESTAXCLAIM.ToString());
				bool allowEditRETaxClaim = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_EDITRETAXCLAIM.ToString());
				bool allowEditESTaxClaimPeriodAdj = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_EDITESTAXCLAIMPERIODADJ.ToString());
				bool allowEditRETaxClaimPeriodAdj = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_EDITRETAXCLAIMPERIODADJ.ToString());

				colIsDeMinimis.OptionsColumn.AllowEdit = isAdjustmentPeriod && !isAIRRProcessed && allowEditIsDeMinimis;
				colIRRate.OptionsColumn.AllowEdit = isAdjustmentPeriod && !isAIRRProcessed && allowEditIRRate;
				colESTaxClaim.OptionsColumn.AllowEdit = isAdjustmentPeriod && !isAIRRProcessed && allowEditESTaxClaim;
				colRETaxClaim.OptionsColumn.AllowEdit = isAdjustmentPeriod && !isAIRRProcessed && allowEditRETaxClaim;
				colESTaxClaimPeriodAdj.OptionsColumn.AllowEdit = isAdjustmentPeriod && !isAIRRProcessed && allowEditESTaxClaimPeriodAdj;
				colRETaxClaimPeriodAdj.OptionsColumn.AllowEdit = isAdjustmentPeriod && !isAIRRProcessed && allowEditRETaxClaimPeriodAdj;
			}else{
				// Column flags are left as they are; turning off the view's Editable alone blocks
				// editing on this row.
				gridViewGSTPartialExemption.OptionsBehavior.Editable = false;
			}
		}

		/// <summary>
		/// Editability depends on the focused row, so it is recomputed whenever the focused column
		/// or row changes.
		/// </summary>
		private void gridViewGSTPartialExemption_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e) {
			SetGSTPartialExemptionColEditable();
		}

		private void gridViewGSTPartialExemption_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			SetGSTPartialExemptionColEditable();
		}

		private void gridViewGSTPartialExemption_DoubleClick(object sender, EventArgs e) {
			// Only a double-click with the left button on a data row opens a drill-down.
			if (!myMouseDownHelper.IsLeftMouseDown) { return; }
			if (GridViewUtils.GetGridHitInfo(gridViewGSTPartialExemption).InRow) {
				GoToDocument();
			}
		}

		/// <summary>
		/// Chooses what to open from the focused column. O1TaxableAmt and O2TaxableAmt open the
		/// excluded-supplies dialog on the row, passing flags for a saved Current period (GSTSeq
		/// above -1) and for an adjustment period not yet AIRR-processed. Every other column needs
		/// the SYS_BHV_DRILLDOWN right. With that right, the JE columns open their journal entry
		/// when its key is non-zero. IsDeMinimis and IRRate open their calculation text. The four
		/// amount columns open a tax transaction list for rows with GSTSeq above -1.
		/// </summary>
		void GoToDocument() {
			ColumnView view = (ColumnView)gridCtl.FocusedView;
			int rowHandle = view.FocusedRowHandle;
			int dataRowIndex = view.GetDataSourceRowIndex(view.FocusedRowHandle);
			DataRow dr = view.GetDataRow(rowHandle);
			if (dr != null) {
				DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]);
				DateTime toDate = CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]);
				if (view.FocusedColumn.FieldName == "O1TaxableAmt" || view.FocusedColumn.FieldName == "O2TaxableAmt")
				{
					// The dialog addresses the row by its data-source index, so a negative index
					// ends here.
					if (dataRowIndex < 0) { return; }

					bool isCurrentSavedPeriod = dr["Type"].ToString() == PartialExemptionType.Current.ToString() && CYDETOR.Data.Convert.ToInt32(dr["GSTSeq"]) > -1;
					bool isCurrentPeriodAdj = dr["Type"].ToString() == PartialExemptionType.Current.ToString() && CYDETOR.Data.Convert.ToInt32(dr["GSTSeq"]) < 0 && !myGSTPartialExemption.IsAIRRProcessed;

					using (FormSetPartialExemptionExcludedSupplies formSetExcludedSupplies = new FormSetPartialExemptionExcludedSupplies(myDBSetting, myGSTPartialExemption.DtblGSTPartialExemption, dataRowIndex, isCurrentPeriodAdj, isCurrentSavedPeriod, fromDate, toDate)) {
						formSetExcludedSupplies.ShowDialog(this);
					}
					// The dialog receives the shared table and may change it, so the buttons are
					// refreshed after it closes.
					UpdateStatus();
				} else {
					if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
						if (view.FocusedColumn.FieldName == "JEPeriodDocNo" && CYDETOR.Data.Convert.ToInt64(dr["JEPeriodDocKey"]) != 0) {
							AccountingDocumentDispatcher.Open(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(dr["JEPeriodDocKey"]), false);
							return;
						} else if (view.FocusedColumn.FieldName == "JEPeriodAdjDocNo" && CYDETOR.Data.Convert.ToInt64(dr["JEPeriodAdjDocKey"]) != 0) {
							AccountingDocumentDispatcher.Open(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(dr["JEPeriodAdjDocKey"]), false);
							return;
						} else if (view.FocusedColumn.FieldName == "JEAnnualAdjDocNo" && CYDETOR.Data.Convert.ToInt64(dr["JEAnnualAdjDocKey"]) != 0) {
							AccountingDocumentDispatcher.Open(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(dr["JEAnnualAdjDocKey"]), false);
							return;
						} else if (view.FocusedColumn.FieldName == "IsDeMinimis") {
							using (FormRichTextEditor formRICH = new FormRichTextEditor(myDBSetting, dr.Table, dataRowIndex, "IsDeMinimisCalcContent", Localizer.GetString(GSTPartialExemptionStringId.CalculationDrillDownColumn_IsDeMinimis), false)) {
								formRICH.ShowDialog(this);
							}
						} else if (view.FocusedColumn.FieldName == "IRRate") {
							using (FormRichTextEditor formRICH = new FormRichTextEditor(myDBSetting, dr.Table, dataRowIndex, "IRRateCalcContent", Localizer.GetString(GSTPartialExemptionStringId.CalculationDrillDownColumn_IRRate), false)) {
								formRICH.ShowDialog(this);
							}
						} else {
							// Adjustment-period rows (negative GSTSeq) have no tax transaction
							// drill-down. Each list is drawn from the shared tax-type lists and
							// limited to the row's FromDate to ToDate.
							if (CYDETOR.Data.Convert.ToInt32(dr["GSTSeq"]) > -1) {
								if (view.FocusedColumn.FieldName == "TTaxableAmt") {
									FormTaxTransactionDrillDown formTaxDrillDown = new FormTaxTransactionDrillDown(myDBSetting, (string[])myTTaxableAmtList.ToArray(), fromDate, toDate);
									// Opened modeless, so several drill-downs can stay open beside
									// the form.
									formTaxDrillDown.Show();
								} else if (view.FocusedColumn.FieldName == "ETaxableAmt") {
									FormTaxTransactionDrillDown formTaxDrillDown = new FormTaxTransactionDrillDown(myDBSetting, (string[])myETaxableAmtList.ToArray(), fromDate, toDate);
									formTaxDrillDown.Show();
								} else if (view.FocusedColumn.FieldName == "ESTax") {
									FormTaxTransactionDrillDown formTaxDrillDown = new FormTaxTransactionDrillDown(myDBSetting, (string[])myESTaxAmtList.ToArray(), fromDate, toDate);
									formTaxDrillDown.Show();
								} else if (view.FocusedColumn.FieldName == "RETax") {
									FormTaxTransactionDrillDown formTaxDrillDown = new FormTaxTransactionDrillDown(myDBSetting, (string[])myRETaxAmtList.ToArray(), fromDate, toDate);
									formTaxDrillDown.Show();
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Colors only the Status cell: OK, Locked and GSTAdjustmentPeriod each get a fixed
		/// background, and any other status gets white. The text color is derived from the
		/// background so it stays readable.
		/// </summary>
		private void gridViewGSTPartialExemption_RowCellStyle(object sender, RowCellStyleEventArgs e) {
			GridView gview = (GridView)sender;
			DataRow dr = gview.GetDataRow(e.RowHandle);

			if (e.Column.FieldName == "Status") {
				object val = gview.GetRowCellValue(e.RowHandle, gview.Columns["Status"]);
				Color cl = Color.White;
				if (val.ToString() == PartialExemptionStatus.OK.ToString()) {
					cl = System.Drawing.Color.FromArgb(164, 211, 71);
				}else if (val.ToString() == PartialExemptionStatus.Locked.ToString()) {
					cl = System.Drawing.Color.Orange;
				} else if (val.ToString() == PartialExemptionStatus.GSTAdjustmentPeriod.ToString()) {
					cl = System.Drawing.Color.CornflowerBlue;
				}
				e.Appearance.BackColor = cl;
				e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
			}
		}

		/// <summary>
		/// Computes footer totals over Current rows only, in three phases per summary item. Start
		/// zeroes that item's total, Calculate adds each Current row's value, and Finalize puts the
		/// total formatted as currency into the footer. Example: Current rows with TTaxableAmt 100
		/// and 250 and a row of another Type with 400 give a footer total of 350. Fields without a
		/// branch here keep the value the grid gives them.
		/// </summary>
		private void gridViewGSTPartialExemption_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e) {
			// Get the summary field.
			GridSummaryItem item = e.Item as GridSummaryItem;
			// Summary items of any other kind are ignored.
			if (item == null) { return; }
			GridView gridView = (GridView)sender;

			if (e.SummaryProcess == CustomSummaryProcess.Start) {
				// Initialization.
				if (item.FieldName == "TTaxableAmt") {
					myTotalTTaxableAmt = 0;
				} else if (item.FieldName == "ETaxableAmt") {
					myTotalETaxableAmt = 0;
				} else if (item.FieldName == "O1TaxableAmt") {
					myTotalO1TaxableAmt = 0;
				} else if (item.FieldName == "O2TaxableAmt") {
					myTotalO2TaxableAmt = 0;
				} else if (item.FieldName == "ESTax") {
					myTotalESTax = 0;
				} else if (item.FieldName == "ESTaxClaim") {
					myTotalESTaxClaim = 0;
				} else if (item.FieldName == "RETax") {
					myTotalRETax = 0;
				} else if (item.FieldName == "RETaxClaim") {
					myTotalRETaxClaim = 0;
				}
			} else if (e.SummaryProcess == CustomSummaryProcess.Calculate) {
				// Calculation.
				DataRow dr = gridView.GetDataRow(e.RowHandle);
				if (dr != null) {
					if (dr["Type"].ToString() == PartialExemptionType.Current.ToString())
					{
						if (item.FieldName == "TTaxableAmt") {
							myTotalTTaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["TTaxableAmt"]);
						} else if (item.FieldName == "ETaxableAmt") {
							myTotalETaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["ETaxableAmt"]);
						} else if (item.FieldName == "O1TaxableAmt") {
							myTotalO1TaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["O1TaxableAmt"]);
						} else if (item.FieldName == "O2TaxableAmt") {
							myTotalO2TaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["O2TaxableAmt"]);
						} else if (item.FieldName == "ESTax") {
							myTotalESTax += CYDETOR.Data.Convert.ToDecimal(dr["ESTax"]);
						} else if (item.FieldName == "ESTaxClaim") {
							myTotalESTaxClaim += CYDETOR.Data.Convert.ToDecimal(dr["ESTaxClaim"]);
						} else if (item.FieldName == "RETax") {
							myTotalRETax += CYDETOR.Data.Convert.ToDecimal(dr["RETax"]);
						} else if (item.FieldName == "RETaxClaim") {
							myTotalRETaxClaim += CYDETOR.Data.Convert.ToDecimal(dr["RETaxClaim"]);
						}
					}
				}
			} else if (e.SummaryProcess == CustomSummaryProcess.Finalize) {
				// Assigning a custom value to the summary.
				if (item.FieldName == "TTaxableAmt") {
					e.TotalValue = myDecimalSetting.FormatCurrency(myTotalTTaxableAmt);
				} else if (item.FieldName == "ETaxableAmt") {
					e.TotalValue = myDecimalSetting.FormatCurrency(myTotalETaxableAmt);
				} else if (item.FieldName == "O1TaxableAmt") {
					e.TotalValue = myDecimalSetting.FormatCurrency(myTotalO1TaxableAmt);
				} else if (item.FieldName == "O2TaxableAmt") {
					e.TotalValue = myDecimalSetting.FormatCurrency(myTotalO2TaxableAmt);
				} else if (item.FieldName == "ESTax") {
					e.TotalValue = myDecimalSetting.FormatCurrency(myTotalESTax);
				} else if (item.FieldName == "ESTaxClaim") {
					e.TotalValue = myDecimalSetting.FormatCurrency(myTotalESTaxClaim);
				} else if (item.FieldName == "RETax") {
					e.TotalValue = myDecimalSetting.FormatCurrency(myTotalRETax);
				} else if (item.FieldName == "RETaxClaim") {
					e.TotalValue = myDecimalSetting.FormatCurrency(myTotalRETaxClaim);
				}
			}
		}

		/// <summary>
		/// Runs only after a year is loaded and when the user holds the preview right. The report's
		/// print and option rights go into ReportInfo for use inside the preview.
		/// </summary>
		private void sBtnPreviewReport_Click(object sender, EventArgs e) {
			if (gridCtl.DataSource == null) { return; }
			if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_PREVIEW.ToString(), this)) { return; }
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(FormGSTPartialExemptionMaintStringId.GSTPartialExemptionReport), AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_PRINT.ToString(), AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_REPORTOPTION.ToString(), "");
			ReportTool.PreviewReport("GST Partial Exemption", myReport.GetReportDesignerDataSource(false), myDBSetting, true, false, myReport.ReportOption, reportInfo);
			Cursor.Current = oldCursor;
		}

		/// <summary>
		/// Prints directly under the same conditions as the preview, checking the print right
		/// instead.
		/// </summary>
		private void sBtnPrintReport_Click(object sender, EventArgs e) {
			if (gridCtl.DataSource == null) { return; }
			if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_PRINT.ToString(), this)) { return; }
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(FormGSTPartialExemptionMaintStringId.GSTPartialExemptionReport), AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_PRINT.ToString(), AccessRightStringId.SYS_BHV_GSTPARTIALEXEMPTIONMAINT_REPORTOPTION.ToString(), "");
			ReportTool.PrintReport("GST Partial Exemption", myReport.GetReportDesignerDataSource(false), myDBSetting, true, myReport.ReportOption, reportInfo);
			Cursor.Current = oldCursor;
		}

		/// <summary>
		/// The report designer opens only once the grid has data.
		/// </summary>
		private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (gridCtl.DataSource == null) { return; }
			myReport.DesignReport();
		}

		/// <summary>
		/// The option dialog edits myReport.ReportOption in place, and the options are saved after
		/// it closes.
		/// </summary>
		private void barBReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			FormBasicReportOption.ShowReportOption(myReport.ReportOption);
			myReport.SaveReportOption();
		}

		private void gridViewGSTPartialExemption_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
			// Shows IRRate with two decimals and a percent sign; for example 12.345 is drawn as
			// "12.35%" under a culture using a dot separator. Null cells keep the default text.
			if (e.Column.FieldName == "IRRate" && e.CellValue != DBNull.Value) {
				e.DisplayText = CYDETOR.Data.Convert.ToDecimal(e.CellValue).ToString("n2") + "%";
			}
		}

		/// <summary>
		/// Disposes the designer's component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and event wiring. The grid groups by its first sort column, Type, and
		/// orders rows by Type, FromDate and ToDate, with user sorting turned off. The IsDeMinimis
		/// check editor stores "T" and "F". Close is the form's CancelButton, so Escape goes
		/// through the Closing handler.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTPartialExemptionMaint));
			this.panMiddle = new DevExpress.XtraEditors.PanelControl();
			this.gridCtl = new DevExpress.XtraGrid.GridControl();
			this.gridViewGSTPartialExemption = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFromDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colETaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colO1TaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colO2TaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colESTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRETax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsDeMinimis = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colIRRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colESTaxClaim = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRETaxClaim = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colJEPeriodDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colJEPeriodAdjDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colJEAnnualAdjDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colESTaxClaimPeriodAdj = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRETaxClaimPeriodAdj = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panBottom = new DevExpress.XtraEditors.PanelControl();
			this.sBtnPrintReport = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnPreviewReport = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
			this.barBReportOption = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.luedtFiscalYear = new DevExpress.XtraEditors.LookUpEdit();
			this.lblPEStatus = new System.Windows.Forms.Label();
			this.lblPESystem = new DevExpress.XtraEditors.TextEdit();
			this.lblPEUser = new DevExpress.XtraEditors.TextEdit();
			this.lblPESummary = new DevExpress.XtraEditors.TextEdit();
			this.panTop = new DevExpress.XtraEditors.PanelControl();
			this.chkProcessPartialExemptionPeriodAdjDoc = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.panMiddle)).BeginInit();
			this.panMiddle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridCtl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewGSTPartialExemption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
			this.panBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtFiscalYear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPESystem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPEUser.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPESummary.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panTop)).BeginInit();
			this.panTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkProcessPartialExemptionPeriodAdjDoc.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panMiddle
			// 
			this.panMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panMiddle.Controls.Add(this.gridCtl);
			resources.ApplyResources(this.panMiddle, "panMiddle");
			this.panMiddle.Name = "panMiddle";
			// 
			// gridCtl
			// 
			resources.ApplyResources(this.gridCtl, "gridCtl");
			this.gridCtl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridCtl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridCtl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridCtl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridCtl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridCtl.MainView = this.gridViewGSTPartialExemption;
			this.gridCtl.Name = "gridCtl";
			this.gridCtl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit1});
			this.gridCtl.UseEmbeddedNavigator = true;
			this.gridCtl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewGSTPartialExemption});
			// 
			// gridViewGSTPartialExemption
			// 
			this.gridViewGSTPartialExemption.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.ColumnFilterButtonActive.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.ColumnFilterButtonActive.BackColor2")));
			this.gridViewGSTPartialExemption.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.ColumnFilterButtonActive.BorderColor")));
			this.gridViewGSTPartialExemption.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			this.gridViewGSTPartialExemption.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.DetailTip.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.DetailTip.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.DetailTip.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.DetailTip.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.Empty.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.Empty.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.Empty.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.Empty.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.EvenRow.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTPartialExemption.Appearance.EvenRow.GradientMode")));
			this.gridViewGSTPartialExemption.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FilterCloseButton.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FilterCloseButton.BackColor2")));
			this.gridViewGSTPartialExemption.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FilterCloseButton.BorderColor")));
			this.gridViewGSTPartialExemption.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FilterCloseButton.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FilterCloseButton.GradientMode")));
			this.gridViewGSTPartialExemption.Appearance.FilterCloseButton.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			this.gridViewGSTPartialExemption.Appearance.FilterCloseButton.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FilterPanel.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FilterPanel.BackColor2")));
			this.gridViewGSTPartialExemption.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FilterPanel.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.FilterPanel.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.FilterPanel.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FixedLine.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FixedLine.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.FixedLine.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.FixedLine.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FocusedCell.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FocusedCell.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FocusedRow.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FocusedRow.BackColor2")));
			this.gridViewGSTPartialExemption.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FocusedRow.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FooterPanel.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FooterPanel.BackColor2")));
			this.gridViewGSTPartialExemption.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FooterPanel.BorderColor")));
			this.gridViewGSTPartialExemption.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FooterPanel.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTPartialExemption.Appearance.FooterPanel.GradientMode")));
			this.gridViewGSTPartialExemption.Appearance.FooterPanel.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.gridViewGSTPartialExemption.Appearance.FooterPanel.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupButton.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupButton.BorderColor")));
			this.gridViewGSTPartialExemption.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupButton.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.GroupButton.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.GroupButton.Options.UseBorderColor = true;
			this.gridViewGSTPartialExemption.Appearance.GroupButton.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupFooter.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupFooter.BackColor2")));
			this.gridViewGSTPartialExemption.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupFooter.BorderColor")));
			this.gridViewGSTPartialExemption.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupFooter.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.GroupFooter.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.gridViewGSTPartialExemption.Appearance.GroupFooter.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupPanel.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupPanel.BackColor2")));
			this.gridViewGSTPartialExemption.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupPanel.Font")));
			this.gridViewGSTPartialExemption.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupPanel.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.GroupPanel.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.GroupPanel.Options.UseFont = true;
			this.gridViewGSTPartialExemption.Appearance.GroupPanel.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupRow.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupRow.BackColor2")));
			this.gridViewGSTPartialExemption.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.GroupRow.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.GroupRow.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.GroupRow.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.HeaderPanel.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.HeaderPanel.BackColor2")));
			this.gridViewGSTPartialExemption.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.HeaderPanel.BorderColor")));
			this.gridViewGSTPartialExemption.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGSTPartialExemption.Appearance.HeaderPanel.Font")));
			this.gridViewGSTPartialExemption.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.HeaderPanel.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTPartialExemption.Appearance.HeaderPanel.GradientMode")));
			this.gridViewGSTPartialExemption.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.gridViewGSTPartialExemption.Appearance.HeaderPanel.Options.UseFont = true;
			this.gridViewGSTPartialExemption.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.HideSelectionRow.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.HideSelectionRow.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.HorzLine.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.HorzLine.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.HorzLine.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.HorzLine.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.OddRow.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.OddRow.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.Preview.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.Preview.BackColor2")));
			this.gridViewGSTPartialExemption.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGSTPartialExemption.Appearance.Preview.Font")));
			this.gridViewGSTPartialExemption.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.Preview.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.Preview.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.Preview.Options.UseFont = true;
			this.gridViewGSTPartialExemption.Appearance.Preview.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.Row.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.Row.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.Row.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.Row.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.RowSeparator.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.RowSeparator.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.RowSeparator.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.SelectedRow.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.SelectedRow.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.VertLine.BackColor")));
			this.gridViewGSTPartialExemption.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTPartialExemption.Appearance.VertLine.ForeColor")));
			this.gridViewGSTPartialExemption.Appearance.VertLine.Options.UseBackColor = true;
			this.gridViewGSTPartialExemption.Appearance.VertLine.Options.UseForeColor = true;
			this.gridViewGSTPartialExemption.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colStatus,
			this.colFromDate,
			this.colToDate,
			this.colTTaxableAmt,
			this.colETaxableAmt,
			this.colO1TaxableAmt,
			this.colO2TaxableAmt,
			this.colESTax,
			this.colRETax,
			this.colIsDeMinimis,
			this.colIRRate,
			this.colESTaxClaim,
			this.colRETaxClaim,
			this.colJEPeriodDocNo,
			this.colJEPeriodAdjDocNo,
			this.colJEAnnualAdjDocNo,
			this.colESTaxClaimPeriodAdj,
			this.colRETaxClaimPeriodAdj,
			this.colType});
			this.gridViewGSTPartialExemption.GridControl = this.gridCtl;
			this.gridViewGSTPartialExemption.GroupCount = 1;
			this.gridViewGSTPartialExemption.Name = "gridViewGSTPartialExemption";
			this.gridViewGSTPartialExemption.OptionsBehavior.AutoExpandAllGroups = true;
			this.gridViewGSTPartialExemption.OptionsCustomization.AllowSort = false;
			this.gridViewGSTPartialExemption.OptionsView.EnableAppearanceEvenRow = true;
			this.gridViewGSTPartialExemption.OptionsView.EnableAppearanceOddRow = true;
			this.gridViewGSTPartialExemption.OptionsView.ShowFooter = true;
			this.gridViewGSTPartialExemption.OptionsView.ShowGroupPanel = false;
			this.gridViewGSTPartialExemption.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colType, DevExpress.Data.ColumnSortOrder.Ascending),
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colFromDate, DevExpress.Data.ColumnSortOrder.Ascending),
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colToDate, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewGSTPartialExemption.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewGSTPartialExemption_CustomDrawCell);
			this.gridViewGSTPartialExemption.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridViewGSTPartialExemption_RowCellStyle);
			this.gridViewGSTPartialExemption.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gridViewGSTPartialExemption_CustomSummaryCalculate);
			this.gridViewGSTPartialExemption.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewGSTPartialExemption_FocusedRowChanged);
			this.gridViewGSTPartialExemption.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewGSTPartialExemption_FocusedColumnChanged);
			this.gridViewGSTPartialExemption.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewGSTPartialExemption_CellValueChanged);
			this.gridViewGSTPartialExemption.DoubleClick += new System.EventHandler(this.gridViewGSTPartialExemption_DoubleClick);
			// 
			// colStatus
			// 
			resources.ApplyResources(this.colStatus, "colStatus");
			this.colStatus.FieldName = "Status";
			this.colStatus.Name = "colStatus";
			this.colStatus.OptionsColumn.AllowEdit = false;
			// 
			// colFromDate
			// 
			resources.ApplyResources(this.colFromDate, "colFromDate");
			this.colFromDate.FieldName = "FromDate";
			this.colFromDate.Name = "colFromDate";
			this.colFromDate.OptionsColumn.AllowEdit = false;
			// 
			// colToDate
			// 
			resources.ApplyResources(this.colToDate, "colToDate");
			this.colToDate.FieldName = "ToDate";
			this.colToDate.Name = "colToDate";
			this.colToDate.OptionsColumn.AllowEdit = false;
			// 
			// colTTaxableAmt
			// 
			resources.ApplyResources(this.colTTaxableAmt, "colTTaxableAmt");
			this.colTTaxableAmt.FieldName = "TTaxableAmt";
			this.colTTaxableAmt.Name = "colTTaxableAmt";
			this.colTTaxableAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTTaxableAmt.Summary"))))});
			// 
			// colETaxableAmt
			// 
			resources.ApplyResources(this.colETaxableAmt, "colETaxableAmt");
			this.colETaxableAmt.FieldName = "ETaxableAmt";
			this.colETaxableAmt.Name = "colETaxableAmt";
			this.colETaxableAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colETaxableAmt.Summary"))))});
			// 
			// colO1TaxableAmt
			// 
			resources.ApplyResources(this.colO1TaxableAmt, "colO1TaxableAmt");
			this.colO1TaxableAmt.FieldName = "O1TaxableAmt";
			this.colO1TaxableAmt.Name = "colO1TaxableAmt";
			this.colO1TaxableAmt.OptionsColumn.AllowEdit = false;
			this.colO1TaxableAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colO1TaxableAmt.Summary"))))});
			// 
			// colO2TaxableAmt
			// 
			resources.ApplyResources(this.colO2TaxableAmt, "colO2TaxableAmt");
			this.colO2TaxableAmt.FieldName = "O2TaxableAmt";
			this.colO2TaxableAmt.Name = "colO2TaxableAmt";
			this.colO2TaxableAmt.OptionsColumn.AllowEdit = false;
			this.colO2TaxableAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colO2TaxableAmt.Summary"))))});
			// 
			// colESTax
			// 
			resources.ApplyResources(this.colESTax, "colESTax");
			this.colESTax.FieldName = "ESTax";
			this.colESTax.Name = "colESTax";
			this.colESTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colESTax.Summary"))))});
			// 
			// colRETax
			// 
			resources.ApplyResources(this.colRETax, "colRETax");
			this.colRETax.FieldName = "RETax";
			this.colRETax.Name = "colRETax";
			this.colRETax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colRETax.Summary"))))});
			// 
			// colIsDeMinimis
			// 
			resources.ApplyResources(this.colIsDeMinimis, "colIsDeMinimis");
			this.colIsDeMinimis.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colIsDeMinimis.FieldName = "IsDeMinimis";
			this.colIsDeMinimis.Name = "colIsDeMinimis";
			this.colIsDeMinimis.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.repositoryItemCheckEdit1.ValueChecked = "T";
			this.repositoryItemCheckEdit1.ValueUnchecked = "F";
			// 
			// colIRRate
			// 
			resources.ApplyResources(this.colIRRate, "colIRRate");
			this.colIRRate.FieldName = "IRRate";
			this.colIRRate.Name = "colIRRate";
			this.colIRRate.OptionsColumn.AllowEdit = false;
			// 
			// colESTaxClaim
			// 
			resources.ApplyResources(this.colESTaxClaim, "colESTaxClaim");
			this.colESTaxClaim.FieldName = "ESTaxClaim";
			this.colESTaxClaim.Name = "colESTaxClaim";
			this.colESTaxClaim.OptionsColumn.AllowEdit = false;
			this.colESTaxClaim.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colESTaxClaim.Summary"))))});
			// 
			// colRETaxClaim
			// 
			resources.ApplyResources(this.colRETaxClaim, "colRETaxClaim");
			this.colRETaxClaim.FieldName = "RETaxClaim";
			this.colRETaxClaim.Name = "colRETaxClaim";
			this.colRETaxClaim.OptionsColumn.AllowEdit = false;
			this.colRETaxClaim.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colRETaxClaim.Summary"))))});
			// 
			// colJEPeriodDocNo
			// 
			resources.ApplyResources(this.colJEPeriodDocNo, "colJEPeriodDocNo");
			this.colJEPeriodDocNo.FieldName = "JEPeriodDocNo";
			this.colJEPeriodDocNo.Name = "colJEPeriodDocNo";
			this.colJEPeriodDocNo.OptionsColumn.AllowEdit = false;
			// 
			// colJEPeriodAdjDocNo
			// 
			resources.ApplyResources(this.colJEPeriodAdjDocNo, "colJEPeriodAdjDocNo");
			this.colJEPeriodAdjDocNo.FieldName = "JEPeriodAdjDocNo";
			this.colJEPeriodAdjDocNo.Name = "colJEPeriodAdjDocNo";
			this.colJEPeriodAdjDocNo.OptionsColumn.AllowEdit = false;
			// 
			// colJEAnnualAdjDocNo
			// 
			resources.ApplyResources(this.colJEAnnualAdjDocNo, "colJEAnnualAdjDocNo");
			this.colJEAnnualAdjDocNo.FieldName = "JEAnnualAdjDocNo";
			this.colJEAnnualAdjDocNo.Name = "colJEAnnualAdjDocNo";
			this.colJEAnnualAdjDocNo.OptionsColumn.AllowEdit = false;
			// 
			// colESTaxClaimPeriodAdj
			// 
			resources.ApplyResources(this.colESTaxClaimPeriodAdj, "colESTaxClaimPeriodAdj");
			this.colESTaxClaimPeriodAdj.FieldName = "ESTaxClaimPeriodAdj";
			this.colESTaxClaimPeriodAdj.Name = "colESTaxClaimPeriodAdj";
			this.colESTaxClaimPeriodAdj.OptionsColumn.AllowEdit = false;
			// 
			// colRETaxClaimPeriodAdj
			// 
			resources.ApplyResources(this.colRETaxClaimPeriodAdj, "colRETaxClaimPeriodAdj");
			this.colRETaxClaimPeriodAdj.FieldName = "RETaxClaimPeriodAdj";
			this.colRETaxClaimPeriodAdj.Name = "colRETaxClaimPeriodAdj";
			this.colRETaxClaimPeriodAdj.OptionsColumn.AllowEdit = false;
			// 
			// colType
			// 
			resources.ApplyResources(this.colType, "colType");
			this.colType.FieldName = "Type";
			this.colType.Name = "colType";
			this.colType.OptionsColumn.AllowEdit = false;
			// 
			// panBottom
			// 
			this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panBottom.Controls.Add(this.sBtnPrintReport);
			this.panBottom.Controls.Add(this.sBtnPreviewReport);
			this.panBottom.Controls.Add(this.sBtnClose);
			this.panBottom.Controls.Add(this.sBtnCancel);
			this.panBottom.Controls.Add(this.sBtnSave);
			resources.ApplyResources(this.panBottom, "panBottom");
			this.panBottom.Name = "panBottom";
			// 
			// sBtnPrintReport
			// 
			resources.ApplyResources(this.sBtnPrintReport, "sBtnPrintReport");
			this.sBtnPrintReport.Name = "sBtnPrintReport";
			this.sBtnPrintReport.Click += new System.EventHandler(this.sBtnPrintReport_Click);
			// 
			// sBtnPreviewReport
			// 
			resources.ApplyResources(this.sBtnPreviewReport, "sBtnPreviewReport");
			this.sBtnPreviewReport.Name = "sBtnPreviewReport";
			this.sBtnPreviewReport.Click += new System.EventHandler(this.sBtnPreviewReport_Click);
			// 
			// sBtnClose
			// 
			resources.ApplyResources(this.sBtnClose, "sBtnClose");
			this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sBtnClose.Name = "sBtnClose";
			this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
			// 
			// sBtnCancel
			// 
			resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
			this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sBtnCancel.Name = "sBtnCancel";
			this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
			// 
			// sBtnSave
			// 
			resources.ApplyResources(this.sBtnSave, "sBtnSave");
			this.sBtnSave.Name = "sBtnSave";
			this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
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
			this.barSubItem1,
			this.barBtnDesignReport,
			this.barBReportOption});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 3;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
			new DevExpress.XtraBars.LinkPersistInfo(this.barBReportOption, true)});
			this.barSubItem1.MergeOrder = 1;
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barBtnDesignReport
			// 
			resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
			this.barBtnDesignReport.Id = 1;
			this.barBtnDesignReport.Name = "barBtnDesignReport";
			this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
			// 
			// barBReportOption
			// 
			resources.ApplyResources(this.barBReportOption, "barBReportOption");
			this.barBReportOption.Id = 2;
			this.barBReportOption.Name = "barBReportOption";
			this.barBReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBReportOption_ItemClick);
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
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.Name = "panelHeader1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// luedtFiscalYear
			// 
			resources.ApplyResources(this.luedtFiscalYear, "luedtFiscalYear");
			this.luedtFiscalYear.Name = "luedtFiscalYear";
			this.luedtFiscalYear.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.luedtFiscalYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtFiscalYear.Properties.Buttons"))))});
			this.luedtFiscalYear.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
			this.luedtFiscalYear.EditValueChanged += new System.EventHandler(this.luedtFiscalYear_EditValueChanged);
			// 
			// lblPEStatus
			// 
			resources.ApplyResources(this.lblPEStatus, "lblPEStatus");
			this.lblPEStatus.Name = "lblPEStatus";
			// 
			// lblPESystem
			// 
			resources.ApplyResources(this.lblPESystem, "lblPESystem");
			this.lblPESystem.Name = "lblPESystem";
			this.lblPESystem.Properties.AllowFocused = false;
			this.lblPESystem.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPESystem.Properties.Appearance.BackColor")));
			this.lblPESystem.Properties.Appearance.Options.UseBackColor = true;
			this.lblPESystem.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPESystem.Properties.AppearanceDisabled.BackColor")));
			this.lblPESystem.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblPESystem.Properties.AppearanceDisabled.ForeColor")));
			this.lblPESystem.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.lblPESystem.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.lblPESystem.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.lblPESystem.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lblPESystem.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			// 
			// lblPEUser
			// 
			resources.ApplyResources(this.lblPEUser, "lblPEUser");
			this.lblPEUser.Name = "lblPEUser";
			this.lblPEUser.Properties.AllowFocused = false;
			this.lblPEUser.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPEUser.Properties.Appearance.BackColor")));
			this.lblPEUser.Properties.Appearance.Options.UseBackColor = true;
			this.lblPEUser.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPEUser.Properties.AppearanceDisabled.BackColor")));
			this.lblPEUser.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblPEUser.Properties.AppearanceDisabled.ForeColor")));
			this.lblPEUser.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.lblPEUser.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.lblPEUser.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.lblPEUser.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lblPEUser.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			// 
			// lblPESummary
			// 
			resources.ApplyResources(this.lblPESummary, "lblPESummary");
			this.lblPESummary.Name = "lblPESummary";
			this.lblPESummary.Properties.AllowFocused = false;
			this.lblPESummary.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPESummary.Properties.Appearance.BackColor")));
			this.lblPESummary.Properties.Appearance.Options.UseBackColor = true;
			this.lblPESummary.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPESummary.Properties.AppearanceDisabled.BackColor")));
			this.lblPESummary.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblPESummary.Properties.AppearanceDisabled.ForeColor")));
			this.lblPESummary.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.lblPESummary.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.lblPESummary.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.lblPESummary.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lblPESummary.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			// 
			// panTop
			// 
			this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panTop.Controls.Add(this.chkProcessPartialExemptionPeriodAdjDoc);
			this.panTop.Controls.Add(this.lblPESummary);
			this.panTop.Controls.Add(this.lblPEUser);
			this.panTop.Controls.Add(this.lblPESystem);
			this.panTop.Controls.Add(this.lblPEStatus);
			this.panTop.Controls.Add(this.luedtFiscalYear);
			this.panTop.Controls.Add(this.label1);
			resources.ApplyResources(this.panTop, "panTop");
			this.panTop.Name = "panTop";
			// 
			// chkProcessPartialExemptionPeriodAdjDoc
			// 
			resources.ApplyResources(this.chkProcessPartialExemptionPeriodAdjDoc, "chkProcessPartialExemptionPeriodAdjDoc");
			this.chkProcessPartialExemptionPeriodAdjDoc.Name = "chkProcessPartialExemptionPeriodAdjDoc";
			this.chkProcessPartialExemptionPeriodAdjDoc.Properties.Caption = resources.GetString("chkProcessPartialExemptionPeriodAdjDoc.Properties.Caption");
			this.chkProcessPartialExemptionPeriodAdjDoc.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			// 
			// FormGSTPartialExemptionMaint
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sBtnClose;
			this.Controls.Add(this.panMiddle);
			this.Controls.Add(this.panTop);
			this.Controls.Add(this.panBottom);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "FormGSTPartialExemptionMaint";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormGSTPartialExemptionMaint_Closing);
			this.Load += new System.EventHandler(this.FormGSTPartialExemptionMaint_Load);
			((System.ComponentModel.ISupportInitialize)(this.panMiddle)).EndInit();
			this.panMiddle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridCtl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewGSTPartialExemption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
			this.panBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtFiscalYear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPESystem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPEUser.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPESummary.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panTop)).EndInit();
			this.panTop.ResumeLayout(false);
			this.panTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkProcessPartialExemptionPeriodAdjDoc.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Holds designer components, such as the bar manager, for disposal in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panMiddle;
		private DevExpress.XtraEditors.PanelControl panBottom;
		private DevExpress.XtraEditors.SimpleButton sBtnClose;
		private DevExpress.XtraEditors.SimpleButton sBtnCancel;
		private DevExpress.XtraEditors.SimpleButton sBtnSave;
		private DevExpress.XtraGrid.GridControl gridCtl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewGSTPartialExemption;
		private DevExpress.XtraGrid.Columns.GridColumn colStatus;
		private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
		private DevExpress.XtraGrid.Columns.GridColumn colToDate;
		private DevExpress.XtraGrid.Columns.GridColumn colTTaxableAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colETaxableAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colO1TaxableAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colO2TaxableAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colESTax;
		private DevExpress.XtraGrid.Columns.GridColumn colRETax;
		private DevExpress.XtraGrid.Columns.GridColumn colIsDeMinimis;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colIRRate;
		private DevExpress.XtraGrid.Columns.GridColumn colESTaxClaim;
		private DevExpress.XtraGrid.Columns.GridColumn colRETaxClaim;
		private DevExpress.XtraGrid.Columns.GridColumn colJEPeriodDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colJEPeriodAdjDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colJEAnnualAdjDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colType;
		private DevExpress.XtraEditors.SimpleButton sBtnPrintReport;
		private DevExpress.XtraEditors.SimpleButton sBtnPreviewReport;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barBReportOption;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.PanelControl panTop;
		private DevExpress.XtraEditors.TextEdit lblPESummary;
		private DevExpress.XtraEditors.TextEdit lblPEUser;
		private DevExpress.XtraEditors.TextEdit lblPESystem;
		private System.Windows.Forms.Label lblPEStatus;
		/// <summary>
		/// The fiscal-year lookup whose EditValueChanged handler drives every data load; null input
		/// is not allowed.
		/// </summary>
		private DevExpress.XtraEditors.LookUpEdit luedtFiscalYear;
		private System.Windows.Forms.Label label1;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraGrid.Columns.GridColumn colESTaxClaimPeriodAdj;
		private DevExpress.XtraGrid.Columns.GridColumn colRETaxClaimPeriodAdj;
		/// <summary>
		/// Set from the command's ProcessPartialExemptionPeriodAdjDoc after each load; this form
		/// attaches no handler to it.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit chkProcessPartialExemptionPeriodAdjDoc;
	}
}
