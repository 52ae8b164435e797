/*
 * A dialog for finding journal entries and handing the chosen ones back to its caller. The quick
 * search copies the keyword into each ticked field of a new JournalEntryCriteria and runs
 * SearchMaster. The advanced search edits a kept AdvancedJournalEntryCriteria in
 * FormAdvancedSearch and runs AdvancedSearch. Both searches refill the one mySearchDataTable the
 * grid is bound to, and myInSearch guards them. OK then reads the focused row, or every ticked
 * row, into SelectedDocKeys and SelectedDocNos. The three checkbox states are loaded from a user
 * setting in the constructor and saved back in Dispose.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.CommonAccounting;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	public class FormJournalEntrySearch : DevExpress.XtraEditors.XtraForm
	{
		private JournalEntryCommand myJournalEntryCmd;
		/// <summary>
		/// The shared result table: the grid shows it, both searches refill it in place, and
		/// btnOK_Click and DeleteDocKeys read or change it.
		/// </summary>
		private DataTable mySearchDataTable;
		
		private long[] mySelectedDocKeys;
		public DataTable SearchDataTable
		{ get { return mySearchDataTable; } }
		private string mySelectedDocNos;
		/// <summary>
		/// Set for the length of a search so that a search started meanwhile returns at once
		/// without running.
		/// </summary>
		private bool myInSearch;
		/// <summary>
		/// Created on the first advanced search and reused for every later one, so its values carry
		/// over from call to call.
		/// </summary>
		private AdvancedJournalEntryCriteria myCriteria;
		private bool myMultiSelect;
		private DBSetting myDBSetting;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panel1;
		private System.Windows.Forms.Label labelKeyWord;
		private DevExpress.XtraEditors.SimpleButton sbtnClear;
		private DevExpress.XtraEditors.SimpleButton sbtnSearch;
		private DevExpress.XtraEditors.TextEdit textEditKeyWord;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.CheckEdit checkEditDescription;
		private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
		private DevExpress.XtraEditors.PanelControl panel3;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
		private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
		private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
		private JournalEntryGrid journalEntryGrid1;

		public FormJournalEntrySearch(JournalEntryCommand journalEntryCmd, DBSetting dbSetting, string caption, bool multiSelect)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = Application.Icon;
			myInSearch = false;
			mySearchDataTable = new DataTable();
			myJournalEntryCmd = journalEntryCmd;
			myDBSetting = dbSetting;
			myMultiSelect = multiSelect;
			// When no setting is found (null), the checkboxes keep the states set in the designer.
			JournalEntryUICriteria uiCriteria = (JournalEntryUICriteria)PersistenceUtil.LoadUserSetting("journalEntryCmd.setting");
			if (uiCriteria != null)
			{
				checkEditDescription.Checked = uiCriteria.Description;
				checkEditDocNo.Checked = uiCriteria.DocNo;
				checkEditDocDate.Checked = uiCriteria.DocDate;
			}
			this.Tag = EnterKeyMessageFilter.NoFilter;
			journalEntryGrid1.Initialize(myDBSetting);
			journalEntryGrid1.GridView.DoubleClick += new EventHandler(gridViewMain_DoubleClick);
			ucSearchResult1.Initialize(journalEntryGrid1.GridView, "Tick");
            journalEntryGrid1.DataSource = mySearchDataTable;
			ucSearchResult1.ShowButtons = myMultiSelect;
			// In single-select mode the tick column is hidden (VisibleIndex -1) and kept out of
			// the column chooser, so the user cannot show it again.
			journalEntryGrid1.GridView.Columns.ColumnByName("colTick").VisibleIndex = myMultiSelect ? 0 : -1;
			if (!myMultiSelect)
				journalEntryGrid1.GridView.Columns.ColumnByName("colTick").OptionsColumn.ShowInCustomizationForm = false;
            
			this.Text = caption;
			// ReloadAllColumns is handed over as a callback; it reruns the quick search with all
			// columns.
			new CustomizeGridLayout(myDBSetting, this.Name, journalEntryGrid1.GridView, new EventHandler(ReloadAllColumns));
		}

		public long[] SelectedDocKeys
		{
			get { return mySelectedDocKeys; }
		}

		public string SelectedDocNos
		{
			get { return mySelectedDocNos; }
		}

		/// <summary>
		/// btnOK already carries DialogResult.OK, so setting DialogResult to None on the error
		/// paths is what keeps the dialog open. Single-select takes the DocKey of the focused row,
		/// where a handle below 0 means no row is focused. Multi-select takes every row whose Tick
		/// is true and alone fills SelectedDocNos: ticked rows with DocNo A1 and B2 give 'A1',
		/// 'B2'.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!myMultiSelect)
			{
				if (journalEntryGrid1.GridView.FocusedRowHandle >=  0)
				{
					DataRow dr = journalEntryGrid1.GridView.GetDataRow(journalEntryGrid1.GridView.FocusedRowHandle);
					mySelectedDocKeys = new long[] {CYDETOR.Data.Convert.ToInt64(dr["DocKey"])};
				}
				else
				{
					AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_StockIssueRecordsNotSelected));
					this.DialogResult = DialogResult.None;
					textEditKeyWord.Focus();
				}
			}
			else
			{
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(journalEntryGrid1.GridView);
				DataRow[] drs = mySearchDataTable.Select("Tick = True");
				if (drs.Length == 0)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_StockIssueRecordsNotSelected));
					this.DialogResult = DialogResult.None;
				}
				else
				{
					int i = 0;
					mySelectedDocKeys = new long[drs.Length];
					mySelectedDocNos = "";
					foreach (DataRow dr in drs)
					{
						mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
						if (mySelectedDocNos.Length != 0)
							mySelectedDocNos += ", ";
						mySelectedDocNos += "'" + dr["DocNo"].ToString() + "'";
					}
				}
			}
		}

		/// <summary>
		/// Rows.Find looks rows up by the table's primary key, so the table needs one set. Keys
		/// that are not in the table are skipped, and Delete only marks each row found as Deleted.
		/// </summary>
		public void DeleteDocKeys(long[] docKeys)
		{
			foreach (long docKey in docKeys)
			{
				DataRow drDel = mySearchDataTable.Rows.Find(docKey);
				if (drDel != null)
					drDel.Delete();
			}
		}
		
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// The grid is unbound while the command refills the table and rebound in finally, even
		/// after a DataAccessException. That exception is shown, and its return skips the tick
		/// column step. The Tick column is added only in multi-select mode, and only when the
		/// search left none.
		/// </summary>
		private void SearchMaster(JournalEntryCriteria criteria, string columnSQL)
		{
			if (myInSearch)
				return;
			myInSearch = true;
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(journalEntryGrid1.GridView);
                journalEntryGrid1.DataSource = null;
				myJournalEntryCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick");
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			}
			finally
			{
                journalEntryGrid1.DataSource = mySearchDataTable;
				Cursor.Current = oldCursor;
				myInSearch = false;
			}
			if (myMultiSelect &&
				mySearchDataTable.Columns.IndexOf("Tick") < 0)
			{
				DataColumn dcTick = new DataColumn();
				dcTick.DataType = typeof(bool);
				dcTick.AllowDBNull = true;
				dcTick.Caption = "";
				dcTick.ColumnName = "Tick";
				dcTick.DefaultValue = false;
				mySearchDataTable.Columns.Add(dcTick);
			}
		}

		/// <summary>
		/// Follows the same unbind, refill and rebind steps as SearchMaster, but catches
		/// AppException and adds Tick in either select mode.
		/// </summary>
		private void AdvancedSearch(AdvancedJournalEntryCriteria criteria, string columnSQL)
		{
			if (myInSearch)
				return;
			myInSearch = true;
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(journalEntryGrid1.GridView);
                journalEntryGrid1.DataSource = null;
                myJournalEntryCmd.AdvancedSearch(criteria, columnSQL, mySearchDataTable, "Tick");
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			}
			finally
			{
                journalEntryGrid1.DataSource = mySearchDataTable;
				Cursor.Current = oldCursor;
				myInSearch = false;
			}
			if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
			{
				DataColumn dcTick = new DataColumn();
				dcTick.DataType = typeof(bool);
				dcTick.DefaultValue = false;
				dcTick.AllowDBNull = true;
				dcTick.Caption = "Tick";
				dcTick.ColumnName = "Tick";
				mySearchDataTable.Columns.Add(dcTick);
				// Every existing row gets false, and AcceptChanges then clears the row states this
				// leaves, so no row shows as modified. BeginLoadData suspends notifications and
				// constraints during the loop.
				mySearchDataTable.BeginLoadData();
				try
				{
					foreach (DataRow dr in mySearchDataTable.Rows)
						dr["Tick"] = false;
					mySearchDataTable.AcceptChanges();
				}
				finally
				{
					mySearchDataTable.EndLoadData();
				}
			}
		}

		/// <summary>
		/// The same keyword goes to every ticked field, and an unticked field is left unset.
		/// allColumns is true only when reached through ReloadAllColumns; the Search button passes
		/// false.
		/// </summary>
		private void Search(bool allColumns)
		{
			if (myInSearch)
				return;
			
			JournalEntryCriteria criteria = new JournalEntryCriteria();

			criteria.MatchAll = false;
			criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			if (checkEditDescription.Checked)
				criteria.Description = textEditKeyWord.Text;
			if (checkEditDocNo.Checked)
				criteria.DocNo = textEditKeyWord.Text;
			if (checkEditDocDate.Checked)
				criteria.DocDate = textEditKeyWord.Text;
			
			SearchMaster(criteria, journalEntryGrid1.BuildSQLColumns(allColumns));
		}

		private void sbtnSearch_Click(object sender, EventArgs e)
		{
			Search(false);
		}

		/// <summary>
		/// KeepSearchResult is copied into the criteria before the dialog and back to
		/// ucSearchResult1 after OK, so a change made in either place carries over. A cancelled
		/// dialog runs no search.
		/// </summary>
		private void btnAdvSearch_Click(object sender, EventArgs e)
		{
			if (myCriteria == null)
				myCriteria = new AdvancedJournalEntryCriteria(myDBSetting);
			myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			using (FormAdvancedSearch fas = new FormAdvancedSearch(myCriteria, myDBSetting))
			{
				if (fas.ShowDialog(this) == DialogResult.OK)
				{
					ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
					AdvancedSearch(myCriteria, journalEntryGrid1.BuildSQLColumns(false));
					return;
				}
			}
		}

		/// <summary>
		/// Resets to an empty keyword with all three fields ticked, and does not run a search.
		/// </summary>
		private void sbtnClear_Click(object sender, EventArgs e)
		{
			textEditKeyWord.Text = string.Empty;
			checkEditDescription.Checked = true;
			checkEditDocNo.Checked = true;
			checkEditDocDate.Checked = true;
		}

		void ReloadAllColumns(object sender, EventArgs e)
		{
			Search(true);
		}

		/// <summary>
		/// BeginUpdate followed at once by EndUpdate makes the grid control refresh each time the
		/// form is activated.
		/// </summary>
		private void FormStockIssueList_Activated(object sender, EventArgs e)
		{
			journalEntryGrid1.GridControl.BeginUpdate();
			journalEntryGrid1.GridControl.EndUpdate();
		}

		/// <summary>
		/// Double-clicking a row acts as OK, with the same checks and messages.
		/// </summary>
		private void gridViewMain_DoubleClick(object sender, EventArgs e)
		{
			btnOK.PerformClick();
		}

		private void journalEntryGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
		{
			CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, true);
		}

		/// <summary>
		/// Saves the checkbox states under the same key the constructor loads, on every Dispose
		/// call, before components are released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			JournalEntryUICriteria uiCriteria = new JournalEntryUICriteria();
			uiCriteria.Description = checkEditDescription.Checked;
			uiCriteria.DocNo = checkEditDocNo.Checked;
			uiCriteria.DocDate = checkEditDocDate.Checked;
			PersistenceUtil.SaveUserSetting(uiCriteria, "journalEntryCmd.setting");

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormJournalEntrySearch));
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
			this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
			this.labelKeyWord = new System.Windows.Forms.Label();
			this.panel3 = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
			this.journalEntryGrid1 = new JournalEntryGrid();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.btnAdvSearch);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.sbtnClear);
			this.panel1.Controls.Add(this.sbtnSearch);
			this.panel1.Controls.Add(this.textEditKeyWord);
			this.panel1.Controls.Add(this.labelKeyWord);
			this.panel1.Name = "panel1";
			// 
			// btnAdvSearch
			// 
			resources.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
			this.btnAdvSearch.Name = "btnAdvSearch";
			this.btnAdvSearch.Click += new System.EventHandler(this.btnAdvSearch_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.checkEditDocNo);
			this.groupBox1.Controls.Add(this.checkEditDescription);
			this.groupBox1.Controls.Add(this.checkEditDocDate);
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditDocNo
			// 
			resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
			this.checkEditDocNo.Name = "checkEditDocNo";
			this.checkEditDocNo.Properties.AccessibleDescription = resources.GetString("checkEditDocNo.Properties.AccessibleDescription");
			this.checkEditDocNo.Properties.AccessibleName = resources.GetString("checkEditDocNo.Properties.AccessibleName");
			this.checkEditDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocNo.Properties.AutoHeight")));
			this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
			this.checkEditDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditDocNo.Properties.DisplayValueChecked");
			this.checkEditDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditDocNo.Properties.DisplayValueGrayed");
			this.checkEditDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocNo.Properties.DisplayValueUnchecked");
			// 
			// checkEditDescription
			// 
			resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
			this.checkEditDescription.Name = "checkEditDescription";
			this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
			this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
			this.checkEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDescription.Properties.AutoHeight")));
			this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
			this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
			this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
			this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
			// 
			// checkEditDocDate
			// 
			resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
			this.checkEditDocDate.Name = "checkEditDocDate";
			this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString("checkEditDocDate.Properties.AccessibleDescription");
			this.checkEditDocDate.Properties.AccessibleName = resources.GetString("checkEditDocDate.Properties.AccessibleName");
			this.checkEditDocDate.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocDate.Properties.AutoHeight")));
			this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
			this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
			this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
			this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
			// 
			// sbtnClear
			// 
			resources.ApplyResources(this.sbtnClear, "sbtnClear");
			this.sbtnClear.Name = "sbtnClear";
			this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
			// 
			// sbtnSearch
			// 
			resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
			this.sbtnSearch.Name = "sbtnSearch";
			this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
			// 
			// textEditKeyWord
			// 
			resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
			this.textEditKeyWord.Name = "textEditKeyWord";
			this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString("textEditKeyWord.Properties.AccessibleDescription");
			this.textEditKeyWord.Properties.AccessibleName = resources.GetString("textEditKeyWord.Properties.AccessibleName");
			this.textEditKeyWord.Properties.AutoHeight = ((bool)(resources.GetObject("textEditKeyWord.Properties.AutoHeight")));
			this.textEditKeyWord.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditKeyWord.Properties.Mask.AutoComplete")));
			this.textEditKeyWord.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.BeepOnError")));
			this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString("textEditKeyWord.Properties.Mask.EditMask");
			this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank")));
			this.textEditKeyWord.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditKeyWord.Properties.Mask.MaskType")));
			this.textEditKeyWord.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder")));
			this.textEditKeyWord.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral")));
			this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders")));
			this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat")));
			this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString("textEditKeyWord.Properties.NullValuePrompt");
			this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// labelKeyWord
			// 
			resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
			this.labelKeyWord.Name = "labelKeyWord";
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnOK);
			this.panel3.Name = "panel3";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ucSearchResult1
			// 
			resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
			this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
			this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
			this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
			this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
			this.ucSearchResult1.Appearance.Options.UseBackColor = true;
			this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.ucSearchResult1.Name = "ucSearchResult1";
			// 
			// journalEntryGrid1
			// 
			resources.ApplyResources(this.journalEntryGrid1, "journalEntryGrid1");
			this.journalEntryGrid1.Name = "journalEntryGrid1";
			this.journalEntryGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.journalEntryGrid1_DrawGroupPanelEvent);
			// 
			// FormJournalEntrySearch
			// 
			this.AcceptButton = this.sbtnSearch;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.journalEntryGrid1);
			this.Controls.Add(this.ucSearchResult1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "FormJournalEntrySearch";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.FormStockIssueList_Activated);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
	
	/// <summary>
	/// Holds the three checkbox states of FormJournalEntrySearch: saved in its Dispose and loaded
	/// in its constructor.
	/// </summary>
	[Serializable]		
	public class JournalEntryUICriteria
	{
		public bool Description;
		public bool DocNo;
		public bool DocDate;
	}
}
