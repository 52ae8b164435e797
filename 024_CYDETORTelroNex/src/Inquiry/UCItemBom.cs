/*
 * Shows an item's bill of materials as an expanded tree in a user control. The host calls
 * Initialize once with a database setting and item code, then calls Reload whenever the item
 * changes. Reload asks StockItemBom for the item's direct parts and builds the tree by calling
 * RecursiveBom on each of them.
 */
#region "Using Namespaces"

using System.Data;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.Application;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

#endregion

namespace CYDETOR.TelroNex.Inquiry
{
    public partial class UCItemBom : DevExpress.XtraEditors.XtraUserControl
    {
        #region Private Variables

        private StockItemBom myStockItemBom;

        #endregion

        #region Private Variables

        private DBSetting myDBSetting;
        private string myItemCode;

        #endregion

        #region Public Properties

        /// <summary>
        /// True once Initialize has created the BOM reader; Reload does nothing before that.
        /// </summary>
        public bool IsInitialize
        {
            get { return myStockItemBom != null; }
        }
        #endregion

        #region Public Properties

        public string ToolTipInfo
        {
            get
            {
                string aToolTipInfo = Localizer.GetString(UserControlsStringId.ShowMessage_NoItemCode);

                // An empty code gives the no-item message; otherwise the message carries the
                // current code.
                if (myItemCode.Length > 0)
                    aToolTipInfo = Localizer.GetString(UserControlsStringId.ShowMessage_ItemCode, myItemCode);

                return aToolTipInfo;
            }
        }

        #endregion

        #region Public Members

        public UCItemBom()
        {
            InitializeComponent();
            myItemCode = string.Empty;
        }

        public void Initialize(DBSetting dbSetting, string itemcode)
        {
            myDBSetting = dbSetting;

            InitializeFormControls();

            // Created before Reload, because Reload returns at once while the reader is unset.
            myStockItemBom = StockItemBom.Create(myDBSetting);
            Reload(itemcode);
        }

        private void InitializeFormControls()
        {
            XtraUtils.FormControlUtil aFormControlUtils = new XtraUtils.FormControlUtil(myDBSetting);
            aFormControlUtils.AddField("OverheadCost", "Cost");
            aFormControlUtils.AddField("Qty", "Quantity");

            aFormControlUtils.InitControls(this);
        }

        public void SetFilterToBlank()
        {
            // Clearing the code means the next Reload queries again, even for the item shown
            // before.
            myItemCode = string.Empty;
            treeList1.DataSource = null;
        }

        public void Reload(string itemcode)
        {
            if (IsInitialize == false)
                return;

            // Reloading the code that is already shown does nothing.
            if (itemcode != myItemCode)
            {
                myItemCode = itemcode;

                try
                {
                    myStockItemBom.Inquiry(myItemCode);
                }
                catch (AppException e)
                {
                    AppMessage.ShowErrorMessage(this.ParentForm, e.Message);
                    // Resetting the code lets a later Reload with the same item try again; the
                    // tree keeps its old nodes.
                    myItemCode = "";
                    return;
                }

                this.treeList1.ClearNodes();
                // Nodes are rebuilt from scratch. Each top-level part becomes a root node with its
                // sub parts under it, and ExpandAll then opens every level.
                this.treeList1.RootValue = this.myItemCode;
                foreach (DataRow row in this.myStockItemBom.StockItemBomTable.Rows)
                {
                    this.myStockItemBom.RecursiveBom(row, this.treeList1, null);
                }
                this.treeList1.ExpandAll();
            }
        }

        #endregion

        

    }
}
