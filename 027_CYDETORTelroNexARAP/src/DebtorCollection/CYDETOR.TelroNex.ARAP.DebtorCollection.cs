/*
 * Builds a DataSet that reports, for each debtor, the payments received in a date range together
 * with the invoices they knocked off, cheque details, prepayment totals and average ages. Create
 * picks the database-specific subclass. Inquire stores the options and filters in fields and then
 * runs a fixed pipeline. Debtor codes are gathered, the virtual Query methods fill raw tables, and
 * the Process methods fold the raw payment rows into one row per document key in a temporary
 * table. Amounts are then summed onto MasterDebtor, and in group mode payments are regrouped under
 * group-company accounts. Last, debtors without payments and orphan invoices are removed,
 * relations are added and averages are computed, with every step passing data through the fields
 * and the named tables of myResultDataSet.
 */
using System;
using System.Data;
using System.Collections;

namespace CYDETOR.TelroNex.ARAP.DebtorCollection
{
	/// <summary>
	/// Base class that holds the reporting pipeline. The database hooks are the virtual Query and
	/// Get methods, which here return null or do nothing, and the protected constructor leaves
	/// Create as the way callers obtain an instance.
	/// </summary>
	public class DebtorCollection
	{
		protected CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Account codes for the inquiry. GetDebtorCode fills this list, and FindDebtorStructure
		/// then adds the sub accounts of group companies, skipping codes already present.
		/// </summary>
		protected ArrayList myDebtorCode;
        /// <summary>
        /// Sub-account codes of group companies, collected only when a debtor filter is set. The
        /// entry at index 0 of each sub-account list is not added.
        /// </summary>
        protected ArrayList mySubDebtorCode;
		protected DateTime myStartDate;
		protected DateTime myEndDate;
		/// <summary>
		/// Replaced by a new DataSet on every Inquire call, so ResultDataSet returns whichever set
		/// the most recent call built.
		/// </summary>
		protected DataSet myResultDataSet;
        /// <summary>
        /// Inquire only stores these filters. Within the class, only myDebtorFilter.Type is read,
        /// in FindDebtorStructure, so that filter must not be null when group companies are shown.
        /// </summary>
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter mySalesAgentFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myAreaFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myCurrencyFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorTypeFilter;
        protected bool IsReportBuilder;
        protected CancelledType myCancelledType;
        /// <summary>
        /// Taken from the search command timeout in the general settings each time Inquire runs.
        /// </summary>
        protected int myCommandTimeOut;

        protected ArrayList myFilterDebtorCode;

        /// <summary>
        /// Option flags copied from Inquire's arguments. IsNormalPayment and IsRChqPayment decide
        /// which payment tables get built, so at least one must be true, or CalculateAmount finds
        /// no NormalPaymentTemp table.
        /// </summary>
        private bool IsNormalPayment;
        private bool IsRChqPayment;
		protected bool IsShowGroupCompany;
		private bool IsShowSubCompany;
		private bool IsInLocalCurrency;

		protected const string INVOICETYPE = "IN";
		protected const string PAYMENTTYPE = "OR";
		protected const string PAYMENTRCHQTYPE = "RCHQ";
		protected const string CNTYPE = "CN";
		protected const string DNTYPE = "DN";
		protected const string CONTRATYPE = "CON";
		protected const string REFUNDTYPE = "RF";
		protected const string REFUNDRCHQTYPE = "RFRQ";

		/// <summary>
		/// Table names shared by the pipeline. MasterDebtor holds debtors; NormalPaymentDB and
		/// RChqPayment hold raw payment rows; NormalPaymentTemp holds one merged row per DocKey;
		/// NormalPayment holds the final payment rows; NormalInvoice holds the invoices each
		/// payment knocked off.
		/// </summary>
		public const string MASTERDEBTORTABLENAME = "MasterDebtor";
		public const string NORMALPAYMENTTABLENAME = "NormalPayment";
		public const string NORMALPAYMENTTEMPTABLENAME = "NormalPaymentTemp";
		public const string NORMALPAYMENTDBTABLENAME = "NormalPaymentDB";
		public const string NORMALINVOICETABLENAME = "NormalInvoice";
		public const string RCHQPAYMENTTABLENAME = "RChqPayment";

		public DataSet ResultDataSet
		{
			get
			{
				return this.myResultDataSet;
			}
		}

		/// <summary>
		/// Callers go through Create, which also sets myDBSetting. Every option flag starts false
		/// until Inquire sets it.
		/// </summary>
		protected DebtorCollection()
		{
			this.IsNormalPayment = false;
			this.IsRChqPayment = false;
			this.IsShowGroupCompany = false;
			this.IsShowSubCompany = false;        
			this.IsInLocalCurrency = false;
            this.IsReportBuilder = false;
		}

        /// <summary>
        /// Only a SQL server setting is accepted, yielding a DebtorCollectionSql; any other server
        /// type raises ArgumentException before an object is returned. The database setting is
        /// assigned after construction because the constructor takes no arguments.
        /// </summary>
        public static DebtorCollection Create(CYDETOR.Data.DBSetting dbSetting)
		{
            DebtorCollection result = null;
			if(dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
                result = new DebtorCollectionSql();
			else
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");

            result.myDBSetting = dbSetting;
			return result;
		}

        /// <summary>
        /// Runs the whole inquiry and leaves the result in ResultDataSet. The step order matters
        /// because each step reads tables that an earlier one created; for example, CreateRelation
        /// needs the NormalPayment table that either ShowGroupCompany or the rename produces.
        /// </summary>
        public void Inquire(DateTime startDate, DateTime endDate, CancelledType cancelledType, bool isNormalPayment, bool isRChqPayment, bool isShowGroupCompany, bool isShowSubCompany, bool isInLocalCurrency, bool isReportBuilder,
            CYDETOR.TelroNex.SearchFilter.Filter debtorFilter, CYDETOR.TelroNex.SearchFilter.Filter salesAgentFilter, CYDETOR.TelroNex.SearchFilter.Filter areaFilter, CYDETOR.TelroNex.SearchFilter.Filter currencyFilter, CYDETOR.TelroNex.SearchFilter.Filter debtorTypeFilter)
        {
            this.IsNormalPayment = isNormalPayment;
            this.IsRChqPayment = isRChqPayment;
            this.IsReportBuilder = isReportBuilder;
            this.IsShowGroupCompany = isShowGroupCompany;
            this.IsShowSubCompany = isShowSubCompany;
            this.IsInLocalCurrency = isInLocalCurrency;
            myCancelledType = cancelledType;
            myStartDate = startDate;
            myEndDate = endDate;

            this.myDebtorFilter = debtorFilter;
            this.mySalesAgentFilter = salesAgentFilter;
            this.myAreaFilter = areaFilter;
            this.myCurrencyFilter = currencyFilter;
            this.myDebtorTypeFilter = debtorTypeFilter;
            // The settings lookup uses myDBSetting, so the object must have come from Create.
            this.myCommandTimeOut = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;

            // Fresh lists and a fresh DataSet on each call, so a second Inquire on the same object
            // carries no codes or tables over from the first.
            this.mySubDebtorCode = new ArrayList();
            this.myResultDataSet = new DataSet("DebtorCollection");
            myDebtorCode = new ArrayList();
            // GetDebtorCode fills this list first. FindDebtorStructure then extends the same list,
            // so the list is complete before GetDebtorCollection runs the queries.
            this.GetDebtorCode(myDebtorCode);

            // Gets one entry per debtor returned by GetIsParentDebtor: the sub-account list of a
            // group company, or a one-element list for any other debtor. ShowGroupCompany walks
            // this list later.
            ArrayList listParentDebtor = new ArrayList();
            if (this.IsShowGroupCompany)
                this.FindDebtorStructure(listParentDebtor);

            //get Debtor List and Master Debtor details
            this.GetDebtorCollection();

            //recalculate the amount due to Group Company
            if (this.IsShowGroupCompany)
                this.ShowGroupCompany(listParentDebtor);
            else
                this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].TableName = NORMALPAYMENTTABLENAME;

            //remove debtors that have no transactions in the Normal Payment table
            this.DeleteZeroTransaction();

            //perform parent child constraint to ensure the Normal Invoice table matches the Normal Payment table
            if ((!this.IsRChqPayment && this.IsNormalPayment) || (this.IsRChqPayment && this.IsNormalPayment))
                this.ParentChildConstraint();

            // Runs after the rename or ShowGroupCompany because both relations use the final
            // NormalPayment name. ParentChildConstraint runs before it so that every remaining
            // KnockOffDocKey has a matching payment DocKey when the foreign-key constraint is
            // created. The ParentChildConstraint condition above reduces to IsNormalPayment alone,
            // which is the same test that guards the second relation.
            this.CreateRelation();

            // DeleteZeroTransaction and ParentChildConstraint only mark rows as deleted.
            // AcceptChanges removes them, so CalculateAge below never reads a deleted row, which
            // would throw.
            this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].AcceptChanges();
            this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].AcceptChanges();
            if (this.IsNormalPayment)
                this.myResultDataSet.Tables[NORMALINVOICETABLENAME].AcceptChanges();

            //calculate normal payment + group company average age
            this.CalculateAge();
        }

		private void GetDebtorCollection()
		{
            // The caller reads MasterDebtor right after this call, so QueryDebtor must add that
            // table; CalculateAmount adds its total columns to it.
            this.QueryDebtor();

			// Normal-payment mode loads invoices and then either the received-payment rows or the
			// plain payment rows into NormalPaymentTemp. RCHQ rows are merged into the same table
			// afterwards, so with both flags set the temp table holds both kinds.
			if (this.IsNormalPayment)
			{
                this.ProcessNormalInvoice();
				if (this.IsRChqPayment)
				{
                    this.ProcessReceivedPayment();
				}
				else
				{
                    this.ProcessNormalPayment();
				}
			}
			// When IsNormalPayment is false, no temp table exists yet, and ProcessRCHQPayment
			// creates NormalPaymentTemp itself from the RChqPayment schema.
			if (this.IsRChqPayment)
			{
                this.ProcessRCHQPayment();
			}

            //calculate total payment and prepayment amount of each debtor
			this.CalculateAmount();
		}

		//This method determines the master-detail - subdetailed row and columns
		private void CreateRelation()
		{
            // Links MasterDebtor.AccNo to NormalPayment.GroupDebtorCode. This Add overload also
            // creates a unique constraint on AccNo and a foreign-key constraint, so every
            // GroupDebtorCode must match an AccNo or Add throws.
            DataColumn parentColumn1 = this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns["AccNo"];
            DataColumn childColumn1 = this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Columns["GroupDebtorCode"];
            this.myResultDataSet.Relations.Add("MasterDetailRelation", parentColumn1, childColumn1);

			// Links invoices to payments by KnockOffDocKey. The relation is created only in
			// normal-payment mode, because only then is NormalInvoice loaded.
			if (this.IsNormalPayment)
			{
				DataColumn parentColumn2 = this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Columns["DocKey"];
				DataColumn childColumn2 = this.myResultDataSet.Tables[NORMALINVOICETABLENAME].Columns["KnockOffDocKey"];
				this.myResultDataSet.Relations.Add("DetailSubdetailRelation", parentColumn2, childColumn2);
			}
		}

		/// <summary>
		/// Marks for deletion each MasterDebtor row whose AccNo never appears as a GroupDebtorCode
		/// in NormalPayment. Rows are only marked here; the AcceptChanges call in Inquire removes
		/// them.
		/// </summary>
		private void DeleteZeroTransaction()
		{
			for (int i = 0; i < this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Count; i++)
			{
				if (this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i]["AccNo"].ToString()) + "'").Length == 0)
					this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i].Delete();
			}
		}

		/// <summary>
		/// Sets DocKey as NormalPayment's primary key so that Rows.Find can look up each invoice's
		/// KnockOffDocKey, and deletes invoices whose payment is absent. Setting the key throws if
		/// DocKey values repeat or are null, which is why ShowGroupCompany gives duplicate copies
		/// fresh keys.
		/// </summary>
		private void ParentChildConstraint()
		{
			DataColumn[] primaryKeyColumns = new DataColumn[1] {this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Columns["DocKey"]};
			this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].PrimaryKey = primaryKeyColumns;

			foreach (DataRow normalInvoiceRow in this.myResultDataSet.Tables[NORMALINVOICETABLENAME].Rows)
			{
				if (this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Rows.Find(normalInvoiceRow["KnockOffDocKey"]) == null)
				{
					normalInvoiceRow.Delete();
				}
			}
		}

		/// <summary>
		/// Resolves the column type from its name with Type.GetType, so the name must be a full one
		/// such as "System.Decimal". The caption is set to the column name.
		/// </summary>
		private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
		{
			DataColumn columnToAdd = new DataColumn();
			columnToAdd.DataType = Type.GetType(columnType);
			columnToAdd.AllowDBNull = allowDBNull;
			columnToAdd.Caption = columnName;
			columnToAdd.ColumnName = columnName;
			this.myResultDataSet.Tables[tableName].Columns.Add(columnToAdd);
		}

		/// <summary>
		/// Builds listParentDebtor from the rows of GetIsParentDebtor, which must carry AccNo and
		/// IsGroupCompany; "T" marks a group company. A group company gets its full sub-account
		/// list from GL, and each code goes into myDebtorCode once; any other debtor gets a
		/// one-element list.
		/// </summary>
		private void FindDebtorStructure(ArrayList listParentDebtor)
		{
			DataTable debtorInquireDataTable = this.GetIsParentDebtor();
			CYDETOR.TelroNex.GL.GL gl;
			gl = CYDETOR.TelroNex.GL.GL.Create(this.myDBSetting);

			foreach (DataRow debtorRow in debtorInquireDataTable.Rows)
			{
				if (debtorRow["IsGroupCompany"].ToString() == "T")
				{
					ArrayList getSubDebtorAccount = gl.GetAllSubAccounts(debtorRow["AccNo"].ToString());
					listParentDebtor.Add(getSubDebtorAccount);
					for (int i = 0; i < getSubDebtorAccount.Count; i++)
					{
						if (!myDebtorCode.Contains(getSubDebtorAccount[i].ToString()))
						{
							myDebtorCode.Add(getSubDebtorAccount[i].ToString());
						}
                        // With a debtor filter in force, every sub account except the first entry
                        // of the list is also recorded in mySubDebtorCode, without duplicates.
                        if (this.myDebtorFilter.Type != CYDETOR.TelroNex.SearchFilter.FilterType.NotSet && i != 0)
                        {
                            if (!this.mySubDebtorCode.Contains(getSubDebtorAccount[i].ToString()))
                            {
                                this.mySubDebtorCode.Add(getSubDebtorAccount[i].ToString());
                            }
                        }
					}
				}
				else
				{
					ArrayList getDebtorAccount = new ArrayList();
					getDebtorAccount.Add(debtorRow["AccNo"]);
					listParentDebtor.Add(getDebtorAccount);
					if (!myDebtorCode.Contains(debtorRow["AccNo"].ToString()))
					{
						myDebtorCode.Add(debtorRow["AccNo"].ToString());
					}
				}
			}		
		}

		/// <summary>
		/// The table returned here must have a primary key and an IsGroupCompany column, because
		/// ShowGroupCompany calls Rows.Find on it for each account in a list.
		/// </summary>
		protected virtual DataTable QueryIsParentDebtor(ArrayList debtorCode)
		{
			return null;
		}

		/// <summary>
		/// Must add the MasterDebtor table. In group mode it also needs a primary key on the
		/// account code, because ShowGroupCompany calls Rows.Find on it.
		/// </summary>
		protected virtual void QueryDebtor()
		{
		}

		protected virtual void QueryDebtor(bool isGroupDebtorOnly)
		{
		}

		/// <summary>
		/// The table returned here must contain AccNo and IsGroupCompany, which FindDebtorStructure
		/// reads from each row.
		/// </summary>
		protected virtual DataTable GetIsParentDebtor()
		{
			return null;
		}

		/// <summary>
		/// Receives the empty myDebtorCode list to fill.
		/// </summary>
		protected virtual void GetDebtorCode(ArrayList listDebtorCode)
		{
		}

		/// <summary>
		/// Rebuilds NormalPayment from NormalPaymentTemp so that each payment is filed under the
		/// account it is reported under, its GroupDebtorCode. A payment can be filed under more
		/// than one account, and each copy keeps its own invoices.
		/// </summary>
		private void ShowGroupCompany(ArrayList listParentDebtor)
		{
			// The clone copies the temp table's schema and primary key but no rows, so
			// Rows.Contains on DocKey works from the first import.
			DataTable normalPaymentTempTable = this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Clone();
			normalPaymentTempTable.TableName = NORMALPAYMENTTABLENAME;
			this.myResultDataSet.Tables.Add(normalPaymentTempTable);

			this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].AcceptChanges();
			this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].DefaultView.Sort = "GroupDebtorCode";
			if (this.IsNormalPayment)
			{
				this.myResultDataSet.Tables[NORMALINVOICETABLENAME].AcceptChanges();
				this.myResultDataSet.Tables[NORMALINVOICETABLENAME].DefaultView.Sort = "KnockOffDocKey";			
			}		

			CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
			foreach (ArrayList tempListParentDebtor in listParentDebtor)
			{
				// Lists with several entries come from group companies. Each account in them is
				// checked through QueryIsParentDebtor. Group accounts collect the payments of all
				// their sub accounts; other accounts collect their own payments, only when
				// IsShowSubCompany is set.
				if (tempListParentDebtor.Count > 1)
				{
					DataTable isParentDebtorTable = this.QueryIsParentDebtor(tempListParentDebtor);

					foreach (object tempParentDebtor in tempListParentDebtor)
					{
						// Rows.Find returns null for an account missing from that table, and
						// reading IsGroupCompany would then throw, so every listed account must be
						// present there.
						if (isParentDebtorTable.Rows.Find(tempParentDebtor)["IsGroupCompany"].ToString() == "T")
						{
							// An account already used as a GroupDebtorCode was handled through an
							// earlier list, so its payments are not added twice.
							if (this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(tempParentDebtor.ToString()) + "'").Length == 0)
							{
								ArrayList parentSubAccount = gl.GetAllSubAccounts(tempParentDebtor.ToString());			

								// Filter over the group's sub accounts; for example, accounts A01
								// and A02 give "DebtorCode IN ('A01','A02')".
								string filterCondition = "DebtorCode IN (";						
								for (int j = 0; j < parentSubAccount.Count; j++)
								{
									filterCondition = filterCondition + "'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(parentSubAccount[j].ToString()) + "'";
									if (j != parentSubAccount.Count - 1)
										filterCondition = filterCondition + ",";
								}
								filterCondition = filterCondition + ")";

								decimal totalPrepayment = 0;
								decimal totalPaymentAmt = 0;
								decimal totalLocalPrepayment = 0;
								decimal totalLocalPaymentAmt = 0;

								// Every matched row is added to the totals, whether it is imported
								// as is or copied under a new key, so the group totals cover all
								// sub accounts. For example, PrePayment 100 on A01 and 40 on A02
								// give 140.
								DataRow[] tempNormalPaymentRows = this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Select(filterCondition);
								foreach (DataRow tempNormalPaymentRow in tempNormalPaymentRows)
								{
									totalPrepayment = totalPrepayment + CYDETOR.Data.Convert.ToDecimal(tempNormalPaymentRow["PrePayment"]);
									totalPaymentAmt = totalPaymentAmt + CYDETOR.Data.Convert.ToDecimal(tempNormalPaymentRow["PaymentAmt"]);
									totalLocalPrepayment = totalLocalPrepayment + CYDETOR.Data.Convert.ToDecimal(tempNormalPaymentRow["LocalPrePayment"]);
									totalLocalPaymentAmt = totalLocalPaymentAmt + CYDETOR.Data.Convert.ToDecimal(tempNormalPaymentRow["LocalPaymentAmt"]);

									// A DocKey not yet in NormalPayment is imported after its
									// GroupDebtorCode is set to the group, and its invoices are
									// relabelled in place. The temp row keeps the changed
									// GroupDebtorCode.
									if (!this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Rows.Contains(tempNormalPaymentRow["DocKey"]))
									{
										tempNormalPaymentRow.BeginEdit();
										tempNormalPaymentRow["GroupDebtorCode"] = tempParentDebtor.ToString();
										tempNormalPaymentRow.EndEdit();
										this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(tempNormalPaymentRow);

										if ((!this.IsRChqPayment && this.IsNormalPayment) || (this.IsRChqPayment && this.IsNormalPayment))
										{
											DataRow[] invoiceRows = this.myResultDataSet.Tables[NORMALINVOICETABLENAME].Select("KnockOffDocKey = '" + tempNormalPaymentRow["DocKey"] + "'");
											foreach (DataRow invoiceRow in invoiceRows)
											{
												invoiceRow.BeginEdit();
												invoiceRow["GroupDebtorCode"] = tempParentDebtor.ToString();												
												invoiceRow.EndEdit();
											}			
										}
									}
									else
									{
										// The payment is already filed under another account, so a
										// copy gets a fresh negative key. The temp row holds that
										// key only long enough to be imported, and then its DocKey
										// is restored.
										long availableDocKey = this.FindNormalPaymentTableAvailableDocKey();
										object tempDockey = tempNormalPaymentRow["DocKey"];
										tempNormalPaymentRow.BeginEdit();
										tempNormalPaymentRow["GroupDebtorCode"] = tempParentDebtor.ToString();
										tempNormalPaymentRow["DocKey"] = availableDocKey;
										tempNormalPaymentRow.EndEdit();
										this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(tempNormalPaymentRow);
										tempNormalPaymentRow.BeginEdit();
										tempNormalPaymentRow["DocKey"] = tempDockey;
										tempNormalPaymentRow.EndEdit();

										if ((!this.IsRChqPayment && this.IsNormalPayment) || (this.IsRChqPayment && this.IsNormalPayment))
										{
											// Matching invoices are copied the same way, with
											// KnockOffDocKey set to the new key and the group code
											// changed, then restored. DetailSubdetailRelation
											// therefore links the copy to its own invoices.
											DataRow[] invoiceRows = this.myResultDataSet.Tables[NORMALINVOICETABLENAME].Select("KnockOffDocKey =" + tempDockey);
											foreach (DataRow invoiceRow in invoiceRows)
											{
                                                object tempKnockOffDocKey = invoiceRow["KnockOffDocKey"];
                                                object tempInvoiceGroupDebtorCode = invoiceRow["GroupDebtorCode"];
                                                invoiceRow.BeginEdit();
                                                invoiceRow["GroupDebtorCode"] = tempParentDebtor.ToString();
                                                invoiceRow["KnockOffDocKey"] = availableDocKey;
                                                invoiceRow.EndEdit();
                                                this.myResultDataSet.Tables[NORMALINVOICETABLENAME].ImportRow(invoiceRow);
                                                invoiceRow.BeginEdit();
                                                invoiceRow["KnockOffDocKey"] = tempKnockOffDocKey;
                                                invoiceRow["GroupDebtorCode"] = tempInvoiceGroupDebtorCode;
                                                invoiceRow.EndEdit();	
											}										
										}
									}
								}							
								
								// Overwrites the direct totals that CalculateAmount wrote on the
								// group's MasterDebtor row with the group-wide sums. That row must
								// exist, or masterDebtorRow is null.
								DataRow masterDebtorRow = this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Find(tempParentDebtor);
								decimal tempPrepayment = totalPrepayment;
								masterDebtorRow.BeginEdit();
								masterDebtorRow["Prepayment"] = tempPrepayment;
								masterDebtorRow["PaymentAmt"] = totalPaymentAmt;
								masterDebtorRow["LocalPrepayment"] = totalLocalPrepayment;
								masterDebtorRow["LocalPaymentAmt"] = totalLocalPaymentAmt;
								masterDebtorRow.EndEdit();
							}
						}		
						else
						{
							// A non-group account in a group list gets its own payments only when
							// IsShowSubCompany is set and it has none filed yet.
							if (this.IsShowSubCompany && this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(tempParentDebtor.ToString()) + "'").Length == 0)
							{
								DataRow[] tempNormalPaymentRows = this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(tempParentDebtor.ToString()) + "'");
								foreach (DataRow tempNormalPaymentRow in tempNormalPaymentRows)
								{
									if (!this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Rows.Contains(tempNormalPaymentRow["DocKey"]))
									{
										tempNormalPaymentRow.BeginEdit();
										tempNormalPaymentRow["GroupDebtorCode"] = tempParentDebtor.ToString();
										tempNormalPaymentRow.EndEdit();
										this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(tempNormalPaymentRow);
									}
									else
									{
										// Invoices are duplicated first, while the temp row still
										// has its original DocKey for the Select. Afterwards the
										// temp row takes the new key and group code permanently,
										// unlike the group branch above, and is imported.
										long availableDocKey = this.FindNormalPaymentTableAvailableDocKey();				
										if ((!this.IsRChqPayment && this.IsNormalPayment) || (this.IsRChqPayment && this.IsNormalPayment))
										{
											DataRow[] invoiceRows = this.myResultDataSet.Tables[NORMALINVOICETABLENAME].Select("KnockOffDocKey = '" + tempNormalPaymentRow["DocKey"] + "'");
											foreach (DataRow invoiceRow in invoiceRows)
											{
                                                object tempKnockOffDocKey = invoiceRow["KnockOffDocKey"];
                                                object tempInvoiceGroupDebtorCode = invoiceRow["GroupDebtorCode"];
                                                invoiceRow.BeginEdit();
                                                invoiceRow["GroupDebtorCode"] = tempParentDebtor.ToString();
                                                invoiceRow["KnockOffDocKey"] = availableDocKey;
                                                invoiceRow.EndEdit();
                                                this.myResultDataSet.Tables[NORMALINVOICETABLENAME].ImportRow(invoiceRow);
                                                invoiceRow.BeginEdit();
                                                invoiceRow["KnockOffDocKey"] = tempKnockOffDocKey;
                                                invoiceRow["GroupDebtorCode"] = tempInvoiceGroupDebtorCode;
                                                invoiceRow.EndEdit();	
											}										
										}
										tempNormalPaymentRow.BeginEdit();
										tempNormalPaymentRow["GroupDebtorCode"] = tempParentDebtor.ToString();
										// DataColumnCollection falls back to a case-insensitive
										// match when no exact name exists, so "Dockey" reaches the
										// DocKey column.
										tempNormalPaymentRow["Dockey"] = availableDocKey;
										tempNormalPaymentRow.EndEdit();
										this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(tempNormalPaymentRow);
									}
								}
							}
						}
					}
				}
				else
				{
					// A one-element list is handled like a non-group account. In group mode, its
					// payments reach NormalPayment only when IsShowSubCompany is true; otherwise
					// it has no payment rows, and DeleteZeroTransaction later removes its
					// MasterDebtor row.
					if (tempListParentDebtor.Count == 1)
					{
						if (this.IsShowSubCompany && this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(tempListParentDebtor[0].ToString()) + "'").Length == 0)
						{
							DataRow[] tempNormalPaymentRows = this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(tempListParentDebtor[0].ToString()) + "'");
							foreach (DataRow tempNormalPaymentRow in tempNormalPaymentRows)
							{
								if (!this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Rows.Contains(tempNormalPaymentRow["DocKey"]))
								{
									tempNormalPaymentRow.BeginEdit();
									tempNormalPaymentRow["GroupDebtorCode"] = tempListParentDebtor[0].ToString();
									tempNormalPaymentRow.EndEdit();
									this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(tempNormalPaymentRow);
								}
								else
								{
									long availableDocKey = this.FindNormalPaymentTableAvailableDocKey();				
									if ((!this.IsRChqPayment && this.IsNormalPayment) || (this.IsRChqPayment && this.IsNormalPayment))
									{
										DataRow[] invoiceRows = this.myResultDataSet.Tables[NORMALINVOICETABLENAME].Select("KnockOffDocKey = '" + tempNormalPaymentRow["DocKey"] + "'");
										foreach (DataRow invoiceRow in invoiceRows)
										{
                                            object tempKnockOffDocKey = invoiceRow["KnockOffDocKey"];
                                            object tempInvoiceGroupDebtorCode = invoiceRow["GroupDebtorCode"];
                                            invoiceRow.BeginEdit();
                                            invoiceRow["GroupDebtorCode"] = tempListParentDebtor[0].ToString();
                                            invoiceRow["KnockOffDocKey"] = availableDocKey;
                                            invoiceRow.EndEdit();
                                            this.myResultDataSet.Tables[NORMALINVOICETABLENAME].ImportRow(invoiceRow);
                                            invoiceRow.BeginEdit();
                                            invoiceRow["KnockOffDocKey"] = tempKnockOffDocKey;
                                            invoiceRow["GroupDebtorCode"] = tempInvoiceGroupDebtorCode;
                                            invoiceRow.EndEdit();	
										}										
									}
									tempNormalPaymentRow.BeginEdit();
									tempNormalPaymentRow["GroupDebtorCode"] = tempListParentDebtor[0].ToString();
									tempNormalPaymentRow["DocKey"] = availableDocKey;
									tempNormalPaymentRow.EndEdit();
									this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(tempNormalPaymentRow);
								}
							}
						}
					}
				}
			}			
		}
		
		//this method finds the available docKey
		private long FindNormalPaymentTableAvailableDocKey()
		{
			Random randDocKey = new Random();
			// Random.Next excludes its upper bound, so the draw lies in [int.MinValue, -2] and is
			// always negative. The loop then steps down past keys already in NormalPayment and
			// wraps to -1 at long.MinValue. For example, with -5000 and -5001 taken, a draw of
			// -5000 yields -5002. Only NormalPayment is checked.
			long availableDocKey = randDocKey.Next(int.MinValue, -1);
			while (this.myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Rows.Contains(availableDocKey))
			{
				if (availableDocKey > long.MinValue)
				{
					availableDocKey = availableDocKey - 1;
				}
				else
				{
					availableDocKey = -1;
				}
			}
			return availableDocKey;
		}	

		/// <summary>
		/// Several NormalPaymentDB rows can share one DocKey, one per cheque. The first row of a
		/// DocKey is completed and imported into NormalPaymentTemp; later rows only append their
		/// cheque text to the imported row.
		/// </summary>
		private void ProcessReceivedPayment()
		{
			this.QueryReceivedPayment();
 		
			DataTable normalPaymentTempTable = this.myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].Clone();
			DataColumn[] primaryKeyColumn = new DataColumn[1] {normalPaymentTempTable.Columns["DocKey"]};
			normalPaymentTempTable.PrimaryKey = primaryKeyColumn;
			normalPaymentTempTable.TableName = NORMALPAYMENTTEMPTABLENAME;
			this.myResultDataSet.Tables.Add(normalPaymentTempTable);

			// Sorting the view by DocKey makes the rows of one document adjacent. The edits below
			// never change DocKey, so the order holds while rows are edited.
			this.myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].DefaultView.Sort = "DocKey";
			DataView normalPaymentDataView = this.myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].DefaultView;
		
			object paymentAmt = 0;
            decimal localPaymentAmt;
            localPaymentAmt = 0;

			for (int i = 0; i < normalPaymentDataView.Count; i++)
			{
				DataRowView normalPaymentDataRow = normalPaymentDataView[i];

				DataRow importCheck = this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Rows.Find(normalPaymentDataRow["DocKey"]);

				string chequeDetail = string.Empty;

				if (importCheck == null)
				{
					// PaymentAmt is the sum of ChequeAmt over all rows with this DocKey. The local
					// amount divides it by ToDebtorRate and multiplies by ToHomeRate: cheques of
					// 600 and 400 at ToDebtorRate 4 and ToHomeRate 1 give 1000 and 250. A zero
					// ToDebtorRate raises DivideByZeroException.
					paymentAmt = this.myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].Compute("SUM(ChequeAmt)", "DocKey=" + normalPaymentDataRow["DocKey"].ToString());
                    if (paymentAmt == null)
                        paymentAmt = 0;
                    localPaymentAmt = CYDETOR.Data.Convert.ToDecimal(paymentAmt) / CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["ToDebtorRate"]) * CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["ToHomeRate"]);
                
					normalPaymentDataRow.BeginEdit();
					if (normalPaymentDataRow["ChequeNo"] != System.DBNull.Value)
					{
                        // The cheque text is ChequeNo followed by a currency symbol and a
                        // formatted amount in parentheses. It uses the local symbol with
                        // LocalChequeAmt when IsInLocalCurrency is set, and the cheque's own
                        // currency with ChequeAmt otherwise. A null ChequeNo leaves the text
                        // empty.
                        chequeDetail = normalPaymentDataRow["ChequeNo"].ToString() + " (";
                        if (this.IsInLocalCurrency)
                            chequeDetail = chequeDetail + CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["LocalChequeAmt"])) + ")";
                        else
                            chequeDetail = chequeDetail + normalPaymentDataRow["ChequeCurrencySymbol"].ToString() + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["ChequeAmt"])) + ")";
					}
					normalPaymentDataRow["ChequeNo"] = chequeDetail;
					normalPaymentDataRow["PaymentAmt"] = paymentAmt;
					normalPaymentDataRow["LocalPaymentAmt"] = localPaymentAmt;
					// Prepayment is PaymentAmt minus KnockOffAmt minus RefundAmt; for example,
					// 1000 - 600 - 100 = 300. The local figure converts each term with the same
					// two rates. These edits change the NormalPaymentDB row, which is then
					// imported.
					normalPaymentDataRow["PrePayment"] = CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["PaymentAmt"]) - CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["KnockOffAmt"]) - CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["RefundAmt"]);
					normalPaymentDataRow["LocalPrepayment"] = localPaymentAmt - CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["KnockOffAmt"]) / CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["ToDebtorRate"]) * CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["ToHomeRate"]) - CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["RefundAmt"]) / CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["ToDebtorRate"]) * CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["ToHomeRate"]);
					normalPaymentDataRow.EndEdit();
					this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].ImportRow(normalPaymentDataRow.Row);
				}
				else
				{
					// Later rows for the same DocKey only add cheque text, because Compute already
					// summed their amounts.
					if (normalPaymentDataRow["ChequeNo"] != System.DBNull.Value)
					{
                        chequeDetail = ", " + normalPaymentDataRow["ChequeNo"].ToString() + " (";
                        if (this.IsInLocalCurrency)
                            chequeDetail = chequeDetail + CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["LocalChequeAmt"])) + ")";
                        else
                            chequeDetail = chequeDetail + normalPaymentDataRow["ChequeCurrencySymbol"].ToString() + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(normalPaymentDataRow["ChequeAmt"])) + ")";

						// Substring(1) drops the leading comma, so the appended text starts with a
						// space and the result reads like "C1 (...) C2 (...)".
						if (chequeDetail.Length > 0)
							chequeDetail = chequeDetail.Substring(1);

						importCheck.BeginEdit();
						importCheck["ChequeNo"] = importCheck["ChequeNo"] + chequeDetail;
						importCheck.EndEdit();
					}
				}
			}
		}

		/// <summary>
		/// Merges NormalPaymentDB rows into NormalPaymentTemp by DocKey without recomputing
		/// amounts. The first row of a DocKey is imported, and later rows only contribute cheque
		/// text.
		/// </summary>
		private void ProcessNormalPayment()
		{
			QueryNormalPayment();
         
			DataTable normalPaymentTempTable = this.myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].Clone();
			DataColumn[] primaryKeyColumn = new DataColumn[1] {normalPaymentTempTable.Columns["DocKey"]};
			normalPaymentTempTable.PrimaryKey = primaryKeyColumn;
			normalPaymentTempTable.TableName = NORMALPAYMENTTEMPTABLENAME;
			this.myResultDataSet.Tables.Add(normalPaymentTempTable);
			for (int i = 0; i < this.myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].Rows.Count; i++)
			{
				DataRow normalPaymentRow = this.myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].Rows[i];
				DataRow importCheck = this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Rows.Find(normalPaymentRow["DocKey"]);

				string chequeDetail = string.Empty;

				if (importCheck != null)
				{
					if (normalPaymentRow["ChequeNo"] != System.DBNull.Value)
					{
						// If the stored row already has cheque text, the new cheque is appended
						// after ", "; otherwise it becomes the first entry. A later row with a
						// null ChequeNo changes nothing.
						if (importCheck["ChequeNo"] != System.DBNull.Value)
						{
                            chequeDetail = ", " + normalPaymentRow["ChequeNo"].ToString() + " (";
                            if (this.IsInLocalCurrency)
                                chequeDetail = chequeDetail + CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(normalPaymentRow["LocalChequeAmt"])) + ")";
                            else
                                chequeDetail = chequeDetail + normalPaymentRow["ChequeCurrencySymbol"].ToString() + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(normalPaymentRow["ChequeAmt"])) + ")";
                            importCheck.BeginEdit();
                            importCheck["ChequeNo"] = importCheck["ChequeNo"] + chequeDetail;
                            importCheck.EndEdit();
						}
						else
						{
                            chequeDetail = normalPaymentRow["ChequeNo"].ToString() + " (";
                            if (this.IsInLocalCurrency)
                                chequeDetail = chequeDetail + CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(normalPaymentRow["LocalChequeAmt"])) + ")";
                            else
                                chequeDetail = chequeDetail + normalPaymentRow["ChequeCurrencySymbol"].ToString() + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(normalPaymentRow["ChequeAmt"])) + ")";
                            importCheck.BeginEdit();
							importCheck["ChequeNo"] = chequeDetail;
							importCheck.EndEdit();
						}
					}
				}
				else
				{
					// The first row of a DocKey has its ChequeNo rewritten inside NormalPaymentDB
					// before import; a null ChequeNo is imported unchanged.
					if (normalPaymentRow["ChequeNo"] != System.DBNull.Value)
					{
                        chequeDetail = normalPaymentRow["ChequeNo"].ToString() + " (";
                        if (this.IsInLocalCurrency)
                            chequeDetail = chequeDetail + CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(normalPaymentRow["LocalChequeAmt"])) + ")";
                        else
                            chequeDetail = chequeDetail + normalPaymentRow["ChequeCurrencySymbol"].ToString() + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(normalPaymentRow["ChequeAmt"])) + ")";
                        normalPaymentRow.BeginEdit();
						normalPaymentRow["ChequeNo"] = chequeDetail;
						normalPaymentRow.EndEdit();

					}
					this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].ImportRow(normalPaymentRow);
				}	
			}
		}

		private void ProcessNormalInvoice()
		{
            this.QueryNormalInvoice();
		}

		/// <summary>
		/// Folds RChqPayment rows into NormalPaymentTemp under the key -DocKey-1; for example, 7
		/// becomes -8 and 0 becomes -1. A non-negative DocKey therefore never matches a
		/// non-negative normal payment key already in the table.
		/// </summary>
		private void ProcessRCHQPayment()
		{
			QueryRCHQPayment();
			
			// In normal-payment mode the temp table already exists; otherwise it is created here
			// from the RChqPayment schema, with DocKey as its primary key.
			if (!this.myResultDataSet.Tables.Contains(NORMALPAYMENTTEMPTABLENAME))
			{
				DataTable normalPaymentTempTable = this.myResultDataSet.Tables[RCHQPAYMENTTABLENAME].Clone();
				DataColumn[] primaryKeyColumn = new DataColumn[1] {normalPaymentTempTable.Columns["DocKey"]};
				normalPaymentTempTable.PrimaryKey = primaryKeyColumn;
				normalPaymentTempTable.TableName = NORMALPAYMENTTEMPTABLENAME;
				this.myResultDataSet.Tables.Add(normalPaymentTempTable);
			}
			
			DataRow rchqPaymentRow;
			for (int i = 0; i < this.myResultDataSet.Tables[RCHQPAYMENTTABLENAME].Rows.Count; i++)
			{
				rchqPaymentRow = this.myResultDataSet.Tables[RCHQPAYMENTTABLENAME].Rows[i];
				DataRow importCheck = this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Rows.Find(CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["DocKey"]) * -1 - 1);

				string chequeDetail;
				// A row with the mapped key exists when an earlier RCHQ row had the same DocKey.
				// Amounts are added, so 200 then 300 give a PaymentAmt of 500; PrePayment is set
				// equal to the new PaymentAmt, while LocalPrePayment is summed. In local currency
				// the cheque amount shown comes from LocalPrePayment.
				if (importCheck != null)
				{
					importCheck.BeginEdit();
					importCheck["PaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(importCheck["PaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["PaymentAmt"]);
					importCheck["PrePayment"] = importCheck["PaymentAmt"];
					importCheck["LocalPaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(importCheck["LocalPaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["LocalPaymentAmt"]);
					importCheck["LocalPrePayment"] = CYDETOR.Data.Convert.ToDecimal(importCheck["LocalPrePayment"]) + CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["LocalPrePayment"]);
					if (rchqPaymentRow["ChequeNo"] != System.DBNull.Value)
					{
						if (importCheck["ChequeNo"] != System.DBNull.Value)
						{
                            chequeDetail = ", " + rchqPaymentRow["ChequeNo"].ToString() + " (";
                            if (this.IsInLocalCurrency)
                                chequeDetail = chequeDetail + CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["LocalPrePayment"])) + ")";
                            else
                                chequeDetail = chequeDetail + rchqPaymentRow["CurrencySymbol"].ToString() + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["ChequeAmt"])) + ")";
							importCheck["ChequeNo"] = importCheck["ChequeNo"] + chequeDetail;
						}
						else
						{
                            chequeDetail = rchqPaymentRow["ChequeNo"].ToString() + " (";
                            if (this.IsInLocalCurrency)
                                chequeDetail = chequeDetail + CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["LocalPrePayment"])) + ")";
                            else
                                chequeDetail = chequeDetail + rchqPaymentRow["CurrencySymbol"].ToString() + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["ChequeAmt"])) + ")";
							importCheck["ChequeNo"] = chequeDetail;
						}
					}
					importCheck.EndEdit();
				}
				else
				{
					// The DocKey is rewritten to the mapped key inside RChqPayment itself before
					// import, so that table keeps the negative key afterwards.
					rchqPaymentRow.BeginEdit();
					rchqPaymentRow["DocKey"] = CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["DocKey"]) * -1 - 1;
					if (rchqPaymentRow["ChequeNo"] != System.DBNull.Value)
					{
                        chequeDetail = rchqPaymentRow["ChequeNo"].ToString() + " (";
                        if (this.IsInLocalCurrency)
                            chequeDetail = chequeDetail + CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["LocalPrePayment"])) + ")";
                        else
                            chequeDetail = chequeDetail + rchqPaymentRow["CurrencySymbol"].ToString() + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(rchqPaymentRow["ChequeAmt"])) + ")";
						rchqPaymentRow["ChequeNo"] = chequeDetail;
					}
					rchqPaymentRow.EndEdit();
					this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].ImportRow(rchqPaymentRow);
				}
			}
		}

		/// <summary>
		/// Hooks that fill the raw tables. The callers read NormalPaymentDB after
		/// QueryNormalPayment or QueryReceivedPayment, and RChqPayment after QueryRCHQPayment;
		/// ShowGroupCompany and ParentChildConstraint read NormalInvoice.
		/// </summary>
		protected virtual void QueryNormalPayment()
		{			
		}

		protected virtual void QueryReceivedPayment()
		{			
		}

		protected virtual void QueryNormalInvoice()
		{		
		}

		protected virtual void QueryRCHQPayment()
		{		
		}

		/// <summary>
		/// Adds four nullable decimal total columns to MasterDebtor. Each debtor's totals are
		/// filled from the NormalPaymentTemp rows whose DebtorCode equals its AccNo; for example,
		/// rows with PrePayment 100 and 50 give 150, and a debtor with no rows gets zeros. In group
		/// mode, ShowGroupCompany later replaces these totals for group accounts.
		/// </summary>
		private void CalculateAmount()
		{
			this.AddColumn("Prepayment", "System.Decimal", true, MASTERDEBTORTABLENAME);
			this.AddColumn("PaymentAmt", "System.Decimal", true, MASTERDEBTORTABLENAME);
			this.AddColumn("LocalPrepayment", "System.Decimal", true, MASTERDEBTORTABLENAME);
			this.AddColumn("LocalPaymentAmt", "System.Decimal", true, MASTERDEBTORTABLENAME);
			this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].AcceptChanges();
			this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].DefaultView.Sort = "DebtorCode";

			for (int i = 0; i < this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Count; i++)
			{
				DataRow masterDebtor = this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i];
				DataRow[] masterNormalPayment = this.myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(masterDebtor["AccNo"].ToString()) + "'");
				decimal masterPrepayment;
				masterPrepayment = 0;
				decimal masterPaymentAMt;
				masterPaymentAMt = 0;
				decimal masterLocalPrepayment;
				masterLocalPrepayment = 0;
				decimal masterLocalPaymentAmt;
				masterLocalPaymentAmt = 0;

				for (int j = 0; j < masterNormalPayment.Length; j++)
				{
					masterPrepayment = masterPrepayment + CYDETOR.Data.Convert.ToDecimal(masterNormalPayment[j]["PrePayment"]);
					masterPaymentAMt = masterPaymentAMt + CYDETOR.Data.Convert.ToDecimal(masterNormalPayment[j]["PaymentAmt"]);
					masterLocalPrepayment = masterLocalPrepayment + CYDETOR.Data.Convert.ToDecimal(masterNormalPayment[j]["LocalPrePayment"]);
					masterLocalPaymentAmt = masterLocalPaymentAmt + CYDETOR.Data.Convert.ToDecimal(masterNormalPayment[j]["LocalPaymentAmt"]);
				}

				masterDebtor.BeginEdit();
				masterDebtor["Prepayment"] = masterPrepayment;
				masterDebtor["PaymentAmt"] = masterPaymentAMt;
				masterDebtor["LocalPrepayment"] = masterLocalPrepayment;
				masterDebtor["LocalPaymentAmt"] = masterLocalPaymentAmt;
				masterDebtor.EndEdit();
			}
		}

		//this method calculate average age of normal payment debtor			
		private void CalculateAge()
		{
			// For each MasterDebtor row, averages Age and PaymentDays over every invoice reached
			// through its payments; for example, ages 10, 20 and 30 give 20. Rows with no invoices
			// keep DBNull in both columns.
			this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns.Add("AverageAge", typeof(decimal));
			this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns.Add("AveragePaymentDays", typeof(decimal));
			for (int i = 0; i < this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Count; i++)
			{
				DataRow masterRow = this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i];
				decimal totalAge;
				totalAge = 0;
				decimal totalPaymentDay;
				totalPaymentDay = 0;
				int totalRowCount = 0;

				// The child rows come from the relations that CreateRelation builds, so this step
				// must run after it.
				foreach (DataRow detailRow in masterRow.GetChildRows("MasterDetailRelation"))
				{
					DataRow[] subDetailRows = detailRow.GetChildRows("DetailSubdetailRelation");
					totalRowCount = totalRowCount + subDetailRows.Length;
					for (int j = 0; j < subDetailRows.Length; j++)
					{
						totalAge = totalAge + CYDETOR.Data.Convert.ToDecimal(subDetailRows[j]["Age"]);
						totalPaymentDay = totalPaymentDay + CYDETOR.Data.Convert.ToDecimal(subDetailRows[j]["PaymentDays"]);
					}
				}
				// The zero check avoids a division by zero for debtors whose payments knocked off
				// no invoices.
				if (totalRowCount != 0)
				{
					masterRow.BeginEdit();
					masterRow["AverageAge"] = (decimal)(totalAge / totalRowCount);
					masterRow["AveragePaymentDays"] = (decimal)(totalPaymentDay / totalRowCount);
					masterRow.EndEdit();
				}
			}
			// Commits the new average values so the returned table carries no pending changes.
			this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].AcceptChanges();
		}
	}
}
