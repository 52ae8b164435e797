/*
 * Older event arguments for the delivery order entry form, marked obsolete in favour of nested
 * types. The base class keeps the order and three form controls, all set once in its constructor.
 * The table, mode and database properties read through the order on every access, so they show its
 * current state. The initialize and closed subclasses add nothing but a distinct type for each
 * event.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    [Obsolete("Use FormDeliveryOrderEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        private CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder.DeliveryOrder myDeliveryOrder;
        private PanelControl myHeaderPanel;
        private GridControl myGridControl;
        private XtraTabControl myTabControl;

        /// <summary>
        /// No argument is checked for null; with a null order, reading MasterTable, DetailTable,
        /// EditWindowMode or DBSetting throws NullReferenceException.
        /// </summary>
        public FormEventArgs(DeliveryOrder doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
        {
            myDeliveryOrder = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        public PanelControl HeaderPanel
        {
            get
            {
                return myHeaderPanel;
            }
        }

        public GridControl GridControl
        {
            get 
            {
                return myGridControl;
            }
        }

        public XtraTabControl TabControl
        {
            get
            {
                return myTabControl;
            }
        }

        public DeliveryOrder DeliveryOrder
        {
            get
            {
                return myDeliveryOrder;
            }
        }

        public DataTable MasterTable
        {
            get
            {
                // Not cached: if the order swaps its master table, the next read returns the new
                // one.
                return myDeliveryOrder.DataTableMaster;
            }
        }

        public DataTable DetailTable
        {
            get
            {
                return myDeliveryOrder.DataTableDetail;
            }
        }

        public EditWindowMode EditWindowMode
        {
            get
            {
                // Only New and Edit map to their own modes; every other Action value falls through
                // to ViewMode.
                if (myDeliveryOrder.Action == CYDETOR.TelroNex.Invoicing.Action.New)
                    return EditWindowMode.NewMode;
                else if (myDeliveryOrder.Action == CYDETOR.TelroNex.Invoicing.Action.Edit)
                    return EditWindowMode.EditMode;
                else
                    return EditWindowMode.ViewMode;
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                // Taken from the order's Command at read time, not stored in these arguments.
                return myDeliveryOrder.Command.DBSetting;
            }
        }
    }

    /// <summary>
    /// Adds no members, so handlers get exactly the base data under a separate type.
    /// </summary>
    [Obsolete("Use FormDeliveryOrderEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(DeliveryOrder doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    [Obsolete("Use FormDeliveryOrderEntry.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(DeliveryOrder doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }
}
