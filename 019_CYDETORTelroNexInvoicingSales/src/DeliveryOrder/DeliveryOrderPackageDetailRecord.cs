/*
 * Typed view over one delivery order package detail DataRow, adding account, batch and serial-list
 * columns to the shared invoicing package detail record.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
	public class DeliveryOrderPackageDetailRecord : InvoicingPackageDetailRecord
	{
		internal DeliveryOrderPackageDetailRecord(DBSetting dbSetting, DataRow row)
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

		public DBString BatchNo
		{
			get
			{
				return Convert.ToDBString(myRow["BatchNo"]);
			}

			set
			{
				myRow["BatchNo"] = Convert.ToDBObject(value);
			}
		}

		/// <summary>
		/// Read-only: the serial list is exposed for reading only, with no setter.
		/// </summary>
		public DBString SerialNoList
		{
			get
			{
				return Convert.ToDBString(myRow["SerialNoList"]);
			}
		}
	}
}
