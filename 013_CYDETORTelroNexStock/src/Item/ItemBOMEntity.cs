/*
 * Wraps one bill of materials held in a DataSet: one master row in ItemBomTable and its component
 * rows in SubItemBomTable. The constructor binds to master row 0, renumbers Seq when every detail
 * row has -1, subscribes to ColumnChanged on both tables and reads the cost-update method from
 * DBRegistry. After that, edits to AssemblyCost or ItemCode on the master, or to any detail column
 * other than ItemCode and Seq, recompute FinishGoodCost by the chosen method and then call the
 * matching script hook; NewDetail also calls a hook. PrepareForDispose unsubscribes and disposes
 * the tables, after which the instance must not be used.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.Item
{
	public class ItemBomEntity
	{
		public const string ItemBomTableName = "ItemBomTable" ;
		public const string RelationName = "ItemBomRelation" ;

		private DataSet myDataSet;
		private DataRow myRow;
		/// <summary>
		/// Snapshot taken in the constructor; rows added by NewDetail or deleted later do not
		/// change DetailCount or what GetDetailRecord indexes into.
		/// </summary>
		private DataRow[] myDetailRows;
		private DBSetting myDBSetting ;
		private DataTable myItemBomTable;
		private DataTable mySubItemBomTable;
		private ItemBomDataAccess myItemBomDataAccess ;
		private CYDETOR.TelroNex.Stock.StockHelper myStockHelper ;
        private DBRegistry reg;
		
		private ItemBomEntryAction myItemBomEntryAction;
		private ItemBomAutoUpdateMethod myItemBomAutoUpdateMethod;

		internal CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		
		public DataSet Data { get { return myDataSet; } set { myDataSet = value; } } //used by scripting framework
		public DataTable ItemBomTable { get { return myItemBomTable; } set { myItemBomTable = value; } }
		public DataTable SubItemBomTable { get { return mySubItemBomTable; } set { mySubItemBomTable = value; } }

		public string ItemCode { get { return myRow["ItemCode"].ToString() ; } set { myRow["ItemCode"] = value ; } }
		public string Description
		{
			get { return myRow["Description"].ToString() ; }
			set 
			{
				myRow.BeginEdit(); 
				myRow["Description"] = value; 
				myRow.EndEdit() ; 
			}
		}
		
		public decimal AssemblyCost { get { return Convert.ToDecimal(myRow["AssemblyCost"]) ; } set { myRow["AssemblyCost"] = value ; } }
		public decimal FinishGoodCost {get {return Convert.ToDecimal(myRow["FinishGoodCost"]);} set { myRow["FinishGoodCost"] = value ; } }
		public string SNFormatName { get { return myRow["SNFormatName"].ToString() ; } set { myRow["SNFormatName"] = value ; } }
		public int LastUpdate
		{
			get {return Convert.ToInt32(myRow["LastUpdate"]);}
		}
		public DateTime LastModified
		{
			get {return Convert.ToDateTime(myRow["LastModified"]);}
		}
		
		public string LastModifiedUserID
		{
			get {return myRow["LastModifiedUserID"].ToString();}
		}
		/// <summary>
		/// Setting this also stores the value in DBRegistry under the AutoUpdateBOMCost id, so
		/// entities constructed later start with it; the getter returns only the cached field. It
		/// fails after PrepareForDispose, which nulls reg.
		/// </summary>
		public ItemBomAutoUpdateMethod ItemBomAutoUpdateMethod
		{
			get {return myItemBomAutoUpdateMethod;}
			set
			{
				RegistryID.Misc.AutoUpdateBOMCost reg_ID = new RegistryID.Misc.AutoUpdateBOMCost();
				reg.SetValue(reg_ID.ID,(int)value);
				myItemBomAutoUpdateMethod = value;
			}
		}
		public ItemBomEntryAction ItemBomEntryAction
		{
			get {return myItemBomEntryAction;}
			set{myItemBomEntryAction = value;}
		}

        public DBSetting DBSetting { get { return myDBSetting; } }
        public DataRow MasterRow { get { return myRow; } }
		
		public DataRow[] GetValidDetailRows()
		{
			// An empty filter with CurrentRows keeps every row that is not deleted, sorted
			// ascending by Seq.
			return mySubItemBomTable.Select("", "Seq", DataViewRowState.CurrentRows) ;
		}
		
		public SubItemBomEntity GetDetailRecord(int index)
		{
			return new SubItemBomEntity(myDetailRows[index], myDataSet, myDBSetting);
		}

		public int DetailCount
		{
			get{ return myDetailRows.Length ; }
		}
		public CYDETOR.TelroNex.Scripting.ScriptObject ScriptObject { get { return myScriptObject; } }

		/// <summary>
		/// Requires a DataSet with ItemBomTable holding at least one row and a SubItemBomTable.
		/// FixBomSequence runs before the handlers are attached, so its renumbering triggers no
		/// cost recalculation or script hooks.
		/// </summary>
		public ItemBomEntity ( DataSet dataSet, DBSetting dbSetting ) 
		{
			myDataSet = dataSet;
			myRow = myDataSet.Tables[ItemBomTableName].Rows[0];
			myDBSetting = dbSetting;
			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "ItemBOM");
			myItemBomDataAccess = ItemBomDataAccess.Create ( myDBSetting ) ;
			myStockHelper = CYDETOR.TelroNex.Stock.StockHelper.Create(myDBSetting);
			reg = DBRegistry.Create(myDBSetting);
			
			myItemBomTable = myDataSet.Tables[ItemBomTableName];
			mySubItemBomTable = myDataSet.Tables["SubItemBomTable"];
			myDetailRows = GetValidDetailRows();
			FixBomSequence();
			
			myItemBomTable.ColumnChanged += new DataColumnChangeEventHandler(myItemBomTable_ColumnChanged);
			mySubItemBomTable.ColumnChanged += new DataColumnChangeEventHandler(mySubItemBomTable_ColumnChanged);

			CYDETOR.TelroNex.RegistryID.Misc.AutoUpdateBOMCost reg_ID = new RegistryID.Misc.AutoUpdateBOMCost();
			myItemBomAutoUpdateMethod = (ItemBomAutoUpdateMethod)reg.GetInt32(reg_ID);
		}

		public void PrepareForDispose() 
		{
			myItemBomDataAccess = null ;
			myStockHelper = null;
			reg = null;
			// A new delegate for the same method and target compares equal to the one added in the
			// constructor, so this removes that handler.
			myItemBomTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemBomTable_ColumnChanged);
			mySubItemBomTable.ColumnChanged -= new DataColumnChangeEventHandler(mySubItemBomTable_ColumnChanged);

			myDataSet.Relations.Clear();
			mySubItemBomTable.Clear();
			myItemBomTable.Clear();
			myDataSet.Clear();

			mySubItemBomTable.Dispose();
			myItemBomTable.Dispose();
			myDataSet.Dispose();		
		}

		//Return array of SubItemBomEntity
		public SubItemBomEntity[] GetDetails()
		{
			// Returns null, not an empty array, when no detail row carries this master's ItemCode;
			// the code goes through StringHelper.ToSingleQuoteString before being placed inside
			// the quoted filter literal.
			DataRow[] detailRows = mySubItemBomTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(myRow["ItemCode"].ToString()) + "'");
			
			if(detailRows.Length>0)
			{
				SubItemBomEntity[] detail = new SubItemBomEntity[detailRows.Length];
				for(int i = 0; i < detailRows.Length; i++)
				{
					detail[i] = new SubItemBomEntity(detailRows[i], myDataSet, myDBSetting);
				}
				return detail;
			}
			
			return null;
		}
		
		//return array of SubItemBomEntity
		public SubItemBomEntity[] GetDetail(string subItemCode)
		{
			// Follows the same null-on-no-match rule as GetDetails, narrowed to one SubItemCode;
			// several rows can match when a component appears more than once.
			DataRow[] detailRows = mySubItemBomTable.Select( 
				"ItemCode = '" + StringHelper.ToSingleQuoteString(myRow["ItemCode"].ToString())
				+ "' AND SubItemCode = '" + StringHelper.ToSingleQuoteString(subItemCode) +"'");
			
			if(detailRows.Length > 0)
			{
				SubItemBomEntity[] detail = new SubItemBomEntity[detailRows.Length];
				for(int i=0;i < detailRows.Length; i++)
				{
					detail[i] = new SubItemBomEntity(detailRows[i], myDataSet, myDBSetting);
				}
				return detail;
			}
			return null;
		}
		
		/// <summary>
		/// Appends a blank component row for this ItemCode with Seq one past the highest current
		/// Seq. For example, current Seqs 0, 1 and 4 give 5, and no current rows give 0; both
		/// Select calls skip deleted rows. The row is added to the table before OnNewDetail runs,
		/// so the script sees it there.
		/// </summary>
		public SubItemBomEntity NewDetail()
		{
			DataRow row = mySubItemBomTable.NewRow();
			row.BeginEdit();
			row["ItemCode"] = ItemCode;
			row["SubItemCode"] = "";
			row["Qty"] = 0.0m;
			row["OverheadCost"] = 0.0m;
			if (mySubItemBomTable.Select().Length == 0) 
			{
				row["Seq"] = 0;
			} 
			else 
			{
				DataRow[] lastSubItemBomRows = mySubItemBomTable.Select("", "Seq");
				int lastSeq = Convert.ToInt32(lastSubItemBomRows[lastSubItemBomRows.Length -1]["Seq"]);
				row["Seq"] = lastSeq + 1;
			}
			row.EndEdit();
	
			mySubItemBomTable.Rows.Add(row);
			
			ItemBomNewDetailEventArgs e = new ItemBomNewDetailEventArgs(row, this);
			ScriptObject.RunMethod("OnNewDetail", new Type[] {e.GetType()}, new object[]{e});
			return new SubItemBomEntity(row, myDataSet, myDBSetting );
		}

		/// <summary>
		/// Marks every row matching this ItemCode, subItemCode and seq as deleted, and they stay in
		/// the table until changes are accepted. Throws with a localized message when nothing
		/// matches.
		/// </summary>
		public void DeleteDetail(string subItemCode, int seq)
		{
			DataRow[] detailRows = mySubItemBomTable.Select( 
				"ItemCode = '" + StringHelper.ToSingleQuoteString(myRow["ItemCode"].ToString())
				+ "' AND SubItemCode = '" + StringHelper.ToSingleQuoteString(subItemCode) + "' AND Seq = " + seq);

			if (detailRows.Length > 0)
			{
				foreach ( DataRow aDetailRow in detailRows )
				{
					aDetailRow.Delete();
				}
			}
			else
				throw new Exception (Localizer.GetString(ItemBomStringId.ErrorMessage_SubItemCodeNotFound));
		}

		/// <summary>
		/// For Edit, the result is true if either table has pending changes. For New, it is true if
		/// detail rows changed or if ItemCode, AssemblyCost or SNFormatName reads as non-empty
		/// text; DBNull reads as empty. Any other action gives false.
		/// </summary>
		public bool HasChanged() 
		{
			 
			if (myItemBomEntryAction == ItemBomEntryAction.Edit ) 
			{
				if (myItemBomTable.GetChanges() != null || mySubItemBomTable.GetChanges() != null ) 
				{
					return true;
				}	
			} 
			else if (myItemBomEntryAction == ItemBomEntryAction.New ) 
			{
				if (mySubItemBomTable.GetChanges() != null) 
				{
					return true;
				}
				 
				if ( myItemBomTable.Rows[0]["ItemCode"].ToString().Length != 0 || 
					myItemBomTable.Rows[0]["AssemblyCost"].ToString().Length !=0 ||
					myItemBomTable.Rows[0]["SNFormatName"].ToString().Length != 0)
				{
					return true ; 
				}
			}
			
			return false;
		}

		//Renumber the sequence when every detail row has Seq = -1.
		private void FixBomSequence() 
		{
			// For an empty table fix stays true, but the renumbering loop then has nothing to do.
			// Rows are renumbered in table order, so three rows all at -1 become 0, 1 and 2, while
			// one row with any other Seq leaves every row unchanged.
			bool fix = true;
			foreach (DataRow subItemBomRow in mySubItemBomTable.Rows)
			{
				if (Convert.ToInt32(subItemBomRow["Seq"]) != -1)
				{
					fix = false;
					break;
				}
			} 
			
			if (fix) 
			{
				int seq = 0;
				foreach (DataRow subItemBomRow in mySubItemBomTable.Rows)
				{
					subItemBomRow.BeginEdit();
					subItemBomRow["Seq"] = seq++;
					subItemBomRow.EndEdit();
				}
			}
		}

		/// <summary>
		/// When UpdateBOMCost writes FinishGoodCost, this handler is raised again for that column;
		/// that name fails the test below, so the second pass only runs the script hook.
		/// </summary>
		private void myItemBomTable_ColumnChanged( object sender, System.Data.DataColumnChangeEventArgs e)
		{
			//Calculate Current Cost when adjust member Assembly cost
			if(e.Column.ColumnName == "AssemblyCost" || e.Column.ColumnName == "ItemCode")
			{
				UpdateBOMCost();
			}
			
			MasterColumnChangedEventArgs args = new MasterColumnChangedEventArgs(e.Column.ColumnName, this);
			ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] {args.GetType()}, new object[]{args});
		}

		//Handle SubItemBOMTableChange
		private void mySubItemBomTable_ColumnChanged( object sender, System.Data.DataColumnChangeEventArgs e)
		{
			// Cost is taken from the component's base-UOM row. UTDCost is the up-to-date unit cost
			// for a quantity of ruom, which is fixed at 1, so it is the cost of one unit as of
			// today. A blank SubItemCode leaves both columns alone.
			if (e.Column.ColumnName == "SubItemCode" || e.Column.ColumnName == "Qty")
			{
				// Cost comes from the component's base UOM row. With no such row, Cost is left
				// as it stands.
				string getItemUOMQuery = "SELECT A.ItemCode, A.Cost "
					+	"FROM ItemUOM A INNER JOIN Item B ON A.ItemCode = B.ItemCode "
					+	"AND A.UOM = B.BaseUOM WHERE A.ItemCode = ?";

				decimal ruom = 1.0m;
				if (e.Row["SubItemCode"].ToString().Length != 0)
				{
					DataRow itemRow = myDBSetting.GetFirstDataRow(getItemUOMQuery, e.Row["SubItemCode"]);
					if (itemRow != null)
						e.Row["Cost"] = itemRow["Cost"];
					// Assigning Cost and UTDCost raises this handler again for those columns, and
					// each such pass also reaches UpdateBOMCost below.
					e.Row["UTDCost"] = myStockHelper.GetUpToDateUnitCost(e.Row["SubItemCode"].ToString(), Convert.ToDecimal(ruom), DateTime.Today) * Convert.ToDecimal(ruom);
				}
			}
			
			//Calculate Current Cost when adjust member Assembly cost
			if (e.Column.ColumnName != "ItemCode" && e.Column.ColumnName != "Seq" )
			{
				// Because ItemCode and Seq are excluded, renumbering or re-keying rows leaves
				// FinishGoodCost as it was.
				UpdateBOMCost();
			}
			
			DetailColumnChangedEventArgs args = new DetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] {args.GetType()}, new object[]{args});
		}
	
		/// <summary>
		/// Uses the cached registry method; values other than StandardCost and UpToDateCost do
		/// nothing.
		/// </summary>
		public void UpdateBOMCost()
		{
			if (myItemBomAutoUpdateMethod == ItemBomAutoUpdateMethod.StandardCost)
			{
				CalculateStandardCost();
			}
			else if (myItemBomAutoUpdateMethod == ItemBomAutoUpdateMethod.UpToDateCost)
			{
				CalculateUpToDateCost();
			}
		}
		/// <summary>
		/// Does the same dispatch for a method passed in, without changing the stored setting.
		/// </summary>
		public void UpdateBOMCost(ItemBomAutoUpdateMethod method)
		{
			if (method == ItemBomAutoUpdateMethod.StandardCost)
			{
				CalculateStandardCost();	
			}
			else if (method == ItemBomAutoUpdateMethod.UpToDateCost)
			{
				CalculateUpToDateCost();
			}
		}

		/// <summary>
		/// For every current row with a SubItemCode, adds to AssemblyCost the up-to-date unit cost
		/// for that quantity times the quantity, plus the row's OverheadCost. For example,
		/// AssemblyCost 10 and one row with Qty 2, unit cost 3 and overhead 1 give 10 + 6 + 1 = 17,
		/// which is written to FinishGoodCost and returned.
		/// </summary>
		public decimal CalculateUpToDateCost() 
		{
			decimal cost = Convert.ToDecimal(AssemblyCost);
			foreach (DataRow row in mySubItemBomTable.Select())
			{
				if (row["SubItemCode"].ToString().Length != 0)
				{
					cost += myStockHelper.GetUpToDateUnitCost(row["SubItemCode"].ToString(), Convert.ToDecimal(row["Qty"]), DateTime.Today) * Convert.ToDecimal(row["Qty"]);
					cost += Convert.ToDecimal(row["OverheadCost"]);
				}
			}
			
			myRow.BeginEdit();
			myRow["FinishGoodCost"] = cost;
			myRow.EndEdit();
			return cost;
		}

		public decimal CalculateStandardCost() 
		{
			// Builds a comma list of parameter names from row positions in Rows, skipping deleted
			// and blank rows. For example, non-blank rows at positions 0 and 2 give
			// "@SubItemCode0, @SubItemCode2". The whole table goes with the list to
			// QuerySubItemCodeCost.
			string subItemCodeParam = "";

			for(int i=0; i< mySubItemBomTable.Rows.Count ; i++)
			{
				if(mySubItemBomTable.Rows[i].RowState != DataRowState.Deleted)
				{
					if (mySubItemBomTable.Rows[i]["SubItemCode"].ToString().Length != 0)
					{
						if (subItemCodeParam.Length == 0)
						{
							subItemCodeParam = "@SubItemCode" + i;
						}
						else
						{
							subItemCodeParam = subItemCodeParam + ", " + "@SubItemCode" + i;
						}
					}
				}
			}

			decimal cost = Convert.ToDecimal(AssemblyCost);
			if (subItemCodeParam != "")
			{
				DataTable result = myItemBomDataAccess.QuerySubItemCodeCost(subItemCodeParam, mySubItemBomTable);
				foreach (DataRow subItemBOMRow in mySubItemBomTable.Select())
				{
					if (subItemBOMRow["SubItemCode"].ToString().Length != 0)
					{
						DataRow[] itemRow = result.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(subItemBOMRow["SubItemCode"].ToString()) + "'");
						// A component with no row in the result adds nothing, not even its
						// overhead. A DBNull Cost counts as 0, so that component still adds its
						// overhead. Cost 5, Qty 3 and overhead 2 add 17.
						if (itemRow.Length > 0)
						{
							decimal standardCost;
							if (itemRow[0]["Cost"] is System.DBNull)
							{
								standardCost = 0.0m;
							}
							else
							{
								standardCost = Convert.ToDecimal(itemRow[0]["Cost"]);
							}
							cost += standardCost * Convert.ToDecimal(subItemBOMRow["Qty"]) + Convert.ToDecimal(subItemBOMRow["OverHeadCost"]);

						}
					}
				}
			}

			myRow.BeginEdit();
			myRow["FinishGoodCost"] = cost;
			myRow.EndEdit();
			return cost;
		}

		/// <summary>
		/// Appends each component of another item's BOM through NewDetail, so each copy gets this
		/// ItemCode, the next Seq and an OnNewDetail call. It then copies every other column the
		/// two tables share. Rows whose SubItemCode is found by ItemBomTable.Rows.Contains, a
		/// primary-key lookup on the master table, are skipped, and each copied value raises the
		/// detail ColumnChanged handler.
		/// </summary>
		public void CopyBomFromItem(string itemCode) 
		{
			DataTable subItemBomDataTable = myItemBomDataAccess.GetItemBom(itemCode);
			foreach (DataRow bomItemRow in subItemBomDataTable.Rows) 
			{
				if (! ItemBomTable.Rows.Contains(bomItemRow["SubItemCode"]) )
				{
					SubItemBomEntity subItem = NewDetail();
					subItem.Row.BeginEdit();
					foreach (DataColumn bomCol in subItemBomDataTable.Columns)
					{
						if (bomCol.ColumnName != "ItemCode" && bomCol.ColumnName != "Seq")
						{
							if( subItem.Row.Table.Columns.Contains(bomCol.ColumnName) )
							{
								subItem.Row[bomCol.ColumnName] = bomItemRow[bomCol.ColumnName];
							}
						}
					}
					subItem.Row.EndEdit();
				}
			}
		}
	}
}
