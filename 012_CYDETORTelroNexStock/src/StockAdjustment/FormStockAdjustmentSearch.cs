/*
 * A search dialog over Stock Adjustment documents that fills one DataTable, shows it in the grid
 * and returns the chosen document keys to its caller. The constructor restores which fields the
 * keyword is matched against from a saved user setting, binds the grid and result control to the
 * table, and runs the form script's OnFormInitialize. The keyword button, a layout reload and the
 * advanced dialog all end in SearchMaster. SearchMaster re-queries through the command, adds a
 * boolean Delete tick column in multi-select mode and runs the script's OnFormLoadData. OK reads
 * either the focused row or every ticked row into SelectedDocKeys. Dispose saves the checkbox
 * states back.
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

namespace CYDETOR.TelroNex.Stock.StockAdjustment {
	public class FormStockAdjustmentSearch : DevExpress.XtraEditors.XtraForm {
		#region Private Members
		private System.ComponentModel.IContainer components;
		private StockAdjustmentCommand myStockAdjustmentCmd;
		private DataTable mySearchDataTable;
		/// <summary>
		/// Stays null until OK succeeds; single-select fills one element, multi-select one per
		/// ticked row.
		/// </summary>
		private long[] mySelectedDocKeys = null;
		/// <summary>
		/// Only multi-select OK fills this. It holds quoted numbers joined by commas: ticked rows
		/// A1 and A2 give 'A1', 'A2'.
		/// </summary>
		private string mySelectedDocNos = null;
		/// <summary>
		/// Reentry guard, set while SearchMaster runs, so a second search request returns at once
		/// instead of refilling the table mid-query.
		/// </summary>
		private bool myInSearch = false;
		/// <summary>
		/// Created on the first Advanced Search and then reused, so the advanced dialog reopens
		/// with the previous conditions.
		/// </summary>
		private AdvancedStockAdjustmentCriteria myCriteria = null;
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
		private StockAdjustmentGrid stockAdjustmentGrid1;
		#endregion

		#region Public Properties
		public DataTable SearchDataTable {
			get {
				return mySearchDataTable;
			}
		}
		#endregion

		#region Constructors
		public FormStockAdjustmentSearch(StockAdjustmentCommand stockAdjustmentCmd, DBSetting dbSetting, string caption, bool multiSelect) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			myInSearch = false;
			mySearchDataTable = new DataTable();
			myStockAdjustmentCmd = stockAdjustmentCmd;
			myDBSetting = dbSetting;
			myMultiSelect = multiSelect;
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockAdjustmentSearch");
			// When no setting comes back, the checkboxes keep their designer state.
			StockAdjustmentUICriteria uiCriteria = (StockAdjustmentUICriteria)PersistenceUtil.LoadUserSetting("StockAdjustmentCmd.setting");
			if (uiCriteria != null) {
				checkEditDescription.Checked = uiCriteria.Description;
				checkEditSINo.Checked = uiCriteria.DocNo;
				checkEditDocDate.Checked = uiCriteria.DocDate;
				checkEditRefDocNo.Checked = uiCriteria.RefDocNo;
            }

            stockAdjustmentGrid1.Initialize(myDBSetting);
            this.stockAdjustmentGrid1.GridView.DoubleClick += new EventHandler(gridViewStockAdjustment_DoubleClick);
            this.Tag = EnterKeyMessageFilter.NoFilter;
            // Ties the result control to the grid's Delete column, the same column name
            // SearchMaster adds as the multi-select tick.
            ucSearchResult1.Initialize(stockAdjustmentGrid1.GridView, "Delete");
            this.stockAdjustmentGrid1.DataSource = mySearchDataTable;
            this.ucSearchResult1.ShowButtons = myMultiSelect;

            // The tick column is first in multi-select mode; otherwise VisibleIndex -1 hides it,
            // and it is also kept out of the customization form so the user cannot show it again.
            stockAdjustmentGrid1.GridView.Columns.ColumnByName("colTick").VisibleIndex = (myMultiSelect) ? 0 : -1;
            if (!myMultiSelect)
                stockAdjustmentGrid1.GridView.Columns.ColumnByName("colTick").OptionsColumn.ShowInCustomizationForm = false;

            this.Text = caption;
            // Handed ReloadAllColumns, which reruns the keyword search with the full column list.
            new CustomizeGridLayout(myDBSetting, this.Name, stockAdjustmentGrid1.GridView, new EventHandler(ReloadAllColumns));
			// Runs last, so the script sees the grid, columns and caption already set up.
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
		/// btnOK's DialogResult is OK, so the dialog closes unless a branch resets it to None. In
		/// single-select mode, a focused handle below zero means no data row is focused, for
		/// example on an empty grid, and the dialog stays open on the keyword box.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			if (!myMultiSelect) {
				if (stockAdjustmentGrid1.GridView.FocusedRowHandle >= 0) {
					DataRow row = stockAdjustmentGrid1.GridView.GetDataRow(stockAdjustmentGrid1.GridView.FocusedRowHandle); 
					mySelectedDocKeys = new long[1];
					mySelectedDocKeys[0] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				} else {
					AppMessage.ShowMessage(this, Localizer.GetString(StockAdjustmentStringId.ShowMessage_RecordNotSelected));
					this.DialogResult = DialogResult.None;
					textEditKeyWord.Focus();
				}
				return;
			}

			// Get the selected rows to an array
			GridViewUtils.UpdateData(stockAdjustmentGrid1.GridView);
			DataRow[] drArray = mySearchDataTable.Select("Delete = True");
            if (drArray.Length == 0) {
				AppMessage.ShowMessage(this, Localizer.GetString(StockAdjustmentStringId.ShowMessage_RecordNotSelected));
				this.DialogResult = DialogResult.None;
				return;
			}
			int i = 0;
			mySelectedDocKeys = new long[drArray.Length];
			// Starts empty so the separator is added only between entries, never before the first.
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
        /// Looks each key up through the table's primary key and marks the matching row deleted;
        /// keys not present are skipped.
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
		private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
		}
		#endregion

		#region SearchMaster
		private void SearchMaster(SearchCriteria criteria, String columnSQL) {
			// Guard plus flag keep overlapping calls out; the finally block always clears the
			// flag.
			if (myInSearch) return;
			myInSearch = true;
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				// Commits grid edits, then detaches the grid while the command refills the table.
				// The finally block reattaches it whether or not the query succeeded.
				GridViewUtils.UpdateData(stockAdjustmentGrid1.GridView);
                stockAdjustmentGrid1.DataSource = null;
				myStockAdjustmentCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Delete");
			} catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
				// On a data access error the message is shown, and this return skips the tick
				// column and the script event. The finally block still restores the grid, cursor
				// and guard.
				return;
			} finally {
                stockAdjustmentGrid1.DataSource = mySearchDataTable;
				Cursor.Current = cursor;
				myInSearch = false;
			}
			if (myMultiSelect) {
				// Added only when missing, with default false, so the rows present when it is
				// added start unticked and a column from an earlier search is kept as it is.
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

            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, mySearchDataTable);
            // The script gets the same table the grid is bound to, so rows it changes show in the
            // grid.
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Every checked field receives the same keyword, and unchecked fields stay unset on the
        /// criteria. allColumns goes to BuildSQLColumns: the Search button passes false and
        /// ReloadAllColumns passes true.
        /// </summary>
        private void Search(bool allColumns) {
			// Checked here as well, so no criteria are built while a search is still running.
			if (myInSearch) return;
			StockAdjustmentCriteria criteria = new StockAdjustmentCriteria();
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
			SearchMaster(criteria, stockAdjustmentGrid1.BuildSQLColumns(allColumns));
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
				myCriteria = new AdvancedStockAdjustmentCriteria(myDBSetting);
			}
			// The keep-result choice flows from the result control into the dialog and, after OK,
			// back again.
			myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			using (FormAdvancedSearch dialog = new FormAdvancedSearch(myCriteria, myDBSetting)) {
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
					// Uses the reduced column list, like the Search button; only ReloadAllColumns
					// asks for all columns.
					SearchMaster(myCriteria, stockAdjustmentGrid1.BuildSQLColumns(false));
				}
			}
		}
		#endregion

		#region sbtnClear_Click
		/// <summary>
		/// Resets only the keyword and checkboxes: three fields on, Ref. Doc. No. off. It neither
		/// searches nor clears the result table.
		/// </summary>
		private void sbtnClear_Click(object sender, EventArgs e) {
			textEditKeyWord.Text = String.Empty;
			checkEditDescription.Checked = true;
			checkEditSINo.Checked = true;
			checkEditDocDate.Checked = true;
			checkEditRefDocNo.Checked = false;
		}
		#endregion

        #region gridViewStockAdjustment_DoubleClick
        private void gridViewStockAdjustment_DoubleClick(object sender, EventArgs e) {
            // Goes through the OK button, so the same validation and DialogResult handling apply
            // as for a click.
            btnOK.PerformClick();
        }
        #endregion

        #region ReloadAllColumns
        private void ReloadAllColumns(object sender, EventArgs e) {
            Search(true);
        }
        #endregion

        #region FormStockAdjustmentList_Activated
        private void FormStockAdjustmentList_Activated(object sender, EventArgs e) {
        }
        #endregion

        #region gridViewStockAdjustment_DrawGroupPanelEvent
        private void stockAdjustmentGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
			// Group panel drawing is left to the shared helper, which receives the form's
			// DBSetting.
			TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Saves the checkbox states under the same setting name the constructor loads, before
		/// components and the base are disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			StockAdjustmentUICriteria uiCriteria = new StockAdjustmentUICriteria();
			uiCriteria.Description = checkEditDescription.Checked;
			uiCriteria.DocNo = checkEditSINo.Checked;
			uiCriteria.DocDate = checkEditDocDate.Checked;
			uiCriteria.RefDocNo = checkEditRefDocNo.Checked;
			PersistenceUtil.SaveUserSetting(uiCriteria, "StockAdjustmentCmd.setting");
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
		/// The grid is added to Controls first and panel1 last. Docking runs from the last added
		/// control to the first, so panel1 takes the top, panel3 the bottom, ucSearchResult1 sits
		/// under panel1 and the grid fills the rest. AcceptButton is Search, so Enter runs a search
		/// rather than OK.
		/// </summary>
		private void InitializeComponent() {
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
			this.stockAdjustmentGrid1 = new StockAdjustmentGrid();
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
			this.btnAdvSearch.Name = "btnAdvSearch";
			this.btnAdvSearch.Click += new System.EventHandler(this.btnAdvSearch_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkEditSINo);
			this.groupBox1.Controls.Add(this.checkEditDescription);
			this.groupBox1.Controls.Add(this.checkEditDocDate);
			this.groupBox1.Controls.Add(this.checkEditRefDocNo);
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditSINo
			// 
			this.checkEditSINo.Name = "checkEditSINo";
			// 
			// checkEditDescription
			// 
			this.checkEditDescription.Name = "checkEditDescription";
			// 
			// checkEditDocDate
			// 
			this.checkEditDocDate.Name = "checkEditDocDate";
			// 
			// checkEditRefDocNo
			// 
			this.checkEditRefDocNo.Name = "checkEditRefDocNo";
			// 
			// sbtnClear
			// 
			this.sbtnClear.Name = "sbtnClear";
			this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
			// 
			// sbtnSearch
			// 
			this.sbtnSearch.Name = "sbtnSearch";
			this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
			// 
			// textEditKeyWord
			// 
			this.textEditKeyWord.Name = "textEditKeyWord";
			// 
			// labelKeyWord
			// 
			this.labelKeyWord.Name = "labelKeyWord";
			// 
			// panel3
			// 
			this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnOK);
			this.panel3.Name = "panel3";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ucSearchResult1
			// 
			this.ucSearchResult1.Appearance.Options.UseBackColor = true;
			this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.ucSearchResult1.Name = "ucSearchResult1";
			// 
			// stockAdjustmentGrid1
			// 
			this.stockAdjustmentGrid1.Name = "stockAdjustmentGrid1";
			this.stockAdjustmentGrid1.ShowTickColumn = true;
			this.stockAdjustmentGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockAdjustmentGrid_DrawGroupPanelEvent);
			this.stockAdjustmentGrid1.DoubleClick += new System.EventHandler(this.gridViewStockAdjustment_DoubleClick);
			// 
			// FormStockAdjustmentSearch
			// 
			this.AcceptButton = this.sbtnSearch;
			// Plain layout (this window has no resources): search panel on top, OK/Cancel at the
			// bottom, the result line and the list between them.
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Height = 110;
			this.labelKeyWord.Text = "Keyword";
			this.labelKeyWord.SetBounds(8, 10, 60, 20);
			this.textEditKeyWord.SetBounds(72, 8, 220, 20);
			this.sbtnSearch.Text = "Search";
			this.sbtnSearch.SetBounds(300, 6, 75, 23);
			this.sbtnClear.Text = "Clear";
			this.sbtnClear.SetBounds(380, 6, 75, 23);
			this.btnAdvSearch.Text = "Advanced Search";
			this.btnAdvSearch.SetBounds(460, 6, 120, 23);
			this.groupBox1.Text = "Search in";
			this.groupBox1.SetBounds(8, 36, 572, 66);
			this.checkEditSINo.Properties.Caption = "Doc. No.";
			this.checkEditSINo.SetBounds(8, 24, 120, 19);
			this.checkEditDocDate.Properties.Caption = "Date";
			this.checkEditDocDate.SetBounds(136, 24, 120, 19);
			this.checkEditDescription.Properties.Caption = "Description";
			this.checkEditDescription.SetBounds(264, 24, 120, 19);
			this.checkEditRefDocNo.Properties.Caption = "Ref. Doc. No.";
			this.checkEditRefDocNo.SetBounds(392, 24, 120, 19);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Height = 36;
			this.btnOK.Text = "OK";
			this.btnOK.SetBounds(8, 6, 75, 23);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.SetBounds(90, 6, 75, 23);
			this.ucSearchResult1.Dock = System.Windows.Forms.DockStyle.Top;
			this.stockAdjustmentGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ClientSize = new System.Drawing.Size(720, 520);
			this.Text = "Search Stock Adjustment";
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.stockAdjustmentGrid1);
			this.Controls.Add(this.ucSearchResult1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "FormStockAdjustmentSearch";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.FormStockAdjustmentList_Activated);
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
        /// Gives form script handlers the form's private filter and button panels, grid control and
        /// DBSetting through read-only properties.
        /// </summary>
        public class FormEventArgs {
            private FormStockAdjustmentSearch myForm;

            public FormEventArgs(FormStockAdjustmentSearch form) {
                myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter {
                get { return myForm.panel1; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton {
                get { return myForm.panel3; }
            }

            public DevExpress.XtraGrid.GridControl GridControl {
                get { return myForm.stockAdjustmentGrid1.GridControl; }
            }

            public FormStockAdjustmentSearch Form {
                get { return myForm; }
            }

            public DBSetting DBSetting {
                get { return myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormStockAdjustmentSearch form)
                : base(form) {
            }
        }

        /// <summary>
        /// Carries the search result table to OnFormLoadData after each successful query.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormStockAdjustmentSearch form, DataTable gridDataTable)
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
