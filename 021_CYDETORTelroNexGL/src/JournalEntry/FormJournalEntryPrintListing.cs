/*
 * Lets the user search journal entries, tick rows in a grid and then preview or print them either
 * as one document per entry or as a listing report. Search criteria and report options live in a
 * JournalEntryReportingCriteria that is loaded from a user setting file when the form is built and
 * saved again on dispose; control event handlers copy each option into that object as it changes.
 * A basic inquiry or an advanced-search dialog fills the shared DataTable, which gets a Boolean
 * "ToBeUpdate" tick column, and preview and print read the ticked rows from it. The report data
 * source built for preview or print is cached along with the DocKeys and options used, and is only
 * rebuilt when those change. Script hooks named OnFormInitialize and OnFormInquiry receive
 * event-argument objects that expose the form's command, panels, grid and result table.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Text;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Help;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	[SingleInstanceThreadForm()]
	public partial class FormJournalEntryPrintListing : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Public and static, so one value is shared by every instance of this form; ColumnName
		/// returns it.
		/// </summary>
		public static string myColumnName;
		private DBSetting myDBSetting;
		/// <summary>
		/// The one result table shared by the grid, the tick selection, the preview and print
		/// handlers and the OnFormInquiry script hook; it is created once in the constructor and
		/// refilled in place by each search.
		/// </summary>
		private DataTable myDataTable;
		private JournalEntryReportCommand myCommand = null;
        /// <summary>
        /// Created on the first advanced search and kept afterwards, so the dialog reopens with the
        /// conditions entered last time.
        /// </summary>
        private JournalEntryAdvanceCriteria myCriteria = null;
		/// <summary>
		/// Re-entrancy flag: BasicSearch returns at once while it is true, and both search paths
		/// reset it in a finally block.
		/// </summary>
		private bool myInSearch = false;
		private JournalEntryReportingCriteria myReportingCriteria;
		/// <summary>
		/// Becomes true once the grid raises ReloadAllColumnsEvent and stays true, so every later
		/// inquiry passes it to BuildSQLColumns as isSearchAll.
		/// </summary>
		private bool myLoadAllColumns;
		/// <summary>
		/// The oldGroupBy, oldSortBy, oldReportType and oldShowCriteria fields hold the options
		/// used for the cached report data source in oldDataSource; oldReportType is 0 for the
		/// document report and 1 for the listing report.
		/// </summary>
		private JournalGroupByOption oldGroupBy;
		private SortByOption oldSortBy;
		private int oldReportType;
		private bool oldShowCriteria;

		private ScriptObject myScriptObject;

		private MouseDownHelper myMouseDownHelper;
		protected UserAuthentication myUserAuthentication;

		public DataTable MasterDataTable
		{
			get { return myDataTable; }
		}


		public string SelectedDocNosInString
		{
			get
			{
				return GenerateDocNosToString();
			}
		}

		public string SelectedDocKeysInString
		{
			get
			{
				// Builds a comma-separated string of the keys CommonFunction.GetDocKeyList returns
				// for the "ToBeUpdate" column; preview and print treat an empty result as nothing
				// ticked.
				return ArrayToString(new ArrayList(CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable)));
			}
		}

		public string ColumnName
		{
			get { return myColumnName; }
		}

		public JournalEntryReportingCriteria JournalEntryReportingCriteria
		{
			get { return myReportingCriteria; }
		}

		private void InitUserControls()
		{
			// Both selectors are bound to filter objects owned by myReportingCriteria, so this has
			// to run after LoadCriteria has set that field.
			ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucJournalEntrySelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
		}

		private void InitFormControls()
		{
			FormControlUtil controlUtil = new FormControlUtil(myDBSetting);
			// Both date editors get the same "Date" repository setup from FormControlUtil.
			controlUtil.SetupRepositoryItem(dateEditFrom.Properties, "Date");
			controlUtil.SetupRepositoryItem(dateEditTo.Properties, "Date");

		}

		private void SaveCriteria()
		{
			// Writes the whole criteria object, including every option the handlers copied into
			// it, to the per-user file that LoadCriteria reads.
			PersistenceUtil.SaveUserSetting(myReportingCriteria, "JournalEntryDocumentListingReport.setting");
		}

		private void LoadCriteria()
		{
			// A null result, which the code takes to mean no saved setting, falls back to a fresh
			// criteria object with its default values.
			myReportingCriteria = (JournalEntryReportingCriteria)PersistenceUtil.LoadUserSetting("JournalEntryDocumentListingReport.setting");

			if (myReportingCriteria == null)
			{
				myReportingCriteria = new JournalEntryReportingCriteria();
			}

			// Each combo index is set by casting the enum value to int, so the order of each
			// enum's localized item list must match its numeric values. Setting SelectedIndex
			// raises the change handlers, which write the same value back into the criteria
			// because the field is already assigned.
			cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
			cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;
			
			ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            cbCancelledOption.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
            cbEditReportType.SelectedIndex = (int)myReportingCriteria.ReportTypeOption;

			chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
			chkEditShowTransDesc.Checked = myReportingCriteria.IsShowTransactionDescription;
			chkEditShowProject.Checked = myReportingCriteria.IsShowProject;
			chkEditShowDepartment.Checked = myReportingCriteria.IsShowDepartment;
			chkEditShowControlAccount.Checked = myReportingCriteria.ShowControlAccount;

			// These saved dates are overwritten straight afterwards by the constructor, which sets
			// the first day of the current month through today.
			dateEditFrom.DateTime = myReportingCriteria.FromDate;
			dateEditTo.DateTime = myReportingCriteria.ToDate;
		}

		/// <summary>
		/// Cache of the last report data source and of the DocKeys (as strings) it was built from;
		/// preview and print reuse oldDataSource while the ticked keys and options still match.
		/// </summary>
		private object oldDataSource = new object();
		private ArrayList oldDocKeyList = new ArrayList();

		public FormJournalEntryPrintListing(DBSetting dbSetting)
		{
			// Order matters: the combo items are filled before LoadCriteria sets their indexes,
			// the grid gets its data source before ucSearchResult1 binds to its view, and
			// LoadCriteria runs before InitUserControls.
			InitializeComponent();

			this.AfterInitializeComponent();

            // Any designer-supplied items are replaced with localized enum strings, so each index
            // matches the enum value it is cast to or from.
            cbEditGroupBy.Properties.Items.Clear();
            cbEditSortBy.Properties.Items.Clear();
            cbCancelledOption.Properties.Items.Clear();
            cbEditReportType.Properties.Items.Clear();

            cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(JournalGroupByOption)));
            cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SortByOption)));
            cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            cbEditReportType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(JournalEntryReportType)));

			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myCommand = JournalEntryReportCommand.Create(dbSetting);
			// The table starts with no columns; BasicSearch and AdvanceSearch fill it and add the
			// tick column.
			myDataTable = new DataTable("test1");
			myScriptObject = ScriptManager.CreateObject(dbSetting, "JournalEntryListing");

			journalEntryGrid1.Initialize(myDBSetting);
			journalEntryGrid1.DataSource = myDataTable;
			LoadCriteria();
			ucSearchResult1.Initialize(journalEntryGrid1.GridView, "ToBeUpdate");

			InitFormControls();
			InitUserControls();

			// Initial range shown: day 1 of the current month through today's date without a time
			// part.
			dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			dateEditTo.DateTime = DateTime.Now.Date;

			// Called once here for the current rights, and registered below as an access-right
			// listener so the design menu follows later changes to rights.
			RefreshDesignReport();

			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(journalEntryGrid1.GridView);
			// MouseDownHelper records which button was pressed, which lets GridView_DoubleClick
			// ignore double clicks made with anything but the left button.
			journalEntryGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
			myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Journal_Entry.htm#gl021");
		}

		/// <summary>
		/// Adds the Boolean "ToBeUpdate" column the grid's tick column and ucSearchResult1 are
		/// bound to. New rows default to false, so nothing is ticked until CheckAll or the user
		/// ticks it.
		/// </summary>
		private void AddNewColumn()
		{
			DataColumn newColumn = new DataColumn();
			newColumn.DataType = System.Type.GetType("System.Boolean");
			newColumn.AllowDBNull = true;
			newColumn.Caption = "Check";
			newColumn.ColumnName = "ToBeUpdate";
			newColumn.DefaultValue = false;

			myDataTable.Columns.Add(newColumn);
		}

		/// <summary>
		/// Called when the grid asks to reload all columns; sets the sticky flag and reruns the
		/// basic search with every column.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			myLoadAllColumns = true;
			BasicSearch(true);
		}

		/// <summary>
		/// Runs the criteria-based search into myDataTable and then calls the OnFormInquiry script
		/// hook. Clearing oldDocKeyList comes before the re-entrancy check, so even a rejected call
		/// forces the next preview or print to rebuild its data source whenever any row is ticked.
		/// </summary>
		private void BasicSearch(bool isSearchAll)
		{
			oldDocKeyList = new ArrayList();
			if (myInSearch) return;
			myInSearch = true;
			// Pushes pending grid edits into the table, such as a tick still being edited, before
			// the grid is detached and the table refilled.
			GridViewUtils.UpdateData(journalEntryGrid1.GridView);
			journalEntryGrid1.DataSource = null;
			try
			{
				journalEntryGrid1.GridControl.MainView.UpdateCurrentRow();
				myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
				// The column list for the query is built from the grid view's columns; isSearchAll
				// true asks for every column.
				string sql = CommonFunction.BuildSQLColumns(isSearchAll, journalEntryGrid1.GridView.Columns.View);

				myCommand.DocumentListingBasicSearch(myReportingCriteria, sql, myDataTable, "ToBeUpdate");
				
				// The tick column is added only when the table doesn't have it yet after the
				// search, so repeated searches never add it twice.
				if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
				{
					AddNewColumn();
				}
				
				journalEntryGrid1.DataSource = myDataTable;
			}
			finally
			{
				myInSearch = false;
			}
			// Runs only when the search did not throw, because an exception leaves through the
			// finally block before reaching this.
			FormInquiryEventArgs args = new FormInquiryEventArgs(this, myDataTable);
			myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });

		}


		/// <summary>
		/// Shows the advanced-search dialog over myCriteria and, on OK, refills the table with the
		/// matching rows, ticks them all and raises OnFormInquiry. Cancelling the dialog leaves the
		/// table and cache untouched.
		/// </summary>
		private void AdvanceSearch()
		{
            if (myCriteria == null)
            {
                myCriteria = new JournalEntryAdvanceCriteria(myDBSetting);
            }
            // The keep-result setting is passed both ways: into the dialog here, and back to
            // ucSearchResult1 after OK.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch form = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(myCriteria as SearchCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }
					
					// The criteria tab shows the advanced conditions as readable lines, replacing
					// the basic-search text.
					memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
					oldDocKeyList = new ArrayList();
					myInSearch = true;
					journalEntryGrid1.DataSource = null;
					try
					{
 						myCommand.AdvanceSearch(myCriteria, CommonFunction.BuildSQLColumns(false,journalEntryGrid1.GridView.Columns.View), myDataTable, "ToBeUpdate");
						journalEntryGrid1.DataSource = myDataTable;
						ucSearchResult1.CheckAll();
					}
					catch (AppException ex)
					{
						AppMessage.ShowErrorMessage(ex.Message);
					}
					finally
					{
					    ucSearchResult1.CheckAll();
						myInSearch = false;
						Cursor.Current = oldCursor;
					}

					FormInquiryEventArgs args = new FormInquiryEventArgs(this, myDataTable);
					myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
                }
            }
		}

		/// <summary>
		/// Returns the DocNo of every ticked row as quoted, comma-separated literals with embedded
		/// single quotes doubled; rows "A1" and "B'2" give 'A1', 'B''2'. With no ticked row it
		/// shows a message, sets DialogResult to None and returns null.
		/// </summary>
		private string GenerateDocNosToString()
		{
			GridViewUtils.UpdateData(journalEntryGrid1.GridView);

			DataRow[] dataRows = myDataTable.Select("ToBeUpdate = True");
			if (dataRows.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalEntryRecordsNotSelected));
				this.DialogResult = DialogResult.None;
				return null;
			}
			string s = "";
			foreach (DataRow dataRow in dataRows)
			{
				if (s.Length != 0) s += ", ";
				s += "'" + dataRow["DocNo"].ToString().Replace("'", "''") + "'";
			}
			return s;
		}


		#region Event handlers
		/// <summary>
		/// Joins the list items with ", " and no separator after the last item; ["5", "9", "12"]
		/// gives "5, 9, 12", and an empty list gives "".
		/// </summary>
		public static string ArrayToString(ArrayList list)
		{
			StringBuilder fileNameString = new StringBuilder();
			for (int i = 0; i < list.Count; i++)
			{
				fileNameString.Append(list[i]);

				if (i != list.Count - 1)
					fileNameString.Append(", ");

			}

			return fileNameString.ToString();
		}

		private void sbtnInquiry_Click(object sender, EventArgs e)
		{
			// The dates are copied into the criteria before they are validated, so values rejected
			// below are still stored and later saved.
			myReportingCriteria.FromDate = dateEditFrom.DateTime;
			myReportingCriteria.ToDate = dateEditTo.DateTime;

			// A DBNull edit value is turned into null so the null checks below treat it as an
			// empty date.
			if (dateEditFrom.EditValue == DBNull.Value) dateEditFrom.EditValue = null;
			if (dateEditTo.EditValue == DBNull.Value) dateEditTo.EditValue = null;

			if (dateEditFrom.EditValue != null)
			{
				// A from-date earlier than the fiscal data start date is reset to that date and
				// the search is cancelled, so the user sees the corrected value before searching
				// again.
				DateTime actualDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
				if (dateEditFrom.DateTime < actualDataStartDate)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_DateRangeIncorrectly_EqualOrLarger, actualDataStartDate.ToLongDateString()));
					dateEditFrom.DateTime = actualDataStartDate;
					dateEditFrom.Focus();
					return;
				}
			}
			if (dateEditTo.EditValue != null)
			{
				// Only checked when a to-date is set; a from-date later than the to-date cancels
				// the search.
				if (dateEditFrom.DateTime > dateEditTo.DateTime)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_DateRangeIncorrectly_Larger));
					dateEditFrom.Focus();
					return;
				}
			}

			BasicSearch(myLoadAllColumns);

            // Sort index 1 sorts the grid by DocDate and index 0 by DocNo, clearing the sort on
            // the other column; an empty combo text leaves the grid's sorting alone.
            // cbEditSortBy_SelectedIndexChanged applies the same rule.
            if (this.cbEditSortBy.Text != "")
            {
                if (this.cbEditSortBy.SelectedIndex == 1)
                {
                    journalEntryGrid1.GridView.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    journalEntryGrid1.GridView.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (this.cbEditSortBy.SelectedIndex == 0)
                {
                    journalEntryGrid1.GridView.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    journalEntryGrid1.GridView.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
            }
            // Every row found is ticked, so a preview or print straight after an inquiry covers
            // the whole result.
            ucSearchResult1.CheckAll();
			memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
			// The toggle button is enabled only once the grid has a data source, so the criteria
			// panel can't be hidden before the first successful inquiry.
			sbtnToggleOptions.Enabled = journalEntryGrid1.DataSource != null;
			
			journalEntryGrid1.GridControl.Focus();
			
		}

		private void sbtnToggleOptions_Click(object sender, EventArgs e)
		{
			// Shows or hides the criteria panel and switches the button caption between the hide
			// and show texts.
			panelTop.Visible = !panelTop.Visible;

			if (panelTop.Visible)
			{
				sbtnToggleOptions.Text = Localizer.GetString(JournalEntryStringId.Code_HideOptions);
			}
			else
			{
				sbtnToggleOptions.Text = Localizer.GetString(JournalEntryStringId.Code_ShowOptions);
			}
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Returns while the criteria is still null, which is the case if the combo changes
			// before LoadCriteria has run.
			if (myReportingCriteria == null) return;

			if ((int)myReportingCriteria.SortBy != cbEditSortBy.SelectedIndex) myReportingCriteria.SortBy = (SortByOption)cbEditSortBy.SelectedIndex;

            if (this.cbEditSortBy.Text != "")
            {
                if (this.cbEditSortBy.SelectedIndex == 1)
                {
                    journalEntryGrid1.GridView.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    journalEntryGrid1.GridView.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (this.cbEditSortBy.SelectedIndex == 0)
                {
                    journalEntryGrid1.GridView.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    journalEntryGrid1.GridView.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
            }
		}

		private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Writing these options into the criteria also affects the listing cache, whose check
			// compares GroupBy, SortBy and IsShowCriteria with the values used last time.
			if (myReportingCriteria != null) myReportingCriteria.GroupBy = (JournalGroupByOption)cbEditGroupBy.SelectedIndex;
		}

		private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
		{
			if (myReportingCriteria != null) myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
		}

		private void chkEditShowTransDesc_CheckedChanged(object sender, EventArgs e)
		{
			// These check-box handlers write to myReportingCriteria without a null check.
			myReportingCriteria.IsShowTransactionDescription = chkEditShowTransDesc.Checked;
		}

		private void chkEditShowProject_CheckedChanged(object sender, EventArgs e)
		{
			myReportingCriteria.IsShowProject = chkEditShowProject.Checked;
		}

		private void chkEditShowDepartment_CheckedChanged(object sender, EventArgs e)
		{
			myReportingCriteria.IsShowDepartment = chkEditShowDepartment.Checked;
		}

		private void cbCancelledOption_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (myReportingCriteria != null) myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
		}

		private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
		{
			AdvanceSearch();
		}

		/// <summary>
		/// KeyPreview is set on the form, so these keys reach it before the focused control: F9
		/// inquiry, F8 preview, F7 print, F6 toggle options. Each acts only while its button is
		/// enabled.
		/// </summary>
		private void FormJournalEntryPrintSearch_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9)
			{
				if (this.sbtnInquiry.Enabled) this.sbtnInquiry.PerformClick();
				return;
			}

			if (e.KeyCode == Keys.F8)
			{
				if (this.previewButton.Enabled) this.previewButton.PerformClick();
				return;
			}

			if (e.KeyCode == Keys.F7)
			{
				if (this.printButton.Enabled) this.printButton.PerformClick();
				return;
			}

			if (e.KeyCode == Keys.F6)
			{
				if (this.sbtnToggleOptions.Enabled) this.sbtnToggleOptions.PerformClick();
				return;
			}
		}

        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null) return;

            // The window title is built from the localized format and the combo's text, and the
            // report type name for both buttons follows the index: 0 gives the document report, 1
            // the listing report, and any other index leaves the buttons as they were.
            myReportingCriteria.ReportTypeOption = (JournalEntryReportType)cbEditReportType.SelectedIndex;
			this.Text = Localizer.GetString(JournalEntryStringId.Code_PrintJournalEntry, this.cbEditReportType.Text);
			
			switch (cbEditReportType.SelectedIndex)
			{
				case 0:
					previewButton.ReportType = "Journal Entry Document";
					previewButton.SetDBSetting(myDBSetting);
					printButton.ReportType = "Journal Entry Document";
					printButton.SetDBSetting(myDBSetting);
					break;
                case 1:
				 previewButton.ReportType = "Journal Entry Listing";
					previewButton.SetDBSetting(myDBSetting);
					printButton.ReportType = "Journal Entry Listing";
					printButton.SetDBSetting(myDBSetting);
			 break;
			}
        }

		/// <summary>
		/// Runs the OnFormInitialize script hook once the form loads, after the constructor has set
		/// up the controls and criteria.
		/// </summary>
		private void FormJournalEntryPrintSearch_Load(object sender, EventArgs e)
		{
			FormInitialize();
		}

		/// <summary>
		/// Previews the ticked rows. The document style (index 0) checks the preview right and,
		/// when the printed-document right is enabled, an extra right for each ticked entry whose
		/// print count is above zero; the listing style (index 1) checks only the listing preview
		/// right. A refused check returns without previewing.
		/// </summary>
		private void previewButton_Preview(object sender, PrintEventArgs e)
		{
			string key = SelectedDocKeysInString;
			
			if (key == "")
			{
				AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_RecordsNotSelected));
				this.DialogResult = DialogResult.None;
				return;
			}

			if (cbEditReportType.SelectedIndex == 0)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PREVIEW", this)) return;
				SystemOptionPolicy systemOption = SystemOptionPolicy.GetOrCreate(myDBSetting);
				if (systemOption.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
				{
					foreach (DataRow dataRow in myDataTable.Select("ToBeUpdate = True"))
					{
						// The first already-printed entry the user may not preview stops the whole
						// preview, not just that entry.
						if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"])) > 0)
						{
							if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PREVIEW", this, Localizer.GetString(CommonStringId.NoPermissionToPreviewPrintedDocument, dataRow["DocNo"].ToString()))) return;
						}
					}
				}

				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				bool needToUpdateDataSource = false;
				DataRow[] dataRows = myDataTable.Select("ToBeUpdate = TRUE");

				// The cached source is reused only when the last build was of the document type
				// and the ticked DocKeys match it. Example: keys {5, 9} were cached and rows 5 and
				// 12 are now ticked; the counts match, but "12" is not in the list, so the source
				// is rebuilt.
				if (dataRows.Length == oldDocKeyList.Count && oldReportType == 0)
				{
					foreach (DataRow dataRow in dataRows)
					{
						if (!oldDocKeyList.Contains(dataRow["DocKey"].ToString()))
						{
							needToUpdateDataSource = true;
							break;
						}
					}
				}
				else
				{
					needToUpdateDataSource = true;
				}

				if (needToUpdateDataSource)
				{
					// Document-style data comes from the joined DocKey string; the ticked keys and
					// report type 0 are stored with it for the next comparison.
					oldDataSource = myCommand.GetReportDataSource(key, null);
					oldDocKeyList = new ArrayList();
					foreach (DataRow dataRow in dataRows)
					{
						oldDocKeyList.Add(dataRow["DocKey"].ToString());
					}
					oldReportType = 0;
				}

				ReportInfo reportInfo = new ReportInfo(Localizer.GetString(JournalEntryReportType.PrintBatchJournalEntry), "GL_JE_DOC_REPORT_PRINT", "GL_JE_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
				// Only the document-style report sets a table name for updating print counts; the
				// listing report leaves it unset.
				reportInfo.UpdatePrintCountTableName = "JE";
				// CheckBeforePrint and CheckBeforeExport are given to the report tool, which
				// allows printing or exporting from the preview to be checked against the
				// printed-document rights.
				reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
				reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);

				ReportTool.PreviewReport("Journal Entry Document", oldDataSource, myDBSetting, e.DefaultReport, false, myCommand.ReportOption, reportInfo);

				Cursor.Current = oldCursor;
				return;
			}
			else if (cbEditReportType.SelectedIndex == 1)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_LISTING_REPORT_PREVIEW", this)) return;
				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
                    bool needToUpdateDataSource = false;
                    DataRow[] dataRows = myDataTable.Select("ToBeUpdate = TRUE");

                    // For the listing style the cache also has to match the group-by, sort-by and
                    // show-criteria options, because those shape the listing data source.
                    if (dataRows.Length == oldDocKeyList.Count && oldGroupBy == myReportingCriteria.GroupBy && oldSortBy == myReportingCriteria.SortBy && oldReportType == 1 && oldShowCriteria == myReportingCriteria.IsShowCriteria)
                    {
                        foreach (DataRow dataRow in dataRows)
                        {
                            if (!oldDocKeyList.Contains(dataRow["DocKey"].ToString()))
                            {
                                needToUpdateDataSource = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        needToUpdateDataSource = true;
                    }
                    if (needToUpdateDataSource)
                    {
                        oldGroupBy = myReportingCriteria.GroupBy;
                        oldSortBy = myReportingCriteria.SortBy;
                        oldShowCriteria = myReportingCriteria.IsShowCriteria;
                        // Listing data is built from the joined keys plus the whole reporting
                        // criteria, read through the public property.
                        oldDataSource = myCommand.GetDocumentListingReportDataSource(key, JournalEntryReportingCriteria);

                        oldDocKeyList = new ArrayList();

                        foreach (DataRow dataRow in dataRows)
                        {
                            oldDocKeyList.Add(dataRow["DocKey"].ToString());
                        }

                        oldReportType = 1;
                    }

					ReportInfo reportInfo = new ReportInfo(Localizer.GetString(JournalEntryReportType.PrintJournalEntryListing), "GL_JE_LISTING_REPORT_PRINT", "GL_JE_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
					reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
					reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);

					ReportTool.PreviewReport("Journal Entry Listing", oldDataSource, myDBSetting, e.DefaultReport, false, myCommand.ReportOption, reportInfo);
				}
				finally
				{
					Cursor.Current = oldCursor;
				}
			}
		}

		/// <summary>
		/// Returns false at the first ticked entry with a print count above zero for which the user
		/// lacks the printed-document print right, and true otherwise, including always when that
		/// system option is off.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			SystemOptionPolicy systemOption = SystemOptionPolicy.GetOrCreate(myDBSetting);
			if (systemOption.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				foreach (DataRow dataRow in myDataTable.Select("ToBeUpdate = True"))
				{
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"])) > 0)
					{
						if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PRINT", this, Localizer.GetString(CommonStringId.NoPermissionToPrintPrintedDocument, dataRow["DocNo"].ToString()))) return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The same check as CheckBeforePrint, using the export right and message.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo)
		{
			SystemOptionPolicy systemOption = SystemOptionPolicy.GetOrCreate(myDBSetting);
			if (systemOption.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				foreach (DataRow dataRow in myDataTable.Select("ToBeUpdate = True"))
				{
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"])) > 0)
					{
						if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_EXPORT", this, Localizer.GetString(CommonStringId.NoPermissionToExportPrintedDocument, dataRow["DocNo"].ToString()))) return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Prints the ticked rows with the same access checks and cache rules as
		/// previewButton_Preview, using the print rights in place of the preview rights.
		/// </summary>
		private void printButton_Print(object sender, PrintEventArgs e)
		{
			string key = SelectedDocKeysInString;

			if (key == "")
			{
				AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_RecordsNotSelected));
				this.DialogResult = DialogResult.None;
				return;
			}

			if (cbEditReportType.SelectedIndex == 0)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PRINT", this)) return;
				SystemOptionPolicy systemOption = SystemOptionPolicy.GetOrCreate(myDBSetting);
				if (systemOption.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
				{
					foreach (DataRow dataRow in myDataTable.Select("ToBeUpdate = True"))
					{
						if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"])) > 0)
						{
							if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PRINT", this, Localizer.GetString(CommonStringId.NoPermissionToPrintPrintedDocument, dataRow["DocNo"].ToString()))) return;
						}
					}
				}

				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					bool needToUpdateDataSource = false;
					DataRow[] dataRows = myDataTable.Select("ToBeUpdate = TRUE");

					if (dataRows.Length == oldDocKeyList.Count && oldReportType == 0)
					{
						foreach (DataRow dataRow in dataRows)
						{
							if (!oldDocKeyList.Contains(dataRow["DocKey"].ToString()))
							{
								needToUpdateDataSource = true;
								break;
							}
						}
					}
					else
					{
						needToUpdateDataSource = true;
					}

					if (needToUpdateDataSource)
					{
						oldDataSource = myCommand.GetReportDataSource(key, null);
						oldDocKeyList = new ArrayList();
						foreach (DataRow dataRow in dataRows)
						{
							oldDocKeyList.Add(dataRow["DocKey"].ToString());
						}
						oldReportType = 0;
					}

					ReportInfo reportInfo = new ReportInfo(Localizer.GetString(JournalEntryReportType.PrintBatchJournalEntry), "GL_JE_DOC_REPORT_PRINT", "GL_JE_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
					reportInfo.UpdatePrintCountTableName = "JE";
					reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
					reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);

					ReportTool.PrintReport("Journal Entry Document", oldDataSource, myDBSetting, e.DefaultReport, myCommand.ReportOption, reportInfo);
				}
				finally
				{
					Cursor.Current = oldCursor;
				}
			}
			// A separate if rather than else if; as the two indexes exclude each other, at most
			// one branch runs.
			if (cbEditReportType.SelectedIndex == 1)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_LISTING_REPORT_PRINT", this)) return;
				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					bool needToUpdateDataSource = false;
					DataRow[] dataRows = myDataTable.Select("ToBeUpdate = TRUE");

					if (dataRows.Length == oldDocKeyList.Count && oldGroupBy == myReportingCriteria.GroupBy && oldSortBy == myReportingCriteria.SortBy && oldReportType == 1 && oldShowCriteria == myReportingCriteria.IsShowCriteria)
					{
						foreach (DataRow dataRow in dataRows)
						{
							if (!oldDocKeyList.Contains(dataRow["DocKey"].ToString()))
							{
								needToUpdateDataSource = true;
								break;
							}
						}
					}
					else
					{
						needToUpdateDataSource = true;
					}
					if (needToUpdateDataSource)
					{
						oldGroupBy = myReportingCriteria.GroupBy;
						oldSortBy = myReportingCriteria.SortBy;
						oldShowCriteria = myReportingCriteria.IsShowCriteria;
						oldDataSource = myCommand.GetDocumentListingReportDataSource(key, JournalEntryReportingCriteria);

						oldDocKeyList = new ArrayList();

						foreach (DataRow dataRow in dataRows)
						{
							oldDocKeyList.Add(dataRow["DocKey"].ToString());
						}

						oldReportType = 1;
					}

					ReportInfo reportInfo = new ReportInfo(Localizer.GetString(JournalEntryReportType.PrintJournalEntryListing), "GL_JE_LISTING_REPORT_PRINT", "GL_JE_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
					reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
					reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);

					ReportTool.PrintReport("Journal Entry Listing", oldDataSource, myDBSetting, e.DefaultReport, myCommand.ReportOption, reportInfo);
				}
				finally
				{
					Cursor.Current = oldCursor;
				}
			}
		}

		private void chkEditShowControlAccount_CheckedChanged(object sender, EventArgs e)
		{
			myReportingCriteria.ShowControlAccount = chkEditShowControlAccount.Checked;
		}

		/// <summary>
		/// Both menu items open the report designer for the named report; RefreshDesignReport
		/// controls whether they are visible.
		/// </summary>
		private void barBtnDesignDocumentStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ReportTool.DesignReport("Journal Entry Document", myDBSetting);
		}

		private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ReportTool.DesignReport("Journal Entry Listing", myDBSetting);
		}

		#endregion

		#region Event args

		/// <summary>
		/// Base class for the arguments given to script hooks; it exposes the form's own command,
		/// criteria and button panels, tab control, grid and DB setting, so script code can change
		/// the live form.
		/// </summary>
		public class FormEventArgs
		{
			private FormJournalEntryPrintListing myForm;

			public FormEventArgs(FormJournalEntryPrintListing form)
			{
				myForm = form;
			}

			public JournalEntryReportCommand Command { get { return myForm.myCommand; } }
			public PanelControl PanelCriteria { get { return myForm.panelTop; } }
			public PanelControl PanelButtons { get { return myForm.panelCenter; } }
			public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.xtraTabControl1; } }
			public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.journalEntryGrid1.GridControl; } }
			public FormJournalEntryPrintListing Form { get { return myForm; } }
			public DBSetting DBSetting { get { return myForm.myDBSetting; } }

		}
		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormJournalEntryPrintListing form)
				: base(form)
			{
			}
		}

		/// <summary>
		/// Also carries the result table, which is the form's own myDataTable, so a script change
		/// to it shows up in the grid.
		/// </summary>
		public class FormInquiryEventArgs : FormEventArgs
		{
			DataTable myResultTable;
			public FormInquiryEventArgs(FormJournalEntryPrintListing form, DataTable resultTable)
				: base(form)
			{
				myResultTable = resultTable;
			}
			public DataTable ResultTable
			{
				get { return myResultTable; }
			}
		}

		#endregion

		private void FormInitialize()
		{
			FormInitializeEventArgs args = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}

		private void journalEntryGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			// Draws the grid's group panel text with the shared GL helper.
			CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, true);
		}

		private void GridView_DoubleClick(object sender, EventArgs e)
		{
			// Drill-down needs a left-button double click on a data row plus the SYS_BHV_DRILLDOWN
			// right.
			if (!myMouseDownHelper.IsLeftMouseDown) return;
			if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) GoToDocument();
			}
		}

		private void GoToDocument()
		{
			// Reads the focused row of whichever view has focus; if no DataRow is found there, for
			// example on a group row, nothing opens.
			ColumnView columnView = (ColumnView)journalEntryGrid1.GridControl.FocusedView;
			DataRow dataRow = columnView.GetDataRow(columnView.FocusedRowHandle);
			if (dataRow != null)
			{
				string docType = "JE";
				long docKey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
				DocumentDispatcher.Open(myDBSetting, docType, docKey);
			}
		}

		/// <summary>
		/// Shows or hides both design menu items according to the TOOLS_RPT_SHOW right; it is the
		/// access-right listener, so it reruns when rights change.
		/// </summary>
		public virtual void RefreshDesignReport()
		{
			bool accessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			barBtnDesignDocumentStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(accessible);
			barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(accessible);
		}

        protected override void Dispose(bool disposing)
        {
            // Criteria are saved each time the form is disposed, before its components are
            // released, so the options in use persist to the next opening.
            SaveCriteria();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
