/*
 * Stores gift records in the GiftRule table and posts their tax to the general ledger as journal
 * entries. Create builds the SQL-backed subclass and attaches the fiscal year, tax type and GST
 * setting helpers that later calls share. NewGift, EditGift and ViewGift load a one-row DataTable,
 * hook MasterTableColumn_ColumnChanged so rates and converted totals follow edits, and wrap the
 * table in a GiftRuleEntity. SaveGift and DeleteGift run document-order and fiscal-year checks and
 * then call the overridable SaveData and DeleteData. UpdateJournalEntry compares yearly per-name
 * totals with a threshold of 500 to decide whether PostToJE creates, edits or cancels the linked
 * journal entry. ProcessData fills in the document number and the user and time stamps.
 */
using System;
using System.Text;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GiftRule
{
	public class GiftRuleCommand
	{
		protected DBSetting myDBSetting;
		protected FiscalYear myFiscalYear;

        /// <summary>
        /// Static, so one instance is shared by every command and every database setting; it is
        /// built on the first read of DataSetUpdate.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;

        private TaxType myTaxType;

		private GSTSettingCommand myGSTSettingCommand;

        /// <summary>
        /// Tax code passed to GSTHelper.GetChangeDefaultTaxType when PostToJE sets the debit line's
        /// tax type.
        /// </summary>
        private const string myTaxCode = "DS";

		/// <summary>
		/// Only SQL Server settings are supported; for any other server type
		/// ThrowServerTypeNotSupportedException is called. The helpers are assigned after
		/// construction and stay fixed for the command's lifetime.
		/// </summary>
		public static GiftRuleCommand Create(DBSetting dbSetting)
		{
			GiftRuleCommand gift = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				gift = new GiftCommandSQL();
			}
			else 
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			gift.myDBSetting = dbSetting;
			gift.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
			gift.myTaxType = TaxType.Create(dbSetting);
			gift.myGSTSettingCommand = GSTSettingCommand.Create(dbSetting);
			return gift;
		}

        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }

		public FiscalYear FiscalYear
		{
			get { return myFiscalYear; }
		}

        /// <summary>
        /// The table comes from LoadGiftTable(-1), and the single row added here is the one the
        /// returned entity edits.
        /// </summary>
        public GiftRuleEntity NewGift()
        {
            DataTable gifts = LoadGiftTable(-1);
            DataRow row = gifts.NewRow();
            // The key is taken from the registry counter when the gift is created, not when it is
            // saved.
            row["DocKey"] = DBRegistry.Create(myDBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            // Placeholder that ProcessData recognises and replaces with the next number in the GI
            // series.
            row["DocNo"] = "<<New>>";
            row["DocDate"] = Application.SystemDate;
            row["Name"] = "";

            string localCurrencyCode = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
            string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
            row["CurrencyCode"] = localCurrencyCode;
            // A new gift starts in local currency, so the home rate is 1 and only the
            // local-to-tax-base rate is looked up for the document date.
            row["CurrencyRate"] = 1;
            row["ToTaxCurrencyRate"] = Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(localCurrencyCode, taxBaseCurrencyCode, Convert.ToDateTime(row["DocDate"]));
            row["GiftTotalAmount"] = 0;
            row["GiftTotalHomeAmount"] = 0;
            row["TaxCurrencyGiftTotalAmount"] = 0;

            row["CreatedUserID"] = "";
            row["CreatedTimeStamp"] = DateTime.Now;
            row["LastModifiedUserID"] = "";
            row["LastModified"] = DateTime.Now;

            gifts.Rows.Add(row);

            // The handler is attached after the defaults are set, so filling them in triggers no
            // rate recalculation.
            gifts.ColumnChanged += new DataColumnChangeEventHandler(MasterTableColumn_ColumnChanged);
            return new GiftRuleEntity(myDBSetting, gifts, this, Action.New);
        }

		/// <summary>
		/// CheckTransactionDate runs on the stored document date before the entity is built. The
		/// edit is refused when IsLatestDocumentByCreatedTime is false. That method returns false
		/// in this class, so edits go through only in a subclass that overrides it. Rows[0]
		/// requires the loaded table to contain a row.
		/// </summary>
		public GiftRuleEntity EditGift(long docKey)
		{
			DataTable gifts = LoadGiftTable(docKey);
			FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(Convert.ToDateTime(gifts.Rows[0]["DocDate"]), "Gift", myDBSetting);
			GiftRuleEntity entity = new GiftRuleEntity(myDBSetting, gifts, this, Action.Edit);
			if (entity != null)
			{
				if (!IsLatestDocumentByCreatedTime(entity))
				{
					throw new AppException(Localizer.GetString(GiftRuleStringId.OnlyLatestDocAllowedEdit, entity.Name));
				}
			}
			gifts.ColumnChanged += new DataColumnChangeEventHandler(MasterTableColumn_ColumnChanged);
			return entity;
		}

		public GiftRuleEntity ViewGift(long docKey)
		{
			DataTable gifts = LoadGiftTable(docKey);
			gifts.ColumnChanged += new DataColumnChangeEventHandler(MasterTableColumn_ColumnChanged);
			return new GiftRuleEntity(myDBSetting, gifts, this, Action.View);
		}

		/// <summary>
		/// A null entity is treated as a concurrency failure. docDate is passed by ref so the check
		/// can return the date quoted in the error; if the check leaves it unset, it keeps
		/// DateTime's default value.
		/// </summary>
		public void SaveGift(GiftRuleEntity giftEntity)
		{
			if (giftEntity == null)
			{
				throw new DBConcurrencyException();
			}
			DateTime docDate = new DateTime();
			if (giftEntity != null)
			{
				if (!IsLatestDocumentByDocDate(giftEntity, ref docDate))
				{
					throw new AppException(Localizer.GetString(GiftRuleStringId.OnlyLatestDocAllowedCreated, GeneralSetting.GetOrCreate(myDBSetting).FormatDate(docDate), giftEntity.Name));
				}
			}
			SaveData(giftEntity);
		}

		/// <summary>
		/// The gift is loaded through ViewGift, so the recalculation handler is attached before the
		/// fiscal-year and latest-document checks run.
		/// </summary>
		public void DeleteGift(long docKey)
		{
			GiftRuleEntity entity = ViewGift(docKey);
			if (entity == null)
			{
				throw new DBConcurrencyException();
			}
            FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(entity.DocDate, "GiftRule", myDBSetting);
			if (entity != null)
			{
				if (!IsLatestDocumentByCreatedTime(entity))
				{
					throw new AppException(Localizer.GetString(GiftRuleStringId.OnlyLatestDocAllowedDelete, entity.Name));
				}
        	}
			DeleteData(entity);
		}

		/// <summary>
		/// A negative key from DocumentHelper means there is no such document, so null is returned
		/// instead of loading one; the other three navigation methods follow the same rule.
		/// </summary>
		public GiftRuleEntity ViewFirst()
		{
			long docKey = DocumentHelper.GetFirstDocumentKey(myDBSetting, "GiftRule");
			if (docKey < 0)
			{
				return null;
			}
			return ViewGift(docKey);
		}

		public GiftRuleEntity ViewLast()
		{
			long docKey = DocumentHelper.GetLastDocumentKey(myDBSetting, "GiftRule");
			if (docKey < 0)
			{
				return null;
			}
			return ViewGift(docKey);
		}

		/// <summary>
		/// docNo is the number of the document currently shown; DocumentHelper finds its neighbour
		/// relative to it.
		/// </summary>
		public GiftRuleEntity ViewNext(string docNo)
		{
			long docKey = DocumentHelper.GetNextDocumentKey(myDBSetting, "GiftRule", docNo);
			if (docKey < 0)
			{
				return null;
			}
			return ViewGift(docKey);
		}

		public GiftRuleEntity ViewPrev(string docNo)
		{
			long docKey = DocumentHelper.GetPrevDocumentKey(myDBSetting, "GiftRule", docNo);
			if (docKey < 0)
			{
				return null;
			}
			return ViewGift(docKey);
		}

		/// <summary>
		/// Returns false in this class, which makes EditGift and DeleteGift throw unless a subclass
		/// overrides it.
		/// </summary>
		internal virtual bool IsLatestDocumentByCreatedTime(GiftRuleEntity giftEntity)
		{
			return false;
		}

		/// <summary>
		/// Returns false in this class, so SaveGift throws before SaveData unless a subclass
		/// overrides it.
		/// </summary>
		internal virtual bool IsLatestDocumentByDocDate(GiftRuleEntity giftEntity, ref DateTime docDate)
		{
			return false;
		}

        /// <summary>
        /// Returns false in this class, which sends PostToJE down the branch that posts only this
        /// document's own tax-currency amount.
        /// </summary>
        internal virtual bool IsFirstTimePost(GiftRuleEntity giftEntity)
        {
            return false;
        }

		/// <summary>
		/// The other documents' yearly total, minus their portion dated before ActualDataStartDate,
		/// plus this document's amount. Example: others 800 with 300 before the start and this
		/// document 100; 300 is below 500, so it counts as 0 and the result is 800 - 0 + 100 = 900.
		/// If 600 fell before the start, the result would be 800 - 600 + 100 = 300.
		/// </summary>
		internal decimal GetYearlyTotalAmountFromActualStartDate(GiftRuleEntity giftEntity)
		{
            return GetYearlyTotalAmountOtherDoc(giftEntity) - GetYearlyEffectiveTotalAmountBeforeActualStartDate(giftEntity) + giftEntity.TaxCurrencyGiftTotalAmount;
		}

        /// <summary>
        /// Other documents' yearly total plus this document's TaxCurrencyGiftTotalAmount, with
        /// nothing removed for dates before ActualDataStartDate; UpdateJournalEntry compares this
        /// value with 500.
        /// </summary>
        internal decimal GetYearlyTotalAmountFromFiscalYearStartDate(GiftRuleEntity giftEntity)
        {
            return GetYearlyTotalAmountOtherDoc(giftEntity) + giftEntity.TaxCurrencyGiftTotalAmount;
        }

		/// <summary>
		/// Sums TaxCurrencyGiftTotalAmount for other documents with the same Name, dated from the
		/// start of this document's fiscal year up to but not including ActualDataStartDate, and
		/// created before this document. NULL amounts count as 0.
		/// </summary>
		private decimal GetYearlyEffectiveTotalAmountBeforeActualStartDate(GiftRuleEntity giftEntity)
		{
			DateTime actualDataEndDate = myFiscalYear.GetStartDateOfThisFiscalYear(giftEntity.DocDate);
			DateTime actualDataStartDate = myFiscalYear.ActualDataStartDate;
			decimal yearlyEffectiveTotalAmountBeforeActualStartDate = Convert.ToDecimal(
					myDBSetting.ExecuteScalar(
					"SELECT SUM(COALESCE(TaxCurrencyGiftTotalAmount,0)) FROM GiftRule WHERE Name = ? AND DocKey <> ? AND DocDate >= ? AND DocDate < ? AND CreatedTimeStamp < ?",
					giftEntity.Name, giftEntity.DocKey, actualDataEndDate, actualDataStartDate, giftEntity.CreatedTimeStamp));
			// A sum strictly below 500 becomes 0; a sum of exactly 500 or more is returned
			// unchanged.
			if (yearlyEffectiveTotalAmountBeforeActualStartDate < new decimal(500))
			{
				return 0;
			}
			return yearlyEffectiveTotalAmountBeforeActualStartDate;
		}

		protected internal void DeleteJournalEntry(DBSetting dbSetting, long jeDocKey)
		{
			CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting).Delete(jeDocKey);
		}

		/// <summary>
		/// With no linked entry (JEDocKey 0), a fiscal-year total over 500 and a document dated on
		/// or after ActualDataStartDate, a new entry is posted. With a linked entry, a total over
		/// 500 re-posts only if the row is Modified, and a total of 500 or less cancels the entry.
		/// Example: a linked gift whose total drops to exactly 500 is cancelled. The amount
		/// actually posted is the total from the actual start date.
		/// </summary>
		protected internal void UpdateJournalEntry(DBSetting dbSetting, GiftRuleEntity giftEntity)
		{
			decimal yearlyTotalAmountFromFiscalYearStartDate = GetYearlyTotalAmountFromFiscalYearStartDate(giftEntity);
			decimal yearlyTotalAmountFromActualStartDate = GetYearlyTotalAmountFromActualStartDate(giftEntity);

			if (giftEntity.JEDocKey == 0 && yearlyTotalAmountFromFiscalYearStartDate > new decimal(500) && giftEntity.DocDate >= myFiscalYear.ActualDataStartDate)
			{
				PostToJE(dbSetting, giftEntity, Action.New, yearlyTotalAmountFromActualStartDate);
			}
			else if (giftEntity.JEDocKey != 0)
			{			
				if (yearlyTotalAmountFromFiscalYearStartDate > new decimal(500))
				{
					if (giftEntity.Row.RowState == DataRowState.Modified)
					{
						PostToJE(dbSetting, giftEntity, Action.Edit, yearlyTotalAmountFromActualStartDate);
					}
				}
				else
				{
					PostToJE(dbSetting, giftEntity, Action.Cancel, yearlyTotalAmountFromActualStartDate);
				}
			}
		}

		/// <summary>
		/// Writes one line per column and skips DocKey, JEDocKey and JEDocNo. Known columns get
		/// localized labels; any other column uses its raw name. For a Modified row, only changed
		/// columns appear, as "label: old To new". In any other row state every column appears as
		/// "label: value".
		/// </summary>
		protected internal string GenerateAuditTrailEventMessage(DBSetting dbSetting, DataRow row)
		{
			StringBuilder result = new StringBuilder();
			GeneralSetting generalSettingObj = GeneralSetting.GetOrCreate(dbSetting);

			foreach (DataColumn column in row.Table.Columns)
			{
				if (column.ColumnName != "DocKey" && column.ColumnName != "JEDocKey"  && column.ColumnName != "JEDocNo" )
				{
					string fieldName;
					if (column.ColumnName == "DocNo")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.DocNo);
					}
					else if (column.ColumnName == "DocDate")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.DocDate);
					}
					else if (column.ColumnName == "ICNo")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.ICNoORBusinessRegNo);
                    }
					else if (column.ColumnName == "Address1")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.Address) + " 1";
					}
					else if (column.ColumnName == "Address2")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.Address) + " 2";
					}
					else if (column.ColumnName == "Address3")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.Address) + " 3";
					}
					else if (column.ColumnName == "Address4")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.Address) + " 4";
					}
					else if (column.ColumnName == "Name")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.Name);
					}
					else if (column.ColumnName == "GiftDescription")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.GiftDescription);
					}
					else if (column.ColumnName == "CurrencyCode")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.CurrencyCode);
					}
					else if (column.ColumnName == "GiftTotalAmount")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.GiftTotalAmount);
					}
					else if (column.ColumnName == "CurrencyRate")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.CurrencyRate);
					}
					else if (column.ColumnName == "ToTaxCurrencyRate")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.ToTaxCurrencyRate);
					}
					else if (column.ColumnName == "TaxCurrencyGiftTotalAmount")
					{
						fieldName = Localizer.GetString(GiftRuleStringId.TaxCurrencyGiftTotalAmount);
					}
                    else if (column.ColumnName == "Phone")
                    {
                        fieldName = Localizer.GetString(GiftRuleStringId.Phone);
                    }
                    else if (column.ColumnName == "EmailAddress")
                    {
                        fieldName = Localizer.GetString(GiftRuleStringId.EmailAddress);
                    }
					else
					{
						fieldName = column.ColumnName;
					}

					// A row with no Original version, such as a newly added row, is compared
					// against DBNull.
					object originalValue = row.HasVersion(DataRowVersion.Original) ? row[column, DataRowVersion.Original] : DBNull.Value;
					object newValue = row[column];

					// DocDate and GiftTotalAmount are formatted before the comparison, so a change
					// that formats to the same text is not reported.
					if (column.ColumnName == "DocDate")
					{
						if (originalValue != DBNull.Value)
						{
							originalValue = generalSettingObj.FormatDate(Convert.ToDateTime(originalValue));
						}
						if (newValue != DBNull.Value)
						{
							newValue = generalSettingObj.FormatDate(Convert.ToDateTime(newValue));
						}
					}
					else if (column.ColumnName == "GiftTotalAmount")
					{
						if (originalValue != DBNull.Value)
						{
							originalValue = DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(Convert.ToDecimal(originalValue));
						}
						if (newValue != DBNull.Value)
						{
							newValue = DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(Convert.ToDecimal(newValue));
						}
					}

					if (row.RowState == DataRowState.Modified)
					{
						// Equals compares the boxed values: formatted dates and amounts as
						// strings, other columns by their stored type.
						if (!originalValue.Equals(newValue))
						{
							result.AppendLine(fieldName + ": " + originalValue + " " + Localizer.GetString(GiftRuleStringId.To) + " " + newValue);
						}
					}
					else
					{
						result.AppendLine(fieldName + ": " + newValue);
					}
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// The &lt;&lt;New&gt;&gt; placeholder is replaced using the entity's number format and
		/// date. Created user and time are set only for new entities, while the last-modified
		/// fields are refreshed on every call.
		/// </summary>
		protected internal void ProcessData(DBSetting dbSetting, GiftRuleEntity giftEntity)
		{
			if (giftEntity.DocNo == "<<New>>")
			{
				Document.Document document = Document.Document.CreateDocument(dbSetting);
                giftEntity.DocNo = document.IncreaseNextNumber("GI", giftEntity.DocNoFormatName, giftEntity.DocDate);
			}

			if (giftEntity.Action == Action.New)
			{
                giftEntity.Row["CreatedUserID"] = UserAuthentication.GetOrCreate(dbSetting).LoginUserID;
				giftEntity.Row["CreatedTimeStamp"] = DateTime.Now;
			}

			giftEntity.Row["LastModified"] = DateTime.Now;
            giftEntity.Row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(dbSetting).LoginUserID;
		}

		/// <summary>
		/// A change to CurrencyCode or DocDate re-reads both rates for the document date. A change
		/// to either rate or to GiftTotalAmount recomputes TaxCurrencyGiftTotalAmount =
		/// round(amount × tax rate) and GiftTotalHomeAmount = round(amount × rate). The rate
		/// assignments raise ColumnChanged again, so a currency or date change carries through to
		/// the totals.
		/// </summary>
		private void MasterTableColumn_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
            string taxBaseCurrencyCode = "";
            string localCurrencyCode = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;

            // If the registry read throws or returns an empty string, the tax base falls back to
            // the local currency.
            try
            {
                taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = localCurrencyCode;
            }

			e.Row.BeginEdit();
            if (e.Column.ColumnName == "CurrencyCode" || e.Column.ColumnName == "DocDate")
			{
				string currencyCode = e.Row["CurrencyCode"].ToString();
                decimal rate = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrencyRate(Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(currencyCode, localCurrencyCode, Convert.ToDateTime(e.Row["DocDate"])));
                decimal toTaxRate = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrencyRate(Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(currencyCode, taxBaseCurrencyCode, Convert.ToDateTime(e.Row["DocDate"])));

                e.Row["CurrencyRate"] = rate;
                e.Row["ToTaxCurrencyRate"] = toTaxRate;
			}
            else if (e.Column.ColumnName == "ToTaxCurrencyRate" || e.Column.ColumnName == "CurrencyRate" || e.Column.ColumnName == "GiftTotalAmount")
			{
                // When the tax base currency is the local currency, the two rates are kept equal:
                // whichever rate was edited is copied to the other. The copy raises the event
                // again, which then finds the rates equal and stops.
                if (taxBaseCurrencyCode == localCurrencyCode)
                {
                    if (!e.Row["ToTaxCurrencyRate"].Equals(e.Row["CurrencyRate"]))
                    {
                        if (e.Column.ColumnName == "ToTaxCurrencyRate")
                        {
                            e.Row["CurrencyRate"] = e.Row["ToTaxCurrencyRate"];
                        }
                        else if (e.Column.ColumnName == "CurrencyRate")
                        {
                            e.Row["ToTaxCurrencyRate"] = e.Row["CurrencyRate"];
                        }
                    }
                }
                // Both rates are rounded again before multiplying. Example: an amount of 100 at a
                // rate of 4.2 gives a home total of 420 after RoundCurrency.
                decimal giftTotalAmount = Convert.ToDecimal(e.Row["GiftTotalAmount"]);
                decimal toTaxRate = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrencyRate(Convert.ToDecimal(e.Row["ToTaxCurrencyRate"]));
                decimal rate = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrencyRate(Convert.ToDecimal(e.Row["CurrencyRate"]));

                decimal taxGst = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(giftTotalAmount * toTaxRate);
                decimal homeTotal = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(giftTotalAmount * rate);
                e.Row["TaxCurrencyGiftTotalAmount"] = taxGst;
                e.Row["GiftTotalHomeAmount"] = homeTotal;
			}
			e.Row.EndEdit();
		}

		/// <summary>
		/// Validates the two GST gift accounts, then creates, edits or cancels the journal entry
		/// linked to the gift and saves it with GL and tax posting switched on. The debit line
		/// carries the taxable amount and the name, and the credit line's DR copies the debit
		/// line's TaxCR.
		/// </summary>
		private void PostToJE(DBSetting dbSetting, GiftRuleEntity entity, Action action, decimal yearlyTotalAmountFromActualStartDate)
		{
			CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(dbSetting);
			DataTable abnormalParentAccTable = new DataTable();
			abnormalParentAccTable.Columns.Add("AccNo", typeof(string));

			string debitAccNo = myGSTSettingCommand.GetGSTSettingInString(GSTSettingName.GiftRuleGSTSalesAccNo);
			abnormalParentAccTable.Rows.Add(debitAccNo);

			// An account is rejected when its setting is empty or when GetAbnormalAccountRows
			// returns any row for it.
			DataRow[] abnormalRows = gl.GetAbnormalAccountRows(abnormalParentAccTable.Select(String.Format("AccNo = '{0}'", debitAccNo)), "AccNo");
			if (debitAccNo.Length == 0 || (abnormalRows != null && abnormalRows.Length != 0))
			{
				throw new ApplicationException(Localizer.GetString(GiftRuleStringId.ErrorMsg_MaintainGiftRuleSaleAccNo));
			}

			string creditAccNo = myGSTSettingCommand.GetGSTSettingInString(GSTSettingName.GiftRuleGSTAccNo);
			abnormalParentAccTable.Rows.Add(creditAccNo);

			// The credit account joins the same table, but the Select filter limits this check to
			// the credit account alone.
			abnormalRows = gl.GetAbnormalAccountRows(abnormalParentAccTable.Select(String.Format("AccNo = '{0}'", creditAccNo)), "AccNo");
			if (creditAccNo.ToString().Length == 0 || (abnormalRows != null && abnormalRows.Length != 0))
			{
				throw new ApplicationException(Localizer.GetString(GiftRuleStringId.ErrorMsg_MaintainGiftRuleAccNo));
			}

			TelroNex.GL.JournalEntry.JournalEntryCommand jeCommand = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
			CYDETOR.TelroNex.GL.JournalEntry.JournalEntry je = null;

			if (action == Action.New)//new
			{
                GSTSettingCommand gs = GSTSettingCommand.Create(dbSetting);

				je = jeCommand.AddNew();
                je.DocNoFormatName = gs.GetGSTSettingInString(GSTSettingName.GSTGiftRuleDocNoFormat);
				je.DocDate = entity.DocDate;
				je.Description = Localizer.GetString(GiftRuleStringId.Msg_PostedFrom_Doc, entity.DocNo);
				je.SourceKey = entity.DocKey;
				je.SourceType = "GI";

                string taxBaseCurrencyCode = "";
                try
                {
                    taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
                }
                catch
                {
                }

                if (taxBaseCurrencyCode.Length == 0)
                {
                    taxBaseCurrencyCode = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
                }

				je.CurrencyCode = taxBaseCurrencyCode;
				// Dividing the document-to-home rate by the document-to-tax-base rate gives a
				// tax-base-to-home rate, e.g. 4.2 / 1.05 = 4. A ToTaxCurrencyRate of 0 makes the
				// decimal division throw DivideByZeroException.
				je.CurrencyRate = entity.CurrencyRate / entity.ToTaxCurrencyRate;

				TelroNex.GL.JournalEntry.JournalEntryDetail debitRow = je.AddDetail();
				debitRow.AccNo = debitAccNo;
				debitRow.Description = entity.GiftDescription;
                // On a first post, if the pre-start sum exceeds 500, only the actual-start total
                // is posted. Otherwise the pre-start sum is added; that sum is 0 when it is below
                // 500, so it adds exactly 500 only when the sum equals 500. Example: total 900
                // with pre-start 500 posts 1400.
                if (IsFirstTimePost(entity))
                {
                    decimal yearlyEffectiveTotalAmountBeforeActualStartDate = GetYearlyEffectiveTotalAmountBeforeActualStartDate(entity);

                    if (yearlyEffectiveTotalAmountBeforeActualStartDate > new decimal(500))
                    {
                        debitRow.TaxableCR = yearlyTotalAmountFromActualStartDate;
                    }
                    else
                    {
                        debitRow.TaxableCR = yearlyTotalAmountFromActualStartDate + yearlyEffectiveTotalAmountBeforeActualStartDate;
                    }
                }
                else
                {
                    // Later posts carry only this document's own tax-currency amount.
                    debitRow.TaxableCR = entity.TaxCurrencyGiftTotalAmount;
                }

				debitRow.TaxBName = entity.Name;				
                debitRow.TaxType = GSTHelper.GetChangeDefaultTaxType(dbSetting, je.DocDate, myTaxCode);

				TelroNex.GL.JournalEntry.JournalEntryDetail creditRow = je.AddDetail();
				creditRow.AccNo = creditAccNo;
                creditRow.Description = Localizer.GetString(GiftRuleStringId.DRDescription, entity.DocNo);
				creditRow.DR = debitRow.TaxCR;
			}
			else if (action == Action.Edit)//edit
			{
				// Each field of the linked entry is written only when its value differs from the
				// gift's value.
				je = jeCommand.Edit(entity.JEDocKey);

				if (je.DocDate != entity.DocDate)
				{
					je.DocDate = entity.DocDate;
				}
				if (je.CurrencyRate != entity.CurrencyRate / entity.ToTaxCurrencyRate)
				{
					je.CurrencyRate = entity.CurrencyRate / entity.ToTaxCurrencyRate;
				}

				// Detail lines are updated only when exactly two exist: the debit at index 0 and
				// the credit at index 1, in the order the New branch creates them.
				if (je.DetailCount == 2)
				{
					TelroNex.GL.JournalEntry.JournalEntryDetail debitRow = je.EditDetail(0);
					if (debitRow != null)
					{
						if (debitRow.Description != entity.GiftDescription)
						{
							debitRow.Description = entity.GiftDescription;
						}
						if (IsFirstTimePost(entity))
						{
							decimal yearlyEffectiveTotalAmountBeforeActualStartDate = GetYearlyEffectiveTotalAmountBeforeActualStartDate(entity);
							decimal amount = yearlyTotalAmountFromActualStartDate;

							if (yearlyEffectiveTotalAmountBeforeActualStartDate <= new decimal(500))
							{
							    amount += yearlyEffectiveTotalAmountBeforeActualStartDate;
							}
							if (debitRow.TaxableCR != amount)
							{
							    debitRow.TaxableCR = amount;
							}
						}
						else if (debitRow.TaxableCR != entity.TaxCurrencyGiftTotalAmount)
						{
							debitRow.TaxableCR = entity.TaxCurrencyGiftTotalAmount;
						}
						if (debitRow.TaxBName != entity.Name)
						{
							debitRow.TaxBName = entity.Name;
						}
					}

					TelroNex.GL.JournalEntry.JournalEntryDetail creditRow = je.EditDetail(1);
					if (creditRow != null && creditRow.DR != debitRow.TaxCR)
					{
						creditRow.DR = debitRow.TaxCR;
					}

					entity.JEDocKey = je.DocKey;
				}

				// A cancelled entry is reinstated once the yearly total rises above 500 again.
				if (GetYearlyTotalAmountFromFiscalYearStartDate(entity) > new decimal(500) && Convert.TextToBoolean(je.MasterRow["Cancelled"]))
				{
					je.MasterRow["Cancelled"] = Convert.BooleanToText(false);
				}
			}
			else if (action == Action.Cancel)//cancel
			{
				// Cancelling marks the entry and unlinks it from the gift by clearing SourceType,
				// SourceKey and the gift's JEDocKey.
				je = jeCommand.Edit(entity.JEDocKey);
				je.MasterRow["Cancelled"] = Convert.BooleanToText(true);
				je.MasterRow["SourceType"] = DBNull.Value;
				je.MasterRow["SourceKey"] = DBNull.Value;
				entity.Row["JEDocKey"] = DBNull.Value;
			}

			// After the save, New and Edit store the saved entry's key on the gift, while Cancel
			// leaves JEDocKey cleared.
			if (je != null)
			{
				je.PostGLAndTaxTrans = true;
				je.Save();
				if (action != Action.Cancel)
				{
					entity.JEDocKey = je.DocKey;
				}
			}
		}

		/// <summary>
		/// The data-access members return null, empty or 0 in this class. Because
		/// GetYearlyTotalAmountOtherDoc returns 0, the yearly totals above reduce to the document's
		/// own amount unless a subclass overrides it.
		/// </summary>
		public virtual DataTable LoadGiftTable()
		{
			return null;
		}

		public virtual DataTable LoadGiftTable(long docKey)
		{
			return null;
		}

		public virtual DataTable GetExistingDistinctName(bool showDebtor, bool showCreditor)
		{
			return null;
		}

		public virtual string GetFiscalYearName(DateTime docDate)
		{
			return "";
		}

		public virtual decimal GetYearlyTotalAmountOtherDoc(GiftRuleEntity giftEntity)
		{
			return 0;
		}

		public virtual DataTable GetOtherRelatedDocumentDataTable(string name, long currentDocKey)
		{
			return null;
		}

		public virtual object GetReportDataSource()
		{

			return null;
		}

		/// <summary>
		/// SaveData and DeleteData do nothing in this class; SaveGift and DeleteGift call them only
		/// after their checks pass.
		/// </summary>
		protected internal virtual void SaveData(GiftRuleEntity giftEntity)
		{
		}

		protected internal virtual void DeleteData(GiftRuleEntity giftEntity)
		{
		}
	}
}
