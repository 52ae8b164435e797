/*
 * Wraps one discount-by-percent row of a document's detail DataTable. The Create factories pass
 * DtlKey -1, so Init builds a new row with default flags, a registry-issued DtlKey, a Seq and a
 * default account, and adds it to the table at once. The Edit factories instead find the existing
 * row by DtlKey and reject it unless its DtlType is the discount-by-percent code. Afterwards the
 * properties read and write that row directly, so changes land in the caller's table.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
	public class Discount
	{
		protected DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;
		private DataTable myDetailTable;
		/// <summary>
		/// Stays -1 unless the index constructor sets it; Init then falls back to the last Seq.
		/// </summary>
		private int mySeq = -1;
		private DataRow myDiscountRow;

		private string myDiscountDescription;
		private string myTaxType;
		private decimal myDiscountPercent;

		private long myDtlKey;
		private long myDocKey;
		private DBSetting myDBSetting;

		private CurrentDocType myDocType;

		internal Discount(DataTable detailTable, long dockey, long dtlkey, decimal discountPercent, string description, DBSetting dbSetting, CurrentDocType docType, string taxType, int index)
		{
			if (detailTable == null)
			{
				throw new ArgumentNullException("detailtable");
			}
			myDiscountDescription = description;
			myDiscountPercent = discountPercent;
			myDocKey = dockey;
			myDtlKey = dtlkey;
			myDetailTable = detailTable;
			myDBSetting = dbSetting;
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myDocType = docType;
			myTaxType = taxType;
			// Asks for a Seq at position index + 1 among rows ordered by Seq, e.g. index 2 asks
			// for position 3, placing the discount after that row. It is set before Init so Init
			// keeps it.
			mySeq = SeqUtils.GetNewSeqAtThisIndex(index + 1, GetValidDetailRows());

			Init();
		}

		internal Discount(DataTable detailTable, long dockey, long dtlkey, decimal discountPercent, string description, DBSetting dbSetting, CurrentDocType docType, string taxType)
		{
			if (detailTable == null)
			{
				throw new ArgumentNullException("detailtable");
			}
			myDiscountDescription = description;
			myDiscountPercent = discountPercent;
			myDocKey = dockey;
			myDtlKey = dtlkey;
			myDetailTable = detailTable;
			myDBSetting = dbSetting;
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myDocType = docType;
			myTaxType = taxType;

			Init();
		}
       
		private void Init()
		{
			// DtlKey -1 means create a new row; any other value means load an existing one.
			if (myDtlKey == -1)
			{
				if (mySeq == -1)
				{
					mySeq = SeqUtils.GetLastSeq(GetValidDetailRows());
				}
				myDiscountRow = myDetailTable.NewRow();
				DBRegistry registry = DBRegistry.Create(myDBSetting);

                //Guid
                if (myDetailTable.Columns.Contains("Guid"))
                {
                    // Only written when the table has this column, so tables without it still
                    // work.
                    myDiscountRow["Guid"] = Guid.NewGuid();
                }
				myDiscountRow["LocalSubTotal"] = 0;

				myDiscountRow["MainItem"] = Convert.BooleanToText(true);
				myDiscountRow["PrintOut"] = Convert.BooleanToText(true);
				myDiscountRow["AddToSubTotal"] = Convert.BooleanToText(true);
				// This code is what the edit branch checks when the row is loaded again.
				myDiscountRow["DtlType"] = InvoicingConst.DetailType_DiscountByPercent;//D
				myDiscountRow["CalcByPercent"] = myDiscountPercent;
				myDiscountRow["Description"] = myDiscountDescription;
				myDiscountRow["ProjNo"] = myUserAuthentication.DefaultProject;
				myDiscountRow["DeptNo"] = myUserAuthentication.DefaultDepartment;
				// An empty tax type leaves the column untouched; both Edit factories pass "", but
				// they never reach this branch.
				if (myTaxType.Length > 0)
				{
					myDiscountRow["TaxType"] = myTaxType;
				}
				myDiscountRow["DocKey"] = myDocKey;
				// Each new discount row gets the next value of the global unique key counter from
				// the registry.
				myDiscountRow["DtlKey"] = registry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
				myDiscountRow["Seq"] = mySeq;

				if ((myDocType == CurrentDocType.None)
					|| (myDocType == CurrentDocType.SalesOrder)
					|| (myDocType == CurrentDocType.DeliveryOrder)
					|| (myDocType == CurrentDocType.Invoice)
					|| (myDocType == CurrentDocType.CashSale)
					|| (myDocType == CurrentDocType.RequestForQuotation)
					|| (myDocType == CurrentDocType.PurchaseOrder)
					|| (myDocType == CurrentDocType.GoodsReceivedNote)
					|| (myDocType == CurrentDocType.PurchaseInvoice)
					|| (myDocType == CurrentDocType.CashPurchase)
				)
				{
					myDiscountRow["Transferable"] = Convert.BooleanToText(true);
					myDiscountRow["TransferedQty"] = 0;
				}

				if ((myDocType == CurrentDocType.CashSale)
					|| (myDocType == CurrentDocType.Invoice)
					|| (myDocType == CurrentDocType.PurchaseInvoice)
					|| (myDocType == CurrentDocType.CashPurchase)
				)
				{
					myDiscountRow["ForConsignment"] = Convert.BooleanToText(false);
				}

				// Sales-side types get the discount account and purchase-side types the purchase
				// discount account; any other type leaves AccNo unset.
				if ((myDocType == CurrentDocType.CashSale)
					|| (myDocType == CurrentDocType.Invoice)
					|| (myDocType == CurrentDocType.DebitNote)
					|| (myDocType == CurrentDocType.CreditNote)
				)
				{
					myDiscountRow["AccNo"] = registry.GetString(new RegistryID.DefaultAccount.DiscountAccountID());

				}
				else if ((myDocType == CurrentDocType.PurchaseInvoice)
					|| (myDocType == CurrentDocType.CashPurchase)
					|| (myDocType == CurrentDocType.PurchaseReturn)
				)
				{
					myDiscountRow["AccNo"] = registry.GetString(new RegistryID.DefaultAccount.PurchaseDiscountAccountID());

				}


				if (myDetailTable.Columns.Contains("StockReceived"))
				{
					myDiscountRow["StockReceived"] = Convert.BooleanToText(false);
				}
				// The row joins the table here, so creating a Discount already changes the
				// document.
				myDetailTable.Rows.Add(myDiscountRow);
			}
			else
			{
				// A DtlKey with no matching row stops here with an exception.
				DataRow[] rows = myDetailTable.Select("DtlKey = " + myDtlKey.ToString());
				if (rows.Length == 0)
				{
					throw new Exception("Invalid DtlKey!");
				}

				string myDtlType = rows[0]["DtlType"].ToString();
				if (myDtlType != InvoicingConst.DetailType_DiscountByPercent)
				{
					throw new Exception(Localization.Localizer.GetString(CommonStringId.ErrorMessage_NotDiscountRow));
				}

				// The percent and description passed in are not written to a found row; callers
				// change them through the properties.
				myDiscountRow = rows[0];
			}
		}

		public DBString Description
		{
			get { return Convert.ToDBString(myDiscountRow["Description"]); }
			set { myDiscountRow["Description"] = Convert.ToDBObject(value); }
		}

		public DBDecimal CalcByPercent
		{
			get { return Convert.ToDBDecimal(myDiscountRow["CalcByPercent"]); }
			// The new percent is rounded to currency precision before it is stored.
			set { myDiscountRow["CalcByPercent"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
		}

		public DataRow DiscountRow
		{
			get { return myDiscountRow; }
		}

		#region ByPercentMethod

		public static Discount Create(DataTable detailtable, long dockey, decimal discountPercent, string description, DBSetting dbSetting, CurrentDocType docType, string taxType)
		{
			return new Discount(detailtable, dockey, -1, discountPercent, description, dbSetting, docType, taxType);
		}

		public static Discount Create(DataTable detailtable, long dockey, decimal discountPercent, string description, DBSetting dbSetting, CurrentDocType docType, string taxType, int index)
		{
			return new Discount(detailtable, dockey, -1, discountPercent, description, dbSetting, docType, taxType, index);
		}

		public static Discount Edit(DataTable detailtable, long docKey, long dtlKey, decimal discountPercent, string description, DBSetting dbSetting, CurrentDocType docType)
		{
			return new Discount(detailtable, docKey, dtlKey, discountPercent, description, dbSetting, docType, "");
		}

		/// <summary>
		/// DocKey -1 does not matter here, since only the edit branch runs and it never reads
		/// DocKey.
		/// </summary>
		public static Discount Edit(DataRow row, DBSetting dbSetting, CurrentDocType docType)
		{
			return new Discount(row.Table, -1, Convert.ToInt64(row["DtlKey"]), (decimal)Convert.ToDBDecimal(row["CalcByPercent"]), "", dbSetting, docType, "");
		}
		#endregion

		#region GetValidDetailRows
		private DataRow[] GetValidDetailRows()
		{
			// The empty filter takes every row, sorted by Seq; CurrentRows leaves out deleted rows
			// so they do not affect Seq choice.
			return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
		}
		#endregion
	}
}
