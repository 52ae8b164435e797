/*
 * Turns a document's master row and detail rows into an audit description and message, then writes
 * them through AuditTrail.Log. Callers describe each audited table with an AuditColumnMap, an
 * ordered list of AuditColumn entries. Each entry gives the column name, display text, value kind
 * and whether the column identifies the row. PostAuditLog takes DocKey from the master table's
 * first row, and BuildAuditLog builds the description from its DocNo plus the master-level lines.
 * BuildAuditLogFromAuditColumnMap adds numbered lines for the detail rows according to their
 * RowState. Whole rows are formatted by GetColumnValue, and changed fields by the
 * AuditTrail.GetAudit* methods.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Common
{
	/// <summary>
	/// Read-only description of one audited column; IsKeyColumn marks the columns whose original
	/// values head the line for an edited detail row.
	/// </summary>
	public class AuditColumn
	{
		private string myName;
		private string myDisplayText;
		private DocumentAuditTrail.ColumnType myColumnType;
		private bool myIsKeyColumn;

		public AuditColumn(string name, string displayText, DocumentAuditTrail.ColumnType columnType,
			bool isKeyColumn) 
		{
			myName = name;
			myDisplayText = displayText;
			myColumnType = columnType;
			myIsKeyColumn = isKeyColumn;
		}

		public string Name
		{
			get 
			{
				return myName;
			}
		}

		public string DisplayText
		{
			get 
			{
				return myDisplayText;
			}
		}

		public DocumentAuditTrail.ColumnType ColumnType
		{
			get 
			{
				return myColumnType;
			}
		}

		public bool IsKeyColumn
		{
			get 
			{
				return myIsKeyColumn;
			}
		}
	}

	/// <summary>
	/// Columns are kept in the order they were added, which is the order their lines appear in the
	/// log; DisplayName names the table's rows in the headings, and Table supplies the rows.
	/// </summary>
	public class AuditColumnMap
	{
		private ArrayList myList;
		private string myDisplayName;
		private DataTable myTable;
		
		public AuditColumnMap(string displayName, DataTable table)
		{
			myDisplayName = displayName;
			myTable = table;
			myList = new ArrayList();
		}

		/// <summary>A text column (the sales documents' consignment map adds its columns so).</summary>
		public void AddColumn(string name, string displayText)
		{
			AddColumn(name, displayText, DocumentAuditTrail.ColumnType.String, false);
		}

		/// <summary>
		/// Adds a non-key column of the given kind.
		/// </summary>
		public void AddColumn(string name, string displayText, DocumentAuditTrail.ColumnType colType) 
		{
			AddColumn(name, displayText, colType, false);
		}

		public void AddColumn(string name, string displayText, DocumentAuditTrail.ColumnType colType,
			bool isKeyColumn) 
		{
			AuditColumn col = new AuditColumn(name, displayText, colType, isKeyColumn);
			myList.Add(col);
		}

		public string DisplayName 
		{
			get 
			{
				return myDisplayName;
			}
		}

		public int Count 
		{
			get 
			{
				return myList.Count;
			}
		}

		/// <summary>
		/// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the ArrayList.
		/// </summary>
		public AuditColumn this [int index] 
		{
			get 
			{
				return (AuditColumn)myList[index];
			}
		}

		public DataTable Table 
		{
			get 
			{
				return myTable;
			}
		}
	}

	public class DocumentAuditTrail
	{
		/// <summary>
		/// Only the first ten names have their own values; the rest are aliases equal to one of
		/// them, so the equality tests in GetColumnValue and GetEditColumnValue treat Checkbox, for
		/// example, exactly as Boolean.
		/// </summary>
		public enum ColumnType 
		{
			Date,
			String,
			Boolean,
			Quantity,
			Price,
			Cost,
			Currency,
			CurrencyRate,
			Percentage,
			Int32,
			// The names part 006 reads: each is the column kind of the same name above.
			DateType = Date, DefaultStringType = String, BoolType = Boolean, CurrencyType = Currency, IntegerType = Int32, QuantityType = Quantity,
			// Other names the item price book's audit map and the stock documents' audit trails use.
			Unknown = String, Text = String, Varchar = String, Integer = Int32, Percent = Percentage,
			DateTime = Date,
			// The name 014's period lock exceptions read for their text key columns.
			DocPrimaryKey = String,
			// Names the A/R, A/P, stock and invoicing documents' audit trails read for the same
			// kinds: text, yes/no, amounts in the document currency, currency (exchange) rates,
			// tax rates as percentages, prices, costs and quantities.
			STRING = String, TEXT = String, DATE = Date, Bool = Boolean, BOOL = Boolean, BOOLEAN = Boolean, Checkbox = Boolean, CHECKBOX = Boolean,
			TrueFalse = Boolean, YesNo = Boolean, YesNoCheckBox = Boolean, Amount = Currency, AMOUNT = Currency, Money = Currency, MONEY = Currency, LOCALCUR = Currency,
			Rate = CurrencyRate, RATE = CurrencyRate, CURRENCYRATE = CurrencyRate, ExchangeRate = CurrencyRate, TaxRate = Percentage, TAXRATE = Percentage,
			UnitPrice = Price, UNITPRICE = Price, SalesPrice = Price, UnitCost = Cost, Cost5 = Cost, QUANTITY = Quantity, INTEGER = Int32, Int = Int32, Long = Int32,
			// The stock assembly's (part 010) name for its quantity columns.
			Number = Quantity,
			// The GL's (021) names: cash book rates (Double), journal entry codes and texts (Numbering)
			// and its rounding method number (Rounding).
			Double = CurrencyRate, Numbering = String, Rounding = Int32,
			// The sales documents' (019) names: texts and codes (document, debtor and cheque numbers,
			// searchable texts), quantities and bonus points, generic decimals, amounts (footer
			// parameters, subtotals), tax rates (Tax, Float), dates, rounding method numbers, currency
			// rates to 6 digits, and unit prices/costs.
			String_Searchable = String, cString = String, ChequeNo = String, Custom = String,
			Qty = Quantity, cQty = Quantity, Decimal = Quantity, cDecimal = Quantity, Point = Quantity, BonusPoint = Quantity,
			cMoney = Currency, cCurrency = Currency, Genuine = Currency, DecimalAmt = CurrencyRate, Decimal6Digit = CurrencyRate,
			Tax = Percentage, Float = Percentage, cFloat = Percentage, cDate = Date, Date_Time = Date, cBoolean = Boolean,
			RoundingMethod = Int32, DocumentRoundingMethod = Int32, cRoundingMethod = Int32, UnitPriceCost = Price, MetrialCost = Cost,
			// The names the A/R payment, deposit and refund read for their bank charge tax rates.
			DecimalNumber = Percentage, Currency8 = Percentage,
			// The purchase documents' (028) names for option numbers.
			OBJECT = Int32, Option = Int32,
			// The goods return's (028) names: currency rates, tax percentages, dates and its rounding method number.
			DECIMAL = CurrencyRate, PERCENT = Percentage, DATETIME = Date, ROUNDINGMETHOD = Int32
		}
		
		/// <summary>
		/// This database's settings format the values, but posting writes through the DBSetting
		/// passed to PostAuditLog.
		/// </summary>
		CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// The type code is written with every event, and AuditTrail.Log throws ArgumentException
		/// when it is longer than 2 characters.
		/// </summary>
		string myDocumentType;
		CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
		CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

		public DocumentAuditTrail(CYDETOR.Data.DBSetting dbSetting, string docType)
		{
			myDBSetting = dbSetting;
			myDocumentType = docType;
			myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
		}

		/// <summary>
		/// Reads the Current version, so it must not be used on a Deleted row.
		/// </summary>
		private string GetColumnValue(AuditColumn col, DataRow row) 
		{
			return GetColumnValue(col, row, DataRowVersion.Current);
		}

		/// <summary>
		/// Returns "DisplayText: value" plus a line break, or an empty string when the column is
		/// DocNo, the value is DBNull, or a String value is empty; callers use the empty result to
		/// skip the line.
		/// </summary>
		private string GetColumnValue(AuditColumn col, DataRow row, DataRowVersion version) 
		{
			string colName = col.Name;

			// DocNo is never listed here, because BuildAuditLog shows it in the description.
			if (colName == "DocNo") 
			{
				return "";
			}
			if (row[colName, version] == DBNull.Value) 
			{
				return "";
			}
			string colDisplayName = col.DisplayText;
			string value;
			DocumentAuditTrail.ColumnType colType = col.ColumnType;

			// Only a String value is checked for emptiness; any other kind yields a line once its
			// value is not DBNull.
			if (colType == ColumnType.Boolean) 
			{
				value = CYDETOR.Data.Convert.TextToBoolean(row[colName, version]) ?
					Localizer.GetString(DocumentAuditTrailStringId.True) :
						Localizer.GetString(DocumentAuditTrailStringId.False);
			}
			else if (colType == ColumnType.Date) 
			{
				DateTime dt = CYDETOR.Data.Convert.ToDateTime(row[colName, version]);
				value = myGeneralSetting.FormatDate(dt);
			}
			else if (colType == ColumnType.Int32) 
			{
				value = CYDETOR.Data.Convert.ToInt32(row[colName, version]).ToString();
			}
			else if (colType == ColumnType.String) 
			{
				value = row[colName, version].ToString();
				if (value.Length == 0) 
				{
					return "";
				}
			}
			else 
			{
				// Every remaining kind is converted to decimal first; the final else catches only
				// a ColumnType number outside the named values.
				decimal num = CYDETOR.Data.Convert.ToDecimal(row[colName, version]);
				
				if (colType == ColumnType.Cost) 
				{
					value = myDecimalSetting.FormatCost(num);
				}
				else if (colType == ColumnType.Currency) 
				{
					value = myDecimalSetting.FormatCurrency(num);
				}
				else if (colType == ColumnType.CurrencyRate) 
				{
					value = myDecimalSetting.FormatCurrencyRate(num);
				}
				else if (colType == ColumnType.Percentage) 
				{
					value = myDecimalSetting.FormatPercent(num);
				}
				else if (colType == ColumnType.Price) 
				{
					value = myDecimalSetting.FormatSalesPrice(num);
				}
				else if (colType == ColumnType.Quantity) 
				{
					value = myDecimalSetting.FormatQuantity(num);
				}
				else 
				{
					value = "";
				}
			}

			// For example, display text "Qty" with a Quantity of 3 gives "Qty: " +
			// FormatQuantity(3) + a line break.
			return colDisplayName + ": " + value + Environment.NewLine;
		}

        /// <summary>
        /// Returns the from/to text for a field whose original and current values differ, or an
        /// empty string otherwise. Each call constructs a new AuditTrail, repeating its settings
        /// lookups. The row needs both versions, so Added and Deleted rows must not reach this
        /// method.
        /// </summary>
        private string GetEditColumnValue(AuditColumn col, DataRow row)
        {
            string colName = col.Name;
            string colDisplayName = col.DisplayText;
            DocumentAuditTrail.ColumnType colType = col.ColumnType;
            AuditTrail aTrail = new AuditTrail(myDBSetting);

            if (colType == ColumnType.Boolean)
            {
                return aTrail.GetAuditBoolean(row, colName, colDisplayName);
            }
            else if (colType == ColumnType.Date)
            {
                return aTrail.GetAuditDate(row, colName, colDisplayName);
            }
            else if (colType == ColumnType.Int32)
            {
                return aTrail.GetAuditInt32(row, colName, colDisplayName);
            }
            else if (colType == ColumnType.String)
            {
                return aTrail.GetAuditString(row, colName, colDisplayName);
            }
            else if (colType == ColumnType.Cost)
            {
                return aTrail.GetAuditCost(row, colName, colDisplayName);
            }
            else if (colType == ColumnType.Currency)
            {
                return aTrail.GetAuditCurrency(row, colName, colDisplayName);
            }
            else if (colType == ColumnType.CurrencyRate)
            {
                return aTrail.GetAuditCurrencyRate(row, colName, colDisplayName);
            }
            else if (colType == ColumnType.Percentage)
            {
                return aTrail.GetAuditPercent(row, colName, colDisplayName);
            }
            else if (colType == ColumnType.Price)
            {
                return aTrail.GetAuditPrice(row, colName, colDisplayName);
            }
            else if (colType == ColumnType.Quantity)
            {
                return aTrail.GetAuditQuantity(row, colName, colDisplayName);
            }
            else
            {
                return "";
            }
        }

		/// <summary>
		/// Builds numbered lines for the rows of one map's table; only Delete and Edit produce
		/// text, and any other event gives an empty string. Numbering starts at 1, and each block
		/// after the first is preceded by a line break.
		/// </summary>
		public string BuildAuditLogFromAuditColumnMap(AuditColumnMap columnMap, AuditTrail.EventType eventType) 
		{
			int count = 1;
			string colValue;
			StringBuilder message = new StringBuilder();
			if (eventType == AuditTrail.EventType.Delete) 
			{
				// For a deleted document every row is listed, whatever its state; rows already
				// marked Deleted are read from their Original version because their Current
				// version can't be read.
				foreach (DataRow row in columnMap.Table.Rows) 
				{
					string countString = count.ToString() + ". ";
					if (count > 1) 
					{
						message.Append(Environment.NewLine);
					}
					message.Append(countString + Localizer.GetString(DocumentAuditTrailStringId.Delete, columnMap.DisplayName));
					// After the heading, the number is replaced by spaces of the same width, so
					// "1. " becomes three spaces that indent the row's column lines.
					countString = new string(' ', countString.Length);
					for (int i=0; i<columnMap.Count; i++) 
					{
						if (row.RowState == DataRowState.Deleted) 
						{
							colValue = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
						}
						else 
						{
							colValue = GetColumnValue(columnMap[i], row);
						}
						if (colValue.Length > 0) 
						{
							message.Append(countString + colValue);
						}
					}
					count++;
				}
			}
			else if (eventType == AuditTrail.EventType.Edit) 
			{
				foreach (DataRow row in columnMap.Table.Rows) 
				{
					// Untouched rows produce nothing and don't use up a number.
					if ((row.RowState == DataRowState.Unchanged || 
						row.RowState == DataRowState.Detached)) 
					{
						continue;
					}
					string countString = count.ToString() + ". ";
					string indent = new string(' ', countString.Length);
					if (row.RowState == DataRowState.Added) 
					{
						if (count > 1) 
						{
							message.Append(Environment.NewLine);
						}
						message.Append(countString + Localizer.GetString(DocumentAuditTrailStringId.Add, columnMap.DisplayName));
						for (int i=0; i<columnMap.Count; i++) 
						{
							colValue = GetColumnValue(columnMap[i], row);
							if (colValue.Length > 0) 
							{
								message.Append(indent + colValue);
							}
						}
						count++;
					}
					else if (row.RowState == DataRowState.Modified) 
					{
						// The heading is built from the key columns' original values, joined by ",
						// ".
						string first = "";
						for (int i=0; i<columnMap.Count; i++) 
						{
							if (columnMap[i].IsKeyColumn) 
							{
								if (first.Length > 0) 
								{
									first += ", ";
								}
								string value = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
								// Drops the last two characters, which on Windows is the line
								// break GetColumnValue appends. For example, key columns Item and
								// Location with original values A01 and HQ give "Item: A01,
								// Location: HQ".
								if (value.Length >= 2) 
								{
									value = value.Substring(0, value.Length - 2);
								}
								first += value;
							}
						}
						string editMessage;
						if (first.Length > 0) 
						{
							editMessage = countString + Localizer.GetString(
								DocumentAuditTrailStringId.EditKeyValue, 
								columnMap.DisplayName, 
								first);
						}
						else 
						{
							editMessage = countString + 
								Localizer.GetString(DocumentAuditTrailStringId.Edit, columnMap.DisplayName);
						}
						// A Modified row whose audited columns all compare equal is left out and
						// does not use up a number.
						bool changed = false;
						for (int i=0; i<columnMap.Count; i++) 
						{
							colValue = GetEditColumnValue(columnMap[i], row);
							if (colValue.Length > 0) 
							{
								editMessage += indent + colValue;
								changed = true;
							}
						}
						if (changed) 
						{
							if (count > 1) 
							{
								message.Append(Environment.NewLine);
							}
							message.Append(editMessage);
							count++;
						}
					}
                    else
                    {
                        // The only remaining state here is Deleted, so the values are read from
                        // the Original version.
                        if (count > 1) 
						{
							message.Append(Environment.NewLine);
						}
                        message.Append(Localizer.GetString(DocumentAuditTrailStringId.Delete, columnMap.DisplayName));
                        for (int i = 0; i < columnMap.Count; i++)
                        {
                            colValue = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                            if (colValue.Length > 0)
                            {
                                message.Append(indent + colValue);
                            }
                        }
                        count++;
                    }
				}
			}

			return message.ToString();
		}

		/// <summary>
		/// Returns the description and sets message to the body; the master table's first row is
		/// the document, so an empty master table throws, and a Deleted master row is read from its
		/// Original version. New, Cancel and Uncancel give only a description with an empty
		/// message. Delete lists all master values and then the detail rows, while Edit lists
		/// changed master fields and then the detail changes. Any other event, such as Approve,
		/// returns an empty description and message.
		/// </summary>
		public string BuildAuditLog(AuditColumnMap masterColMap, AuditColumnMap detailColMap, 
			AuditTrail.EventType eventType, ref string message) 
		{
            DataRow masterRow = masterColMap.Table.Rows[0];
            DataRowVersion useVersion;
            if (masterRow.RowState == DataRowState.Deleted)
                useVersion = DataRowVersion.Original;
            else
                useVersion = DataRowVersion.Current;
            string docNo = masterRow["DocNo", useVersion].ToString();
			string colValue;

			string desc = "";
			StringBuilder strMessage = new StringBuilder();

			// Aliases equal these values, so Void reaches the Delete case and Modify the Edit
			// case.
			switch (eventType) 
			{
				case AuditTrail.EventType.New:
					desc = Localizer.GetString(DocumentAuditTrailStringId.NewKeyValue, 
						masterColMap.DisplayName, 
						docNo);

					break;
				case AuditTrail.EventType.Cancel:
					desc = Localizer.GetString(DocumentAuditTrailStringId.CancelKeyValue, 
						masterColMap.DisplayName, 
						docNo);

					break;
				case AuditTrail.EventType.Uncancel:
					desc = Localizer.GetString(DocumentAuditTrailStringId.UncancelKeyValue, 
						masterColMap.DisplayName, 
						docNo);

					break;
				case AuditTrail.EventType.Delete:
					desc = Localizer.GetString(DocumentAuditTrailStringId.DeleteKeyValue, 
						masterColMap.DisplayName, 
						docNo);
					for (int i=0; i<masterColMap.Count; i++) 
					{
                        colValue = GetColumnValue(masterColMap[i], masterRow, useVersion);
						if (colValue.Length > 0) 
						{
							strMessage.Append(colValue);
						}
					}
					strMessage.Append(BuildAuditLogFromAuditColumnMap(detailColMap, eventType));
                    break;
				case AuditTrail.EventType.Edit:
					desc = Localizer.GetString(DocumentAuditTrailStringId.EditKeyValue, 
						masterColMap.DisplayName, 
						docNo);
					bool masterChanged = false;
					for (int i=0; i<masterColMap.Count; i++) 
					{
                        colValue = GetEditColumnValue(masterColMap[i], masterRow);
						if (colValue.Length > 0)
						{
							strMessage.Append(colValue);
							masterChanged = true;
						}
					}
					// A line break separates the changed master fields from the detail lines only
					// when at least one master field changed.
					if (masterChanged)
					{
						strMessage.Append(Environment.NewLine);
					}
					strMessage.Append(BuildAuditLogFromAuditColumnMap(detailColMap, eventType));
					break;
			}
			
			message = strMessage.ToString();

			return desc;
		}
        /// <summary>
        /// Builds the text, takes DocKey from the master row (its Original version when Deleted)
        /// and writes through AuditTrail.Log. Nothing is written while the current thread has audit
        /// logging disabled, though the text is still built.
        /// </summary>
        public void PostAuditLog(AuditColumnMap masterColMap, AuditColumnMap detailColMap,
            CYDETOR.Data.DBSetting newDBSetting, AuditTrail.EventType eventType)
        {
            DataRow masterRow = masterColMap.Table.Rows[0];
            string message = "";
            string desc = BuildAuditLog(masterColMap, detailColMap, eventType, ref message);

            long masterDocKey;
            if (masterRow.RowState == DataRowState.Deleted)
                masterDocKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            else
                masterDocKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            AuditTrail.Log(newDBSetting, myDocumentType, masterDocKey, eventType, desc, message);
        }

        /// <summary>
        /// Works like the other overload, and also appends the lines for a second detail table
        /// after the first detail table's lines.
        /// </summary>
        public void PostAuditLog(AuditColumnMap masterColMap, AuditColumnMap detailColMap,
            AuditColumnMap detail2ColMap,
            CYDETOR.Data.DBSetting newDBSetting, AuditTrail.EventType eventType)
        {
            DataRow masterRow = masterColMap.Table.Rows[0];
            string message = "";
            string desc = BuildAuditLog(masterColMap, detailColMap, eventType, ref message);
            // The second detail map is processed for any event, but
            // BuildAuditLogFromAuditColumnMap returns text only for Delete and Edit.
            message += BuildAuditLogFromAuditColumnMap(detail2ColMap, eventType);

            long masterDocKey;
            if (masterRow.RowState == DataRowState.Deleted)
                masterDocKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            else
                masterDocKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            AuditTrail.Log(newDBSetting, myDocumentType, masterDocKey, eventType, desc, message);
        }		
	}
}
