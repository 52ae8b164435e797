/*
 * Wraps one purchase order master DataRow in typed properties that read and write its columns
 * directly, so a setter changes the row at once. Flags are kept as text and turned into bool
 * through the TextToBoolean and BooleanToText pair from the shared Convert helpers. Strings go
 * through DBString and Convert.ToDBObject.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	/// <summary>
	/// This class provides access to the MasterRow in the
	/// PurchaseOrder.DocMaster database.
	/// </summary>
	public class PurchaseOrderCommonMasterRecord : PurchaseCommonMasterRecord
	{
		/// <summary>
		/// Internal, so only this assembly can wrap a row; dbSetting and row go straight to the
		/// base record.
		/// </summary>
		internal PurchaseOrderCommonMasterRecord(DBSetting dbSetting, DataRow row) : base(dbSetting, row)
		{
		}

		/// <summary>
		/// Stored as text, not as a bit column, so the getter and setter must stay a matched
		/// TextToBoolean and BooleanToText pair if the column format changes.
		/// </summary>
		public bool Transferable
		{
			get {return Convert.TextToBoolean(myRow["Transferable"]);}
			set {myRow["Transferable"] = Convert.BooleanToText(value);}
		}

		/// <summary>
		/// The four delivery address lines, phone, fax and contact below follow one pattern: reads
		/// return a DBString from the column, and writes convert back with ToDBObject.
		/// </summary>
		public DBString DeliverAddr1
		{
			get {return Convert.ToDBString(myRow["DeliverAddr1"]);}
			set {myRow["DeliverAddr1"] = Convert.ToDBObject(value);}
		}

		public DBString DeliverAddr2
		{
			get {return Convert.ToDBString(myRow["DeliverAddr2"]);}
			set {myRow["DeliverAddr2"] = Convert.ToDBObject(value);}
		}

		public DBString DeliverAddr3
		{
			get {return Convert.ToDBString(myRow["DeliverAddr3"]);}
			set {myRow["DeliverAddr3"] = Convert.ToDBObject(value);}
		}

		public DBString DeliverAddr4
		{
			get {return Convert.ToDBString(myRow["DeliverAddr4"]);}
			set {myRow["DeliverAddr4"] = Convert.ToDBObject(value);}
		}

		public DBString DeliverPhone1
		{
			get { return Convert.ToDBString(myRow["DeliverPhone1"]); }
			set { myRow["DeliverPhone1"] = Convert.ToDBObject(value); }
		}

		public DBString DeliverFax1
		{
			get { return Convert.ToDBString(myRow["DeliverFax1"]); }
			set { myRow["DeliverFax1"] = Convert.ToDBObject(value); }
		}

		public DBString DeliverContact
		{
			get { return Convert.ToDBString(myRow["DeliverContact"]); }
			set { myRow["DeliverContact"] = Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Another text-stored flag, converted the same way as Transferable.
		/// </summary>
		public bool CalcDiscountOnUnitPrice
		{
			get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
			set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
		}
	}
}
