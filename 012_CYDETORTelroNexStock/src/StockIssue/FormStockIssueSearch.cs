/*
 * A search dialog for stock issue documents that loads matching documents into one DataTable bound
 * to a grid and returns the user's choice as document keys. A search runs either from a keyword
 * copied into each ticked field or from an advanced criteria dialog, and both paths go through
 * SearchMaster, which fills the table through StockIssueCommand. When the form is set up and after
 * each successful load, a script object receives event args that expose the form's panels, grid
 * and table. On OK, the focused row (single-select) or the ticked rows (multi-select) become
 * SelectedDocKeys. The field checkbox states are restored from a user setting in the constructor
 * and saved back in Dispose.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Stock.StockIssue {
	public class FormStockIssueSearch : DevExpress.XtraEditors.XtraForm {
		#region Private Members
		private System.ComponentModel.IContainer components;
		private StockIssueCommand myStockIssueCmd;
		private DataTable mySearchDataTable;
		private long[] mySelectedDocKeys = null;
		private string mySelectedDocNos = null;
		/// <summary>
		/// Re-entry guard that SearchMaster and Search check, so a search started while another is
		/// filling the table is ignored.
		/// </summary>
		private bool myInSearch = false;
		/// <summary>
		/// Created on the first advanced search and reused afterwards, so advanced settings carry
		/// over each time that dialog is reopened.
		/// </summary>
		private AdvancedStockIssueCriteria myCriteria = null;
		private bool myMultiSelect;
		private DBSetting myDBSetting;
		private ScriptObject myScriptObject;
		private DevExpress.XtraEditors.PanelControl panel1;
		private System.Windows.Forms.Label labelKeyWord;
		private DevExpress.XtraEditors.SimpleButton sbtnClear;
		private DevExpress.XtraEditors.SimpleButton sbtnSearch;
		private DevExpress.XtraEditors.TextEdit textEditKeyWord;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.CheckEdit checkEditDescription;
		private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
		private DevExpress.XtraEditors.CheckEdit checkEditRefDocNo;
		private DevExpress.XtraEditors.PanelControl panel3;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
		private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
		private DevExpress.XtraEditors.CheckEdit checkEditSINo;
		private StockIssueGrid stockIssueGrid1;
		#endregion

		#region Public Properties
		/// <summary>
		/// Returns the same table instance the grid and scripts work on, so callers see row
		/// deletions and ticks directly.
		/// </summary>
		public DataTable SearchDataTable {
			get {
				return mySearchDataTable;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// InitializeComponent must run first because the saved settings and grid setup write to
		/// controls it creates. A stored setting of another type makes the direct cast throw, while
		/// a missing setting (null) leaves the designer defaults.
		/// </summary>
		public FormStockIssueSearch(StockIssueCommand stockIssueCmd, DBSetting dbSetting, string caption, bool multiSelect) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			myInSearch = false;
			mySearchDataTable = new DataTable();
			myStockIssueCmd = stockIssueCmd;
			myDBSetting = dbSetting;
			myMultiSelect = multiSelect;
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockIssueSearch");
			StockIssueUICriteria uiCriteria = (StockIssueUICriteria)PersistenceUtil.LoadUserSetting("StockIssueCmd.setting");
			if (uiCriteria != null) {
				checkEditDescription.Checked = uiCriteria.Description;
				checkEditSINo.Checked = uiCriteria.DocNo;
				checkEditDocDate.Checked = uiCriteria.DocDate;
				checkEditRefDocNo.Checked = uiCriteria.RefDocNo;
            }

            stockIssueGrid1.Initialize(myDBSetting);
            this.stockIssueGrid1.GridView.DoubleClick += new EventHandler(gridViewStockIssue_DoubleClick);
            this.Tag = EnterKeyMessageFilter.NoFilter;
            // The result control is tied to the "Delete" column, the same Boolean column that
            // multi-select ticking and btnOK_Click read.
            ucSearchResult1.Initialize(stockIssueGrid1.GridView, "Delete");
            this.stockIssueGrid1.DataSource = mySearchDataTable;
            this.ucSearchResult1.ShowButtons = myMultiSelect;

            // In multi-select mode the tick column is shown first; in single-select mode
            // VisibleIndex -1 hides it and it is also kept out of the column chooser.
            stockIssueGrid1.GridView.Columns.ColumnByName("colTick").VisibleIndex = (myMultiSelect) ? 0 : -1;
            if (!myMultiSelect)
                stockIssueGrid1.GridView.Columns.ColumnByName("colTick").OptionsColumn.ShowInCustomizationForm = false;

            this.Text = caption;
            // The layout helper gets ReloadAllColumns as its callback, which reruns the keyword
            // search with all columns requested.
            new CustomizeGridLayout(myDBSetting, this.Name, stockIssueGrid1.GridView, new EventHandler(ReloadAllColumns));
			// Runs last, so the script's OnFormInitialize sees a fully configured form and grid.
			this.FormInitialize();
        }
        #endregion

        #region FormInitialize

        private void FormInitialize() {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }
        #endregion

        #region Public Properties
        public long[] SelectedDocKeys {
			get {
				return mySelectedDocKeys;
			}
		}
		public string SelectedDocNos {
			get {
				return mySelectedDocNos;
			}
		}
		#endregion

		#region btnOK_Click
		/// <summary>
		/// btnOK carries DialogResult.OK, so the dialog closes with OK unless this handler resets
		/// DialogResult to None. In single-select mode only SelectedDocKeys is set; SelectedDocNos
		/// stays null.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			if (!myMultiSelect) {
				// A negative handle means there is no focused data row, so the user is told to
				// select one and the form stays open.
				if (stockIssueGrid1.GridView.FocusedRowHandle >= 0) {
					DataRow row = stockIssueGrid1.GridView.GetDataRow(stockIssueGrid1.GridView.FocusedRowHandle); 
					mySelectedDocKeys = new long[1];
					mySelectedDocKeys[0] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				} else {
					AppMessage.ShowMessage(this, Localizer.GetString(StockIssueStringId.ShowMessage_StockIssueNotSelected));
					this.DialogResult = DialogResult.None;
					textEditKeyWord.Focus();
				}
				return;
			}

			// Get the selected rows to an array
			GridViewUtils.UpdateData(stockIssueGrid1.GridView);
			// Reads only rows whose "Delete" column is true; in multi-select mode SearchMaster adds
			// it after each successful search, and before that no row counts as selected. The
			// UpdateData call above commits any pending tick edit in the grid before this filter runs.
			DataRow[] drArray = (mySearchDataTable.Columns.IndexOf("Delete") < 0) ? new DataRow[0] : mySearchDataTable.Select("Delete = True");
            // With no ticked rows, DialogResult is reset to None so the dialog stays open after
            // the message.
            if (drArray.Length == 0) {
				AppMessage.ShowMessage(this, Localizer.GetString(StockIssueStringId.ShowMessage_StockIssueNotSelected));
				this.DialogResult = DialogResult.None;
				return;
			}
			// Builds a quoted, comma-separated list; for example, ticked rows with DocNo A1 and A2
			// give "'A1', 'A2'" and keys in the same row order.
			int i = 0;
			mySelectedDocKeys = new long[drArray.Length];
			mySelectedDocNos = "";
			foreach (DataRow row in drArray) {
				mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				if (mySelectedDocNos.Length != 0) mySelectedDocNos += ", ";
				mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
			}
		}
		#endregion

        #region DeleteDocKeys
        /// <summary>
        /// Rows.Find looks up by the table's primary key, and keys with no matching row are
        /// skipped. Delete only changes the in-memory table the grid shows.
        /// </summary>
        public void DeleteDocKeys(long[] docKeys) {
            foreach (long docKey in docKeys) {
                DataRow row = SearchDataTable.Rows.Find(docKey);
                if (row != null) {
                    row.Delete();
                }
            }
        }
        #endregion

		#region btnCancel_Click
		/// <summary>
		/// btnCancel also carries DialogResult.Cancel, so closing here reports Cancel to the
		/// caller.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
		}
		#endregion

		#region SearchMaster
		/// <summary>
		/// The grid is detached while the command refills the table, and the finally block rebinds
		/// it and restores the cursor and guard flag even on failure. After a DataAccessException,
		/// the message is shown and the method returns before the Delete column step and the
		/// OnFormLoadData script call.
		/// </summary>
		private void SearchMaster(SearchCriteria criteria, String columnSQL) {
			if (myInSearch) return;
			myInSearch = true;
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				// Commits any pending cell edit into the table before it is refilled.
				GridViewUtils.UpdateData(stockIssueGrid1.GridView);
                stockIssueGrid1.DataSource = null;
				myStockIssueCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Delete");
			} catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			} finally {
                stockIssueGrid1.DataSource = mySearchDataTable;
				Cursor.Current = cursor;
				myInSearch = false;
			}
			// The tick column is added only once, in multi-select mode, with a default of false so
			// new rows load unticked.
			if (myMultiSelect) {
				if (mySearchDataTable.Columns.IndexOf("Delete") < 0) {
					DataColumn column = new DataColumn();
					column.DataType = typeof(Boolean);
					column.AllowDBNull = true;
					column.Caption = "Delete";
					column.ColumnName = "Delete";
					column.DefaultValue = false;
					mySearchDataTable.Columns.Add(column);
				}
			}

            // Scripts receive the freshly filled table itself, so their changes appear in the
            // grid.
            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, mySearchDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// The same keyword is copied into each field whose checkbox is ticked. For example,
        /// keyword "100" with Description and DocNo ticked sets both to "100" and leaves DocDate
        /// and RefDocNo unset.
        /// </summary>
        private void Search(bool allColumns) {
			if (myInSearch) return;
			StockIssueCriteria criteria = new StockIssueCriteria();
			criteria.MatchAll = false;
			criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			if (checkEditDescription.Checked)
				criteria.Description = textEditKeyWord.Text;
			if (checkEditSINo.Checked) {
				criteria.DocNo = textEditKeyWord.Text;
			}
			if (checkEditDocDate.Checked) {
				criteria.DocDate = textEditKeyWord.Text;
			}
            if (checkEditRefDocNo.Checked) {
                criteria.RefDocNo = textEditKeyWord.Text;
            }
			// allColumns is false for a normal search and true only from the layout reload
			// callback.
			SearchMaster(criteria, stockIssueGrid1.BuildSQLColumns(allColumns));
		}
		#endregion

		#region sbtnSearch_Click
		private void sbtnSearch_Click(object sender, EventArgs e) {
			Search(false);
		}
		#endregion

		#region btnAdvSearch_Click
		private void btnAdvSearch_Click(object sender, EventArgs e) {
			if (myCriteria == null) {
				myCriteria = new AdvancedStockIssueCriteria(myDBSetting);
			}
			// KeepSearchResult is synced to the criteria before the dialog and copied back to the
			// result control only on OK. Cancel leaves both the control and the results unchanged.
			myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			using (FormAdvancedSearch dialog = new FormAdvancedSearch(myCriteria, myDBSetting)) {
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
					SearchMaster(myCriteria, stockIssueGrid1.BuildSQLColumns(false));
				}
			}
		}
		#endregion

		#region sbtnClear_Click
		/// <summary>
		/// Restores the default field set (Description, DocNo and DocDate on, RefDocNo off) without
		/// touching the current results.
		/// </summary>
		private void sbtnClear_Click(object sender, EventArgs e) {
			textEditKeyWord.Text = String.Empty;
			checkEditDescription.Checked = true;
			checkEditSINo.Checked = true;
			checkEditDocDate.Checked = true;
			checkEditRefDocNo.Checked = false;
		}
		#endregion

        #region gridViewStockIssue_DoubleClick
        /// <summary>
        /// PerformClick runs btnOK_Click together with the button's DialogResult, so a double-click
        /// behaves exactly like pressing OK.
        /// </summary>
        private void gridViewStockIssue_DoubleClick(object sender, EventArgs e) {
            btnOK.PerformClick();
        }
        #endregion

        #region ReloadAllColumns
        private void ReloadAllColumns(object sender, EventArgs e) {
            Search(true);
        }
        #endregion

        #region FormStockIssueList_Activated
        private void FormStockIssueList_Activated(object sender, EventArgs e) {
        }
        #endregion

        #region gridViewStockIssue_DrawGroupPanelEvent
        private void stockIssueGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
			TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// The checkbox states are saved on every Dispose call, whatever the disposing flag, so the
		/// next instance restores them in its constructor.
		/// </summary>
		protected override void Dispose(bool disposing) {
			StockIssueUICriteria uiCriteria = new StockIssueUICriteria();
			uiCriteria.Description = checkEditDescription.Checked;
			uiCriteria.DocNo = checkEditSINo.Checked;
			uiCriteria.DocDate = checkEditDocDate.Checked;
			uiCriteria.RefDocNo = checkEditRefDocNo.Checked;
			PersistenceUtil.SaveUserSetting(uiCriteria, "StockIssueCmd.setting");
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// AcceptButton is sbtnSearch, so Enter runs a keyword search instead of confirming; Escape
		/// maps to btnCancel.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockIssueSearch));
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditSINo = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditRefDocNo = new DevExpress.XtraEditors.CheckEdit();
			this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
			this.labelKeyWord = new System.Windows.Forms.Label();
			this.panel3 = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
			this.stockIssueGrid1 = new StockIssueGrid();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSINo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).BeginInit();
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
			this.groupBox1.Controls.Add(this.checkEditSINo);
			this.groupBox1.Controls.Add(this.checkEditDescription);
			this.groupBox1.Controls.Add(this.checkEditDocDate);
			this.groupBox1.Controls.Add(this.checkEditRefDocNo);
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditSINo
			// 
			resources.ApplyResources(this.checkEditSINo, "checkEditSINo");
			this.checkEditSINo.Name = "checkEditSINo";
			this.checkEditSINo.Properties.AccessibleDescription = resources.GetString("checkEditSINo.Properties.AccessibleDescription");
			this.checkEditSINo.Properties.AccessibleName = resources.GetString("checkEditSINo.Properties.AccessibleName");
			this.checkEditSINo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditSINo.Properties.AutoHeight")));
			this.checkEditSINo.Properties.Caption = resources.GetString("checkEditSINo.Properties.Caption");
			this.checkEditSINo.Properties.DisplayValueChecked = resources.GetString("checkEditSINo.Properties.DisplayValueChecked");
			this.checkEditSINo.Properties.DisplayValueGrayed = resources.GetString("checkEditSINo.Properties.DisplayValueGrayed");
			this.checkEditSINo.Properties.DisplayValueUnchecked = resources.GetString("checkEditSINo.Properties.DisplayValueUnchecked");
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
			// checkEditRefDocNo
			// 
			resources.ApplyResources(this.checkEditRefDocNo, "checkEditRefDocNo");
			this.checkEditRefDocNo.Name = "checkEditRefDocNo";
			this.checkEditRefDocNo.Properties.AccessibleDescription = resources.GetString("checkEditRefDocNo.Properties.AccessibleDescription");
			this.checkEditRefDocNo.Properties.AccessibleName = resources.GetString("checkEditRefDocNo.Properties.AccessibleName");
			this.checkEditRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditRefDocNo.Properties.AutoHeight")));
			this.checkEditRefDocNo.Properties.Caption = resources.GetString("checkEditRefDocNo.Properties.Caption");
			this.checkEditRefDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditRefDocNo.Properties.DisplayValueChecked");
			this.checkEditRefDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditRefDocNo.Properties.DisplayValueGrayed");
			this.checkEditRefDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditRefDocNo.Properties.DisplayValueUnchecked");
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
			// stockIssueGrid1
			// 
			resources.ApplyResources(this.stockIssueGrid1, "stockIssueGrid1");
			this.stockIssueGrid1.Name = "stockIssueGrid1";
			this.stockIssueGrid1.ShowTickColumn = true;
			this.stockIssueGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockIssueGrid_DrawGroupPanelEvent);
			this.stockIssueGrid1.DoubleClick += new System.EventHandler(this.gridViewStockIssue_DoubleClick);
			// 
			// FormStockIssueSearch
			// 
			this.AcceptButton = this.sbtnSearch;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.stockIssueGrid1);
			this.Controls.Add(this.ucSearchResult1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "FormStockIssueSearch";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.FormStockIssueList_Activated);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditSINo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

        #region Event Argument Classes
        /// <summary>
        /// Gives scripts access to the filter panel (panel1), the button panel (panel3), the grid
        /// control, the form and its DB setting.
        /// </summary>
        public class FormEventArgs {
            private FormStockIssueSearch myForm;

            public FormEventArgs(FormStockIssueSearch form) {
                myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter {
                get { return myForm.panel1; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton {
                get { return myForm.panel3; }
            }

            public DevExpress.XtraGrid.GridControl GridControl {
                get { return myForm.stockIssueGrid1.GridControl; }
            }

            public FormStockIssueSearch Form {
                get { return myForm; }
            }

            public DBSetting DBSetting {
                get { return myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormStockIssueSearch form)
                : base(form) {
            }
        }

        /// <summary>
        /// Carries the same table reference the grid is bound to, rather than a copy.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormStockIssueSearch form, DataTable gridDataTable)
                : base(form) {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable {
                get { return myGridDataTable; }
            }
        }
        #endregion
    }

    #region StockIssueUICriteria
    /// <summary>
    /// Serializable holder for the four search-field checkbox states; DocNo stores checkEditSINo.
    /// </summary>
    [Serializable()]
	public class StockIssueUICriteria {
		public bool Description;
		public bool DocNo;
		public bool DocDate;
		public bool RefDocNo;

		public StockIssueUICriteria() {
		}
	}
	#endregion
}
