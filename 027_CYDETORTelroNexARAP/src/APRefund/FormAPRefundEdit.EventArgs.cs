/*
 * Gives the AP refund edit form its nested helper types. An Enter-key filter option registers
 * gridControl1, exempts the external-link and note tab pages, and limits which rows may be
 * deleted. A shared event-argument base hands handlers the form's header panel, both grids, tab
 * control and refund entity, and its initialize and closed subclasses add nothing to it. A record
 * class reads and writes knock-off row columns by name, and a column-changed argument pairs that
 * record with the name of the changed column.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.Data;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Data;

using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    public partial class FormAPRefundEdit : XtraForm
    {
        private class MyFilterOption : EnterKeyMessageFilter.FilterOption
        {
            public MyFilterOption()
            {
                base.AddGridControl("gridControl1");
                base.SetNoFilterTabPage("tabPageExternalLink");
                base.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// A row can be deleted only while the view still shows at least two rows and its
            /// PaymentMethod is blank. With two rows where one has a payment method, only the blank
            /// one may go, and the last remaining row can never be deleted.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                return row.Table.DefaultView.Count > 1 //多过一行
                    && row["PaymentMethod"].ToString().Length == 0;
            }
        }

        public class FormEventArgs
        {
            APRefundEntity myRefund;
            PanelControl myHeaderPanel;
            GridControl myGridControlRefund;
            GridControl myGridControlKnockOff;
            XtraTabControl myTabControl;
            APRefundFormAction myAction;

            /// <summary>
            /// Stores the passed references as given; handlers reach the entity's tables only
            /// through the MasterTable and DetailTable accessors.
            /// </summary>
            public FormEventArgs(APRefundEntity doc, PanelControl headerPanel, GridControl gridControl , GridControl gridControlKnockOff , XtraTabControl tabControl , APRefundFormAction action)
            {
                myRefund = doc; myHeaderPanel = headerPanel; myGridControlRefund = gridControl; myGridControlKnockOff= gridControlKnockOff; myTabControl = tabControl; myAction = action;
            }

            public PanelControl HeaderPanel { get { return myHeaderPanel; } }
            public GridControl GridControlRefund { get { return myGridControlRefund; } }
            public GridControl GridControlKnockOff { get { return myGridControlKnockOff; } }
            public XtraTabControl TabControl { get { return myTabControl; } }
            /// <summary>
            /// Read from the entity on each access rather than held, so the value follows whatever
            /// table the entity exposes at the time.
            /// </summary>
            public DataTable MasterTable { get { return myRefund.APRefundTable; } }
            public DataTable DetailTable { get { return myRefund.APRefundDTLTable; } }
            /// <summary>
            /// New and Edit map to the modes of the same name; every other action value falls
            /// through to View.
            /// </summary>
            public EditWindowMode EditWindowMode { get { switch (myAction) { case APRefundFormAction.New: return EditWindowMode.New; case APRefundFormAction.Edit: return EditWindowMode.Edit; default: return EditWindowMode.View; } } }
        }
        /// <summary>
        /// Event argument for FormInitializeEvent
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(APRefundEntity doc, PanelControl headerPanel, GridControl gridControl, GridControl gridControlKnockOff, XtraTabControl tabControl, APRefundFormAction action)
                : base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(APRefundEntity doc, PanelControl headerPanel, GridControl gridControl, GridControl gridControlKnockOff, XtraTabControl tabControl, APRefundFormAction action)
                : base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action)
            {
            }
        }
        


        public class APRefundKnockOffRecord : BaseRecord
        {
            internal APRefundKnockOffRecord(DataRow row) : base(row) { }
            /// <summary>
            /// Selected and the key, date and amount properties convert the cell through
            /// CYDETOR.Data.Convert on every read. The string properties use ToString, so a DBNull
            /// cell yields an empty string.
            /// </summary>
            public bool Selected { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Select"]); } }
            public string KnockOffDocType { get { return myRow["Type"].ToString(); } }
            public long KnockOffDocKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); } }
            public DateTime KnockOffDocDate { get { return CYDETOR.Data.Convert.ToDateTime(myRow["DocDate"]); } }
            public string KnockOffDocNo { get { return myRow["DocNo"].ToString(); } }
            public decimal UnappliedAmt { get { return CYDETOR.Data.Convert.ToDecimal(myRow["UnappliedAmt"]); } }
            public decimal OutstandingAmount { get { return CYDETOR.Data.Convert.ToDecimal(myRow["Outstanding"]); } }
            /// <summary>
            /// The only settable member; it writes straight into the wrapped row, so the change
            /// lands in the knock-off table itself.
            /// </summary>
            public decimal RefundAmt { get { return CYDETOR.Data.Convert.ToDecimal(myRow["RefundAmt"]); } set { myRow["RefundAmt"] = value; } }
        }

        public class APRefundKnockOffColumnChangedEventArgs : APRefundEventArgs
        {
            string myColumnName;
            DataRow myKnockOffRow;


            internal APRefundKnockOffColumnChangedEventArgs(string columnName , APRefundEntity refund, DataRow knockOffRow, DBSetting setting)
                : base(refund, setting)
            {
                myColumnName = columnName;
                myKnockOffRow = knockOffRow;
            }

            public string ChangedColumnName { get { return myColumnName; } }
            /// <summary>
            /// Builds a fresh wrapper on every read, but each one wraps the same row, so a
            /// RefundAmt set through any of them reaches that row.
            /// </summary>
            public APRefundKnockOffRecord CurrentKnockOffRecord { get { return new APRefundKnockOffRecord(myKnockOffRow); } }
        }
    }
}
