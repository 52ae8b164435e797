/*
 * Static helpers for report data. Two queries load lookup tables into a DataSet, keyed on the
 * primary-key columns the caller names. Small utilities build columns and set a view's sort. One
 * method copies supplier invoice numbers onto invoice rows from a second query. The rest make
 * supplier document numbers appear in place of document numbers: ChangeSortIDToSupplierDocNo
 * rewrites sort keys in the data, and SetSupplierDocNoBinding scans every band and nested control
 * of an XtraReport before it rebinds any label.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using DevExpress.XtraBars;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.Report
{
	public partial class Helper 
	{
		public static DataSet GetAllGroupIDDescription(DBSetting dbSetting, string tableName, string columnNameSql, string[] primaryKeys)
		{
			// Builds the query by joining the caller's column list and table name, then fills a
			// table of that same name.
			string stm = "SELECT " + columnNameSql + "FROM " + tableName;
			SqlConnection myConnection = new SqlConnection(dbSetting.ConnectionString);
			DataSet ds = new DataSet();
			try
			{
				myConnection.Open();
				SqlDataAdapter dAdapter = new SqlDataAdapter(new SqlCommand(stm, myConnection));
				dAdapter.Fill(ds, tableName);
				// Each name in primaryKeys is looked up in the filled table, and the results
				// become the table's primary key, in the order given.
				DataColumn[] cols = new DataColumn[primaryKeys.Length];
				for (int i = 0; i < primaryKeys.Length; i++)
				{
					cols[i] = ds.Tables[tableName].Columns[primaryKeys[i]];
				}
				ds.Tables[tableName].PrimaryKey = cols;
			}
			catch (SqlException ex)
			{
				// A SqlException goes to DataError.HandleSqlException and the DataSet is still
				// returned, possibly without the table; other exceptions propagate.
				DataError.HandleSqlException(ex);
			}
			finally
			{
				// Runs on every path, so the connection is closed and disposed whether the fill
				// succeeded or failed.
				myConnection.Close();
				myConnection.Dispose();
			}
			return ds;
		}

		public static DataSet GetAllControlAccountDescription(DBSetting dbSetting, string tableName, string SecondTableName, string specialAccType, string columnNameSql, string[] primaryKeys)
		{
			// The {0} placeholder is filled with SecondTableName by string.Format, so accounts
			// whose AccNo appears in that table are excluded.
			string stm = "SELECT " + columnNameSql + "FROM " + tableName + " WHERE SpecialAccType = @SpecialAccType AND AccNo NOT IN (select AccNo FROM {0})";
			SqlConnection myConnection = new SqlConnection(dbSetting.ConnectionString);
			DataSet ds = new DataSet();
			try
			{
				myConnection.Open();
				SqlCommand cmd = new SqlCommand(string.Format(stm, SecondTableName), myConnection);
				// The special account type is sent as a parameter, and null is sent as an empty
				// string.
				cmd.Parameters.AddWithValue("@SpecialAccType", specialAccType ?? string.Empty);
				SqlDataAdapter dAdapter = new SqlDataAdapter(cmd);
				dAdapter.Fill(ds, tableName);
				DataColumn[] cols = new DataColumn[primaryKeys.Length];
				for (int i = 0; i < primaryKeys.Length; i++)
				{
					cols[i] = ds.Tables[tableName].Columns[primaryKeys[i]];
				}
				ds.Tables[tableName].PrimaryKey = cols;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
			return ds;
		}

		public static void AddColumn(DataSet ds, string columnName, string columnType, bool allowDBNull,  string tableName)
		{
			// Passing null for defaultValue leaves the column's default untouched.
			AddColumn(ds, columnName, columnType, allowDBNull, null, tableName);
		}

		public static void AddColumn(DataSet ds, string columnName, string columnType, bool allowDBNull, object defaultValue, string tableName)
		{
			DataColumn col = new DataColumn();
			// Type.GetType resolves the type from its name string, such as "System.String".
			col.DataType = Type.GetType(columnType);
			col.AllowDBNull = allowDBNull;
			if (defaultValue != null)
				col.DefaultValue = defaultValue;
			col.Caption = columnName;
			// Caption and ColumnName are both set to the same name.
			col.ColumnName = columnName;
			ds.Tables[tableName].Columns.Add(col);
		}

		public static DataColumn GenerateColumn(string columnName, string columnType, bool allowDBNull)
		{
			return GenerateColumn(columnName, columnType, allowDBNull, null);
		}

		public static DataColumn GenerateColumn(string columnName, string columnType, bool allowDBNull, object defaultValue)
		{
			DataColumn col = new DataColumn();
			col.DataType = Type.GetType(columnType);
			col.AllowDBNull = allowDBNull;
			if (defaultValue != null)
				col.DefaultValue = defaultValue;
			col.Caption = columnName;
			col.ColumnName = columnName;

			return col;
		}

		public static void SetViewSorting(DataTable myTable, string sort)
		{
			// The sort is assigned only when the view has none or has a different one, so a call
			// with the current sort string leaves the view as it is.
			if (myTable.DefaultView.Sort.Length == 0)
				myTable.DefaultView.Sort = sort;

			else
				if (sort != myTable.DefaultView.Sort)
					myTable.DefaultView.Sort = sort;
		}

		public static void FillSupplierInvoiceNo(DBSetting dbSetting, DataTable tableToBeFill, string sourceKeyColumnName, string sourceTypeColumnName)
		{
			// The column is added before the early return, so the table gains SupplierInvoiceNo
			// even when no row is an invoice.
			tableToBeFill.Columns.Add("SupplierInvoiceNo", typeof(string));

			// Collects the keys of rows whose type is "IN" as a comma-separated list. For keys 5
			// and 9 this builds "5, 9, ", and the trim below turns it into "5, 9".
			string sourceKeyCSV = "";
			foreach (DataRow row in tableToBeFill.Rows)
			{
				if (row[sourceTypeColumnName].ToString() == "IN")
					sourceKeyCSV += (row[sourceKeyColumnName].ToString() + ", ");
			}

			if (sourceKeyCSV.Length == 0)
				return;
			sourceKeyCSV = sourceKeyCSV.Substring(0, sourceKeyCSV.Length - 2);

			// PI and CP are inserted as SourceType literals. The CASE takes the PI supplier
			// invoice number and falls back to the CP one when the PI value is null. The key list
			// is passed as the argument for the ? placeholder.
			DataTable purchaseData = dbSetting.GetDataTable(string.Format(
				"SELECT A.DocKey, SupplierInvoiceNo = CASE WHEN B.SupplierInvoiceNo IS NULL THEN C.SupplierInvoiceNo ELSE B.SupplierInvoiceNo END " +
				"FROM APInvoice A " +
				"LEFT OUTER JOIN PI B ON A.SourceKey = B.DocKey AND A.SourceType = '{0}' " +
				"LEFT OUTER JOIN CP C ON A.SourceKey = C.DocKey AND A.SourceType = '{1}' WHERE A.DocKey IN (SELECT * FROM List(?))",
				"PI", "CP"), true, sourceKeyCSV);

			foreach (DataRow row in tableToBeFill.Rows)
			{
				if (row[sourceTypeColumnName].ToString() == "IN")
				{
					// Looks up the fetched row by the source key value; rows without a match keep
					// their new column empty.
					DataRow realRow = purchaseData.Rows.Find(row[sourceKeyColumnName]);
					if (realRow != null)
					{
						row.BeginEdit();
						row["SupplierInvoiceNo"] = realRow["SupplierInvoiceNo"];
						row.EndEdit();
					}
				}
			}

		}

		/// <param name="sortIDColName">类似于"Sort_ID"</param>
		/// <param name="docNoColName">类似于"DocNo"</param>
		/// <param name="supplierDocNoColName">类似于"AOAMSupplierDocNo"</param>
		public static void ChangeSortIDToSupplierDocNo(DataTable table, string sortIDColName, string docNoColName, string supplierDocNoColName)
		{
			// All three columns must exist, or an ArgumentException names the missing one.
			if (!table.Columns.Contains(sortIDColName))
				throw new ArgumentException(string.Format("table does not contains {0}.", sortIDColName), "sortIDColName");
			if (!table.Columns.Contains(docNoColName))
				throw new ArgumentException(string.Format("table does not contains {0}.", docNoColName), "docNoColName");
			if (!table.Columns.Contains(supplierDocNoColName))
				throw new ArgumentException(string.Format("table does not contains {0}.", supplierDocNoColName), "supplierDocNoColName");

			if (table.Rows.Count == 0)
				return;

			//采用第一行数据进行判断
			if (!table.Rows[0][sortIDColName].Equals(table.Rows[0][docNoColName]))
				return;

			foreach (DataRow row in table.Rows)
			{
				row[sortIDColName] = row[supplierDocNoColName];
			}
			// Accepts the rewrite so the rows are not left marked as modified.
			table.AcceptChanges();
		}

		/// <param name="docNoDataMember">类似于"GroupDocNo"</param>
		/// <param name="supplierDocNoDataMember">类似于"GroupAOAMSupplierDocNo"</param>
		public static bool SetSupplierDocNoBinding(XtraReport report, string docNoDataMember, string supplierDocNoDataMember)
		{
			bool hasSupplierDocNo = false;

			//延迟调整
			List<XRLabel> labelList = new List<XRLabel>();
			foreach (Band band in report.Bands)
			{
				if (TraverseBand(band, labelList, docNoDataMember, supplierDocNoDataMember))
					hasSupplierDocNo = true;
			}

			// Rebinding happens only when document-number labels exist and none is bound to the
			// supplier number. Only then does the method return true.
			if (labelList.Count > 0 && !hasSupplierDocNo)
			{
				//将label更换为真实数据
				foreach (XRLabel label in labelList)
				{
					XRBinding binding = label.DataBindings["Text"];
					if (binding != null)
					{
						label.DataBindings.Remove(binding);
						// The new binding keeps the old property name, data source and format
						// string, and changes only the data member.
						label.DataBindings.Add(new XRBinding(binding.PropertyName, binding.DataSource, supplierDocNoDataMember, binding.FormatString));
					}
				}

				return true;
			}

			return false;
		}

		public static bool CheckSupplierDocNoBinding(XtraReport report, string docNoDataMember, string supplierDocNoDataMember)
		{
			bool hasSupplierDocNo = false;
			// Every band is visited; none of the collected labels is modified.
			foreach (Band band in report.Bands)
				if (CheckTraverseBand(band, docNoDataMember, supplierDocNoDataMember))
					hasSupplierDocNo = true;

			if (hasSupplierDocNo)
				return true;

			return false;
		}

		/// <summary>
		/// Collects into labelList the labels of the band (and of its nested controls and detail
		/// report bands) whose Text is bound to docNoDataMember; true when any label is bound to
		/// supplierDocNoDataMember.
		/// </summary>
		private static bool TraverseBand(Band band, List<XRLabel> labelList, string docNoDataMember, string supplierDocNoDataMember)
		{
			bool hasSupplierDocNo = TraverseControls(band.Controls, labelList, docNoDataMember, supplierDocNoDataMember);
			// A detail report band holds its own bands, so these are searched recursively and
			// their results combined.
			if (band is DetailReportBand)
			{
				foreach (Band childBand in ((DetailReportBand)band).Bands)
				{
					if (TraverseBand(childBand, labelList, docNoDataMember, supplierDocNoDataMember))
						hasSupplierDocNo = true;
				}
			}
			return hasSupplierDocNo;
		}

		/// <summary>
		/// Searches a control collection recursively. Labels whose Text is bound to docNoDataMember
		/// are added to labelList. Returns true when any label, at any depth, is bound to
		/// supplierDocNoDataMember.
		/// </summary>
		private static bool TraverseControls(XRControlCollection collection, List<XRLabel> labelList, string docNoDataMember, string supplierDocNoDataMember)
		{
			bool hasSupplierDocNo = false;
			foreach (XRControl control in collection)
			{
				XRLabel label = control as XRLabel;
				if (label != null)
				{
					XRBinding binding = label.DataBindings["Text"];
					if (binding != null)
					{
						if (binding.DataMember == docNoDataMember)
							labelList.Add(label);
						else if (binding.DataMember == supplierDocNoDataMember)
							hasSupplierDocNo = true;
					}
				}
				// Panels and tables (rows, cells) hold their controls in Controls.
				if (TraverseControls(control.Controls, labelList, docNoDataMember, supplierDocNoDataMember))
					hasSupplierDocNo = true;
			}
			return hasSupplierDocNo;
		}

		/// <summary>
		/// True when a label of the band (or of its nested controls and detail report bands) has
		/// its Text bound to supplierDocNoDataMember.
		/// </summary>
		private static bool CheckTraverseBand(Band band, string docNoDataMember, string supplierDocNoDataMember)
		{
			// The labels gathered by TraverseBand go into a throwaway list, so only the returned
			// flag is used.
			return TraverseBand(band, new List<XRLabel>(), docNoDataMember, supplierDocNoDataMember);
		}
	}
}
