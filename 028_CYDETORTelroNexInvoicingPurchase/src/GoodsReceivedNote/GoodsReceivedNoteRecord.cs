using System;
using System.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;


namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
	#region GoodsReceivedNoteCommonMasterRecord Class

	/// <summary>
	/// Represents a common Goods Received Note record.
	/// </summary>
	public class GoodsReceivedNoteCommonMasterRecord : PurchaseCommonMasterRecord
	{
		internal GoodsReceivedNoteCommonMasterRecord(DBSetting dbSetting, DataRow row)
			:base(dbSetting, row)
		{
		}

		/// <summary>
		/// Gets or sets a value indicates auto post to stock or not.
		/// </summary>
		public bool PostToStock
		{
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["PostToStock"]); }
			set { myRow["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

        /// <summary>
        /// Gets or sets a value indicates allow to transfer or not.
        /// </summary>
        public bool Transferable
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Transferable"]); }
            set { myRow["Transferable"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

		/// <summary>
		/// Gets or sets the Foreign Charges amount.
		/// </summary>
		public DBDecimal ForeignCharges
		{
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ForeignCharges"]); }
            // Charges are rounded to currency precision when stored, not when read.
            set { myRow["ForeignCharges"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the local charges amount.
		/// </summary>
		public DBDecimal LocalCharges
		{
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalCharges"]); }
            set { myRow["LocalCharges"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
		}

		/// <summary>
		/// Gets or sets the landed cost method.
		/// </summary>
		public LandedCostOption LandedCostMethod
		{
			get 
			{
                // A null value maps to Default. Any stored value other than "0" or "1" reads as
                // ItemVolume.
                if (myRow["LandedCostMethod"] != DBNull.Value)
                {
                    if (myRow["LandedCostMethod"].ToString() == "0")                    
                        return LandedCostOption.SubTotal;
                    else if (myRow["LandedCostMethod"].ToString() == "1")
                        return LandedCostOption.ItemWeight;
                    else                    
                        return LandedCostOption.ItemVolume;                    
                }
					
               return LandedCostOption.Default;
			}
			set 
            { 
                // Default and any unlisted option are stored as DBNull, so they read back as
                // Default.
                if(value == LandedCostOption.SubTotal)
                    myRow["LandedCostMethod"] = "0";
                else if (value == LandedCostOption.ItemWeight)
                    myRow["LandedCostMethod"] = "1";
                else if(value== LandedCostOption.ItemVolume)
                    myRow["LandedCostMethod"] = "2";
                else 
                    myRow["LandedCostMethod"] = DBNull.Value;
            }
		}

        public DBString SupplierDONo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SupplierDONo"]); }
            set { myRow["SupplierDONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets a value indicates whether calc discount on v1.unit price or v2.amount excluded tax
        /// </summary>
        public bool CalcDiscountOnUnitPrice
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
            set { myRow["CalcDiscountOnUnitPrice"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }
	}

	#endregion // GoodsReceivedNoteCommonMasterRecord Class

	#region GoodsReceivedNoteRecord Class

	/// <summary>
	/// Represents Goods Received Note Record.
	/// </summary>
	public class GoodsReceivedNoteRecord : GoodsReceivedNoteCommonMasterRecord
	{
		protected GoodsReceivedNote myGoodsReceivedNote;
		protected DataRow[] myDetailRows;		

		internal GoodsReceivedNoteRecord(GoodsReceivedNote doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
		{
			// The detail rows are a snapshot taken now. Every add or delete below refreshes it,
			// otherwise indexes would point at stale rows.
			myDetailRows = doc.GetValidDetailRows();
			myGoodsReceivedNote = doc;
		}

		/// <summary>
		/// Sets the document number format name.
		/// </summary>
		/// <param name="formatName">Name of the format.</param>
		public void SetDocNoFormatName(string formatName)
		{
			myGoodsReceivedNote.DocNoFormatName = formatName;
		}

		/// <summary>
		/// Returns a new instance of <see cref="GoodsReceivedNoteDetailRecord"/> for the document.
		/// </summary>
		/// <param name="index">The document detail row index.</param>
		public GoodsReceivedNoteDetailRecord GetDetailRecord(int index)
		{
		    // The index counts only valid detail rows, so it can differ from the raw detail table
		    // position.
		    return new GoodsReceivedNoteDetailRecord(myDetailRows[index], myGoodsReceivedNote);
		}

		/// <summary>
		/// Gets the total detail row(s) in Goods Received Note.
		/// </summary>
		public int DetailCount
		{
			get { return myDetailRows.Length; }
		}

		/// <summary>
		/// Insert a new Goods Received Note detail at the end of the detail table.
		/// </summary>
		/// <returns></returns>
		public GoodsReceivedNoteDetailRecord NewDetail()
		{
		    // AddDetail can return null when a script cancels the new line; NewDetail then returns
		    // null.
		    GoodsReceivedNoteDetail detail = myGoodsReceivedNote.AddDetail();
		    if (detail == null)
		        return null;
		    myDetailRows = myGoodsReceivedNote.GetValidDetailRows();
		    return new GoodsReceivedNoteDetailRecord(detail.DetailRow, myGoodsReceivedNote);
		}

		/// <summary>
		/// Delete a Goods Received Note detail from the detail table.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public bool DeleteDetailRecord(int index)
		{
			// An out-of-range index throws instead of returning false; false means only that the
			// document refused the delete.
			if (index < 0 || index >= myDetailRows.Length)
			{
				throw new ArgumentException("index not in valid range.");
			}
			long dtlKey = CYDETOR.Data.Convert.ToInt64(myDetailRows[index]["DtlKey"]);
			if (myGoodsReceivedNote.DeleteDetail(dtlKey))
			{
				myDetailRows = myGoodsReceivedNote.GetValidDetailRows();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Delete a Goods Received Note detail from the detail table by specifying <see cref="GoodsReceivedNoteDetailRecord.DtlKey"/>.
		/// </summary>
		public bool DeleteDetailRecordByDtlKey(long dtlKey)
		{
			if (myGoodsReceivedNote.DeleteDetail(dtlKey))
			{
				myDetailRows = myGoodsReceivedNote.GetValidDetailRows();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true if this document in any of the "partial transfer" document.
		/// </summary>
		/// <returns></returns>
		public bool IsInPartialTransfer()
		{
			return myGoodsReceivedNote.IsInPartialTransfer();
		}

		/// <summary>
		/// Returns true if this document in any of the "full transfer" document.
		/// </summary>
		public bool IsInFullTransfer()
		{
			return myGoodsReceivedNote.IsInFullTransfer();
		}			

		/// <summary>
		/// User data storage property created for add on to add any extra data or reference to this record.
		/// Warning : Performing save on this record will lost this property value.
		/// </summary>
		public object UserData
		{
			// The value lives on the document, so every record wrapping the same document shares
			// it.
			get { return myGoodsReceivedNote.UserData; }
			set { myGoodsReceivedNote.UserData = value; }
		}
	}
	#endregion // GoodsReceivedNoteRecord Class 
}
