/*
 * Holds the serializable search settings for an import form: nine from/to date pairs, eleven
 * Filter objects and eleven show flags. Every date setter truncates the assigned value to its
 * date. The Filter objects are created once in the constructor and exposed through getters only,
 * so callers edit them in place. All show flags start false except ShowCriteria. ImportFrom's
 * Query methods take an instance of this class as their criteria argument.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.PrintBarCode
{
    /// <summary>
    /// With binary serialization every field is written, including the Filter objects, so Filter
    /// must be serializable as well; CustomSetting is the base class.
    /// </summary>
    [Serializable]
    public class ImportFromFormCriteria : CustomSetting
    {
        /// <summary>
        /// Nine from/to pairs. Within this class only the setters write them, and those store
        /// value.Date, so they carry no time of day. The constructor does not set them, so until
        /// they are assigned they hold DateTime.MinValue.
        /// </summary>
        private DateTime myDOFromDate;
        private DateTime myDOToDate;
        private DateTime myIVFromDate;
        private DateTime myIVToDate;
        private DateTime myCSFromDate;
        private DateTime myCSToDate;
        private DateTime myGRFromDate;
        private DateTime myGRToDate;
        private DateTime myPIFromDate;
        private DateTime myPIToDate;
        private DateTime myCPFromDate;
        private DateTime myCPToDate;
        private DateTime myPOFromDate;
        private DateTime myPOToDate;
        private DateTime mySRFromDate;
        private DateTime mySRToDate;
        private DateTime mySTFromDate;
        private DateTime mySTToDate;
        
        /// <summary>
        /// One filter per kind the class handles. There are no setters, so the instances made in
        /// the constructor stay with this object for its whole life, and any change has to be made
        /// on the Filter itself.
        /// </summary>
        private Filter myDeliveryOrderFilter;
        private Filter myInvoiceFilter;
        private Filter myCashSaleFilter;
        private Filter myItemFilter;
        private Filter myItemPackageFilter;
        private Filter myGoodsReceiveNoteFilter;
        private Filter myPurchaseInvoiceFilter;
        private Filter myCashPurchaseFilter;
        private Filter myPurchaseOrderFilter;
        private Filter myStockReceiveFilter;
        private Filter myStockTransferFilter;

        /// <summary>
        /// Eleven visibility flags; ShowCriteria is the only one whose name does not match a
        /// filter.
        /// </summary>
        private bool myShowDeliveryOrder;
        private bool myShowInvoice;
        private bool myShowCashSale;
        private bool myShowItem;
        private bool myShowItemPackage;
        private bool myShowGoodsReceiveNote;
        private bool myShowPurchaseInvoice;
        private bool myShowCashPurchase;
        private bool myShowCriteria;
        private bool myShowStockReceive;
        private bool myShowStockTransfer;

        /// <summary>
        /// Stores value.Date, dropping the time: a value at 14:30 is stored as 00:00 of the same
        /// day. As a result no getter returns a time part, and a To date holds the start of its
        /// day, not its end.
        /// </summary>
        public DateTime DOFromDate
        {
            get { return myDOFromDate; }
            set { myDOFromDate = value.Date; }
        }
        public DateTime DOToDate
        {
            get { return myDOToDate; }
            set { myDOToDate = value.Date; }
        }
        public DateTime IVFromDate
        {
            get { return myIVFromDate; }
            set { myIVFromDate = value.Date; }
        }
        public DateTime IVToDate
        {
            get { return myIVToDate; }
            set { myIVToDate = value.Date; }
        }
        public DateTime CSFromDate
        {
            get { return myCSFromDate; }
            set { myCSFromDate = value.Date; }
        }
        public DateTime CSToDate
        {
            get { return myCSToDate; }
            set { myCSToDate = value.Date; }
        }
        public DateTime GRFromDate
        {
            get { return myGRFromDate; }
            set { myGRFromDate = value.Date; }
        }
        public DateTime GRToDate
        {
            get { return myGRToDate; }
            set { myGRToDate = value.Date; }
        }
        public DateTime PIFromDate
        {
            get { return myPIFromDate; }
            set { myPIFromDate = value.Date; }
        }
        public DateTime PIToDate
        {
            get { return myPIToDate; }
            set { myPIToDate = value.Date; }
        }
        public DateTime CPFromDate
        {
            get { return myCPFromDate; }
            set { myCPFromDate = value.Date; }
        }
        public DateTime CPToDate
        {
            get { return myCPToDate; }
            set { myCPToDate = value.Date; }
        }
        public DateTime POFromDate
        {
            get { return myPOFromDate; }
            set { myPOFromDate = value.Date; }
        }
        public DateTime POToDate
        {
            get { return myPOToDate; }
            set { myPOToDate = value.Date; }
        }
        public DateTime SRFromDate
        {
            get { return mySRFromDate; }
            set { mySRFromDate = value.Date; }
        }
        public DateTime SRToDate
        {
            get { return mySRToDate; }
            set { mySRToDate = value.Date; }
        }
        public DateTime STFromDate
        {
            get { return mySTFromDate; }
            set { mySTFromDate = value.Date; }
        }
        public DateTime STToDate
        {
            get { return mySTToDate; }
            set { mySTToDate = value.Date; }
        }
        /// <summary>
        /// Getter only: returns the same Filter object each time, so edits made through the
        /// returned reference persist in this criteria object and are serialized with it.
        /// </summary>
        public Filter DeliveryOrderFilter
        {
            get { return myDeliveryOrderFilter; }
        }
        public Filter InvoiceFilter
        {
            get { return myInvoiceFilter; }
        }
        public Filter CashSaleFilter
        {
            get { return myCashSaleFilter; }
        }
        public Filter ItemFilter
        {
            get { return myItemFilter; }
        }
        public Filter ItemPackageFilter
        {
            get { return myItemPackageFilter; }
        }
        public Filter GoodsReceiveNoteFilter
        {
            get { return myGoodsReceiveNoteFilter; }
        }
        public Filter PurchaseInvoiceFilter
        {
            get { return myPurchaseInvoiceFilter; }
        }
        public Filter CashPurchaseFilter
        {
            get { return myCashPurchaseFilter; }
        }
        public Filter PurchaseOrderFilter
        {
            get { return myPurchaseOrderFilter; }
        }
        public Filter StockReceiveFilter
        {
            get { return myStockReceiveFilter; }
        }
        public Filter StockTransferFilter
        {
            get { return myStockTransferFilter; }
        }
        /// <summary>
        /// Plain get/set with no side effects; setting a flag does not touch the matching filter or
        /// dates.
        /// </summary>
        public bool ShowDeliveryOrder
        {
            get { return myShowDeliveryOrder; }
            set { myShowDeliveryOrder = value; 
            }
        }
        public bool ShowInvoice
        {
            get { return myShowInvoice; }
            set { myShowInvoice = value; 
            }
        }
        public bool ShowCashSale
        {
            get { return myShowCashSale; }
            set
            {
                myShowCashSale = value;
            }
        }
        public bool ShowItem
        {
            get { return myShowItem; }
            set
            {
                myShowItem = value;
            }
        }
        /// <summary>
        /// The property is spelled ShowItemPacakge while its field is myShowItemPackage; any code
        /// or binding that reaches it by name must use the property spelling.
        /// </summary>
        public bool ShowItemPacakge
        {
            get { return myShowItemPackage; }
            set
            {
                myShowItemPackage = value;
            }
        }
        public bool ShowGoodsReceiveNote
        {
            get { return myShowGoodsReceiveNote; }
            set
            {
                myShowGoodsReceiveNote = value;
            }
        }
        public bool ShowPurchaseInvoice
        {
            get { return myShowPurchaseInvoice; }
            set
            {
                myShowPurchaseInvoice = value;
            }
        }
        public bool ShowCashPurchase
        {
            get { return myShowCashPurchase; }
            set
            {
                myShowCashPurchase = value;
            }
        }
        /// <summary>
        /// The only flag whose constructor default is true.
        /// </summary>
        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set
            {
                myShowCriteria = value;
            }
        }
        public bool ShowStockReceive
        {
            get { return myShowStockReceive; }
            set { myShowStockReceive = value; }
        }
        public bool ShowStockTransfer
        {
            get { return myShowStockTransfer; }
            set { myShowStockTransfer = value; }
        }
        /// <summary>
        /// Builds all eleven filters and sets all eleven flags. The date fields are left at their
        /// defaults, so the caller must assign any range it relies on.
        /// </summary>
        public ImportFromFormCriteria()
        {
            // Each Filter gets four things: a first string unique to it, and the column it matches
            // (DocNo for the nine document kinds, ItemCode for items, PackageCode for packages).
            // The last two are a localized caption and a FilterControlType.
            myDeliveryOrderFilter = new Filter(
                "DO", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.DeliveryOrder);
            myInvoiceFilter = new Filter(
                "IV", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.Invoice);
            myCashSaleFilter = new Filter(
                "CS", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.CashSale);
            myItemFilter = new Filter(
                "Item", "ItemCode", Localizer.GetString(StockStringId.StockItem), FilterControlType.Item);
            // The package filter differs from the rest: it uses FilterControlType.None and takes
            // its caption from ImportFromFromStringId. Every other filter has its own control type
            // and a StockStringId caption.
            myItemPackageFilter = new Filter(
                "Package", "PackageCode", Localizer.GetString(ImportFromFromStringId.PackageCode), FilterControlType.None);
            myGoodsReceiveNoteFilter = new Filter(
                "GR", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.GoodsReceive);
            myPurchaseInvoiceFilter = new Filter(
                "PI", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.PurchaseInvoice);
            myCashPurchaseFilter = new Filter(
                "CP", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.CashPurchase);
            myPurchaseOrderFilter = new Filter(
                "PO", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.PurchaseOrder);
            myStockReceiveFilter = new Filter(
                "RCV", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.StockReceive);
            myStockTransferFilter = new Filter(
                "XFER", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.StockTransfer);

            // Writes out the bool default of false for each flag except ShowCriteria. A fresh
            // object therefore reports every kind as hidden, with only the criteria part shown.
            myShowDeliveryOrder = false;
            myShowInvoice = false;
            myShowCashSale = false;
            myShowItem = false;
            myShowItemPackage = false;
            myShowGoodsReceiveNote = false;
            myShowPurchaseInvoice = false;
            myShowCashPurchase = false;
            // Set to true, unlike every other flag here.
            myShowCriteria = true;
            myShowStockReceive = false;
            myShowStockTransfer = false;
        }
    }
}
