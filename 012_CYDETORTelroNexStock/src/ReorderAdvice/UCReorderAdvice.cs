/*
 * Shows reorder advice rows in a read-only grid, filled from a ReorderAdviceFormHelper that runs
 * the query. Initialize must come before Inquiry or DefaultSetting, because it creates the helper
 * those methods use. Initialize adjusts the criteria to the licensed modules, sets up quantity
 * formatting and applies the saved grid layout once. Inquiry then runs the query, binds the
 * result, sets the decimal display, shows or hides the location columns and sorts the grid.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Stock.ReorderAdvice
{
    public partial class UCReorderAdvice : XtraUserControl
    {
        private CYDETOR.Data.DBSetting myDBSetting = null;

        /// <summary>
        /// Filled in the constructor; Inquiry switches all of these columns in and out of the
        /// customization form together.
        /// </summary>
        private GridColumn[] myLocationList = null;

        /// <summary>
        /// Keeps the grid layout and even/odd row appearance from being applied again when
        /// Initialize is called more than once.
        /// </summary>
        private bool myHasInitializeGridLayout = false;

        public ReorderAdviceFormHelper FormHelper
        {
            get { return myFormHelper; }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView GVReorder
        {
            get { return gvReorder; }
        }

        public UCReorderAdvice()
        {
            InitializeComponent();
            BuiltLocationColumns();
        }

        /// <summary>
        /// Each call replaces the helper, so criteria set on an earlier helper are lost.
        /// </summary>
        public void Initialize(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myFormHelper = new ReorderAdviceFormHelper(myDBSetting);

            CriteriaInitialize();
            InitializeFormControl();

            if (!this.myHasInitializeGridLayout)
            {
                // The created object is not stored; only its construction is used here.
                new CustomizeGridLayout(myDBSetting, Name, gvReorder);
                GridViewUtils.SetEvenOddRowAppearance(gvReorder);
                this.myHasInitializeGridLayout = true;
            }
        }

        public void Inquiry()
        {
            try
            {
                // On a DataAccessException the message is shown and the method goes on, binding
                // whatever table the helper holds.
                myFormHelper.Inquire();
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }

            gctrReport.DataSource = myFormHelper.DtblReorderAdvice;
            // Quantities get two extra decimals when CalculateAllUOM is false, and none when it is
            // true.
            if (myFormHelper.Criteria.CalculateAllUOM != true)
            {
                SetExtraDecimal(2);
            }
            else
            {
                SetExtraDecimal(0);
            }

            if (myFormHelper.Criteria.ByLocation)
            {
                // Location columns are offered in the customization form again only when Location
                // is currently hidden; Location is then shown as the third column.
                if (!gvReorder.Columns["Location"].Visible)
                { 
                    foreach (GridColumn gc in myLocationList)
	                {
                        gc.OptionsColumn.ShowInCustomizationForm = true;
	                }
                }
                gvReorder.Columns["Location"].Visible = true;
                gvReorder.Columns["Location"].VisibleIndex = 2;
            }
            else
            {
                // Only the Location column is hidden here; the other location columns keep their
                // visibility and are just removed from the customization form.
                foreach (GridColumn gc in myLocationList)
                {
                    gc.OptionsColumn.ShowInCustomizationForm = false;
                }
                gvReorder.Columns["Location"].Visible = false;
            }

            SortGridData();
        }

        public void DefaultSetting()
        {
            myFormHelper.Criteria = new ReorderAdviceCriteria(myDBSetting);
        }     

        /// <summary>
        /// Without multi-location stock, ByLocation is forced off. Without multi-UOM, the UOM
        /// column is kept out of the customization form and CalculateAllUOM is forced on, so
        /// Inquiry then uses zero extra decimals.
        /// </summary>
        private void CriteriaInitialize()
        {
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
            {
                myFormHelper.Criteria.ByLocation = false;
            }

            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                colUOM.OptionsColumn.ShowInCustomizationForm = true;
                colUOM.Visible = true;
                colUOM.VisibleIndex = 2;
            }
            else
            {
                colUOM.OptionsColumn.ShowInCustomizationForm = false;
                myFormHelper.Criteria.CalculateAllUOM = true;
            }
        }

        private void InitializeFormControl()
        {
            // Registers the six quantity fields with the "Quantity" format before InitControls
            // applies them to this control.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);

            formControlUtil.AddField("MinQty", "Quantity");
            formControlUtil.AddField("MaxQty", "Quantity");
            formControlUtil.AddField("NormalLevel", "Quantity");
            formControlUtil.AddField("ReOLevel", "Quantity");
            formControlUtil.AddField("ReOQty", "Quantity");
            formControlUtil.AddField("AvailableQty", "Quantity");

            formControlUtil.InitControls(this);
        }

        private void BuiltLocationColumns()
        {
            myLocationList = new GridColumn[]
            {
                colLocation, colLocationDescription, colLocationDesc2,
                colLocationAdd1, colLocationAdd2, colLocationAdd3, colLocationAdd4,
                colLocationPostCode, colLocationPhone1, colLocationPhone2, colLocationFax1,
                colLocationFax2, colLocationContact, colLocationNote
            };   
        }

        private void SortGridData()
        {
            colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            // Item code is set ascending first, then this picks the final order: item code when
            // SortBy is ItemCode, otherwise item description, with the other column unsorted.
            if (myFormHelper.Criteria.SortBy == CYDETOR.TelroNex.Stock.InventorySortByOption.ItemCode)
            {
                colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colItemDesc.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else
            {
                colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colItemDesc.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        private void SetExtraDecimal(int extraDecimal)
        {
            foreach (GridColumn gc in new GridColumn[] {
                colAvailableQty, colMaxQty, colMinQty, colNormalLevel,                 
                colReOLevel, colReOQty})
            {
                // Only columns whose editor display format is a DecimalNumberFormatInfo are
                // changed; any other column is skipped without error.
                if ((gc.ColumnEdit != null) && (gc.ColumnEdit.DisplayFormat != null) &&
                    (gc.ColumnEdit.DisplayFormat.Format != null) &&
                    (gc.ColumnEdit.DisplayFormat.Format is CYDETOR.TelroNex.DecimalNumberFormatInfo))
                {
                    ((CYDETOR.TelroNex.DecimalNumberFormatInfo)gc.ColumnEdit.DisplayFormat.Format).ExtraDecimal = extraDecimal;
                }
            }
        }
    }
}
