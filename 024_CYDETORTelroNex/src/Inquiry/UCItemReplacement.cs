/*
 * Lists an item's replacement items in a read-only grid with their on-hand quantity, and lets the
 * user step to a replacement or open its note. The host calls Initialize, then calls Reload as the
 * item changes; Reload binds the grid to the table from StockItemReplacement.Inquire. A double
 * click on a row passes its ReplacementItemCode to the delegate in ItemCodeChangedEventHandle. The
 * note column's button opens that row's Note in a rich text editor.
 */
#region "Using Namespaces"

using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.CommonForms;


#endregion

namespace CYDETOR.TelroNex.Inquiry
{
    ///<summary>
    ///Item replacement inquiry. This control will show all the replacement for selected ItemCode.
    ///To use it, you must first initialize it with dbsetting and initial itemcode.
    ///Then, you need to set ItemCodeChangedEventHandle, so whenever user double click on the row
    ///on the gridview, it will invoke the delegate that you provided.
    ///</summary>
    public partial class UCItemReplacement : DevExpress.XtraEditors.XtraUserControl
    {
        #region Private & Protected Variables

        private StockItemReplacement myItemReplacement;
        private DBSetting myDBSetting;
        private string myItemCode;
        /// <summary>
        /// Tracks mouse presses on the grid view so that a double click is acted on only after a
        /// left button press.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        
        /// <summary>
        /// Set by the host; while it is null, double clicks do nothing.
        /// </summary>
        private ItemCodeChanged myItemCodeChangedEventHandle;
        #endregion

        #region Public Members

        public delegate void ItemCodeChanged(string itemCode);

        #endregion

        #region Public Properties
        public bool IsInitialize
        {
            get { return myItemReplacement != null; }
        }
        public ItemCodeChanged ItemCodeChangedEventHandle
        {
            get { return myItemCodeChangedEventHandle; }
            set { myItemCodeChangedEventHandle = value; }
        }
        #endregion

        #region Public Properties

        public string ToolTipInfo
        {
            get
            {
                string aToolTipInfo = Localizer.GetString(UserControlsStringId.ShowMessage_NoItemCode);

                if (myItemCode.Length > 0)
                    aToolTipInfo = Localizer.GetString(UserControlsStringId.ShowMessage_ItemCode, myItemCode);

                return aToolTipInfo;
            }
        }

        #endregion

        #region Constructor
        public UCItemReplacement()
        {
            InitializeComponent();
            myItemCode = string.Empty;

            // Hooked to gridView1 in the constructor, after InitializeComponent has created the
            // view.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);
        }
        #endregion

        #region Public Functions
        public void Initialize(DBSetting dbSetting, string itemcode)
        {
            myDBSetting = dbSetting;

            InitializeFormControls();
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1);

            // Must come before Reload, which returns at once until the inquiry object exists.
            myItemReplacement = StockItemReplacement.Create(myDBSetting);
            Reload(itemcode);
        }

        private void InitializeFormControls() 
        {
            FormControlUtil aFormControlUtils = new FormControlUtil(myDBSetting);
            // Registers the Degree and BalQty fields with the Percent and Quantity kinds before
            // InitControls runs over this control.
            aFormControlUtils.AddField("Degree", "Percent");
            aFormControlUtils.AddField("BalQty", "Quantity"); 
            
            aFormControlUtils.InitControls(this);
        }

        public void SetFilterToBlank()
        {
            // With the code cleared, the next Reload queries again, even for the item shown
            // before.
            myItemCode = string.Empty;
            gridControl1.DataSource = null;
        }

        /// <summary>
        /// Note: itemcode cannot null or "" as itemcode as argument
        /// </summary>
        /// <param name="itemcode"></param>
        public void Reload(string itemcode)
        {
            if (IsInitialize == false)
                return;

            if (itemcode != myItemCode)
            {
                myItemCode = itemcode;
                try
                {
                    gridControl1.DataSource = myItemReplacement.Inquire(myItemCode);
                }
                catch (AppException e)
                {
                    AppMessage.ShowErrorMessage(this.ParentForm, e.Message);
                    // The grid keeps its previous data source, and the reset code lets a retry
                    // with the same item query again.
                    myItemCode = "";
                }
            }
        }
        #endregion

    
        #region
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (myMouseDownHelper.IsLeftMouseDown == false)
                return;

            GridView view = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(view).InRow
                && myItemCodeChangedEventHandle != null)
            {
                // Negative row handles are not data rows, so they are skipped.
                if (gridView1.FocusedRowHandle >= 0)
                    myItemCodeChangedEventHandle(this.gridView1.GetDataRow(gridView1.FocusedRowHandle)["ReplacementItemCode"].ToString());
            }
        }
        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The focused handle is mapped to the row index in the bound DataTable, which can
            // differ from the grid order when the view is sorted.
            int aDSRowIndex = gridView1.GetDataSourceRowIndex(gridView1.FocusedRowHandle);

            // The editor gets the bound table, that row index and the Note column; the using block
            // disposes the dialog when it closes.
            using (FormRichTextEditor aForm = new FormRichTextEditor(myDBSetting, (DataTable)(gridControl1.DataSource), aDSRowIndex, "Note", Localizer.GetString(UserControlsStringId.Note), false))
            {
                aForm.ShowDialog();
            }
        }
        #endregion
    }
}
