/*
 * Copies past-year price history and a set of numbered registry settings from the source database
 * into the SQL Server database. The two history methods read ISPHIST or IPHIST3 rows through
 * myParadoxConn over ODBC, and retry over OLE DB if ODBC throws. They filter each row and reshape
 * it into the IPHIST schema, insert through a SqlDataAdapter in batches of 100, then fill
 * CurrencyRate from debtor and creditor currencies. The settings methods look up fixed keys in
 * myRegistryTable and write converted values through a DBRegistry built from myDBSetting. All of
 * them rely on myCreDebtorTable, myItemUOMTable and myRegistryTable being populated and keyed for
 * Rows.Find, and on open connections.
 */
using System;
using System.Text;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Data.Odbc;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Parser;
using System.Data.OleDb;
using System.ComponentModel;
using CYDETOR.TelroNex.Stock;
using System.IO;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Stock.StockBalance;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        //************************************************
		//Xtra Price History
		//************************************************

		private void UpgradeXPPastYearPriceHistory()
		{
			// Zero turns the step off. A positive N keeps only the N years before the fiscal year
			// start. A negative value reaches the else branches and takes all history before that
			// date.
			if (this.myOption.YearsOfPastYearPriceHistory==0)
				return;

			// This is the exclusive upper bound. With 2 years and a start of 2023-01-01, the
			// window is [2021-01-01, 2023-01-01).
			DateTime myNewYearBeginDate = this.myFiscalYear.FiscalYearStartDate;

			DataTable oriTable = new DataTable();
			try
			{
				if (this.myOption.YearsOfPastYearPriceHistory>0)
				{
					DateTime queryStartDate = myNewYearBeginDate.AddYears(-this.myOption.YearsOfPastYearPriceHistory);

					// ODBC binds "?" placeholders by position, not by name, so the two parameters
					// both named DocDate are taken in order as the lower bound and then the upper
					// bound.
					OdbcCommand cmdRetrieveXPastYearHistory = new OdbcCommand("SELECT * FROM ISPHIST WHERE DocDate>=? AND DocDate<?", this.myParadoxConn);
					cmdRetrieveXPastYearHistory.Parameters.AddWithValue("DocDate", queryStartDate);
					cmdRetrieveXPastYearHistory.Parameters.AddWithValue("DocDate", myNewYearBeginDate);

					OdbcDataAdapter daPastYear = new OdbcDataAdapter(cmdRetrieveXPastYearHistory);
					daPastYear.Fill(oriTable);
				}
				else
				{
					OdbcCommand cmdRetrieveXPastYearHistory = new OdbcCommand("SELECT * FROM ISPHIST WHERE DocDate<?", this.myParadoxConn);
					cmdRetrieveXPastYearHistory.Parameters.AddWithValue("DocDate", myNewYearBeginDate);

					OdbcDataAdapter daPastYear = new OdbcDataAdapter(cmdRetrieveXPastYearHistory);
					daPastYear.Fill(oriTable);
				}
			}
			catch
			{
				// Any exception from the ODBC read leads to a retry of the same query over OLE DB
				// with named parameters. Fill opens the closed connection itself, and the finally
				// block closes and disposes it even when the retry also throws.
				OleDbConnection ole = new OleDbConnection(this.myOleDbConnString);
				try
				{
					if (this.myOption.YearsOfPastYearPriceHistory>0)
					{
						DateTime queryStartDate = myNewYearBeginDate.AddYears(-this.myOption.YearsOfPastYearPriceHistory);

						OleDbCommand cmdRetrieveXPastYearHistory = new OleDbCommand("SELECT * FROM ISPHIST WHERE DocDate>=@StartDate AND DocDate<@DocDate", ole);
						cmdRetrieveXPastYearHistory.Parameters.AddWithValue("@StartDate", queryStartDate);
						cmdRetrieveXPastYearHistory.Parameters.AddWithValue("@DocDate", myNewYearBeginDate);

						OleDbDataAdapter daPastYear = new OleDbDataAdapter(cmdRetrieveXPastYearHistory);
						// Starting with an empty table discards any rows the failed ODBC attempt
						// may have left behind.
						oriTable = new DataTable();
						daPastYear.Fill(oriTable);
					}
					else
					{
						OleDbCommand cmdRetrieveXPastYearHistory = new OleDbCommand("SELECT * FROM ISPHIST WHERE DocDate<@DocDate", ole);
						cmdRetrieveXPastYearHistory.Parameters.AddWithValue("@DocDate", myNewYearBeginDate);

						OleDbDataAdapter daPastYear = new OleDbDataAdapter(cmdRetrieveXPastYearHistory);
						oriTable = new DataTable();
						daPastYear.Fill(oriTable);
					}
				}
				finally
				{
					ole.Close();
					ole.Dispose();
				}
			}

			// This select is used only by FillSchema to give myTable the IPHIST columns and keys,
			// and no rows are read. The command builder derives the INSERT that da.Update runs for
			// each added row.
			SqlCommand cmd = new SqlCommand("SELECT * FROM IPHIST", this.myConn);
			DataTable myTable = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter(cmd);
			da.FillSchema(myTable, SchemaType.Mapped);
			SqlCommandBuilder cb = new SqlCommandBuilder(da);

			// Rows dated before 1 January 1997 are dropped whatever the years option says.
			DateTime beginDate = new DateTime(1997, 1, 1);

			int rowCount = 1;
			int totalCount = oriTable.Rows.Count;

			this.SetProgressionAction(UpgradePastYearPriceHistoryName, ActionUpgrading);

			foreach(System.Data.DataRow apory in oriTable.Rows)
			{
				this.ShowUpgradeProgress(totalCount, rowCount++, "Past Year Price History Transaction:AccNo=" + apory["Code"].ToString() + ", Item Code=" + apory["ItemCode"].ToString());
				
				// A row whose Code is not a key of myCreDebtorTable is skipped, so history is
				// migrated only for accounts already known to the upgrade.
				if (myCreDebtorTable.Rows.Find(apory["Code"].ToString()) == null)
					continue;
			
				if (CYDETOR.Data.Convert.ToDateTime(apory["DocDate"]).CompareTo(beginDate) < 0)
					continue;

				DataRow newRow = myTable.NewRow();
				// Source type codes IN and PQ are renamed to IV and RQ. Every other code is copied
				// as it is.
				string documentType = apory["DocType"].ToString();
				if (documentType == "IN")
					documentType = "IV";
				else if (documentType == "PQ")
					documentType = "RQ";
				

			
				newRow["Guid"] = Guid.NewGuid();
				newRow["DocType"] = documentType;
				newRow["AccNo"] = apory["Code"];
				// ItemCode and UOM are set only when the item exists in myItemUOMTable. Otherwise
				// both stay null and the row is still inserted.
				if (apory["ItemCode"] != System.DBNull.Value)
				{
					DataRow itemRow = this.myItemUOMTable.Rows.Find(apory["ItemCode"].ToString());
					if (itemRow != null)
					{
						newRow["ItemCode"] = apory["ItemCode"];
						newRow["UOM"] = itemRow["UOM"];
					}
				}
				newRow["DocNo"] = apory["DocNo"];
				newRow["DocDate"] = apory["DocDate"];
				newRow["Description"] = apory["Description"];
				// The project comes from ProjNo and Job. When no project results, the column is
				// left null.
				DBString projNo = ConvertToProject(DBNull.Value, DBNull.Value, apory["ProjNo"], apory["Job"]);
				if (projNo.HasValue)
					newRow["ProjNo"] = projNo.ToString();

				// A source location that does not convert falls back to the default myLocation.
				DBString locationCode = ConvertToLocation(apory["Location"]);

				if (!locationCode.HasValue)
					newRow["Location"] = myLocation;
				else
					newRow["Location"] = locationCode.ToString();

				newRow["Qty"] = apory["Qty"];

				newRow["UnitPrice"] = apory["UnitPrice"];
				// Rate is fixed at 1, so SmallestQty is the same as Qty in this format.
				newRow["Rate"] = 1;
				newRow["SmallestQty"] = apory["Qty"];

				if (apory["Discount"] != DBNull.Value)
					newRow["Discount"] = apory["Discount"].ToString().Replace(" ", "");
				newRow["SubTotal"] = apory["Extension"];

				// Every migrated row starts with LastUpdate 0 and is marked as not cancelled.
				newRow["LastUpdate"] = 0;
				newRow["Cancelled"] = "F";

				newRow.EndEdit();

				myTable.Rows.Add(newRow);

				// Flushing and clearing every 100 rows keeps the in-memory table small. Clear is
				// safe here because the updated rows have already been accepted.
				if (myTable.Rows.Count>=100)
				{
					da.Update(myTable);
					myTable.Clear();
				}
			}

			// This writes the last partial batch of fewer than 100 rows, or nothing if the batch
			// is empty.
			da.Update(myTable);

			// Rows still missing CurrencyRate take the bank buy rate of their debtor's currency.
			// For an AccNo with no debtor match, the subquery yields NULL, so the row stays null
			// for the next statement.
			cmd.CommandText = "UPDATE IPHIST SET CurrencyRate=(SELECT C.BankBuyRate FROM DEBTOR B, " +
				"CURRENCY C WHERE IPHIST.AccNo=B.AccNo AND B.CurrencyCode=C.CurrencyCode) WHERE CurrencyRate IS NULL";
			cmd.ExecuteNonQuery();

			// The remaining null rates are then taken from the creditor's currency bank sell rate.
			// Rows matching neither a debtor nor a creditor keep a null CurrencyRate.
			cmd.CommandText = "UPDATE IPHIST SET CurrencyRate=(SELECT C.BankSellRate FROM CREDITOR B, " +
				"CURRENCY C WHERE IPHIST.AccNo=B.AccNo AND B.CurrencyCode=C.CurrencyCode) WHERE CurrencyRate IS NULL";
			cmd.ExecuteNonQuery();

			this.SetProgressionAction(UpgradePastYearPriceHistoryName, ActionCompleted);
		}

		/// <summary>
		/// Fills the columns shared by every row built from one IPHIST3 record: document type
		/// mapping, account, validated item, document, location, description, project, tax type and
		/// flags. It sets no UOM, Qty or price, because each caller sets those for its own quantity
		/// set.
		/// </summary>
		private void SetCommonPriceHistoryFields(DataRow newRow, DataRow row)
		{
			string documentType = row["DocType"].ToString();
			if (documentType == "IN")
				documentType = "IV";
			else if (documentType == "PQ")
				documentType = "RQ";


			newRow["Guid"] = Guid.NewGuid();
			newRow["DocType"] = documentType;
			newRow["AccNo"] = row["Code"];
			if (row["ItemCode"] != System.DBNull.Value)
			{
				DataRow itemRow = this.myItemUOMTable.Rows.Find(row["ItemCode"].ToString());
				// Only an item known to myItemUOMTable is copied. The base-quantity branch later
				// relies on this column being null for unknown items.
				if (itemRow != null)
					newRow["ItemCode"] = row["ItemCode"];
			}
			newRow["DocNo"] = row["DocNo"];
			newRow["DocDate"] = row["DocDate"];
			DBString locationCode = ConvertToLocation(row["Location"]);

			if (!locationCode.HasValue)
				newRow["Location"] = myLocation;
			else
				newRow["Location"] = locationCode.ToString();

			newRow["Description"] = row["Description"];
			// LongDescription is converted to rich text for FurtherDescription. When it is null,
			// the column stays null.
			if (row["LongDescription"] != DBNull.Value)
				newRow["FurtherDescription"] = Rtf.ToArialRichText(row["LongDescription"].ToString());
			DBString projNo = ConvertToProject(DBNull.Value, DBNull.Value, row["ProjNo"], row["Job"]);
			if (projNo.HasValue)
				newRow["ProjNo"] = projNo.ToString();
			newRow["TaxType"] = row["TaxType"];
			newRow["LastUpdate"] = 0;
			newRow["Cancelled"] = "F";
		}

		/// <summary>
		/// This variant reads IPHIST3, where each row has a base quantity and price plus two
		/// further quantity/rate/UOM/price sets. Each set with a positive quantity becomes its own
		/// IPHIST row.
		/// </summary>
		private void UpgradeP35PastYearPriceHistory()
		{
			if (this.myOption.YearsOfPastYearPriceHistory == 0)
				return;

			// Marks the start time so the elapsed time can be reported when the step finishes.
			DateTime start = DateTime.Now;

			string tableName = "IPHIST3";
			// The explicit column list limits the read to the fields this method and
			// SetCommonPriceHistoryFields use.
			string selectClause = "DocType, Code, ItemCode, DocNo, DocDate, Location, Description, LongDescription, ProjNo, Job, Qty, UOM, Qty1, Rate1, UOM1, Qty2, Rate2, UOM2, UnitPrice, UnitPrice1, UnitPrice2, Discount, TaxType, Extension";
			
			DateTime myNewYearBeginDate = this.myFiscalYear.FiscalYearStartDate;

			DataTable oriTable = new DataTable();
			try
			{
				if (this.myOption.YearsOfPastYearPriceHistory > 0)
				{
					DateTime queryStartDate = myNewYearBeginDate.AddYears(-this.myOption.YearsOfPastYearPriceHistory);

					OdbcCommand cmdRetrieveXPastYearHistory = new OdbcCommand(string.Format("SELECT {0} FROM {1} WHERE DocDate>=? AND DocDate<?", selectClause, tableName), this.myParadoxConn);
					cmdRetrieveXPastYearHistory.Parameters.AddWithValue("DocDate", queryStartDate);
					cmdRetrieveXPastYearHistory.Parameters.AddWithValue("DocDate", myNewYearBeginDate);

					OdbcDataAdapter daPastYear = new OdbcDataAdapter(cmdRetrieveXPastYearHistory);
					daPastYear.Fill(oriTable);
				}
				else
				{
					OdbcCommand cmdRetrieveXPastYearHistory = new OdbcCommand(string.Format("SELECT {0} FROM {1} WHERE DocDate<?", selectClause, tableName), this.myParadoxConn);
					cmdRetrieveXPastYearHistory.Parameters.AddWithValue("DocDate", this.myFiscalYear.FiscalYearStartDate);

					OdbcDataAdapter daPastYear = new OdbcDataAdapter(cmdRetrieveXPastYearHistory);
					daPastYear.Fill(oriTable);
				}
			}
			catch
			{
				OleDbConnection ole = new OleDbConnection(this.myOleDbConnString);
				try
				{
					if (this.myOption.YearsOfPastYearPriceHistory > 0)
					{
					    DateTime queryStartDate = myNewYearBeginDate.AddYears(-this.myOption.YearsOfPastYearPriceHistory);

						OleDbCommand cmdRetrieveXPastYearHistory = new OleDbCommand(string.Format("SELECT {0} FROM {1} WHERE DocDate>=@StartDate AND DocDate<@DocDate", selectClause, tableName), ole);
						cmdRetrieveXPastYearHistory.Parameters.AddWithValue("@StartDate", queryStartDate);
						cmdRetrieveXPastYearHistory.Parameters.AddWithValue("@DocDate", myNewYearBeginDate);

						OleDbDataAdapter daPastYear = new OleDbDataAdapter(cmdRetrieveXPastYearHistory);
						daPastYear.Fill(oriTable);
					}
					else
					{
						OleDbCommand cmdRetrieveXPastYearHistory = new OleDbCommand(string.Format("SELECT {0} FROM {1} WHERE DocDate<@DocDate", selectClause, tableName), ole);
						cmdRetrieveXPastYearHistory.Parameters.AddWithValue("@DocDate", myNewYearBeginDate);

						OleDbDataAdapter daPastYear = new OleDbDataAdapter(cmdRetrieveXPastYearHistory);
						daPastYear.Fill(oriTable);
					}
				}
				finally
				{
					ole.Close();
					ole.Dispose();
				}
			}

			SqlCommand cmd = new SqlCommand("SELECT * FROM IPHIST", this.myConn);
			DataTable newTable = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter(cmd);
			da.FillSchema(newTable, SchemaType.Mapped);
			SqlCommandBuilder cb = new SqlCommandBuilder(da);

			DateTime beginDate = new DateTime(1997, 1, 1);

			int rowCount = 1;
			int totalCount = oriTable.Rows.Count;

			this.SetProgressionAction(UpgradePastYearPriceHistoryName, ActionUpgrading);
			foreach (System.Data.DataRow apory in oriTable.Rows)
			{
				this.ShowUpgradeProgress(totalCount, rowCount++, Localizer.GetString(UpgraderString.UpgradePastYearPriceHistoryName_AccNo_ItemCode, UpgradePastYearPriceHistoryName, apory["Code"].ToString(), apory["ItemCode"].ToString()));

				if (myCreDebtorTable.Rows.Find(apory["Code"].ToString()) == null)
					continue;

				if (CYDETOR.Data.Convert.ToDateTime(apory["DocDate"]).CompareTo(beginDate) < 0)
					continue;

				// Quantities are rounded to the quantity decimal setting first. A set whose
				// rounded quantity is not positive produces no row.
				decimal qty = myDecimalSetting.RoundQuantity(apory["Qty"]);
				decimal qty1 = myDecimalSetting.RoundQuantity(apory["Qty1"]);
				decimal qty2 = myDecimalSetting.RoundQuantity(apory["Qty2"]);
				
				DataRow newRow;

				// Set 2 is handled first, then set 1, then the base quantity. One source row can
				// therefore yield up to three IPHIST rows with the same DocNo.
				if (qty2 > 0)
				{
					decimal rate = myDecimalSetting.RoundQuantity(apory["Rate2"]);
					decimal price = myDecimalSetting.RoundSalesPrice(apory["UnitPrice2"]);

					newRow = newTable.NewRow();
					this.SetCommonPriceHistoryFields(newRow, apory);

					DBString uom;
					// A rate of 1 means the item's base UOM (level 0). Otherwise the level-2 UOM
					// is looked up, with a fall back to level 0. rate is passed by reference, so
					// Rate and SmallestQty below use whatever value GetUOMEx leaves in it.
					if (rate == 1)
						uom = this.GetUOM(apory["ItemCode"].ToString(), 0);
					else
					{
						uom = this.GetUOMEx(apory["ItemCode"].ToString(), 2, ref rate);
						if (uom == System.DBNull.Value)
							uom = this.GetUOMEx(apory["ItemCode"].ToString(), 0, ref rate);
					}
					newRow["UOM"] = uom.ToString();
					newRow["Qty"] = qty2;
					newRow["Rate"] = rate;
					// SmallestQty is the quantity in base units. For example, qty2 3 at rate 12
					// gives 36.
					newRow["SmallestQty"] = myDecimalSetting.RoundQuantity(qty2 * rate);
					// The set's price is written only when the base UnitPrice column of the source
					// row is not null.
					if (apory["UnitPrice"] != System.DBNull.Value)
						newRow["UnitPrice"] = price;
					newRow["Discount"] = apory["Discount"];
					// SubTotal is the currency-rounded quantity times price, before discount. For
					// example, 3 × 10.00 gives 30.00. The discount text is then applied, and if
					// MarkupDiscountParser throws, the undiscounted subtotal is kept.
					decimal subTotal = myDecimalSetting.RoundCurrency(qty2 * price);
					try
					{
						subTotal = MarkupDiscountParser.CalcDiscount(subTotal, apory["Discount"].ToString());
					}
					catch
					{
					}
					newRow["SubTotal"] = subTotal;
					
					newRow.EndEdit();

					newTable.Rows.Add(newRow);
				}

				if (qty1 > 0)
				{
					decimal rate = myDecimalSetting.RoundQuantity(apory["Rate1"]);
					decimal price = myDecimalSetting.RoundSalesPrice(apory["UnitPrice1"]);

					newRow = newTable.NewRow();
					this.SetCommonPriceHistoryFields(newRow, apory);

					DBString uom;
					// Same UOM choice as set 2, but with level 1 as the first lookup.
					if (rate == 1)
						uom = this.GetUOM(apory["ItemCode"].ToString(), 0);
					else
					{
						uom = this.GetUOMEx(apory["ItemCode"].ToString(), 1, ref rate);
						if (uom == System.DBNull.Value)
							uom = this.GetUOMEx(apory["ItemCode"].ToString(), 0, ref rate);
					}
					newRow["UOM"] = uom.ToString();
					newRow["Qty"] = qty1;
					newRow["Rate"] = rate;
					newRow["SmallestQty"] = myDecimalSetting.RoundQuantity(qty1 * rate);
					if (apory["UnitPrice"] != System.DBNull.Value)
						newRow["UnitPrice"] = price;
					newRow["Discount"] = apory["Discount"];
					decimal subTotal = myDecimalSetting.RoundCurrency(qty1 * price);
					try
					{
						subTotal = MarkupDiscountParser.CalcDiscount(subTotal, apory["Discount"].ToString());
					}
					catch
					{
					}
					newRow["SubTotal"] = subTotal;

					newRow.EndEdit();

					newTable.Rows.Add(newRow);
				}

				if (qty > 0)
				{
					decimal price = myDecimalSetting.RoundSalesPrice(apory["UnitPrice"]);

					newRow = newTable.NewRow();
					this.SetCommonPriceHistoryFields(newRow, apory);

					// The base quantity uses the item's own UOM from myItemUOMTable at rate 1. The
					// column is null only when SetCommonPriceHistoryFields rejected the item.
					if (newRow["ItemCode"] != System.DBNull.Value)
					{
						DataRow itemRow = this.myItemUOMTable.Rows.Find(newRow["ItemCode"].ToString());
						if (itemRow != null)
							newRow["UOM"] = itemRow["UOM"];
					}

					newRow["Qty"] = qty;
					newRow["Rate"] = 1;
					newRow["SmallestQty"] = myDecimalSetting.RoundQuantity(qty);
					if (apory["UnitPrice"] != System.DBNull.Value)
						newRow["UnitPrice"] = price;
					newRow["Discount"] = apory["Discount"];
					decimal subTotal = myDecimalSetting.RoundCurrency(qty * price);
					try
					{
						subTotal = MarkupDiscountParser.CalcDiscount(subTotal, apory["Discount"].ToString());
					}
					catch
					{
					}
					newRow["SubTotal"] = subTotal;

					newRow.EndEdit();

					newTable.Rows.Add(newRow);
				}

				// The batch check runs after all three sets of a source row. With 99 pending rows
				// and a row yielding three, a flush can carry 102 rows.
				if (newTable.Rows.Count >= 100)
				{
					da.Update(newTable);
					newTable.Clear();
				}
			}

			da.Update(newTable);

			// Same two-step CurrencyRate fill as in the other history method: the debtor buy rate
			// first, then the creditor sell rate for rows still null.
			cmd.CommandText = "UPDATE IPHIST SET CurrencyRate=(SELECT C.BankBuyRate FROM DEBTOR B, " +
				"CURRENCY C WHERE IPHIST.AccNo=B.AccNo AND B.CurrencyCode=C.CurrencyCode) WHERE CurrencyRate IS NULL";
			cmd.ExecuteNonQuery();

			cmd.CommandText = "UPDATE IPHIST SET CurrencyRate=(SELECT C.BankSellRate FROM CREDITOR B, " +
				"CURRENCY C WHERE IPHIST.AccNo=B.AccNo AND B.CurrencyCode=C.CurrencyCode) WHERE CurrencyRate IS NULL";
			cmd.ExecuteNonQuery();

			// The elapsed time is reported through WriteWarning, so it shows up in the upgrade's
			// warning output.
			TimeSpan used = System.DateTime.Now - start;

			this.WriteWarning(Localizer.GetString(UpgraderString.UpgradePremierPastYearPriceHistory, used.ToString()));
			
			this.SetProgressionAction(UpgradePastYearPriceHistoryName, ActionCompleted);
		}
		//************************************************
		//Xtra Price History End
		//************************************************

		private void UpgradeControlPassword()
		{
			// Registry keys 816 to 825 each feed one document password entry. A missing key leaves
			// its target untouched.
			DBRegistry myRegistry = DBRegistry.Create(this.myDBSetting);

			DataRow regRow = this.myRegistryTable.Rows.Find(816);
			if (regRow!=null)
			{
				BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.PasswordID.QTPassword();

				// The stored value is uppercased before hashing, so source passwords that differ
				// only in letter case produce the same hash.
				newID.NewValue = PasswordHelper.ComputePasswordHash(regRow["Value"].ToString().ToUpper());
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(817);
			if (regRow!=null)
			{
				BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.PasswordID.SOPassword();

				newID.NewValue = PasswordHelper.ComputePasswordHash(regRow["Value"].ToString().ToUpper());
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(818);
			if (regRow!=null)
			{
				BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.PasswordID.DOPassword();

				newID.NewValue = PasswordHelper.ComputePasswordHash(regRow["Value"].ToString().ToUpper());
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(819);
			if (regRow!=null)
			{
				BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.PasswordID.IVPassword();

				newID.NewValue = PasswordHelper.ComputePasswordHash(regRow["Value"].ToString().ToUpper());
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(820);
			if (regRow!=null)
			{
				BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.PasswordID.CSPassword();

				newID.NewValue = PasswordHelper.ComputePasswordHash(regRow["Value"].ToString().ToUpper());
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(821);
			if (regRow!=null)
			{
				BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.PasswordID.POPassword();

				newID.NewValue = PasswordHelper.ComputePasswordHash(regRow["Value"].ToString().ToUpper());
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(822);
			if (regRow != null)
			{
				BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.PasswordID.GRPassword();

				newID.NewValue = PasswordHelper.ComputePasswordHash(regRow["Value"].ToString().ToUpper());
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(823);
			if (regRow != null)
			{
				BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.PasswordID.PIPassword();

				newID.NewValue = PasswordHelper.ComputePasswordHash(regRow["Value"].ToString().ToUpper());
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(824);
			if (regRow != null)
			{
				BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.PasswordID.CPPassword();

				newID.NewValue = PasswordHelper.ComputePasswordHash(regRow["Value"].ToString().ToUpper());
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(825);
			if (regRow != null)
			{
				BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.PasswordID.PRPassword();

				newID.NewValue = PasswordHelper.ComputePasswordHash(regRow["Value"].ToString().ToUpper());
				myRegistry.SetValue(newID);
			}
		}

		private void UpgradeAccountCodeFormat()
		{
			// Key 7 supplies the account code format, and keys 1029 and 1030 shape the automatic
			// debtor and creditor code pattern.
			DBRegistry myRegistry = DBRegistry.Create(this.myDBSetting);

			BaseRegistryID newID;

			DataRow regRow = this.myRegistryTable.Rows.Find(7);
			if (regRow!=null)
			{
				string format = regRow["Value"].ToString();
				string newFormat;
				// A format containing no '-' is stored as an empty string. A format with a hyphen
				// is copied unchanged.
				if (format.IndexOf('-')<0)
					newFormat = "";
				else
					newFormat = format;
			
				newID = new CYDETOR.TelroNex.RegistryID.AccountCodeFormat();
				newID.NewValue = newFormat;
				myRegistry.SetValue(newID);
			}

			// By default the pattern is fixed, with three digits. Key 1029 equal to "0" keeps it
			// fixed and any other value makes it not fixed. Key 1030 equal to "3" lowers the digit
			// count to 2.
			bool isFix = true;
			int digitDefault = 3;

			regRow = this.myRegistryTable.Rows.Find(1029);
			if (regRow!=null)
				isFix = (regRow["Value"].ToString()=="0");
			regRow = this.myRegistryTable.Rows.Find(1030);
			if (regRow!=null)
				if (regRow["Value"].ToString()=="3")
					digitDefault = 2;

			// Traced values: fixed with defaults gives "PPP-F000". Fixed with 1030 equal to "3"
			// gives "PPP-F00". Not fixed adds one digit, giving "PPP-0000", or "PPP-000" when 1030
			// is "3".
			string newCode = "PPP-";
			if (isFix)
				newCode += "F";
			else
				digitDefault ++;

			for (int i = 0; i < digitDefault; i++)
				newCode += "0";

			// The same pattern is written for both debtor and creditor automatic codes.
			newID = new CYDETOR.TelroNex.RegistryID.AutoDebtorCodeFormat();
			newID.NewValue = newCode;
			myRegistry.SetValue(newID);

			newID = new CYDETOR.TelroNex.RegistryID.AutoCreditorCodeFormat();
			newID.NewValue = newCode;
			myRegistry.SetValue(newID);
		}

		private void UpgradeDecimal()
		{
			// Each present key among 2048, 2050, 2051, 2054, 2055 and 2056 is copied to a decimal
			// setting. Missing keys leave the setting unchanged, except the currency rate setting.
			DBRegistry myRegistry = DBRegistry.Create(this.myDBSetting);

			BaseRegistryID newID;

			DataRow regRow = this.myRegistryTable.Rows.Find(2048);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DecimalID.QuantityDecimal();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}
			
			regRow = this.myRegistryTable.Rows.Find(2050);
			if (regRow!=null)
			{
				// Key 2050 sets both the sales price and the purchase price decimals to the same
				// value.
				newID = new CYDETOR.TelroNex.RegistryID.DecimalID.PriceDecimal();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);

				newID = new CYDETOR.TelroNex.RegistryID.DecimalID.PurchasePriceDecimal();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(2051);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DecimalID.CurrencyDecimal();
				int value = CYDETOR.Data.Convert.ToInt16(regRow["Value"]);
				// Currency decimals outside 0 to 2 become 2. For example, a stored 4 is written as
				// 2.
				if (value < 0 || value > 2)
					value = 2;
				newID.NewValue = value;
				myRegistry.SetValue(newID);
			}

			int rate;
			regRow = this.myRegistryTable.Rows.Find(2054);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DecimalID.CurrencyRateDecimal();
				rate = CYDETOR.Data.Convert.ToInt32(regRow["Value"]);
				// A stored rate decimal below 4 is raised to 6. For example, 3 becomes 6 and 5
				// stays 5.
				if (rate<4)
					rate = 6;
				newID.NewValue = rate;
				myRegistry.SetValue(newID);
			}
			else
			{
				// With no key 2054, the currency rate decimal defaults to 8.
				rate = 8;
			}
			// This write runs in both cases, so the setting always ends up with either the
			// adjusted stored value or 8.
			newID = new CYDETOR.TelroNex.RegistryID.DecimalID.CurrencyRateDecimal();
			newID.NewValue = rate;
			myRegistry.SetValue(newID);

			regRow = this.myRegistryTable.Rows.Find(2055);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DecimalID.WeightDecimal();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(2056);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DecimalID.VolumeDecimal();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}
		}

		private void UpgradeDefaultJournalType()
		{
			// Keys 400, 402 to 405, 408 and 409 are copied unchanged to seven default journal type
			// settings. A missing key leaves its setting as it was.
			DBRegistry myRegistry = DBRegistry.Create(this.myDBSetting);

			BaseRegistryID newID;

			DataRow regRow = this.myRegistryTable.Rows.Find(400);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultJournalType.InvoiceJournalTypeID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(402);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultJournalType.CashSaleJournalTypeID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(403);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultJournalType.CNJournalTypeID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(404);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultJournalType.DNJournalTypeID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(405);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultJournalType.APInvoiceJournalTypeID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(408);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultJournalType.APCNJournalTypeID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(409);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultJournalType.APDNJournalTypeID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}
		}

		private void UpgradeDefaultAccount()
		{
			// Key 264 feeds both the sales account and the sales discount account. Key 268 feeds
			// both the purchase account and the purchase discount account. Keys 265, 304 and 305
			// each set one account.
			DBRegistry myRegistry = DBRegistry.Create(this.myDBSetting);

			BaseRegistryID newID;

			DataRow regRow = this.myRegistryTable.Rows.Find(264);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultAccount.SaleAccountID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
				newID = new CYDETOR.TelroNex.RegistryID.DefaultAccount.DiscountAccountID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(265);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultAccount.CashSaleAccountID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(304);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultAccount.SalesReturnAccountID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(268);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseAccountID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
				newID = new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseDiscountAccountID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}

			regRow = this.myRegistryTable.Rows.Find(305);
			if (regRow!=null)
			{
				newID = new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseReturnAccountID();
				newID.NewValue = regRow["Value"];
				myRegistry.SetValue(newID);
			}
		}
    }
}
