/*
 * Holds the search settings for an audit-trail inquiry over the EventLog table and turns them into
 * SQL condition fragments and a readable summary. The constructor fills in defaults: a date range
 * from the first of the current month to today, a user filter, three text searches registered with
 * the base SearchCriteria, and every event-type and document-type flag switched on.
 * GetEventTypeSQL and GetDocumentTypeSQL each read the flags and return either an IN clause over
 * EventType or DocType or an empty string. ReadableTextArray reads the same fields to produce
 * localized lines describing the current criteria. All state lives in private fields behind
 * get/set properties, so callers set properties first and then ask for the SQL or the text.
 */
using System;
using System.Text;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.AuditTrailInquiry
{
	#region AuditTrailFormCriteria
	/// <summary>
	/// [Serializable] lets the runtime formatters serialize instances, but that only succeeds if
	/// the Filter and SimpleSearch objects held in the fields are serializable too.
	/// </summary>
	[Serializable]
	public class AuditTrailFormCriteria : SearchCriteria
	{	
		#region Criteria & Filter
		/// <summary>
		/// Both dates are kept at midnight, because the FromDate and ToDate setters strip the time
		/// part and the constructor assigns date-only values. The fields are protected, so derived
		/// classes can assign them directly and bypass that truncation.
		/// </summary>
		protected DateTime myFromDate, myToDate;
		/// <summary>
		/// Created once in the constructor for the UserID column of EventLog. The field is private
		/// and not reassigned here, so callers change the filter's contents through UserFilter
		/// rather than the reference.
		/// </summary>
		private Filter myUserFilter;
		private bool myShowCriteria;
		/// <summary>
		/// These three SimpleSearch objects are registered with the base class in the constructor.
		/// The ComputerName, Description and EventMessage properties read and write their
		/// SearchData, so text set through those properties is what the registered searches hold.
		/// </summary>
		private CYDETOR.TelroNex.SearchFilter.SimpleSearch myComputerName;
		private CYDETOR.TelroNex.SearchFilter.SimpleSearch myDescription;
		private CYDETOR.TelroNex.SearchFilter.SimpleSearch myEventMessage;
		/// <summary>
		/// Defaults are Description and EventMessage on and ComputerName off; these switches are
		/// stored alongside the search texts.
		/// </summary>
		private bool mySearchDescription;
		private bool mySearchEventMessage;
		private bool mySearchComputerName;

		/// <summary>
		/// Event-type flags. Each one that is set adds a fixed numeric code to the EventType IN
		/// list built by GetEventTypeSQL, running from 0 for New through 10 for ChangeCode in
		/// declaration order.
		/// </summary>
		private bool myNew;
		private bool myEdit;
		private bool myDelete;
		private bool myCancel;
		private bool myUncancel;
		private bool myApprove;
		private bool myPrint;
		private bool myLogin;
		private bool myExecuteSQL;
		private bool myOthers;
		private bool myChangeCode;

		/// <summary>
		/// Document-type flags. Each one that is set adds a quoted two-character code to the
		/// DocType IN list in GetDocumentTypeSQL, and when all of them are true that method returns
		/// an empty string instead of a list.
		/// </summary>
		private bool myDebtorMaintenance;
		private bool myCreditorMaintenance;
		private bool myItemMaintenance;
		private bool myReceiptVoucher;
		private bool myPaymentVoucher;
		private bool myJournalVoucher;
		private bool myARInvoice;
		private bool myARReceivePayment;
		private bool myARDebitNote;
		private bool myARCreditNote;
		private bool myARRefund;
		private bool myARAPContra;
		private bool myARDeposit;
		private bool myAPInvoice;
		private bool myAPPayment;
		private bool myAPDebitNote;
		private bool myAPCreditNote;
		private bool myAPRefund;
		private bool myAPDeposit;
		private bool myQuotation;
		private bool mySalesOrder;
		private bool myDeliveryOrder;
		private bool myInvoice;
		private bool myCashSale;
		private bool myCreditNote;
		private bool myDebitNote;
		private bool myCancelSalesOrder;
		private bool myDeliveryReturn;
		private bool myConsignment;
		private bool myRequestQuotation;
		private bool myPurchaseOrder;
		private bool myGoodsReceivedNote;
		private bool myPurchaseInvoice;
		private bool myCashPurchase;
		private bool myPurchaseReturn;
		private bool myCancelPurchaseOrder;
		private bool myGoodsReturn;
		private bool mySupplierConsignment;		
		private bool myStockAdjustment;
		private bool myStockIssue;
		private bool myStockReceive;
		private bool myStockWriteOff;
		private bool myStockUOMConversion;
		private bool myStockUpdateCost;
		private bool myStockTransfer;
		private bool myStockAssembly;
		private bool myStockAssemblyOrder;
		private bool mySecurity;
		private bool mySystem;
		private bool myPlugIns;
		#endregion

		#region Property		
		public DateTime FromDate
		{
			get{ return this.myFromDate;}
			// Only the date part is kept, so a value of 15:30 on some day is stored as 00:00 of
			// that day; ToDate behaves the same way.
			set{this.myFromDate = value.Date;}
		}

		public DateTime ToDate
		{
			get{ return this.myToDate;	}
			set{this.myToDate = value.Date;}
		}

		/// <summary>
		/// Read-only reference to the filter built in the constructor. ReadableTextArray calls its
		/// BuildReadableText and adds the result only when it is non-empty.
		/// </summary>
		public Filter UserFilter
		{
			get{return this.myUserFilter;}
		}

		public bool ShowCriteria
		{
			// Defaults to true in the constructor; this class only stores the value.
			get{return myShowCriteria;}
			set{myShowCriteria = value;}
		}
		#endregion

		#region Search Criteria
		public string ComputerName
		{
			// The value lives in the SimpleSearch shared with the base class, not in a field of
			// this class. ReadableTextArray calls ToString on it before checking its length.
			get { return this.myComputerName.SearchData;  }
			set { this.myComputerName.SearchData = value; }
		} // End ComputerName

		public string Description
		{
			get { return this.myDescription.SearchData;  }
			set { this.myDescription.SearchData = value; }
		} // End Description

		public string EventMessage
		{
			get { return this.myEventMessage.SearchData;  }
			set { this.myEventMessage.SearchData = value; }
		} // End EventMessage

		public bool SearchDescription
		{
			get{return this.mySearchDescription;}
			set{mySearchDescription = value;}
		} // End SearchDescription

		public bool SearchEventMessage
		{
			get{return mySearchEventMessage;}
			set{mySearchEventMessage = value;}
		} // End SearchEventMessage


		public bool SearchComputerName
		{
			get{return mySearchComputerName;}
			set{mySearchComputerName = value;}
		} // End SearchComputerName
		#endregion

		#region Advance Filter
		/// <summary>
		/// Event code 0 in GetEventTypeSQL, and the entry formatted into the EventType heading line
		/// of ReadableTextArray.
		/// </summary>
		public bool New
		{
			get{return this.myNew;}
			set{this.myNew = value;}
		} // End myNew

		/// <summary>
		/// Event code 1 in GetEventTypeSQL, shown as the first indented line under the EventType
		/// heading.
		/// </summary>
		public bool Edit
		{
			get{return this.myEdit;}
			set{this.myEdit = value;}
		} // End myEdit

		public bool Delete
		{
			get{return this.myDelete;}
			set{this.myDelete = value;}
		} // End myDelete

		public bool Cancel
		{
			get{return this.myCancel;}
			set{this.myCancel = value;}
		} // End myCancel

		public bool Uncancel
		{
			get{return this.myUncancel;}
			set{this.myUncancel = value;}
		} // End myUncancel

		public bool Approve
		{
			get{return this.myApprove;}
			set{this.myApprove = value;}
		} // End myApprove

		public bool Print
		{
			get{return this.myPrint;}
			set{this.myPrint = value;}
		} // End myPrint

		/// <summary>
		/// Event code 7 in GetEventTypeSQL.
		/// </summary>
		public bool Login
		{
			get{return this.myLogin;}
			set{this.myLogin = value;}
		} // End myLogin

		/// <summary>
		/// Event code 8 in GetEventTypeSQL, and the last event flag that ReadableTextArray prints.
		/// </summary>
		public bool ExecuteSQL
		{
			get{return this.myExecuteSQL;}
			set{this.myExecuteSQL = value;}
		} // End myExecuteSQL

		/// <summary>
		/// Event code 9 in GetEventTypeSQL. Unlike New through ExecuteSQL, it gets no line in
		/// ReadableTextArray.
		/// </summary>
		public bool Others
		{
			get{return this.myOthers;}
			set{this.myOthers = value;}
		} // End myOthers

		/// <summary>
		/// Event code 10, the last in the EventType list. Like Others, it has no line in
		/// ReadableTextArray.
		/// </summary>
		public bool ChangeCode
		{
			get{return this.myChangeCode;}
			set{this.myChangeCode = value;}
		} // End myChangeCode

		/// <summary>
		/// Adds 'D2' to the DocType list. In ReadableTextArray it is the entry on the AR heading
		/// line rather than an indented line.
		/// </summary>
		public bool DebtorMaintenance
		{
			get{return this.myDebtorMaintenance;}
			set{this.myDebtorMaintenance = value;}
		} // End myDebtorMaintenance

		/// <summary>
		/// Adds 'C2' to the DocType list and appears as the entry on the AP heading line of
		/// ReadableTextArray.
		/// </summary>
		public bool CreditorMaintenance
		{
			get{return this.myCreditorMaintenance;}
			set{this.myCreditorMaintenance = value;}
		} // End myCreditorMaintenance

		/// <summary>
		/// Adds 'I1' to the DocType list and appears on the Stock heading line of
		/// ReadableTextArray.
		/// </summary>
		public bool ItemMaintenance
		{
			get{return this.myItemMaintenance;}
			set{this.myItemMaintenance = value;}
		} // End myItemMaintenance

		/// <summary>
		/// Adds 'OR' to the DocType list and heads the GL group in ReadableTextArray, followed by
		/// PaymentVoucher and JournalVoucher.
		/// </summary>
		public bool ReceiptVoucher
		{
			get{return this.myReceiptVoucher;}
			set{this.myReceiptVoucher = value;}
		} // End myReceiptVoucher

		public bool PaymentVoucher
		{
			get{return this.myPaymentVoucher;}
			set{this.myPaymentVoucher = value;}
		} // End myPaymentVoucher

		public bool JournalVoucher
		{
			get{return this.myJournalVoucher;}
			set{this.myJournalVoucher = value;}
		} // End myJournalVoucher

		public bool ARInvoice
		{
			get{return this.myARInvoice;}
			set{this.myARInvoice = value;}
		} // End myARInvoice

		public bool ARReceivePayment
		{
			get{return this.myARReceivePayment;}
			set{this.myARReceivePayment = value;}
		} // End myARReceivePayment

		public bool ARDebitNote
		{
			get{return this.myARDebitNote;}
			set{this.myARDebitNote = value;}
		} // End myARDebitNote

		public bool ARCreditNote
		{
			get{return this.myARCreditNote;}
			set{this.myARCreditNote = value;}
		} // End myARCreditNote

		public bool ARRefund
		{
			get{return this.myARRefund;}
			set{this.myARRefund = value;}
		} // End myARRefund
		/// <summary>
		/// Adds 'CT' to the DocType list. ReadableTextArray lists it under the AR group, not the AP
		/// group.
		/// </summary>
		public bool ARAPContra
		{
			get{return this.myARAPContra;}
			set{this.myARAPContra = value;}
		} // End myARAPContra
		public bool ARDeposit
		{
			get{return this.myARDeposit;}
			set{this.myARDeposit = value;}
		} // End myARDeposit

		public bool APInvoice
		{
			get{return this.myAPInvoice;}
			set{this.myAPInvoice = value;}
		} // End myAPInvoice

		public bool APPayment
		{
			get{return this.myAPPayment;}
			set{this.myAPPayment = value;}
		} // End myAPPayment

		public bool APDebitNote
		{
			get{return this.myAPDebitNote;}
			set{this.myAPDebitNote = value;}
		} // End myAPDebitNote

		public bool APCreditNote
		{
			get{return this.myAPCreditNote;}
			set{this.myAPCreditNote = value;}
		} // End myAPCreditNote

		public bool APRefund
		{
			get{return this.myAPRefund;}
			set{this.myAPRefund = value;}
		} // End myAPRefund
		public bool APDeposit
		{
			get{return this.myAPDeposit;}
			set{this.myAPDeposit = value;}
		} // End myAPDeposit

		/// <summary>
		/// Adds 'QT' to the DocType list and heads the Sales group in ReadableTextArray.
		/// </summary>
		public bool Quotation
		{
			get{return this.myQuotation;}
			set{this.myQuotation = value;}
		} // End myQuotation

		public bool SalesOrder
		{
			get{return this.mySalesOrder;}
			set{this.mySalesOrder = value;}
		} // End mySalesOrder

		public bool DeliveryOrder
		{
			get{return this.myDeliveryOrder;}
			set{this.myDeliveryOrder = value;}
		} // End myDeliveryOrder

		public bool Invoice
		{
			get{return this.myInvoice;}
			set{this.myInvoice = value;}
		} // End myInvoice

		public bool CashSale
		{
			get{return this.myCashSale;}
			set{this.myCashSale = value;}
		} // End myCashSale

		public bool CreditNote
		{
			get{return this.myCreditNote;}
			set{this.myCreditNote = value;}
		} // End myCreditNote

		public bool DebitNote
		{
			get{return this.myDebitNote;}
			set{this.myDebitNote = value;}
		} // End myDebitNote

		public bool CancelSalesOrder
		{
			get{return this.myCancelSalesOrder;}
			set{this.myCancelSalesOrder = value;}
		} // End myCancelSalesOrder

		public bool DeliveryReturn
		{
			get{return this.myDeliveryReturn;}
			set{this.myDeliveryReturn = value;}
		} // End myDeliveryReturn

		public bool Consignment
		{
			get{return this.myConsignment;}
			set{this.myConsignment = value;}
		} // End myConsignment

		/// <summary>
		/// Adds 'RQ' to the DocType list and heads the Purchase group in ReadableTextArray.
		/// </summary>
		public bool RequestQuotation
		{
			get{return this.myRequestQuotation;}
			set{this.myRequestQuotation = value;}
		} // End myRequestQuotation

		public bool PurchaseOrder
		{
			get{return this.myPurchaseOrder;}
			set{this.myPurchaseOrder = value;}
		} // End myPurchaseOrder

		public bool GoodsReceivedNote
		{
			get{return this.myGoodsReceivedNote;}
			set{this.myGoodsReceivedNote = value;}
		} // End myGoodsReceivedNote

		public bool PurchaseInvoice
		{
			get{return this.myPurchaseInvoice;}
			set{this.myPurchaseInvoice = value;}
		} // End myPurchaseInvoice

		public bool CashPurchase
		{
			get{return this.myCashPurchase;}
			set{this.myCashPurchase = value;}
		} // End myCashPurchase

		public bool PurchaseReturn
		{
			get{return this.myPurchaseReturn;}
			set{this.myPurchaseReturn = value;}
		} // End myPurchaseReturn

		public bool CancelPurchaseOrder
		{
			get{return this.myCancelPurchaseOrder;}
			set{this.myCancelPurchaseOrder = value;}
		} // End myCancelPurchaseOrder

		public bool GoodsReturn
		{
			get{return this.myGoodsReturn;}
			set{this.myGoodsReturn = value;}
		} // End myGoodsReturn

		public bool SupplierConsignment
		{
			get{return this.mySupplierConsignment;}
			set{this.mySupplierConsignment = value;}
		} // End mySupplierConsignment

		/// <summary>
		/// Adds 'SA' to the DocType list. The readable summary lists StockTransfer right after it,
		/// while the SQL builder appends StockTransfer after StockUpdateCost; order has no effect
		/// inside an IN list.
		/// </summary>
		public bool StockAdjustment
		{
			get{return this.myStockAdjustment;}
			set{this.myStockAdjustment = value;}
		} // End myStockAdjustment

		public bool StockIssue
		{
			get{return this.myStockIssue;}
			set{this.myStockIssue = value;}
		} // End myStockIssue

		public bool StockReceive
		{
			get{return this.myStockReceive;}
			set{this.myStockReceive = value;}
		} // End myStockReceive

		public bool StockWriteOff
		{
			get{return this.myStockWriteOff;}
			set{this.myStockWriteOff = value;}
		} // End myStockWriteOff

		public bool StockUOMConversion
		{
			get{return this.myStockUOMConversion;}
			set{this.myStockUOMConversion = value;}
		} // End myStockUOMConversion

		public bool StockUpdateCost
		{
			get{return this.myStockUpdateCost;}
			set{this.myStockUpdateCost = value;}
		} // End myStockUpdateCost

		public bool StockTransfer
		{
			get{return this.myStockTransfer;}
			set{this.myStockTransfer = value;}
		} // End myStockTransfer

		public bool StockAssembly
		{
			get{return this.myStockAssembly;}
			set{this.myStockAssembly = value;}
		} // End myStockAssembly

		public bool StockAssemblyOrder
		{
			get{return this.myStockAssemblyOrder;}
			set{this.myStockAssemblyOrder = value;}
		} // End myStockAssemblyOrder

		/// <summary>
		/// Adds 'S1' to the DocType list. In ReadableTextArray, Security, System and PlugIns are
		/// indented under the Stock group and have no heading of their own.
		/// </summary>
		public bool Security
		{
			get{return this.mySecurity;}
			set{this.mySecurity = value;}
		} // End mySecurity

		/// <summary>
		/// Because this property is named System, the name System inside this class refers to it
		/// rather than to the namespace. For that reason ReadableTextArray writes global::System
		/// for ArrayList and Type.
		/// </summary>
		public bool System
		{
			get{return this.mySystem;}
			set{this.mySystem = value;}
		} // End mySystem

		public bool PlugIns
		{
			get{return this.myPlugIns;}
			set{this.myPlugIns = value;}
		} // End myPlugIns

		#endregion

		/// <summary>
		/// Creates an instance of AuditTrailFormCriteria with default setting
		/// </summary>
		public AuditTrailFormCriteria()
		{
			// DateTime.Today already has no time part, so the field is assigned directly without
			// the setter.
			this.myToDate = DateTime.Today;
			// FromDate starts on day 1 of the same month and year. When today is the 17th, the
			// default range covers the 1st to the 17th; on the 1st, both ends are the same day.
			this.myFromDate = new DateTime(this.myToDate.Year, this.myToDate.Month, 1);
			// Built over EventLog.UserID with the caption User ID and the UserLOV control type.
			// This is the only place the filter object is created.
			this.myUserFilter = new Filter("EventLog", "UserID", "User ID", FilterControlType.UserLOV);
			this.myShowCriteria = true;

			// Each assignment inside the call both stores the SimpleSearch in its field and
			// registers that same object with the base. Later writes through ComputerName,
			// Description and EventMessage therefore reach the registered search.
			base.AddSearch(myComputerName = new SimpleSearch("EventLog", "ComputerName", false));
			base.AddSearch(myDescription = new SimpleSearch("EventLog", "Description", false));
			base.AddSearch(myEventMessage = new SimpleSearch("EventLog", "EventMessage", false));
			// MatchAll on the base is set to false after the three searches are added; how that
			// combines them is handled by SearchCriteria.
			base.MatchAll = false;

			// Default text-search scope: Description and EventMessage on, ComputerName off.
			mySearchDescription = true;
			mySearchEventMessage = true;
			mySearchComputerName = false;

			// Every event-type flag starts true, so a fresh instance makes GetEventTypeSQL list
			// all eleven codes, 0 through 10.
			this.myNew = true;
			this.myEdit = true;
			this.myDelete = true;
			this.myCancel = true;
			this.myUncancel = true;
			this.myApprove = true;
			this.myPrint = true;
			this.myLogin = true;
			this.myExecuteSQL = true;
			this.myOthers = true;
			this.myChangeCode = true;

			// Every document-type flag starts true, so GetDocumentTypeSQL returns an empty string
			// for a fresh instance.
			this.myDebtorMaintenance = true;
			this.myCreditorMaintenance = true;
			this.myItemMaintenance = true;
			this.myReceiptVoucher = true;
			this.myPaymentVoucher = true;
			this.myJournalVoucher = true;
			this.myARInvoice = true;
			this.myARReceivePayment = true;
			this.myARDebitNote = true;
			this.myARCreditNote = true;
			this.myARRefund = true;
			this.myARAPContra = true;
			this.myARDeposit = true;
			this.myAPInvoice = true;
			this.myAPPayment = true;
			this.myAPDebitNote = true;
			this.myAPCreditNote = true;
			this.myAPRefund = true;
			this.myAPDeposit = true;
			this.myQuotation = true;
			this.mySalesOrder = true;
			this.myDeliveryOrder = true;
			this.myInvoice = true;
			this.myCashSale = true;
			this.myCreditNote = true;
			this.myDebitNote = true;
			this.myCancelSalesOrder = true;
			this.myDeliveryReturn = true;
			this.myConsignment = true;
			this.myRequestQuotation = true;
			this.myPurchaseOrder = true;
			this.myGoodsReceivedNote = true;
			this.myPurchaseInvoice = true;
			this.myCashPurchase = true;
			this.myPurchaseReturn = true;
			this.myCancelPurchaseOrder = true;
			this.myGoodsReturn = true;
			this.mySupplierConsignment = true;
			this.myStockAdjustment = true;
			this.myStockIssue = true;
			this.myStockReceive = true;
			this.myStockWriteOff = true;
			this.myStockUOMConversion = true;
			this.myStockUpdateCost = true;
			this.myStockTransfer = true;
			this.myStockAssembly = true;
			this.myStockAssemblyOrder = true;
			this.mySecurity = true;
			this.mySystem = true;
			this.myPlugIns = true;
		} // public AuditTrailFormCriteria()

		/// <summary>
		/// Builds a comma-separated list of the numeric codes of the set event flags, in a fixed
		/// order, and wraps it as an EventType IN condition.
		/// </summary>
		public string GetEventTypeSQL()
		{
			// Each set flag appends its code followed by a comma, and the trailing comma is cut
			// off at the end.
			StringBuilder sb = new StringBuilder();
			if (this.myNew)
			{
				sb.Append("0,");
			}
			if (this.myEdit)
			{
				sb.Append("1,");
			}
			if (this.myDelete)
			{
				sb.Append("2,");
			}
			if (this.myCancel)
			{
				sb.Append("3,");
			}
			if (this.myUncancel)
			{
				sb.Append("4,");
			}
			if (this.myApprove)
			{
				sb.Append("5,");
			}
			if (this.myPrint)
			{
				sb.Append("6,");
			}
			if (this.myLogin)
			{
				sb.Append("7,");
			}
			if (this.myExecuteSQL)
			{
				sb.Append("8,");
			}
			if (this.myOthers)
			{
				sb.Append("9,");
			}
			if (this.myChangeCode)
			{
				sb.Append("10,");
			}

			// A length above 1 means at least one code was appended, since the shortest is "0,".
			// For example, with only Edit and Print set the builder holds "1,6," and the result is
			// "(EventType IN (1,6))". With no flag set the result is an empty string, and with all
			// set it is the full list 0 to 10, because there is no all-selected shortcut here.
			if (sb.Length > 1) 
				return "(EventType IN (" + sb.ToString(0, sb.Length - 1) + "))";
			else 
				return "";
		} // string GetEventTypeSQL()
		
		/// <summary>
		/// Returns a DocType IN condition listing the quoted codes of the set document flags, or an
		/// empty string.
		/// </summary>
		public string GetDocumentTypeSQL()
		{
			// When every document flag is true, no list is built and the empty string is returned,
			// which leaves the condition out. A new document flag must be added to this test as
			// well as to the appends below, otherwise an all-true state would produce a full list.
			if (myDebtorMaintenance && myCreditorMaintenance && myItemMaintenance
				&& myReceiptVoucher && myPaymentVoucher && myJournalVoucher
				&& myARInvoice && myARReceivePayment && myARDebitNote && myARCreditNote 
				&& myARRefund && myARAPContra && myARDeposit && myAPInvoice && myAPPayment
				&& myAPDebitNote && myAPCreditNote && myAPRefund && myAPDeposit && myQuotation && mySalesOrder 
				&& myDeliveryOrder && myInvoice && myCashSale && myCreditNote && myDebitNote
				&& myCancelSalesOrder && myDeliveryReturn && myConsignment && myRequestQuotation
				&& myPurchaseOrder && myGoodsReceivedNote && myPurchaseInvoice && myCashPurchase && myPurchaseReturn
				&& myCancelPurchaseOrder && myGoodsReturn && mySupplierConsignment
				&& myStockAdjustment && myStockIssue && myStockReceive	&& myStockWriteOff
				&& myStockUOMConversion && myStockUpdateCost && myStockTransfer&& myStockAssembly && myStockAssemblyOrder
				&& mySecurity && mySystem && myPlugIns)
			{
				return "";
			}
			else
			{
				// Codes are appended in declaration order, each one a fixed literal wrapped in
				// single quotes and followed by a comma.
				StringBuilder sb = new StringBuilder();

				if (this.myDebtorMaintenance)
				{
					sb.Append("'D2',");
				}
				if (this.myCreditorMaintenance)
				{
					sb.Append("'C2',");
				}
				if (this.myItemMaintenance)
				{
					sb.Append("'I1',");
				}		
				if (this.myReceiptVoucher)
				{
					sb.Append("'OR',");
				}
				if (this.myPaymentVoucher)
				{
					sb.Append("'PV',");
				}
				if (this.myJournalVoucher)
				{
					sb.Append("'JE',");
				}
				if (this.myARInvoice)
				{
					sb.Append("'RI',");
				}
				if (this.myARReceivePayment)
				{
					sb.Append("'RP',");
				}
				if (this.myARDebitNote)
				{
					sb.Append("'RD',");
				}
				if (this.myARCreditNote)
				{
					sb.Append("'RC',");
				}
				if (this.myARRefund)
				{
					sb.Append("'RF',");
				}
				if (this.myARAPContra)
				{
					sb.Append("'CT',");
				}
				if (this.myARDeposit)
				{
					sb.Append("'RS',");
				}
				if (this.myAPInvoice)
				{
					sb.Append("'PB',");
				}
				if (this.myAPPayment)
				{
					sb.Append("'PP',");
				}
				if (this.myAPDebitNote)
				{
					sb.Append("'PD',");
				}
				if (this.myAPCreditNote)
				{
					sb.Append("'PC',");
				}
				if (this.myAPRefund)
				{
					sb.Append("'PF',");
				}
				if (this.myAPDeposit)
				{
					sb.Append("'PS',");
				}
				if (this.myQuotation)
				{
					sb.Append("'QT',");
				}
				if (this.mySalesOrder)
				{
					sb.Append("'SO',");
				}
				if (this.myDeliveryOrder)
				{
					sb.Append("'DO',");
				}
				if (this.myInvoice)
				{
					sb.Append("'IV',");
				}
				if (this.myCashSale)
				{
					sb.Append("'CS',");
				}
				if (this.myCreditNote)
				{
					sb.Append("'CN',");
				}
				if (this.myDebitNote)
				{
					sb.Append("'DN',");
				}
				if (this.myCancelSalesOrder)
				{
					sb.Append("'XS',");
				}
				if (this.myDeliveryReturn)
				{
					sb.Append("'DR',");
				}
				if (this.myConsignment)
				{
					sb.Append("'CG',");
				}
				if (this.myRequestQuotation)
				{
					sb.Append("'RQ',");
				}
				if (this.myPurchaseOrder)
				{
					sb.Append("'PO',");
				}
				if (this.myGoodsReceivedNote)
				{
					sb.Append("'GR',");
				}
				if (this.myPurchaseInvoice)
				{
					sb.Append("'PI',");
				}
				if (this.myCashPurchase)
				{
					sb.Append("'CP',");
				}
				if (this.myPurchaseReturn)
				{
					sb.Append("'PR',");
				}
				if (this.myCancelPurchaseOrder)
				{
					sb.Append("'XP',");
				}
				if (this.myGoodsReturn)
				{
					sb.Append("'GT',");
				}
				if (this.mySupplierConsignment)
				{
					sb.Append("'SG',");
				}
				if (this.myStockAdjustment)
				{
					sb.Append("'SA',");
				}
				if (this.myStockIssue)
				{
					sb.Append("'SI',");
				}
				if (this.myStockReceive)
				{
					sb.Append("'SR',");
				}
				if (this.myStockWriteOff)
				{
					sb.Append("'WO',");
				}
				if (this.myStockUOMConversion)
				{
					sb.Append("'UC',");
				}
				if (this.myStockUpdateCost)
				{
					sb.Append("'UT',");
				}
				if (this.myStockTransfer)
				{
					sb.Append("'ST',");
				}
				if (this.myStockAssembly)
				{
					sb.Append("'AS',");
				}
				if (this.myStockAssemblyOrder)
				{
					sb.Append("'AO',");
				}
				if (this.mySecurity)
				{
					sb.Append("'S1',");
				}
				if (this.mySystem)
				{
					sb.Append("'SS',");
				}
				if (this.myPlugIns)
				{
					sb.Append("'P9',");
				}

				// The trailing comma is removed here. For example, with only SalesOrder and
				// Invoice set the builder holds "'SO','IV'," and the result is "(DocType IN
				// ('SO','IV'))". With no flag set the builder is empty, and the method returns an
				// empty string, the same value it returns when all flags are set.
				if (sb.Length > 1)
					return "(DocType IN (" + sb.ToString(0, sb.Length - 1) + "))";
				else
					return "";
			}
		} // string GetDocumentTypeSQL()

		#region ReadableTextArray

		/// <summary>
		/// Builds localized lines describing the criteria in a fixed order: the date range, the
		/// user filter, the event flags, any non-empty search texts and the document flags grouped
		/// by area. The first line is then wrapped in the FilterOptions text.
		/// </summary>
		public string[] ReadableTextArray
		{
			get 
			{
				// Lines are collected in output order. The leading spaces in each string are fixed
				// indents that line continuation entries up under their heading.
				global::System.Collections.ArrayList textArray = new global::System.Collections.ArrayList();

				// Dates are formatted with ToLongDateString, so they follow the current culture's
				// long date pattern.
				textArray.Add(Localizer.GetString(AuditTrailCriteriaStringId.FromDate, myFromDate.ToLongDateString()));
				textArray.Add(Localizer.GetString(AuditTrailCriteriaStringId.ToDate, myToDate.ToLongDateString()));
				// BuildReadableText(false) returns the user filter's text; an empty result leaves
				// that line out entirely.
				string userFilter = this.myUserFilter.BuildReadableText(false);
				if (userFilter.Length > 0)
				{
					textArray.Add("                " + userFilter);
				}

				// The first event flag is formatted into the EventType heading, and the rest
				// follow as indented lines. BooleanToReadableText pairs each localized caption
				// with its flag value.
				textArray.Add("                " + Localizer.GetString(AuditTrailCriteriaStringId.EventType, Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.New), this.myNew)));
				textArray.Add("                            " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Edit), this.myEdit));
				textArray.Add("                            " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Delete), this.myDelete));
				textArray.Add("                            " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Cancel), this.myCancel));
				textArray.Add("                            " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Uncancel), this.myUncancel));
				textArray.Add("                            " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Approve), this.myApprove));
				textArray.Add("                            " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Print), this.myPrint));
				textArray.Add("                            " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Login), this.myLogin));
				textArray.Add("                            " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.ExecuteSQL), this.myExecuteSQL));

				// secondLine records whether a search-text heading has been written. The first
				// non-empty text among Description, EventMessage and ComputerName, checked in that
				// order, uses its SearchCriteria heading string, and any later ones use the
				// shorter indented string. For example, with Description empty and the other two
				// filled, the output is the EventMessage heading line followed by an indented
				// ComputerName line.
				bool secondLine = false;
				// A search text counts as present only when its SearchData is non-empty; the
				// SearchDescription, SearchEventMessage and SearchComputerName switches play no
				// part here.
				if (myDescription.SearchData.ToString().Length != 0)
				{
					if (!secondLine)
					{
						textArray.Add(Localizer.GetString(AuditTrailCriteriaStringId.SearchCriteriaDescription, myDescription.SearchData));
						secondLine = true;
					} // if (!secondLine)
					else
					{
						textArray.Add("                 " + Localizer.GetString(AuditTrailCriteriaStringId.Description, this.myDescription.SearchData));
					} // else	
				} // if (myDescription.SearchData.ToString().Length != 0)

				if (myEventMessage.SearchData.ToString().Length != 0)
				{
					if (!secondLine)
					{
						textArray.Add(Localizer.GetString(AuditTrailCriteriaStringId.SearchCriteriaEventMessage, myEventMessage.SearchData));
						secondLine = true;
					} // if (!secondLine)
					else
					{
						textArray.Add("                 " + Localizer.GetString(AuditTrailCriteriaStringId.EventMessage, this.myEventMessage.SearchData));
					} // else	
				} // if (myEventMessage.SearchData.ToString().Length != 0)
 
				if (myComputerName.SearchData.ToString().Length != 0)
				{
					if (!secondLine)
					{
						textArray.Add(Localizer.GetString(AuditTrailCriteriaStringId.SearchCriteriaComputerName, myComputerName.SearchData));
						secondLine = true;
					} // if (!secondLine)
					else
					{
						textArray.Add("                 "  + Localizer.GetString(AuditTrailCriteriaStringId.ComputerName, this.myComputerName.SearchData));
					} // else	
				} // if (myComputerName.SearchData.ToString().Length != 0)
			
				// Document flags follow in groups. Each group's first flag is formatted into the
				// group heading (GL, AR, AP, Sales, Purchase, Stock), and the rest are indented
				// beneath it.
				textArray.Add(Localizer.GetString(AuditTrailCriteriaStringId.ObjectTypeGL, Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.ReceiptVoucher), this.myReceiptVoucher)));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.PaymentVoucher), this.myPaymentVoucher));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.JournalVoucher), this.myJournalVoucher));

				
				// The Debtor, Creditor and Item maintenance flags head the AR, AP and Stock groups
				// instead of sitting with the vouchers.
				textArray.Add("             " + Localizer.GetString(AuditTrailCriteriaStringId.AR, Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.DebtorMaintenance), this.myDebtorMaintenance)));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.ARInvoice), this.myARInvoice));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.ARPayment), this.myARReceivePayment));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.ARDebitNote), this.myARDebitNote));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.ARCreditNote), this.myARCreditNote));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.ARRefund), this.myARRefund));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.ARAndAPContra), this.myARAPContra));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.ARDeposit), this.myARDeposit));

				textArray.Add("             " + Localizer.GetString(AuditTrailCriteriaStringId.AP, Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.CreditorMaintenance), this.myCreditorMaintenance)));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.APInvoice), this.myAPInvoice));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.APPayment), this.myAPPayment));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.APDebitNote), this.myAPDebitNote));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.APCreditNote), this.myAPCreditNote));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.APRefund), this.myAPRefund));
				textArray.Add("                  " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.APDeposit), this.myAPDeposit));

				textArray.Add("             " + Localizer.GetString(AuditTrailCriteriaStringId.Sales, Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Quotation), this.myQuotation)));
				textArray.Add("                    " +Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.SalesOrder), this.mySalesOrder));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.DeliveryOrder), this.myDeliveryOrder));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Invoice), this.myInvoice)); 
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.CashSales), this.myCashSale)); 
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.CreditNote), this.myCreditNote)); 
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.DebitNote), this.myDebitNote)); 
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.CancelSO), this.myCancelSalesOrder)); 
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.DeliveryReturn), this.myDeliveryReturn)); 
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Consignment), this.myConsignment));  

				textArray.Add("             " + Localizer.GetString(AuditTrailCriteriaStringId.Purchase, Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.RequestQuotation), this.myRequestQuotation)));
				textArray.Add("                       " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.PurchaseOrder), this.myPurchaseOrder));
				textArray.Add("                       " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.GoodsReceivedNote), this.myGoodsReceivedNote));
				textArray.Add("                       " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.PurchaseInvoice), this.myPurchaseInvoice)); 
				textArray.Add("                       " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.CashPurchase), this.myCashPurchase)); 
				textArray.Add("                       " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.PurchaseReturn), this.myPurchaseReturn)); 
				textArray.Add("                       " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.CancelPO), this.myCancelPurchaseOrder)); 
				textArray.Add("                       " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.GoodsReturn), this.myGoodsReturn)); 
				textArray.Add("                       " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.SupplierConsignment), this.mySupplierConsignment));   

				textArray.Add("             " + Localizer.GetString(AuditTrailCriteriaStringId.Stock, Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.ItemMaintenance), this.myItemMaintenance)));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.StockAdjustment), this.myStockAdjustment));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.StockTransfer), this.myStockTransfer));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.StockIssue), this.myStockIssue));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.StockReceive), this.myStockReceive));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.StockWriteOff), this.myStockWriteOff));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.StockUOMConversion), this.myStockUOMConversion));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.StockUpdateCost), this.myStockUpdateCost));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.StockAssembly), this.myStockAssembly));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.StockAssemblyOrder), this.myStockAssemblyOrder)); 			

				// Security, System and PlugIns have no heading and use the same indent as the
				// Stock entries above them.
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.Security), this.mySecurity));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.System), this.mySystem));
				textArray.Add("                    " + Misc.Utils.BooleanToReadableText(Localizer.GetString(AuditTrailCriteriaStringId.PlugIns), this.myPlugIns));

				// The collected lines are copied into a second list so that the first one can be
				// wrapped in the FilterOptions string and every line gets a single leading space.
				global::System.Collections.ArrayList text = new global::System.Collections.ArrayList();
				if(textArray.Count == 0)
				{
					text.Add(Localizer.GetString(AuditTrailCriteriaStringId.NoFilter));
				}
				else
				{
					for (int i = 0 ; i < textArray.Count ; i++)
					{
						string temp  =textArray[i].ToString();
						// Only the first collected line, the FromDate line, is passed as the
						// argument to the FilterOptions format string.
						if (i == 0)
						{
							text.Add(" " + Localizer.GetString(AuditTrailCriteriaStringId.FilterOptions,(string)temp));
						}
						else
						{
							text.Add(" " + temp);
						}
					}
				}
				// Type.GetType with the full name resolves to the string type, so
				// ArrayList.ToArray produces a real string[] that the cast accepts; global::
				// avoids the System property.
				return (string[])text.ToArray(global::System.Type.GetType("System.String"));
			}
		} // string[] ReadableTextArray
		#endregion
	}
	#endregion
}
