/*
 * Holds the options for what to send in a sync: eight filters for accounts, stock items, groups
 * and locations, flags for stock cost and consignment quantity, one flag per document type for
 * price history, and price-history row-count and date-range settings, along with agent, location
 * and user strings. Every property setter raises a shared change flag, so HasChanged reports
 * whether anything was assigned since construction or since the state that was last serialized.
 * SaveCriteriaToBinary and LoadCriteriaFromBinary turn a whole instance into a byte array with
 * BinaryFormatter and back. PocketSyncFilter adds copy and field-by-field comparison to the base
 * Filter.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Convert = System.Convert;

namespace CYDETOR.TelroNex.PASync
{
	/// <summary>
	/// BinaryFormatter serializes every field, including the eight filter fields, so their type
	/// must also be serializable; PocketSyncFilter carries the same attribute below.
	/// </summary>
	[Serializable()]
	public class PocketSyncCriteria
	{
	    private PocketSyncFilter myAccountDebtorFilter;
	    private PocketSyncFilter myAccountCreditorFilter;
	    private PocketSyncFilter myAccountSalesAgentFilter;
	    private PocketSyncFilter myAccountPurchaseAgentFilter;
	    private PocketSyncFilter myAccountAreaFilter;
        private PocketSyncFilter myStockItemFilter;
        private PocketSyncFilter myStockItemGroupFilter;
        private PocketSyncFilter myStockLocationFilter;
        private bool myStockShowCost;
        private bool myStockDeductConsignmentQty;
	    private bool myPriceHistQuotation;
	    private bool myPriceHistSalesOrder;
	    private bool myPriceHistDeliveryOrder; 
	    private bool myPriceHistInvoice;
	    private bool myPriceHistCashSales;
        private bool myPriceHistCreditNote;
        private bool myPriceHistDebitNote;
        private bool myPriceHistPurchaseRequest;
        private bool myPriceHistPurchaseOrder;
        private bool myPriceHistGoodReceivedNote;
        private bool myPriceHistPurchaseInvoice;
        private bool myPriceHistCashPurchase;
        private bool myPriceHistPurchaseReturn;
	    private int myPriceHistExportMostRecentlyRecord;
	    private bool myPriceHistExportOnlyByDateRange;
	    private DateTime myPriceHistFromDate;
	    private DateTime myPriceHistToDate;
	    private string myAgent;
	    private string myLocation;
	    private string myUser;
	    
	    /// <summary>
	    /// Set by every property setter and by the constructor; no shown code ever resets it to
	    /// false. Because it is a field, it is saved and restored along with the other fields.
	    /// </summary>
	    private bool myHasChanged;

	    /// <summary>
	    /// Like every setter below, this one marks the criteria as changed even when the new value
	    /// equals the old one, so assigning a property always makes HasChanged true.
	    /// </summary>
	    public PocketSyncFilter AccountDebtorFilter
	    {
	        get { return myAccountDebtorFilter; }
	        set
	        {
	            myAccountDebtorFilter = value;
	            myHasChanged = true;
	        }
	    }

	    public PocketSyncFilter AccountCreditorFilter
        {
            get { return myAccountCreditorFilter; }
            set
            {
                myAccountCreditorFilter = value;
                myHasChanged = true;
            }
        }

        public PocketSyncFilter AccountSalesAgentFilter
        {
            get { return myAccountSalesAgentFilter; }
            set
            {
                myAccountSalesAgentFilter = value;
                myHasChanged = true;
            }
        }

        public PocketSyncFilter AccountPurchaseAgentFilter
        {
            get { return myAccountPurchaseAgentFilter; }
            set
            {
                myAccountPurchaseAgentFilter = value;
                myHasChanged = true;
            }
        }

        public PocketSyncFilter AccountAreaFilter
        {
            get { return myAccountAreaFilter; }
            set
            {
                myAccountAreaFilter = value;
                myHasChanged = true;
            }
        }

        public PocketSyncFilter StockItemFilter
        {
            get { return myStockItemFilter; }
            set
            {
                myStockItemFilter = value;
                myHasChanged = true;
            }
        }

        public PocketSyncFilter StockItemGroupFilter
        {
            get { return myStockItemGroupFilter; }
            set
            {
                myStockItemGroupFilter = value;
                myHasChanged = true;
            }
        }

        public PocketSyncFilter StockLocationFilter
        {
            get { return myStockLocationFilter; }
            set
            {
                myStockLocationFilter = value;
                myHasChanged = true;
            }
        }

        public bool StockShowCost
        {
            get { return myStockShowCost; }
            set
            {
                myStockShowCost = value;
                myHasChanged = true;
            }
        }

        public bool StockDeductConsignmentQty
        {
            get { return myStockDeductConsignmentQty; }
            set
            {
                myStockDeductConsignmentQty = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistQuotation
        {
            get { return myPriceHistQuotation; }
            set
            {
                myPriceHistQuotation = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistSalesOrder
        {
            get { return myPriceHistSalesOrder; }
            set
            {
                myPriceHistSalesOrder = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistDeliveryOrder
        {
            get { return myPriceHistDeliveryOrder; }
            set
            {
                myPriceHistDeliveryOrder = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistInvoice
        {
            get { return myPriceHistInvoice; }
            set
            {
                myPriceHistInvoice = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistCashSales
        {
            get { return myPriceHistCashSales; }
            set
            {
                myPriceHistCashSales = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistCreditNote
        {
            get { return myPriceHistCreditNote; }
            set
            {
                myPriceHistCreditNote = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistDebitNote
        {
            get { return myPriceHistDebitNote; }
            set
            {
                myPriceHistDebitNote = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistPurchaseRequest
        {
            get { return myPriceHistPurchaseRequest; }
            set
            {
                myPriceHistPurchaseRequest = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistPurchaseOrder
        {
            get { return myPriceHistPurchaseOrder; }
            set
            {
                myPriceHistPurchaseOrder = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistGoodReceivedNote
        {
            get { return myPriceHistGoodReceivedNote; }
            set
            {
                myPriceHistGoodReceivedNote = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistPurchaseInvoice
        {
            get { return myPriceHistPurchaseInvoice; }
            set
            {
                myPriceHistPurchaseInvoice = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistCashPurchase
        {
            get { return myPriceHistCashPurchase; }
            set
            {
                myPriceHistCashPurchase = value;
                myHasChanged = true;
            }
        }

        public bool PriceHistPurchaseReturn
        {
            get { return myPriceHistPurchaseReturn; }
            set
            {
                myPriceHistPurchaseReturn = value;
                myHasChanged = true;
            }
        }

        /// <summary>
        /// PocketSyncDataSql.LoadIPHistData tests this for exactly 1: a value of 1 selects one
        /// latest row per item, account and document type, and any other value, including 0 or
        /// negatives, exports all matching rows.
        /// </summary>
        public int PriceHistExportMostRecentlyRecord
	    {
	        get { return myPriceHistExportMostRecentlyRecord; }
	        set
	        {
	            myPriceHistExportMostRecentlyRecord = value;
	            myHasChanged = true;
	        }
	    }

	    /// <summary>
	    /// When true, PocketSyncDataSql.LoadIPHistData adds PriceHistFromDate and PriceHistToDate
	    /// as an inclusive DocDate range; when false, both dates are ignored.
	    /// </summary>
	    public bool PriceHistExportOnlyByDateRange
	    {
	        get { return myPriceHistExportOnlyByDateRange; }
	        set
	        {
	            myPriceHistExportOnlyByDateRange = value;
	            myHasChanged = true;
	        }
	    }

	    /// <summary>
	    /// Only the date part is kept, so a value at 14:30 is stored as midnight of that day; the
	    /// same holds for PriceHistToDate.
	    /// </summary>
	    public DateTime PriceHistFromDate
	    {
	        get { return myPriceHistFromDate; }
	        set
	        {
	            myPriceHistFromDate = value.Date;
	            myHasChanged = true;
	        }
	    }

	    public DateTime PriceHistToDate
	    {
	        get { return myPriceHistToDate; }
	        set
	        {
	            myPriceHistToDate = value.Date;
	            myHasChanged = true;
	        }
	    }

        public string Agent
        {
            get { return myAgent; }
            set
            {
                myAgent = value;
                myHasChanged = true;
            }
        }

        public string Location
        {
            get { return myLocation; }
            set
            {
                myLocation = value;
                myHasChanged = true;
            }
        }
        
        public string User
	    {
	        get { return myUser; }
	        set
	        {
	            myUser = value; 
	            myHasChanged = true;
	        }
	    }
	    
	    /// <summary>
	    /// Read-only; callers can detect edits but cannot clear the flag through this class.
	    /// </summary>
	    public bool HasChanged
	    {
	        get
	        {
	            return myHasChanged;
	        }
	    }

	    /// <summary>
	    /// Sets defaults through the property setters: empty filters, no cost or consignment
	    /// deduction, every price-history document type on, one latest record per group, no date
	    /// range, and today for both dates. Agent, Location and User stay null.
	    /// </summary>
	    public PocketSyncCriteria()
        {
            // The "Item" and "C" prefixes given to the stock filters match table aliases used in
            // PocketSyncDataSql's item queries, where these filters are turned into SQL
            // conditions.
            AccountDebtorFilter = new PocketSyncFilter("", "AccNo", "", FilterControlType.PocketSendDebtor);
            AccountCreditorFilter = new PocketSyncFilter("", "AccNo", "", FilterControlType.PocketSendCreditor);
            AccountSalesAgentFilter = new PocketSyncFilter("", "SalesAgent", "", FilterControlType.PocketSendSalesAgent);
            AccountPurchaseAgentFilter = new PocketSyncFilter("", "PurchaseAgent", "", FilterControlType.PocketSendPurchaseAgent);
            AccountAreaFilter = new PocketSyncFilter("", "AreaCode", "", FilterControlType.PocketSendArea);
            StockItemFilter = new PocketSyncFilter("Item", "ItemCode", "", FilterControlType.PocketSendItemStock);
            StockItemGroupFilter = new PocketSyncFilter("Item", "ItemGroup", "", FilterControlType.PocketSendItemGroupStock);
            StockLocationFilter = new PocketSyncFilter("C", "Location", "", FilterControlType.PocketSendLocation);
            StockShowCost = false;
            StockDeductConsignmentQty = false;
            PriceHistQuotation = true;
            PriceHistSalesOrder = true;
            PriceHistDeliveryOrder = true;
            PriceHistInvoice = true;
            PriceHistCashSales = true;
            PriceHistCreditNote = true;
            PriceHistDebitNote = true;
            PriceHistPurchaseRequest = true;
            PriceHistPurchaseOrder = true;
            PriceHistGoodReceivedNote = true;
            PriceHistPurchaseInvoice = true;
            PriceHistCashPurchase = true;
            PriceHistPurchaseReturn = true;
            // 1 makes price history default to the latest-record query rather than the full
            // history.
            PriceHistExportMostRecentlyRecord = 1;
            PriceHistExportOnlyByDateRange = false;
            PriceHistFromDate = DateTime.Today;
            PriceHistToDate = DateTime.Today;
            
            myHasChanged = true;
        }
	    
        /// <summary>
        /// Serializes the whole object graph, including the filters, into a new byte array that
        /// LoadCriteriaFromBinary can read back.
        /// </summary>
        public static byte[] SaveCriteriaToBinary(PocketSyncCriteria criteria)
        {
            // Saves object to a byte array.
            MemoryStream mem = new MemoryStream();
            byte[] b;
            try
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Serialize(mem, criteria);
                // Serialize leaves the position at the end of the stream, so it is moved back to
                // the start before the bytes are read out.
                mem.Seek(0, System.IO.SeekOrigin.Begin);
                b = new byte[mem.Length];
                int i = 0;
                // Copies one byte at a time until the array holds mem.Length bytes; each ReadByte
                // call advances the stream position by one.
                while (i < mem.Length)
                {
                    b[i++] = Convert.ToByte(mem.ReadByte());
                }
            }
            finally
            {
                // Runs even if serialization throws, so the stream is released before the
                // exception reaches the caller.
                mem.Close();
                mem.Dispose();
            }
            return b;
        }

        /// <summary>
        /// Takes an object so a stored value can be passed in directly; it must be a byte array
        /// produced by SaveCriteriaToBinary.
        /// </summary>
        public static PocketSyncCriteria LoadCriteriaFromBinary(object criteria)
        {
            PocketSyncCriteria result;
            // Load object from a byte array.
            try
            {
                BinaryFormatter B = new BinaryFormatter();
                // A null argument, a non-byte-array argument or unreadable bytes each throw here
                // or during Deserialize, and the catch below handles all of them.
                using (MemoryStream M = new MemoryStream((byte[])criteria))
                {
                    result = (PocketSyncCriteria)B.Deserialize(M);
                }
            }
            catch
            {
                // Any failure yields a fresh default instance instead of an exception, so callers
                // always get criteria back, with HasChanged true.
                result = new PocketSyncCriteria();
            }
            return result;
        }
	}

    /// <summary>
    /// Sync filter that adds copy and comparison to the base Filter; it is marked serializable so
    /// it can be saved inside PocketSyncCriteria.
    /// </summary>
    [Serializable()]
    public class PocketSyncFilter : Filter
    {
        public PocketSyncFilter(string prefix, string fieldName, string caption,
            FilterControlType controlType)
            : base(prefix, fieldName, caption, controlType)
        {
            
        }

        /// <summary>
        /// Builds a new filter from the same prefix, field name, caption and control type, then
        /// copies the From, To and Type values and the list entries.
        /// </summary>
        public PocketSyncFilter Copy()
        {
            PocketSyncFilter filterCopy = new PocketSyncFilter(this.myPrefix, this.myFieldName, this.myCaption, this.ControlType);
            filterCopy.From = this.From;
            filterCopy.To = this.To;
            filterCopy.Type = this.Type;
            for (int i = 0; i < this.Count; i++)
            {
                // Entries are added in index order, so the copy keeps the original's order, which
                // Equals relies on.
                filterCopy.Add(this[i]);
            }
            return filterCopy;
        }

        /// <summary>
        /// Compares the settings fields and entry count first and returns false on the first
        /// difference. This overload is chosen only when the argument's static type is
        /// PocketSyncFilter; it does not replace object.Equals.
        /// </summary>
        public bool Equals(PocketSyncFilter compareFilter)
        {
            if (this.myPrefix != compareFilter.myPrefix || this.myFieldName != compareFilter.myFieldName ||
                this.myCaption != compareFilter.myCaption || this.ControlType != compareFilter.ControlType ||
                this.From != compareFilter.From || this.To != compareFilter.To ||
                this.Type != compareFilter.Type || this.Count != compareFilter.Count)
            {
                return false;
            }
            // Entries are compared by position with !=, so the same entries in a different order
            // make the filters unequal.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i] != compareFilter[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
