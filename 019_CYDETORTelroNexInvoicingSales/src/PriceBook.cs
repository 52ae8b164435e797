/*
 * Keeps a price-book matrix and looks up the price-book rule that fits a sale.
 * PriceBookMatrixEntity wraps a DataSet with Master, Detail, DetailSource, X and Y tables. Its
 * constructor loads the detail grid through PriceBookMatrix, and Save merges edited grid cells
 * back into DetailSource rows. PriceBookRule.Create returns the SQL subclass. Its GetPriceBookRule
 * queries every active rule the arguments fall within, weights each rule by the dimensions it
 * constrains, and writes the winning price and discount back into PriceBookRuleArgs.
 * PriceBookRuleHelper builds those arguments from debtor and item rows and can show the matched
 * rules in a form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Inquiry;
using DataConvert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
	/// <summary>
	/// Edits one matrix whose header is the first row of the Master table; the header properties
	/// below read and write that row's columns directly.
	/// </summary>
	public class PriceBookMatrixEntity
	{
		private DataSet myDs;
		private PriceBookMatrix myMatrix;
		/// <summary>
		/// Header row taken from Master.Rows[0], so Master must hold at least one row before
		/// construction.
		/// </summary>
		private DataRow myRow;
		private DataTable myMasterTable;
		private PriceBookMatrix.Action myAction;
		
		/// <summary>
		/// Adds display columns, builds a filter for the Y axis and an optional one for the X axis
		/// from the stored criteria, then loads the detail grid through the matrix.
		/// </summary>
		public PriceBookMatrixEntity(PriceBookMatrix matrix, DataSet ds, PriceBookMatrix.Action action)
		{
			myMatrix = matrix;
			myDs = ds;
			myMasterTable = myDs.Tables["Master"];
			myRow = myMasterTable.Rows[0];
			myAction = action;
			
			// The columns are added only when absent, so building a second entity over the same
			// DataSet does not fail on a duplicate column name.
			if (!myMasterTable.Columns.Contains("DisplayY"))
			{
				myMasterTable.Columns.Add(new DataColumn("DisplayY"));
			}
			if (!myMasterTable.Columns.Contains("DisplayX"))
			{
				myMasterTable.Columns.Add(new DataColumn("DisplayX"));
			}

			// Either axis may be DBNull; only axes that are set get localized display text.
			if (myRow["Y"] != DBNull.Value)
			{
				myRow["DisplayY"] = Localizer.GetString(matrix.ConvertStringToEnum(myRow["Y"].ToString()));
			}
			if (myRow["X"] != DBNull.Value)
			{
				myRow["DisplayX"] = Localizer.GetString(matrix.ConvertStringToEnum(myRow["X"].ToString()));
			}
			
			// A Y filter is always built, while the X filter stays null for a matrix with a single
			// axis and is passed on as null.
			Filter yFilter = new Filter("", PriceBookMatrix.GetColumnName(this.Y.ToString(), false));
			if (this.Y.ToString() == MultiDimensionalPriceBookStringId.Item.ToString())
			{
				yFilter.Prefix = MultiDimensionalPriceBookStringId.Item.ToString();
			}
			
			// DBNull.ToString() is empty, so a missing criteria string leaves the filter holding
			// just its column name.
			if (YCriteria.ToString().Length > 0)
			{
				yFilter.FromFilterTypeString(YCriteria.ToString());
			}
			
			Filter xFilter = null;
			if (this.X != DBNull.Value)
			{
				xFilter = new Filter("", PriceBookMatrix.GetColumnName(this.X.ToString(), false));
				if (this.X.ToString() == MultiDimensionalPriceBookStringId.Item.ToString())
				{
					xFilter.Prefix = MultiDimensionalPriceBookStringId.Item.ToString();
				}
				
				if (XCriteria.ToString().Length > 0)
				{
					xFilter.FromFilterTypeString(XCriteria.ToString());
				}
			}
			// A copied matrix is reported as New through Action, after the filters have been built
			// from the copied header.
			if (myAction == PriceBookMatrix.Action.Copy)
			{
				myAction = PriceBookMatrix.Action.New;
			}
			GenerateMatrixDetail(yFilter, xFilter);
		}
		
		/// <summary>
		/// Fills myDs with the grid rows chosen by the two filters; XFilter may be null.
		/// </summary>
		public void GenerateMatrixDetail(Filter YFilter, Filter XFilter)
		{
			myMatrix.GetMatrixDetailInfo(myDs, YFilter, XFilter);
		}
		
		/// <summary>
		/// Checks the name, removes DetailSource rows whose axis values are gone from X or Y, then
		/// turns each changed grid cell into an added, updated or deleted DetailSource row. It then
		/// copies header values down and saves only when isSaveToDB is true.
		/// </summary>
		public void Save(bool isSaveToDB)
		{
			// A DBNull name also throws, because DBNull.ToString() yields an empty string.
			if (this.MatrixName.ToString().Length == 0)
			{
				throw new EmptyMatrixNameException();
			}
			
			// Grid changes are captured before any DetailSource row is touched; null means no cell
			// was edited, and the merge loop below is skipped.
			DataTable dtDetailChanges = myDs.Tables["Detail"].GetChanges();
			DataTable dtDetailSource = myDs.Tables["DetailSource"];
			DataTable dtX = myDs.Tables["X"];
			DataTable dtY = myDs.Tables["Y"];
			bool hasFromYColumn = false;
			bool hasFromXColumn = false;
			bool hasXColumn = false;
			bool isSaveUnitPrice = CYDETOR.Data.Convert.TextToBoolean(myRow["UnitPrice"]);
			bool isSaveDiscount = CYDETOR.Data.Convert.TextToBoolean(myRow["Discount"]);
			// For an axis column name N, DetailSource may store either N or a From N/To N pair.
			// With a pair, matching uses From N and new rows set both ends to the same value.
			string colNameYStart = PriceBookMatrix.GetColumnName(myRow["Y"].ToString(), true);
			string colNameXStart = "";
			string colNameYEnd = colNameYStart ;
			string colNameXEnd = "";
			
			if (dtDetailSource.Columns.Contains("From" + colNameYStart))
			{
				hasFromYColumn = true;
				colNameYEnd = "From" + colNameYEnd;
			}
			
			// The X column names stay empty unless the header has an X axis.
			if (myRow["X"] != DBNull.Value)
			{
				hasXColumn = true;
				colNameXStart = PriceBookMatrix.GetColumnName(myRow["X"].ToString(), true);
				colNameXEnd = colNameXStart;
				if (dtDetailSource.Columns.Contains("From" + colNameXStart))
				{
					hasFromXColumn = true;
					colNameXEnd = "From" + colNameXEnd;
				}
			}

			bool hasXDetailUom = dtX.Columns.Contains("uom");	//新版有UOM
			bool hasYDetailUom = dtY.Columns.Contains("uom");	//新版有UOM
			
			// The primary key lets Rows.Find look up axis entries; with a uom column the key is
			// Name plus uom, so one name in two units counts as two entries.
			if (!hasYDetailUom)
			{
				dtY.PrimaryKey = new DataColumn[] { dtY.Columns["Name"] };
			}
			else
			{
				dtY.PrimaryKey = new DataColumn[] { dtY.Columns["Name"], dtY.Columns["uom"] };
			}

			if (!hasXDetailUom)
			{
				dtX.PrimaryKey = new DataColumn[] { dtX.Columns["Name"] };
			}
			else
			{
				dtX.PrimaryKey = new DataColumn[] { dtX.Columns["Name"], dtX.Columns["uom"] };
			}
			
			//Remove out of date Y.X data
			if (!hasYDetailUom)
			{
				// Select() returns a snapshot array, so rows can be deleted while looping.
				foreach (DataRow row in dtDetailSource.Select())
				{
					if (dtY.Rows.Find(row[colNameYEnd].ToString()) == null)
					{
						row.Delete();
					}
				}
			}
			else
			{
				foreach (DataRow row in dtDetailSource.Select())
				{
					// A row without UOM cannot use the two-part key, so it survives if the name
					// exists under any unit.
					if (row["uom"] == DBNull.Value)
					{
						if (dtY.Select("Name='" + StringHelper.ToSingleQuoteString(row[colNameYEnd].ToString()) + "'").Length == 0)
						{
							row.Delete();
						}
						continue;
					}
					object[] arr = new object[] { row[colNameYEnd].ToString(), row["uom"].ToString() };
					if (dtY.Rows.Find(arr) == null)
					{
						row.Delete();
					}
				}
			}

			if (hasXColumn)
			{
				if (!hasXDetailUom)
				{
					// Reading a field of a row already deleted by the Y pass throws, so deleted
					// rows are skipped here.
					for (int i = dtDetailSource.Rows.Count - 1; i >= 0; i--)
					{
						if (dtDetailSource.Rows[i].RowState != DataRowState.Deleted)
						{
							if (dtX.Rows.Find(dtDetailSource.Rows[i][colNameXEnd].ToString()) == null)
							{
								dtDetailSource.Rows[i].Delete();
							}
						}
					}
				}
				else
				{
					// Iterates a snapshot for the same reason as the Y pass, skipping rows the Y
					// pass already deleted.
					foreach (DataRow row in dtDetailSource.Select())
					{
						if (row.RowState == DataRowState.Deleted)
						{
							continue;
						}
						if (row["uom"] == DBNull.Value)
						{
							if (dtX.Select("Name='" + StringHelper.ToSingleQuoteString(row[colNameXEnd].ToString()) + "'").Length == 0)
							{
								row.Delete();
							}
							continue;
						}
						object[] arr = new object[] { row[colNameXEnd].ToString(), row["uom"].ToString() };
						if (dtX.Rows.Find(arr) == null)
						{
							row.Delete();
						}
					}
				}
			}
			
			if (dtDetailChanges != null)
			{
				// Filter template: {0} is the Y value, and {1} is added below for the X value.
				string where = colNameYEnd + "='{0}'";
				foreach (DataRow dr in dtDetailChanges.Rows)
				{
					// i is the position of the X entry, and grid cells are named after it. The
					// third X row, for example, pairs with Price2 and Disc2, so i must advance
					// once for each dtX row.
					int i = 0;
					foreach (DataRow drX in dtX.Rows)
					{
						bool hasSaveData = false;
						// A cell counts as filled when the price is above zero (if prices are
						// saved) or the discount text is non-blank (if discounts are saved). A
						// price of 0 with a blank discount is empty, and any matching row is then
						// deleted below.
						if (isSaveUnitPrice)
						{
							hasSaveData = DataConvert.ToDecimal(dr["Price" + i]) > 0;
						}
						if (!hasSaveData && isSaveDiscount)
						{
							hasSaveData = (dr["Disc" + i].ToString().Trim().Length > 0);
						}
						
						string details = where;
						// An X entry with a blank first column stands for a single-axis grid, and
						// only the Y value is filtered.
						if (drX[0].ToString().Trim().Length > 0)
						{
							details = details  + " AND " + colNameXEnd + "='{1}'";
							details = string.Format(details, 
								StringHelper.ToSingleQuoteString(dr["Y"].ToString()), 
								StringHelper.ToSingleQuoteString(drX[0].ToString()));
							
							if (dtX.Columns.Contains("uom"))
							{
								// A unit rate above 1 needs an exact UOM match. With rate 12 and
								// unit BOX the filter adds UOM='BOX'; with rate 1 and unit UNIT it
								// also accepts rows whose UOM is null.
								if (DataConvert.ToInt32(drX["rate"]) > 1)
								{
									details = details + " AND UOM='" + StringHelper.ToSingleQuoteString(drX["uom"].ToString()) + "'";
								}
								else
								{
									details = details + " AND (UOM IS NULL OR UOM='" + StringHelper.ToSingleQuoteString(drX["uom"].ToString()) + "')";
								}
							}
						}
						else
						{
							details = string.Format(details, 
								StringHelper.ToSingleQuoteString(dr["Y"].ToString()));
						}
						
						// The Y axis applies the same rate rule, using the YUom and YUomRate
						// columns of the grid row.
						if (hasYDetailUom)
						{
							if (DataConvert.ToInt32(dr["YUomRate"]) > 1)
							{
								details = details + " AND UOM='" + StringHelper.ToSingleQuoteString(dr["YUom"].ToString()) + "'";
							}
							else
							{
								details = details + " AND (UOM IS NULL OR UOM='" + StringHelper.ToSingleQuoteString(dr["YUom"].ToString()) + "')";
							}
						}
						
						// Only the first matching DetailSource row is updated or deleted.
						DataRow[] drDetailSourceArr = dtDetailSource.Select(details);
						
						if (drDetailSourceArr.Length == 0)
						{
							// Empty cells with no stored row need no action; a filled cell creates
							// a row tied to this header through MatrixKey and marked active.
							if (hasSaveData)
							{
								DataRow drDetailSource = dtDetailSource.NewRow();
								drDetailSource[colNameYEnd] = dr["Y"].ToString();
								if (hasFromYColumn)
								{
									drDetailSource["To" + colNameYStart] = dr["Y"].ToString();
								}
								if (hasXColumn)
								{
									drDetailSource[colNameXEnd] = drX[0].ToString();
								}

								if (hasFromXColumn)
								{
									drDetailSource["To" + colNameXStart] = drX[0].ToString();
								}
									
								if (hasYDetailUom)
								{
									drDetailSource["UOM"] = dr["YUom"].ToString();
								}
								
								if (hasXDetailUom)
								{
									drDetailSource["UOM"] = drX["uom"].ToString();
								}
								
								if (isSaveUnitPrice)
								{
									drDetailSource["UnitPrice"] = dr["Price" + i];
								}
								if (isSaveDiscount)
								{
									drDetailSource["Discount"] = dr["Disc" + i];
								}
								drDetailSource["Priority"] = this.Priority;
								drDetailSource["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);
								drDetailSource["MatrixKey"] = this.MatrixKey;
								dtDetailSource.Rows.Add(drDetailSource);
							}
						}
						else
						{
							// An existing row is overwritten when the cell is filled and deleted
							// when the cell was cleared.
							if (hasSaveData)
							{
								if (isSaveUnitPrice)
								{
									drDetailSourceArr[0]["UnitPrice"] = dr["Price" + i];
								}
								if (isSaveDiscount)
								{
									drDetailSourceArr[0]["Discount"] = dr["Disc" + i];
								}
								if (hasYDetailUom)
								{
									drDetailSourceArr[0]["UOM"] = dr["YUom"].ToString();
								}
							}
							else
							{
								drDetailSourceArr[0].Delete();
							}
						}
						i++;
					}
				}
			}
			
			// When the header has been edited, its date range, minimum quantity, priority and
			// active flag are copied onto every detail row that is not deleted, so that all cells
			// stay consistent with the header. New detail rows always get them.
			if (myRow.RowState == DataRowState.Modified ||
				myRow.RowState == DataRowState.Added || dtDetailChanges != null)
			{
				foreach (DataRow dr in dtDetailSource.Rows)
				{
					// Deleted rows are excluded because their fields cannot be written.
					if (dr.RowState == DataRowState.Added || (dr.RowState != DataRowState.Deleted && (myRow.RowState == DataRowState.Modified || myRow.RowState == DataRowState.Added)))
					{
						dr["FromDate"] = this.FromDate;
						dr["ToDate"] = this.ToDate;
						dr["GEQty"] = this.GEQty;
						dr["Priority"] = this.Priority;
						dr["IsActive"] = this.IsActive;
					}
				}
			}
			
			// With false, the DataSet is reconciled in memory only; with true, the matrix persists
			// this entity.
			if (isSaveToDB)
			{
				myMatrix.SaveData(this);
			}
		}
		
		/// <summary>
		/// Deletes by the header's MatrixKey converted to a long; the in-memory DataSet is left as
		/// it is.
		/// </summary>
		public void Delete()
		{
			myMatrix.DeleteData(CYDETOR.Data.Convert.ToInt64(this.MatrixKey));
		}
		
		/// <summary>
		/// Looks only at the header row state and pending Detail changes; DetailSource edits alone
		/// do not count.
		/// </summary>
		public bool HasChange
		{
			get 
			{
				if (this.myRow.RowState == System.Data.DataRowState.Unchanged 
					&& myDs.Tables["Detail"].GetChanges() == null)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}
		public PriceBookMatrix PriceBookMatrix
		{
			get 
			{
				return myMatrix;
			}
		}
		public DataTable DataTableMaster
		{
			get 
			{
				return myDs.Tables["Master"];
			}
		}
		public DataTable DataTableDetail
		{
			get
			{
				return myDs.Tables["Detail"];
			}
		}
		public DataSet DataSetPriceBookMatrix
		{
			get
			{
				return myDs;
			}
		}
		
		/// <summary>
		/// The header properties return raw column values, which may be DBNull; callers convert
		/// them.
		/// </summary>
		public object MatrixKey
		{
			get
			{
				return myRow["MatrixKey"];
			}
			set
			{
				myRow["MatrixKey"] = value;
			}
		}

		public object MatrixName
		{
			get
			{
				return myRow["MatrixName"];
			}
			set
			{
				myRow["MatrixName"] = value;
			}
		}
		
		public object FromDate
		{
			get
			{
				return myRow["FromDate"];
			}
			set
			{
				myRow["FromDate"] = value;
			}
		}
		
		public object ToDate
		{
			get
			{
				return myRow["ToDate"];
			}
			set
			{
				myRow["ToDate"] = value;
			}
		}
		
		public object Y
		{
			get
			{
				return myRow["Y"];
			}
			set
			{
				myRow["Y"] = value;
			}
		}
		
		/// <summary>
		/// Read-only; filled from the localized Y axis text in the constructor.
		/// </summary>
		public object DisplayY
		{
			get
			{
				return myRow["DisplayY"];
			}
		}
		public object X
		{
			get
			{
				return myRow["X"];
			}
			set
			{
				myRow["X"] = value;
			}
		}
		
		/// <summary>
		/// Read-only; filled from the localized X axis text, or left empty when X is DBNull.
		/// </summary>
		public object DisplayX
		{
			get
			{
				return myRow["DisplayX"];
			}
		}

		public object GEQty
		{
			get
			{
				return myRow["GEQty"];
			}
			set
			{
				myRow["GEQty"] = value;
			}
		}
		public object Priority
		{
			get
			{
				return myRow["Priority"];
			}
			set
			{
				myRow["Priority"] = value;
			}
		}
		public object IsActive
		{
			get
			{
				return myRow["IsActive"];
			}
			set
			{
				myRow["IsActive"] = value;
			}
		}
		
		public object YCriteria
		{
			get
			{
				return myRow["YCriteria"];
			}
			set
			{
				myRow["YCriteria"] = value;
			}
		}
		public object XCriteria
		{
			get
			{
				return myRow["XCriteria"];
			}
			set
			{
				myRow["XCriteria"] = value;
			}
		}
		public PriceBookMatrix.Action Action
		{
			get
			{
				return myAction;
			}
		}
	}
	
	/// <summary>
	/// One axis entry: a name and description, with an optional unit and unit rate.
	/// </summary>
	public class XYObject
	{
		private string myName;
		private string myDesc;
		private object myUOM;
		private int myUOMRate;
		
		public XYObject (string name, string desc, object uom, int uomRate)
		{
			myName  = name;
			myDesc  = desc;
			myUOM   = uom;
			myUOMRate = uomRate;
		}
		
		/// <summary>
		/// Leaves Uom null and UomRate 0.
		/// </summary>
		public XYObject (string name, string desc)
		{
			myName  = name;
			myDesc  = desc;
		}
	
		
		public string  Name
		{
			set
			{
				myName = value;
			}
			get
			{
				return myName;
			}
		}

		public string  Desc
		{
			set
			{
				myDesc = value;
			}
			get
			{
				return myDesc;
			}
		}

		public object  Uom
		{
			set
			{
				myUOM = value;
			}
			get
			{
				return myUOM;
			}
		}
		
		public int UomRate
		{
			set
			{
				myUOMRate = value;
			}
			get
			{
				return myUOMRate;
			}
		}
	}

	public class EmptyMatrixNameException : CYDETOR.TelroNex.ContextException.StandardApplicationException
	{	
		public EmptyMatrixNameException() : base(Localizer.GetString(
			MultiDimensionalPriceBookStringId.EmptyMatrixNameException))
		{
		}
	}

	#region Price Book Rule
	/// <summary>
	/// Input for a rule lookup, plus result fields that only GetPriceBookRule fills.
	/// </summary>
	public class PriceBookRuleArgs
	{
		public string DebtorCode;
		public string DebtorType;
		public string CurrencyCode;
		public string AreaCode;
		public string PriceCategory;
		public string SalesAgent;
		public string DisplayTerm;
		
		public string ItemType;
		public string ItemGroup;
		public string ItemCode;
		public string UOM;
										
		public string Location;
		public string ProjNo;
		public string DeptNo;
		
		/// <summary>
		/// Compared with each rule's GEQty quantity threshold.
		/// </summary>
		public decimal Qty;
		
		/// <summary>
		/// Defaults to the date the object is created.
		/// </summary>
		public DateTime DocDate = DateTime.Today;

		/// <summary>
		/// Stay null (and RuleNo 0) until a lookup returns true.
		/// </summary>
		internal object myUnitPrice = null;
		internal object myDiscount = null;
		
		internal long myRuleNo;
		internal DataRow[] myAllMatchRuleRows;
		internal DataRow[] myHighestWeightRows;

		public object UnitPrice
		{
			get { return myUnitPrice; }
		}
		
		public object Discount
		{
			get { return myDiscount; }
		}

		public long RuleNo
		{
			get { return myRuleNo; }
		}

		public DataRow[] AllMatchRuleRows
		{
			get { return myAllMatchRuleRows; }
		}

		public DataRow[] HighestWeightRows
		{
			get { return myHighestWeightRows; }
		}
	}
	
	/// <summary>
	/// Base with no-op virtual members; Create returns the SQL-backed subclass with the connection
	/// setting assigned.
	/// </summary>
	public class PriceBookRule
	{
		/// <summary>
		/// Nested inside PriceBookRule, so it can use the private setting and rule table of its
		/// base.
		/// </summary>
		public class PriceBookRuleSQL : PriceBookRule
		{
			#region Load
			/// <summary>
			/// Reuses the same table instance, clearing its rows, so a reference already taken from
			/// PriceBookRuleTable sees the reload.
			/// </summary>
			public override DataTable Load()
			{
				if (myPriceBookRuleTable == null)
				{
					myPriceBookRuleTable = new DataTable();
				}
				else
				{
					myPriceBookRuleTable.Clear();
				}
				
				myDBSetting.LoadDataTable(myPriceBookRuleTable, "SELECT * FROM PriceBookRule", false);
				return myPriceBookRuleTable;
			}
			#endregion
			#region Save
			/// <summary>
			/// Writes back the table filled by Load.
			/// </summary>
			public override void Save()
			{
				myDBSetting.SimpleSaveDataTable(this.myPriceBookRuleTable, 
					"SELECT * FROM PriceBookRule");
			}
			#endregion

			#region Setup Weight
			/// <summary>
			/// Update myDocDateWeight ... etc
			/// </summary>
			protected override void InternalLoadWeight()
			{
				// Reads one weight per matching dimension from the registry; LoadWeight runs this
				// once per instance.
				DBRegistry registry = DBRegistry.Create(myDBSetting);
				myDocDateWeight =  registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.DocDateWeight());
				myItemTypeWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.ItemTypeWeight());
				myItemGroupWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.ItemGroupWeight());
				myItemCodeWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.ItemCodeWeight());
				myUOMWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.UOMWeight());
				
				myLocationWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.LocationWeight());
				myProjNoWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.ProjNoWeight());
				myDeptNoWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.DeptNoWeight());
				
				mySalesAgentWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.SalesAgentWeight());
				myPriceCategoryWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.PriceCategoryWeight());
				myDebtorTypeWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.DebtorTypeWeight());
				myAreaCodeWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.AreaCodeWeight());
				myDebtorCodeWeight  = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.DebtorCodeWeight());
				myCurrencyCodeWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.CurrencyCodeWeight());
				
				myDisplayTermWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.DisplayTermWeight());
				
				myQtyWeight = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook.QtyWeight());
			}
			#endregion
			
			#region GetPriceBookRule

			/// <summary>
			/// A null or empty value matches only rules with both bounds null. Otherwise a rule
			/// matches when the value lies between its bounds, with a null bound open. For example,
			/// B200 matches a From B000/To B999 rule but not one starting at C.
			/// </summary>
			private void BuildFromToSQL(StringBuilder sb, List<SqlParameter> paramList, string arg, string name)
			{
				if (arg == null || arg.Length == 0)
				{
					sb.Append(string.Format(
						"AND ((From{0} IS NULL) AND (To{0} IS NULL)) ", name));
				}
				else
				{
					sb.Append(string.Format(" AND (((From{0} IS NULL) OR (From{0}<=@{0})) AND ((To{0} IS NULL) OR (To{0}>=@{0}))) ", name));
					paramList.Add(new SqlParameter(string.Format("@{0}", name), arg));
				}
			}
			
			/// <summary>
			/// Only null matches rules with a null column; any other value, including an empty
			/// string, matches rules that are null or equal to it.
			/// </summary>
			private void BuildSingleSQL(StringBuilder sb, List<SqlParameter> paramList, string arg, string name)
			{
				if (arg == null)
				{
					sb.Append(string.Format(
						" AND ({0} IS NULL) ", name));
				}
				else
				{
					sb.Append(string.Format(
						"AND (({0} IS NULL) OR ({0}=@{0})) ", name));
					paramList.Add(new SqlParameter(string.Format("@{0}", name), arg));
				}
			}
			
			/// <summary>
			/// Returns false when no active rule fits. Otherwise it scores every match, keeps the
			/// top weight, orders ties by priority, and fills the result fields of args.
			/// </summary>
			public override bool GetPriceBookRule(PriceBookRuleArgs args)
			{
				List<SqlParameter> paramList = new List<SqlParameter>();

				StringBuilder sb = new StringBuilder();
				// Base conditions: DocDate inside the rule's date range, and GEQty null or between
				// 0 and Qty. With Qty 10, rules with GEQty 5 or 10 match, but one with 12 does
				// not.
				sb.Append("SELECT * FROM PriceBookRule "
					+ "WHERE ((FromDate IS NULL) OR (FromDate<=@DocDate)) AND ((ToDate IS NULL) OR (ToDate>=@DocDate)) "
					+ "AND ((GEQty IS NULL) OR ((GEQty>=0) AND (GEQty<=@Qty))) "
					+ "AND (IsActive='T') ");
					
				paramList.Add(new SqlParameter("@DocDate", args.DocDate));
				paramList.Add(new SqlParameter("@Qty", args.Qty));
				
				BuildFromToSQL(sb, paramList, args.ItemType, "ItemType");
				BuildFromToSQL(sb, paramList, args.ItemGroup, "ItemGroup");
				BuildFromToSQL(sb, paramList, args.ItemCode, "ItemCode");
				BuildSingleSQL(sb, paramList, args.UOM, "UOM");
				
				BuildFromToSQL(sb, paramList, args.Location, "Location");
				BuildFromToSQL(sb, paramList, args.ProjNo, "ProjNo");
				BuildFromToSQL(sb, paramList, args.DeptNo, "DeptNo");

				BuildFromToSQL(sb, paramList, args.SalesAgent, "SalesAgent");
				BuildFromToSQL(sb, paramList, args.PriceCategory, "PriceCategory");
				BuildFromToSQL(sb, paramList, args.DebtorType, "DebtorType");
				BuildFromToSQL(sb, paramList, args.AreaCode, "AreaCode");
				BuildFromToSQL(sb, paramList, args.DebtorCode, "DebtorCode");
				// Currency and display term pass through BuildSingleSQL, so an empty value is
				// compared as a value rather than ignored.
				BuildSingleSQL(sb, paramList, args.CurrencyCode, "CurrencyCode");	//Special here the Currency matched exactly
				BuildSingleSQL(sb, paramList, args.DisplayTerm, "DisplayTerm");
				
				DataTable dt = myDBSetting.GetDataTable(sb.ToString(), false, paramList.ToArray());
				if (dt.Rows.Count == 0)
				{
					return false;
				}
				else
				{
					// Weights are read only once some rule has matched.
					LoadWeight();
					int highestWeight = 0;
					
					dt.Columns.Add("Weight", System.Type.GetType("System.Int32"));
					foreach (DataRow dr in dt.Rows)
					{
						// A rule's weight is the sum of the weights of the dimensions it
						// constrains. If the item-code weight is 40 and the debtor-code weight 30,
						// a rule limited only by those two scores 70.
						int rowWeight = 0;
						if (dr["FromDate"] != DBNull.Value || dr["ToDate"] != DBNull.Value)
						{
							rowWeight += myDocDateWeight;
						}

						if (dr["FromItemType"] != DBNull.Value || dr["ToItemType"] != DBNull.Value)
						{
							rowWeight += myItemTypeWeight;
						}

						if (dr["FromItemGroup"] != DBNull.Value || dr["ToItemGroup"] != DBNull.Value)
						{
							rowWeight += myItemGroupWeight;
						}

						if (dr["FromItemCode"] != DBNull.Value || dr["ToItemCode"] != DBNull.Value)
						{
							rowWeight += myItemCodeWeight;
						}
						
						if (dr["UOM"] != DBNull.Value)
						{
							rowWeight += myUOMWeight;
						}
						
						if (dr["FromLocation"] != DBNull.Value || dr["ToLocation"] != DBNull.Value)
						{
							rowWeight += myLocationWeight;
						}
						if (dr["FromProjNo"] != DBNull.Value || dr["ToProjNo"] != DBNull.Value)
						{
							rowWeight += myProjNoWeight;
						}
						if (dr["FromDeptNo"] != DBNull.Value || dr["ToDeptNo"] != DBNull.Value)
						{
							rowWeight += myDeptNoWeight;
						}
						
						if (dr["FromSalesAgent"] != DBNull.Value || dr["ToSalesAgent"] != DBNull.Value)
						{
							rowWeight += mySalesAgentWeight;
						}
						if (dr["FromPriceCategory"] != DBNull.Value || dr["ToPriceCategory"] != DBNull.Value)
						{
							rowWeight += myPriceCategoryWeight;
						}
						if (dr["FromDebtorType"] != DBNull.Value || dr["ToDebtorType"] != DBNull.Value)
						{
							rowWeight += myDebtorTypeWeight;
						}
						if (dr["FromAreaCode"] != DBNull.Value || dr["ToAreaCode"] != DBNull.Value)
						{
							rowWeight += myAreaCodeWeight;
						}
						if (dr["FromDebtorCode"] != DBNull.Value || dr["ToDebtorCode"] != DBNull.Value)
						{
							rowWeight += myDebtorCodeWeight;
						}
						if (dr["CurrencyCode"] != DBNull.Value)
						{
							rowWeight += myCurrencyCodeWeight;
						}
						
						if (dr["DisplayTerm"] != DBNull.Value)
						{
							rowWeight += myDisplayTermWeight;
						}
						
						if (dr["GEQty"] != DBNull.Value)
						{
							rowWeight += myQtyWeight;
						}
						
						dr["Weight"] = rowWeight;
						if (rowWeight > highestWeight)
						{
							highestWeight = rowWeight;
						}
						dr.EndEdit();
					}
					
					// Among rows of the top weight, higher Priority comes first, then the larger
					// GEQty. With equal priority, a rule at GEQty 10 beats one at 5.
					DataRow[] rows = dt.Select( 
						string.Format("Weight = {0}", highestWeight), "Priority DESC, GEQty DESC");
						
					if (rows.Length == 0)
					{
						return false;
					}
					else
					{
						DataRow dr = rows[0];

						// The handler is consulted only when one is attached and the first two
						// rows share a priority.
						if (this.ResolveConflictEvent != null 
							&& rows.Length >= 2
							&& DataConvert.ToInt16(rows[0]["Priority"]) == DataConvert.ToInt16(rows[1]["Priority"]))
						{
							int conflictPriority = DataConvert.ToInt16(rows[0]["Priority"]);
							int firstMismatchIndex;
							// The rows are sorted by Priority, so the tied rows form a leading
							// run. Priorities 5, 5, 5, 3 give firstMismatchIndex 3.
							for (firstMismatchIndex = 2; firstMismatchIndex < rows.Length; firstMismatchIndex++)
							{
								if (DataConvert.ToInt16(rows[firstMismatchIndex]["Priority"]) != conflictPriority)
								{
									break;
								}
							}
							
							// The tied rows are copied into a table with the same schema, Weight
							// included; a null answer from the handler keeps rows[0].
							DataTable dt2 = dt.Clone();
							for (int i = 0 ; i < firstMismatchIndex; i++)
							{
								dt2.ImportRow(rows[i]);
							}

							DataRow drResolved = this.ResolveConflictEvent(myDBSetting, dt2);
							if (drResolved != null)
							{
								dr = drResolved;
							}
						}
						
						// HighestWeightRows stays the full sorted top-weight set even when the
						// handler chose a different row.
						args.myUnitPrice = dr["UnitPrice"];
						args.myDiscount = dr["Discount"];
						args.myRuleNo = DataConvert.ToInt64(dr["RuleNo"]);
						args.myHighestWeightRows = rows;
						// All matches, heaviest first, using the same tie order.
						args.myAllMatchRuleRows = dt.Select("", "Weight DESC, Priority DESC, GEQty DESC");

						return true;
					}
				}
			}
			#endregion
		}
		
		/// <summary>
		/// Only SQL servers are accepted; any other server type throws ArgumentException before an
		/// instance is returned.
		/// </summary>
		public static PriceBookRule Create(DBSetting dbSetting)
		{
			PriceBookRule priceBookRevision;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				priceBookRevision = new PriceBookRuleSQL();
			}
			else
			{
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
			}
			
			priceBookRevision.myDBSetting = dbSetting;
			return priceBookRevision;
		}

		private DBSetting myDBSetting;

		private DataTable myPriceBookRuleTable;
		/// <summary>
		/// Receives the setting and a table of the tied rows, and returns the row to use.
		/// </summary>
		public event ResolveConflictEventHandler ResolveConflictEvent;
		
		#region Weight
		/// <summary>
		/// Set after the first registry read, so weights changed later are not seen by the same
		/// instance.
		/// </summary>
		private bool myHasWeightLoaded;

		protected int myDocDateWeight;
		protected int myItemTypeWeight;
		protected int myItemGroupWeight;
		protected int myItemCodeWeight;
		protected int myUOMWeight;
		
		protected int myLocationWeight;
		
		protected int myProjNoWeight;
		protected int myDeptNoWeight;

		protected int mySalesAgentWeight;
		protected int myPriceCategoryWeight;
		protected int myDebtorTypeWeight;
		protected int myAreaCodeWeight;
		protected int myDebtorCodeWeight;
		protected int myCurrencyCodeWeight;
		
		protected int myDisplayTermWeight;
		
		protected int myQtyWeight;
		
		#endregion
		
		public DataTable PriceBookRuleTable
		{
			get
			{
				return this.myPriceBookRuleTable;
			}
		}
		
		public virtual DataTable Load()
		{
			return null;
		}

		public virtual void Save()
		{
		}
		
		public virtual bool GetPriceBookRule(PriceBookRuleArgs args)
		{
			return false;
		}
		
		/// <summary>
		/// Loads the weights through the subclass override on first use only.
		/// </summary>
		protected void LoadWeight()
		{
			if (!myHasWeightLoaded)
			{
				InternalLoadWeight();
				myHasWeightLoaded = true;
			}
		}
		
		protected virtual void InternalLoadWeight()
		{
		}
	}
	
	public class PriceBookRuleHelper
	{
		/// <summary>
		/// Debtor fields are set only when the debtor row is found, and item fields only when the
		/// item row is found. Otherwise they stay null and match only rules without those
		/// constraints. Debtor columns that are DBNull become empty strings through ToString.
		/// </summary>
		public static PriceBookRuleArgs GeneratePriceBookRuleArgs(DateTime docDate, string debtorCode, string displayTerm, string salesAgent,
			string itemCode, string uom, string location, string projNo, string deptNo, decimal qty, 
			DBSetting dbSetting)
		{
            PriceBookRuleArgs args = new PriceBookRuleArgs();
            
            DataRow drDebtor = InvoicingHelper.GetDebtorRow(dbSetting, debtorCode);
            if (drDebtor != null)
            {
				args.DebtorCode = debtorCode;
				args.DebtorType = drDebtor["DebtorType"].ToString();
				args.CurrencyCode = drDebtor["CurrencyCode"].ToString();
				args.AreaCode = drDebtor["AreaCode"].ToString();
				args.PriceCategory = drDebtor["PriceCategory"].ToString();
			}
			args.DocDate = docDate;

			args.DisplayTerm = displayTerm;
			args.SalesAgent = salesAgent;
			
            DataRow drItem = InvoicingHelper.GetItemRow(dbSetting, itemCode, true);
            if (drItem != null)
            {
				args.ItemCode = itemCode;
				args.ItemType = drItem["ItemType"].ToString();
				args.ItemGroup = drItem["ItemGroup"].ToString();
			}

			args.Location = location;
			args.ProjNo = projNo;
			args.DeptNo = deptNo;
			
			args.Qty = qty;
			// UOM is passed as given, so an empty string is compared as a value in the query.
			args.UOM = uom;
            
            return args;
		}
		
        #region Show Selected Price Book Rule
        /// <summary>
        /// Runs the lookup and opens the form either way; with no match, both tables passed to it
        /// are null.
        /// </summary>
        public static void ShowSelectdPriceBookRule(DateTime docDate, string debtorCode, string displayTerm,
            string salesAgent,
            string itemCode, string uom, string location, string projNo, string deptNo, decimal qty, 
            DBSetting dbSetting)
        {
            PriceBookRuleArgs args = GeneratePriceBookRuleArgs(docDate, debtorCode, displayTerm, salesAgent, itemCode, uom, location, projNo, deptNo, qty, dbSetting);
            
            if (args != null)
            {
				PriceBookRule revision = PriceBookRule.Create(dbSetting);

				DataTable dt = null;
				DataTable highestWeightDt = null;

				if (revision.GetPriceBookRule(args)) 
				{
					// A true result guarantees at least one match, and the copy keeps the result
					// schema with the Weight column.
					dt = args.AllMatchRuleRows[0].Table.Clone();
					dt = GeneratePriceBookRuleTable(dt, args.AllMatchRuleRows);

					highestWeightDt = dt.Clone();
					highestWeightDt = GeneratePriceBookRuleTable(highestWeightDt, args.HighestWeightRows);
				}
				
				using (FormSelectedPriceBookRule frm = new FormSelectedPriceBookRule(dbSetting, dt, highestWeightDt))
				{
					frm.ShowDialog();
				}
			}
        }
        
        /// <summary>
        /// Passes empty strings and a zero quantity. The range dimensions then match only rules
        /// without those bounds, and GEQty must be null or 0.
        /// </summary>
        public static void ShowSelectdPriceBookRule(DateTime docDate, string debtorCode, string displayTerm, string salesAgent,
            DBSetting dbSetting)
        {
			ShowSelectdPriceBookRule(docDate, debtorCode, displayTerm, salesAgent, "", "", "", "", "", 0.0M, dbSetting);
        }
                
        /// <summary>
        /// Imports each row into dt and returns that same table.
        /// </summary>
        private static DataTable GeneratePriceBookRuleTable(DataTable dt, DataRow[] drA)
        {
            Array.ForEach(drA, dt.ImportRow);
            
            return dt;
        }
        #endregion
    }
	#endregion
}
