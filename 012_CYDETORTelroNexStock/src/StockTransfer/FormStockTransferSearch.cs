/*
 * A modal dialog for searching stock transfer documents and picking one. The constructor restores
 * the saved keyword check boxes, binds the grid to a single DataTable and runs the
 * OnFormInitialize script hook. Quick search and advanced search each build a criteria object and
 * hand it to SearchMaster with a column list. SearchMaster detaches the grid, passes the same
 * table to the command, fires OnFormLoadData and rebinds the grid. OK stores the focused row's
 * DocKey for the caller, and Dispose writes the check box states back to the setting the
 * constructor reads.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;


using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.FilterUI;


namespace CYDETOR.TelroNex.Stock.StockTransfer {
	public class FormStockTransferSearch : DevExpress.XtraEditors.XtraForm {
		private System.ComponentModel.IContainer components = null;

		#region --> Member Variables
		private StockTransferCommand myStockTransferCmd;

		/// <summary>
		/// The grid's only data source for the form's lifetime; every search passes this same
		/// instance to the command, so SearchDataTable and script handlers always see one table.
		/// </summary>
		private DataTable mySearchDataTable;
		/// <summary>
		/// Null until OK is pressed with a focused row; from then on it holds exactly one DocKey.
		/// </summary>
		private long[] mySelectedDocKeys;
		/// <summary>
		/// Set for the duration of SearchMaster so that a re-entrant Search or SearchMaster call
		/// returns without doing anything.
		/// </summary>
		private bool myInSearch;

		/// <summary>
		/// Created on the first advanced search and kept, so later advanced searches reuse the same
		/// criteria object.
		/// </summary>
		AdvancedStockTransferCriteria myCriteria;

		private DBSetting myDBSetting;

		private ScriptObject myScriptObject;
		#endregion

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
		private DevExpress.XtraEditors.CheckEdit checkEditSTNo;
		private CYDETOR.TelroNex.Stock.StockTransfer.StockTransferGrid stockTransferGrid;

		public DataTable SearchDataTable {
			get { return mySearchDataTable; }
		}

		public FormStockTransferSearch(StockTransferCommand stockTransferCmd, string caption) {
			InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = CYDETOR.TelroNex.Application.Icon;

			myInSearch = false;

			mySearchDataTable = new DataTable();
			myStockTransferCmd = stockTransferCmd;
			myDBSetting = myStockTransferCmd.DBSetting;

			myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockTransferSearch");

			#region --- Restore Criteria
			// When nothing is loaded, the check boxes keep their designer defaults; a stored
			// object of another type would make this cast throw.
			StockTransferUICriteria uiCriteria = (StockTransferUICriteria)PersistenceUtil.LoadUserSetting("StockTransferCmd.setting");
			if (uiCriteria != null) {
				this.checkEditDescription.Checked = uiCriteria.Description;
				this.checkEditSTNo.Checked = uiCriteria.DocNo;
				this.checkEditDocDate.Checked = uiCriteria.DocDate;
				this.checkEditRefDocNo.Checked = uiCriteria.RefDocNo;
            }
            #endregion

            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

			// The grid is initialized before the table is assigned as its data source.
			stockTransferGrid.Initialize(myDBSetting);
			stockTransferGrid.DataSource = mySearchDataTable;

			// Caption
			this.Text = caption;

			// Runs last, so the script hook receives a form whose grid is already bound and whose
			// caption is set.
			this.FormInitialize();
		}

		private void FormInitialize() {
			FormInitializeEventArgs arg = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { arg.GetType() }, new object[] { arg });
		}


		public long[] SelectedDocKeys {
			get { return mySelectedDocKeys; }
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			// btnOK carries DialogResult.OK, so the dialog closes after this handler unless
			// DialogResult is reset.
			DataRow row = stockTransferGrid.GridView.GetFocusedDataRow();

			if (row != null) {
				mySelectedDocKeys = new long[1];
				mySelectedDocKeys[0] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
            }
            else {
				AppMessage.ShowMessage(this, Localizer.GetString(StockTransferStringId.ShowMessage_StockTransferNotSelected));
				// Resetting to None cancels the close that btnOK's DialogResult.OK would cause,
				// keeping the dialog open for a new search.
				this.DialogResult = DialogResult.None;
				textEditKeyWord.Focus();
			}
		}


		/// <summary>
		/// Rows.Find needs the table to have a primary key, and keys not in the table are skipped.
		/// Delete marks existing rows as Deleted rather than removing them at once.
		/// </summary>
		public void DeleteDocKeys(long[] docKeys) {
			foreach(long docKey in docKeys) {
				DataRow row = mySearchDataTable.Rows.Find(docKey);
				if (row != null) {
					row.Delete();
				}
			}
		}


		private void btnCancel_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void SearchMaster(SearchCriteria criteria, string columnSQL) {
			if (myInSearch) return;

			myInSearch = true;

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			// True when either the Year or the YearMonth column is shown. BuildSQLColumns never
			// lists these two columns, so the command is told about them through this flag.
			bool allColVisible = false;
			foreach(DevExpress.XtraGrid.Columns.GridColumn col in stockTransferGrid.GridView.Columns){ 
				if (col.FieldName == "Year" || col.FieldName == "YearMonth") {
						if (col.VisibleIndex > -1) {
							allColVisible = true; 
							break;
						}
				}
			}
			try {
				// Commits any pending grid edit before the data source is detached.
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(stockTransferGrid.GridView);
				// The grid stays unbound while the command fills the table. The finally block
				// rebinds it even when the search throws.
				stockTransferGrid.DataSource = null;
				myStockTransferCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Delete", allColVisible);

				FormLoadDataEventArgs arg = new FormLoadDataEventArgs(this, mySearchDataTable);
				myScriptObject.RunMethod("OnFormLoadData", new Type[] { arg.GetType() }, new object[] { arg });
			}
			catch(DataAccessException error) {
				AppMessage.ShowErrorMessage(this, error.Message);
			}
			finally {
				stockTransferGrid.DataSource = mySearchDataTable;

				Cursor.Current = oldCursor;

				myInSearch = false;
			}
		}


		/// <summary>
		/// Copies the one keyword into the criterion of every checked field. For example, with
		/// Description and DocNo checked and the keyword "123", both criteria get "123" and the
		/// other two get nothing.
		/// </summary>
		private void Search(bool allColumns) {
			if (myInSearch) return;

			StockTransferCriteria criteria = new StockTransferCriteria();

			criteria.MatchAll = false;
			criteria.KeepSearchResult = false;


			if (checkEditDescription.Checked) {
				criteria.Description = textEditKeyWord.Text;
			}

			if (checkEditSTNo.Checked) {
				criteria.DocNo = textEditKeyWord.Text;
			}

			if (checkEditDocDate.Checked) {
				criteria.DocDate = textEditKeyWord.Text;
			}

			if (checkEditRefDocNo.Checked) {
				criteria.RefDocNo = textEditKeyWord.Text;
			} 


			// allColumns is true only when the grid raises ReloadAllColumnsEvent.
			SearchMaster(criteria, BuildSQLColumns(allColumns));
		}

		private void sbtnSearch_Click(object sender, System.EventArgs e) {
			Search(false);
		}

		private void btnAdvSearch_Click(object sender, System.EventArgs e) {
			if (myCriteria == null) {
				myCriteria = new AdvancedStockTransferCriteria(myDBSetting);
			}
			myCriteria.KeepSearchResult = false;

			using (FormAdvancedSearch frm = new FormAdvancedSearch(myCriteria, myDBSetting)) {
				if (frm.ShowDialog(this) == DialogResult.OK) {
					// Searches only when the advanced dialog returns OK; on cancel the current
					// results stay as they are.
					SearchMaster(myCriteria, BuildSQLColumns(false));
				}
			}
		}

		/// <summary>
		/// Resets to the defaults: keyword empty, three fields checked, RefDocNo unchecked.
		/// </summary>
		private void sbtnClear_Click(object sender, System.EventArgs e) {
			textEditKeyWord.Text = string.Empty;
			checkEditDescription.Checked = true;
			checkEditSTNo.Checked = true;
			checkEditDocDate.Checked = true;
			checkEditRefDocNo.Checked = false;
		}


		/// <summary>
		/// Reuses the OK path, including the no-selection check and the close through btnOK's
		/// DialogResult.
		/// </summary>
		private void gridViewStockTransfer_DoubleClick(object sender, System.EventArgs e) {
			this.btnOK.PerformClick();
		}


		#region --> Build SQL Columns
		/// <summary>
		/// Builds the select list from A.DocKey plus A.FieldName for each column. It takes visible
		/// columns, or, when allColumns is true, also every column shown in the customization form.
		/// Columns with no field name are skipped, as are Delete, Year and YearMonth. With DocNo
		/// and DocDate visible the result is "A.DocKey, A.DocNo, A.DocDate".
		/// </summary>
		private string BuildSQLColumns(bool allColumns) {
			string sqlColumn = "A.DocKey";

			foreach (GridColumn column in stockTransferGrid.GridView.Columns.View.Columns) {
				bool hasFieldName = column.FieldName != null && column.FieldName.Length > 0;
				if (column.VisibleIndex > -1 || (allColumns && column.OptionsColumn.ShowInCustomizationForm)) {
					if (hasFieldName && column.FieldName != "Delete" && column.FieldName != "Year" && column.FieldName !="YearMonth") {
						sqlColumn += ", A." + column.FieldName;
					}
				}
			}
			sqlColumn = sqlColumn.Trim();
			return sqlColumn;
		}
		#endregion


		#region --> lsGrid Events
		/// <summary>
		/// Raised by the grid when it needs every column, so it runs a quick search that selects
		/// all customizable columns.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e) {
			Search(true);
		}

        private void FormStockTransferSearch_Activated(object sender, EventArgs e) {

        }

		private void stockTransferGrid_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e) {
			CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
		}
		#endregion


		#region --> Form Events
		/// <summary>
		/// Saves the four check box states under the file name the constructor loads, before the
		/// base disposal.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Save SearchCriteria
			StockTransferUICriteria uiCriteria = new StockTransferUICriteria();
			uiCriteria.Description = this.checkEditDescription.Checked;
			uiCriteria.DocNo = this.checkEditSTNo.Checked;
			uiCriteria.DocDate = this.checkEditDocDate.Checked;
			uiCriteria.RefDocNo = this.checkEditRefDocNo.Checked;
			CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(uiCriteria, "StockTransferCmd.setting");

			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockTransferSearch));
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditSTNo = new DevExpress.XtraEditors.CheckEdit();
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
			this.stockTransferGrid = new CYDETOR.TelroNex.Stock.StockTransfer.StockTransferGrid();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSTNo.Properties)).BeginInit();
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
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.btnAdvSearch);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.sbtnClear);
			this.panel1.Controls.Add(this.sbtnSearch);
			this.panel1.Controls.Add(this.textEditKeyWord);
			this.panel1.Controls.Add(this.labelKeyWord);
			resources.ApplyResources(this.panel1, "panel1");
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
			this.groupBox1.Controls.Add(this.checkEditSTNo);
			this.groupBox1.Controls.Add(this.checkEditDescription);
			this.groupBox1.Controls.Add(this.checkEditDocDate);
			this.groupBox1.Controls.Add(this.checkEditRefDocNo);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditSTNo
			// 
			resources.ApplyResources(this.checkEditSTNo, "checkEditSTNo");
			this.checkEditSTNo.Name = "checkEditSTNo";
			this.checkEditSTNo.Properties.Caption = resources.GetString("checkEditSTNo.Properties.Caption");
			// 
			// checkEditDescription
			// 
			resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
			this.checkEditDescription.Name = "checkEditDescription";
			this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
			// 
			// checkEditDocDate
			// 
			resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
			this.checkEditDocDate.Name = "checkEditDocDate";
			this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
			// 
			// checkEditRefDocNo
			// 
			resources.ApplyResources(this.checkEditRefDocNo, "checkEditRefDocNo");
			this.checkEditRefDocNo.Name = "checkEditRefDocNo";
			this.checkEditRefDocNo.Properties.Caption = resources.GetString("checkEditRefDocNo.Properties.Caption");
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
			// 
			// labelKeyWord
			// 
			resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
			this.labelKeyWord.Name = "labelKeyWord";
			// 
			// panel3
			// 
			this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnOK);
			resources.ApplyResources(this.panel3, "panel3");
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
			// stockTransferGrid
			// 
			resources.ApplyResources(this.stockTransferGrid, "stockTransferGrid");
			this.stockTransferGrid.Name = "stockTransferGrid";
			this.stockTransferGrid.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
			this.stockTransferGrid.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockTransferGrid_DrawGroupPanelEvent);
			// 
			// FormStockTransferSearch
			// 
			this.AcceptButton = this.sbtnSearch;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.stockTransferGrid);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "FormStockTransferSearch";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.FormStockTransferSearch_Activated);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditSTNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region --> EventArgs
		/// <summary>
		/// The base for script hook arguments; it gives scripts the filter panel, the button panel,
		/// the grid control, the form and its DBSetting.
		/// </summary>
		public class FormEventArgs {
			private FormStockTransferSearch myForm;

			public FormEventArgs(FormStockTransferSearch form) {
				myForm = form;
			}

			public DevExpress.XtraEditors.PanelControl PanelFilter {
				get { return myForm.panel1; }
			}

			public DevExpress.XtraEditors.PanelControl PanelButton {
				get { return myForm.panel3; }
			}

			public DevExpress.XtraGrid.GridControl GridControl {
				get { return myForm.stockTransferGrid.GridControl; }
			}

			public FormStockTransferSearch Form {
				get { return myForm; }
			}

			public DBSetting DBSetting {
				get { return myForm.myDBSetting; }
			}
		}

		public class FormInitializeEventArgs : FormEventArgs {
			public FormInitializeEventArgs(FormStockTransferSearch form)
				: base(form) {
			}
		}

		/// <summary>
		/// Carries the table the search has just filled. It is the same instance as
		/// SearchDataTable.
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs {
			private DataTable myGridDataTable;

			public FormLoadDataEventArgs(FormStockTransferSearch form, DataTable gridDataTable)
				: base(form) {
				myGridDataTable = gridDataTable;
			}

			public DataTable GridDataTable {
				get { return myGridDataTable; }
			}
		}
		#endregion
    }
}
