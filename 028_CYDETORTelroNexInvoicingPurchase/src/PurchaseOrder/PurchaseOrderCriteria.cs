/*
 * Holds simple searches over a fixed set of purchase-order header columns, plus two UDF strings
 * and an outstanding-only flag. The constructor creates each SimpleSearch, registers it with the
 * base through AddSearch and keeps it in a private field. Each matching write-only property then
 * just stores its value into that entry's SearchData, so setting a property changes the registered
 * search. Every setter depends on the constructor having built its field first. The extra members
 * default to empty strings and true.
 */
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	public class PurchaseOrderCriteria : SearchCriteria
	{
		/// <summary>
		/// Each field refers to the same SimpleSearch instance passed to AddSearch, so writes made
		/// through it reach the search registered with the base.
		/// </summary>
		private SimpleSearch myDocNo;
		private SimpleSearch myCreditorCode;
		private SimpleSearch myCreditorName;
		private SimpleSearch myPhone1;
		private SimpleSearch myFax1;
		private SimpleSearch myDeliverPhone1;
		private SimpleSearch myDeliverFax1;
		private SimpleSearch myAttention;
		private SimpleSearch myAgent;
		private SimpleSearch myDescription;
		private SimpleSearch myInvAddr1;
		private SimpleSearch myInvAddr2;
		private SimpleSearch myInvAddr3;
		private SimpleSearch myInvAddr4;
		private SimpleSearch myDeliverAddr1;
		private SimpleSearch myDeliverAddr2;
		private SimpleSearch myDeliverAddr3;
		private SimpleSearch myDeliverAddr4;
		private SimpleSearch myRemark1;
		private SimpleSearch myRemark2;
		private SimpleSearch myRemark3;
		private SimpleSearch myRemark4;
		private SimpleSearch myNote;
		private SimpleSearch myDocDate;

		/// <summary>
		/// Starts as an empty string. This class only stores and returns it and never reads it
		/// itself.
		/// </summary>
		private string myUDF;
		public string UDF
		{
			get {return myUDF;}
			set {myUDF = value;}
		}

		/// <summary>
		/// Kept apart from UDF; it also starts empty and is only stored and returned here.
		/// </summary>
		private string myDetailUDF;
		public string DetailUDF
		{
			get { return myDetailUDF; }
			set { myDetailUDF = value; }
		}

		/// <summary>
		/// Defaults to true, so a caller must set it to false explicitly to get a result that is
		/// not limited to outstanding documents.
		/// </summary>
		private bool myShowOnlyOutstanding;
		public bool ShowOnlyOutstanding
		{
			get { return myShowOnlyOutstanding; }
			set { myShowOnlyOutstanding = value; }
		}

		/// <summary>
		/// The search properties have setters only, so a value cannot be read back through this
		/// class; it lives in the SimpleSearch entry's SearchData.
		/// </summary>
		public string DocNo
		{
			set { myDocNo.SearchData = value; }
		}

		public string CreditorCode
		{
			set { myCreditorCode.SearchData = value; }
		}

		public string CreditorName
		{
			set { myCreditorName.SearchData = value; }
		}

		public string Phone1
		{
			set { myPhone1.SearchData = value; }
		}

		public string Fax1
		{
			set { myFax1.SearchData = value; }
		}

		public string DeliverPhone1
		{
			set { myDeliverPhone1.SearchData = value; }
		}

		public string DeliverFax1
		{
			set { myDeliverFax1.SearchData = value; }
		}

		public string Attention
		{
			set { myAttention.SearchData = value; }
		}

		/// <summary>
		/// The property is named Agent, but its entry is bound to the PurchaseAgent column.
		/// </summary>
		public string Agent
		{
			set { myAgent.SearchData = value; }
		}

		public string Description
		{
			set { myDescription.SearchData = value; }
		}

		public string InvAddr1
		{
			set { myInvAddr1.SearchData = value; }
		}

		public string InvAddr2
		{
			set { myInvAddr2.SearchData = value; }
		}

		public string InvAddr3
		{
			set { myInvAddr3.SearchData = value; }
		}

		public string InvAddr4
		{
			set { myInvAddr4.SearchData = value; }
		}

		public string DeliverAddr1
		{
			set { myDeliverAddr1.SearchData = value; }
		}

		public string DeliverAddr2
		{
			set { myDeliverAddr2.SearchData = value; }
		}

		public string DeliverAddr3
		{
			set { myDeliverAddr3.SearchData = value; }
		}

		public string DeliverAddr4
		{
			set { myDeliverAddr4.SearchData = value; }
		}

		public string Remark1
		{
			set { myRemark1.SearchData = value; }
		}

		public string Remark2
		{
			set { myRemark2.SearchData = value; }
		}

		public string Remark3
		{
			set { myRemark3.SearchData = value; }
		}

		public string Remark4
		{
			set { myRemark4.SearchData = value; }
		}

		public string Note
		{
			set { myNote.SearchData = value; }
		}

		/// <summary>
		/// Sets the data of the only entry created with true as its third argument.
		/// </summary>
		public string DocDate
		{
			set { myDocDate.SearchData = value; }
		}

		/// <summary>
		/// Registers 24 header columns, all under alias "PO", in the order listed, then sets the
		/// defaults for the extra members.
		/// </summary>
		public PurchaseOrderCriteria()
		{
			// The third SimpleSearch argument is false here and on every other entry except
			// DocDate.
			AddSearch(myDocNo = new SimpleSearch("PO", "DocNo", false));
			AddSearch(myCreditorCode = new SimpleSearch("PO", "CreditorCode", false));
			AddSearch(myCreditorName = new SimpleSearch("PO", "CreditorName", false));
			AddSearch(myPhone1 = new SimpleSearch("PO", "Phone1", false));
			AddSearch(myFax1 = new SimpleSearch("PO", "Fax1", false));
			AddSearch(myDeliverPhone1 = new SimpleSearch("PO", "DeliverPhone1", false));
			AddSearch(myDeliverFax1 = new SimpleSearch("PO", "DeliverFax1", false));
			AddSearch(myAttention = new SimpleSearch("PO", "Attention", false));
			AddSearch(myAgent = new SimpleSearch("PO", "PurchaseAgent", false));
			AddSearch(myDescription = new SimpleSearch("PO", "Description", false));
			AddSearch(myInvAddr1 = new SimpleSearch("PO", "InvAddr1", false));
			AddSearch(myInvAddr2 = new SimpleSearch("PO", "InvAddr2", false));
			AddSearch(myInvAddr3 = new SimpleSearch("PO", "InvAddr3", false));
			AddSearch(myInvAddr4 = new SimpleSearch("PO", "InvAddr4", false));
			AddSearch(myDeliverAddr1 = new SimpleSearch("PO", "DeliverAddr1", false));
			AddSearch(myDeliverAddr2 = new SimpleSearch("PO", "DeliverAddr2", false));
			AddSearch(myDeliverAddr3 = new SimpleSearch("PO", "DeliverAddr3", false));
			AddSearch(myDeliverAddr4 = new SimpleSearch("PO", "DeliverAddr4", false));
			AddSearch(myRemark1 = new SimpleSearch("PO", "Remark1", false));
			AddSearch(myRemark2 = new SimpleSearch("PO", "Remark2", false));
			AddSearch(myRemark3 = new SimpleSearch("PO", "Remark3", false));
			AddSearch(myRemark4 = new SimpleSearch("PO", "Remark4", false));
			AddSearch(myNote = new SimpleSearch("PO", "Note", false));
			// DocDate is the only entry created with true.
			AddSearch(myDocDate = new SimpleSearch("PO", "DocDate", true));

			// Empty strings rather than null, so a caller reading UDF or DetailUDF before setting
			// them gets "".
			myUDF = "";
			myDetailUDF = "";
			myShowOnlyOutstanding = true;
		}
	}
}
