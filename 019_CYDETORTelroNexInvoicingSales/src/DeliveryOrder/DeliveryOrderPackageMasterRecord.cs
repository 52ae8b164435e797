/*
 * Typed view over one delivery order package master DataRow, adding account, purchase order,
 * delivery, transfer and cost columns to the shared invoicing package master record. Each property
 * reads or writes the row directly through conversion helpers, so nothing is cached. Dates are
 * stored without their time part, the Transferable flag is stored as text, and costs are rounded
 * before they are stored.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
	public class DeliveryOrderPackageMasterRecord : InvoicingPackageMasterRecord
	{
		internal DeliveryOrderPackageMasterRecord(DBSetting dbSetting, DataRow row)
			: base(dbSetting, row)
		{
		}

		public DBString AccNo
		{
			get
			{
				return Convert.ToDBString(myRow["AccNo"]);
			}

			set
			{
				myRow["AccNo"] = Convert.ToDBObject(value);
			}
		}
	
		/// <summary>
		/// The raw column value is returned and stored with no conversion, so callers get DBNull or
		/// whatever type the column holds.
		/// </summary>
		public object IsValueTransferedItem
		{
			get
			{
				return myRow["IsValueTransferedItem"];
			}

			set
			{
				myRow["IsValueTransferedItem"] = value;
			}
		}

		public DBString YourPONo
		{
			get
			{
				return Convert.ToDBString(myRow["YourPONo"]);
			}

			set
			{
				myRow["YourPONo"] = Convert.ToDBObject(value);
			}
		}

		public DBDateTime YourPODate
		{
			get
			{
				return Convert.ToDBDateTime(myRow["YourPODate"]);
			}

			// Keeps only the date part, so a value with a time of 14:30 is stored with a time of
			// 00:00; a value with no content stores DBNull.
			set
			{
				if (value.HasValue)
				{
					myRow["YourPODate"] = Convert.ToDBObject(((DateTime)value).Date);
				}
				else
				{
					myRow["YourPODate"] = DBNull.Value;
				}
			}
		}

		public DBDateTime DeliveryDate
		{
			get
			{
				return Convert.ToDBDateTime(myRow["DeliveryDate"]);
			}

			set
			{
				if (value.HasValue)
				{
					myRow["DeliveryDate"] = Convert.ToDBObject(((DateTime)value).Date);
				}
				else
				{
					myRow["DeliveryDate"] = DBNull.Value;
				}
			}
		}

		public DBString EstimatedDeliveryDate
		{
			get
			{
				return Convert.ToDBString(myRow["EstimatedDeliveryDate"]);
			}

			set
			{
				myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value);
			}
		}

		/// <summary>
		/// The column holds text, so the value goes through TextToBoolean when read and
		/// BooleanToText when written.
		/// </summary>
		public bool Transferable
		{
			get
			{
				return Convert.TextToBoolean(myRow["Transferable"]);					
			}

			set
			{
				myRow["Transferable"] = Convert.BooleanToText(value);
			}
		}

		/// <summary>
		/// The source-document fields from here through FOCTransferedQty have getters only and
		/// cannot be set through this record.
		/// </summary>
		public DBString FromDocType
		{
			get
			{
				return Convert.ToDBString(myRow["FromDocType"]);
			}

		}

		public DBString FromDocNo
		{
			get
			{
				return Convert.ToDBString(myRow["FromDocNo"]);
			}
		}

		public long FromDocDtlKey
		{
			get
			{
				return Convert.ToInt64(myRow["FromDocDtlKey"]);
			}
		}

		public DBDecimal TransferedQty
		{
			get
			{
				return Convert.ToDBDecimal(myRow["TransferedQty"]);
			}
		}

		public DBDecimal FOCTransferedQty
		{
			get
			{
				return Convert.ToDBDecimal(myRow["FOCTransferedQty"]);
			}
		}

		public DBDecimal LocalFOCTotalCost
		{
			get
			{
				return Convert.ToDBDecimal(myRow["LocalFOCTotalCost"]);
			}

			// The value is rounded with the cost rule in myDecimalSetting before it is written, as
			// is LocalTotalCost.
			set
			{
				myRow["LocalFOCTotalCost"] = myDecimalSetting.RoundToCostDBObject(value);
			}
		}

		public DBDecimal LocalTotalCost
		{
			get
			{
				return Convert.ToDBDecimal(myRow["LocalTotalCost"]);
			}

			set
			{
				myRow["LocalTotalCost"] = myDecimalSetting.RoundToCostDBObject(value);
			}
		}
	}
}
