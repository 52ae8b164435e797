/*
 * Shows AP payment documents in an upper grid and, in a lower grid, the documents that the focused
 * payment paid, which are reloaded whenever the focused DocKey changes. Init must run with a
 * DBSetting before FillGrid or AppendGrid, because loading uses myDBSetting and Criteria. Loading
 * builds its select list from the grid's own columns, then queries either master rows or
 * master-detail rows. It also adds a Select column when multi-select is on and a computed
 * UnappliedAmt column. A static list of live instances lets RecordUpdated and RecordDeleted push
 * saved or deleted records into every open grid, and module-controller notifications show or hide
 * the currency, project and department columns.
 */
#region Using
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP.APRefund;
using System.Text;
using DevExpress.XtraEditors;
#endregion

namespace CYDETOR.TelroNex.ARAP.APPayment {
	public class APPaymentGrid : UserControl {
		/// <summary>
		/// Each constructed grid is added here and removed in Dispose; RecordUpdated and
		/// RecordDeleted walk this list so all open grids stay in step.
		/// </summary>
		private static ArrayList myInstances = new ArrayList();
		/// <summary>
		/// When true, a layout that shows a column missing from the loaded table triggers a full
		/// reload; when false the grid is cleared instead. The same flag is passed to
		/// OnRecordUpdated as bAddNew, so a record not yet in the table is inserted only when this
		/// is true.
		/// </summary>
		private bool myAutoReload = true;
		private DBSetting myDBSetting;
		private bool myShowDetailField;
		/// <summary>
		/// DocKey whose paid documents were last loaded into the lower grid; -1 forces the next
		/// focus check to reload.
		/// </summary>
		private long myLastSelectedDocKey = -1;
		/// <summary>
		/// These saved visible positions are captured in Init and SetModuleFeature, and are
		/// restored when the matching module feature is enabled again.
		/// </summary>
		private int myCurrencyCodeVisibleIndex;
		private int myToCreditorRateVisibleIndex;
		private int myToHomeRateVisibleIndex;
		private int myLocalPaymentAmtVisibleIndex;
		private int myProjNoVisibleIndex;
		private int myProjDescVisibleIndex;
		private int myDeptNoVisibleIndex;
		private int myDeptDescVisibleIndex;
		private int myToBankRateVisibleIndex;
		private SearchFilter.SearchCriteria myCriteria;
		private ModuleControllerListenerDelegate myModuleDelegate;
		/// <summary>
		/// Splitter position as a fraction of the control height; -1 means not yet known, so the
		/// getter derives it from the current splitter.
		/// </summary>
		private float mySplitRatio = -1;
		/// <summary>
		/// True only while SetSplitPosition moves the splitter, so splitter1_SplitterMoved does not
		/// overwrite the stored ratio with the rounded pixel result.
		/// </summary>
		private bool myIsResizing;
		/// <summary>
		/// Key built from the visible summed columns; SetGroupSummary rebuilds the group summaries
		/// only when this key changes.
		/// </summary>
		private string myGroupSummaryId = "";

		private System.ComponentModel.IContainer components;
		private RepositoryItemCheckEdit repositoryItemBoolean;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private GridColumn gridColumnAmount;
		private GridColumn gridColumnCancelled;
		private GridColumn gridColumnCompanyName;
		private GridColumn gridColumnCreatedTimeStamp;
		private GridColumn gridColumnCreatedUserID;
		private GridColumn gridColumnCreditor;
		private GridColumn gridColumnCurrencyCode;
		private GridColumn gridColumnDate;
		private GridColumn gridColumnDate2;
		private GridColumn gridColumnDeptNo;
		private GridColumn gridColumnDescription;
		private GridColumn gridColumnDetailBankCharge;
		private GridColumn gridColumnDetailChequeNo;
		private GridColumn gridColumnDetailFloatDay;
		private GridColumn gridColumnDetailIsRCHQ;
		private GridColumn gridColumnDetailPaymentAmt;
		private GridColumn gridColumnDetailPaymentBy;
		private GridColumn gridColumnDetailPaymentMethod;
		private GridColumn gridColumnDetailRCHQDate;
		private GridColumn gridColumnDetailToBankRate;
		private GridColumn gridColumnKnockOffAmt;
		private GridColumn gridColumnLastModified;
		private GridColumn gridColumnLastModifiedUserID;
		private GridColumn gridColumnLocalAmount;
		private GridColumn gridColumnNo;
		private GridColumn gridColumnOrgAmt;
		private GridColumn gridColumnOutstanding;
		private GridColumn gridColumnPaidAmount;
		private GridColumn gridColumnProjNo;
		private GridColumn gridColumnPVNo;
		private GridColumn gridColumnRefundAmt;
		private GridColumn gridColumnSelect;
		private GridColumn gridColumnToCreditorRate;
		private GridColumn gridColumnToHomeRate;
		private GridColumn gridColumnType;
		private GridColumn gridColumnUnappliedAmount;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.GridControl gridControl2;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private GridColumn gridColumnBankCharge;
		private GridColumn gridColumnDocNo2;
		private GridColumn gridColumnSupplierDocNo;
		private GridColumn gridColumnYearMonth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private GridColumn gridColumnDeptDesc;
		private GridColumn gridColumnProjDesc;

		/// <summary>
		/// SetGroupSummary runs after InitializeComponent because it reads column visibility set up
		/// there.
		/// </summary>
		public APPaymentGrid() {
			InitializeComponent();
			myInstances.Add(this);
			SetGroupSummary();
		}

		public GridControl GridControl {
			get { return gridControl1; }
		}

		public DevExpress.XtraGrid.Views.Grid.GridView GridView {
			get { return gridView1; }
		}

		/// <summary>
		/// Returns -1 when the view has no rows or when the focused handle maps to no data row,
		/// such as a group row.
		/// </summary>
		public long SelectedDocKey {
			get {
				if (gridView1.RowCount == 0) return -1;
				int iIndex = gridView1.FocusedRowHandle;
				DataRow dataRow = gridView1.GetDataRow(iIndex);
				if (dataRow == null) return -1;
				return CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
			}
		}

		/// <summary>
		/// Collects the distinct DocKeys of rows whose Select box is ticked; the Hashtable drops
		/// duplicates because in detail mode one payment can span several rows. Returns null when
		/// nothing is bound or nothing is ticked. The order follows Hashtable enumeration, not grid
		/// order, and the table must hold the Select column that LoadData adds only under
		/// MultiSelect.
		/// </summary>
		public long[] AllSelectedDocKey {
			get {
				if (gridControl1.DataSource == null) return null;
				Hashtable docKeys = new Hashtable();
				Object docKey = null;
				DataTable tbl = (DataTable)gridControl1.DataSource;
				DataColumn colSelect = tbl.Columns["Select"];
				DataColumn colDocKey = tbl.Columns["DocKey"];
				foreach (DataRow row in tbl.Rows) {
					if ((bool)row[colSelect]) {
						docKey = row[colDocKey];
						if (!docKeys.ContainsKey(docKey)) docKeys.Add(docKey, null);
					}
				}
				int count = docKeys.Keys.Count;
				int i = 0;
				if (count == 0) return null;
				long[] docKeyArray = new long[count];
				foreach (Object arrayDocKey in docKeys.Keys) {
					docKeyArray[i++] = CYDETOR.Data.Convert.ToInt64(arrayDocKey);
				}
				return docKeyArray;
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
		/// The getter reads the Select column's visibility. The setter turns view editing on so the
		/// checkbox can be ticked (Init keeps every other column read-only) and pins Select to
		/// position 0 or hides it.
		/// </summary>
		public bool MultiSelect {
			get { return gridColumnSelect.VisibleIndex != -1; }

			set {
				bool bMulti = value;
				gridView1.OptionsSelection.MultiSelect = bMulti;
				gridView1.OptionsBehavior.Editable = bMulti;
				gridColumnSelect.VisibleIndex = bMulti ? 0 : -1;
			}
		}

		public SearchFilter.SearchCriteria Criteria {
			get { return myCriteria; }
			set { myCriteria = value; }
		}

		/// <summary>
		/// Detail columns are recognised by the "gridColumnDetail" substring in their name. Turning
		/// the flag on only offers them in the customization form, while turning it off also hides
		/// them. The next load then picks LoadData's master-detail path or LoadData2.
		/// </summary>
		public bool ShowDetailField {

			get { return myShowDetailField; }

			set {
				if (value != myShowDetailField) {
					myShowDetailField = value;
					// Find the detail columns
					foreach (GridColumn col in GridView.Columns) {
						if (col.Name.IndexOf("gridColumnDetail") != -1) {
							if (myShowDetailField) col.OptionsColumn.ShowInCustomizationForm = true;
							else {
								col.VisibleIndex = -1;
								col.OptionsColumn.ShowInCustomizationForm = false;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Values outside 0..1 are ignored. For example, a height of 400 with the splitter at 100
		/// gives a ratio of 0.25.
		/// </summary>
		public float SplitRatio {
			get {
				if (mySplitRatio == -1) mySplitRatio = (float)splitter1.SplitPosition / (float)this.Height;
				return mySplitRatio;
			}
			set {
				if (value < 0 || value > 1) return;
				if (mySplitRatio != value) {
					mySplitRatio = value;
					SetSplitPosition();
				}
			}
		}

		/// <summary>
		/// Keeps Select first, refreshes group summaries and then checks that every visible column
		/// except Select exists in the bound table. On the first missing column it reloads all
		/// columns with FillGrid(true), or clears the grid when AutoReload is off. It returns at
		/// once because the table has just been replaced.
		/// </summary>
		private void gridView1_Layout(object sender, EventArgs e) {
			if (MultiSelect && gridColumnSelect.VisibleIndex != 0) {
				gridColumnSelect.VisibleIndex = 0;
			}

			if (gridControl1.DataSource != null) {
				SetGroupSummary();
			}

			if (gridControl1.DataSource == null) return;

			DataTable td = (DataTable)gridControl1.DataSource;
			// Check if any visible col doesn't exist
			// Then, reload data
			foreach (GridColumn gcol in gridView1.Columns) {
				if (gcol.VisibleIndex != -1 && gcol.FieldName != "Select") {
					bool bFound = false;
					foreach (DataColumn dc in td.Columns) {
						if (gcol.FieldName == dc.ColumnName) {
							bFound = true;
							break;
						}
					}
					if (!bFound)	// AutoReload
                    {
                        if (!myAutoReload)
                            gridControl1.DataSource = null;
                        else
                            FillGrid(true);
                        return;
                    }
                }
            }
        }
		#region Multi-Select
		/// <summary>
		/// A single selected row is ignored so that a plain click does not tick anything;
		/// BeginUpdate and EndUpdate batch the repaint over all ticked rows.
		/// </summary>
		private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
			// When the user drags and selects many rows, tick the Select column of all selected rows
			int[] iRows = gridView1.GetSelectedRows();
			if (iRows == null || iRows.Length == 1) return;
			GridColumn gcSelect = gridView1.Columns["Select"];
			gridView1.BeginUpdate();
			for (int i = 0; i < iRows.Length; i++) {
				gridView1.SetRowCellValue(iRows[i], gcSelect, true);
			}
			gridView1.EndUpdate();
		}
		#endregion
		/// <summary>
		/// Selected rows keep the normal highlight. Rows with a non-empty SourceType get the info
		/// background, and rows with UnappliedAmt above zero get blue text; for example 100 paid,
		/// 60 knocked off and 0 refunded leaves 40, so the text is blue.
		/// </summary>
		private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e) {
			if (gridView1.IsRowSelected(e.RowHandle)) return;

			DataRow dr = gridView1.GetDataRow(e.RowHandle);
			if (dr == null) return;

			Boolean isFromCN = dr["SourceType"].ToString().Length > 0;		// Created from CN/DN ?
			Boolean isHasBalance = CYDETOR.Data.Convert.ToDecimal(dr["UnappliedAmt"]) > 0M;	// Unapplied Balance > 0
			if (isFromCN) {
				e.Appearance.BackColor = SystemColors.Info;
				if (isHasBalance) {
					e.Appearance.ForeColor = Color.Blue;
				}
			} else {
				if (isHasBalance) {		// Has Unapplied Balance
					e.Appearance.ForeColor = Color.Blue;
				}
			}
		}

		#region Navigator
		/// <summary>
		/// Sorting, filtering or row changes can move the focused record without a focus event, so
		/// the lower grid is rechecked here.
		/// </summary>
		private void view_ListChanged(object sender, ListChangedEventArgs e) {
			gridView1_FocusedRowChanged(null, null);
		}

		/// <summary>
		/// Clearing the cached key makes the new table's focused row reload the lower grid, even
		/// when it has the same DocKey.
		/// </summary>
		private void gridControl1_DataSourceChanged(object sender, EventArgs e) {
			myLastSelectedDocKey = -1;
			gridView1_FocusedRowChanged(null, null);
		}

		/// <summary>
		/// An edit to the focused payment clears the cache so its paid documents are read again.
		/// </summary>
		private void data_RowChanged(object sender, DataRowChangeEventArgs e) {
			if (e.Action == DataRowAction.Change &&
			CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]) == SelectedDocKey) {
				myLastSelectedDocKey = -1;
				gridView1_FocusedRowChanged(null, null);
			}
		}

		/// <summary>
		/// The lower grid reloads only when the DocKey differs from the last one. On a load error
		/// the message is shown but the key is still stored, so the same payment is not retried
		/// until focus moves away and back.
		/// </summary>
		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			long docKey = SelectedDocKey;
			if (docKey == -1) gridControl2.DataSource = null;
			else if (docKey != myLastSelectedDocKey) {
				try {
					APPaymentDataAccess dataAccess = APPaymentDataAccess.Create(myDBSetting);
					gridControl2.DataSource = dataAccess.LoadPaidDocuments(docKey);
				} catch (Exception ex) {
					AppMessage.ShowErrorMessage(ParentForm, ex.Message);
				}
			}
			myLastSelectedDocKey = docKey;
		}
		#endregion

		#region IMultiFormGrid
		/// <summary>
		/// Converts the ratio to pixels; for example a height of 500 and a ratio of 0.3 give 150.
		/// The SplitRatio getter may first derive the ratio if it is still -1.
		/// </summary>
		private void SetSplitPosition() {
			int newOffset = (int)(this.Height * SplitRatio);
			myIsResizing = true;
			splitter1.SplitPosition = newOffset;
			myIsResizing = false;
		}

		/// <summary>
		/// Reapplying the stored ratio keeps the two grids' proportions fixed as the control is
		/// resized.
		/// </summary>
		private void APPaymentGrid_Resize(object sender, EventArgs e) {
			SetSplitPosition();
		}

		/// <summary>
		/// Only user drags update the ratio, because programmatic moves happen while myIsResizing
		/// is set.
		/// </summary>
		private void splitter1_SplitterMoved(object sender, SplitterEventArgs e) {
			if (!myIsResizing) {
				mySplitRatio = (float)splitter1.SplitPosition / (float)this.Height;
			}
		}
		#endregion

		/// <summary>
		/// Needs a parent form, since ParentForm.Name keys the grid layouts. The visible indexes
		/// are captured only after the UDF and layout setup, so that they record the positions
		/// those calls leave. SetModuleFeature then applies the current module state, and the
		/// registered listener reapplies it on later changes; Dispose removes that listener.
		/// </summary>
		public void Init(DBSetting dbSetting) {
			myDBSetting = dbSetting;

			// Setup UDF
			UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
			udfUtil.SetupGrid(gridView1, "APPayment", false);

			// Populate Grid Layout List
			new XtraUtils.CustomizeGridLayout(dbSetting, ParentForm.Name, gridView1);
			new XtraUtils.CustomizeGridLayout(dbSetting, ParentForm.Name, gridView2);

			//--- Initialize grid columns ---//
			myCurrencyCodeVisibleIndex = this.gridColumnCurrencyCode.VisibleIndex;
			myToCreditorRateVisibleIndex = this.gridColumnToCreditorRate.VisibleIndex;
			myToHomeRateVisibleIndex = this.gridColumnToHomeRate.VisibleIndex;
			myLocalPaymentAmtVisibleIndex = this.gridColumnLocalAmount.VisibleIndex;
			myProjNoVisibleIndex = this.gridColumnProjNo.VisibleIndex;
			myProjDescVisibleIndex = this.gridColumnProjDesc.VisibleIndex;
			myDeptNoVisibleIndex = this.gridColumnDeptNo.VisibleIndex;
			myDeptDescVisibleIndex = this.gridColumnDeptDesc.VisibleIndex;
			myToBankRateVisibleIndex = this.gridColumnDetailToBankRate.VisibleIndex;

			XtraUtils.FormControlUtil formControlUtil = new XtraUtils.FormControlUtil(dbSetting, false);
			formControlUtil.AddField("PaymentAmt", "Currency");
			formControlUtil.AddField("LocalPaymentAmt", "Currency");
			formControlUtil.AddField("KnockOffAmt", "Currency");
			formControlUtil.AddField("BankCharge", "Currency");
			formControlUtil.AddField("RefundAmt", "Currency");
			formControlUtil.AddField("FloatDay", "Integer");
			formControlUtil.AddField("PaymentAmt2", "Currency");
			formControlUtil.AddField("ToCreditorRate", "CurrencyRate");
			formControlUtil.AddField("ToHomeRate", "CurrencyRate");
			formControlUtil.AddField("ToBankRate", "CurrencyRate");
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("CreatedTimeStamp", "DateTime");
			formControlUtil.AddField("LastModified", "DateTime");
			formControlUtil.AddField("RCHQDate", "Date");
			formControlUtil.AddField("OrgAmt", "Currency");
			formControlUtil.AddField("Outstanding", "Currency");
			formControlUtil.AddField("PaidAmt", "Currency");
			formControlUtil.AddField("UnappliedAmt", "Currency");
			formControlUtil.AddField("BankCharge2", "Currency");
			formControlUtil.InitControls(this);

			// Only the Select checkbox stays editable, even when MultiSelect makes the view
			// editable.
			foreach (GridColumn gCol in gridView1.Columns) {
				if (gCol.FieldName != "Select") {
					gCol.OptionsColumn.AllowEdit = false;
				}
			}

			gridControl1.ForceInitialize();
			SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
			myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
		}

		/// <summary>
		/// For each module that is off, the column's current position is saved before the column is
		/// hidden and removed from the customization form; for each module that is on, the saved
		/// position is restored. Detail ToBankRate is offered in customization only while detail
		/// fields are shown.
		/// </summary>
		private void SetModuleFeature(ModuleController controller) {
			if (!controller.MultiCurrency.Enable) {
				myCurrencyCodeVisibleIndex = this.gridColumnCurrencyCode.VisibleIndex;
				myToCreditorRateVisibleIndex = this.gridColumnToCreditorRate.VisibleIndex;
				myToHomeRateVisibleIndex = this.gridColumnToHomeRate.VisibleIndex;
				myLocalPaymentAmtVisibleIndex = this.gridColumnLocalAmount.VisibleIndex;
				myToBankRateVisibleIndex = this.gridColumnDetailToBankRate.VisibleIndex;

				this.gridColumnCurrencyCode.VisibleIndex = -1;
				this.gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
				this.gridColumnToCreditorRate.VisibleIndex = -1;
				this.gridColumnToCreditorRate.OptionsColumn.ShowInCustomizationForm = false;
				this.gridColumnToHomeRate.VisibleIndex = -1;
				this.gridColumnToHomeRate.OptionsColumn.ShowInCustomizationForm = false;
				this.gridColumnLocalAmount.VisibleIndex = -1;
				this.gridColumnLocalAmount.OptionsColumn.ShowInCustomizationForm = false;
				this.gridColumnDetailToBankRate.VisibleIndex = -1;
				this.gridColumnDetailToBankRate.OptionsColumn.ShowInCustomizationForm = false;
			} else {
				this.gridColumnCurrencyCode.VisibleIndex = myCurrencyCodeVisibleIndex;
				this.gridColumnToCreditorRate.VisibleIndex = myToCreditorRateVisibleIndex;
				this.gridColumnToHomeRate.VisibleIndex = myToHomeRateVisibleIndex;
				this.gridColumnLocalAmount.VisibleIndex = myLocalPaymentAmtVisibleIndex;
				this.gridColumnDetailToBankRate.VisibleIndex = myToBankRateVisibleIndex;

				this.gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
				this.gridColumnToCreditorRate.OptionsColumn.ShowInCustomizationForm = true;
				this.gridColumnToHomeRate.OptionsColumn.ShowInCustomizationForm = true;
				this.gridColumnLocalAmount.OptionsColumn.ShowInCustomizationForm = true;

				if (myShowDetailField) {
					this.gridColumnDetailToBankRate.OptionsColumn.ShowInCustomizationForm = true;
				}
			}

			if (!controller.Project.Enable) {
				myProjNoVisibleIndex = this.gridColumnProjNo.VisibleIndex;
				this.gridColumnProjNo.VisibleIndex = -1;
				this.gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = false;
				myProjDescVisibleIndex = this.gridColumnProjDesc.VisibleIndex;
				this.gridColumnProjDesc.VisibleIndex = -1;
				this.gridColumnProjDesc.OptionsColumn.ShowInCustomizationForm = false;
			} else {
				this.gridColumnProjNo.VisibleIndex = myProjNoVisibleIndex;
				this.gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = true;
				this.gridColumnProjDesc.VisibleIndex = myProjDescVisibleIndex;
				this.gridColumnProjDesc.OptionsColumn.ShowInCustomizationForm = true;
			}

			if (!controller.Department.Enable) {
				myDeptNoVisibleIndex = this.gridColumnDeptNo.VisibleIndex;
				this.gridColumnDeptNo.VisibleIndex = -1;
				this.gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = false;
				myDeptDescVisibleIndex = this.gridColumnDeptDesc.VisibleIndex;
				this.gridColumnDeptDesc.VisibleIndex = -1;
				this.gridColumnDeptDesc.OptionsColumn.ShowInCustomizationForm = false;
			} else {
				this.gridColumnDeptNo.VisibleIndex = myDeptNoVisibleIndex;
				this.gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = true;
				this.gridColumnDeptDesc.VisibleIndex = myDeptDescVisibleIndex;
				this.gridColumnDeptDesc.OptionsColumn.ShowInCustomizationForm = true;
			}
		}

		/// <summary>
		/// Binding the new table fires gridControl1_DataSourceChanged, which resets the lower grid.
		/// The handlers are then attached to the new table and to its view's DataView so that row
		/// edits and list changes refresh the lower grid. Errors are shown, not thrown.
		/// </summary>
		public void FillGrid(bool bLoadAll) {
			try {
				DataTable dtGrid = LoadData(bLoadAll);
				gridControl1.DataSource = dtGrid;
				dtGrid.RowChanged += new DataRowChangeEventHandler(data_RowChanged);
				((DataView)gridView1.DataSource).ListChanged += new ListChangedEventHandler(view_ListChanged);
			} catch (Exception e) {
				AppMessage.ShowErrorMessage(ParentForm, e.Message);
			}
		}
		/// <summary>
		/// In detail mode the query joins master alias A with detail alias B, so the master amount
		/// is qualified as A.PaymentAmt and the detail amount is renamed PaymentAmt2. Hidden
		/// columns are skipped unless bLoadAll is set. Columns absent from the customization form
		/// (Select, disabled modules, detail columns) are always skipped, and so is UnappliedAmt,
		/// which is computed locally. YearMonth is built in SQL as a date in style 102 (yyyy.mm.dd)
		/// cut to seven characters, which keeps year and month.
		/// </summary>
		private DataTable LoadData(bool bLoadAll) {
			if (!myShowDetailField) {
				return LoadData2(bLoadAll);
			}

			// Find the specified columns from grid
			Boolean bFoundDetailField = false;
			Boolean bFoundPaymentAmt = false;
			bool bFoundKnockOff = false;
			bool bFoundRefund = false;
			ArrayList columnStringList = new ArrayList();

			foreach (GridColumn col in GridView.Columns) {
				if ((col.VisibleIndex == -1 && bLoadAll == false) || col.OptionsColumn.ShowInCustomizationForm == false || col.FieldName == "UnappliedAmt") continue;
				if (col.FieldName == "PaymentAmt") {
					columnStringList.Add("A.PaymentAmt");
					bFoundPaymentAmt = true;
				} else if (col.FieldName == "PaymentAmt2") {
					columnStringList.Add("B.PaymentAmt AS PaymentAmt2");
				} else if (col.FieldName == "YearMonth") {
					columnStringList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
				} else if (!columnStringList.Contains(col.FieldName)) {
					columnStringList.Add(col.FieldName);
				}
				if (col.FieldName == "KnockOffAmt") bFoundKnockOff = true;
				else if (col.FieldName == "RefundAmt") bFoundRefund = true;
				if (col.Name.IndexOf("gridColumnDetail") != -1) bFoundDetailField = true;
			}

			// These three amounts are always fetched because the UnappliedAmt expression needs
			// them, and SourceType is always fetched because RowCellStyle reads it.
			if (!bFoundPaymentAmt) columnStringList.Add("A.PaymentAmt");
			if (!bFoundKnockOff) columnStringList.Add("KnockOffAmt");
			if (!bFoundRefund) columnStringList.Add("RefundAmt");
			columnStringList.Add("SourceType");
			columnStringList.Add("SourceKey");

			columnStringList.Add("A.DocKey");
			// DtlKey is added only when a detail column is present, because only then does the
			// result hold one row per detail line.
			if (bFoundDetailField) columnStringList.Add("DtlKey");

			APPaymentDataAccess dataAccess = APPaymentDataAccess.Create(myDBSetting);
			DataTable pResult = dataAccess.LoadAPPaymentMasterDetailData((string[])columnStringList.ToArray(typeof(string)), "A", "B", Criteria);
			// Every row gets an explicit false so the bool casts in AllSelectedDocKey and
			// AppendGrid never meet DBNull.
			if (MultiSelect && pResult != null && pResult.Columns["Select"] == null) {
				DataColumn colSelect = pResult.Columns.Add("Select", typeof(bool));
				colSelect.DefaultValue = false;
				foreach (DataRow row in pResult.Rows)
					row[colSelect] = false;
			}
			if (pResult != null) {
				// The expression column recomputes on every change; for example 100 - 30 - 15
				// gives 25.
				pResult.Columns.Add("UnappliedAmt", System.Type.GetType("System.Decimal"), "PaymentAmt-KnockoffAmt-RefundAmt");
			}
			return pResult;
		}

		/// <summary>
		/// Master-only variant of LoadData: it uses unqualified names and has no PaymentAmt2 alias
		/// or DtlKey. It applies the same skip rules and adds the same forced amount, SourceType
		/// and DocKey columns.
		/// </summary>
		private DataTable LoadData2(bool bLoadAll) {
			ArrayList columnStringList = new ArrayList();

			// Find the specified columns from grid
			bool bFoundPaymentAmt = false;
			bool bFoundKnockOff = false;
			bool bFoundRefund = false;
			foreach (GridColumn col in GridView.Columns) {
				if ((col.VisibleIndex == -1 && bLoadAll == false) || col.OptionsColumn.ShowInCustomizationForm == false || col.FieldName == "UnappliedAmt") continue;
				if (col.FieldName == "YearMonth") {
					columnStringList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
				} else {
					if (col.FieldName == "KnockOffAmt") bFoundKnockOff = true;
					else if (col.FieldName == "PaymentAmt") bFoundPaymentAmt = true;
					else if (col.FieldName == "RefundAmt") bFoundRefund = true;
					if (!columnStringList.Contains(col.FieldName)) {
						columnStringList.Add(col.FieldName);
					}
				}
			}
			if (!bFoundPaymentAmt) columnStringList.Add("PaymentAmt");
			if (!bFoundKnockOff) columnStringList.Add("KnockOffAmt");
			if (!bFoundRefund) columnStringList.Add("RefundAmt");
			columnStringList.Add("SourceType");
			columnStringList.Add("SourceKey");

			columnStringList.Add("DocKey");

			APPaymentDataAccess dataAccess = APPaymentDataAccess.Create(myDBSetting);
			DataTable pResult = dataAccess.LoadAPPaymentData((string[])columnStringList.ToArray(typeof(string)), myCriteria);
			if (MultiSelect && pResult != null && pResult.Columns["Select"] == null) {
				DataColumn colSelect = pResult.Columns.Add("Select", typeof(bool));
				colSelect.DefaultValue = false;
				foreach (DataRow row in pResult.Rows)
					row[colSelect] = false;
			}
			if (pResult != null) {
				pResult.Columns.Add("UnappliedAmt", System.Type.GetType("System.Decimal"), "PaymentAmt-KnockoffAmt-RefundAmt");
			}
			return pResult;
		}

		/// <summary>
		/// Commits any pending edit on the focused row first so that a just-ticked Select box is
		/// not lost. New data replaces the grid when nothing is loaded or when the primary key
		/// column differs, for example after a switch between detail and master mode. Otherwise the
		/// ticked keys are remembered and the grid is unbound. The new rows are merged by primary
		/// key through a temporary DataSet, which overwrites matching rows (including Select), so
		/// the ticks are then reapplied. The table is finally removed from the DataSet so it can be
		/// rebound and merged again next time.
		/// </summary>
		public void AppendGrid() {
			if (this.GridView.FocusedRowHandle != GridControl.InvalidRowHandle && this.GridView.RowCount > 0 && this.GridView.GetDataRow(this.GridView.FocusedRowHandle) != null) {
				this.GridView.GetDataRow(this.GridView.FocusedRowHandle).EndEdit();
			}
			try {
				DataTable appendData = LoadData(false);
				if (appendData != null) {
					DataTable viewData = (DataTable)gridControl1.DataSource;
					if (viewData == null || viewData.Rows.Count == 0 || viewData.PrimaryKey[0].ColumnName != appendData.PrimaryKey[0].ColumnName)
					{
						gridControl1.DataSource = appendData;
						appendData.RowChanged += new DataRowChangeEventHandler(data_RowChanged);
						((DataView)gridView1.DataSource).ListChanged += new ListChangedEventHandler(view_ListChanged);
					}
					else if (appendData.Rows.Count > 0) {
						ArrayList pKeySelected = null;
						DataColumn colSelect = viewData.Columns["Select"];
						if (MultiSelect) {
							pKeySelected = new ArrayList();
							foreach (DataRow row in viewData.Rows) {
								if ((bool)row[colSelect])
									pKeySelected.Add(row[viewData.PrimaryKey[0]]);
							}
						}
						gridControl1.DataSource = null;

						DataSet ds = new DataSet();
						ds.Tables.Add(viewData);
						ds.Merge(appendData);
						if (MultiSelect) {
							for (int i = 0; i < pKeySelected.Count; i++) {
								viewData.Rows.Find(pKeySelected[i])[colSelect] = true;
							}
						}
						ds.AcceptChanges();
						ds.Tables.Remove(viewData);
						gridControl1.DataSource = viewData;
					}
				}
			} catch (Exception e) {
				AppMessage.ShowErrorMessage(ParentForm, e.Message);
			}
		}

		#region Data table updated and deleted
		/// <summary>
		/// Pushes a saved record into each registered grid that has a bound table, using Invoke to
		/// run on the control's UI thread when called from another thread.
		/// </summary>
		public static void RecordUpdated(DataRow row) {
			for (int i = 0; i < myInstances.Count; i++) {
				APPaymentGrid control = (APPaymentGrid)myInstances[i];
				DataTable table = (DataTable)control.GridControl.DataSource;
				if (table != null) {
					if (control.InvokeRequired)
						control.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), row, table, control.AutoReload, control);
					else
						OnRecordUpdated(row, table, control.AutoReload, control);
				}
			}
		}

		/// <summary>
		/// Same fan-out as RecordUpdated, for deleted DocKeys.
		/// </summary>
		public static void RecordDeleted(long[] docKeys) {
			for (int i = 0; i < myInstances.Count; i++) {
				APPaymentGrid control = (APPaymentGrid)myInstances[i];
				DataTable table = (DataTable)control.GridControl.DataSource;
				if (table != null) {
					if (control.InvokeRequired)
						control.Invoke(new OnRecordDeletedDelegate(OnRecordDeleted), docKeys, table);
					else
						OnRecordDeleted(docKeys, table);
				}
			}
		}

		private delegate void OnRecordUpdatedDelegate(DataRow row, DataTable table, Boolean bAddNew, APPaymentGrid grid);
		/// <summary>
		/// When the primary key is not DocKey (detail mode), every row with the matching DocKey is
		/// updated; otherwise Rows.Find locates the single row. A missing record is added only when
		/// bAddNew is set. Columns are copied by name where both tables have them, and YearMonth is
		/// recomputed from DocDate as "yyyy.MM" to match the SQL form, with ReadOnly cleared first
		/// so the write succeeds. Focus moves to each touched row by finding its index in
		/// table.Rows and mapping that to a view handle. AcceptChanges leaves the rows Unchanged.
		/// </summary>
		private static void OnRecordUpdated(DataRow row, DataTable table, Boolean bAddNew, APPaymentGrid grid) {
			ArrayList foundRows = new ArrayList();
			// Check primary key
			if (table.PrimaryKey[0].ColumnName != "DocKey") {
				DataColumn docKeyCol = table.Columns["DocKey"];
				long pDocKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				foreach (DataRow updateRow in table.Rows) {
					if (CYDETOR.Data.Convert.ToInt64(updateRow[docKeyCol]) == pDocKey)
						foundRows.Add(updateRow);
				}
			} else {
				DataRow updatedRow = table.Rows.Find(row["DocKey"]);
				if (updatedRow != null) foundRows.Add(updatedRow);
			}
			if (foundRows.Count == 0) {
				if (!bAddNew) return;
				DataRow newRow = table.NewRow();
				newRow.BeginEdit();
				foreach (DataColumn col in table.Columns) {
					if (row.Table.Columns.Contains(col.ColumnName))
						newRow[col.ColumnName] = row[col.ColumnName];
					if (col.ColumnName == "YearMonth") {
						table.Columns["YearMonth"].ReadOnly = false;
						newRow["YearMonth"] = ((DateTime) row["DocDate"]).ToString("yyyy.MM");
					}
				}
				newRow.EndEdit();
				table.Rows.Add(newRow);
				int i = 0;
				foreach (DataRow tempRow in table.Rows) {
					if (newRow == tempRow) break;
					++i;
				}
				grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(i);
			} else {
				for (int x = 0; x < foundRows.Count; x++) {
					DataRow updatedRow = (DataRow)foundRows[x];
					updatedRow.BeginEdit();
					foreach (DataColumn col in table.Columns) {
						if (row.Table.Columns.Contains(col.ColumnName))
							updatedRow[col.ColumnName] = row[col.ColumnName];
						if (col.ColumnName == "YearMonth") {
							table.Columns["YearMonth"].ReadOnly = false;
							updatedRow["YearMonth"] = ((DateTime) row["DocDate"]).ToString("yyyy.MM");
						}
					}
					updatedRow.EndEdit();
					int i = 0;
					foreach (DataRow tempRow in table.Rows) {
						if (updatedRow == tempRow) break;
						++i;
					}
					grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(i);
				}
			}
			table.AcceptChanges();
		}

		private delegate void OnRecordDeletedDelegate(long[] docKeys, DataTable table);
		/// <summary>
		/// Delete only marks rows, so enumerating table.Rows while deleting is allowed.
		/// Already-deleted rows are skipped because reading their values throws. AcceptChanges then
		/// physically removes them.
		/// </summary>
		private static void OnRecordDeleted(long[] docKeys, DataTable table) {
			if (table.PrimaryKey[0].ColumnName != "DocKey") {
				DataColumn docKeyCol = table.Columns["DocKey"];
				for (int i = 0; i < docKeys.Length; i++) {
					foreach (DataRow updateRow in table.Rows) {
						if (updateRow.RowState != DataRowState.Deleted &&
						CYDETOR.Data.Convert.ToInt64(updateRow[docKeyCol]) == docKeys[i])
							updateRow.Delete();
					}
				}
			} else {
				for (int i = 0; i < docKeys.Length; i++) {
					DataRow deletedRow = table.Rows.Find(docKeys[i]);
					if (deletedRow != null) deletedRow.Delete();
				}
			}
			table.AcceptChanges();
		}
		#endregion

		/// <summary>
		/// Reads the document type from column 0 and the DocKey from column 6 by position, so the
		/// column order returned by LoadPaidDocuments must keep these places, with column 6 holding
		/// Int64.
		/// </summary>
		private void gridView2_DoubleClick(object sender, EventArgs e) {
			if (gridView2.RowCount == 0) return;
			DataRow dr = gridView2.GetDataRow(gridView2.FocusedRowHandle);
			if (dr == null) return;

			// Document Information
			string pDocType = dr[0].ToString();
			long pDocKey = (long)dr[6];

			CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, pDocType, pDocKey);
		}

		/// <summary>
		/// The key is, for example, "DocKeyPaymentAmtUnappliedAmt" when the Amount and Unapplied
		/// columns are visible. Rebuilding only on a changed key avoids clearing the summaries on
		/// every Layout event. The count summary is always present.
		/// </summary>
		private void SetGroupSummary() {
			StringBuilder sb = new StringBuilder(40);
			sb.Append("DocKey");
			if (this.gridColumnAmount.Visible)
				sb.Append("PaymentAmt");
			if (this.gridColumnLocalAmount.Visible)
				sb.Append("LocalPaymentAmt");
			if (this.gridColumnUnappliedAmount.Visible)
				sb.Append("UnappliedAmt");

			String newGroupSummaryId = sb.ToString();
			if (newGroupSummaryId != myGroupSummaryId) {
				myGroupSummaryId = newGroupSummaryId;

				gridView1.GroupSummary.Clear();
				gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "DocKey", null, "Count = {0}"));
				if (this.gridColumnAmount.Visible)
					gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PaymentAmt", null, "Amount = {0}"));
				if (this.gridColumnLocalAmount.Visible)
					gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LocalPaymentAmt", null, "Local Amount = {0}"));
				if (this.gridColumnUnappliedAmount.Visible)
					gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "UnappliedAmt", null, "Unapplied Amount = {0}"));
			}
		}

		/// <summary>
		/// Occurs whenever there is a manually custom draw string on the grid group panel.</summary>
		[Category("User Control"), Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
		public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;

		/// <summary>
		/// Forwards group panel drawing to DrawGroupPanelEvent subscribers so the hosting form can
		/// draw its own text.
		/// </summary>
		private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
			if (DrawGroupPanelEvent != null)
				DrawGroupPanelEvent(sender, e);
		}

		/// <summary>
		/// Unregistering from the static list and the module listener keeps static references from
		/// holding a disposed grid and stops updates from reaching it.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				myInstances.Remove(this);
				if (myModuleDelegate != null)
					ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer setup: the upper grid sorts by DocDate descending, Cancelled and IsRCHQ map the
		/// strings "T" and "F" to a checkbox, and the Detail columns start out hidden from the
		/// customization form.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(APPaymentGrid));
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreditor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLocalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPVNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnRefundAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnToCreditorRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnUnappliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnYearMonth = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnDetailBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailFloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailIsRCHQ = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.gridControl2 = new DevExpress.XtraGrid.GridControl();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSupplierDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnOrgAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPaidAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.gridColumnDeptDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnProjDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			this.panel2.SuspendLayout();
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
				this.repositoryItemCheckEdit1});
			this.gridControl1.UseEmbeddedNavigator = true;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView1});
			this.gridControl1.DataSourceChanged += new System.EventHandler(this.gridControl1_DataSourceChanged);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.gridColumnAmount,
				this.gridColumnCancelled,
				this.gridColumnCompanyName,
				this.gridColumnCreatedTimeStamp,
				this.gridColumnCreatedUserID,
				this.gridColumnCreditor,
				this.gridColumnCurrencyCode,
				this.gridColumnDate,
				this.gridColumnDeptNo,
				this.gridColumnDeptDesc,
				this.gridColumnDescription,
				this.gridColumnKnockOffAmt,
				this.gridColumnLastModified,
				this.gridColumnLastModifiedUserID,
				this.gridColumnLocalAmount,
				this.gridColumnProjNo,
				this.gridColumnProjDesc,
				this.gridColumnPVNo,
				this.gridColumnRefundAmt,
				this.gridColumnToCreditorRate,
				this.gridColumnToHomeRate,
				this.gridColumnUnappliedAmount,
				this.gridColumnYearMonth,
				this.gridColumnSelect,
				this.gridColumnDetailBankCharge,
				this.gridColumnDetailChequeNo,
				this.gridColumnDetailFloatDay,
				this.gridColumnDetailIsRCHQ,
				this.gridColumnDetailPaymentAmt,
				this.gridColumnDetailPaymentBy,
				this.gridColumnDetailPaymentMethod,
				this.gridColumnDetailRCHQDate,
				this.gridColumnDetailToBankRate,
				this.gridColumnBankCharge,
				this.gridColumnDocNo2});
			this.gridView1.GridControl = this.gridControl1;
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ShowFooter = true;
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnDate, DevExpress.Data.ColumnSortOrder.Descending)});
			this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
			this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
			this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.Layout += new System.EventHandler(this.gridView1_Layout);
			// 
			// gridColumnAmount
			// 
			resources.ApplyResources(this.gridColumnAmount, "gridColumnAmount");
			this.gridColumnAmount.FieldName = "PaymentAmt";
			this.gridColumnAmount.Name = "gridColumnAmount";
			this.gridColumnAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnAmount.Summary"))))});
			// 
			// gridColumnCancelled
			// 
			resources.ApplyResources(this.gridColumnCancelled, "gridColumnCancelled");
			this.gridColumnCancelled.ColumnEdit = this.repositoryItemBoolean;
			this.gridColumnCancelled.FieldName = "Cancelled";
			this.gridColumnCancelled.Name = "gridColumnCancelled";
			// 
			// repositoryItemBoolean
			// 
			resources.ApplyResources(this.repositoryItemBoolean, "repositoryItemBoolean");
			this.repositoryItemBoolean.Name = "repositoryItemBoolean";
			this.repositoryItemBoolean.ValueChecked = "T";
			this.repositoryItemBoolean.ValueUnchecked = "F";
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
			// gridColumnCreditor
			// 
			resources.ApplyResources(this.gridColumnCreditor, "gridColumnCreditor");
			this.gridColumnCreditor.FieldName = "CreditorCode";
			this.gridColumnCreditor.Name = "gridColumnCreditor";
			// 
			// gridColumnCurrencyCode
			// 
			resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
			this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
			this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
			// 
			// gridColumnDate
			// 
			resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
			this.gridColumnDate.FieldName = "DocDate";
			this.gridColumnDate.Name = "gridColumnDate";
			// 
			// gridColumnDeptNo
			// 
			resources.ApplyResources(this.gridColumnDeptNo, "gridColumnDeptNo");
			this.gridColumnDeptNo.FieldName = "DeptNo";
			this.gridColumnDeptNo.Name = "gridColumnDeptNo";
			// 
			// gridColumnDescription
			// 
			resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
			this.gridColumnDescription.FieldName = "Description";
			this.gridColumnDescription.Name = "gridColumnDescription";
			// 
			// gridColumnKnockOffAmt
			// 
			resources.ApplyResources(this.gridColumnKnockOffAmt, "gridColumnKnockOffAmt");
			this.gridColumnKnockOffAmt.FieldName = "KnockOffAmt";
			this.gridColumnKnockOffAmt.Name = "gridColumnKnockOffAmt";
			this.gridColumnKnockOffAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnKnockOffAmt.Summary"))))});
			// 
			// gridColumnLastModified
			// 
			resources.ApplyResources(this.gridColumnLastModified, "gridColumnLastModified");
			this.gridColumnLastModified.FieldName = "LastModified";
			this.gridColumnLastModified.Name = "gridColumnLastModified";
			// 
			// gridColumnLastModifiedUserID
			// 
			resources.ApplyResources(this.gridColumnLastModifiedUserID, "gridColumnLastModifiedUserID");
			this.gridColumnLastModifiedUserID.FieldName = "LastModifiedUserID";
			this.gridColumnLastModifiedUserID.Name = "gridColumnLastModifiedUserID";
			// 
			// gridColumnLocalAmount
			// 
			resources.ApplyResources(this.gridColumnLocalAmount, "gridColumnLocalAmount");
			this.gridColumnLocalAmount.FieldName = "LocalPaymentAmt";
			this.gridColumnLocalAmount.Name = "gridColumnLocalAmount";
			this.gridColumnLocalAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalAmount.Summary"))))});
			// 
			// gridColumnProjNo
			// 
			resources.ApplyResources(this.gridColumnProjNo, "gridColumnProjNo");
			this.gridColumnProjNo.FieldName = "ProjNo";
			this.gridColumnProjNo.Name = "gridColumnProjNo";
			// 
			// gridColumnPVNo
			// 
			resources.ApplyResources(this.gridColumnPVNo, "gridColumnPVNo");
			this.gridColumnPVNo.FieldName = "DocNo";
			this.gridColumnPVNo.Name = "gridColumnPVNo";
			// 
			// gridColumnRefundAmt
			// 
			resources.ApplyResources(this.gridColumnRefundAmt, "gridColumnRefundAmt");
			this.gridColumnRefundAmt.FieldName = "RefundAmt";
			this.gridColumnRefundAmt.Name = "gridColumnRefundAmt";
			this.gridColumnRefundAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnRefundAmt.Summary"))))});
			// 
			// gridColumnToCreditorRate
			// 
			resources.ApplyResources(this.gridColumnToCreditorRate, "gridColumnToCreditorRate");
			this.gridColumnToCreditorRate.FieldName = "ToCreditorRate";
			this.gridColumnToCreditorRate.Name = "gridColumnToCreditorRate";
			// 
			// gridColumnToHomeRate
			// 
			resources.ApplyResources(this.gridColumnToHomeRate, "gridColumnToHomeRate");
			this.gridColumnToHomeRate.FieldName = "ToHomeRate";
			this.gridColumnToHomeRate.Name = "gridColumnToHomeRate";
			// 
			// gridColumnUnappliedAmount
			// 
			resources.ApplyResources(this.gridColumnUnappliedAmount, "gridColumnUnappliedAmount");
			this.gridColumnUnappliedAmount.FieldName = "UnappliedAmt";
			this.gridColumnUnappliedAmount.Name = "gridColumnUnappliedAmount";
			this.gridColumnUnappliedAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnUnappliedAmount.Summary"))))});
			// 
			// gridColumnYearMonth
			// 
			resources.ApplyResources(this.gridColumnYearMonth, "gridColumnYearMonth");
			this.gridColumnYearMonth.FieldName = "YearMonth";
			this.gridColumnYearMonth.Name = "gridColumnYearMonth";
			// 
			// gridColumnSelect
			// 
			this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
			this.gridColumnSelect.FieldName = "Select";
			this.gridColumnSelect.Name = "gridColumnSelect";
			this.gridColumnSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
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
			// gridColumnDetailBankCharge
			// 
			resources.ApplyResources(this.gridColumnDetailBankCharge, "gridColumnDetailBankCharge");
			this.gridColumnDetailBankCharge.FieldName = "BankCharge";
			this.gridColumnDetailBankCharge.Name = "gridColumnDetailBankCharge";
			this.gridColumnDetailBankCharge.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColumnDetailBankCharge.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailBankCharge.Summary"))))});
			// 
			// gridColumnDetailChequeNo
			// 
			resources.ApplyResources(this.gridColumnDetailChequeNo, "gridColumnDetailChequeNo");
			this.gridColumnDetailChequeNo.FieldName = "ChequeNo";
			this.gridColumnDetailChequeNo.Name = "gridColumnDetailChequeNo";
			this.gridColumnDetailChequeNo.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailFloatDay
			// 
			resources.ApplyResources(this.gridColumnDetailFloatDay, "gridColumnDetailFloatDay");
			this.gridColumnDetailFloatDay.FieldName = "FloatDay";
			this.gridColumnDetailFloatDay.Name = "gridColumnDetailFloatDay";
			this.gridColumnDetailFloatDay.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailIsRCHQ
			// 
			resources.ApplyResources(this.gridColumnDetailIsRCHQ, "gridColumnDetailIsRCHQ");
			this.gridColumnDetailIsRCHQ.ColumnEdit = this.repositoryItemBoolean;
			this.gridColumnDetailIsRCHQ.FieldName = "IsRCHQ";
			this.gridColumnDetailIsRCHQ.Name = "gridColumnDetailIsRCHQ";
			this.gridColumnDetailIsRCHQ.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailPaymentAmt
			// 
			resources.ApplyResources(this.gridColumnDetailPaymentAmt, "gridColumnDetailPaymentAmt");
			this.gridColumnDetailPaymentAmt.FieldName = "PaymentAmt2";
			this.gridColumnDetailPaymentAmt.Name = "gridColumnDetailPaymentAmt";
			this.gridColumnDetailPaymentAmt.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColumnDetailPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailPaymentAmt.Summary"))))});
			// 
			// gridColumnDetailPaymentBy
			// 
			resources.ApplyResources(this.gridColumnDetailPaymentBy, "gridColumnDetailPaymentBy");
			this.gridColumnDetailPaymentBy.FieldName = "PaymentBy";
			this.gridColumnDetailPaymentBy.Name = "gridColumnDetailPaymentBy";
			this.gridColumnDetailPaymentBy.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailPaymentMethod
			// 
			resources.ApplyResources(this.gridColumnDetailPaymentMethod, "gridColumnDetailPaymentMethod");
			this.gridColumnDetailPaymentMethod.FieldName = "PaymentMethod";
			this.gridColumnDetailPaymentMethod.Name = "gridColumnDetailPaymentMethod";
			this.gridColumnDetailPaymentMethod.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailRCHQDate
			// 
			resources.ApplyResources(this.gridColumnDetailRCHQDate, "gridColumnDetailRCHQDate");
			this.gridColumnDetailRCHQDate.FieldName = "RCHQDate";
			this.gridColumnDetailRCHQDate.Name = "gridColumnDetailRCHQDate";
			this.gridColumnDetailRCHQDate.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailToBankRate
			// 
			resources.ApplyResources(this.gridColumnDetailToBankRate, "gridColumnDetailToBankRate");
			this.gridColumnDetailToBankRate.FieldName = "ToBankRate";
			this.gridColumnDetailToBankRate.Name = "gridColumnDetailToBankRate";
			this.gridColumnDetailToBankRate.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnBankCharge
			// 
			resources.ApplyResources(this.gridColumnBankCharge, "gridColumnBankCharge");
			this.gridColumnBankCharge.FieldName = "BankCharge2";
			this.gridColumnBankCharge.Name = "gridColumnBankCharge";
			// 
			// gridColumnDocNo2
			// 
			resources.ApplyResources(this.gridColumnDocNo2, "gridColumnDocNo2");
			this.gridColumnDocNo2.FieldName = "DocNo2";
			this.gridColumnDocNo2.Name = "gridColumnDocNo2";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.gridControl2);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label1.Name = "label1";
			// 
			// gridControl2
			// 
			resources.ApplyResources(this.gridControl2, "gridControl2");
			this.gridControl2.MainView = this.gridView2;
			this.gridControl2.Name = "gridControl2";
			this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView2});
			// 
			// gridView2
			// 
			this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.gridColumnDate2,
				this.gridColumnNo,
				this.gridColumnSupplierDocNo,
				this.gridColumnOrgAmt,
				this.gridColumnOutstanding,
				this.gridColumnPaidAmount,
				this.gridColumnType});
			this.gridView2.GridControl = this.gridControl2;
			this.gridView2.Name = "gridView2";
			this.gridView2.OptionsBehavior.Editable = false;
			this.gridView2.OptionsView.ShowGroupPanel = false;
			this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
			// 
			// gridColumnDate2
			// 
			resources.ApplyResources(this.gridColumnDate2, "gridColumnDate2");
			this.gridColumnDate2.FieldName = "DocDate";
			this.gridColumnDate2.Name = "gridColumnDate2";
			// 
			// gridColumnNo
			// 
			resources.ApplyResources(this.gridColumnNo, "gridColumnNo");
			this.gridColumnNo.FieldName = "DocNo";
			this.gridColumnNo.Name = "gridColumnNo";
			// 
			// gridColumnSupplierDocNo
			// 
			resources.ApplyResources(this.gridColumnSupplierDocNo, "gridColumnSupplierDocNo");
			this.gridColumnSupplierDocNo.FieldName = "SupplierDocNo";
			this.gridColumnSupplierDocNo.Name = "gridColumnSupplierDocNo";
			// 
			// gridColumnOrgAmt
			// 
			resources.ApplyResources(this.gridColumnOrgAmt, "gridColumnOrgAmt");
			this.gridColumnOrgAmt.FieldName = "OrgAmt";
			this.gridColumnOrgAmt.Name = "gridColumnOrgAmt";
			// 
			// gridColumnOutstanding
			// 
			resources.ApplyResources(this.gridColumnOutstanding, "gridColumnOutstanding");
			this.gridColumnOutstanding.FieldName = "Outstanding";
			this.gridColumnOutstanding.Name = "gridColumnOutstanding";
			// 
			// gridColumnPaidAmount
			// 
			resources.ApplyResources(this.gridColumnPaidAmount, "gridColumnPaidAmount");
			this.gridColumnPaidAmount.FieldName = "PaidAmt";
			this.gridColumnPaidAmount.Name = "gridColumnPaidAmount";
			// 
			// gridColumnType
			// 
			resources.ApplyResources(this.gridColumnType, "gridColumnType");
			this.gridColumnType.FieldName = "Type";
			this.gridColumnType.Name = "gridColumnType";
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.gridControl1);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// gridColumnDeptDesc
			// 
			resources.ApplyResources(this.gridColumnDeptDesc, "gridColumnDeptDesc");
			this.gridColumnDeptDesc.FieldName = "DeptDesc";
			this.gridColumnDeptDesc.Name = "gridColumnDeptDesc";
			// 
			// gridColumnProjDesc
			// 
			resources.ApplyResources(this.gridColumnProjDesc, "gridColumnProjDesc");
			this.gridColumnProjDesc.FieldName = "ProjDesc";
			this.gridColumnProjDesc.Name = "gridColumnProjDesc";
			// 
			// APPaymentGrid
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Name = "APPaymentGrid";
			resources.ApplyResources(this, "$this");
			this.Resize += new System.EventHandler(this.APPaymentGrid_Resize);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
