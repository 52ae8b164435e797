/*
 * Shows a list of documents in an upper grid and, in a lower grid, the payments loaded for the
 * focused row's DocKey. The SQL field list is built from the grid columns that are visible and
 * offered to the user. The only place myDBSetting is set is Init, and every load and module lookup
 * reads it, so call Init before FillGrid or AppendGrid. Each instance registers in a static list,
 * so the static RecordUpdated and RecordDeleted can patch every live grid's DataTable in place,
 * calling Invoke when on another thread; Dispose unregisters it. Module controller notifications
 * hide or restore the currency, project and department columns, and a splitter keeps its position
 * as a ratio of the control height.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;

using CYDETOR.TelroNex.SearchFilter;
using System.Collections;

using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.ARAP.APInvoice {
	public class APInvoiceGrid : UserControl {
		#region Members
		/// <summary>
		/// Connection settings handed to Init. Every data-access call and the module controller
		/// lookup use this value, and it stays null until Init runs.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// True makes LoadData join detail rows under the aliases A and B, and lets columns whose
		/// Name contains gridColumnDetail be offered in the customization form. False sends loading
		/// through LoadData2, which fetches plain field names only.
		/// </summary>
		private bool myShowDetailField;
		/// <summary>
		/// Read by gridView1_Layout when a visible column has no backing DataColumn: true reloads
		/// through FillGrid(true), false clears the data source. It is also passed to
		/// OnRecordUpdated as bAddNew, which decides whether a DocKey not yet in the table is
		/// appended.
		/// </summary>
		private bool myAutoReload = true;
		private SearchCriteria myCriteria;
		
		/// <summary>
		/// Kept so that Dispose can remove exactly the same listener that Init registered with the
		/// module controller.
		/// </summary>
		private ModuleControllerListenerDelegate myModuleDelegate;
		
		/// <summary>
		/// VisibleIndex values remembered when SetModuleFeature hides a column, so that re-enabling
		/// the feature puts the column back in the same position. A stored -1 means the column was
		/// already hidden when it was saved.
		/// </summary>
		private int myCurrencyCodeVisibleIndex;
		private int myCurrencyRateVisibleIndex;
		private int myLocalTotalVisibleIndex;
		private int myLocalTaxVisibleIndex;
		private int myLocalNetTotalVisibleIndex;
		private int myLocalPaymentVisibleIndex;
		private int myProjNoVisibleIndex;
		private int myDeptNoVisibleIndex;
		private int myToAccountRateVisibleIndex;
		
		/// <summary>
		/// DocKey whose payments gridControl2 currently shows, or -1 for none.
		/// gridView1_FocusedRowChanged compares against it so repeated focus and list events do not
		/// reload payments for an unchanged key.
		/// </summary>
		private long myLastSelectedDocKey = -1;
		/// <summary>
		/// Raised only while SetSplitPosition moves the splitter, so that splitter1_SplitterMoved
		/// does not recompute the ratio from a move made by code.
		/// </summary>
		private bool myIsResizing = false;
		#endregion Members
		
		#region Public Properties
		public DevExpress.XtraGrid.GridControl GridControl {
			get {return gridControl1;}
		}
		
		public DevExpress.XtraGrid.Views.Grid.GridView GridView {
			get {return gridView1;}
		}
		
		/// <summary>
		/// Returns -1 when the grid has no rows, or when the focused handle has no data row behind
		/// it. Otherwise it returns the DocKey of the focused row.
		/// </summary>
		public long SelectedDocKey {
			get {
				if (gridView1.RowCount == 0) return -1;
				int rowHandle = gridView1.FocusedRowHandle;
				DataRow row = gridView1.GetDataRow(rowHandle);
				if (row == null) return -1;
				return CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
			}
		}
		
		/// <summary>
		/// Scans the underlying DataTable, not the view, so a ticked row still counts after a
		/// filter hides it. One DocKey can sit on several rows, and the Hashtable keeps it once:
		/// ticked rows with DocKeys 5, 5 and 7 give two keys. The result order follows Hashtable
		/// enumeration, not grid order.
		/// </summary>
		public long[] AllSelectedDocKey {
			get {
				if (gridControl1.DataSource == null) return null;
				// iterate through all selected row
				Hashtable selectedKeys = new Hashtable();
				object docKey = null;
				DataTable table = (DataTable)gridControl1.DataSource;
				DataColumn col1 = table.Columns["Select"];
				DataColumn col2 = table.Columns["DocKey"];
				// step 1
				foreach (DataRow row in table.Rows) {
					// The cast needs a bool in every row. LoadData and LoadData2 add the Select
					// column with false in each existing row whenever MultiSelect is on.
					if ((bool)row[col1]) {
						docKey = row[col2];
						if (!selectedKeys.ContainsKey(docKey)) selectedKeys.Add(docKey, null);
					}
				}
				
				// step 2
				int rowCount = selectedKeys.Keys.Count;
				int i = 0;
				// Nothing ticked gives null, not an empty array, so callers must test for null.
				if (rowCount == 0) return null;
				// return all detinct docKey
				long[] retVal = new long[rowCount];
				foreach (object key in selectedKeys.Keys) {
					retVal[i++] = CYDETOR.Data.Convert.ToInt64(key);
				}
				
				return retVal;
			}
		}
		
		public DataTable DataSource {
			get {return (DataTable)gridControl1.DataSource;}
			set {gridControl1.DataSource = value;}
		}
		
		public bool AutoReload {
			get {return myAutoReload;}
			set {myAutoReload = value;}
		}
		
		/// <summary>
		/// Reported from the Select column's VisibleIndex, so hiding that column reads as false.
		/// Turning it on makes the whole view editable; Init later restricts AllowEdit so that only
		/// Select can change.
		/// </summary>
		public bool MultiSelect {
			get {return gridColumnSelect.VisibleIndex != -1;}
			set {
				bool multi = value;
				gridView1.OptionsSelection.MultiSelect = multi;
				gridView1.OptionsBehavior.Editable = multi;
				gridColumnSelect.VisibleIndex = multi ? 0 : -1;
			}
		}
		
		public SearchCriteria Criteria {
			get {return myCriteria;}
			set {myCriteria = value;}
		}
		
		/// <summary>
		/// Turning it off hides every column whose Name contains gridColumnDetail and withdraws it
		/// from the customization form. Turning it on only makes those columns offerable, not
		/// visible. Set it before Init and FillGrid, because Init, SetModuleFeature and LoadData
		/// all read it.
		/// </summary>
		public bool ShowDetailField {
			get {return myShowDetailField;}
			set {
				if (value != myShowDetailField) {
					myShowDetailField = value;
					// disable detail field
					foreach (GridColumn column in gridView1.Columns) {
						if (column.Name.IndexOf("gridColumnDetail") != -1) {
							if (myShowDetailField) {
								column.OptionsColumn.ShowInCustomizationForm = true;
							} else {
								column.VisibleIndex = -1;
								column.OptionsColumn.ShowInCustomizationForm = false;
							}
						}
					}
				}				
			}
		}
		#endregion Public Properties
		
		// all created instances
		private static ArrayList myInstances = new ArrayList();
		
		#region Constructor
		/// <summary>
		/// The instance goes into the static myInstances list and stays there until Dispose. The
		/// group summary is built here from the designer's visibility and rebuilt later whenever
		/// the layout changes.
		/// </summary>
		public APInvoiceGrid() {
			InitializeComponent();
			
			// add this into insatances
			myInstances.Add(this);
			// try to set group summary
			SetGroupSummary();
		}
		#endregion Constructor

		#region Grid Events
		/// <summary>
		/// Runs on every layout change, such as a column being shown or hidden. It keeps Select as
		/// the leftmost column and refreshes the group summary. It then checks each visible column
		/// except Select against the DataTable. The first column without a matching DataColumn, for
		/// example one just dragged in from the customization form, triggers a reload, or clears
		/// the grid when AutoReload is off. It returns right after the first miss, because the
		/// table has been replaced.
		/// </summary>
		private void gridView1_Layout(object sender, EventArgs e) {
			// make sure select column at most left
			if (MultiSelect && gridColumnSelect.VisibleIndex != 0) gridColumnSelect.VisibleIndex = 0;			
			
			if (gridControl1.DataSource != null) SetGroupSummary();
			
			if (gridControl1.DataSource == null) return;
			// check column in gridView1 (present from designer or from dev Express
			DataTable dataTable = (DataTable)gridControl1.DataSource;
			foreach (GridColumn viewColumn in gridView1.Columns) {
				if (viewColumn.VisibleIndex != -1 && viewColumn.FieldName != "Select") {
					// get match datacolumn
					bool match = false;
					foreach (DataColumn dataColumn in dataTable.Columns) {
						if (viewColumn.FieldName == dataColumn.ColumnName) {
							match = true;
							break;
						}
					}
					
					// column not found reload datatable
					if (match == false) {
						// check auto reload
						if (!myAutoReload) {
							gridControl1.DataSource = null;
							return;
						}
						// true loads every offered column, not only the visible ones, so showing
						// another offered column later needs no further reload.
						FillGrid(true);
						
						return;
					}
				}
			}
		}
		
		/// <summary>
		/// When more than one row is selected, for example with shift-click, ticks Select on each
		/// of them so that AllSelectedDocKey sees them. A selection of exactly one row is ignored
		/// so that ordinary focus clicks tick nothing. The handler only ever sets true; deselecting
		/// never unticks.
		/// </summary>
		private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
			int[] selectedRowHandle = gridView1.GetSelectedRows();
			
			if (selectedRowHandle == null || selectedRowHandle.Length == 1) return;
			
			GridColumn column= gridView1.Columns["Select"];
			// BeginUpdate and EndUpdate wrap the loop so the view repaints once after all the
			// cells are set.
			gridView1.BeginUpdate();

			for (int i=0;i<selectedRowHandle.Length; i++) {
				gridView1.SetRowCellValue(selectedRowHandle[i], column, true);
			}
			
			gridView1.EndUpdate();	
		}
		
		/// <summary>
		/// Selected rows keep the selection look. A row with a non-empty SourceType gets the Info
		/// back colour. Any row with Outstanding above zero and a DueDate earlier than now gets red
		/// text. For example, Outstanding 10 with a past DueDate turns red, while Outstanding 0
		/// with the same date does not.
		/// </summary>
		private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e) {
			if (gridView1.IsRowSelected(e.RowHandle)) return;
			
			DataRow row = gridView1.GetDataRow(e.RowHandle);
			if (row == null) return;
			
			DateTime dueDate = System.Convert.ToDateTime(row["DueDate"]);
			bool overDueDate = CYDETOR.Data.Convert.ToDecimal(row["Outstanding"]) > 0 && dueDate.CompareTo(DateTime.Now) < 0;
			
			if (row["SourceType"].ToString().Length > 0) {
				e.Appearance.BackColor = SystemColors.Info;
				// overdue?
				if (overDueDate) e.Appearance.ForeColor = Color.Red;
			} else if (overDueDate) {
				e.Appearance.ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// Reruns the focus logic whenever the DataView's list changes, such as rows being added,
		/// deleted or re-sorted, so the payment grid follows the focused DocKey.
		/// </summary>
		private void view_ListChanged(object sender, ListChangedEventArgs e) {
			gridView1_FocusedRowChanged(null, null);
		}
		#endregion Grid Events

		#region Detail Events

		/// <summary>
		/// Resetting the key to -1 forces a payment reload even when the new table happens to focus
		/// the same DocKey as the old one.
		/// </summary>
		private void gridControl1_DataSourceChanged(object sender, EventArgs e) {
			myLastSelectedDocKey = -1;
			gridView1_FocusedRowChanged(null, null);
		}
		
		/// <summary>
		/// Also called with null arguments from view_ListChanged and
		/// gridControl1_DataSourceChanged, so it must not read sender or e. If LoadPayments throws,
		/// the error is shown but myLastSelectedDocKey is still updated. That key is then not
		/// retried until focus moves to another DocKey.
		/// </summary>
		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			long c = SelectedDocKey;
			if (c == -1) {
				gridControl2.DataSource = null;
			} else if (c != myLastSelectedDocKey) {
				try {
					APInvoiceDataAccess dataFactory = APInvoiceDataAccess.Create(myDBSetting);

					gridControl2.DataSource = dataFactory.LoadPayments(c);
				} catch (Exception error) {
					CYDETOR.Application.AppMessage.ShowErrorMessage(ParentForm, error.Message);
				}
			}
			myLastSelectedDocKey = c;
		}
		#endregion Detail Events

		#region Splitter
		float mySplitRatio = -1;
		/// <summary>
		/// The splitter position as a fraction of the control's Height. The first read derives it
		/// from the current position, for example 150 / 600 = 0.25. The setter ignores values
		/// outside 0 to 1 and moves the splitter only when the value changes.
		/// </summary>
		public float SplitRatio {
			get {
				if (mySplitRatio == -1) mySplitRatio = (float)splitter1.SplitPosition / this.Height;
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
		/// Reads SplitRatio, which may initialise it, and converts it to pixels with truncation: a
		/// height of 800 and a ratio of 0.25 give 200. The myIsResizing guard keeps this move from
		/// being fed back into the ratio.
		/// </summary>
		private void SetSplitPosition() {
			int position = (int)(this.Height * SplitRatio);
			
			myIsResizing = true;
			splitter1.SplitPosition = position;
			myIsResizing = false;
		}
		
		/// <summary>
		/// Keeps the ratio fixed as the control is resized, so both grids grow or shrink in
		/// proportion.
		/// </summary>
		private void APInvoiceGrid_Resize(object sender, EventArgs e) {
			SetSplitPosition();
		}
		
		/// <summary>
		/// Only moves made by the user reach this line, and they store the new ratio that later
		/// resizes will keep.
		/// </summary>
		private void splitter1_SplitterMoved(object sender, SplitterEventArgs e) {
			if (myIsResizing) return;
			mySplitRatio = (float)splitter1.SplitPosition / this.Height;
		}
		#endregion Splitter	
		
		#region Custom Draw
		/// <summary>
		/// Lets the hosting form draw its own text on gridView1's group panel.
		/// gridView1_CustomDrawGroupPanel forwards the DevExpress event only when a handler is
		/// attached.
		/// </summary>
		[
		Description("Occurs whenever there is a manually custom draw string on the grid group panel."),
		Category("User Control")
		]
		public event CustomDrawEventHandler DrawGroupPanelEvent;
		
		private void gridView1_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e) {
			if (DrawGroupPanelEvent != null) DrawGroupPanelEvent(sender, e);
		}
		#endregion Custom Draw
		
		#region Public Methods
        /// <summary>
        /// The control must already sit on a form, because ParentForm.Name keys both
        /// CustomizeGridLayout objects. UDF columns are set up before those layout objects are
        /// created and before the VisibleIndex copies are taken.
        /// </summary>
        public void Init(DBSetting dbSetting) {
			myDBSetting = dbSetting;
			// Setup Grid
			new UDFUtil(myDBSetting).SetupGrid(gridView1, "APInvoice", false);
			CustomizeGridLayout customLayout1 = new CustomizeGridLayout(dbSetting, ParentForm.Name, gridView1);
			CustomizeGridLayout customLayout2 = new CustomizeGridLayout(dbSetting, ParentForm.Name, gridView2);
			
			// make a copy of original visibleindex
			myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
			myCurrencyRateVisibleIndex = gridColumnCurrencyRate.VisibleIndex;
			myLocalTotalVisibleIndex = gridColumnLocalTotal.VisibleIndex;
			myLocalTaxVisibleIndex = gridColumnLocalTax.VisibleIndex;
			myLocalNetTotalVisibleIndex = gridColumnLocalNetTotal.VisibleIndex;
			myLocalPaymentVisibleIndex = gridColumnLocalPaymentAmt.VisibleIndex;
			myProjNoVisibleIndex = gridColumnDetailProjNo.VisibleIndex;
			myDeptNoVisibleIndex = gridColumnDetailDeptNo.VisibleIndex;
			myToAccountRateVisibleIndex = gridColumnDetailToAccountRate.VisibleIndex;
			
			// create form control util
			FormControlUtil formControl = new FormControlUtil(dbSetting, false);
			formControl.AddField("Total2", "Currency");
			formControl.AddField("Tax", "Currency");
			formControl.AddField("NetTotal", "Currency");
			formControl.AddField("PaymentAmt", "Currency");
			formControl.AddField("Outstanding", "Currency");
			formControl.AddField("LocalTotal2", "Currency");
			formControl.AddField("LocalTax", "Currency");
			formControl.AddField("TaxCurrencyTax", "Currency");
			formControl.AddField("LocalNetTotal", "Currency");
			formControl.AddField("LocalPaymentAmt", "Currency");
			formControl.AddField("CurrencyRate", "CurrencyRate");
			formControl.AddField("ToAccountRate", "CurrencyRate");
			formControl.AddField("DocDate", "Date");
			formControl.AddField("DueDate", "Date");
			formControl.AddField("CreatedTimeStamp", "DateTime");
			formControl.AddField("LastModified", "DateTime");
			formControl.AddField("Amount", "Currency");
			formControl.AddField("Tax2", "Currency");
			formControl.AddField("TaxRate", "Percent");
			formControl.InitControls(this);

			// do not allow edit 
			foreach (GridColumn column in gridView1.Columns) {
				if (column.FieldName != "Select") column.OptionsColumn.AllowEdit = false;
			}
			
			gridControl1.ForceInitialize();
			
			// config by module controller
			SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
			myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
			
			// config by registry
			DBRegistry registry = DBRegistry.Create(dbSetting);
			
			// The tax caption comes from the registry, and the local, type and rate captions are
			// built from it through Localizer.
			gridColumnTax.Caption = registry.GetString(new RegistryID.Misc.TaxTypeDisplayName());
			gridColumnLocalTax.Caption = Localizer.GetString(ARAPStringId.Code_Local, gridColumnTax.Caption);
			gridColumnDetailTaxType.Caption = Localizer.GetString(ARAPStringId.Code_Type, gridColumnTax.Caption);
			gridColumnDetailTaxRate.Caption = Localizer.GetString(ARAPStringId.Code_Rate, gridColumnTax.Caption);
			
			// Tax and LocalTax are offered only when UseTaxType is on, and are hidden outright
			// when it is off. The detail tax type and rate columns are adjusted only if
			// ShowDetailField was already true when Init ran.
			gridColumnTax.OptionsColumn.ShowInCustomizationForm = gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
			if (!gridColumnTax.OptionsColumn.ShowInCustomizationForm) gridColumnTax.Visible = false;
			if (!gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm) gridColumnLocalTax.Visible = false;
			if (myShowDetailField) {
				gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
				if (!gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm) gridColumnDetailTaxType.Visible = false;
				gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
				if (!gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm) gridColumnDetailTaxRate.Visible = false;
			}
		}
		
		/// <summary>
		/// On disable, each column's current VisibleIndex is saved before it is hidden, so a later
		/// enable restores it: index 4 is saved as 4, then restored to 4. This runs on every
		/// notification, so a column that is already hidden saves -1 and stays hidden on enable.
		/// Detail columns are offered again only when ShowDetailField is true.
		/// </summary>
		private void SetModuleFeature(ModuleController controller) {
			// multicurrency
			if (controller.MultiCurrency.Enable == false) {
				// save the original setting
				myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
				myCurrencyRateVisibleIndex = gridColumnCurrencyRate.VisibleIndex;
				myLocalTotalVisibleIndex = gridColumnLocalTotal.VisibleIndex;
				myLocalTaxVisibleIndex = gridColumnLocalTax.VisibleIndex;
				myLocalNetTotalVisibleIndex = gridColumnLocalNetTotal.VisibleIndex;
				myLocalPaymentVisibleIndex = gridColumnLocalPaymentAmt.VisibleIndex;
				myToAccountRateVisibleIndex = gridColumnDetailToAccountRate.VisibleIndex;
				
				// disable multi currency
				gridColumnCurrencyCode.VisibleIndex = -1;
				gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnCurrencyRate.VisibleIndex = -1;
				gridColumnCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnLocalTotal.VisibleIndex = -1;
				gridColumnLocalTotal.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnLocalTax.VisibleIndex = -1;
				gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnLocalNetTotal.VisibleIndex = -1;
				gridColumnLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnLocalPaymentAmt.VisibleIndex = -1;
				gridColumnLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = false;
				gridColumnDetailToAccountRate.VisibleIndex = -1;
				gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
			} else {
				// restore VisibleIndex
				gridColumnCurrencyCode.VisibleIndex = myCurrencyCodeVisibleIndex;
				gridColumnCurrencyRate.VisibleIndex = myCurrencyRateVisibleIndex;
				gridColumnLocalTotal.VisibleIndex = myLocalTotalVisibleIndex;
				gridColumnLocalTax.VisibleIndex = myLocalTaxVisibleIndex;
				gridColumnLocalNetTotal.VisibleIndex = myLocalNetTotalVisibleIndex;
				gridColumnLocalPaymentAmt.VisibleIndex = myLocalPaymentVisibleIndex;
				gridColumnDetailToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
				
				gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
				gridColumnCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
				gridColumnLocalTotal.OptionsColumn.ShowInCustomizationForm = true;
				gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = true;
				gridColumnLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
				gridColumnLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = true;
				if (myShowDetailField) gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = true;
			}
			
			// project
			if (controller.Project.Enable == false) {
				myProjNoVisibleIndex = gridColumnDetailProjNo.VisibleIndex;
				gridColumnDetailProjNo.VisibleIndex = -1;
				gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = false;
			} else {
				gridColumnDetailProjNo.VisibleIndex = myProjNoVisibleIndex;
				if (myShowDetailField) gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = true;
			}
			
			// department
			if (controller.Department.Enable == false) {
				myDeptNoVisibleIndex = gridColumnDetailDeptNo.VisibleIndex;
				gridColumnDetailDeptNo.VisibleIndex = -1;
				gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = false;
			} else {
				gridColumnDetailDeptNo.VisibleIndex = myDeptNoVisibleIndex;
				if (myShowDetailField) gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = true;
			}
		}
		
		#region FillGrid, AppendGrid
		/// <summary>
		/// If LoadData throws, the assignment never happens and the previous data source stays. The
		/// ListChanged handler is attached to the DataView that gridView1 exposes after binding, so
		/// list changes refresh the payment grid.
		/// </summary>
		public void FillGrid(bool bLoadAll) {
			try {
				gridControl1.DataSource = LoadData(bLoadAll);
				
				DataView view = (DataView)gridView1.DataSource;
				view.ListChanged += new ListChangedEventHandler(view_ListChanged);
			} catch (Exception error) {
				AppMessage.ShowErrorMessage(ParentForm, error.Message);
			}
		}
		
		/// <summary>
		/// A column is loaded when it is visible, or when bLoadAll is set, and it must also be
		/// offered in the customization form. Names that are ambiguous across the join are
		/// qualified with alias A or B, and detail values are aliased back to the grid's field
		/// name; the Tax2 column becomes "B.Tax AS Tax2". YearMonth is computed by an SQL
		/// expression.
		/// </summary>
		private DataTable LoadData(bool bLoadAll) {
			if (myShowDetailField == false) return LoadData2(bLoadAll);

			// Track whether DueDate and Outstanding already came from a column, so each is added
			// only once below. gridView1_RowCellStyle reads both, plus SourceType, on every row.
			bool hasDueDate = false;
			bool hasOutstanding = false;
			bool hasDetail = false;
			
			ArrayList fieldList = new ArrayList();
			foreach (GridColumn column in GridView.Columns) {
				// Hidden columns that are not offered are never fetched, even when bLoadAll is
				// true.
				if ((column.VisibleIndex != -1 || bLoadAll == true) && column.OptionsColumn.ShowInCustomizationForm) {
					if (column.FieldName == "Description") fieldList.Add("A.Description");
					else if (column.FieldName == "Description2") fieldList.Add("B.Description AS Description2");
					else if (column.FieldName == "Tax2") fieldList.Add("B.Tax AS Tax2");
					else if (column.FieldName == "YearMonth") fieldList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
					else if (column.FieldName == "Tax") fieldList.Add("A.Tax");
					else if (column.FieldName == "LocalTax") fieldList.Add("A.LocalTax");
					else if (column.FieldName == "TaxCurrencyTax") fieldList.Add("A.TaxCurrencyTax");
					else if (!fieldList.Contains(column.FieldName)) fieldList.Add(column.FieldName);
				
					if (column.FieldName == "DueDate") {
						hasDueDate = true;
					} else if (column.FieldName == "Outstanding") {
						hasOutstanding = true;
					}
					
					if (column.Name.IndexOf("gridColumnDetail") != -1) {
						hasDetail = true;
					}
				}
			}
			
			// which is required for sql
			if (!hasDueDate) fieldList.Add("DueDate");
			if (!hasOutstanding)fieldList.Add("Outstanding");
			fieldList.Add("SourceType");
			fieldList.Add("SourceKey");
			fieldList.Add("A.DocKey");
			// DtlKey is requested only when at least one detail column was loaded.
			if (hasDetail) fieldList.Add("DtlKey");
			
			// get data
			DataTable table = APInvoiceDataAccess.Create(myDBSetting).LoadAPInvoiceMasterDetailData(
				(string[])fieldList.ToArray(typeof(string)), "A", "B", Criteria);
			
			// append select column
			if (MultiSelect && table != null && table.Columns["Select"] == null) {
				// DefaultValue applies only to rows added later, so the existing rows are set to
				// false explicitly; AllSelectedDocKey casts each value to bool.
				DataColumn col = table.Columns.Add("Select", typeof(bool));
				col.DefaultValue = false;
				foreach (DataRow row in table.Rows) {
					row[col] = false;
				}
			}
			
			return table;
		}
		
		/// <summary>
		/// The master-only path: plain field names go to LoadAPInvoiceData, duplicates are skipped,
		/// and YearMonth is still an SQL expression. DocKey is always appended.
		/// </summary>
		private DataTable LoadData2(bool bLoadAll) {
			bool hasDueDate = false;
			bool hasOutstanding = false;
			ArrayList fieldList = new ArrayList();

			foreach (GridColumn column in GridView.Columns) {
				if ((column.VisibleIndex != -1 || bLoadAll == true) && column.OptionsColumn.ShowInCustomizationForm) {
					if (column.FieldName == "YearMonth") fieldList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
					else {
						if (column.FieldName == "DueDate") {
							hasDueDate = true;
						} else if (column.FieldName == "Outstanding") {
							hasOutstanding = true;
						}
						if (!fieldList.Contains(column.FieldName)) fieldList.Add(column.FieldName);
					}
				}
			}
			
			// which is required for sql
			if (!hasDueDate) fieldList.Add("DueDate");
			if (!hasOutstanding)fieldList.Add("Outstanding");
			fieldList.Add("SourceType");
			fieldList.Add("SourceKey");
			fieldList.Add("DocKey");
			
			// get data
			DataTable table = APInvoiceDataAccess.Create(myDBSetting).LoadAPInvoiceData((string[])fieldList.ToArray(typeof(string)), myCriteria);
			
			// append select column
			if (MultiSelect && table != null && table.Columns["Select"] == null) {
				DataColumn col = table.Columns.Add("Select", typeof(bool));
				col.DefaultValue = false;
				foreach (DataRow row in table.Rows) {
					row[col] = false;
				}
			}
			
			return table;			
		}
		
		/// <summary>
		/// Loads the currently visible columns and merges them into the existing table instead of
		/// replacing it. It replaces outright when there is no old table, the old table is empty,
		/// or the two primary key columns differ. An empty new result leaves the old table
		/// untouched.
		/// </summary>
		public void AppendGrid() {
			// Commits any pending edit on the focused row before the table is merged. The focused
			// handle must not be Int32.MinValue.
			if (GridView.FocusedRowHandle != System.Int32.MinValue && GridView.RowCount > 0) {
				DataRow row = GridView.GetDataRow(GridView.FocusedRowHandle);
				if (row != null) row.EndEdit();
			}
			
			try {
				DataTable table = LoadData(false);
				if (table != null) {
					DataTable oldTable = (DataTable)gridControl1.DataSource;
					if (oldTable == null || oldTable.Rows.Count == 0 || oldTable.PrimaryKey[0].ColumnName != table.PrimaryKey[0].ColumnName) {
						gridControl1.DataSource = table;
						DataView view = (DataView)gridView1.DataSource;
						view.ListChanged += new ListChangedEventHandler(view_ListChanged);
					} else {
						if (table.Rows.Count > 0) {
							ArrayList selectedRows = null;
							DataColumn selectCol = oldTable.Columns["Select"];
							// store the selected item
							if (MultiSelect) {
								selectedRows = new ArrayList();
								foreach (DataRow row in oldTable.Rows) {
									if ((bool)row[selectCol]) selectedRows.Add(row[oldTable.PrimaryKey[0]]);
								}
							}
							
							gridControl1.DataSource = null;

							// merge data
							DataSet ds = new DataSet();
							// A DataTable can belong to only one DataSet, so oldTable is added to
							// this temporary set for the merge and removed again before it is
							// rebound.
							ds.Tables.Add(oldTable);
							ds.Merge(table);
							
							// restore the selected item
							if (MultiSelect) {
								for (int i = 0; i < selectedRows.Count; i++) {
									// Merge adds and updates rows but never removes any, so each
									// saved key is still found in oldTable.
									oldTable.Rows.Find(selectedRows[i])[selectCol] = true;
								}
							}
							// Clears the Added and Modified states that the merge left, so the
							// grid shows the data as unchanged.
							ds.AcceptChanges();
							ds.Tables.Remove(oldTable);
							
							// display in grid
							gridControl1.DataSource = oldTable;
						}
					}
				}
			} catch (Exception error) {
				AppMessage.ShowErrorMessage(ParentForm, error.Message);
			}
		}
       #endregion FillGrid, AppendGrid
	   
	   #region Record Updated, Record Inserted
		/// <summary>
		/// For each live instance with a loaded table, applies the saved row through Invoke when
		/// called off that grid's thread. Instances without a data source are skipped.
		/// </summary>
		public static void RecordUpdated(DataRow row) {
			for (int i = 0; i < myInstances.Count; i++) {
				APInvoiceGrid grid = (APInvoiceGrid)myInstances[i];
				DataTable table = (DataTable)grid.GridControl.DataSource;
				if (table != null) {
					if (grid.InvokeRequired) {
						grid.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), new object[] {row, table, grid.AutoReload, grid});
					} else {
						OnRecordUpdated(row, table, grid.AutoReload, grid); 
					}
				}
			}
		}

		/// <summary>
		/// Mirrors RecordUpdated for deletions, passing every DocKey to each live grid that has a
		/// table.
		/// </summary>
		public static void RecordDeleted(long[] docKeys) {
			for (int i = 0; i < myInstances.Count; i++) {
				APInvoiceGrid grid = (APInvoiceGrid)myInstances[i];
				DataTable table = (DataTable)grid.GridControl.DataSource;
				if (table != null) {
					if (grid.InvokeRequired) {
						grid.Invoke(new OnRecordDeletedDelegate(OnRecordDeleted), new object[] {docKeys, table});
					} else {
						OnRecordDeleted(docKeys, table);
					}
				}
			}
		}
		
		private delegate void OnRecordUpdatedDelegate(DataRow row, DataTable table, bool bAddNew, APInvoiceGrid grid);
		/// <summary>
		/// When the table's key is not DocKey, several rows can share a DocKey, so every match is
		/// updated; otherwise a single Find is used. Only columns present in both tables are
		/// copied, and YearMonth is rebuilt from DocDate in "yyyy.MM" form. A missing DocKey is
		/// appended only when bAddNew is true. Focus moves to each changed row, so with several
		/// matches the last one ends up focused.
		/// </summary>
		private static void OnRecordUpdated(DataRow row, DataTable table, bool bAddNew, APInvoiceGrid grid) {
			ArrayList rows = new ArrayList();

			// get all similar row
			if (table.PrimaryKey[0].ColumnName != "DocKey") {
				DataColumn colDocKey = table.Columns["DocKey"];
				long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				foreach (DataRow r in table.Rows) {
					if (CYDETOR.Data.Convert.ToInt64(r[colDocKey]) == docKey) {
						rows.Add(r);
					}
				}
			} else {
				// find by primary key
				DataRow matchRow = table.Rows.Find(row["DocKey"]);
				if (matchRow != null) rows.Add(matchRow);
			}
			 
			if (rows.Count == 0) {
				// not found append new row if AutoReload == true
				if (!bAddNew) return;
				DataRow newRow = table.NewRow();
				newRow.BeginEdit();
				foreach (DataColumn column in table.Columns) {
					if (row.Table.Columns.Contains(column.ColumnName)) newRow[column.ColumnName] = row[column.ColumnName];
					if (column.ColumnName == "YearMonth") {
						table.Columns["YearMonth"].ReadOnly = false;
						// ReadOnly is cleared before the write because YearMonth arrives from the
						// database as an expression result.
						newRow["YearMonth"] = ((DateTime)row["DocDate"]).ToString("yyyy.MM"); 
					}
				}
				newRow.EndEdit();
				table.Rows.Add(newRow);

				int index = 0;
				// GetRowHandle turns the row's position in table.Rows into a view handle, which
				// can differ from that position once the view is sorted or grouped.
				foreach (DataRow r in table.Rows) {if (newRow == r) break; index++;}
				grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(index);
				
			} else {
				// merge all same row
				for (int j = 0; j < rows.Count; j++) {
					DataRow matchRow = (DataRow)rows[j];
					matchRow.BeginEdit();
					foreach (DataColumn column in table.Columns) {
						if (row.Table.Columns.Contains(column.ColumnName)) matchRow[column.ColumnName] = row[column.ColumnName];
						if (column.ColumnName == "YearMonth") {
							table.Columns["YearMonth"].ReadOnly = false;
							matchRow["YearMonth"] = ((DateTime)row["DocDate"]).ToString("yyyy.MM"); 
						}
					}
					matchRow.EndEdit();

					int index = 0;
					foreach (DataRow r in table.Rows) { if (matchRow == r) break;index++; }
					grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(index);
				}
			}
			table.AcceptChanges();
		}
		
		private delegate void OnRecordDeletedDelegate(long[] docKeys, DataTable table);
		/// <summary>
		/// Uses the same two lookup paths as OnRecordUpdated, with Find returning null for keys the
		/// table lacks. Delete only marks rows, and AcceptChanges then removes them. The RowState
		/// check skips rows an earlier key already marked.
		/// </summary>
		private static void OnRecordDeleted(long[] docKeys, DataTable table) {
			
			// get all similar row
			if (table.PrimaryKey[0].ColumnName != "DocKey") {
				DataColumn colDocKey = table.Columns["DocKey"];
				for (int i = 0; i < docKeys.Length; i++) {
					foreach (DataRow r in table.Rows) {
						if (r.RowState != DataRowState.Deleted &&
							CYDETOR.Data.Convert.ToInt64(r[colDocKey]) == docKeys[i])  {
							r.Delete();
						}
					}
				}
			} else {
				// find by primary key
				for (int i = 0; i < docKeys.Length; i++) {
					DataRow matchRow = table.Rows.Find(docKeys[i]);
					if (matchRow != null) matchRow.Delete();
				}
			}
			
			table.AcceptChanges();
		}
		#endregion Record Updated, Record Inserted

		#region Open Document
		/// <summary>
		/// Opens the document behind the focused payment row. Type and key are read by position,
		/// the first column and the sixth, so the column order of the LoadPayments table must stay
		/// fixed. The key must be boxed as Int64 for the cast to succeed.
		/// </summary>
		private void gridView2_DoubleClick(object sender, EventArgs e) {
			if (gridView2.RowCount == 0) return;
			DataRow row = gridView2.GetDataRow(gridView2.FocusedRowHandle);
			if (row == null) return;
			string type = row[0].ToString();
			long docKey = (long)row[5];
			CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, type, docKey);
		}
		#endregion Open Document
		
		#region Group Summary
		/// <summary>
		/// Records which sum columns the current summary was built for, such as
		/// "DocKeyNetTotalOutstanding". The summary is rebuilt only when this value changes, which
		/// avoids clearing it on every layout event.
		/// </summary>
		string myGroupSummaryId = "";
		/// <summary>
		/// Always counts DocKey, then adds a sum for each of NetTotal, LocalNetTotal and
		/// Outstanding that is visible.
		/// </summary>
		private void SetGroupSummary() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder(40);
			sb.Append("DocKey");
			if (this.gridColumnNetTotal.Visible) sb.Append("NetTotal");
			if (this.gridColumnLocalNetTotal.Visible) sb.Append("LocalNetTotal");
			if (this.gridColumnOutstanding.Visible) sb.Append("Outstanding");
			
			string id = sb.ToString();
			if (id != myGroupSummaryId) {
				myGroupSummaryId = id;
				gridView1.GroupSummary.Clear();
				gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem (
					 DevExpress.Data.SummaryItemType.Count,
					"DocKey", null, "Count = {0}"));
				if (this.gridColumnNetTotal.Visible) {
					gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem (
						DevExpress.Data.SummaryItemType.Sum, 
						"NetTotal", null, "Net Total = {0}"));
				}
				if (this.gridColumnLocalNetTotal.Visible) {
					gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem (
						DevExpress.Data.SummaryItemType.Sum, 
						"LocalNetTotal", null, "Local Net Total = {0}"));
				}
				if (this.gridColumnOutstanding.Visible) {
					gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem (
						DevExpress.Data.SummaryItemType.Sum, 
						"Outstanding", null, "Outstanding = {0}"));
				}
			}
		}
		#endregion Group Summary
        #endregion Public Methods

		#region Dispose
		/// <summary>
		/// Leaving myInstances stops the static broadcasts from reaching a disposed control.
		/// Removing the listener stops module notifications from touching its columns.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// remove from instance
				myInstances.Remove(this);
				if (myModuleDelegate != null) ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemBoolean;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAgent;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmount2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCancelled;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedTimeStamp;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditor;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditTerm;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailAmount;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDescription;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailPurchaseAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTax;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailToAccountRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDueDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnInvoiceNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnJournalType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModified;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModifiedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalNetTotal;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalPaymentAmt;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalTax;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalTotal;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnNetTotal;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnOutstanding;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentAmt;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnRefNo2;
		/// <summary>
		/// Bound to the Select field, which exists in the data only when LoadData or LoadData2
		/// appends it under MultiSelect.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTax;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTotal;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
		private DevExpress.XtraGrid.GridControl gridControl1;
		/// <summary>
		/// Shows the payments that gridView1_FocusedRowChanged loads for the focused DocKey;
		/// double-clicking one of its rows opens that document.
		/// </summary>
		private DevExpress.XtraGrid.GridControl gridControl2;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxPermitNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSupplierInvoiceNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnYearMonth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDocDate2;
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(APInvoiceGrid));
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreditor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreditTerm = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLocalPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnYearMonth = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSupplierInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnDetailAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailPurchaseAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDetailTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.gridControl2 = new DevExpress.XtraGrid.GridControl();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.gridColumnDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.gridColumnAgent,
            this.gridColumnCancelled,
            this.gridColumnCompanyName,
            this.gridColumnCreditor,
            this.gridColumnCreditTerm,
            this.gridColumnCreatedTimeStamp,
            this.gridColumnCreatedUserID,
            this.gridColumnCurrencyCode,
            this.gridColumnCurrencyRate,
            this.gridColumnDate,
            this.gridColumnDescription,
            this.gridColumnDueDate,
            this.gridColumnInvoiceNo,
            this.gridColumnJournalType,
            this.gridColumnLastModified,
            this.gridColumnLastModifiedUserID,
            this.gridColumnLocalNetTotal,
            this.gridColumnLocalPaymentAmt,
            this.gridColumnLocalTax,
            this.gridColumnLocalTotal,
            this.gridColumnNetTotal,
            this.gridColumnOutstanding,
            this.gridColumnPaymentAmt,
            this.gridColumnTax,
            this.gridColumnTotal,
            this.gridColumnYearMonth,
            this.gridColumnSupplierInvoiceNo,
            this.gridColumnSelect,
            this.gridColumnDetailAmount,
            this.gridColumnDetailDeptNo,
            this.gridColumnDetailDescription,
            this.gridColumnDetailTax,
            this.gridColumnDetailProjNo,
            this.gridColumnDetailPurchaseAccNo,
            this.gridColumnDetailTaxType,
            this.gridColumnDetailTaxRate,
            this.gridColumnDetailToAccountRate,
            this.gridColumnRefNo2,
            this.gridColumnDetailTaxPermitNo,
            this.gridColumnTaxDate,
            this.gridColumnDocDate2});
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
			// gridColumnAgent
			// 
			resources.ApplyResources(this.gridColumnAgent, "gridColumnAgent");
			this.gridColumnAgent.FieldName = "PurchaseAgent";
			this.gridColumnAgent.Name = "gridColumnAgent";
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
			// gridColumnCreditor
			// 
			resources.ApplyResources(this.gridColumnCreditor, "gridColumnCreditor");
			this.gridColumnCreditor.FieldName = "CreditorCode";
			this.gridColumnCreditor.Name = "gridColumnCreditor";
			// 
			// gridColumnCreditTerm
			// 
			resources.ApplyResources(this.gridColumnCreditTerm, "gridColumnCreditTerm");
			this.gridColumnCreditTerm.FieldName = "DisplayTerm";
			this.gridColumnCreditTerm.Name = "gridColumnCreditTerm";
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
			// gridColumnCurrencyCode
			// 
			resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
			this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
			this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
			// 
			// gridColumnCurrencyRate
			// 
			resources.ApplyResources(this.gridColumnCurrencyRate, "gridColumnCurrencyRate");
			this.gridColumnCurrencyRate.FieldName = "CurrencyRate";
			this.gridColumnCurrencyRate.Name = "gridColumnCurrencyRate";
			// 
			// gridColumnDate
			// 
			resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
			this.gridColumnDate.FieldName = "DocDate";
			this.gridColumnDate.Name = "gridColumnDate";
			// 
			// gridColumnDescription
			// 
			resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
			this.gridColumnDescription.FieldName = "Description";
			this.gridColumnDescription.Name = "gridColumnDescription";
			// 
			// gridColumnDueDate
			// 
			resources.ApplyResources(this.gridColumnDueDate, "gridColumnDueDate");
			this.gridColumnDueDate.FieldName = "DueDate";
			this.gridColumnDueDate.Name = "gridColumnDueDate";
			// 
			// gridColumnInvoiceNo
			// 
			resources.ApplyResources(this.gridColumnInvoiceNo, "gridColumnInvoiceNo");
			this.gridColumnInvoiceNo.FieldName = "DocNo";
			this.gridColumnInvoiceNo.Name = "gridColumnInvoiceNo";
			// 
			// gridColumnJournalType
			// 
			resources.ApplyResources(this.gridColumnJournalType, "gridColumnJournalType");
			this.gridColumnJournalType.FieldName = "JournalType";
			this.gridColumnJournalType.Name = "gridColumnJournalType";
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
			// gridColumnLocalNetTotal
			// 
			resources.ApplyResources(this.gridColumnLocalNetTotal, "gridColumnLocalNetTotal");
			this.gridColumnLocalNetTotal.FieldName = "LocalNetTotal";
			this.gridColumnLocalNetTotal.Name = "gridColumnLocalNetTotal";
			this.gridColumnLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalNetTotal.Summary"))))});
			// 
			// gridColumnLocalPaymentAmt
			// 
			resources.ApplyResources(this.gridColumnLocalPaymentAmt, "gridColumnLocalPaymentAmt");
			this.gridColumnLocalPaymentAmt.FieldName = "LocalPaymentAmt";
			this.gridColumnLocalPaymentAmt.Name = "gridColumnLocalPaymentAmt";
			this.gridColumnLocalPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalPaymentAmt.Summary"))))});
			// 
			// gridColumnLocalTax
			// 
			resources.ApplyResources(this.gridColumnLocalTax, "gridColumnLocalTax");
			this.gridColumnLocalTax.FieldName = "LocalTax";
			this.gridColumnLocalTax.Name = "gridColumnLocalTax";
			this.gridColumnLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalTax.Summary"))))});
			// 
			// gridColumnLocalTotal
			// 
			resources.ApplyResources(this.gridColumnLocalTotal, "gridColumnLocalTotal");
			this.gridColumnLocalTotal.FieldName = "LocalTotal2";
			this.gridColumnLocalTotal.Name = "gridColumnLocalTotal";
			this.gridColumnLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalTotal.Summary"))))});
			// 
			// gridColumnNetTotal
			// 
			resources.ApplyResources(this.gridColumnNetTotal, "gridColumnNetTotal");
			this.gridColumnNetTotal.FieldName = "NetTotal";
			this.gridColumnNetTotal.Name = "gridColumnNetTotal";
			this.gridColumnNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnNetTotal.Summary"))))});
			// 
			// gridColumnOutstanding
			// 
			resources.ApplyResources(this.gridColumnOutstanding, "gridColumnOutstanding");
			this.gridColumnOutstanding.FieldName = "Outstanding";
			this.gridColumnOutstanding.Name = "gridColumnOutstanding";
			this.gridColumnOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnOutstanding.Summary"))))});
			// 
			// gridColumnPaymentAmt
			// 
			resources.ApplyResources(this.gridColumnPaymentAmt, "gridColumnPaymentAmt");
			this.gridColumnPaymentAmt.FieldName = "PaymentAmt";
			this.gridColumnPaymentAmt.Name = "gridColumnPaymentAmt";
			this.gridColumnPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnPaymentAmt.Summary"))))});
			// 
			// gridColumnTax
			// 
			resources.ApplyResources(this.gridColumnTax, "gridColumnTax");
			this.gridColumnTax.FieldName = "Tax";
			this.gridColumnTax.Name = "gridColumnTax";
			this.gridColumnTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnTax.Summary"))))});
			// 
			// gridColumnTotal
			// 
			resources.ApplyResources(this.gridColumnTotal, "gridColumnTotal");
			this.gridColumnTotal.FieldName = "Total2";
			this.gridColumnTotal.Name = "gridColumnTotal";
			this.gridColumnTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnTotal.Summary"))))});
			// 
			// gridColumnYearMonth
			// 
			resources.ApplyResources(this.gridColumnYearMonth, "gridColumnYearMonth");
			this.gridColumnYearMonth.FieldName = "YearMonth";
			this.gridColumnYearMonth.Name = "gridColumnYearMonth";
			// 
			// gridColumnSupplierInvoiceNo
			// 
			resources.ApplyResources(this.gridColumnSupplierInvoiceNo, "gridColumnSupplierInvoiceNo");
			this.gridColumnSupplierInvoiceNo.FieldName = "SupplierInvoiceNo";
			this.gridColumnSupplierInvoiceNo.Name = "gridColumnSupplierInvoiceNo";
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
			// gridColumnDetailAmount
			// 
			resources.ApplyResources(this.gridColumnDetailAmount, "gridColumnDetailAmount");
			this.gridColumnDetailAmount.FieldName = "Amount";
			this.gridColumnDetailAmount.Name = "gridColumnDetailAmount";
			this.gridColumnDetailAmount.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColumnDetailAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailAmount.Summary"))))});
			// 
			// gridColumnDetailDeptNo
			// 
			resources.ApplyResources(this.gridColumnDetailDeptNo, "gridColumnDetailDeptNo");
			this.gridColumnDetailDeptNo.FieldName = "DeptNo";
			this.gridColumnDetailDeptNo.Name = "gridColumnDetailDeptNo";
			this.gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailDescription
			// 
			resources.ApplyResources(this.gridColumnDetailDescription, "gridColumnDetailDescription");
			this.gridColumnDetailDescription.FieldName = "Description2";
			this.gridColumnDetailDescription.Name = "gridColumnDetailDescription";
			this.gridColumnDetailDescription.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailTax
			// 
			resources.ApplyResources(this.gridColumnDetailTax, "gridColumnDetailTax");
			this.gridColumnDetailTax.FieldName = "Tax2";
			this.gridColumnDetailTax.Name = "gridColumnDetailTax";
			this.gridColumnDetailTax.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColumnDetailTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailTax.Summary"))))});
			// 
			// gridColumnDetailProjNo
			// 
			resources.ApplyResources(this.gridColumnDetailProjNo, "gridColumnDetailProjNo");
			this.gridColumnDetailProjNo.FieldName = "ProjNo";
			this.gridColumnDetailProjNo.Name = "gridColumnDetailProjNo";
			this.gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailPurchaseAccNo
			// 
			resources.ApplyResources(this.gridColumnDetailPurchaseAccNo, "gridColumnDetailPurchaseAccNo");
			this.gridColumnDetailPurchaseAccNo.FieldName = "AccNo";
			this.gridColumnDetailPurchaseAccNo.Name = "gridColumnDetailPurchaseAccNo";
			this.gridColumnDetailPurchaseAccNo.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailTaxType
			// 
			resources.ApplyResources(this.gridColumnDetailTaxType, "gridColumnDetailTaxType");
			this.gridColumnDetailTaxType.FieldName = "TaxType";
			this.gridColumnDetailTaxType.Name = "gridColumnDetailTaxType";
			this.gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailTaxRate
			// 
			resources.ApplyResources(this.gridColumnDetailTaxRate, "gridColumnDetailTaxRate");
			this.gridColumnDetailTaxRate.FieldName = "TaxRate";
			this.gridColumnDetailTaxRate.Name = "gridColumnDetailTaxRate";
			this.gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnDetailToAccountRate
			// 
			resources.ApplyResources(this.gridColumnDetailToAccountRate, "gridColumnDetailToAccountRate");
			this.gridColumnDetailToAccountRate.FieldName = "ToAccountRate";
			this.gridColumnDetailToAccountRate.Name = "gridColumnDetailToAccountRate";
			this.gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnRefNo2
			// 
			resources.ApplyResources(this.gridColumnRefNo2, "gridColumnRefNo2");
			this.gridColumnRefNo2.FieldName = "RefNo2";
			this.gridColumnRefNo2.Name = "gridColumnRefNo2";
			// 
			// gridColumnDetailTaxPermitNo
			// 
			resources.ApplyResources(this.gridColumnDetailTaxPermitNo, "gridColumnDetailTaxPermitNo");
			this.gridColumnDetailTaxPermitNo.FieldName = "TaxPermitNo";
			this.gridColumnDetailTaxPermitNo.Name = "gridColumnDetailTaxPermitNo";
			this.gridColumnDetailTaxPermitNo.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnTaxDate
			// 
			resources.ApplyResources(this.gridColumnTaxDate, "gridColumnTaxDate");
			this.gridColumnTaxDate.FieldName = "TaxDate";
			this.gridColumnTaxDate.Name = "gridColumnTaxDate";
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
            this.gridColumnAmount2,
            this.gridColumnDate2,
            this.gridColumnDescription2,
            this.gridColumnNo,
            this.gridColumnType});
			this.gridView2.GridControl = this.gridControl2;
			this.gridView2.Name = "gridView2";
			this.gridView2.OptionsBehavior.Editable = false;
			this.gridView2.OptionsView.ShowGroupPanel = false;
			this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
			// 
			// gridColumnAmount2
			// 
			resources.ApplyResources(this.gridColumnAmount2, "gridColumnAmount2");
			this.gridColumnAmount2.FieldName = "Amount";
			this.gridColumnAmount2.Name = "gridColumnAmount2";
			// 
			// gridColumnDate2
			// 
			resources.ApplyResources(this.gridColumnDate2, "gridColumnDate2");
			this.gridColumnDate2.FieldName = "DocDate";
			this.gridColumnDate2.Name = "gridColumnDate2";
			// 
			// gridColumnDescription2
			// 
			resources.ApplyResources(this.gridColumnDescription2, "gridColumnDescription2");
			this.gridColumnDescription2.FieldName = "Description";
			this.gridColumnDescription2.Name = "gridColumnDescription2";
			// 
			// gridColumnNo
			// 
			resources.ApplyResources(this.gridColumnNo, "gridColumnNo");
			this.gridColumnNo.FieldName = "DocNo";
			this.gridColumnNo.Name = "gridColumnNo";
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
			// gridColumnDocDate2
			// 
			resources.ApplyResources(this.gridColumnDocDate2, "gridColumnDocDate2");
			this.gridColumnDocDate2.FieldName = "DocDate2";
			this.gridColumnDocDate2.Name = "gridColumnDocDate2";
			// 
			// APInvoiceGrid
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Name = "APInvoiceGrid";
			resources.ApplyResources(this, "$this");
			this.Resize += new System.EventHandler(this.APInvoiceGrid_Resize);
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
		#endregion Component Designer generated code
		#endregion Dispose
	}
}
