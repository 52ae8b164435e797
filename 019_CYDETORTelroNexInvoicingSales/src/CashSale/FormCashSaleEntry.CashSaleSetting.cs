/*
 * Defines a serializable settings holder and several event-argument classes for cash sale entry.
 * The obsolete FormEventArgs family keeps the CashSale and the header panel, grid and tab control
 * given to its constructor. It reads the master and detail tables, edit mode and DBSetting from
 * the document each time they are asked for. The two transfer classes pass their controls and
 * transfer table up to shared full and partial transfer base classes, and give the stored document
 * back cast to CashSale.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GeneralMaint;
using DevExpress.XtraPrinting;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Inquiry;
using DevExpress.XtraPivotGrid;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    /// <summary>
    /// No field initializers or constructor, so a new instance starts with both flags false and
    /// InstantInfoHeight at 0; [Serializable] lets the runtime serializer include all three public
    /// fields.
    /// </summary>
    [Serializable]
    public class CashSaleSetting {
        public bool CheckKeepAfterSave;
        public int InstantInfoHeight;
        public bool MaximizeWindow;

    }

    /// <summary>
    /// Unlike the nested replacement, this class captures the controls passed in at construction,
    /// so it exposes whatever instances the caller handed over rather than reading them from a
    /// form.
    /// </summary>
    [Obsolete("Use FormCashSaleEntry.FormEventArgs instead")]
    public class FormEventArgs {
        private CashSale myCashSale;
        private DevExpress.XtraEditors.PanelControl myHeaderPanel;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private XtraTabControl myTabControl;

        public FormEventArgs(CashSale doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, XtraTabControl tabControl) {
            myCashSale = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        public DevExpress.XtraEditors.PanelControl HeaderPanel {
            get { return myHeaderPanel; }
        }

        public DevExpress.XtraGrid.GridControl GridControl {
            get { return myGridControl; }
        }

        public XtraTabControl TabControl {
            get { return myTabControl; }
        }

        public CashSale CashSale {
            get { return myCashSale; }
        }

        /// <summary>
        /// Read from the document on every access rather than cached, so it reflects the table the
        /// CashSale holds at that moment; a null doc passed to the constructor fails here, not at
        /// construction.
        /// </summary>
        public DataTable MasterTable {
            get { return myCashSale.DataTableMaster; }
        }

        public DataTable DetailTable {
            get { return myCashSale.DataTableDetail; }
        }

        public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode {
            get {
                // Mapping: View gives View, Update gives Update, and every other Action value,
                // such as New, falls through to Add.
                if (myCashSale.Action == Invoicing.Action.View)
                    return CYDETOR.TelroNex.Document.EditWindowMode.View;
                else if (myCashSale.Action == Invoicing.Action.Update)
                    return CYDETOR.TelroNex.Document.EditWindowMode.Update;
                else
                    return CYDETOR.TelroNex.Document.EditWindowMode.Add;
            }
        }

        /// <summary>
        /// Taken from the document's Command, whereas the nested FormCashSaleEntry.FormEventArgs
        /// takes DBSetting from the form's own field.
        /// </summary>
        public DBSetting DBSetting {
            get { return myCashSale.Command.DBSetting; }
        }
    }

    [Obsolete("Use FormCashSaleEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs {
        /// <summary>
        /// Adds no members; it exists so handlers can be typed to the initialize event separately
        /// from the closed event.
        /// </summary>
        public FormInitializeEventArgs(CashSale doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl) {
        }
    }

    [Obsolete("Use FormCashSaleEntry.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs {
        public FormClosedEventArgs(CashSale doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl) {
        }
    }

    [Serializable]
    public class FormCashSaleFullTransferEventArgs : FormFullTransferEventArgs {
        /// <summary>
        /// Protected so derived argument classes can read the transfer source directly.
        /// </summary>
        protected TransferFrom myTransferFrom;

        public FormCashSaleFullTransferEventArgs(CashSale doc,
            PanelControl buttonPanel,
            GridControl gridControl,
            XtraTabControl tabControl,
            PanelControl bottomPanel,
            DataTable fullTransferTable,
            TransferFrom transferFrom)
            : base(doc,
            buttonPanel,
            gridControl,
            tabControl,
            bottomPanel,
            fullTransferTable
            ) {
            myTransferFrom = transferFrom;
        }

        public CashSale CashSale {
            // The as cast yields null instead of throwing when the base class holds a document
            // that is not a CashSale.
            get { return myDocument as CashSale; }
        }

        public TransferFrom TransferFrom {
            get { return myTransferFrom; }
        }
    }

    [Serializable]
    public class FormCashSalePartialTransferEventArgs : FormPartialTransferEventArgs {
        public FormCashSalePartialTransferEventArgs(CashSale doc,
            PanelControl buttonPanel,
            GridControl gridControl,
            XtraTabControl tabControl,
            PanelControl bottomPanel,
            DataTable partialTransferTable)
            : base(doc,
            buttonPanel,
            gridControl,
            tabControl,
            bottomPanel,
            partialTransferTable
            ) {
        }

        /// <summary>
        /// Same as-cast as in the full transfer args: null when the stored document is not a
        /// CashSale.
        /// </summary>
        public CashSale CashSale {
            get { return myDocument as CashSale; }
        }
    }
}
