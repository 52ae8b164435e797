/*
 * A WinForms user control that lists creditor accounts in a DevExpress grid and can add a checkbox
 * "Select" column for picking several accounts. Init must run once the control sits on a form;
 * FillGrid and AppendGrid then load rows through LoadData using the current Criteria. LoadData
 * asks the database only for the columns the user can see, unless told to load all. A static list
 * of live instances lets RecordUpdated and RecordDeleted push saved or deleted accounts into every
 * open grid, on each grid's own UI thread. Dispose takes the instance out of that list and drops
 * its licence listener.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Creditor {
	public class CreditorGrid : System.Windows.Forms.UserControl {
        /// <summary>
        /// Every constructed grid is added here by the constructor and removed by Dispose(true);
        /// RecordUpdated and RecordDeleted walk this list to reach each open grid.
        /// </summary>
        private static ArrayList myInstances = new ArrayList();
		private CYDETOR.Data.DBSetting myDBSetting;
		private CYDETOR.TelroNex.SearchFilter.SearchCriteria myCriteria;
		private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Remembers where the currency column sat, so SetModuleFeature can put it back when
        /// multi-currency is switched on again.
        /// </summary>
        private int myCurrencyCodeVisibleIndex;
		private FilterByAgentHelper myFilterByAgentHelper;
		/// <summary>
		/// Decides what gridView1_Layout does when a shown column has no data behind it: true
		/// reloads every column, false unbinds the grid. RecordUpdated also passes it as bAddNew,
		/// so with false only rows the grid already holds are refreshed.
		/// </summary>
		private bool myAutoReload = true; 
        private System.ComponentModel.IContainer components;
        private RepositoryItemCheckEdit repositoryItemBoolean;
        private RepositoryItemCheckEdit repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemTextEdit repositoryItemAgingOn;
        private RepositoryItemTextEdit repositoryItemStatementType;
        private GridColumn gridColumnAccountGroup;
        private GridColumn gridColumnActive;
        private GridColumn gridColumnAddress1;
        private GridColumn gridColumnAddress2;
        private GridColumn gridColumnAddress3;
        private GridColumn gridColumnAddress4;
        private GridColumn gridColumnAgent;
        private GridColumn gridColumnAgingOn;
        private GridColumn gridColumnArea;
        private GridColumn gridColumnAttention;
        private GridColumn gridColumnCode;
        private GridColumn gridColumnCompanyName;
        private GridColumn gridColumnCreatedTimeStamp;
        private GridColumn gridColumnCreatedUserID;
        private GridColumn gridColumnCreditLimit;
        private GridColumn gridColumnCreditorType;
        private GridColumn gridColumnCreditTerm;
        private GridColumn gridColumnCurrencyCode;
        private GridColumn gridColumnDesc2;
        private GridColumn gridColumnDiscountPercent;
        private GridColumn gridColumnEmail;
        private GridColumn gridColumnExemptNo;
        private GridColumn gridColumnExpiryDate;
        private GridColumn gridColumnFax1;
        private GridColumn gridColumnFax2;
        private GridColumn gridColumnGroupCompany;
        private GridColumn gridColumnLastModifiedTimeStamp;
        private GridColumn gridColumnLastModifiedUserID;
        private GridColumn gridColumnNatureOfBusiness;
        private GridColumn gridColumnOverdueLimit;
        private GridColumn gridColumnPhone1;
        private GridColumn gridColumnPhone2;
        private GridColumn gridColumnPostCode;
        private GridColumn gridColumnPriceCategory;
        private GridColumn gridColumnRegisterNo;
        private GridColumn gridColumnSelect;
        private GridColumn gridColumnStatementType;
        private GridColumn gridColumnTaxType;
        private GridColumn gridColumnWebURL;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn gridColumnCalcDiscountOnUnitPrice;
        private GridColumn gridColumnControlAccount;
        private GridColumn gridColumnOutstanding;
        private GridColumn gridColumnTaxRegisterNo;
        private GridColumn gridColumnReceiptWithholdingTaxCode;
        private GridColumn gridColumnGSTStatusVerifiedDate;
        private GridColumn gridColumnInclusiveTax;
        private RepositoryItemCheckEdit repositoryItemCheckEdit_InclusiveTax;
        private GridColumn gridColumnPaymentWithholdingTaxCode;

		public DevExpress.XtraGrid.GridControl GridControl {
			get { return gridControl1; }
		}

		public DevExpress.XtraGrid.Views.Grid.GridView GridView {
			get { return gridView1; }
		}

		/// <summary>
		/// GetDataRow gives null when nothing is focused or the handle has no data row, so callers
		/// get null rather than an exception.
		/// </summary>
		public string SelectedAccNo {
			get {
				int nSelectedRowHandle = gridView1.FocusedRowHandle;
				DataRow row = gridView1.GetDataRow(nSelectedRowHandle);
				if (row == null) {
					return null;
				} else {
					return row["AccNo"].ToString();
				}
			}
		}

		/// <summary>
		/// Reads the whole bound table, including rows hidden by a grid filter, and collects AccNo
		/// where Select is true. It returns null, not an empty array, when nothing is bound or
		/// nothing is ticked.
		/// </summary>
		public string[] AllSelectedAccNo {
			get {
				if (gridControl1.DataSource == null) return null;

				ArrayList arrList = new ArrayList();
				DataTable dataSource = (DataTable)gridControl1.DataSource;
				DataColumn columnSelect = dataSource.Columns["Select"];
				DataColumn columnAccNo = dataSource.Columns["AccNo"];
				foreach (DataRow row in dataSource.Rows) {
					// The cast needs a Select column holding real booleans, which LoadData creates
					// only in multi-select mode.
					if ((bool)row[columnSelect]) {
						arrList.Add(row[columnAccNo].ToString());
					}
				}
				string[] selectedAccNo = (string[])arrList.ToArray(typeof(string));
				if (selectedAccNo.Length > 0) {
					return selectedAccNo;
				} else {
					return null;
				}
			}
		}

		public DataTable DataSource {
			get { return (DataTable)gridControl1.DataSource; }
			set { gridControl1.DataSource = value; }
		}

		public bool AutoReload {
			get { return myAutoReload; }
			set { myAutoReload = value; }
		}

		/// <summary>
		/// The getter reads the mode back from whether the Select column is shown. Init makes every
		/// other column read-only, so turning editing on here only lets the checkboxes change. Set
		/// this before loading, because LoadData adds the Select data column only when it is true.
		/// </summary>
		public bool MultiSelect {
			get { return !(gridColumnSelect.VisibleIndex == -1); }
			set {
				bool bMulitSelect = value;
				gridView1.OptionsSelection.MultiSelect = bMulitSelect;
				gridView1.OptionsBehavior.Editable = bMulitSelect;
				gridColumnSelect.VisibleIndex = (bMulitSelect == true ? 0 : -1);
			}
		}

		public CYDETOR.TelroNex.SearchFilter.SearchCriteria Criteria {
			get {
				return myCriteria;
			}
			set {
				myCriteria = value;
			}
		}

		public CreditorGrid() {
			InitializeComponent();
			// Replaces the designer's group summary with a localized count of AccNo per group.
			gridView1.GroupSummary.Clear();
			gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			   new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "AccNo", null, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"))});

			myInstances.Add(this);
		}

        /// <summary>
        /// Shows the stored AgingOn code as text: "I" becomes the localized invoice-date label and
        /// "D" the due-date label. Any other value is shown unchanged.
        /// </summary>
        private void repositoryItemAgingOn_FormatEditValue(object sender, ConvertEditValueEventArgs e) {
            if (e.Value == null) return;

            string text = e.Value.ToString();
            if (text == "I") {
                e.Value = Localizer.GetString(ARAPStringId.Code_InvoiceDate);
            } else if (text == "D") {
                e.Value = Localizer.GetString(ARAPStringId.Code_DueDate);
            }
        }

        /// <summary>
        /// Same mapping for StatementType, where "O", "B" and "N" get localized labels and other
        /// codes pass through.
        /// </summary>
        private void repositoryItemStatementType_FormatEditValue(object sender, ConvertEditValueEventArgs e) {
            if (e.Value == null) return;

            switch (e.Value.ToString()) {
                case "O": e.Value = Localizer.GetString(ARAPStringId.Code_OpenItem); break;
                case "B": e.Value = Localizer.GetString(ARAPStringId.Code_BalanceForward); break;
                case "N": e.Value = Localizer.GetString(ARAPStringId.Code_NoStatement); break;
            }
        }

		/// <summary>
		/// Layout fires after the user moves, shows or hides columns. Select is pinned back to the
		/// first position. LoadData queried only the columns visible at that time, so a newly shown
		/// column may have no data. For example, showing Email after loading without it triggers a
		/// reload.
		/// </summary>
		private void gridView1_Layout(object sender, System.EventArgs e) {
			if (MultiSelect) {
				if (gridColumnSelect.VisibleIndex != 0) {
					gridColumnSelect.VisibleIndex = 0;
				}
			}
			if (gridControl1.DataSource == null) return;
			//Check Column Changed
			DataTable dataSource = (DataTable)gridControl1.DataSource;
			foreach (GridColumn column in gridView1.Columns) {
				if (column.VisibleIndex != -1) {
					// Select is a client-side column and is never part of the query, so it is
					// skipped here.
					if (column.FieldName == "Select") continue;
					bool bColumnExist = false;
					foreach (DataColumn colCheck in dataSource.Columns) {
						if (column.FieldName == colCheck.ColumnName) {
							bColumnExist = true;
							break;
						}
					}
					if (!bColumnExist) {
						if (myAutoReload) {
							// Loading every column means later show and hide changes find their
							// data already present and do not query again.
							FillGrid(true);
						} else {
							gridControl1.DataSource = null;
						}
						return;
					}
				}
			}
		}

		/// <summary>
		/// A single selected row is ignored, so an ordinary click does not tick a box. When several
		/// rows are selected, each is ticked; rows that leave the selection keep their tick.
		/// BeginUpdate and EndUpdate make the grid repaint once for the batch.
		/// </summary>
		private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
			int[] selectedRows = gridView1.GetSelectedRows();
			if (selectedRows == null) return;
			if (selectedRows.Length == 1) return;

			GridColumn gridColumn = gridView1.Columns["Select"];
			gridView1.BeginUpdate();
			for (int i = 0; i < selectedRows.Length; i++) {
				gridView1.SetRowCellValue(selectedRows[i], gridColumn, true);
			}
			gridView1.EndUpdate();
		}

		/// <summary>
		/// The saved layout is keyed by ParentForm.Name, so a parent form must exist. The UDF
		/// columns are set up before the layout is restored, so those columns can be placed by it
		/// too.
		/// </summary>
		public void Init(DBSetting dbSetting) {
			myDBSetting = dbSetting;
			myFilterByAgentHelper = new FilterByAgentHelper(dbSetting);
			new UDFUtil(dbSetting).SetupGrid(gridView1, "Creditor", false);
			new CustomizeGridLayout(dbSetting, this.ParentForm.Name, gridView1);

			// Captured after the layout is restored, so re-enabling multi-currency returns the
			// column to the user's chosen position.
			myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;

			FormControlUtil formControlUtil = new FormControlUtil(dbSetting, false);
			formControlUtil.AddField("DiscountPercent", "Percent");
			formControlUtil.AddField("CreditLimit", "Currency");
			formControlUtil.AddField("OverdueLimit", "Currency");
			formControlUtil.AddField("ExpiryDate", "Date");
			formControlUtil.AddField("CreatedTimeStamp", "DateTime");
			formControlUtil.AddField("LastModified", "DateTime");
			formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.AddField("GSTStatusVerifiedDate", "Date");
			formControlUtil.InitControls(this);

			// After this loop only the Select checkbox column accepts edits.
			foreach (GridColumn column in gridView1.Columns) {
				if (column.FieldName == "Select") continue;
				column.OptionsColumn.AllowEdit = false;
			}

			gridControl1.ForceInitialize();

			// Applies the current licence state once, then registers a listener that applies later
			// changes. The delegate is kept so Dispose can remove this same instance.
			SetModuleFeature(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
			myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(SetModuleFeature);
			CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
			DBRegistry registry = DBRegistry.Create(dbSetting);
			// When the registry turns tax type off, the column is hidden and also kept out of the
			// customization form. The GST-verified-date and inclusive-tax columns below are only
			// kept out of that form, not hidden.
			gridColumnTaxType.Caption = registry.GetString(new RegistryID.Misc.TaxTypeDisplayName());
			gridColumnTaxType.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
			if (!gridColumnTaxType.OptionsColumn.ShowInCustomizationForm) {
				gridColumnTaxType.Visible = false;
			}

            gridColumnGSTStatusVerifiedDate.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new RegistryID.Misc.UseTaxType());

            gridColumnInclusiveTax.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new RegistryID.Misc.UseTaxType());

		}
        
		/// <summary>
		/// When multi-currency is off, the column's current index is saved before the column is
		/// hidden. When it is on, the saved index is put back.
		/// </summary>
		private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller) {
			if (!controller.MultiCurrency.Enable) {
                myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
				gridColumnCurrencyCode.VisibleIndex = -1;
				gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
			} else {
                gridColumnCurrencyCode.VisibleIndex = myCurrencyCodeVisibleIndex;
				gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
			}
		}

		/// <summary>
		/// Builds the field list from the visible columns, or from every column when bLoadAll is
		/// set. Select and ParentAccNo are left out, and AccNo, IsActive and IsGroupCompany are
		/// added if missing. For example, visible AccNo and CompanyName request AccNo, CompanyName,
		/// IsActive and IsGroupCompany.
		/// </summary>
		private DataTable LoadData(bool bLoadAll) {
			bool bHaveAccNo = false;
			bool bHaveIsActive = false;
			bool bHaveIsGroupCompany = false;
			ArrayList columnNames = new ArrayList();
			foreach (GridColumn column in gridView1.Columns) {
				if ((column.VisibleIndex != -1 || bLoadAll) && column.FieldName != "Select" && column.FieldName != "ParentAccNo") { 
					columnNames.Add(column.FieldName);
					if (column.FieldName == "AccNo") {
						bHaveAccNo = true;
					}
					if (column.FieldName == "IsActive") {
						bHaveIsActive = true;
					}
					if (column.FieldName == "IsGroupCompany") {
						bHaveIsGroupCompany = true;
					}
				}
			}
			if (!bHaveAccNo) {
				columnNames.Add("AccNo");
			}
			if (!bHaveIsActive) {
				columnNames.Add("IsActive");
			}
			if (!bHaveIsGroupCompany) {
				columnNames.Add("IsGroupCompany");
			}

			DataTable table = CreditorDataAccess.Create(myDBSetting).LoadCreditorData((string[])columnNames.ToArray(typeof(string)), myCriteria);

			if (MultiSelect && table != null) {
				// DefaultValue covers only rows created later, and rows already loaded would hold
				// DBNull. They are set to false one by one so the bool casts elsewhere succeed.
				DataColumn colCheck = table.Columns.Add("Select", typeof(bool));
				colCheck.DefaultValue = false;
				foreach (DataRow row in table.Rows) {
					row[colCheck] = false;
				}
			}
			return table;

		}

		/// <summary>
		/// Replaces the whole data source. On failure the message is shown on the parent form and
		/// the previous data stays bound.
		/// </summary>
		public void FillGrid(bool bLoadAll) {
			try {
				gridControl1.DataSource = LoadData(bLoadAll);
			} catch (Exception error) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, error.Message);
			}
		}

		/// <summary>
		/// Ends any pending edit on the focused row first, so a just-ticked Select box is written
		/// before rows are merged.
		/// </summary>
		public void AppendGrid() {
			if (gridView1.FocusedRowHandle != GridControl.InvalidRowHandle) {
				if (gridView1.RowCount > 0 && gridView1.GetDataRow(gridView1.FocusedRowHandle) != null) {
					gridView1.GetDataRow(gridView1.FocusedRowHandle).EndEdit();
				}
			}
			try {
				// Loads only the visible columns with the current criteria. If nothing is bound
				// yet, the result is bound directly. An empty result leaves the existing table
				// untouched.
				DataTable data = LoadData(false);
				if (data != null) {
					DataTable table = (DataTable)gridControl1.DataSource;
					if (table == null || table.Rows.Count == 0) {
						gridControl1.DataSource = data;
					} else {
						if (data.Rows.Count > 0) {
							// The fresh rows carry Select = false, and Merge would overwrite the
							// user's ticks. The ticked keys are therefore saved by primary key and
							// re-applied after the merge.
							ArrayList array = null;
							DataColumn columnSelect = table.Columns["Select"];
							if (MultiSelect) {
								array = new ArrayList();
								foreach (DataRow row in table.Rows) {
									if ((bool)row[columnSelect]) {
										array.Add(row[table.PrimaryKey[0]]);
									}
								}
							}
							// The grid is unbound while the merge runs, so it does not react to
							// each row change.
							gridControl1.DataSource = null;
							DataSet set = new DataSet();
							set.Tables.Add(table);
							// Merge matches rows on the table's primary key: existing accounts are
							// updated and unknown ones appended. This code relies on PrimaryKey[0]
							// and Rows.Find.
							set.Merge(data);
							if (MultiSelect) {
								for (int nRow = 0; nRow < array.Count; nRow++) {
									DataRow row = table.Rows.Find(array[nRow]);
									row[columnSelect] = true;
								}
							}
							// Marks every merged and re-ticked row as unchanged.
							set.AcceptChanges();
							// A DataTable can belong to only one DataSet, so the table is taken
							// out before it is bound again.
							set.Tables.Remove(table);
							gridControl1.DataSource = table;
						}
					}
				}
			} catch (Exception error) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, error.Message);
			}
		}

        private delegate void OnRecordUpdatedDelegate(CYDETOR.Data.DBSetting dbSetting, string accNo, DataRow row, DataTable table, bool bAddNew, CreditorGrid grid);
        private delegate void OnRecordDeletedDelegate(string[] accNo, DataTable table);

        /// <summary>
        /// Pushes one saved account into every open grid that has data bound. Invoke runs the
        /// update on the thread that owns that grid's control.
        /// </summary>
        public static void RecordUpdated(CYDETOR.Data.DBSetting dbSetting, string accNo, DataRow row) {
            for (int n = 0; n < myInstances.Count; n++) {
                CreditorGrid grid = (CreditorGrid)myInstances[n];
                DataTable table = (DataTable)grid.GridControl.DataSource;
                if (table != null) {
                    if (grid.InvokeRequired) {
                        grid.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), new object[] { dbSetting, accNo, row, table, grid.AutoReload, grid });
                    } else {
                        OnRecordUpdated(dbSetting, accNo, row, table, grid.AutoReload, grid);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the given account numbers from every bound grid, on each grid's own thread.
        /// </summary>
        public static void RecordDeleted(string[] accNo) {
            for (int n = 0; n < myInstances.Count; n++) {
                CreditorGrid grid = (CreditorGrid)myInstances[n];
                DataTable table = (DataTable)grid.GridControl.DataSource;
                if (table != null) {
                    if (grid.InvokeRequired) {
                        grid.Invoke(new OnRecordDeletedDelegate(OnRecordDeleted), new object[] { accNo, table });
                    } else {
                        OnRecordDeleted(accNo, table);
                    }
                }
            }
        }

        /// <summary>
        /// Looks the account up by primary key. A missing row is created only when bAddNew is set.
        /// Only columns present in both tables are copied, and ParentAccNo is read from GLMast by
        /// AccNo. A null result from that query leaves the existing value.
        /// </summary>
        private static void OnRecordUpdated(DBSetting dbSetting, string accNo, DataRow row, DataTable table, bool bAddNew, CreditorGrid grid) {
            DataRow currentRow = table.Rows.Find(accNo);
            if (currentRow == null) {
                if (!bAddNew) return;
                currentRow = table.NewRow();
            }
            currentRow.BeginEdit();
            foreach (DataColumn col in table.Columns) {
                if (col.ColumnName == "ParentAccNo") {
                    object ret = dbSetting.ExecuteScalar("SELECT ParentAccNo FROM GLMast WHERE AccNo=?", new object[] { row["AccNo"].ToString() });
                    if (ret != null) {
                        currentRow["ParentAccNo"] = ret.ToString();
                    }
                } else if (row.Table.Columns.Contains(col.ColumnName)) {
                    currentRow[col.ColumnName] = row[col.ColumnName];
                }
            }
            currentRow.EndEdit();
            // A row made by NewRow is still detached after EndEdit; only such a row needs adding,
            // while an existing row is already in the table.
            if (currentRow.RowState == DataRowState.Detached) {
                table.Rows.Add(currentRow);
            }
            table.AcceptChanges();
            // Finds the row's position in the table and converts it to a grid handle, so focus
            // lands on it even when the view is sorted or grouped.
            int rowIndex = 0;
            foreach (DataRow rowFind in table.Rows) {
                if (currentRow == rowFind) break;
                rowIndex++;
            }
            grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(rowIndex);
        }

        /// <summary>
        /// Account numbers that are not in the table are skipped. AcceptChanges then removes the
        /// deleted rows from the table for good.
        /// </summary>
        private static void OnRecordDeleted(string[] accNo, DataTable table) {
            for (int n = 0; n < accNo.Length; n++) {
                DataRow row = table.Rows.Find(accNo[n]);
                if (row != null) {
                    row.Delete();
                }
            }
            table.AcceptChanges();
        }

		/// <summary>
		/// The helper exists only after Init; before that the group panel draws normally.
		/// </summary>
		private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
			if (myFilterByAgentHelper != null) {
				myFilterByAgentHelper.DrawFilterByPurchaseAgent(sender, e);
			}
		}

		/// <summary>
		/// Leaves the static list and, if Init registered it, the licence listener. This stops
		/// broadcasts and licence changes from reaching a disposed grid.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				myInstances.Remove(this);
				if (myModuleDelegate != null) {
					CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
				}
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreditorGrid));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemAgingOn = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreditTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDiscountPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLastModifiedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemStatementType = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnAccountGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnControlAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnReceiptWithholdingTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCalcDiscountOnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnGSTStatusVerifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_InclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnPaymentWithholdingTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemAgingOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemStatementType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_InclusiveTax)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBoolean,
            this.repositoryItemAgingOn,
            this.repositoryItemStatementType,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice,
            this.repositoryItemCheckEdit_InclusiveTax});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDesc2,
            this.gridColumnActive,
            this.gridColumnAddress1,
            this.gridColumnAddress2,
            this.gridColumnAddress3,
            this.gridColumnAddress4,
            this.gridColumnPostCode,
            this.gridColumnAgent,
            this.gridColumnAgingOn,
            this.gridColumnArea,
            this.gridColumnAttention,
            this.gridColumnCode,
            this.gridColumnCompanyName,
            this.gridColumnCreatedTimeStamp,
            this.gridColumnCreatedUserID,
            this.gridColumnCreditLimit,
            this.gridColumnCreditTerm,
            this.gridColumnCreditorType,
            this.gridColumnCurrencyCode,
            this.gridColumnDiscountPercent,
            this.gridColumnEmail,
            this.gridColumnExemptNo,
            this.gridColumnExpiryDate,
            this.gridColumnFax1,
            this.gridColumnFax2,
            this.gridColumnGroupCompany,
            this.gridColumnLastModifiedTimeStamp,
            this.gridColumnLastModifiedUserID,
            this.gridColumnNatureOfBusiness,
            this.gridColumnOverdueLimit,
            this.gridColumnPhone1,
            this.gridColumnPhone2,
            this.gridColumnPriceCategory,
            this.gridColumnRegisterNo,
            this.gridColumnStatementType,
            this.gridColumnTaxType,
            this.gridColumnWebURL,
            this.gridColumnSelect,
            this.gridColumnAccountGroup,
            this.gridColumnOutstanding,
            this.gridColumnControlAccount,
            this.gridColumnTaxRegisterNo,
            this.gridColumnReceiptWithholdingTaxCode,
            this.gridColumnPaymentWithholdingTaxCode,
            this.gridColumnCalcDiscountOnUnitPrice,
            this.gridColumnGSTStatusVerifiedDate,
            this.gridColumnInclusiveTax});
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridView1.GroupSummary"))), resources.GetString("gridView1.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gridView1.GroupSummary2"))), resources.GetString("gridView1.GroupSummary3"))});
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.Layout += new System.EventHandler(this.gridView1_Layout);
            // 
            // gridColumnDesc2
            // 
            resources.ApplyResources(this.gridColumnDesc2, "gridColumnDesc2");
            this.gridColumnDesc2.FieldName = "Desc2";
            this.gridColumnDesc2.Name = "gridColumnDesc2";
            // 
            // gridColumnActive
            // 
            resources.ApplyResources(this.gridColumnActive, "gridColumnActive");
            this.gridColumnActive.ColumnEdit = this.repositoryItemBoolean;
            this.gridColumnActive.FieldName = "IsActive";
            this.gridColumnActive.Name = "gridColumnActive";
            // 
            // repositoryItemBoolean
            // 
            resources.ApplyResources(this.repositoryItemBoolean, "repositoryItemBoolean");
            this.repositoryItemBoolean.Name = "repositoryItemBoolean";
            this.repositoryItemBoolean.ValueChecked = "T";
            this.repositoryItemBoolean.ValueUnchecked = "F";
            // 
            // gridColumnAddress1
            // 
            resources.ApplyResources(this.gridColumnAddress1, "gridColumnAddress1");
            this.gridColumnAddress1.FieldName = "Address1";
            this.gridColumnAddress1.Name = "gridColumnAddress1";
            // 
            // gridColumnAddress2
            // 
            resources.ApplyResources(this.gridColumnAddress2, "gridColumnAddress2");
            this.gridColumnAddress2.FieldName = "Address2";
            this.gridColumnAddress2.Name = "gridColumnAddress2";
            // 
            // gridColumnAddress3
            // 
            resources.ApplyResources(this.gridColumnAddress3, "gridColumnAddress3");
            this.gridColumnAddress3.FieldName = "Address3";
            this.gridColumnAddress3.Name = "gridColumnAddress3";
            // 
            // gridColumnAddress4
            // 
            resources.ApplyResources(this.gridColumnAddress4, "gridColumnAddress4");
            this.gridColumnAddress4.FieldName = "Address4";
            this.gridColumnAddress4.Name = "gridColumnAddress4";
            // 
            // gridColumnPostCode
            // 
            resources.ApplyResources(this.gridColumnPostCode, "gridColumnPostCode");
            this.gridColumnPostCode.FieldName = "PostCode";
            this.gridColumnPostCode.Name = "gridColumnPostCode";
            // 
            // gridColumnAgent
            // 
            resources.ApplyResources(this.gridColumnAgent, "gridColumnAgent");
            this.gridColumnAgent.FieldName = "PurchaseAgent";
            this.gridColumnAgent.Name = "gridColumnAgent";
            // 
            // gridColumnAgingOn
            // 
            resources.ApplyResources(this.gridColumnAgingOn, "gridColumnAgingOn");
            this.gridColumnAgingOn.ColumnEdit = this.repositoryItemAgingOn;
            this.gridColumnAgingOn.FieldName = "AgingOn";
            this.gridColumnAgingOn.Name = "gridColumnAgingOn";
            // 
            // repositoryItemAgingOn
            // 
            resources.ApplyResources(this.repositoryItemAgingOn, "repositoryItemAgingOn");
            this.repositoryItemAgingOn.Name = "repositoryItemAgingOn";
            this.repositoryItemAgingOn.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemAgingOn_FormatEditValue);
            // 
            // gridColumnArea
            // 
            resources.ApplyResources(this.gridColumnArea, "gridColumnArea");
            this.gridColumnArea.FieldName = "AreaCode";
            this.gridColumnArea.Name = "gridColumnArea";
            // 
            // gridColumnAttention
            // 
            resources.ApplyResources(this.gridColumnAttention, "gridColumnAttention");
            this.gridColumnAttention.FieldName = "Attention";
            this.gridColumnAttention.Name = "gridColumnAttention";
            // 
            // gridColumnCode
            // 
            resources.ApplyResources(this.gridColumnCode, "gridColumnCode");
            this.gridColumnCode.FieldName = "AccNo";
            this.gridColumnCode.Name = "gridColumnCode";
            // 
            // gridColumnCompanyName
            // 
            resources.ApplyResources(this.gridColumnCompanyName, "gridColumnCompanyName");
            this.gridColumnCompanyName.FieldName = "CompanyName";
            this.gridColumnCompanyName.Name = "gridColumnCompanyName";
            // 
            // gridColumnCreatedTimeStamp
            // 
            resources.ApplyResources(this.gridColumnCreatedTimeStamp, "gridColumnCreatedTimeStamp");
            this.gridColumnCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.gridColumnCreatedTimeStamp.Name = "gridColumnCreatedTimeStamp";
            // 
            // gridColumnCreatedUserID
            // 
            resources.ApplyResources(this.gridColumnCreatedUserID, "gridColumnCreatedUserID");
            this.gridColumnCreatedUserID.FieldName = "CreatedUserID";
            this.gridColumnCreatedUserID.Name = "gridColumnCreatedUserID";
            // 
            // gridColumnCreditLimit
            // 
            resources.ApplyResources(this.gridColumnCreditLimit, "gridColumnCreditLimit");
            this.gridColumnCreditLimit.FieldName = "CreditLimit";
            this.gridColumnCreditLimit.Name = "gridColumnCreditLimit";
            // 
            // gridColumnCreditTerm
            // 
            resources.ApplyResources(this.gridColumnCreditTerm, "gridColumnCreditTerm");
            this.gridColumnCreditTerm.FieldName = "DisplayTerm";
            this.gridColumnCreditTerm.Name = "gridColumnCreditTerm";
            // 
            // gridColumnCreditorType
            // 
            resources.ApplyResources(this.gridColumnCreditorType, "gridColumnCreditorType");
            this.gridColumnCreditorType.FieldName = "CreditorType";
            this.gridColumnCreditorType.Name = "gridColumnCreditorType";
            // 
            // gridColumnCurrencyCode
            // 
            resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
            this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
            this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
            // 
            // gridColumnDiscountPercent
            // 
            resources.ApplyResources(this.gridColumnDiscountPercent, "gridColumnDiscountPercent");
            this.gridColumnDiscountPercent.FieldName = "DiscountPercent";
            this.gridColumnDiscountPercent.Name = "gridColumnDiscountPercent";
            // 
            // gridColumnEmail
            // 
            resources.ApplyResources(this.gridColumnEmail, "gridColumnEmail");
            this.gridColumnEmail.FieldName = "EmailAddress";
            this.gridColumnEmail.Name = "gridColumnEmail";
            // 
            // gridColumnExemptNo
            // 
            resources.ApplyResources(this.gridColumnExemptNo, "gridColumnExemptNo");
            this.gridColumnExemptNo.FieldName = "ExemptNo";
            this.gridColumnExemptNo.Name = "gridColumnExemptNo";
            // 
            // gridColumnExpiryDate
            // 
            resources.ApplyResources(this.gridColumnExpiryDate, "gridColumnExpiryDate");
            this.gridColumnExpiryDate.FieldName = "ExpiryDate";
            this.gridColumnExpiryDate.Name = "gridColumnExpiryDate";
            // 
            // gridColumnFax1
            // 
            resources.ApplyResources(this.gridColumnFax1, "gridColumnFax1");
            this.gridColumnFax1.FieldName = "Fax1";
            this.gridColumnFax1.Name = "gridColumnFax1";
            // 
            // gridColumnFax2
            // 
            resources.ApplyResources(this.gridColumnFax2, "gridColumnFax2");
            this.gridColumnFax2.FieldName = "Fax2";
            this.gridColumnFax2.Name = "gridColumnFax2";
            // 
            // gridColumnGroupCompany
            // 
            resources.ApplyResources(this.gridColumnGroupCompany, "gridColumnGroupCompany");
            this.gridColumnGroupCompany.ColumnEdit = this.repositoryItemBoolean;
            this.gridColumnGroupCompany.FieldName = "IsGroupCompany";
            this.gridColumnGroupCompany.Name = "gridColumnGroupCompany";
            // 
            // gridColumnLastModifiedTimeStamp
            // 
            resources.ApplyResources(this.gridColumnLastModifiedTimeStamp, "gridColumnLastModifiedTimeStamp");
            this.gridColumnLastModifiedTimeStamp.FieldName = "LastModified";
            this.gridColumnLastModifiedTimeStamp.Name = "gridColumnLastModifiedTimeStamp";
            // 
            // gridColumnLastModifiedUserID
            // 
            resources.ApplyResources(this.gridColumnLastModifiedUserID, "gridColumnLastModifiedUserID");
            this.gridColumnLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.gridColumnLastModifiedUserID.Name = "gridColumnLastModifiedUserID";
            // 
            // gridColumnNatureOfBusiness
            // 
            resources.ApplyResources(this.gridColumnNatureOfBusiness, "gridColumnNatureOfBusiness");
            this.gridColumnNatureOfBusiness.FieldName = "NatureOfBusiness";
            this.gridColumnNatureOfBusiness.Name = "gridColumnNatureOfBusiness";
            // 
            // gridColumnOverdueLimit
            // 
            resources.ApplyResources(this.gridColumnOverdueLimit, "gridColumnOverdueLimit");
            this.gridColumnOverdueLimit.FieldName = "OverdueLimit";
            this.gridColumnOverdueLimit.Name = "gridColumnOverdueLimit";
            // 
            // gridColumnPhone1
            // 
            resources.ApplyResources(this.gridColumnPhone1, "gridColumnPhone1");
            this.gridColumnPhone1.FieldName = "Phone1";
            this.gridColumnPhone1.Name = "gridColumnPhone1";
            // 
            // gridColumnPhone2
            // 
            resources.ApplyResources(this.gridColumnPhone2, "gridColumnPhone2");
            this.gridColumnPhone2.FieldName = "Phone2";
            this.gridColumnPhone2.Name = "gridColumnPhone2";
            // 
            // gridColumnPriceCategory
            // 
            resources.ApplyResources(this.gridColumnPriceCategory, "gridColumnPriceCategory");
            this.gridColumnPriceCategory.FieldName = "PriceCategory";
            this.gridColumnPriceCategory.Name = "gridColumnPriceCategory";
            // 
            // gridColumnRegisterNo
            // 
            resources.ApplyResources(this.gridColumnRegisterNo, "gridColumnRegisterNo");
            this.gridColumnRegisterNo.FieldName = "RegisterNo";
            this.gridColumnRegisterNo.Name = "gridColumnRegisterNo";
            // 
            // gridColumnStatementType
            // 
            resources.ApplyResources(this.gridColumnStatementType, "gridColumnStatementType");
            this.gridColumnStatementType.ColumnEdit = this.repositoryItemStatementType;
            this.gridColumnStatementType.FieldName = "StatementType";
            this.gridColumnStatementType.Name = "gridColumnStatementType";
            // 
            // repositoryItemStatementType
            // 
            resources.ApplyResources(this.repositoryItemStatementType, "repositoryItemStatementType");
            this.repositoryItemStatementType.Name = "repositoryItemStatementType";
            this.repositoryItemStatementType.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemStatementType_FormatEditValue);
            // 
            // gridColumnTaxType
            // 
            resources.ApplyResources(this.gridColumnTaxType, "gridColumnTaxType");
            this.gridColumnTaxType.FieldName = "TaxType";
            this.gridColumnTaxType.Name = "gridColumnTaxType";
            // 
            // gridColumnWebURL
            // 
            resources.ApplyResources(this.gridColumnWebURL, "gridColumnWebURL");
            this.gridColumnWebURL.FieldName = "WebURL";
            this.gridColumnWebURL.Name = "gridColumnWebURL";
            // 
            // gridColumnSelect
            // 
            this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnSelect.FieldName = "Select";
            this.gridColumnSelect.Name = "gridColumnSelect";
            this.gridColumnSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnSelect.OptionsColumn.AllowMove = false;
            this.gridColumnSelect.OptionsColumn.AllowSize = false;
            this.gridColumnSelect.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumnAccountGroup
            // 
            resources.ApplyResources(this.gridColumnAccountGroup, "gridColumnAccountGroup");
            this.gridColumnAccountGroup.FieldName = "AccountGroup";
            this.gridColumnAccountGroup.Name = "gridColumnAccountGroup";
            // 
            // gridColumnOutstanding
            // 
            resources.ApplyResources(this.gridColumnOutstanding, "gridColumnOutstanding");
            this.gridColumnOutstanding.FieldName = "Outstanding";
            this.gridColumnOutstanding.Name = "gridColumnOutstanding";
            // 
            // gridColumnControlAccount
            // 
            resources.ApplyResources(this.gridColumnControlAccount, "gridColumnControlAccount");
            this.gridColumnControlAccount.FieldName = "ParentAccNo";
            this.gridColumnControlAccount.Name = "gridColumnControlAccount";
            // 
            // gridColumnTaxRegisterNo
            // 
            resources.ApplyResources(this.gridColumnTaxRegisterNo, "gridColumnTaxRegisterNo");
            this.gridColumnTaxRegisterNo.FieldName = "TaxRegisterNo";
            this.gridColumnTaxRegisterNo.Name = "gridColumnTaxRegisterNo";
            // 
            // gridColumnReceiptWithholdingTaxCode
            // 
            resources.ApplyResources(this.gridColumnReceiptWithholdingTaxCode, "gridColumnReceiptWithholdingTaxCode");
            this.gridColumnReceiptWithholdingTaxCode.FieldName = "ReceiptWithholdingTaxCode";
            this.gridColumnReceiptWithholdingTaxCode.Name = "gridColumnReceiptWithholdingTaxCode";
            // 
            // gridColumnCalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.gridColumnCalcDiscountOnUnitPrice, "gridColumnCalcDiscountOnUnitPrice");
            this.gridColumnCalcDiscountOnUnitPrice.ColumnEdit = this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
            this.gridColumnCalcDiscountOnUnitPrice.FieldName = "CalcDiscountOnUnitPrice";
            this.gridColumnCalcDiscountOnUnitPrice.Name = "gridColumnCalcDiscountOnUnitPrice";
            // 
            // repositoryItemCheckEdit_CalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice, "repositoryItemCheckEdit_CalcDiscountOnUnitPrice");
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.Name = "repositoryItemCheckEdit_CalcDiscountOnUnitPrice";
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.ValueChecked = "T";
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.ValueUnchecked = "F";
            // 
            // gridColumnGSTStatusVerifiedDate
            // 
            resources.ApplyResources(this.gridColumnGSTStatusVerifiedDate, "gridColumnGSTStatusVerifiedDate");
            this.gridColumnGSTStatusVerifiedDate.FieldName = "GSTStatusVerifiedDate";
            this.gridColumnGSTStatusVerifiedDate.Name = "gridColumnGSTStatusVerifiedDate";
            // 
            // gridColumnInclusiveTax
            // 
            resources.ApplyResources(this.gridColumnInclusiveTax, "gridColumnInclusiveTax");
            this.gridColumnInclusiveTax.ColumnEdit = this.repositoryItemCheckEdit_InclusiveTax;
            this.gridColumnInclusiveTax.FieldName = "InclusiveTax";
            this.gridColumnInclusiveTax.Name = "gridColumnInclusiveTax";
            // 
            // repositoryItemCheckEdit_InclusiveTax
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_InclusiveTax, "repositoryItemCheckEdit_InclusiveTax");
            this.repositoryItemCheckEdit_InclusiveTax.Name = "repositoryItemCheckEdit_InclusiveTax";
            this.repositoryItemCheckEdit_InclusiveTax.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_InclusiveTax.ValueChecked = "T";
            this.repositoryItemCheckEdit_InclusiveTax.ValueUnchecked = "F";
            // 
            // gridColumnPaymentWithholdingTaxCode
            // 
            resources.ApplyResources(this.gridColumnPaymentWithholdingTaxCode, "gridColumnPaymentWithholdingTaxCode");
            this.gridColumnPaymentWithholdingTaxCode.FieldName = "PaymentWithholdingTaxCode";
            this.gridColumnPaymentWithholdingTaxCode.Name = "gridColumnPaymentWithholdingTaxCode";
            // 
            // CreditorGrid
            // 
            this.Controls.Add(this.gridControl1);
            this.Name = "CreditorGrid";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemAgingOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemStatementType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_InclusiveTax)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
