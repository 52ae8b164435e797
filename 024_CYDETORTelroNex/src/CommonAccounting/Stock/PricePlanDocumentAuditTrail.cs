/*
 * Turns the changes in a price plan document into audit log text and posts it; the document is
 * held as a master DataTable row plus detail DataTables. A PricePlanAuditColumnMap pairs a
 * DataTable with an ordered list of PricePlanAuditColumn entries, each giving the column to
 * report, its label, its value type and whether it is a key column. BuildAuditLog picks a heading
 * by event type. For edits and deletes it also writes the master row's values and hands each
 * detail table to BuildAuditLogFromAuditColumnMap, which numbers and writes the added, deleted and
 * modified rows. Values of added and deleted rows are formatted here through the general and
 * decimal settings, while changed values come from PricePlanAuditTrail's GetAudit methods.
 * PostAuditLog builds the heading and the body and passes both to PricePlanAuditTrail.Log.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.CommonAccounting.Stock
{
	public class PricePlanDocumentAuditTrail
	{
		private CYDETOR.Data.DBSetting myDBSetting;
		private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
		private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		
/// <summary>
/// The settings are looked up once from the given database setting and reused by every formatting
/// call; the same DBSetting is passed to each PricePlanAuditTrail created for changed values.
/// </summary>
public PricePlanDocumentAuditTrail(CYDETOR.Data.DBSetting dbSetting)
{
	this.myDBSetting= dbSetting;
	this.myGeneralSetting= CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
	this.myDecimalSetting= CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
}

/// <summary>
/// Reads the Current version, so callers switch to the three-argument overload for deleted rows,
/// whose current values cannot be read.
/// </summary>
private string GetColumnValue(PricePlanAuditColumn col, System.Data.DataRow row)
{
	return GetColumnValue(col, row, System.Data.DataRowVersion.Current);
}
/// <summary>
/// Returns one "Label: value" line ending in Environment.NewLine, or an empty string when the
/// column is DocNo, the value is DBNull or a string value is empty; callers skip the column on an
/// empty result. For example, a Quantity column labelled "Qty" holding 5 gives "Qty: " plus
/// FormatQuantity(5) plus a newline.
/// </summary>
private string GetColumnValue(PricePlanAuditColumn col, System.Data.DataRow row, System.Data.DataRowVersion version)
{
	string columnName= col.Name;
	// DocNo is left out because BuildAuditLog already puts it in the heading.
	if (columnName == "DocNo" || row[columnName, version] == DBNull.Value)
		return "";
	string displayText= col.DisplayText;
	ColumnType colType= col.ColumnType;
	string result;
	if (colType == ColumnType.Boolean)
		result= (CYDETOR.Data.Convert.TextToBoolean(row[columnName, version]))? CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.True): CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.False);
	else if (colType == ColumnType.Date)
	{
		DateTime d= CYDETOR.Data.Convert.ToDateTime(row[columnName, version]);
		result= this.myGeneralSetting.FormatDate(d);
	}
	else if (colType == ColumnType.Int32)
	{
		result= CYDETOR.Data.Convert.ToInt32(row[columnName, version]).ToString();
	}
	else if (colType == ColumnType.String)
	{
		result= row[columnName, version].ToString();
		if (result.Length == 0)
			return "";
	}
	else
	{
		// Every type not handled above is numeric, so the value is read once as decimal and the
		// type only chooses the format.
		decimal decimalValue= CYDETOR.Data.Convert.ToDecimal(row[columnName, version]);
		if (colType == ColumnType.Cost)
			result = myDecimalSetting.FormatCost(decimalValue);
		else if (colType == ColumnType.Currency)
			result = myDecimalSetting.FormatCurrency(decimalValue);
		else if (colType == ColumnType.CurrencyRate)
			result = myDecimalSetting.FormatCurrencyRate(decimalValue);
		else if (colType == ColumnType.Percentage)
			result = myDecimalSetting.FormatPercent(decimalValue);
		else if (colType == ColumnType.Price)
			result = myDecimalSetting.FormatSalesPrice(decimalValue);
		else if (colType == ColumnType.Quantity)
			result = myDecimalSetting.FormatQuantity(decimalValue);
		else
			result = "";
	}
	return displayText + ": " + result + Environment.NewLine;
}

/// <summary>
/// A new PricePlanAuditTrail is created on each call and the matching GetAudit method gets the
/// whole row; its text is appended unchanged, and an empty string means the column adds nothing.
/// </summary>
private string GetEditColumnValue(PricePlanAuditColumn col, System.Data.DataRow row)
{
	string columnName = col.Name;
	string displayText = col.DisplayText;
	ColumnType colType= col.ColumnType;
	PricePlanAuditTrail trail= new PricePlanAuditTrail(myDBSetting);
		
	if (colType == ColumnType.Boolean)
		return trail.GetAuditBoolean(row, columnName, displayText);
	else if (colType == ColumnType.Date)
		return trail.GetAuditDate(row, columnName, displayText);
	else if (colType == ColumnType.Int32)
		return trail.GetAuditInt32(row, columnName, displayText);
	else if (colType == ColumnType.String)
		return trail.GetAuditString(row, columnName, displayText);
	else if (colType == ColumnType.Cost)
		return trail.GetAuditCost(row, columnName, displayText);
	else if (colType == ColumnType.Currency)
		return trail.GetAuditCurrency(row, columnName, displayText);
	else if (colType == ColumnType.CurrencyRate)
		return trail.GetAuditCurrencyRate(row, columnName, displayText);
	else if (colType == ColumnType.Percentage)
		return trail.GetAuditPercent(row, columnName, displayText);
	else if (colType == ColumnType.Price)
		return trail.GetAuditPrice(row, columnName, displayText);
	else if (colType == ColumnType.Quantity)
		return trail.GetAuditQuantity(row, columnName, displayText);
	else
		return "";
}

/// <summary>
/// Chooses the formatter in GetColumnValue and the GetAudit method in GetEditColumnValue; Quantity,
/// Price, Cost, Currency, CurrencyRate and Percentage are read as decimals.
/// </summary>
public enum ColumnType {Date, String, Boolean, Quantity, Price, Cost, Currency, CurrencyRate, Percentage, Int32};
		
/// <summary>
/// Numbers each reported row "1. ", "2. " and so on, and indents its value lines with spaces of the
/// same width so they line up under the heading. A newline is added before every entry except the
/// first. Only Delete and Edit produce text; any other event type returns an empty string.
/// </summary>
public string BuildAuditLogFromAuditColumnMap(PricePlanAuditColumnMap columnMap, PricePlanAuditTrail.EventType eventType)
{
	int lineNo= 1;
	StringBuilder sb= new StringBuilder();
	if (eventType == PricePlanAuditTrail.EventType.Delete)
	{
		foreach (System.Data.DataRow row in columnMap.Table.Rows)
		{
			string prefixLineText= lineNo.ToString() + ". ";
			if (lineNo > 1)
				sb.Append(Environment.NewLine);
			sb.Append(prefixLineText + CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.Delete, columnMap.DisplayName));
			// After the heading, the number is replaced by spaces of equal width, e.g. "12. "
			// becomes four spaces.
			prefixLineText= new string(' ', prefixLineText.Length);
			for (int colIdx= 0; colIdx < columnMap.Count; colIdx ++)
			{
				string valStr;
				// A deleted row only exposes its Original version, so its values are read from
				// there.
				if (row.RowState == System.Data.DataRowState.Deleted)
					valStr= GetColumnValue(columnMap[colIdx], row, System.Data.DataRowVersion.Original);
				else
					valStr= GetColumnValue(columnMap[colIdx], row);
				if (valStr.Length > 0)
					sb.Append(prefixLineText + valStr);

			}
			lineNo ++;
		}				
	}
	else if (eventType == PricePlanAuditTrail.EventType.Edit)
	{
		foreach (System.Data.DataRow row in columnMap.Table.Rows)
		{
			// Unchanged and Detached rows are skipped without using up a line number.
			if (row.RowState != System.Data.DataRowState.Unchanged
				&& row.RowState != System.Data.DataRowState.Detached)
			{
				string prefixLineText= lineNo.ToString() + ". ";
				string blankPrefixLineText= new string(' ', prefixLineText.Length);
				if (row.RowState == System.Data.DataRowState.Added)
				{
					if (lineNo > 1)
						sb.Append(Environment.NewLine);
					sb.Append(prefixLineText + CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.Add, columnMap.DisplayName));
					for (int colIdx= 0; colIdx < columnMap.Count; colIdx ++)
					{
						string valStr;
						valStr= GetColumnValue(columnMap[colIdx], row);
						if (valStr.Length > 0)
							sb.Append(blankPrefixLineText + valStr);

					}
					lineNo ++;
				}
				else if (row.RowState == System.Data.DataRowState.Modified)
				{
					// Key column values are joined with ", " to name the changed row, e.g. keys
					// "Item: A1" and "UOM: PCS" give "Item: A1, UOM: PCS".
					string keyValue= "";
					string auditLog;
					bool hasValueToAudit;
					for (int colIdx= 0; colIdx < columnMap.Count; colIdx ++)
					{
						if (columnMap[colIdx].IsKeyColumn)
						{
							if (keyValue.Length > 0)
								keyValue += ", ";
							string key= GetColumnValue(columnMap[colIdx], row, System.Data.DataRowVersion.Original);
							// Cuts the last two characters, the line break that GetColumnValue
							// ends each value with when the newline is "\r\n", so the keys sit on
							// one line.
							if (key.Length >= 2)
								key = key.Substring(0, key.Length - 2);
							keyValue += key;
						}
					}
					if (keyValue.Length > 0)
						auditLog= prefixLineText + CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.EditKeyValue, columnMap.DisplayName, keyValue);
					else
						auditLog= prefixLineText + CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.Edit, columnMap.DisplayName);
					// The entry for a modified row is built separately and written only if some
					// column reports a change, so a row changed only in unaudited columns gets no
					// number.
					hasValueToAudit= false;
					for (int colIdx= 0; colIdx < columnMap.Count; colIdx ++)
					{
						string valStr;
						valStr= GetEditColumnValue(columnMap[colIdx], row);
						if (valStr.Length > 0)
						{
							auditLog = auditLog + blankPrefixLineText + valStr;
							hasValueToAudit= true;
						}							
					}
					if (hasValueToAudit)
					{
						if (lineNo > 1)
							sb.Append(Environment.NewLine);
						sb.Append(auditLog);
						lineNo ++;
					}
				}
				else
				{
					// Unchanged and Detached rows were filtered out above, so this branch handles
					// Deleted rows and reads their Original values.
					if (lineNo > 1)
						sb.Append(Environment.NewLine);
					sb.Append(prefixLineText + CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.Delete, columnMap.DisplayName));
					for (int colIdx= 0; colIdx < columnMap.Count; colIdx ++)
					{
						string valStr;
						valStr= GetColumnValue(columnMap[colIdx], row, System.Data.DataRowVersion.Original);
						if (valStr.Length > 0)
							sb.Append(blankPrefixLineText + valStr);
					}
					lineNo ++;
				}
			}
		}
	}
	return sb.ToString();
}

/// <summary>
/// Returns the one-line heading that names the document by DocNo and passes the detail text back
/// through message. Only the first row of the master table is used, and the table must have at
/// least one. New, Void and Unvoid give a heading only and leave message empty. A deleted master
/// row is read through its Original version.
/// </summary>
public string BuildAuditLog(PricePlanAuditColumnMap masterColMap, PricePlanAuditColumnMap detailColMap, CYDETOR.TelroNex.CommonAccounting.Stock.PricePlanAuditTrail.EventType eventType, ref string message)
{	
	System.Data.DataRow masterRow= masterColMap.Table.Rows[0];
	System.Data.DataRowVersion dataRowVersion;
	if (masterRow.RowState == System.Data.DataRowState.Deleted)
		dataRowVersion= System.Data.DataRowVersion.Original;
	else
		dataRowVersion= System.Data.DataRowVersion.Current;
	string docNo= masterRow["DocNo", dataRowVersion].ToString();
	string detailMessage= "";
	StringBuilder sb= new StringBuilder();
	switch (eventType)
	{
		case PricePlanAuditTrail.EventType.New:
			detailMessage= CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.NewKeyValue, masterColMap.DisplayName, docNo);
			break;
		case PricePlanAuditTrail.EventType.Edit:
			detailMessage= CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.EditKeyValue, masterColMap.DisplayName, docNo);
			bool hasValueToAudit= false;
			for (int colIdx= 0; colIdx < masterColMap.Count; colIdx ++)
			{
				string valStr;
				valStr= GetEditColumnValue(masterColMap[colIdx], masterRow);
				if (valStr.Length > 0)
				{
					sb.Append(valStr);
					hasValueToAudit= true;
				}							
			}
			// A newline separates the master changes from the detail entries only when the master
			// reported something.
			if (hasValueToAudit)
				sb.Append(Environment.NewLine);
			sb.Append(BuildAuditLogFromAuditColumnMap(detailColMap, eventType));
			break;
		case PricePlanAuditTrail.EventType.Delete:
			detailMessage= CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.DeleteKeyValue, masterColMap.DisplayName, docNo);
			// Lists every non-empty master value using the row version chosen above.
			for (int colIdx= 0; colIdx < masterColMap.Count; colIdx ++)
			{
				string valStr;
				valStr= GetColumnValue(masterColMap[colIdx], masterRow, dataRowVersion);
				if (valStr.Length > 0)
				{
					sb.Append(valStr);
				}							
			}
			sb.Append(BuildAuditLogFromAuditColumnMap(detailColMap, eventType));
			break;
		case PricePlanAuditTrail.EventType.Void:
			detailMessage= CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.CancelKeyValue, masterColMap.DisplayName, docNo);
			break;
		case PricePlanAuditTrail.EventType.Unvoid:
			detailMessage= CYDETOR.Localization.Localizer.GetString(PricePlanDocumentAuditTrailStringId.UncancelKeyValue, masterColMap.DisplayName, docNo);
			break;
		default:
			break;
	}

	message= sb.ToString();
	return detailMessage;
}

/// <summary>
/// Logs under newDBSetting, which can differ from the setting passed to the constructor and used
/// for formatting values.
/// </summary>
public void PostAuditLog(PricePlanAuditColumnMap masterColMap, PricePlanAuditColumnMap detailColMap, CYDETOR.Data.DBSetting newDBSetting, CYDETOR.TelroNex.CommonAccounting.Stock.PricePlanAuditTrail.EventType eventType)
{
	string message= "";
	string actionMessage= this.BuildAuditLog(masterColMap, detailColMap, eventType, ref message);
	System.Data.DataRow row= masterColMap.Table.Rows[0];

	CYDETOR.TelroNex.CommonAccounting.Stock.PricePlanAuditTrail.Log(newDBSetting, eventType, actionMessage, message);
}
public void PostAuditLog(PricePlanAuditColumnMap masterColMap, PricePlanAuditColumnMap detailColMap, PricePlanAuditColumnMap detail2ColMap, CYDETOR.Data.DBSetting newDBSetting, CYDETOR.TelroNex.CommonAccounting.Stock.PricePlanAuditTrail.EventType eventType)
{
	string message= "";
	string actionMessage= this.BuildAuditLog(masterColMap, detailColMap, eventType, ref message);
	// The second detail table is appended after the first, and its numbering restarts at 1 because
	// each BuildAuditLogFromAuditColumnMap call counts on its own.
	message += this.BuildAuditLogFromAuditColumnMap(detail2ColMap, eventType);
	System.Data.DataRow row= masterColMap.Table.Rows[0];

	CYDETOR.TelroNex.CommonAccounting.Stock.PricePlanAuditTrail.Log(newDBSetting, eventType, actionMessage, message);
}
	}

	/// <summary>
	/// Describes one audited column: its DataTable column name, its label, its value type, and
	/// whether it identifies the row in the headings of modified rows. Its values are fixed at
	/// construction.
	/// </summary>
	public class PricePlanAuditColumn
	{
		private string myName;
		private string myDisplayText;
		private PricePlanDocumentAuditTrail.ColumnType myColumnType;
		private bool myIsKeyColumn;

public string Name
{
	get { return myName; }
}
public string DisplayText
{
	get { return myDisplayText; }
}
public PricePlanDocumentAuditTrail.ColumnType ColumnType
{
	get { return myColumnType; }
}
public bool IsKeyColumn
{
	get { return myIsKeyColumn; }
}

public PricePlanAuditColumn(string name, string displayText, PricePlanDocumentAuditTrail.ColumnType columnType, bool isKeyColumn)
{
	myName= name;
	myDisplayText= displayText;
	myColumnType= columnType;
	myIsKeyColumn= isKeyColumn;
}
	}

	/// <summary>
	/// Pairs a DataTable with the columns to audit; the order in which columns are added is the
	/// order of their lines in the log, and DisplayName is placed into each heading.
	/// </summary>
	public class PricePlanAuditColumnMap
	{
		private ArrayList myList;
		private string myDisplayName;
		private System.Data.DataTable myTable;
		
public string DisplayName
{
	get { return myDisplayName; }
}
public int Count
{
	get { return myList.Count; }
}
public PricePlanAuditColumn this[int index]
{
	get { return (PricePlanAuditColumn)myList[index]; }
}			
public System.Data.DataTable Table
{
	get { return myTable; }
}
public PricePlanAuditColumnMap(string displayName, System.Data.DataTable table)
{
	myDisplayName= displayName;
	myTable= table;
	myList= new ArrayList();
}
/// <summary>
/// Adds a non-key column. Names are not checked for duplicates, so a column added twice is reported
/// twice.
/// </summary>
public void AddColumn(string name, string displayText, PricePlanDocumentAuditTrail.ColumnType colType)
{
	this.AddColumn(name, displayText, colType, false);
}
public void AddColumn(string name, string displayText, PricePlanDocumentAuditTrail.ColumnType colType, bool isKeyColumn)
{
	PricePlanAuditColumn auditCol= new PricePlanAuditColumn(name, displayText, colType, isKeyColumn);
	myList.Add(auditCol);
}
	}
}
