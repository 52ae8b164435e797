/*
 * A WinForms user control that lists AR debit notes in an upper DevExpress grid and shows the
 * payments of the focused note in a lower grid. FillGrid and AppendGrid build a column list from
 * the visible grid columns. They load master-only or master-detail rows through ARDNDataAccess and
 * bind the resulting DataTable. Focus changes then drive a separate payment query for the second
 * grid. A static instance list lets RecordUpdated and RecordDeleted push saved or removed
 * documents into every live grid, marshalling onto each grid's UI thread. Init must run once the
 * control has a parent form and before the first load, because it binds the database setting,
 * layout persistence and module-licence listener that the rest of the code depends on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Menu;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	/// <summary>
	/// The upper grid can show one row per document, or one row per detail line when
	/// ShowDetailField is on. In detail mode several rows can share a DocKey, so code that searches
	/// by DocKey checks whether the table's primary key is DocKey before using Rows.Find.
	/// </summary>
	public class ARDNGrid : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds every constructed grid until Dispose removes it, so the static broadcast methods
		/// can reach all open lists.
		/// </summary>
		private static ArrayList myInstances = new ArrayList();
		/// <summary>
		/// Decides whether a grid reloads, or adds new rows, when it finds data it does not yet
		/// hold. It is read both by gridView1_Layout and by RecordUpdated.
		/// </summary>
		private bool myAutoReload = true;
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Doc key whose payments are currently bound to gridControl2. A value of -1 means none,
		/// which forces the next focus change to reload.
		/// </summary>
		private long myLastSelectedDocKey = -1;
	    private bool myShowDetailField;
		private CYDETOR.TelroNex.SearchFilter.SearchCriteria myCriteria;
		private ModuleControllerListenerDelegate myModuleDelegate;
		/// <summary>
		/// These remember where licence-dependent columns sat before SetModuleFeature hid them, so
		/// enabling the module again can put them back in place.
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
		/// Share of the control's height given to the splitter. The value -1 means it has not yet
		/// been computed from the designer layout.
		/// </summary>
		private float mySplitRatio = -1f;
		/// <summary>
		/// Set while SetSplitPosition moves the splitter, so the SplitterMoved handler does not
		/// recompute the ratio from a position the code itself chose.
		/// </summary>
		private bool myIsResizing;
		/// <summary>
		/// Key of the columns the current group summaries were built for. SetGroupSummary compares
		/// against it to avoid rebuilding the summaries on every layout pass.
		/// </summary>
		private string myGroupSummaryId = "";

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemBoolean;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAgent;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmount2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCancelled;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedTimeStamp;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditTerm;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDebtor;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailAmount;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailCreditAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDescription;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTax;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailToAccountRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDNNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDNType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDueDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsJournal;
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
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnRef;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnRefNo2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTax;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTotal;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.GridControl gridControl2;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxExportCountry;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnYearMonth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxPermitNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTariffCode;

		public ARDNGrid()
		{
			//
			// Windows Form Designer-Unterstützung
			//
			this.InitializeComponent();

            // Registers before any data is loaded, so broadcasts can reach this grid as soon as it
            // has a data source.
            myInstances.Add(this);
			
			// Builds the initial group summaries from the designer's column visibility.
			SetGroupSummary();
		}

		public DevExpress.XtraGrid.GridControl GridControl
		{
			get
			{
				return gridControl1;
			}
		}

		public DevExpress.XtraGrid.Views.Grid.GridView GridView
		{
			get
			{
				return gridView1;
			}
		}

		/// <summary>
		/// Runs on every layout change of the upper view, including when the user shows or hides
		/// columns. Columns that were not visible at load time were never queried, so this handler
		/// checks whether the bound table still covers every visible column.
		/// </summary>
		private void gridView1_Layout(object sender, EventArgs e)
		{
			// Keeps the check-box column pinned at the far left while multi-select is on, even if
			// the layout moves it.
			if (this.MultiSelect && gridColumnSelect.VisibleIndex != 0)
			{
				gridColumnSelect.VisibleIndex = 0;
			}
			
			if (this.gridControl1.DataSource != null)
			{
				// Visibility of the total columns may have changed, so the group summaries are
				// refreshed.
				this.SetGroupSummary();
			}
			
			//Check if existing data source need to refresh
		    if (gridControl1.DataSource == null)
		    {
                return; 
            }
            
            DataTable table = (DataTable)gridControl1.DataSource;
            foreach (GridColumn col in this.gridView1.Columns)
            {
                // The Select column is skipped because it is added locally and never comes from
                // the query.
                if (col.VisibleIndex == -1 || col.FieldName == "Select")
                {
                    continue;
                }

                bool bNoFieldName = true;
                foreach (DataColumn tableCol in table.Columns)
                {
                    if (col.FieldName == tableCol.ColumnName)
                    {
                        bNoFieldName = false;
                        break;
                    }
                }
            
                // A visible column without data means the user turned on a field that was not
                // loaded. FillGrid(true) reloads every customizable column, so later toggles of
                // column visibility do not trigger another query. With AutoReload off, the grid is
                // emptied instead, and only the first missing column matters because of the break.
                if (bNoFieldName)
                {
                    if (myAutoReload)
                    {
                        FillGrid(true);
                    }
                    else
                    {
                        gridControl1.DataSource = null;
                    }
                    break;
                }

            }
		}

		/// <summary>
		/// The SelectionChanged event is not told whether the mouse or the keyboard changed the
		/// selection. A selection of one row is treated as plain keyboard movement and leaves the
		/// ticks alone.
		/// </summary>
		private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			int[] rows = this.gridView1.GetSelectedRows();
			//if it is keyboard selection, then the number of rows is only 1
			if (rows == null || rows.Length == 1) 
			{ 
				return; 
			}
			
			DevExpress.XtraGrid.Columns.GridColumn col = this.gridView1.Columns["Select"];
            // Ticks the Select cell of every selected row inside one update batch, so the view
            // repaints once. It only sets ticks and never clears one.
            this.gridView1.BeginUpdate();
            for (int i = 0; i < rows.Length; i++)
            {
                this.gridView1.SetRowCellValue(rows[i], col, true);
            }
            this.gridView1.EndUpdate();
		}
        
        /// <summary>
        /// Colours each unselected row. Rows that come from another document (non-empty SourceType)
        /// get the Info background. Rows with money still outstanding past their due date get red
        /// text. Both queries always fetch DueDate, Outstanding and SourceType, so these lookups
        /// succeed even when those columns are hidden.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
			if (gridView1.IsRowSelected(e.RowHandle))
			{
				return;
			}
			
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            if (row == null)
            {
                return;
            }
            
            DateTime dueDate = System.Convert.ToDateTime(row["DueDate"]);
            // For example, Outstanding 50 with a due date before now counts as overdue.
            // Outstanding 0, or a due date later than now, does not.
            bool bOutStanding = (CYDETOR.Data.Convert.ToDecimal(row["Outstanding"]) > decimal.Zero) && (dueDate.CompareTo(DateTime.Now) < 0);
            
            
            if (row["SourceType"].ToString().Length > 0)
            {
                e.Appearance.BackColor = SystemColors.Info;
                
                if (bOutStanding)
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }
            else if (bOutStanding)
            {
                e.Appearance.ForeColor = Color.Red;
            }

        }
        
		/// <summary>
		/// Hooked to the bound DataView in FillGrid and AppendGrid. Edits, sorting or row changes
		/// may move the focused document without a focus event, so the payment grid is re-checked.
		/// </summary>
		private void view_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			this.gridView1_FocusedRowChanged(null, null);
		}
		
		private void gridControl1_DataSourceChanged(object sender, EventArgs e)
		{
			// Resetting the cached key forces the payment grid to reload for the first row of new
			// data, even when it has the same DocKey as before.
			myLastSelectedDocKey = -1;            
			this.gridView1_FocusedRowChanged(null, null);
		}
		
		/// <summary>
		/// Also called directly with null arguments. It reloads payments only when the focused doc
		/// key differs from the one already shown, so moving between detail rows of the same
		/// document does not query again.
		/// </summary>
		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
		    long docKey = this.SelectedDocKey;
		    
		    if (docKey == -1)
		    {
		        // No focused document, so the payment grid is cleared instead of leaving payments
		        // from a previous row.
		        gridControl2.DataSource = null;
		    }
            else if (docKey != myLastSelectedDocKey) 
		    {		    
			    try
			    {
				    ARDNDataAccess da = ARDNDataAccess.Create(myDBSetting);
				    
				    gridControl2.DataSource = da.LoadPayments(docKey);
			    }
			    catch (Exception ex)
			    {
				    // A failed payment load is reported to the user, and the key is still
				    // recorded, so the same document is not retried until focus moves away.
				    AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
			    }
			}
			
			myLastSelectedDocKey = docKey;
		}

        /// <summary>
        /// Returns -1 when the view is empty or the focus is on a row with no DataRow, such as a
        /// group row. Otherwise it returns the DocKey of the focused row.
        /// </summary>
        public long SelectedDocKey
		{
			get
			{
				if (gridView1.RowCount == 0)
				{
					return -1;
				}
				
				int docIndex = this.gridView1.FocusedRowHandle;
                DataRow docRow = this.gridView1.GetDataRow(docIndex);
                if (docRow == null)
                {
                    return -1;
                }
                
                return CYDETOR.Data.Convert.ToInt64(docRow["DocKey"]);
			}
		}
        
        public long[] AllSelectedDocKey
        {
            get
            {
                if (gridControl1.DataSource == null)
                {
                    return null;
                }
                
                Hashtable list = new Hashtable();
                object docKey = null;
                DataTable table = (DataTable)gridControl1.DataSource;
                DataColumn selectCol = table.Columns["Select"];
                DataColumn docKeyCol = table.Columns["DocKey"];
                
                foreach (DataRow row in table.Rows)
                {
                    if ((bool)row[selectCol])
                    {
                        docKey = row[docKeyCol];
                        if (!list.ContainsKey(docKey))
                        {
                            list.Add(docKey, null);
                        }
                    }
                }
                
                int num = list.Keys.Count;
                int i = 0;
                if (num == 0)
                {
                    return null;
                }
                
                long[] docKeys = new long[num];
                foreach (object key in list.Keys)
                {
                    docKeys[i++] = CYDETOR.Data.Convert.ToInt64(key);
                }
                
                return docKeys;
            }
        }
        
		public DataTable DataSource
		{
			get
			{
				return (DataTable)gridControl1.DataSource;
			}
			set
			{
				gridControl1.DataSource = value;
			}
		}
		
		public bool AutoReload
		{
			get
			{
				return myAutoReload;
			}
			set
			{
				myAutoReload = value;
			}
		}
		
		/// <summary>
		/// Multi-select is read from the visibility of the Select column. Setting it also turns
		/// view editing on or off, because the tick box can only be clicked in an editable view.
		/// Init still locks every other column.
		/// </summary>
		public bool MultiSelect 
		{
			get
			{
				return !(gridColumnSelect.VisibleIndex == -1);
			}
			set
			{
				bool bFlag = value;
				this.gridView1.OptionsSelection.MultiSelect = bFlag;
				this.gridView1.OptionsBehavior.Editable = bFlag;
			    
				gridColumnSelect.VisibleIndex = bFlag ? 0 : -1;
			}
		}
		
		public CYDETOR.TelroNex.SearchFilter.SearchCriteria Criteria
		{
			get
			{
				return myCriteria;
			}
			set
			{
				myCriteria = value;
			}
		}
		
        /// <summary>
        /// Detail columns are recognised by "gridColumnDetail" in their control name. Turning the
        /// flag on only offers them in the customization form. Turning it off also hides them, so
        /// the next load goes back to master-only data through LoadData2.
        /// </summary>
        public bool ShowDetailField
        {
          get
		  {
			return myShowDetailField;
		  }
		  set
		  {
			if (value != myShowDetailField)
			{
				myShowDetailField = value;
                
                foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView1.Columns)
                {
                    if (col.Name.IndexOf("gridColumnDetail") != -1)
                    {
                        if (myShowDetailField)
                        {
                            col.OptionsColumn.ShowInCustomizationForm = true;
                        }
                        else
                        {
                            col.VisibleIndex = -1;
                            col.OptionsColumn.ShowInCustomizationForm = false;
                        }
                    }
                }
			}  
		  }
        }
        
        /// <summary>
        /// The getter derives the ratio once from the designer layout. For example, with a split
        /// position of 100 and a height of 400, the ratio is 0.25. The setter ignores values
        /// outside 0 to 1 and repositions the splitter only when the ratio changes.
        /// </summary>
        public float SplitRatio
        {
        	get
        	{
        		if (mySplitRatio == -1)
        		{
        			mySplitRatio = (float)splitter1.SplitPosition / (float)this.Height;
        		}
        		
        		return mySplitRatio;
        	}
        	set
        	{
        		if (value < 0 || value > 1)
        		{
        			return;
        		}
        		
        		if (mySplitRatio != value)
        		{
        			mySplitRatio = value;
        			this.SetSplitPosition();
        		}
        	}
        }
        
        /// <summary>
        /// Turns the stored ratio back into pixels. With a ratio of 0.25 and a height of 600, the
        /// splitter is placed at 150. The flag stops splitter1_SplitterMoved from overwriting the
        /// ratio during this move.
        /// </summary>
        private void SetSplitPosition()
        {
        	int pos = (int)(this.Height * SplitRatio);
        	myIsResizing = true;
        	splitter1.SplitPosition = pos;
        	myIsResizing = false;
        }

        /// <summary>
        /// Keeps the payment pane's share of the height constant as the control resizes, instead of
        /// keeping a fixed pixel size.
        /// </summary>
        private void ARDNGrid_Resize(object sender, System.EventArgs e)
        {
        	this.SetSplitPosition();
        }

		/// <summary>
		/// Only moves made by the user update the ratio. Moves made by SetSplitPosition are
		/// ignored.
		/// </summary>
		private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (myIsResizing) 
			{ 
				return; 
			}
			
			mySplitRatio = (float)splitter1.SplitPosition / (float)this.Height;
		}
        
        /// <summary>
        /// Lets the host form draw its own text on the group panel of the upper grid.
        /// </summary>
        [
        Description("Occurs whenever there is a manually custom draw string on the grid group panel."),
        Category("User Control")
        ]
        public event CustomDrawEventHandler DrawGroupPanelEvent;
        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if (this.DrawGroupPanelEvent != null)
            {
                this.DrawGroupPanelEvent(sender, e);
            }
        }
        
		/// <summary>
		/// Must be called after the control is placed on a form, because layout persistence is
		/// keyed by ParentForm.Name. It must also precede any load, since data access and module
		/// checks use the stored DBSetting.
		/// </summary>
		public void Init(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(gridView1, "ARDN", false);
			CustomizeGridLayout layout = new CustomizeGridLayout(dbSetting,
				ParentForm.Name, gridView1);
			CustomizeGridLayout layout2 = new CustomizeGridLayout(dbSetting,
				ParentForm.Name, gridView2);	
			
			// Captures the layout's column positions before SetModuleFeature may hide
			// licence-dependent columns, so they can be restored later.
			myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
			myCurrencyRateVisibleIndex = gridColumnCurrencyRate.VisibleIndex;
			myLocalTotalVisibleIndex = gridColumnLocalTotal.VisibleIndex;
			myLocalTaxVisibleIndex = gridColumnLocalTax.VisibleIndex;
			myLocalNetTotalVisibleIndex = gridColumnLocalNetTotal.VisibleIndex;
			myLocalPaymentVisibleIndex = gridColumnLocalPaymentAmt.VisibleIndex;
			myProjNoVisibleIndex = gridColumnDetailProjNo.VisibleIndex;
			myDeptNoVisibleIndex = gridColumnDetailDeptNo.VisibleIndex;
			myToAccountRateVisibleIndex = gridColumnDetailToAccountRate.VisibleIndex;

			// Registers display formats by field name, such as currency, rate, date and percent,
			// and applies them to the columns of this control.
			FormControlUtil formControlUtil = new FormControlUtil(dbSetting, false);
			formControlUtil.AddField("Total2", "Currency");
			formControlUtil.AddField("Tax", "Currency");
			formControlUtil.AddField("NetTotal", "Currency");
			formControlUtil.AddField("PaymentAmt", "Currency");
			formControlUtil.AddField("Outstanding", "Currency");
			formControlUtil.AddField("LocalTotal2", "Currency");
			formControlUtil.AddField("LocalTax", "Currency");
			formControlUtil.AddField("TaxCurrencyTax", "Currency");
			formControlUtil.AddField("LocalNetTotal", "Currency");
			formControlUtil.AddField("LocalPaymentAmt", "Currency");
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.AddField("ToAccountRate", "CurrencyRate");
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("DueDate", "Date");
			formControlUtil.AddField("CreatedTimeStamp", "DateTime");
			formControlUtil.AddField("LastModified", "DateTime");
			formControlUtil.AddField("Amount", "Currency");
			formControlUtil.AddField("Tax2", "Currency");
			formControlUtil.AddField("TaxRate", "Percent");
			formControlUtil.InitControls(this);

			// Only the Select tick box stays editable, even when MultiSelect makes the view
			// editable.
			foreach (GridColumn col in this.gridView1.Columns)
			{
				if (col.FieldName != "Select")
				{
					col.OptionsColumn.AllowEdit = false;
				}
			}
			
			// Forces the grid to finish creating its view before columns are shown or hidden
			// below.
			gridControl1.ForceInitialize();
            
            // Applies the current licence state now, and then listens for changes. Dispose removes
            // this listener again.
            this.SetModuleFeature(LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
            myModuleDelegate = new ModuleControllerListenerDelegate(this.SetModuleFeature);
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
            
           	DBRegistry reg = DBRegistry.Create(dbSetting);
			// The tax column captions come from the registry's tax display name. The localised
			// local, type and rate captions are built from it.
			gridColumnTax.Caption = reg.GetString(new TelroNex.RegistryID.Misc.TaxTypeDisplayName());
    		gridColumnLocalTax.Caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_Local, gridColumnTax.Caption);
    		gridColumnDetailTaxType.Caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_Type, gridColumnTax.Caption);
    		gridColumnDetailTaxRate.Caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_Rate, gridColumnTax.Caption);
    		
    		// When tax types are off, the tax columns are hidden and withheld from the
    		// customization form. The detail tax columns are handled the same way only when detail
    		// fields are shown.
    		gridColumnTax.OptionsColumn.ShowInCustomizationForm = gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = reg.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());
    		if (!gridColumnTax.OptionsColumn.ShowInCustomizationForm)
    		{
    			gridColumnTax.Visible = false;
    		}
    		if (!gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm)
    		{
    			gridColumnLocalTax.Visible = false;
    		}
    		if (myShowDetailField)
    		{
	    		gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm = reg.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());
	    		if (!gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm)
	    		{
	    			gridColumnDetailTaxType.Visible = false;
	    		}
	    		gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm = reg.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());
	    		if (!gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm)
	    		{
	    			gridColumnDetailTaxRate.Visible = false;
	    		}
    		}
		}
        
        /// <summary>
        /// Called once from Init and again whenever the licence listener fires. For each disabled
        /// module, it saves the column's current position and then hides the column and withholds
        /// it from customization. For each enabled module, it restores the saved position. Detail
        /// columns are offered for customization only when detail fields are shown.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            if (!controller.MultiCurrency.Enable)
            {
                myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
                myCurrencyRateVisibleIndex = gridColumnCurrencyRate.VisibleIndex;
                myLocalTotalVisibleIndex = gridColumnLocalTotal.VisibleIndex;
                myLocalTaxVisibleIndex = gridColumnLocalTax.VisibleIndex;
                myLocalNetTotalVisibleIndex = gridColumnLocalNetTotal.VisibleIndex;
                myLocalPaymentVisibleIndex = gridColumnLocalPaymentAmt.VisibleIndex;
                myToAccountRateVisibleIndex = gridColumnDetailToAccountRate.VisibleIndex;
                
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
            }
            else
            {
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
                if (myShowDetailField)
                {
                    gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = true;
                }
            }
            
            if (!controller.Project.Enable)
            {
                myProjNoVisibleIndex = gridColumnDetailProjNo.VisibleIndex;
                gridColumnDetailProjNo.VisibleIndex = -1;
                gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnDetailProjNo.VisibleIndex = myProjNoVisibleIndex;
                if (myShowDetailField)
                {
                    gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = true;
                }
            }
            
            if (!controller.Department.Enable)
            {
                myDeptNoVisibleIndex = gridColumnDetailDeptNo.VisibleIndex;
                gridColumnDetailDeptNo.VisibleIndex = -1;
                gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnDetailDeptNo.VisibleIndex = myDeptNoVisibleIndex;
                if (myShowDetailField)
                {
                    gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = true;
                }
            }
        }


		/// <summary>
		/// Replaces the whole data source with a fresh query. With bLoadAll true, every
		/// customizable column is fetched rather than only the visible ones. Errors are shown to
		/// the user and leave the old data bound.
		/// </summary>
		public void FillGrid(bool bLoadAll)
		{
			try
			{								
                gridControl1.DataSource = LoadData(bLoadAll);
                ((DataView)this.gridView1.DataSource).ListChanged += 
                    new System.ComponentModel.ListChangedEventHandler(this.view_ListChanged);
			}
			catch (Exception e)
			{
				AppMessage.ShowErrorMessage(this.ParentForm, e.Message);
			}
		}
        
		/// <summary>
		/// Detail mode joins master alias A with detail alias B. Field names that exist on both
		/// sides, or must be renamed to match detail grid columns, are qualified or aliased here.
		/// Other names are added once each.
		/// </summary>
		private DataTable LoadData(bool bLoadAll)
		{
            if (!myShowDetailField)
            {
                return this.LoadData2(bLoadAll);
            }
            
            bool bHasDueDate = false;
            bool bHasOutstanding = false;
            bool bHasDetailField = false;
            ArrayList lstStr = new ArrayList();
            
            foreach (GridColumn col in this.GridView.Columns)
            {
                // A column is fetched when it is visible, or when all columns are requested, and
                // only if it is offered for customization. The Select column and hidden module
                // columns are therefore never queried.
                if ((col.VisibleIndex != -1 || bLoadAll) &&
                    col.OptionsColumn.ShowInCustomizationForm)
                {
                    if (col.FieldName == "Description")
                    {
                        lstStr.Add("A.Description");
                    }
                    else if (col.FieldName == "Description2")
                    {
                        lstStr.Add("B.Description AS Description2");
                    }
                    else if (col.FieldName == "Tax2")
                    {
                        lstStr.Add("B.Tax AS Tax2");
                    }
                    else if (col.FieldName == "YearMonth")
                    {
                        // YearMonth is computed by the database from DocDate rather than stored.
                        // OnRecordUpdated rebuilds it locally as "yyyy.MM" for rows it copies in.
                        lstStr.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
                    }
                    else if (col.FieldName == "Tax")
                    {
                        lstStr.Add("A.Tax");
                    }
                    else if (col.FieldName == "LocalTax")
                    {
                        lstStr.Add("A.LocalTax");
                    }
                    else if (col.FieldName == "TaxCurrencyTax")
                    {
                        lstStr.Add("A.TaxCurrencyTax");
                    }
                    else if (!lstStr.Contains(col.FieldName))
                    {
                        lstStr.Add(col.FieldName);
                    } 

                    if (col.FieldName == "DueDate")
                    {
                        bHasDueDate = true;
                    }
                    else if (col.FieldName == "Outstanding")
                    {
                        bHasOutstanding = true;
                    }
                    
                    if (col.Name.IndexOf("gridColumnDetail") != -1)
                    {
                        bHasDetailField = true;
                    }
                }
            }
            
			// DueDate and Outstanding are always fetched, because gridView1_RowCellStyle reads
			// them for every row.
			if (!bHasDueDate)
			{
				lstStr.Add("DueDate");
			}
			if (!bHasOutstanding)
			{
				lstStr.Add("Outstanding");
			}
            
            // These columns are always needed: SourceType for row colouring, and DocKey for focus,
            // selection and the broadcast updates. DtlKey is added only when a detail column is
            // shown.
            lstStr.Add("SourceType");
            lstStr.Add("SourceKey");
            lstStr.Add("A.DocKey");
            if (bHasDetailField)
            {
                lstStr.Add("DtlKey");
            }

			ARDNDataAccess da = ARDNDataAccess.Create(myDBSetting);
            DataTable table = da.LoadARDNMasterDetailData((string[])lstStr.ToArray(typeof (string)), "A", "B", this.Criteria);
            // The Select column exists only in memory. Every row starts unticked, and the default
            // value also covers rows added later.
            if (this.MultiSelect && table != null && table.Columns["Select"] == null)
            {
                // Add the autochk field and set the value to false         
                DataColumn col = table.Columns.Add("Select", typeof(bool));
                col.DefaultValue = false;
                foreach (DataRow row in table.Rows)
                {
                    row[col] = false;
                }                
            }
            
            return table;
		}
        
		/// <summary>
		/// Master-only variant of LoadData. It is used when detail fields are off, so there are no
		/// table aliases and DocKey needs no prefix.
		/// </summary>
		private DataTable LoadData2(bool bLoadAll)
		{
            bool bHasDueDate = false;
            bool bHasOutstanding = false;
            ArrayList lstStr = new ArrayList();
            
            foreach (GridColumn col in this.GridView.Columns)
            {
                if ((col.VisibleIndex != -1 || bLoadAll) &&
                    col.OptionsColumn.ShowInCustomizationForm)
                {
                    if (col.FieldName == "YearMonth")
                    {
                        lstStr.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
                    }
                    else
                    {
                        if (col.FieldName == "DueDate")
                        {
                            bHasDueDate = true;
                        }
						else if (col.FieldName == "Outstanding")
						{
							bHasOutstanding = true;
						}

                        if (!lstStr.Contains(col.FieldName))
						{
							lstStr.Add(col.FieldName);
						}
                    }
                }
            }
            
			if (!bHasDueDate)
			{
				lstStr.Add("DueDate");
			}
			if (!bHasOutstanding)
			{
				lstStr.Add("Outstanding");
			}

			lstStr.Add("SourceType");
			lstStr.Add("SourceKey");
			lstStr.Add("DocKey");

			ARDNDataAccess da = ARDNDataAccess.Create(myDBSetting);
            DataTable table = da.LoadARDNData((string[])lstStr.ToArray(typeof (string)), myCriteria);
            if (this.MultiSelect && table != null && table.Columns["Select"] == null)
            {
                // Add the autochk field and set the value to false         
                DataColumn col = table.Columns.Add("Select", typeof(bool));
                col.DefaultValue = false;
                foreach (DataRow row in table.Rows)
                {
                    row[col] = false;
                }                
            }
            
            return table;
		}
        
		/// <summary>
		/// Merges newly loaded rows into the current table without resetting it. The pending edit
		/// on the focused row is ended first, so its values are committed before the merge. Loading
		/// uses only the visible columns.
		/// </summary>
		public void AppendGrid()
		{
			if (this.GridView.FocusedRowHandle != System.Int32.MinValue && this.GridView.RowCount > 0 && this.GridView.GetDataRow(this.GridView.FocusedRowHandle) != null)
			{
				this.GridView.GetDataRow(this.GridView.FocusedRowHandle).EndEdit();
			}

			try
			{
				DataTable newDataTable = LoadData(false);
				if (newDataTable != null)
				{
					DataTable curDataTable = (DataTable)gridControl1.DataSource;
					// The table is replaced rather than merged when nothing is loaded yet, or when
					// the key column differs, for example after switching between master and
					// detail mode.
					if (curDataTable == null || curDataTable.Rows.Count == 0 ||
						(curDataTable.PrimaryKey[0].ColumnName != newDataTable.PrimaryKey[0].ColumnName))
					{
						gridControl1.DataSource = newDataTable;
                        ((DataView)this.gridView1.DataSource).ListChanged += 
                            new System.ComponentModel.ListChangedEventHandler(this.view_ListChanged);
					}
					else if (newDataTable.Rows.Count > 0)
					{
                        // Ticks are remembered by primary key before merging, so the user's
                        // selection survives the merge.
                        ArrayList docKeyList = null;
                        DataColumn selCol = curDataTable.Columns["Select"];
                        if (this.MultiSelect)
                        {
                            docKeyList = new ArrayList();
                            foreach (DataRow row in curDataTable.Rows)
                            {
                                if ((bool)row[selCol])
                                {
                                    docKeyList.Add(row[curDataTable.PrimaryKey[0]]);
                                }
                            }
                        }
                        
						// The grid is detached while the table is borrowed by a temporary DataSet.
						// Merge matches rows by primary key, updating existing rows and adding new
						// ones. The table is then taken back out and rebound.
						gridControl1.DataSource = null;
						DataSet set = new DataSet();
						set.Tables.Add(curDataTable);
						set.Merge(newDataTable);
						
						if (this.MultiSelect)
                        {
                            for (int i = 0; i < docKeyList.Count; i++)
                            {
                                curDataTable.Rows.Find(docKeyList[i])[selCol] = true;
                            }
                        }
						
						// AcceptChanges marks the merged rows as unchanged, and the table must
						// leave the DataSet before it can be bound again on its own.
						set.AcceptChanges();
						set.Tables.Remove(curDataTable);
						gridControl1.DataSource = curDataTable;
					}
				}
			}
			catch (Exception e)
			{
				AppMessage.ShowErrorMessage(this.ParentForm, e.Message);
			}
		}
        
		/// <summary>
		/// Called after a document is saved. It pushes the saved row into every live grid that has
		/// data. Invoke runs the update on the grid's own thread when the call comes from another
		/// thread. The grid's AutoReload flag decides whether a document not yet listed is added.
		/// </summary>
		public static void RecordUpdated(DataRow row)
		{
			for (int i = 0; i < myInstances.Count; i++)
			{
				ARDNGrid grid = (ARDNGrid)myInstances[i];
				DataTable table = (DataTable)grid.GridControl.DataSource;
				
				if (table == null)
				{
					continue;
				}
				
				if (grid.InvokeRequired)
				{
					grid.Invoke(new OnRecordUpdatedDelegate(ARDNGrid.OnRecordUpdated), 
						new object[]{row, table, grid.AutoReload, grid});
				}
				else
				{
					OnRecordUpdated(row,  table, grid.AutoReload, grid);
				}
			}
		}

		/// <summary>
		/// Removes the given documents from every live grid that has data, marshalling to each
		/// grid's thread the same way as RecordUpdated.
		/// </summary>
		public static void RecordDeleted(long[] docKeys)
		{
			for (int i = 0; i < myInstances.Count; i++)
			{
				ARDNGrid grid = (ARDNGrid)myInstances[i];
				DataTable table = (DataTable)grid.GridControl.DataSource;
				
				if (table == null)
				{
					continue;
				}
				
				if (grid.InvokeRequired)
				{
					grid.Invoke(new OnRecordDeletedDelegate(ARDNGrid.OnRecordDeleted), new object[]{docKeys, table});
				}
				else
				{
					OnRecordDeleted(docKeys, table);
				}
			}
		}

		/// <summary>
		/// Finds the rows that belong to the saved document. In detail mode that can be several
		/// rows, found by scanning DocKey. Otherwise a single row is found by primary-key lookup.
		/// It copies every column that both tables share, moves focus to the updated row, and
		/// accepts the changes so the rows do not show as modified.
		/// </summary>
		private static void OnRecordUpdated(DataRow row, DataTable table, bool bAddNew, ARDNGrid grid)
		{
			ArrayList rowList = new ArrayList();

			//primary key is not DocKey
			if (table.PrimaryKey[0].ColumnName != "DocKey")
			{
				DataColumn col = table.Columns["DocKey"];
				long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				
				foreach (DataRow matchingRow in table.Rows)
				{
					if (CYDETOR.Data.Convert.ToInt64(matchingRow[col]) == docKey)
					{
						rowList.Add(matchingRow);
					}
				}
			}
			else
			{
                DataRow matchingRow = table.Rows.Find(row["DocKey"]);
                if (matchingRow != null)
                {
                    rowList.Add(matchingRow);
                }
            }
			
			// When no row matches, a new row is built only if bAddNew (the grid's AutoReload) is
			// true. Otherwise the document is left out of this grid.
			if (rowList.Count == 0)
			{
				if (!bAddNew)
				{
					return;
				}
				DataRow newDuplicatedRow = table.NewRow();
				newDuplicatedRow.BeginEdit();
				foreach (DataColumn col in table.Columns)
				{
					if (row.Table.Columns.Contains(col.ColumnName))
					{
						newDuplicatedRow[col.ColumnName] = row[col.ColumnName];
					}
					
					if (col.ColumnName == "YearMonth")
					{
						// YearMonth comes from the query as a computed value and may be read-only,
						// so the restriction is lifted before it is filled from DocDate.
						table.Columns["YearMonth"].ReadOnly = false;
						newDuplicatedRow["YearMonth"] = ((System.DateTime)row["DocDate"]).ToString("yyyy.MM");
					}
				}
				newDuplicatedRow.EndEdit();
				table.Rows.Add(newDuplicatedRow);

                // The row's index in table.Rows is a data-source index. GetRowHandle turns it into
                // the view handle under the current sort and grouping, so focus lands on the new
                // row.
                int pos = 0;
                foreach (DataRow itrRrow in table.Rows)
				{
					if (newDuplicatedRow == itrRrow)
                    {
                        break;
                    }
                    
                    pos++;
				}

                grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(pos);
			}
			else
			{
				// Every matching detail row gets the same master values. Focus moves to each in
				// turn, so it ends on the last one.
				for (int i = 0; i < rowList.Count; i++)
				{				
					DataRow duplicatedRow = (DataRow)rowList[i];
                    duplicatedRow.BeginEdit();
					foreach (DataColumn col in table.Columns)
					{
						if (row.Table.Columns.Contains(col.ColumnName))
						{
							duplicatedRow[col.ColumnName] = row[col.ColumnName];
						}
					
						if (col.ColumnName == "YearMonth")
						{
						    table.Columns["YearMonth"].ReadOnly = false;
							duplicatedRow["YearMonth"] = ((System.DateTime)row["DocDate"]).ToString("yyyy.MM");
						}
					}
					duplicatedRow.EndEdit();
                    
                    int pos = 0;
                    foreach (DataRow itrRrow in table.Rows)
				    {
					    if (duplicatedRow == itrRrow)
                        {
                            break;
                        }
                    
                        pos++;
				    }

                    grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(pos);
				}
			}
			
			table.AcceptChanges();
		}

		/// <summary>
		/// In detail mode every row with one of the given DocKeys is deleted. Otherwise each key is
		/// looked up directly, and a missing key is ignored.
		/// </summary>
		private static void OnRecordDeleted(long[] docKeys, DataTable table)
		{
			if (table.PrimaryKey[0].ColumnName != "DocKey")
			{
				DataColumn col = table.Columns["DocKey"];
				for (int i = 0; i < docKeys.Length; i++)
				{
					foreach (DataRow row in table.Rows)
					{
						// Delete only marks loaded rows as Deleted without removing them, so the
						// loop can continue. The state check skips rows already marked.
						// AcceptChanges afterwards removes them from the table.
						if (row.RowState != DataRowState.Deleted && 
							CYDETOR.Data.Convert.ToInt64(row[col]) == docKeys[i])
						{
							row.Delete();
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < docKeys.Length; i++)
				{
					DataRow row = table.Rows.Find(docKeys[i]);
					if (row != null)
					{
						row.Delete();
					}
				}
			}
			
			table.AcceptChanges();			
		}
		
		/// <summary>
		/// Opens the payment document under the cursor. The first column of the payment row is
		/// taken as the document type and the sixth as its key. The document type and key are
		/// passed to DocumentDispatcher, which opens the document.
		/// </summary>
		private void gridView2_DoubleClick(object sender, EventArgs e)
		{
            if (gridView2.RowCount == 0)
            {
                return;
            }
            
            DataRow row = this.gridView2.GetDataRow(this.gridView2.FocusedRowHandle);
            if (row == null)
            {
                return;
            }

            string sDocType = row[0].ToString();
            long dtlKey = (long)row[5];

            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sDocType, dtlKey);
		}

		private delegate void OnRecordUpdatedDelegate(DataRow row, DataTable table, bool bAddNew, ARDNGrid grid);
		
		private delegate void OnRecordDeletedDelegate(long[] docKeys, DataTable table);

		/// <summary>
		/// Group summaries cover only total columns that are currently visible. The key joins their
		/// names, so with NetTotal and Outstanding visible it is "DocKeyNetTotalOutstanding". The
		/// summaries are cleared and rebuilt only when that key changes, which keeps frequent
		/// Layout events cheap.
		/// </summary>
		private void SetGroupSummary()
		{
			StringBuilder keyBuilder = new StringBuilder(40);
			keyBuilder.Append("DocKey");
			if (this.gridColumnNetTotal.Visible) 
			{ 
				keyBuilder.Append("NetTotal"); 
			}
			if (this.gridColumnLocalNetTotal.Visible) 
			{ 
				keyBuilder.Append("LocalNetTotal"); 
			}
			if (this.gridColumnOutstanding.Visible) 
			{ 
				keyBuilder.Append("Outstanding"); 
			}
			string instanceId = keyBuilder.ToString();
			if (instanceId != this.myGroupSummaryId)
			{
				this.myGroupSummaryId = instanceId;
				this.gridView1.GroupSummary.Clear();
				// A count of DocKey is always present, whatever else is visible.
				this.gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "DocKey", null, "Count = {0}"));
                if (this.gridColumnNetTotal.Visible)
                {
				    this.gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, "Net Total = {0}"));
                }
				if (this.gridColumnLocalNetTotal.Visible)
                {
				    this.gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, "Local Net Total = {0}"));
                }
				if (this.gridColumnOutstanding.Visible)
                {
				    this.gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Outstanding", null, "Outstanding = {0}"));
                }
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
			    // Leaving the static list stops later broadcasts from touching a disposed control.
			    // Removing the listener does the same for licence changes. The listener exists
			    // only if Init ran.
			    myInstances.Remove(this);
			    
            	if (myModuleDelegate != null)
            	{
                	LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
               	}
               	
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ARDNGrid));
			gridControl1 = new DevExpress.XtraGrid.GridControl();
			gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumnAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnCreditTerm = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDebtor = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDNNo = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDNType = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnIsJournal = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnLocalPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnRef = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnTax = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnYearMonth = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			gridColumnDetailAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDetailCreditAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDetailDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDetailTax = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDetailProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDetailTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDetailTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDetailToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDetailTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDetailTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
			panel1 = new System.Windows.Forms.Panel();
			label1 = new System.Windows.Forms.Label();
			gridControl2 = new DevExpress.XtraGrid.GridControl();
			gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumnAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnNo = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
			splitter1 = new System.Windows.Forms.Splitter();
			panel2 = new System.Windows.Forms.Panel();
            gridColumnDetailTariffCode = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			panel2.SuspendLayout();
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
            this.gridColumnCreditTerm,
            this.gridColumnCreatedTimeStamp,
            this.gridColumnCreatedUserID,
            this.gridColumnCurrencyCode,
            this.gridColumnCurrencyRate,
            this.gridColumnDate,
            this.gridColumnDebtor,
            this.gridColumnDescription,
            this.gridColumnDNNo,
            this.gridColumnDNType,
            this.gridColumnDueDate,
            this.gridColumnIsJournal,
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
            this.gridColumnRef,
            this.gridColumnTax,
            this.gridColumnTotal,
            this.gridColumnYearMonth,
            this.gridColumnSelect,
            this.gridColumnDetailAmount,
            this.gridColumnDetailCreditAccNo,
            this.gridColumnDetailDeptNo,
            this.gridColumnDetailDescription,
            this.gridColumnDetailTax,
            this.gridColumnDetailProjNo,
            this.gridColumnDetailTaxType,
            this.gridColumnDetailTaxRate,
            this.gridColumnDetailToAccountRate,
            this.gridColumnRefNo2,
            this.gridColumnDetailTaxExportCountry,
            this.gridColumnDetailTaxPermitNo,
            this.gridColumnDetailTariffCode,
            this.gridColumnTaxDate});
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
			this.gridColumnAgent.FieldName = "SalesAgent";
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
			// gridColumnDebtor
			// 
			resources.ApplyResources(this.gridColumnDebtor, "gridColumnDebtor");
			this.gridColumnDebtor.FieldName = "DebtorCode";
			this.gridColumnDebtor.Name = "gridColumnDebtor";
			// 
			// gridColumnDescription
			// 
			resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
			this.gridColumnDescription.FieldName = "Description";
			this.gridColumnDescription.Name = "gridColumnDescription";
			// 
			// gridColumnDNNo
			// 
			resources.ApplyResources(this.gridColumnDNNo, "gridColumnDNNo");
			this.gridColumnDNNo.FieldName = "DocNo";
			this.gridColumnDNNo.Name = "gridColumnDNNo";
			// 
			// gridColumnDNType
			// 
			resources.ApplyResources(this.gridColumnDNType, "gridColumnDNType");
			this.gridColumnDNType.FieldName = "DNType";
			this.gridColumnDNType.Name = "gridColumnDNType";
			// 
			// gridColumnDueDate
			// 
			resources.ApplyResources(this.gridColumnDueDate, "gridColumnDueDate");
			this.gridColumnDueDate.FieldName = "DueDate";
			this.gridColumnDueDate.Name = "gridColumnDueDate";
			// 
			// gridColumnIsJournal
			// 
			resources.ApplyResources(this.gridColumnIsJournal, "gridColumnIsJournal");
			this.gridColumnIsJournal.ColumnEdit = this.repositoryItemBoolean;
			this.gridColumnIsJournal.FieldName = "IsJournal";
			this.gridColumnIsJournal.Name = "gridColumnIsJournal";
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
			// gridColumnRef
			// 
			resources.ApplyResources(this.gridColumnRef, "gridColumnRef");
			this.gridColumnRef.FieldName = "Ref";
			this.gridColumnRef.Name = "gridColumnRef";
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
			// gridColumnDetailCreditAccNo
			// 
			resources.ApplyResources(this.gridColumnDetailCreditAccNo, "gridColumnDetailCreditAccNo");
			this.gridColumnDetailCreditAccNo.FieldName = "AccNo";
			this.gridColumnDetailCreditAccNo.Name = "gridColumnDetailCreditAccNo";
			this.gridColumnDetailCreditAccNo.OptionsColumn.ShowInCustomizationForm = false;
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
			// gridColumnDetailTaxExportCountry
			// 
			resources.ApplyResources(this.gridColumnDetailTaxExportCountry, "gridColumnDetailTaxExportCountry");
			this.gridColumnDetailTaxExportCountry.FieldName = "TaxExportCountry";
			this.gridColumnDetailTaxExportCountry.Name = "gridColumnDetailTaxExportCountry";
			this.gridColumnDetailTaxExportCountry.OptionsColumn.ShowInCustomizationForm = false;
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
			panel1.Controls.Add(label1);
			panel1.Controls.Add(gridControl2);
			resources.ApplyResources(panel1, "panel1");
			panel1.Name = "panel1";
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.BackColor = System.Drawing.SystemColors.ControlDark;
			label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			label1.Name = "label1";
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
			this.gridView2.DoubleClick += new EventHandler(this.gridView2_DoubleClick);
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
			panel2.Controls.Add(gridControl1);
			resources.ApplyResources(panel2, "panel2");
			panel2.Name = "panel2";
			// 
			// gridColumnDetailTariffCode
			// 
			resources.ApplyResources(this.gridColumnDetailTariffCode, "gridColumnDetailTariffCode");
			this.gridColumnDetailTariffCode.FieldName = "TariffCode";
			this.gridColumnDetailTariffCode.Name = "gridColumnDetailTariffCode";
			this.gridColumnDetailTariffCode.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// ARDNGrid
			// 
			this.Controls.Add(panel2);
			this.Controls.Add(splitter1);
			this.Controls.Add(panel1);
			this.Name = "ARDNGrid";
			resources.ApplyResources(this, "$this");
			this.Resize += new System.EventHandler(this.ARDNGrid_Resize);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
