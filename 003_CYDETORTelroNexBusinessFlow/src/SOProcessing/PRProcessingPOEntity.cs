/*
 * Wraps one purchase-order row that hangs under a purchase-request processing row, exposing its
 * columns as typed properties that read and write the DataRow directly. PRPKey holds the parent's
 * DocKey, the From* fields repeat the parent's source document, and the Ref* fields are only read
 * here.
 */
using System;
using System.Data;

using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
	#region PRProcessingPOEntity
	public class PRProcessingPOEntity
	{
		/// <summary>
		/// The wrapped row; Data is reached through its table and is null when that table is not in
		/// a DataSet.
		/// </summary>
		private DataRow myRow;

		public PRProcessingPOEntity(DataRow row)
		{
			myRow = row;
		}

		public DataTable PRProcessingPOTable
		{
			get { return myRow.Table; }
		}

		public DataSet Data
		{
			get { return PRProcessingPOTable.DataSet; }
		}

		public long DocKey
		{
			get { return Convert.ToInt64(myRow["DocKey"]); }
		}

		public long PRPKey
		{
			get { return Convert.ToInt64(myRow["PRPKey"]); }
		}

		public string FromDocType
		{
			get { return myRow["FromDocType"].ToString(); }
		}

		public long FromDtlKey
		{
			get { return Convert.ToInt64(myRow["FromDtlKey"]); }
		}

		public long FromDocKey
		{
			get { return Convert.ToInt64(myRow["FromDocKey"]); }
		}

		/// <summary>
		/// SODtlEntity.DeletePRDetail treats a non-null RefDocKey on any PO row as a sign that
		/// processing has started and then refuses to delete the parent request.
		/// </summary>
		public long RefDocKey
		{
			get { return Convert.ToInt64(myRow["RefDocKey"]); }
		}

		public string RefDocNo
		{
			get { return myRow["RefDocNo"].ToString(); }
		}

		public string RefDocType
		{
			get { return myRow["RefDocType"].ToString(); }
		}

		public long RefDtlKey
		{
			get { return Convert.ToInt64(myRow["RefDtlKey"]); }
		}

		public string CreditorCode
		{
			get { return myRow["CreditorCode"].ToString(); }
			set { myRow["CreditorCode"] = value; }
		}

		public string ItemCode
		{
			get { return myRow["ItemCode"].ToString(); }
			set { myRow["ItemCode"] = value; }
		}

		public decimal OrderQty
		{
			get { return Convert.ToDecimal(myRow["OrderQty"]); }
			set { myRow["OrderQty"] = value; }
		}

		public string OrderUOM
		{
			get { return myRow["OrderUOM"].ToString(); }
			set { myRow["OrderUOM"] = value; }
		}

		/// <summary>
		/// The parent's NewDetail starts this at 1.
		/// </summary>
		public decimal OrderRate
		{
			get { return Convert.ToDecimal(myRow["OrderRate"]); }
			set { myRow["OrderRate"] = value; }
		}
	}
	#endregion
}
