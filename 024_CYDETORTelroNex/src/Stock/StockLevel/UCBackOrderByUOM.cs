/*
 * Shows the back-order rows for one item in a read-only grid, loaded through a BackOrderByUOM
 * object. Initialize must be called first: it stores the database setting, creates the data
 * object, loads the item, then applies the saved layout, field formats and module-based column
 * settings. Reload returns early until Initialize has run, and also when the item code matches the
 * last one loaded. Double-clicking a row with the left button opens the source document if the
 * user has the drill-down right. ToolTipInfo reports the current item code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;


namespace CYDETOR.TelroNex.Stock.StockLevel
{
	//UC = User Control
	
	/// <summary>
	/// Summary description for UCBackOrderByUOM.
	/// </summary>
	public partial class UCBackOrderByUOM : XtraUserControl
	{
		#region Constructor, Destructor, Initialization

		public UCBackOrderByUOM()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Starts empty so the Length check in ToolTipInfo and the comparison in Reload have a
			// non-null value before Initialize runs.
			myItemCode = string.Empty;
			// Records which mouse button was pressed so the double-click handler can ignore clicks
			// that were not made with the left button.
			myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			myMouseDownHelper.Init(gvBackOrder);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvBackOrder);
		}
		
		public void Initialize(DBSetting dbSetting, string itemCode)
		{			
			myDBSetting = dbSetting;			
			// Must be assigned before Reload, because Reload does nothing while backOrder is null.
			backOrder = BackOrderByUOM.Create(myDBSetting);
			// If itemCode is empty, this returns without loading, because myItemCode also starts
			// empty.
			Reload(itemCode);

            new CustomizeGridLayout(myDBSetting, this.Name, gvBackOrder);
            InitializeFormControls();

            // With multi-UOM enabled, the seven current-quantity columns get an extra-decimal
            // setting of 2; the Original* columns are not in this list.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                GridColumn[] cols = new GridColumn[7] { colPOQty, colSOQty, colAOQty, colPosQty, colBalQty, colCSGNBalQty, colAfterCSGNBalQty };
                ColumnViewUtils.SetExtraDecimal(2, cols);
            }

            // The AOQty column stays visible only when the BOM module is enabled.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable)
            {
                colAOQty.Visible = false;
            }
		}

		/// <summary>
		/// Field names here must match the grid columns' FieldName values, for example
		/// DeliveryDate, which backs colDueDate.
		/// </summary>
		private void InitializeFormControls()
		{
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
			formControlUtil.AddField("SOQty", "Quantity");
			formControlUtil.AddField("POQty", "Quantity");
            formControlUtil.AddField("AOQty", "Quantity");
            formControlUtil.AddField("PosQty", "Quantity");
			formControlUtil.AddField("OriginalSOQty", "Quantity");
			formControlUtil.AddField("OriginalPOQty", "Quantity");
            formControlUtil.AddField("OriginalAOQty", "Quantity");
            formControlUtil.AddField("OriginalPosQty", "Quantity");
			formControlUtil.AddField("BalQty", "Quantity");
			formControlUtil.AddField("CSGNBalQty", "Quantity");
			formControlUtil.AddField("AfterCSGNBalQty", "Quantity");
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("DeliveryDate", "Date");
			formControlUtil.InitControls(this);
		}
	
		public bool IsInitialize
		{
			get
			{
				return backOrder != null;
			}
		}
		#endregion
		
		#region Reload- called when change item or filter change
		
		/// <summary>
		/// Clearing the cached code makes the next Reload query again, even for the same item.
		/// </summary>
		public void SetFilterToBlank()
		{
			myItemCode = string.Empty;
		}
		
		public void Reload(string itemCode)
		{
			if (!IsInitialize)
				return;

			if (itemCode == myItemCode)
				return;
			
			myItemCode = itemCode;

		try{
				backOrder.DetailStockBalance(myItemCode);
			}
			catch (DataAccessException e) {
				AppMessage.ShowErrorMessage(e.Message);
				myItemCode = string.Empty;
				return;
			}
			// Binds to the default view of the table that DetailStockBalance fills.
			grdctrBackOder.DataSource = backOrder.dtblSOPO.DefaultView;
		}
		#endregion
		
		#region Properties
		private DBSetting myDBSetting;
		private string myItemCode;
		private BackOrderByUOM backOrder;
		#endregion
       
		#region DetailEvent
		private void gvBackOrder_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;
			GridHitInfo info = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender);
			// Opens a document only when the hit is inside a row and the user holds
			// SYS_BHV_DRILLDOWN.
			if (info.InRow && UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			  GoToDocument();
		}
		#endregion

		#region GoTODocument
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
		private void GoToDocument()
		{
            DevExpress.XtraGrid.Views.Base.ColumnView mainView = (DevExpress.XtraGrid.Views.Base.ColumnView)grdctrBackOder.FocusedView;
            DataRow row = mainView.GetDataRow(mainView.FocusedRowHandle);
			if (mainView.FocusedRowHandle == 0) return;

			if (row != null)
			{
                string type = row["Type"].ToString();
				// Only SO, PO and AO are passed on to DocumentDispatcher; any other type shows an
				// error and stops.
				if (type == "SO") 
					type = "SO";
				else if (type == "PO") 
					type = "PO";
                else if (type == "AO")
                    type = "AO";
				else 
				{
					AppMessage.ShowErrorMessage(Localizer.GetString(UCBackOrderByUOMLocalizedId.ErrorMessage_InvalidFileType));
					return;
				}
    			long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
			
				CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, type, dockey);
			}
			else
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(UCBackOrderByUOMLocalizedId.ErrorMessage_InvalidFileType));
			}
		}
		#endregion

        #region Others
        public string ToolTipInfo
        {
            get
            {
                // The no-item message is used when myItemCode is empty; otherwise the message is
                // formatted with the code.
                string toolTipInfo = Localizer.GetString(UCBackOrderByUOMLocalizedId.ShowMessage_NoItemCode);
                if (myItemCode.Length != 0)
                {
                    toolTipInfo = Localizer.GetString(UCBackOrderByUOMLocalizedId.ShowMessage_ItemCode, myItemCode);
                }
                return toolTipInfo;
            }
        }
        #endregion	
    }
}
