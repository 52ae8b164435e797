/*
 * Wraps one accounts-payable payment held in a DataSet: one master row in APPayment, payment lines
 * in APPaymentDTL, withholding tax rows under each line in WithholdingTaxDocDTL, and knock-off
 * rows that apply the payment against other documents, looked up here as PB in APInvoice and PD in
 * APDN. The constructors subscribe to column and row events on the master, line and withholding
 * tables, so setting a property or a cell starts a chain of recalculation. Rate changes rebuild
 * line bank rates, and line and withholding amounts feed UpdatePayment, which rebuilds master
 * totals and spreads rounding differences back over the lines. The IsMerging flag turns these
 * handlers off while a handler writes columns itself, and each master or line column change not
 * blocked by it ends by running a script method. Registry flags read once at construction decide
 * whether bank charge tax types and withholding tax codes are defaulted.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.WithholdingTax;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Utils;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public class APPaymentEntity
	{
		#region Private Members 
		private DataSet myData;
		/// <summary>
		/// The single master row: both constructors take row 0 of APPayment, and every master
		/// property and handler reads and writes this row.
		/// </summary>
		private DataRow myPayment;
		/// <summary>
		/// The creditor's PaymentWithholdingTaxCode, DBNull when the creditor has none or no
		/// creditor matches; read at construction and on each CreditorCode change, then used to
		/// default new withholding rows.
		/// </summary>
		private DBString myMasterAccountWithholdingTaxCode = DBNull.Value;
		private string myDocNoFormat = string.Empty;
		private string myCNDocNoFormat = string.Empty;
		private string myCNTaxCode = string.Empty;
		private string myISJEDocNoFormat = string.Empty;
		private DataTable myAPPaymentDTL;
		private DataTable myWithholdingTaxDocDTL;
		private DataTable myAPPaymentKnockOff;
		private DataTable myAPPaymentKnockOffDetail;
		private DBSetting myDBSetting;
		private bool myIsKIV;
		/// <summary>
		/// Currency code from the TaxBaseCurrencyCode registry entry, or the local currency when
		/// that entry is empty; compared with "MYR" to decide whether the tax start-date rule in
		/// IsAllowRunTaxType applies.
		/// </summary>
		private string myTaxBaseCurrencyCode;
		private bool myUseTaxType;
		private bool myUseWithholdingTaxCode;
		/// <summary>
		/// While true, the master, line and withholding ColumnChanged handlers and the row-deleted
		/// handlers return at once; handlers set it around their own writes so those writes do not
		/// start another round of recalculation.
		/// </summary>
		private bool myIsMerging;
		internal ScriptObject myScriptObject;
		private UDFRecord myUDF;
		private GeneralSetting myGeneralSetting;
		private DecimalSetting myDecimalSetting;
		private UserAuthentication myUserAuthentication;
		/// <summary>
		/// True while tax types are in use but DocDate is outside the allowed range, so every
		/// line's bank charge tax type has been cleared; a later DocDate change back into range
		/// uses it to offer re-defaulting.
		/// </summary>
		private bool myIsClearTaxType;
		/// <summary>
		/// Set in APPayment_ColumnChanging when a DocDate change crosses a zero-rate boundary as
		/// judged by GSTHelper, then read and reset in the DocDate branch of
		/// APPayment_ColumnChanged.
		/// </summary>
		private bool myIsGSTZeroRateCrossDate;
		#endregion
		#region Event-related Members

		/// <summary>
		/// Raised by ConfirmApplyDefaultTaxCode; the bool the handler returns decides whether
		/// cleared bank charge tax types are re-defaulted. With several subscribers only the last
		/// one's return value counts, as with any multicast delegate.
		/// </summary>
		public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;

		#endregion
		#region Spec
		public DataSet Data
		{
			get { return myData; }
		}

		public DataTable APPaymentTable 
		{
			get { return myPayment.Table; }
		}

		public DataTable APPaymentDTLTable 
		{
			get { return myAPPaymentDTL; }
		}

		public DataTable WithholdingTaxDocDTLTable 
		{
			get { return myWithholdingTaxDocDTL; }
		}

		public DataTable APPaymentKnockOffTable 
		{
			get { return myAPPaymentKnockOff; }
		}

		public DataTable APPaymentKnockOffDetailTable 
		{
			get { return myAPPaymentKnockOffDetail; }
		}

        /// <summary>
        /// True when DocDate falls before the start of the fiscal year; the DocDate handler then
        /// stamps ReferCNDocDate with today's date instead of the document date.
        /// </summary>
        public bool IsPastPayment
        {
            get 
			{
				FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                return DocDate.CompareTo(fiscalYear.FiscalYearStartDate) < 0;
           
            }
        }

        /// <summary>
        /// True when DocDate lies inside the fiscal year but before ActualDataStartDate, with the
        /// fiscal year start inclusive and the actual-data date exclusive, so a DocDate equal to
        /// ActualDataStartDate gives false.
        /// </summary>
        public bool IsYTDPayment
        {
            get
            {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                return DocDate.CompareTo(fiscalYear.ActualDataStartDate) < 0 && DocDate.CompareTo(fiscalYear.FiscalYearStartDate) >= 0;

            }
        }

		/// <summary>
		/// Decides whether tax type logic may run for this document. Only a tax base currency of
		/// "MYR" combined with an ApplyMalaysiaGSTLogicOption registry value of 0 is restricted by
		/// date; every other setup returns true.
		/// </summary>
		public bool IsAllowRunTaxType
		{
			get 
			{
				if (myTaxBaseCurrencyCode == "MYR")
				{
					DBRegistry registry = DBRegistry.Create(myDBSetting);
					if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
					{
						string gstStartDate = registry.GetString(new GSTStartDate());
						// An empty GSTStartDate registry value falls back to a fixed built-in
						// start date, formatted as yyyyMMdd like the stored value.
						if (gstStartDate == "")
							gstStartDate = new System.DateTime(2015, 04, 01).ToString("yyyyMMdd");
						// Only the year and month of the stored yyyyMMdd string are used, so the
						// allowed range starts on the first day of that month and a document dated
						// earlier in that month than the stored day still passes.
						System.DateTime dtStartFromDate = new System.DateTime(Convert.ToInt32(gstStartDate.Substring(0, 4)), Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
						return this.DocDate.CompareTo(dtStartFromDate) >= 0;
					}
				}
				return true;
			}
		}

		public bool IsKIV
		{
			get { return myIsKIV; }
			set { myIsKIV = value; }

		}

		internal bool IsMerging
		{
			get { return myIsMerging; }
			set { myIsMerging = value; }
		}

		public ScriptObject ScriptObject
		{
			get { return myScriptObject; }
		}

		public string DocNoFormat
		{
			get { return this.myDocNoFormat; }
			set { this.myDocNoFormat = value; }
		}

		public string CNDocNoFormat
		{
			get { return this.myCNDocNoFormat; }
			set { this.myCNDocNoFormat = value; }
		}

		public string CNTaxCode
		{
			get { return this.myCNTaxCode; }
			set { this.myCNTaxCode = value; }
		}

		public string ISJEDocNoFormat
		{
			get { return this.myISJEDocNoFormat; }
			set { this.myISJEDocNoFormat = value; }
		}

		public UDFRecord UDF
		{
			get { return this.myUDF; }
		}

        public GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }

        public DecimalSetting DecimalSetting
        {
            get { return myDecimalSetting; }
        }

        public UserAuthentication UserAuthentication
        {
            get { return myUserAuthentication; }
        }

		#endregion
		#region Internal Methods
        /// <summary>
        /// Binds to an already loaded DataSet, which must hold at least one APPayment row and the
        /// four other tables under these names. Tables are bound before the handlers are
        /// subscribed, and IsAllowRunTaxType is read last because it needs DocDate from the master
        /// row.
        /// </summary>
        internal APPaymentEntity(DataSet ds, DBSetting dbSetting)
		{
			myData = ds;
			myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "APPayment");

			DBRegistry dbreg = DBRegistry.Create(dbSetting);
			myTaxBaseCurrencyCode = dbreg.GetString(new TaxBaseCurrencyCode());
			if (myTaxBaseCurrencyCode.Length == 0)
				myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;

			// Registry flags are read once here, so later registry changes do not affect an entity
			// already built.
			myUseTaxType = dbreg.GetBoolean(new UseTaxType());
			myUseWithholdingTaxCode = dbreg.GetBoolean(new EnableWithholdingTax());

			myPayment = ds.Tables["APPayment"].Rows[0];
			myAPPaymentDTL = ds.Tables["APPaymentDTL"];
			myWithholdingTaxDocDTL = ds.Tables["WithholdingTaxDocDTL"];
			myAPPaymentKnockOff = ds.Tables["APPaymentKnockOff"];
			myAPPaymentKnockOffDetail = ds.Tables["APPaymentKnockOffDetail"];

			// From here on, edits to master, line and withholding rows run the handlers below; the
			// knock-off tables get no handlers, so KnockOffAmt changes only through the KnockOff
			// and ClearKnockOff methods.
			myPayment.Table.ColumnChanging += new DataColumnChangeEventHandler(this.APPayment_ColumnChanging);
			myPayment.Table.ColumnChanged += new DataColumnChangeEventHandler(this.APPayment_ColumnChanged);
			myAPPaymentDTL.ColumnChanged += new DataColumnChangeEventHandler(this.APPaymentDTL_ColumnChanged);
			myAPPaymentDTL.RowDeleting += new DataRowChangeEventHandler(this.APPaymentDTL_RowDeleting);
			myAPPaymentDTL.RowDeleted += new DataRowChangeEventHandler(this.APPaymentDTL_RowDeleted);
			myAPPaymentDTL.RowChanged += new DataRowChangeEventHandler(this.APPaymentDTL_RowChanged);
			myWithholdingTaxDocDTL.ColumnChanged += new DataColumnChangeEventHandler(this.WithholdingTaxDocDTL_ColumnChanged);
			myWithholdingTaxDocDTL.RowDeleted += new DataRowChangeEventHandler(this.WithholdingTaxDocDTL_RowDeleted);
			myWithholdingTaxDocDTL.RowChanged += new DataRowChangeEventHandler(this.WithholdingTaxDocDTL_RowChanged);
			// Knock-offs without a date store DBNull in GainLossDate, so the column must accept
			// nulls whenever it exists.
			if (myAPPaymentKnockOff.Columns.Contains("GainLossDate"))
				myAPPaymentKnockOff.Columns["GainLossDate"].AllowDBNull = true;

			myUDF = new UDFRecord(myPayment);
			// When the payment refers to a credit note, CNTaxCode takes the TaxType returned for
			// that note from APCNDTL; no result leaves CNTaxCode empty.
			if (myPayment.Table.Columns.Contains("ReferCNDocKey")
				&& myPayment["ReferCNDocKey"] != DBNull.Value)
			{
				object retValue = myDBSetting.ExecuteScalar("Select TaxType From APCNDTL Where DocKey = ?", Convert.ToInt64(myPayment["ReferCNDocKey"]));
				if (retValue != null)
					myCNTaxCode = retValue.ToString();
			}
			myMasterAccountWithholdingTaxCode = this.GetCreditorWithholdingTaxCode(myPayment["CreditorCode"].ToString());
			// Starts true when tax types are on but the date is outside the allowed range, so
			// moving DocDate into range later offers to re-default the empty bank charge tax
			// types.
			myIsClearTaxType = myUseTaxType && !this.IsAllowRunTaxType;

        }

        /// <summary>
        /// Builds an independent entity over DataSet.Copy of another entity's data, sharing its
        /// DBSetting, settings objects and script object but re-reading the registry flags and
        /// subscribing its own handlers to the copied tables. Edits made through the copy leave the
        /// source entity's tables unchanged.
        /// </summary>
        public APPaymentEntity(APPaymentEntity aPayment)
        {
            myData = aPayment.Data.Copy();
            myDBSetting = aPayment.myDBSetting;
            myGeneralSetting = aPayment.GeneralSetting;
            myDecimalSetting = aPayment.DecimalSetting;
            myUserAuthentication = aPayment.UserAuthentication;
            myScriptObject = aPayment.ScriptObject;

            DBRegistry dbreg = DBRegistry.Create(myDBSetting);
            myTaxBaseCurrencyCode = dbreg.GetString(new TaxBaseCurrencyCode());
            if (myTaxBaseCurrencyCode.Length == 0)
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;

            myUseTaxType = dbreg.GetBoolean(new UseTaxType());
            myUseWithholdingTaxCode = dbreg.GetBoolean(new EnableWithholdingTax());

            myPayment = myData.Tables["APPayment"].Rows[0];
            myAPPaymentDTL = myData.Tables["APPaymentDTL"];
            myWithholdingTaxDocDTL = myData.Tables["WithholdingTaxDocDTL"];
            myAPPaymentKnockOff = myData.Tables["APPaymentKnockOff"];
            myAPPaymentKnockOffDetail = myData.Tables["APPaymentKnockOffDetail"];

            myPayment.Table.ColumnChanging += new DataColumnChangeEventHandler(this.APPayment_ColumnChanging);
            myPayment.Table.ColumnChanged += new DataColumnChangeEventHandler(this.APPayment_ColumnChanged);
            myAPPaymentDTL.ColumnChanged += new DataColumnChangeEventHandler(this.APPaymentDTL_ColumnChanged);
            myAPPaymentDTL.RowDeleting += new DataRowChangeEventHandler(this.APPaymentDTL_RowDeleting);
            myAPPaymentDTL.RowDeleted += new DataRowChangeEventHandler(this.APPaymentDTL_RowDeleted);
            myWithholdingTaxDocDTL.ColumnChanged += new DataColumnChangeEventHandler(this.WithholdingTaxDocDTL_ColumnChanged);
            myWithholdingTaxDocDTL.RowDeleted += new DataRowChangeEventHandler(this.WithholdingTaxDocDTL_RowDeleted);
            if (myAPPaymentKnockOff.Columns.Contains("GainLossDate"))
                myAPPaymentKnockOff.Columns["GainLossDate"].AllowDBNull = true;

            myUDF = new UDFRecord(myPayment);
            if (myPayment.Table.Columns.Contains("ReferCNDocKey")
                && myPayment["ReferCNDocKey"] != DBNull.Value)
            {
                object retValue = myDBSetting.ExecuteScalar("Select TaxType From APCNDTL Where DocKey = ?", Convert.ToInt64(myPayment["ReferCNDocKey"]));
                if (retValue != null)
                    myCNTaxCode = retValue.ToString();
            }
            myMasterAccountWithholdingTaxCode = this.GetCreditorWithholdingTaxCode(myPayment["CreditorCode"].ToString());
			myIsClearTaxType = myUseTaxType && !this.IsAllowRunTaxType;
        }

		#endregion
		#region Detail Methods
		/// <summary>
		/// Adds a payment line with a fresh global key, the next Seq and zero amounts, and returns
		/// a wrapper over it. Adding the row fires APPaymentDTL_RowChanged, which runs the
		/// OnNewDetail script before this method returns; with zero amounts the master totals stay
		/// as they were until PaymentAmt is set.
		/// </summary>
		public APPaymentDTLEntity NewDetail()
		{
			DataRow rowDTL = myAPPaymentDTL.NewRow();
			rowDTL["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
			rowDTL["DocKey"] = this.DocKey;
			rowDTL["Seq"] = this.GetLastDetailSeq() + 1;
			rowDTL["PaymentMethod"] = "";
			rowDTL["ToBankRate"] = 1;
			rowDTL["FloatDay"] = 0;
			rowDTL["BankCharge"] = 0;
			rowDTL["PaymentAmt"] = 0;
			rowDTL["WithholdingTax"] = 0;
			rowDTL["CreditorPaymentAmt"] = 0;
			rowDTL["IsRCHQ"] = Convert.BooleanToText(false);
			rowDTL["LocalPaymentAmt"] = 0;
			myAPPaymentDTL.Rows.Add(rowDTL);
			return new APPaymentDTLEntity(myDBSetting, rowDTL);
		}


		/// <summary>
		/// Returns the highest Seq among lines not deleted, or 0 when there are none. Gaps are
		/// kept: Seq values 1, 2 and 5 give 5, so the next line gets 6; with the line at 5 deleted
		/// the next line gets 3.
		/// </summary>
		private int GetLastDetailSeq()
		{
			if (myAPPaymentDTL.Rows.Count == 0)
				return 0;
			int lastSeq = 0;
			int seqValue = 0;
			DataColumn seqColumn = myAPPaymentDTL.Columns["Seq"];
			foreach (DataRow row in myAPPaymentDTL.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					seqValue = System.Convert.ToInt32(row[seqColumn]);
					if (seqValue > lastSeq)
					{
						lastSeq = seqValue;
					}
				}
			}
			return lastSeq;
		}


		public APPaymentDTLEntity GetDetail(long dtlKey)
		{
			DataRow row = myAPPaymentDTL.Rows.Find(dtlKey);
			if (row == null)
				return null;
			else
				return new APPaymentDTLEntity(myDBSetting, row);
		}


		/// <summary>
		/// Deleting a line first removes its withholding rows in APPaymentDTL_RowDeleting and then
		/// rebuilds master totals in APPaymentDTL_RowDeleted; an unknown key does nothing.
		/// </summary>
		public void DeleteDetail(long dtlKey)
		{
			DataRow row = myAPPaymentDTL.Rows.Find(dtlKey);
			if (row != null)
				row.Delete();
		}


		public void ClearDetails()
		{
			// Rows are collected first because deleting a line that was added and never accepted
			// removes it from Rows at once, which would break a foreach over that collection. Each
			// deletion runs the line delete handlers, so totals are rebuilt once per line.
			ArrayList notDeletedRows = new ArrayList();
			foreach (DataRow row in myAPPaymentDTL.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
					notDeletedRows.Add(row);
			}

			for (int i = 0; i < notDeletedRows.Count; i++)
			{
				((DataRow)notDeletedRows[i]).Delete();
			}
		}
		#endregion
		#region Detail Withholding Tax Detail Methods
		/// <summary>
		/// Adds a withholding row of doc type PP under a payment line, pre-filled with the part of
		/// the line's gross amount not yet covered by its other withholding rows, and never below
		/// zero. Adding the row fires WithholdingTaxDocDTL_RowChanged, which sets the default
		/// withholding code and so starts the rate and tax recalculation.
		/// </summary>
		public WithholdingTaxDocDTLEntity
		NewWithholdingTaxDetail(long parentDtlKey)
		{
			decimal parentNettAmt = this.GetTotalNonWithholdingPaymentAmt(parentDtlKey);

			if (parentNettAmt < 0)
				parentNettAmt = 0;
			DataRow rowTaxDocDTLKey = myWithholdingTaxDocDTL.NewRow();
			rowTaxDocDTLKey["TaxDocDtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
			rowTaxDocDTLKey["DocType"] = "PP";
			rowTaxDocDTLKey["DocKey"] = this.DocKey;
			rowTaxDocDTLKey["DtlKey"] = parentDtlKey;
			rowTaxDocDTLKey["PaymentAmt"] = parentNettAmt;
			rowTaxDocDTLKey["WithholdingTax"] = 0;
			myWithholdingTaxDocDTL.Rows.Add(rowTaxDocDTLKey);
			return new WithholdingTaxDocDTLEntity(myDBSetting, rowTaxDocDTLKey);
		}

		/// <summary>
		/// Gross line amount (PaymentAmt plus WithholdingTax) minus the PaymentAmt of the line's
		/// current withholding rows. Example: PaymentAmt 900 and WithholdingTax 100 give gross
		/// 1000; one withholding row with PaymentAmt 600 leaves 400. A missing line counts as 0, so
		/// the result is then zero or negative.
		/// </summary>
		private decimal
			GetTotalNonWithholdingPaymentAmt(long parentDtlKey)
		{
			DataRow detailRow = myAPPaymentDTL.Rows.Find(parentDtlKey);

			decimal parentAmount = (decimal)0;
			decimal totalWithholdingTax = 0;
			if (detailRow != null)
			{
				decimal totalParentAmt = Convert.ToDecimal(detailRow["PaymentAmt"]);
				decimal totalParentTax = Convert.ToDecimal(
					detailRow["WithholdingTax"]);
				parentAmount = totalParentAmt + totalParentTax;
			}
			foreach (DataRow wt in this.GetValidWithholdingTaxDetailRows(
					 parentDtlKey))
			{
				decimal taxAmt = Convert.ToDecimal(wt["PaymentAmt"]);
				totalWithholdingTax += taxAmt;
			}

			return parentAmount - totalWithholdingTax;
		}

		public WithholdingTaxDocDTLEntity GetWithholdingTaxDetail(
			long taxDocDtlKey)
		{
			DataRow row = myWithholdingTaxDocDTL.Rows.Find(taxDocDtlKey);
			if (row == null)
				return null;
			else
				return new WithholdingTaxDocDTLEntity(myDBSetting, row);
		}

		public void DeleteWithholdingTaxDetail(long taxDocDtlKey)
		{
			DataRow row = myWithholdingTaxDocDTL.Rows.Find(taxDocDtlKey);
			if (row != null)
				row.Delete();
		}

		/// <summary>
		/// Removes each current withholding row of one payment line; every deletion runs
		/// WithholdingTaxDocDTL_RowDeleted, which rebalances every line's withholding and net
		/// amount.
		/// </summary>
		public void ClearWithholdingTaxDetails(long parentDtlKey)
		{
			ArrayList notDeletedRows = new ArrayList();
			DataRow[] rows = myWithholdingTaxDocDTL.Select(
				"DtlKey = " + parentDtlKey);
			foreach (DataRow row in rows)
			{
				if (row.RowState != DataRowState.Deleted)
					notDeletedRows.Add(row);
			}

			for (int i = 0; i < notDeletedRows.Count; i++)
			{
				((DataRow)notDeletedRows[i]).Delete();
			}
		}
		#endregion Detail Methods

		#region Knock Off Methods

		/// <summary>
		/// Finds this creditor's invoice (PB, by SupplierInvoiceNo in APInvoice) or debit note (PD,
		/// by SupplierDNNo in APDN) and knocks it off with the given amount. Returns false for any
		/// other doc type or when no document of this creditor carries that supplier number; the
		/// first DocKey returned is used.
		/// </summary>
		public bool KnockOffBySupplierDocumentNo(string docType, string supplierDocNo, decimal amount)
		{
			string docType_InvoiceTransaction = "PB";
			string docType_DebitNote = "PD";
			
			string sql = "";
			string fldName = "";

			if (docType == docType_InvoiceTransaction)
			{
				sql = "APInvoice";
				fldName = "SupplierInvoiceNo";
			}
			else if (docType == docType_DebitNote)
			{
				sql = "APDN";
				fldName = "SupplierDNNo";
			}
			else
				return false;

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(@"SELECT DocKey FROM {0} WHERE {1}=? AND CreditorCode=?", sql, fldName);

			object retValue = myDBSetting.ExecuteScalar(sb.ToString(), supplierDocNo, this.CreditorCode);
			if (retValue != null)
				this.KnockOff(docType, Convert.ToInt64(retValue), amount);

            return (retValue != null);
		}

		public bool KnockOff(string docType, string docNo, decimal amount)
		{
			return KnockOff(docType, docNo, amount, DBNull.Value);
		}

		/// <summary>
		/// Resolves a document number to its DocKey in APInvoice (PB) or APDN (PD) and knocks it
		/// off; unlike the supplier-number lookup, this query does not filter by creditor. Returns
		/// false for other doc types or an unknown number.
		/// </summary>
		public bool KnockOff(string docType, string docNo, decimal amount, DBDateTime knockOffDate)
		{
			string tableName = "";
			if (docType == "PB")
				tableName = "APInvoice";
			else if (docType == "PD")
				tableName = "APDN";
			else
				return false;

			object retValue = myDBSetting.ExecuteScalar(
				"SELECT DocKey FROM " + tableName + " WHERE DocNo=?", docNo);
			if (retValue != null)
				this.KnockOff(docType, Convert.ToInt64(retValue), amount, knockOffDate);

			return (retValue != null);
		}

		/// <summary>
		/// The shorter overloads fill in a discount of 0 and a DBNull knock-off date as needed, and
		/// all of them end in the Hashtable overload with a null table.
		/// </summary>
		public void KnockOff(string docType, long docKey, decimal amount)
		{
			KnockOff(docType, docKey, amount, 0, DBNull.Value);
		}

		public void KnockOff(string docType, long docKey, decimal amount, DBDateTime knockOffDate)
		{
			KnockOff(docType, docKey, amount, 0, knockOffDate);
		}

		public void KnockOff(string docType, long docKey, decimal amount, decimal discountAmt)
		{
			KnockOff(docType, docKey, amount, discountAmt, DBNull.Value);
		}

		public void KnockOff(string docType, long docKey, decimal amount, decimal discountAmt, DBDateTime knockOffDate)
		{
			KnockOff(null, docType, docKey, amount, discountAmt, knockOffDate);
		}

		/// <summary>
		/// Indexes knock-off rows by (doc type, doc key) so repeated KnockOff calls can skip
		/// scanning the table. Deleted rows are read through DataRowVersion.Original and included,
		/// which lets KnockOff restore them; when two rows share a key the first in table order is
		/// kept. Tuple compares by value, so a freshly built key finds its entry, but rows added by
		/// later KnockOff calls are not in the table.
		/// </summary>
		public Hashtable GetKnockOffHT()
		{
			Hashtable knockOffHT = new Hashtable();
			foreach (DataRow row in myAPPaymentKnockOff.Rows)
			{
				string docType = row["KnockOffDocType", (row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)].ToString();
				long docKey = Convert.ToInt64(row["KnockOffDocKey", (row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)]);
				Tuple<string, long> tuple = new Tuple<string, long>(docType, docKey);

				if (!knockOffHT.Contains(tuple))
					knockOffHT[tuple] = row;
			}
			return knockOffHT;
		}

		/// <summary>
		/// Creates, updates, restores or removes the knock-off row for one document, then refreshes
		/// the master KnockOffAmt. The amount is rounded to currency decimals first; a positive
		/// result sets the row, while zero or a negative amount removes it.
		/// </summary>
		public void KnockOff(Hashtable knockOffHT, string docType, long docKey, decimal amount, decimal discountAmt, DBDateTime knockOffDate)
		{
			amount = myDecimalSetting.RoundCurrency(amount);

			DataRow row = null;

			if (knockOffHT == null)
			{
				// Without a lookup table all rows are scanned, deleted ones included, and the
				// first match is taken.
				foreach (DataRow r in myAPPaymentKnockOff.Rows)
				{
					string rowDocType = r["KnockOffDocType", (r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)].ToString();
					long rowDocKey = Convert.ToInt64(r["KnockOffDocKey", (r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)]);
					if (rowDocType == docType && rowDocKey == docKey)
					{
						row = r;
						break;
					}
				}
			}
			else
			{
				Tuple<string, long> tuple = new Tuple<string, long>(docType, docKey);
				if (knockOffHT.Contains(tuple))
					row = (DataRow)knockOffHT[tuple];
			}

			if (amount > 0)
			{
				if (row != null)
				{
					// A deleted row is undeleted with RejectChanges, which brings back its last
					// accepted values; the new amount, discount and date are then written over
					// them. The Revalue check below is not applied on this path.
					if (row.RowState == DataRowState.Deleted)
					{
						row.RejectChanges();
					}
					else
					{
						// When amount, discount and date all match, the method returns before
						// touching the row or the master total.
						if (Convert.ToDecimal(row["Amount"]) == amount && Convert.ToDecimal(row["DiscountAmt"]) == discountAmt)
						{

							if (Convert.ToDBDateTime(row["GainLossDate"]).Equals(knockOffDate))
							{
								return;
							}
						}
						// A revalued knock-off keeps its amount; any other change to it throws.
						if (Convert.TextToBoolean(row["Revalue"]))
							throw new AppException(Localizer.GetString(APPaymentString.RevaluedKORecordUnableChangeAmt));
					}
				}
				else
				{
					// A new row gets a fresh global key and the document's DocNo from APInvoice or
					// APDN; for other doc types, or when the document is not found, KnockOffDocNo
					// is left unset. Revalue starts as "F".
					row = myAPPaymentKnockOff.NewRow();
					row["KnockOffKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
					row["DocKey"] = this.DocKey;
					row["KnockOffDocType"] = docType;
					row["KnockOffDocKey"] = docKey;
					object retValue = null;
					if (docType == "PB")
						retValue = myDBSetting.ExecuteScalar("Select DocNo From APInvoice Where DocKey = ?", docKey);
					else if (docType == "PD")
						retValue = myDBSetting.ExecuteScalar("Select DocNo From APDN Where DocKey = ?", docKey);
					if (retValue != null)
						row["KnockOffDocNo"] = retValue;
					row["Revalue"] = "F";
					myAPPaymentKnockOff.Rows.Add(row);
				}
				row["Amount"] = amount;
				row["DiscountAmt"] = discountAmt;
                // A given date is stored as a plain DateTime; without one GainLossDate is cleared.
                if (knockOffDate.HasValue)
                {
                    row["GainLossDate"] = System.Convert.ToDateTime((DateTime)knockOffDate);
                }
                else
                {
                    row["GainLossDate"] = DBNull.Value;
                }
				this.UpdateKnockOffAmt();
			}
			else
			{
				// A live row is removed unless it is revalued; with no row, or a row already
				// deleted, nothing changes and KnockOffAmt is not recalculated.
				if (row != null && row.RowState != DataRowState.Deleted)
				{
					if (Convert.TextToBoolean(row["Revalue"]))
						throw new AppException(Localizer.GetString(APPaymentString.UnableDeleteRevaluedKO));
					row.Delete();
					this.UpdateKnockOffAmt();
				}
			}
		}

		/// <summary>
		/// Master KnockOffAmt is the sum of Amount over knock-off rows not deleted, without
		/// discounts; rows of 100 and 40 with the 40 deleted give 100.
		/// </summary>
		private void UpdateKnockOffAmt()
		{
			decimal knockOffAmt = (decimal)0;
			foreach (DataRow row in myAPPaymentKnockOff.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
					knockOffAmt += Convert.ToDecimal(row["Amount"]);
			}
			myPayment["KnockOffAmt"] = knockOffAmt;
		}

		/// <summary>
		/// Deletes all live knock-off rows, collecting them first for the same enumeration reason
		/// as ClearDetails, and recalculates KnockOffAmt once if anything was deleted. Unlike
		/// KnockOff with a zero amount, this does not check the Revalue flag.
		/// </summary>
		public void ClearKnockOff()
		{
			ArrayList notDeletedRows = new ArrayList();
			foreach (DataRow row in myAPPaymentKnockOff.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
					notDeletedRows.Add(row);
			}

			for (int i = 0; i < notDeletedRows.Count; i++)
			{
				((DataRow)notDeletedRows[i]).Delete();
			}
			if (notDeletedRows.Count > 0)
				this.UpdateKnockOffAmt();
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Active purchase tax types that ImportData accepts as bank charge tax types.
		/// CaseSensitive false lets Rows.Find match regardless of case, and the import then stores
		/// the spelling held in this table.
		/// </summary>
		private DataTable GetActiveBankChargeTaxTypeTable()
		{
			DataTable table = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType", true);
			table.CaseSensitive = false;
			return table;
		}
		#endregion

        #region Legacy Import/Export Data
        /// <summary>
        /// Only a DataSet named APPayment is accepted; ImportData does nothing for any other.
        /// </summary>
        public bool CanImport(DataSet ds)
        {
            return (ds.DataSetName == "APPayment");
        }

        /// <summary>
        /// Case-insensitive membership test, so "docdate" matches "DocDate".
        /// </summary>
        private bool IsExclude(string fieldName, string[] excludeFields)
        {
            for (int i = 0; i < excludeFields.Length; ++i)
            {
                if (String.Compare(fieldName, excludeFields[i], true) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Copies master fields, except keys, totals and system fields, then appends source lines
        /// in Seq order with fresh keys. A bank charge tax type is kept only if it is an active
        /// purchase type. Any exception is passed on to the caller, and the import may then be
        /// partial.
        /// </summary>
        public void ImportData(DataSet ds, bool importMaster)
        {
            if (CanImport(ds))
            {
                if (importMaster)
                {
                    string[] excludeFields = {
											  "DocKey", "GLTrxID", "DocNo", "DocDate",
											  "PaymentAmt", "LocalPaymentAmt", "KnockOffAmt",
											  "LocalUnappliedAmount", "RefundAmt", "CBKey",
											  "Cancelled", "LastModified", "LastModifiedUserID",
											  "CreatedTimeStamp", "CreatedUserID", "SourceType",
											  "SourceKey", "RevalueRate", "TotalRevalueGainLoss",
												"HandOverDate", "ReferCNDocKey", "ReferCNDocDate", "ReferCNDocNo", "ReferCNReason",
												"ReferISJEDocKey", "ReferISJEDocNo", "ReferISJEIsNonTaxableSupply"
										   };

                    DataTable srcTable = ds.Tables["APPayment"];
                    if (srcTable != null)
                    {
                        // Only the first source master row is imported.
                        DataRow srcRow = srcTable.Rows[0];
                        // Each copied column still fires APPayment_ColumnChanged, so copying
                        // CreditorCode or CurrencyCode reloads currency and rates, and a rate
                        // column copied later in the source's column order overwrites what those
                        // handlers set.
                        myPayment.BeginEdit();
                        foreach (DataColumn col in srcTable.Columns)
                        {
                            if (this.APPaymentTable.Columns.Contains(col.ColumnName)
                                && !this.IsExclude(col.ColumnName, excludeFields))
                            {
                                myPayment[col.ColumnName] = srcRow[col.ColumnName];
                            }
                        }
                        myPayment.EndEdit();
                    }
                }

                if (ds.Tables.Contains("APPaymentDTL"))
                {
                    DataTable taxTypeTable = this.GetActiveBankChargeTaxTypeTable();

                    // Source lines are taken in Seq order, skipping deleted ones, and appended
                    // after existing lines with new keys and Seq values; two existing lines plus
                    // three imported lines give Seq 3, 4 and 5.
                    DataView dv = new DataView(ds.Tables["APPaymentDTL"], "", "Seq", DataViewRowState.CurrentRows);
                    string[] excludeFields = {
											  "DtlKey", "DocKey", "Seq", "CreditorPaymentAmt",
											  "BankChargeDtlKey",
											  "LocalPaymentAmt", "BankChargeTax", "BankChargeTaxRate",
											  "WithholdingTax"
										  };
                    foreach (DataRowView sourceRowDTL in dv)
                    {
                        // Same defaults as NewDetail; adding the row runs the OnNewDetail script
                        // before any source value is copied.
                        DataRow rowDTL = myAPPaymentDTL.NewRow();
                        rowDTL["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                        rowDTL["DocKey"] = this.DocKey;
                        rowDTL["Seq"] = this.GetLastDetailSeq() + 1;
                        rowDTL["PaymentMethod"] = "";
                        rowDTL["ToBankRate"] = 1;
                        rowDTL["FloatDay"] = 0;
                        rowDTL["BankCharge"] = 0;
                        rowDTL["PaymentAmt"] = 0;
                        rowDTL["WithholdingTax"] = 0;
                        rowDTL["CreditorPaymentAmt"] = 0;
                        rowDTL["IsRCHQ"] = Convert.BooleanToText(false);
                        rowDTL["LocalPaymentAmt"] = 0;
                        myAPPaymentDTL.Rows.Add(rowDTL);
                        // Copying PaymentMethod runs the line handler, which sets ToBankRate,
                        // BankCharge, PaymentBy and ChequeNo; any of these present in the source
                        // and not excluded can then be overwritten by a later copied column.
                        // Copying PaymentAmt recomputes the bank charge and rebuilds the master
                        // totals.
                        rowDTL.BeginEdit();
                        foreach (DataColumn col in ds.Tables["APPaymentDTL"].Columns)
                        {
                            if (myAPPaymentDTL.Columns.Contains(col.ColumnName)
                                && !this.IsExclude(col.ColumnName, excludeFields))
                            {
                                // A bank charge tax type that is not an active purchase type is
                                // skipped, leaving whatever the PaymentMethod handler defaulted.
                                if (String.Compare(col.ColumnName, "BankChargeTaxType", true) == 0)
                                {
                                    DataRow taxTypeRow = taxTypeTable.Rows.Find(sourceRowDTL[col.ColumnName]);
                                    if (taxTypeRow != null)
                                        rowDTL[col.ColumnName] = taxTypeRow["TaxType"];
                                }
                                else
                                    rowDTL[col.ColumnName] = sourceRowDTL[col.ColumnName];
                            }
                        }
                        rowDTL.EndEdit();
                    }
                }
            }
        }
        #endregion

		#region Public Methods
		/// <summary>
		/// Asks subscribers whether to apply default tax codes, but only when tax types are on and
		/// allowed for DocDate, at least one current line exists, and the tax base currency is
		/// "MYR" with ApplyMalaysiaGSTLogicOption 0. If any condition fails, or nobody subscribes,
		/// it returns false without raising the event.
		/// </summary>
		public bool ConfirmApplyDefaultTaxCode()
		{
			if (!myUseTaxType || !this.IsAllowRunTaxType)
				return false;

			if (myAPPaymentDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0)
				return false;

			return (myTaxBaseCurrencyCode == "MYR"
				&& DBRegistry.Create(myDBSetting).GetInt32(
				new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption())
				== 0
				&& ConfirmApplyDefaultTaxCodeEvent != null
				&& ConfirmApplyDefaultTaxCodeEvent());
		}
		#endregion

		#region APPayment Properties
		/// <summary>
		/// Maps null to DBNull so property setters can clear a column.
		/// </summary>
		private object DBValue(object o)
		{
			if (o != null)
				return o;
			else
				return DBNull.Value;
		}

		public long DocKey
		{
			get { return Convert.ToInt64(myPayment["DocKey"]); }
		}

		public DBInt64 GLTrxID
		{
			get { return Convert.ToDBInt64(myPayment["GLTrxID"]); }
		}

		public string DocNo
		{
			get { return myPayment["DocNo"].ToString(); }
			set
			{
				if (value == null || value.Length == 0)
					throw new ArgumentException("DocNo is empty.");
				myPayment["DocNo"] = value;
			}
		}

		public string CreditorCode
		{
			get { return myPayment["CreditorCode"].ToString(); }
			set
			{
				if (value == null || value.Length == 0)
					throw new ArgumentException("CreditorCode is empty.");
				myPayment["CreditorCode"] = value;
			}
		}

		/// <summary>
		/// Stores only the date part; a change runs APPayment_ColumnChanging and
		/// APPayment_ColumnChanged, which refresh rates, ReferCNDocDate and bank charge tax types.
		/// </summary>
		public DateTime DocDate
		{
			get { return System.Convert.ToDateTime(myPayment["DocDate"]); }
			set { myPayment["DocDate"] = value.Date; }
		}

		public string Description
		{
			get { return myPayment["Description"].ToString(); }
			set { myPayment["Description"] = DBValue(value); }
		}

        public object ProjNo
        {
            get { return myPayment["ProjNo"]; }
            set { myPayment["ProjNo"] = DBValue(value); }
        }

        public object DeptNo
        {
            get { return myPayment["DeptNo"]; }
            set { myPayment["DeptNo"] = DBValue(value); }
        }

		public string CurrencyCode
		{
			get { return myPayment["CurrencyCode"].ToString(); }
			set
			{
				if (value == null || value.Length == 0)
					throw new ArgumentException("CurrencyCode is empty.");
				myPayment["CurrencyCode"] = value;
			}
		}

		/// <summary>
		/// Rounded to rate decimals before storing; the ToCreditorRate column handler then syncs
		/// ToHomeRate where needed and rebuilds totals.
		/// </summary>
		public decimal ToCreditorRate
		{
			get { return Convert.ToDecimal(myPayment["ToCreditorRate"]); }
			set { myPayment["ToCreditorRate"] = myDecimalSetting.RoundCurrencyRate(value); }
		}

		public decimal ToHomeRate
		{
			get { return Convert.ToDecimal(myPayment["ToHomeRate"]); }
			set { myPayment["ToHomeRate"] = myDecimalSetting.RoundCurrencyRate(value); }
		}

		public decimal PaymentAmt
		{
			get { return Convert.ToDecimal(myPayment["PaymentAmt"]); }
		}

		/// <summary>
		/// Manual local amount, refused with an exception when the creditor's currency is the local
		/// currency. The rounded value becomes the target CalculateLocalPaymentAmt spreads over the
		/// lines: lines converting to 3000.00 and 1500.00 under a total of 4500.50 put the 0.50 on
		/// the second line. A later UpdatePayment recomputes the master LocalPaymentAmt from
		/// ToHomeRate and replaces this value.
		/// </summary>
		public decimal LocalPaymentAmt
		{
			get { return Convert.ToDecimal(myPayment["LocalPaymentAmt"]); }
			set
			{
				if (myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", myPayment["CreditorCode"].ToString()).ToString() == myGeneralSetting.LocalCurrencyCode)
					throw new ArgumentException("Cannot change local payment amount for local currency transaction.");
				myPayment["LocalPaymentAmt"] = myDecimalSetting.RoundCurrency(value);
				this.CalculateLocalPaymentAmt();
			}
		}

		public decimal KnockOffAmt
		{
			get { return Convert.ToDecimal(myPayment["KnockOffAmt"]); }
		}

		public decimal RefundAmt
		{
			get { return Convert.ToDecimal(myPayment["RefundAmt"]); }
		}

		public object CBKey
		{
			get { return myPayment["CBKey"]; }
		}

		public bool Cancelled
		{
			get { return Convert.TextToBoolean(myPayment["Cancelled"]); }
		}

		public string Note
		{
			get { return myPayment["Note"].ToString(); }
			set { myPayment["Note"] = DBValue(value); }
		}

		public ExternalLink ExternalLink
		{
			get { return new ExternalLink(myPayment, "ExternalLink"); }
		}

		public DateTime LastModified
		{
			get { return System.Convert.ToDateTime(myPayment["LastModified"]); }
		}

		public string LastModifiedUserID
		{
			get { return myPayment["LastModifiedUserID"].ToString(); }
		}

		public DateTime CreatedTimeStamp
		{
			get { return System.Convert.ToDateTime(myPayment["CreatedTimeStamp"]); }
		}

		public string CreatedUserID
		{
			get { return myPayment["CreatedUserID"].ToString(); }
		}

		public string SourceType
		{
			get { return myPayment["SourceType"].ToString(); }
			set { myPayment["SourceType"] = DBValue(value); }
		}

		public object SourceKey
		{
			get { return myPayment["SourceKey"]; }
			set { myPayment["SourceKey"] = DBValue(value); }
		}

		/// <summary>
		/// Falls back to DocDate while no credit note date is stored.
		/// </summary>
		public DateTime ReferCNDocDate
		{
			get 
			{
				if (myPayment["ReferCNDocDate"] == DBNull.Value)
					return System.Convert.ToDateTime(myPayment["DocDate"]);
				return System.Convert.ToDateTime(myPayment["ReferCNDocDate"]); 
			}
			set { myPayment["ReferCNDocDate"] = value.Date; }
		}

		public object ReferCNDocKey
		{
			get { return myPayment["ReferCNDocKey"]; }
			set { myPayment["ReferCNDocKey"] = DBValue(value); }
		}

		public string ReferCNDocNo
		{
			get { return myPayment["ReferCNDocNo"].ToString(); }
			set { myPayment["ReferCNDocNo"] = DBValue(value); }
		}

		public string ReferCNReason
		{
			get { return myPayment["ReferCNReason"].ToString(); }
			set { myPayment["ReferCNReason"] = DBValue(value); }
		}

		public object ReferISJEDocKey
		{
			get { return myPayment["ReferISJEDocKey"]; }
			set { myPayment["ReferISJEDocKey"] = DBValue(value); }
		}

		public string ReferISJEDocNo
		{
			get { return myPayment["ReferISJEDocNo"].ToString(); }
			set { myPayment["ReferISJEDocNo"] = DBValue(value); }
		}

		public object ReferCAJEDocKey
		{
			get { return myPayment["ReferCAJEDocKey"]; }
			set { myPayment["ReferCAJEDocKey"] = DBValue(value); }
		}

		public string ReferCAJEDocNo
		{
			get { return myPayment["ReferCAJEDocNo"].ToString(); }
			set { myPayment["ReferCAJEDocNo"] = DBValue(value); }
		}

		public string ReferISJEIsNonTaxableSupply
		{
			get { return myPayment["ReferISJEIsNonTaxableSupply"].ToString(); }
			set { myPayment["ReferISJEIsNonTaxableSupply"] = DBValue(value); }
		}

		public string DocNo2
		{
			get { return myPayment["DocNo2"].ToString(); }
			set { myPayment["DocNo2"] = value; }
		}

		#endregion APPayment Properties

		#region Private Event Handling Methods

		private bool StrEq(string str1, string str2)
		{
			return (String.Compare(str1, str2, true) == 0);
		}


		/// <summary>
		/// Runs before DocDate is stored, the only point where old and new dates are both
		/// available; when both are set and tax types are on, it records whether the change crosses
		/// a zero-rate date for the DocDate branch of APPayment_ColumnChanged.
		/// </summary>
		private void APPayment_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			if (String.Compare(e.Column.ColumnName, "DocDate", true) == 0)
			{
				if (e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value && e.ProposedValue != null && e.ProposedValue != DBNull.Value && myUseTaxType)
				{
					DateTime oldDate = Convert.ToDateTime(e.Row["DocDate"]);
					DateTime newDate = Convert.ToDateTime(e.ProposedValue);
					myIsGSTZeroRateCrossDate = CYDETOR.TelroNex.GSTHelper.IsGSTZeroRateCrossDate(myDBSetting, oldDate, newDate);
				}
			}
		}

		/// <summary>
		/// Master column rules. Writes made here while IsMerging is false re-enter this handler, so
		/// one change can cascade: CreditorCode sets CurrencyCode, which sets ToHomeRate and
		/// ToCreditorRate, and each of those rebuilds totals.
		/// </summary>
		private void APPayment_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (this.IsMerging)
				return;

			string fieldName = e.Column.ColumnName;
			if (StrEq(fieldName, "CreditorCode"))
			{
				string creditorCode = myPayment["CreditorCode"].ToString();

				// An empty creditor code leaves the currency alone but still re-reads the
				// withholding code, which is DBNull when no creditor matches.
				if (creditorCode.Length > 0)
				{
					var apPaymentData = APPaymentDataAccess.Create(myDBSetting)
						.GetCreditorData(creditorCode, this.DocKey);
					myPayment["CurrencyCode"] = apPaymentData.CurrencyCode;
					myPayment.EndEdit();
				}
				myMasterAccountWithholdingTaxCode = this.GetCreditorWithholdingTaxCode(creditorCode);
			}
			else if (StrEq(fieldName, "CurrencyCode"))
			{
				string creditorCurrencyCode = myPayment["CurrencyCode"].ToString();
				if (creditorCurrencyCode.Length > 0)
				{
					Currency currencyX = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting);
					// ToHomeRate comes from the bank sell rate on DocDate and this write runs the
					// ToHomeRate branch; ToCreditorRate then converts the payment currency into
					// the creditor's own currency.
					myPayment["ToHomeRate"] = currencyX.GetBankSellRate(creditorCurrencyCode, this.DocDate);
					if (this.CreditorCode.Length > 0)
					{
						string creditorCurrency = myDBSetting
							.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", myPayment["CreditorCode"].ToString())
							.ToString();
						myPayment["ToCreditorRate"] = currencyX.GetBankSellCurrencyToCurrency(
							creditorCurrencyCode, creditorCurrency, this.DocDate);
					}
					// Line bank rates depend on the payment currency and ToHomeRate, so they are
					// rebuilt after the new rates are in place.
					this.SetToBankRate();
				}
			}
			else if (StrEq(fieldName, "ToCreditorRate"))
			{
				if (this.CreditorCode.Length > 0)
				{
					string creditorCurrency = myDBSetting
						.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", myPayment["CreditorCode"].ToString())
						.ToString();
					// A creditor billed in local currency but paid in another currency has the
					// same rate to the creditor and to home, so the rate is copied across with
					// IsMerging on to stop the ToHomeRate branch copying it back; ToCreditorRate
					// 4.2 makes ToHomeRate 4.2.
					if (creditorCurrency == myGeneralSetting.LocalCurrencyCode
						&& this.CurrencyCode != creditorCurrency)
					{
						this.IsMerging = true;
						myPayment["ToHomeRate"] = this.ToCreditorRate;
						this.IsMerging = false;
						this.SetLocalToBankRate();
					}
				}
				this.UpdatePayment();
			}
			else if (StrEq(fieldName, "ToHomeRate"))
			{
				if (this.CreditorCode.Length > 0)
				{
					string creditorCurrency = myDBSetting
						.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", myPayment["CreditorCode"].ToString())
						.ToString();
					if (creditorCurrency == myGeneralSetting.LocalCurrencyCode
						&& this.CurrencyCode != creditorCurrency)
					{
						this.IsMerging = true;
						myPayment["ToCreditorRate"] = this.ToHomeRate;
						this.IsMerging = false;
					}
				}
				this.SetLocalToBankRate();
				this.UpdatePayment();
			}
			else if (StrEq(fieldName, "DocDate"))
			{
                // Back-dated payments get today's date as ReferCNDocDate; all others follow
                // DocDate.
                if (this.IsPastPayment)
                {
                    this.ReferCNDocDate = DateTime.Today;
                }
                else
                {
                    this.ReferCNDocDate = this.DocDate;
                }
				e.Row.EndEdit();

				if (this.CurrencyCode.Length > 0)
				{
					Currency currencyX = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting);

					// Both rates are written with IsMerging on so the rate branches do not each
					// rebuild totals; a looked-up rate of 0 or less keeps the old rate. Bank rates
					// and totals are rebuilt once after the finally block.
					this.IsMerging = true;
					try
					{
						decimal rate = currencyX.GetBankSellRate(this.CurrencyCode, this.DocDate);
						if (rate > 0)
							myPayment["ToHomeRate"] = rate;
						if (this.CreditorCode.Length > 0)
						{
							string creditorCurrency = myDBSetting
								.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", this.CreditorCode)
								.ToString();
							rate = currencyX.GetBankSellCurrencyToCurrency(
								this.CurrencyCode, creditorCurrency, this.DocDate);
							if (rate > 0)
								myPayment["ToCreditorRate"] = rate;
						}
					}
					finally
					{
						this.IsMerging = false;
					}
					this.SetToBankRate();
					this.UpdatePayment();
				}
				// Outside the allowed range every line's bank charge tax type is cleared and
				// myIsClearTaxType set. Back in range, cleared types are re-derived from payment
				// methods only if ConfirmApplyDefaultTaxCode agrees, while a zero-rate crossing
				// alone remaps each existing type through GSTHelper. Both flags are reset either
				// way, so a declined confirmation leaves the types empty.
				if (myUseTaxType)
				{
					if (!this.IsAllowRunTaxType)
					{
						foreach (DataRow row in myAPPaymentDTL.Rows)
						{
							if (row.RowState != DataRowState.Deleted)
							{
								row["BankChargeTaxType"] = DBNull.Value;

								row.EndEdit();
							}
						}

						myIsClearTaxType = true;
					}
					else
					{
						if (myIsClearTaxType || myIsGSTZeroRateCrossDate)
						{
							bool allowDefault = false;
							if(myIsClearTaxType && this.ConfirmApplyDefaultTaxCode())
								allowDefault = true;
							
							if(!myIsClearTaxType)
								allowDefault = true;

							if (allowDefault)
								this.UpdateAllDetailBankChargeTaxType(myIsClearTaxType); // not clear, is re-run purpose

							myIsClearTaxType = false;
							myIsGSTZeroRateCrossDate = false;
						}
					}
				}
			}
			// Each master column change not blocked by IsMerging reaches the OnMasterColumnChanged
			// script, including changes made by the branches above.
			APPaymentMasterColumnChangedEventArgs args
				= new APPaymentMasterColumnChangedEventArgs(e.Column.ColumnName, this, myDBSetting);
			myScriptObject.RunMethod("OnMasterColumnChanged",
			new Type[] { args.GetType() }, new object[] { args });
		}


		/// <summary>
		/// Line column rules: a payment method sets the bank rate, bank charge, its tax type,
		/// PaymentBy and the next cheque number; amounts drive the bank charge and master totals;
		/// bank charge fields drive the bank charge tax. Writes made while IsMerging is false
		/// re-enter this handler, so setting BankCharge here runs the BankCharge branch for the
		/// same row.
		/// </summary>
		private void APPaymentDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (this.IsMerging)
				return;

			string fieldName = e.Column.ColumnName;
			if (StrEq(fieldName, "PaymentMethod"))
			{
				if (myUseTaxType && this.IsAllowRunTaxType)
				{
					// Cleared first so the tax type below is re-derived from the new payment
					// method instead of kept from the old one.
					e.Row["BankChargeTaxType"] = DBNull.Value;
				}

				// Calculate involved amount in the outgoing transaction currency.
				if (e.Row["PaymentMethod"].ToString().Length > 0)
				{
					string outCurrency = "";
					// Column 0 of the lookup table is matched against the method and column 2 is
					// read as the outgoing currency; with no match the currency stays empty and
					// falls through to the cross-rate lookup.
					DataTable dbSelectedPayMethod = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.GetDataTable();
					foreach (DataRow pm in dbSelectedPayMethod.Rows)
					{
						if (pm[0].Equals(e.Row["PaymentMethod"].ToString()))
						{
							outCurrency = pm[2].ToString();
							break;
						}
					}

					string inCurrency = this.CurrencyCode;
					decimal exchRate = 1;
					// Rate from payment currency to outgoing currency: 1 for the same currency,
					// ToHomeRate for local currency, otherwise a cross rate on DocDate; if that
					// lookup throws, 1 is kept.
					if (outCurrency == inCurrency)
						exchRate = 1;
					else if (outCurrency == myGeneralSetting.LocalCurrencyCode)
						exchRate = this.ToHomeRate;
					else
					{
						try
						{
							exchRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(inCurrency, outCurrency, this.DocDate);
						}
						catch (Exception)
						{
						}
					}

					e.Row["ToBankRate"] = exchRate;

					// The bank charge is priced on the gross line amount in the outgoing currency:
					// PaymentAmt 900, WithholdingTax 100 and ToBankRate 4.5 pass 4500 to
					// CalculateBankCharge.
					decimal outPayAmt = myDecimalSetting.RoundCurrency(
						                    (Convert.ToDecimal(e.Row["PaymentAmt"])
						                     + Convert.ToDecimal(e.Row["WithholdingTax"]))
						                    * Convert.ToDecimal(e.Row["ToBankRate"]));
					decimal outPayBankCharge = APPaymentDataAccess.Create(myDBSetting)
						.CalculateBankCharge(e.Row["PaymentMethod"].ToString(),
							outPayAmt);
					// This write runs the BankCharge branch, which defaults the tax type and
					// computes BankChargeTax before control returns here.
					e.Row["BankCharge"] = outPayBankCharge;

					object ret = myDBSetting.ExecuteScalar(
						"SELECT PaymentBy FROM PaymentMethod WHERE PaymentMethod=?",
						e.Row["PaymentMethod"].ToString());
					e.Row["PaymentBy"] = ret.ToString();
				}

				// A zero bank charge carries no tax type; otherwise an empty type is defaulted
				// from the payment method.
				if (myUseTaxType && this.IsAllowRunTaxType)
				{
					if (Convert.ToDecimal(e.Row["BankCharge"]) == 0)
						e.Row["BankChargeTaxType"] = DBNull.Value;
					else
					{
						if (e.Row["BankChargeTaxType"] == DBNull.Value)
						{
							string taxCode = this.GetDetailBankChargeTaxCode(
								e.Row["PaymentMethod"].ToString());

							if (taxCode.Length > 0)
								e.Row["BankChargeTaxType"] = taxCode;
							else
								e.Row["BankChargeTaxType"] = DBNull.Value;
						}
					}
				}
			}
			else if (StrEq(fieldName, "PaymentAmt"))
			{
				string paymentMethod = e.Row["PaymentMethod"].ToString();
				// Without a payment method the bank charge is left as it is.
				if (paymentMethod.Length > 0)
				{
					decimal payAmt = myDecimalSetting.RoundCurrency(
						                 (Convert.ToDecimal(e.Row["PaymentAmt"])
						                  + Convert.ToDecimal(e.Row["WithholdingTax"]))
						                 * Convert.ToDecimal(e.Row["ToBankRate"]));
					decimal bankCharge = APPaymentDataAccess.Create(myDBSetting)
						.CalculateBankCharge(paymentMethod, payAmt);
					e.Row["BankCharge"] = bankCharge;
				}
			}
			else if (StrEq(fieldName, "BankCharge") || StrEq(fieldName, "BankChargeTaxType") || StrEq(fieldName, "BankChargeTaxRate"))
			{
				if (StrEq(fieldName, "BankCharge") && myUseTaxType && this.IsAllowRunTaxType)
				{
					if (Convert.ToDecimal(e.Row["BankCharge"]) == 0)
						e.Row["BankChargeTaxType"] = DBNull.Value;
					else
					{
						if (e.Row["BankChargeTaxType"] == DBNull.Value)
						{
							string taxCode = this.GetDetailBankChargeTaxCode(
								e.Row["PaymentMethod"].ToString());

							if (taxCode.Length > 0)
								e.Row["BankChargeTaxType"] = taxCode;
							else
								e.Row["BankChargeTaxType"] = DBNull.Value;
						}
					}
				}

				// Rate and tax writes below are made with IsMerging on so they do not re-enter
				// this branch; the finally block turns it off again even if a lookup throws.
				this.IsMerging = true;
				try
				{
					if (StrEq(fieldName, "BankChargeTaxType"))
					{
						if (e.Row["BankChargeTaxType"].ToString().Length > 0)
						{
							try
							{
								TaxType taxTypeX = TaxType.Create(myDBSetting);
								// A tax type unknown to TaxType leaves the rate null instead of
								// failing the edit.
								e.Row["BankChargeTaxRate"] = taxTypeX.GetTaxTypeRate(e.Row["BankChargeTaxType"].ToString());
							}
							catch (TaxTypeNotFoundException)
							{
								e.Row["BankChargeTaxRate"] = DBNull.Value;
							}
						}
						else
							e.Row["BankChargeTaxRate"] = DBNull.Value;
						e.Row.EndEdit();
					}
					if (StrEq(fieldName, "BankChargeTaxRate"))
					{
						if (e.Row["BankChargeTaxType"] == DBNull.Value)
						{
							e.Row["BankChargeTaxRate"] = DBNull.Value;
							e.Row.EndEdit();
						}
						else
						{
							// A zero-rate tax type forces the rate to 0 whatever value was
							// entered.
							if (e.Row["BankChargeTaxType"].ToString().Length > 0
								&& Convert.TextToBoolean(myDBSetting.ExecuteScalar(
								"Select IsZeroRate From TaxType Where TaxType=?", e.Row["BankChargeTaxType"].ToString())))
							{
								e.Row["BankChargeTaxRate"] = 0;
								e.Row.EndEdit();
							}
						}
					}

					// Tax is the charge times the rate percent, rounded: BankCharge 15 at rate 6
					// gives 0.90.
					e.Row["BankChargeTax"] = myDecimalSetting.RoundCurrency(
						Convert.ToDecimal(e.Row["BankCharge"])
							* Convert.ToDecimal(e.Row["BankChargeTaxRate"]) / 100);
					e.Row.EndEdit();
				}
				finally
				{
					this.IsMerging = false;
				}
			}

			if (StrEq(fieldName, "PaymentMethod"))
			{
				// A known payment method fills ChequeNo with its NextChequeNo.
				DataRow pmRow = APPaymentDataAccess.Create(myDBSetting)
					.GetPaymentMethodData().Rows.Find(e.Row["PaymentMethod"].ToString());
				if (pmRow != null)
				{
					e.Row["ChequeNo"] = pmRow["NextChequeNo"].ToString();
					e.Row.EndEdit();
				}
			}
			else if (StrEq(fieldName, "PaymentAmt") || StrEq(fieldName, "IsRCHQ") || StrEq(fieldName, "WithholdingTax"))
			{
				this.UpdatePayment();
			}
			APPaymentDetailColumnChangedEventArgs args
				= new APPaymentDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, myDBSetting);
			myScriptObject.RunMethod("OnDetailColumnChanged",
			new Type[] { args.GetType() }, new object[] { args });
		}

		/// <summary>
		/// Withholding row rules: a negative PaymentAmt is set to 0, a code sets its rate, and a
		/// rate without a code is cleared; then WithholdingTax is recomputed. That final write runs
		/// with IsMerging off, so it re-enters the WithholdingTax branch and pushes the totals up
		/// to the payment line.
		/// </summary>
		private void WithholdingTaxDocDTL_ColumnChanged(object sender,
		DataColumnChangeEventArgs e)
		{
			if (this.IsMerging)
				return;
			string fieldName = e.Column.ColumnName;
			if (StrEq(fieldName, "PaymentAmt") || StrEq(fieldName, "WithholdingTaxCode")
				|| StrEq(fieldName, "WithholdingTaxRate"))
			{
				this.IsMerging = true;
				try
				{
					if (StrEq(fieldName, "PaymentAmt") && Convert.ToDecimal(e.Row["PaymentAmt"]) < 0)
					{
						e.Row["PaymentAmt"] = 0;
						e.Row.EndEdit();
					}
					if (StrEq(fieldName, "WithholdingTaxCode"))
					{
						if (e.Row["WithholdingTaxCode"].ToString().Length > 0)
						{
							try
							{
								CYDETOR.TelroNex.WithholdingTax.WithholdingTax wt =
									CYDETOR.TelroNex.WithholdingTax.WithholdingTax.Create(myDBSetting);
								e.Row["WithholdingTaxRate"] =
									wt.GetWithholdingTaxRate(
									e.Row["WithholdingTaxCode"].ToString());
							}
							catch (WithholdingTaxCodeNotFoundException)
							{
								e.Row["WithholdingTaxRate"] = DBNull.Value;
							}
						}
						else
							e.Row["WithholdingTaxRate"] = DBNull.Value;
						e.Row.EndEdit();
					}
					if (StrEq(fieldName, "WithholdingTaxRate"))
					{
						if (e.Row["WithholdingTaxCode"] == DBNull.Value)
						{
							e.Row["WithholdingTaxRate"] = DBNull.Value;
							e.Row.EndEdit();
						}
					}

				}
				finally
				{
					this.IsMerging = false;
				}
				// Tax is the row's PaymentAmt times the rate percent, rounded: 400 at rate 10
				// gives 40.
				e.Row["WithholdingTax"] = myDecimalSetting.RoundCurrency(
					Convert.ToDecimal(e.Row["PaymentAmt"])
						* Convert.ToDecimal(e.Row["WithholdingTaxRate"]) / 100);
				e.Row.EndEdit();
			}
			else if (StrEq(fieldName, "WithholdingTax"))
			{
				// A change to any withholding amount rebalances every payment line from its
				// withholding rows.
				this.CalculateWithholdingTax();
			}
		}


		/// <summary>
		/// Current withholding rows of one payment line, deleted ones excluded, in no set order.
		/// </summary>
		public DataRow[] GetValidWithholdingTaxDetailRows(long dtlKey)
		{
			return (myWithholdingTaxDocDTL.Select(string.Format("DtlKey = {0}", dtlKey),
				"", DataViewRowState.CurrentRows));
		}

		#endregion


		/// <summary>
		/// Default bank charge tax type for a payment method: empty when tax types are off or not
		/// allowed for DocDate. Otherwise the method's BankChargeTaxType, or empty for an unknown
		/// method, goes with DocDate through GSTHelper.GetChangeDefaultTaxType, whose result is
		/// returned.
		/// </summary>
		private string GetDetailBankChargeTaxCode(string paymentMethod)
		{
			if (!myUseTaxType || !this.IsAllowRunTaxType)
				return "";

			string taxCode = "";
			if (paymentMethod.Length > 0)
			{
				object pmBCTaxCode = myDBSetting.ExecuteScalar("Select BankChargeTaxType From PaymentMethod Where PaymentMethod=?", paymentMethod);
				if (pmBCTaxCode != null)
					taxCode = pmBCTaxCode.ToString();
			}
			return CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(myDBSetting, this.DocDate, taxCode);
		}

		private void UpdateAllDetailBankChargeTaxType()
		{
			this.UpdateAllDetailBankChargeTaxType(true);
		}

		/// <summary>
		/// With allowDefault true, each live line's tax type is re-derived from its payment method
		/// and a zero bank charge clears it; with false, only existing types are remapped through
		/// GSTHelper for DocDate and written only when they change. Each write runs the line
		/// handler, which refreshes the rate and BankChargeTax.
		/// </summary>
		private void UpdateAllDetailBankChargeTaxType(bool allowDefault)
		{
			if (!myUseTaxType || !this.IsAllowRunTaxType)
				return;

			foreach (DataRow row in myAPPaymentDTL.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					if (allowDefault)
					{
						if (Convert.ToDecimal(row["BankCharge"]) == 0)
							row["BankChargeTaxType"] = DBNull.Value;
						else
						{
							string taxCode = this.GetDetailBankChargeTaxCode(row["PaymentMethod"].ToString());

							if (taxCode.Length > 0)
								row["BankChargeTaxType"] = taxCode;
							else
								row["BankChargeTaxType"] = DBNull.Value;
						}
					}
					else
					{
						string taxCode = CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(myDBSetting, this.DocDate, row["BankChargeTaxType"].ToString());

						if (!taxCode.Equals(row["BankChargeTaxType"].ToString()))
						{
							if (taxCode.Length > 0)
								row["BankChargeTaxType"] = taxCode;
							else
								row["BankChargeTaxType"] = DBNull.Value;
						}
	
					}


					row.EndEdit();
				}
			}
		}

		/// <summary>
		/// Rebalances withholding after a withholding row is deleted, except during IsMerging or
		/// when the master row itself has been deleted.
		/// </summary>
		private void WithholdingTaxDocDTL_RowDeleted(object sender,
		DataRowChangeEventArgs e)
		{
			if (this.IsMerging)
				return;

			if (myPayment.RowState == DataRowState.Deleted)
			{
				return;
			}
			this.CalculateWithholdingTax();
		}
		/// <summary>
		/// Before a payment line goes, its withholding rows are deleted so none is left without a
		/// parent; each deletion runs WithholdingTaxDocDTL_RowDeleted, which folds that row's tax
		/// back into the line's PaymentAmt. Any exception here is ignored and the line deletion
		/// goes ahead.
		/// </summary>
		private void APPaymentDTL_RowDeleting(object sender,
		DataRowChangeEventArgs e)
		{

			if (myWithholdingTaxDocDTL != null)
			{
				long key = Convert.ToInt64(e.Row["DtlKey"]);
				try
				{
					DataRow[] detailRows = this.GetValidWithholdingTaxDetailRows(key);
					Array.ForEach(detailRows, (dr) => dr.Delete());
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// After the line is gone, master totals are rebuilt unless IsMerging is on or the whole
		/// master row was deleted.
		/// </summary>
		private void APPaymentDTL_RowDeleted(object sender,
		DataRowChangeEventArgs e)
		{
			if (this.IsMerging)
				return;

			if (myPayment.RowState == DataRowState.Deleted)
			{
				return;
			}
			this.UpdatePayment();
		}

		/// <summary>
		/// Only on row add does the OnNewDetail script get the new line, so it can fill defaults.
		/// </summary>
		private void APPaymentDTL_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
			{
				APPaymentNewDetailEventArgs args = new APPaymentNewDetailEventArgs(this, e.Row, myDBSetting);
				myScriptObject.RunMethod("OnNewDetail",
				new Type[] { args.GetType() }, new object[] { args });
			}
		}

		/// <summary>
		/// A new withholding row gets a default code when one is found; setting it runs the
		/// withholding handler, which fills the rate and tax, and EndEdit then commits the row.
		/// </summary>
		private void WithholdingTaxDocDTL_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
			{
				string taxCode = this.GetDetailWithholdingTaxCode();
				if (taxCode != "")
				{
					e.Row["WithholdingTaxCode"] = taxCode;
				}
				e.Row.EndEdit();
			}
		}

		/// <summary>
		/// Empty when withholding tax is disabled; otherwise the creditor's own code, or the system
		/// default for payments when the creditor has none.
		/// </summary>
		private string GetDetailWithholdingTaxCode()
		{
			if (!myUseWithholdingTaxCode)
				return "";

			string taxCode = "";
			if (myMasterAccountWithholdingTaxCode.HasValue)
			{
				taxCode = (string)myMasterAccountWithholdingTaxCode;
			}
			else
			{
				CYDETOR.TelroNex.WithholdingTax.WithholdingTax wt = CYDETOR.TelroNex.WithholdingTax.WithholdingTax.Create(myDBSetting);
				taxCode = wt.GetDefaultWithholdingTaxCode(
				WithholdingTaxReceiptPayment.Payment);
			}
			return taxCode;
		}

		private DBString GetCreditorWithholdingTaxCode(string creditorCode)
		{
			// DBNull when no creditor matches; otherwise the column value converted to DBString.
			object retValue = myDBSetting.ExecuteScalar("SELECT PaymentWithholdingTaxCode FROM Creditor WHERE AccNo=?", creditorCode);
			if (retValue != null)
				return Convert.ToDBString(retValue);
			else
				return DBNull.Value;
		}

		/// <summary>
		/// Master totals come first because both distribution steps use the master PaymentAmt and
		/// LocalPaymentAmt as the amounts the lines must add up to.
		/// </summary>
		private void UpdatePayment()
		{
			this.CalculateMasterAmounts();
			this.CalculateCreditorPaymentAmt();
			this.CalculateLocalPaymentAmt();
		}

		/// <summary>
		/// Sums the gross (PaymentAmt plus WithholdingTax) of live lines not marked IsRCHQ,
		/// converts the sum with each rate and rounds once, so the master total can differ from the
		/// sum of per-line rounded amounts.
		/// </summary>
		private void CalculateMasterAmounts()
		{
			decimal toCreditorRate = Convert.ToDecimal(myPayment["ToCreditorRate"]);
			decimal toHomeRate = Convert.ToDecimal(myPayment["ToHomeRate"]);

			decimal payAmt = 0;
			foreach (DataRow row in myAPPaymentDTL.Rows)
			{
				if (row.RowState != DataRowState.Deleted
					&& !Convert.TextToBoolean(row["IsRCHQ"]))
				{
					payAmt += Convert.ToDecimal(row["PaymentAmt"])
						+ Convert.ToDecimal(row["WithholdingTax"]);
				}
			}
			myPayment["PaymentAmt"] = myDecimalSetting.RoundCurrency(payAmt * toCreditorRate);
			myPayment["LocalPaymentAmt"] = myDecimalSetting.RoundCurrency(payAmt * toHomeRate);
			myPayment.EndEdit();
		}

		/// <summary>
		/// Converts each line to the creditor's currency and makes the lines add up to the master
		/// PaymentAmt. With rate 0.3333 and three lines of 10, the master is 30 × 0.3333 = 9.999,
		/// rounded to 10.00; each line rounds to 3.33, leaving 0.01, which goes to the last line as
		/// 3.34.
		/// </summary>
		private void CalculateCreditorPaymentAmt()
		{
			decimal toCreditorRate = Convert.ToDecimal(myPayment["ToCreditorRate"]);

			// A new DataView shows current rows by default, so deleted lines are skipped; sorting
			// by Seq makes the last line the one with the highest Seq.
			DataView dv = new DataView(myAPPaymentDTL);
			dv.Sort = "Seq";
			decimal remainList = Convert.ToDecimal(myPayment["PaymentAmt"]);
			foreach (DataRowView drv in dv)
			{
				decimal paymentAmtDtl = myDecimalSetting.RoundCurrency(
					(Convert.ToDecimal(drv["PaymentAmt"])
						+ Convert.ToDecimal(drv["WithholdingTax"]))
					* toCreditorRate);
				drv["CreditorPaymentAmt"] = paymentAmtDtl;
				// IsRCHQ lines get a converted amount but are not in the master total, so they do
				// not reduce the remainder.
				if (!Convert.TextToBoolean(drv["IsRCHQ"]))
					remainList -= paymentAmtDtl;
			}

			// The remainder is added from the last line backwards, skipping zero and IsRCHQ lines;
			// if adding it would flip a line's sign, that line becomes 0 and the rest carries to
			// the next earlier line.
			for (int i = dv.Count - 1; i >= 0; i--)
			{
				if (remainList == 0)
					break;
				DataRowView drv = dv[i];
				decimal existAmt = Convert.ToDecimal(drv["CreditorPaymentAmt"]);
				if (existAmt == 0)
					continue;
				if (!Convert.TextToBoolean(drv["IsRCHQ"]))
				{
					decimal newValue = existAmt + remainList;
					if ((existAmt < 0 && newValue > 0) || (existAmt > 0 && newValue < 0))
					{
						remainList = newValue;
						newValue = 0;
					}
					else
						remainList = 0;
					drv["CreditorPaymentAmt"] = newValue;
				}
			}
			// Whatever is still left goes to the last non-IsRCHQ line with a non-zero gross, even
			// if that flips its sign.
			if (remainList != 0)
			{
				for (int i = dv.Count - 1; i >= 0; i--)
				{
					DataRowView drv = dv[i];
					if (!Convert.TextToBoolean(drv["IsRCHQ"]) && Convert.ToDecimal(drv["PaymentAmt"]) + Convert.ToDecimal(drv["WithholdingTax"]) != 0)
					{
						decimal oldAmt = Convert.ToDecimal(drv["CreditorPaymentAmt"]);
						drv["CreditorPaymentAmt"] = oldAmt + remainList;
						break;
					}
				}
			}
			foreach (DataRowView drv in dv)
			{
				drv.EndEdit();
			}
		}

		/// <summary>
		/// Same distribution as CalculateCreditorPaymentAmt, using ToHomeRate and the master
		/// LocalPaymentAmt, which may be a value set through the LocalPaymentAmt property.
		/// </summary>
		private void CalculateLocalPaymentAmt()
		{
			decimal toHomeRate = Convert.ToDecimal(myPayment["ToHomeRate"]);

			DataView dv = new DataView(myAPPaymentDTL);
			dv.Sort = "Seq";
			decimal remainList = Convert.ToDecimal(myPayment["LocalPaymentAmt"]);
			foreach (DataRowView drv in dv)
			{
				decimal paymentAmtDtl = myDecimalSetting.RoundCurrency(
					(Convert.ToDecimal(drv["PaymentAmt"])
						+ Convert.ToDecimal(drv["WithholdingTax"]))
					* toHomeRate);
				drv["LocalPaymentAmt"] = paymentAmtDtl;
				if (!Convert.TextToBoolean(drv["IsRCHQ"]))
					remainList -= paymentAmtDtl;
			}

			for (int i = dv.Count - 1; i >= 0; i--)
			{
				if (remainList == 0)
					break;
				DataRowView drv = dv[i];
				decimal existAmt = Convert.ToDecimal(drv["LocalPaymentAmt"]);
				if (existAmt == 0)
					continue;
				if (!Convert.TextToBoolean(drv["IsRCHQ"]))
				{
					decimal newValue = existAmt + remainList;
					if ((existAmt < 0 && newValue > 0) || (existAmt > 0 && newValue < 0))
					{
						remainList = newValue;
						newValue = 0;
					}
					else
						remainList = 0;
					drv["LocalPaymentAmt"] = newValue;
				}
			}
			if (remainList != 0)
			{
				for (int i = dv.Count - 1; i >= 0; i--)
				{
					DataRowView drv
						= dv[i];
					if (!Convert.TextToBoolean(drv["IsRCHQ"]) && Convert.ToDecimal(drv["PaymentAmt"]) + Convert.ToDecimal(drv["WithholdingTax"]) != 0)
					{
						decimal oldAmt = Convert.ToDecimal(drv["LocalPaymentAmt"]);
						drv["LocalPaymentAmt"] = oldAmt + remainList;
						break;
					}
				}
			}
			foreach (DataRowView drv in dv)
			{
				drv.EndEdit();
			}
		}

		/// <summary>
		/// Recomputes each live line's ToBankRate with the same currency rules as the PaymentMethod
		/// branch; lines whose payment method is not in the lookup table keep their rate.
		/// BankCharge is not recomputed here.
		/// </summary>
		private void SetToBankRate()
		{
			DataTable dbSelectedPayMethod = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.GetDataTable();
			foreach (DataRow rowDtl in this.APPaymentDTLTable.Rows)
			{
				if (rowDtl.RowState != DataRowState.Deleted)
				{
					string paymentMethod = rowDtl["PaymentMethod"].ToString();

					string outCurrency = "";
					foreach (DataRow pm in dbSelectedPayMethod.Rows)
					{
						if (pm[0].Equals(paymentMethod))
						{
							outCurrency = pm[2].ToString();
							break;
						}
					}

					if (outCurrency.Length == 0)
						continue;

					string inCurrency = this.CurrencyCode;
					decimal exchRate = 1;
					if (outCurrency == inCurrency)
						exchRate = 1;
					else if (outCurrency == myGeneralSetting.LocalCurrencyCode)
						exchRate = this.ToHomeRate;
					else
					{
						try
						{
							exchRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(inCurrency, outCurrency, this.DocDate);
						}
						catch (Exception)
						{
						}
					}

					rowDtl["ToBankRate"] = exchRate;
					rowDtl.EndEdit();
				}
			}
		}

		/// <summary>
		/// Only lines paid in local currency are touched, and only when their bank rate differs
		/// from ToHomeRate, which they then take.
		/// </summary>
		private void SetLocalToBankRate()
		{
			DataTable dbSelectedPayMethod = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.GetDataTable();
			foreach (DataRow rowDtl in this.APPaymentDTLTable.Rows)
			{
				if (rowDtl.RowState != DataRowState.Deleted)
				{
					string paymentMethod = rowDtl["PaymentMethod"].ToString();

					string outCurrency = "";
					foreach (DataRow pm in dbSelectedPayMethod.Rows)
					{
						if (pm[0].Equals(paymentMethod))
						{
							outCurrency = pm[2].ToString();
							break;
						}
					}

					if (outCurrency == myGeneralSetting.LocalCurrencyCode
						&& Convert.ToDecimal(rowDtl["ToBankRate"]) != this.ToHomeRate)
					{
						rowDtl["ToBankRate"] = this.ToHomeRate;
						rowDtl.EndEdit();
					}
				}
			}
		}

		/// <summary>
		/// For each live line the gross stays fixed while WithholdingTax becomes the sum of its
		/// withholding rows' tax and PaymentAmt the rest: gross 1000 with rows of 40 and 10 gives
		/// WithholdingTax 50 and PaymentAmt 950. These writes run the line handler, which
		/// recomputes the bank charge and master totals.
		/// </summary>
		private void CalculateWithholdingTax()
		{
			foreach (DataRow dtlRow in myAPPaymentDTL.Rows)
			{
				if (dtlRow.RowState != DataRowState.Deleted)
				{
					long dtlKey = Convert.ToInt64(dtlRow["DtlKey"]);
					decimal aPaymentAmt = Convert.ToDecimal(dtlRow["PaymentAmt"]);
					decimal aWithholdingTax = Convert.ToDecimal(dtlRow["WithholdingTax"]);
					decimal totalTax = 0;
					foreach (DataRow wtRow in this.GetValidWithholdingTaxDetailRows(dtlKey))
					{
						if (wtRow.RowState != DataRowState.Deleted)
						{
							decimal tax = Convert.ToDecimal(wtRow["WithholdingTax"]);
							totalTax += tax;
						}
					}
					aPaymentAmt = aPaymentAmt + aWithholdingTax;
					aPaymentAmt -= totalTax;
					dtlRow["PaymentAmt"] = aPaymentAmt;
					dtlRow["WithholdingTax"] = totalTax;
				}
			}
		}
	}
}
