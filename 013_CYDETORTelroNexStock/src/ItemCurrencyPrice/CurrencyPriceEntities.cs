/*
 * Wraps the item currency price table of a supplied DataSet and keeps the filter values used to
 * build it: item, UOM, currency and an item description table. Generated placeholder rows are
 * added with Delete set to true. The ColumnChanged handler clears that flag once any other column
 * of the row is edited, and PreSaveToDB deletes rows still flagged, so only the generated rows a
 * user touched survive a save. Bulk generation is wrapped in BeginLoadItemPriceData and
 * EndLoadItemPriceData, which detach and reattach the handler.
 */
using System;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.ItemCurrencyPrice
{
	public class CurrencyPriceEntities
	{
		public const string ItemCurrencyPriceTableName = "ItemCurrencyPriceTable";

		private DataSet myDataSet;
		private DBSetting myDBSetting;
		private DataTable myItemCurrencyPriceTable;
		private string myItemCode;
		private string myUom;
		private string myCurrencyCode;
		private DataTable myItemDescTable;
		private string myCurrencyCodeDesc;
		private bool myIsFilterItem;
		private bool myIsFilterCurrencyCode;

		public DataSet Data
		{
			get{return myDataSet;}
		}

		public DataTable ItemCurrencyPriceTable
		{
			get{return myItemCurrencyPriceTable;}
			set {myItemCurrencyPriceTable = value;}
		}

		public string ItemCode
		{
			get {return myItemCode;}
			set {myItemCode= value;}
		}

		public string Uom
		{
			get {return myUom;}
			set {myUom = value;}
		}

		public string CurrencyCode
		{
			get {return myCurrencyCode;}
			set {myCurrencyCode=value;}
		}

		public DataTable ItemDescTable
		{
			get {return myItemDescTable;}
			set {myItemDescTable=value;}
		}

		public string CurrencyCodeDesc
		{
			get {return myCurrencyCodeDesc;
			}
			set {myCurrencyCodeDesc=value;}
		}

		public bool IsFilterItem
		{
			get {return myIsFilterItem;}
			set {myIsFilterItem=value;}
		}

		public bool IsFilterCurrencyCode
		{
			get {return myIsFilterCurrencyCode;}
			set {myIsFilterCurrencyCode=value;}
		}


		public CurrencyPriceEntities(DataSet dataSet, DBSetting dbSetting,string filterItemCode,
			string filterUom,string filterCurrencyCode,DataTable filterItemTable,string filterCurrencyCodeDesc
			,bool isFilterItem,bool isFilterCurrencyCode)
		{
			this.myDataSet = dataSet;
			this.myDBSetting = dbSetting;
			this.myItemCode = filterItemCode;
			this.myUom = filterUom;
			this.myCurrencyCode = filterCurrencyCode;
			this.myItemDescTable = filterItemTable;
			this.myCurrencyCodeDesc =filterCurrencyCodeDesc;
			this.myIsFilterItem =isFilterItem;
			this.myIsFilterCurrencyCode = isFilterCurrencyCode;
			// The DataSet must already hold a table with this name; if it does not, the indexer
			// returns null and the next line throws.
			this.myItemCurrencyPriceTable = this.myDataSet.Tables[ItemCurrencyPriceTableName];
			this.myItemCurrencyPriceTable.ColumnChanged += new DataColumnChangeEventHandler(myItemCurrencyPriceTable_ColumnChanged);
		}

		public void PrepareForDispose()
		{
			// A new delegate instance still removes the handler, because delegates compare equal
			// by target and method.
			this.myItemCurrencyPriceTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemCurrencyPriceTable_ColumnChanged);
			this.myItemCurrencyPriceTable.Clear();
			this.myDataSet.Clear();
			this.myItemCurrencyPriceTable.Dispose();
			this.myDataSet.Dispose();
		}

		public void BeginLoadItemPriceData()
		{
			this.myItemCurrencyPriceTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemCurrencyPriceTable_ColumnChanged);
			// BeginLoadData suspends notifications, index maintenance and constraints until
			// EndLoadItemPriceData is called, so the two calls must be paired.
			this.myItemCurrencyPriceTable.BeginLoadData();
		}

		public void EndLoadItemPriceData()
		{
			this.myItemCurrencyPriceTable.EndLoadData();
			// EndLoadData checks constraints again and can throw if the loaded rows break them.
			this.myItemCurrencyPriceTable.ColumnChanged += new DataColumnChangeEventHandler(myItemCurrencyPriceTable_ColumnChanged);
		}

		public CurrencyPriceEntity NewItemPrice()
		{
			DataRow row =this.ItemCurrencyPriceTable.NewRow();

			// Key columns start empty and LastUpdate starts at zero; the Delete column is not set
			// here.
			row.BeginEdit();
			row["ItemCode"] = "";
			row["UOM"] = "";
			row["CurrencyCode"]="";
			row["LastUpdate"] =0;
			row.EndEdit();

			this.ItemCurrencyPriceTable.Rows.Add(row);

			return new CurrencyPriceEntity(row, this.myDataSet, this.myDBSetting);
		}
		
		public void Delete(string itemCode, string uom, string currencyCode)
		{
			// Find needs the table's primary key to be ItemCode, UOM and CurrencyCode in this
			// order; a key with no row is ignored.
			DataRow row = this.ItemCurrencyPriceTable.Rows.Find(new object[]{itemCode, uom, currencyCode});
			if (row != null)
			{
				row.Delete();
			}
		}
		

		public bool HasChanged()
		{
			// GetChanges returns null when no row has been added, modified or deleted since the
			// last AcceptChanges.
			if (myItemCurrencyPriceTable.GetChanges() != null)
				return true;
			else
				return false;
		}

		private void myItemCurrencyPriceTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// Editing any other column of a flagged row keeps the row. For example, a generated
			// row for item A, UOM PCS and currency USD has Delete true, and setting its price sets
			// Delete false. Writing Delete here raises the event again, but the column name test
			// stops it there.
			if (e.Column.ColumnName != "Delete" && Convert.ToBoolean(e.Row["Delete"]))
			{
				e.Row.BeginEdit();
				e.Row["Delete"] = false;
				e.Row.EndEdit();
			}
		}

		#region Auto Generate Data for item and currencycode

		public void AddAutoGenerate(DataTable uomTable, DataTable currencyCodeTable
			,bool isFilterItem,bool isFilterCurrencyCode
			,string itemCode,string uom,string currencyCode)
		{
			this.BeginLoadItemPriceData();
			try
			{
				// An empty uom generates rows for every row in the UOM table's default view, so
				// that view's filter and sort apply, and itemCode is ignored. Otherwise only the
				// given item and UOM pair is used.
				if (uom.Length == 0)
				{
					foreach (DataRowView uomRow in uomTable.DefaultView)
					{
						this.AddCurrencyCode(isFilterCurrencyCode,currencyCode,currencyCodeTable,uomRow["ItemCode"].ToString(),uomRow["UOM"].ToString());

						if (!isFilterCurrencyCode)
						{
							this.PreAddCurrencyCode(currencyCodeTable,uomRow["ItemCode"].ToString(),uomRow["UOM"].ToString());
						}
					}
				}
				else
				{
					this.AddCurrencyCode(isFilterCurrencyCode,currencyCode,currencyCodeTable,itemCode,uom);
					if (!isFilterCurrencyCode)
					{
						this.PreAddCurrencyCode(currencyCodeTable,itemCode,uom);
					}
				}
			}
			finally
			{
				this.EndLoadItemPriceData();
			}
		}

		private void AddCurrencyCode(bool isFilterCurrencyCode,string currencyCode,DataTable currencyCodeTable
			,string itemCode,string uom)
		{
			// With no currency filter this method adds nothing, and callers fall back to
			// PreAddCurrencyCode for every currency.
			if (isFilterCurrencyCode)
			{
				// An empty currency filter means all currencies.
				if (currencyCode.Length == 0)
				{
					this.PreAddCurrencyCode(currencyCodeTable,itemCode,uom);
				}
				else
				{
					string select = String.Format("ItemCode = '{0}' AND UOM = '{1}' AND CurrencyCode = '{2}'",
					StringHelper.ToSingleQuoteString(itemCode),StringHelper.ToSingleQuoteString(uom),StringHelper.ToSingleQuoteString(currencyCode));
					this.AddCurrencyCode(select,itemCode,uom,currencyCode);
				}
			}
		}

		private void PreAddCurrencyCode(DataTable currencyCodeTable
			,string itemCode,string uom)
		{
			foreach (DataRow currencyCodeRow in currencyCodeTable.Rows)
			{
				string select = String.Format("ItemCode = '{0}' AND UOM = '{1}' AND CurrencyCode = '{2}'",
					StringHelper.ToSingleQuoteString(itemCode),StringHelper.ToSingleQuoteString(uom),
					StringHelper.ToSingleQuoteString(currencyCodeRow["CurrencyCode"].ToString()));
				this.AddCurrencyCode(select,itemCode,uom,currencyCodeRow["CurrencyCode"].ToString());
			}
		}
		
		private void AddCurrencyCode(string select
			,string itemCode,string uom,string currencyCode)
		{
			DataRow tmpRow;
			DataRow row;
			// A row that already matches the key is skipped, so running the generation again adds
			// no duplicates.
			if (myItemCurrencyPriceTable.Select(select).Length == 0)
			{
				// The item description table must be keyed on item code alone; an item it lacks
				// gets no row.
				tmpRow = this.ItemDescTable.Rows.Find(itemCode);

				if (tmpRow != null)
				{
					row = myItemCurrencyPriceTable.NewRow();
					row.BeginEdit();
					// New rows start marked for deletion, so they are dropped at save unless
					// edited.
					row["Delete"] = true;
					row["ItemCode"] = itemCode;
					row["ItemDescription"] = tmpRow["Description"];
					row["UOM"] = uom;
					row["CurrencyCode"] = currencyCode;
					row["LastUpdate"] = 0;
					row.EndEdit();

					myItemCurrencyPriceTable.Rows.Add(row);
				}
			}
		}

		#endregion

		internal void PreSaveToDB()
		{
			// Select() returns a copied array of the current rows, so rows can be deleted inside
			// the loop without changing the collection being walked; deleting an added row removes
			// it from the table outright.
			DataRow [] newDel = this.myItemCurrencyPriceTable.Select();

			foreach (DataRow row in newDel)
			{
				if (Convert.ToBoolean(row["Delete"]))
				{
					row.Delete();
				}
			}

		}
	}
}
