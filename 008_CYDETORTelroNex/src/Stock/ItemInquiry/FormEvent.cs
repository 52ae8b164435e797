/*
 * Carries what a handler of the ItemInquiry form's events needs: the form's button and header
 * panels, its master and detail tab controls, the query results and a callback for starting a new
 * inquiry. FormInitializeEventArgs and FormClosedEventArgs add nothing to FormEventArgs and only
 * tell the two events apart.
 */
using System.Data;

using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Stock.ItemInquiry
{
    #region FormEventArgs

    /// <summary>
    /// Event argument for ItemInquiry Form.
    /// </summary>
    public class FormEventArgs
    {
        private ItemInquiry myItemInquiry;
        private PanelControl myButtonPanel;
        private PanelControl myHeaderPanel;
        private XtraTabControl myTabControlMaster;
        private XtraTabControl myTabControlDetail;
        /// <summary>
        /// Callback invoked by Inquire. It may be null, in which case Inquire does nothing.
        /// </summary>
        private InquireItemDelegate myInquire;

        public FormEventArgs(
            ItemInquiry doc,
            PanelControl buttonPanel,
            PanelControl headerPanel,
            XtraTabControl tabControlMaster,
            XtraTabControl tabControlDetail,
            InquireItemDelegate inquire)
        {
            myItemInquiry = doc;
            myButtonPanel = buttonPanel;
            myHeaderPanel = headerPanel;
            myTabControlMaster = tabControlMaster;
            myTabControlDetail = tabControlDetail;
            myInquire = inquire;
        }

        public PanelControl ButtonPanel
        {
            get { return myButtonPanel; }
        }

        public PanelControl HeaderPanel
        {
            get { return myHeaderPanel; }
        }
        public XtraTabControl TabControlMaster
        {
            get { return myTabControlMaster; }
        }

        public XtraTabControl TabControlDetail
        {
            get { return myTabControlDetail; }
        }

        /// <summary>
        /// Looked up on each access rather than stored, so it reflects the table the ItemInquiry
        /// holds at that moment. Before any query has created the Item table, the indexer returns
        /// null.
        /// </summary>
        public DataTable MasterTable
        {
            get { return myItemInquiry.ResultDataSet.Tables["Item"]; }
        }

        public DataTable DetailTable
        {
            // Holds the unit-of-measure rows loaded with the item and is read the same way as
            // MasterTable.
            get { return myItemInquiry.ResultDataSet.Tables["ItemUOM"]; }
        }

        /// <summary>
        /// Inquire for a new item detail.
        /// </summary>
        /// <param name="itemCode">Item Code</param>
        public void Inquire(string itemCode)
        {
            // Lets a handler ask for a different item through the delegate supplied by the form;
            // with no delegate the request is silently ignored.
            if (myInquire != null)
            {
                myInquire(itemCode);
            }
        }
    }

    /// <summary>
    /// FormInitialize event argument for ItemInquiry Form.
    /// </summary>
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(
            ItemInquiry doc,
            PanelControl buttonPanel,
            PanelControl headerPanel,
            XtraTabControl tabControlMaster,
            XtraTabControl tabControlDetail,
            InquireItemDelegate inquire)
            : base(doc, buttonPanel, headerPanel, tabControlMaster, tabControlDetail, inquire)
        {
        }
    }

    /// <summary>
    /// FormClosed event argument for ItemInquiry Form.
    /// </summary>
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(
            ItemInquiry doc,
            PanelControl buttonPanel,
            PanelControl headerPanel,
            XtraTabControl tabControlMaster,
            XtraTabControl tabControlDetail,
            InquireItemDelegate inquire)
            : base(doc, buttonPanel, headerPanel, tabControlMaster, tabControlDetail, inquire)
        {
        }
    }

    #endregion
}
