/*
 * Saves a GST processor record inside one database transaction and, on submit, also creates a
 * journal entry that offsets the period's tax accounts against the tax control account.
 * SaveGSTProcessor opens the transaction with fiscal-year date checking switched off. It
 * optionally builds the journal through GenerateSubmittedJEDoc, stamps creation fields on new
 * rows, writes audit and activity logs, saves the table and commits; the finally block restores
 * date checking and ends the transaction. A copy of the table is then passed to DataSetUpdate.
 * UseSummarySubmittedJE picks which builder reads the TaxSummary table: the summary one writes one
 * line per tax account plus one balancing control line, the detail one writes a balanced pair of
 * lines per row.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Localization;
using System.IO;
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using DevExpress.XtraPrinting;
using System.Data;

namespace CYDETOR.TelroNex.GSTProcessor
{
	public partial class GSTProcessorCommand
	{
		#region SaveGSTProcessor
		public void SaveGSTProcessor(GSTProcessorEntity entity, bool submit)
		{
			ReloadGSTSetting();

			DataTable dt = entity.DataTable;

            // Every write below goes through this transactional dbSetting so the journal, logs and
            // record commit together; myDBSetting is used again only after the transaction has
            // ended.
            CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction();
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(dbSetting);
            // Switched off for the whole transaction and switched back on in finally, so every
            // exit path, including exceptions, restores the check.
            fiscalYear.DisableTransactionDateChecking();
			try
			{
                // Invariant culture keeps the day/month/year text with slashes whatever the
                // current culture is; the text goes into the log messages below.
                string fromTo = string.Format("{0} - {1}", entity.FromDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), entity.ToDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));				

				if (submit)
				{
					// The journal is created in the same transaction before the row is saved, so
					// the returned key is stored with the record in the same commit.
					entity.Row["JEDocKey"] = GenerateSubmittedJEDoc(entity, dbSetting);

					entity.Row["Submitted"] = CYDETOR.Data.Convert.BooleanToText(true);
				}

				// Creation fields are filled only for new rows and only when empty, so values set
				// earlier are kept.
				if (entity.Row.RowState == DataRowState.Added)
				{
					if (entity.Row["CreatedTimeStamp"] == DBNull.Value)
					{
						entity.Row["CreatedTimeStamp"] = dbSetting.GetServerTime();
					}

					if (entity.Row["CreatedUserID"] == DBNull.Value)
					{
						entity.Row["CreatedUserID"] = UserAuthentication.GetOrCreate(dbSetting).LoginUserID;
					}
				}

                // Modified rows are logged as an Edit with a list of changed columns; rows in any
                // other state are logged as an Add with no detail text.
                if (entity.Row.RowState == DataRowState.Modified)
                {
                    AuditTrail.Log(dbSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(GSTProcessorString.EditGSTProcessor, fromTo), GenerateAuditTrailEventMessage(entity.Row));
                    Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(GSTProcessorString.UpdatedGSTProcessor, UserAuthentication.GetOrCreate(dbSetting).LoginUserID, fromTo), "");
                }
                else
                {
                    AuditTrail.Log(dbSetting, "", 0, AuditTrail.EventType.Add, Localizer.GetString(GSTProcessorString.NewGSTProcessor, fromTo), "");
                    Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(GSTProcessorString.CreatedNewGSTProcessor, UserAuthentication.GetOrCreate(dbSetting).LoginUserID, fromTo), "");
                }

				SaveGSTProcessorData(dt, dbSetting);

                // Reached only when every step above succeeded without an exception.
                dbSetting.Commit();
			}
			catch (SqlException ex)
			{
				// If HandleSqlException returns instead of throwing, execution carries on past the
				// finally block to the DataSetUpdate call.
				CYDETOR.Data.DataError.HandleSqlException(ex);
			}
			catch (CYDETOR.Application.AppException ex)
			{
				// Rethrown as a new AppException that carries only the message; other exception
				// types propagate unchanged after finally runs.
				throw new CYDETOR.Application.AppException(ex.Message);
			}
			finally
			{
                fiscalYear.EnableTransactionDateChecking();
                dbSetting.EndTransaction();
			}

			// A copy is added because a DataTable can belong to only one DataSet at a time, and dt
			// may already be in another.
			DataSet ds = new DataSet();
			ds.Tables.Add(dt.Copy());			

			// Runs outside the transaction, on myDBSetting, after it has ended.
			GSTProcessorCommand.DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Undefined);
		}
		#endregion

		#region AuditTrailEventMessage
		/// <summary>
		/// Builds one line per column, skipping key, document, report and creation columns; known
		/// columns get localized labels and the rest use the raw column name. For a modified row
		/// only changed columns appear, as "label: old To new"; for any other row state every
		/// remaining column is listed with its current value.
		/// </summary>
		private string GenerateAuditTrailEventMessage(DataRow row)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();

			foreach (DataColumn column in row.Table.Columns)
			{
				if (column.ColumnName == "GSTKey" || column.ColumnName == "JEDocKey" || column.ColumnName == "CBKey" || column.ColumnName == "JEGainLossDocKey" || column.ColumnName == "TaxDataReport" || column.ColumnName == "CreatedTimeStamp" || column.ColumnName == "CreatedUserID")
					continue;

				string col;

				if (column.ColumnName == "FromDate")
				{
					col = Localizer.GetString(GSTProcessorString.FromDate);
				}
				else if (column.ColumnName == "ToDate")
				{
					col = Localizer.GetString(GSTProcessorString.ToDate);
				}
				else if (column.ColumnName == "Submitted")
				{
					col = Localizer.GetString(GSTProcessorString.Committed);
				}
				else if (column.ColumnName == "CarryForwardRefundGST")
				{
					col = Localizer.GetString(GSTProcessorString.CarryForwardRefundGST);
				}
				else if (column.ColumnName == "AuthorizerName")
				{
					col = Localizer.GetString(GSTProcessorString.AuthorizerName);

				}
				else if (column.ColumnName == "NewICNo")
				{
					col = Localizer.GetString(GSTProcessorString.NewICNo);
				}
				else if (column.ColumnName == "OldICNo")
				{
					col = Localizer.GetString(GSTProcessorString.OldICNo);
				}
				else if (column.ColumnName == "PassportNo")
				{
					col = Localizer.GetString(GSTProcessorString.PassportNo);
				}
				else if (column.ColumnName == "DeclarationDate")
				{
					col = Localizer.GetString(GSTProcessorString.DeclarationDate);
				}
				else if (column.ColumnName == "IsPartialExemption")
				{
					col = Localizer.GetString(GSTProcessorString.IsPartialExemption);
				}
				else if (column.ColumnName == "IsCapitalGoodsAdj")
				{
					col = Localizer.GetString(GSTProcessorString.IsCapitalGoodsAdj);
				}
				else
				{
					col = column.ColumnName;
				}

				if (row.RowState == DataRowState.Modified)
				{					
					// Boxed values are compared with Equals, so DBNull against DBNull counts as
					// unchanged while DBNull against a value counts as changed.
					if (!row[column, DataRowVersion.Original].Equals(row[column]))
					{
						result.AppendLine(col + ": " + row[column, DataRowVersion.Original] + " " + Localizer.GetString(GSTProcessorString.To) + " " + row[column]);	
					}
				}
				else
				{
					result.AppendLine(col + ": " + row[column]);					
				}				
			}

			return result.ToString();
		}
		#endregion

		#region JournalEntry
		/// <summary>
		/// Returns the entity's existing JEDocKey when IsJEDocExist finds that journal, so a
		/// repeated submit does not post a second journal; otherwise builds one in the given
		/// transaction.
		/// </summary>
		public long GenerateSubmittedJEDoc(GSTProcessorEntity entity, DBSetting dbSetting)
		{
            long result = entity.JEDocKey;

            if (!IsJEDocExist(result))
            {
                if (UseSummarySubmittedJE)
                {
                    result = SubmittedJournalEntryInSummary(entity, dbSetting);
                }
                else
                {
                    result = SubmittedJournalEntryInDetail(entity, dbSetting);
                }
            }

            return result;
		}

		/// <summary>
		/// Nets all filtered TaxSummary rows per TaxAccNo into one line per account and adds one
		/// balancing line to TaxControlAccNo.
		/// </summary>
		private long SubmittedJournalEntryInSummary(GSTProcessorEntity entity, DBSetting dbSetting)
		{
			DataSet dsTaxDataReport = entity.TaxDataReportDataSet;

			// Both builders need TaxAccNo to pick accounts, so they fail here before any journal
			// is created.
			if (!dsTaxDataReport.Tables["TaxSummary"].Columns.Contains("TaxAccNo"))
			{
				throw new AppException(Localizer.GetString(GSTProcessorString.TaxSummaryTableDoesNotContainsTaxAccNo));
			}

			CYDETOR.TelroNex.GL.JournalEntry.JournalEntry j = JournalEntryCommand.Create(dbSetting).AddNew();
			j.DocNo = entity.JEDocNo;
			j.DocNoFormatName = entity.JEDocNoFormat;
			j.DocDate = entity.JEDocDate;
			j.Description = Localizer.GetString(GSTProcessorString.GSTControlDesc, entity.ToDate.ToShortDateString());
			j.CurrencyCode = myTaxBaseCurrencyCode;

			// Accumulates the opposite of every account line. Example: sales tax 100 on account A
			// and purchase tax 30 on account B give A DR 100, B CR 30 and taxBalance -70, so the
			// control line is CR 70 and debits equal credits.
			decimal taxBalance;
			taxBalance = 0;


			JournalEntryDetail jd;
			decimal taxAmount;

			DataTable taxSummaryTable = dsTaxDataReport.Tables["TaxSummary"];
			// Default filter; when either partial exemption table is present, TX-RE is dropped and
			// TX-ES is added only in the de minimis case.
			string sqlSelect = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'TX-RE', 'IM', 'IM-CG', 'AJP')";

			// When both tables exist only the period table is read; the flag comes from the last
			// PartiallyExempted row and stays false if there is none.
			if (dsTaxDataReport.Tables.Contains("GSTPartialExemptionPeriod") || dsTaxDataReport.Tables.Contains("GSTPartialExemptionDeminimis"))
			{
				bool deminimis = false;
				if (dsTaxDataReport.Tables.Contains("GSTPartialExemptionPeriod"))
				{
					foreach (DataRow dr in dsTaxDataReport.Tables["GSTPartialExemptionPeriod"].Rows)
					{
						if (dr["Status"].ToString() == PartialExemptionStatus.PartiallyExempted.ToString())
						{
							deminimis = CYDETOR.Data.Convert.TextToBoolean(dr["IsDeminimis"]);
						}
					}
				}
				else
				{
					foreach (DataRow dr in dsTaxDataReport.Tables["GSTPartialExemptionDeminimis"].Rows)
					{
						if (dr["Status"].ToString() == PartialExemptionStatus.PartiallyExempted.ToString())
						{
							deminimis = CYDETOR.Data.Convert.TextToBoolean(dr["IsDeminimis"]);
						}
					}
				}
			
				if (deminimis)
				{
					sqlSelect = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'TX-ES', 'IM', 'IM-CG', 'AJP')";
				}
				else
				{
					sqlSelect = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'IM', 'IM-CG', 'AJP')";
				} 
			}

			// DataTable.Select applies the filter expression; grouping on the boxed account value
			// puts all rows without an account into one group.
			foreach (var groupItem in taxSummaryTable.Select(sqlSelect).Cast<DataRow>().GroupBy(dr => dr["TaxAccNo"]))
			{
				// The group of rows with no tax account is skipped, so those amounts reach neither
				// the account lines nor the balance.
				if (groupItem.ElementAt(0)["TaxAccNo"] != DBNull.Value)
				{
					taxAmount = 0;
					foreach (DataRow dr in groupItem)
					{
						// Rows marked "S" add their tax to the account amount and every other row
						// subtracts it, so one account can net supplies against purchases.
						if (dr["SupplyPurchase"].ToString() == "S")
						{
							taxAmount += CYDETOR.Data.Convert.ToDecimal(dr["LocalTotalTax"]);
							taxBalance -= CYDETOR.Data.Convert.ToDecimal(dr["LocalTotalTax"]);
						}
						else
						{
							taxAmount -= CYDETOR.Data.Convert.ToDecimal(dr["LocalTotalTax"]);
							taxBalance += CYDETOR.Data.Convert.ToDecimal(dr["LocalTotalTax"]);
						}
					}

					// An account that nets to zero gets no line; its contributions to taxBalance
					// also cancel out.
					if (taxAmount != 0)
					{
						jd = j.AddDetail();
						jd.AccNo = groupItem.ElementAt(0)["TaxAccNo"].ToString();
						jd.Description = Localizer.GetString(GSTProcessorString.GSTControlDesc, entity.ToDate.ToShortDateString());

						// A positive amount becomes a debit and a negative one a credit of its
						// absolute value, since each line carries only one side.
						if (taxAmount >= 0)
						{
							jd.DR = taxAmount;
						}
						else
						{
							jd.CR = -taxAmount;
						}

						jd.TaxType = DBNull.Value;
					}
				}
			}

			// Skipped when the account lines already balance, leaving no zero control line.
			if (taxBalance != 0)
			{
				jd = j.AddDetail();
				jd.AccNo = TaxControlAccNo;
				jd.Description = Localizer.GetString(GSTProcessorString.GSTControlDesc, entity.ToDate.ToShortDateString());

				if (taxBalance >= 0)
				{
					jd.DR = taxBalance;
				}
				else
				{
					jd.CR = -taxBalance;
				}

				jd.TaxType = DBNull.Value;
			}

            // Saved through the transactional dbSetting; the new DocKey becomes the record's
            // JEDocKey.
            j.Save();

            return j.DocKey;
		}

		/// <summary>
		/// Writes two lines for each qualifying row, the tax account and the control account with
		/// the same amount on opposite sides, so each pair balances on its own.
		/// </summary>
		private long SubmittedJournalEntryInDetail(GSTProcessorEntity entity, DBSetting dbSetting)
		{
			DataSet dsTaxDataReport = entity.TaxDataReportDataSet;

			if (!dsTaxDataReport.Tables["TaxSummary"].Columns.Contains("TaxAccNo"))
			{
				throw new AppException(Localizer.GetString(GSTProcessorString.TaxSummaryTableDoesNotContainsTaxAccNo));
			}

			CYDETOR.TelroNex.GL.JournalEntry.JournalEntry j = JournalEntryCommand.Create(dbSetting).AddNew();
			j.DocNo = entity.JEDocNo;
			j.DocNoFormatName = entity.JEDocNoFormat;
			j.DocDate = entity.JEDocDate;
			j.Description = Localizer.GetString(GSTProcessorString.GSTControlDesc, entity.ToDate.ToShortDateString());
            j.CurrencyCode = myTaxBaseCurrencyCode;

			JournalEntryDetail jd;

			DataTable taxSummaryTable = dsTaxDataReport.Tables["TaxSummary"];
			string sqlSelect = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'TX-RE', 'IM', 'IM-CG', 'AJP')";

			if (dsTaxDataReport.Tables.Contains("GSTPartialExemptionPeriod") || dsTaxDataReport.Tables.Contains("GSTPartialExemptionDeminimis"))
			{
				bool deminimis = false;
				if (dsTaxDataReport.Tables.Contains("GSTPartialExemptionPeriod"))
				{
					foreach (DataRow dr in dsTaxDataReport.Tables["GSTPartialExemptionPeriod"].Rows)
					{
						if (dr["Status"].ToString() == PartialExemptionStatus.PartiallyExempted.ToString())
						{
							deminimis = CYDETOR.Data.Convert.TextToBoolean(dr["IsDeminimis"]);
						}
					}
				}
				else
				{
					foreach (DataRow dr in dsTaxDataReport.Tables["GSTPartialExemptionDeminimis"].Rows)
					{
						if (dr["Status"].ToString() == PartialExemptionStatus.PartiallyExempted.ToString())
						{
							deminimis = CYDETOR.Data.Convert.TextToBoolean(dr["IsDeminimis"]);
						}
					}
				}
			
				if (deminimis)
				{
					sqlSelect = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'TX-ES', 'IM', 'IM-CG', 'AJP')";
				}
				else
				{
					sqlSelect = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'IM', 'IM-CG', 'AJP')";
				} 
			}
		
			DataRow[] rows;
			decimal taxAmount;
			rows = taxSummaryTable.Select(sqlSelect);

			taxAmount = 0;
			foreach (DataRow dr in rows)
			{
				// Rows with no account or with zero tax produce no lines.
				if (dr["TaxAccNo"] != DBNull.Value && CYDETOR.Data.Convert.ToDecimal(dr["LocalTotalTax"]) != 0)
				{
					if (dr["SupplyPurchase"].ToString() == "S")
					{
						// Reassigned for each row, not summed. Example: a purchase row with tax 30
						// gives -30, so the tax account is credited 30 and the control account
						// debited 30.
						taxAmount = CYDETOR.Data.Convert.ToDecimal(dr["LocalTotalTax"]);
					}
					else
					{
						taxAmount = -CYDETOR.Data.Convert.ToDecimal(dr["LocalTotalTax"]);
					}

					jd = j.AddDetail();
					jd.AccNo = dr["TaxAccNo"].ToString();
					jd.Description = Localizer.GetString(GSTProcessorString.GSTControlDesc, entity.ToDate.ToShortDateString());

					if (taxAmount >= 0)
					{
						jd.DR = taxAmount;
					}
					else
					{
						jd.CR = -taxAmount;
					}

					jd.TaxType = DBNull.Value;

					// Mirror line to the control account: the same amount on the opposite side of
					// the tax account line.
					jd = j.AddDetail();
					jd.AccNo = TaxControlAccNo;
					jd.Description = Localizer.GetString(GSTProcessorString.GSTControlDesc, entity.ToDate.ToShortDateString());

					if (taxAmount >= 0)
					{
						jd.CR = taxAmount;
					}
					else
					{
						jd.DR = -taxAmount;
					}

					jd.TaxType = DBNull.Value;
				}
			}

            j.Save();

            return j.DocKey;
		}
		#endregion

	}
}
