/*
 * Builds a stock status report as a DataSet of Master, Detail and optional SubDetail tables.
 * Create returns the SQL subclass for SQL servers. Each Inquire overload fills in defaults and
 * calls the full one, which stores the filters and flags in fields, reads the search timeout,
 * starts an empty DataSet and runs GetStockStatus. That method lets the virtual QueryStockStatus
 * fill the tables and names them. It then adds a text StockStatus column to the Detail rows and
 * links the tables with DataRelations: on ItemCode for Master to Detail, and on UOM plus Location
 * and BatchNo, when those options are on, for SubDetail.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.StockStatus 
{
	public class StockStatus
	{
		/// <summary>
		/// Protected state that the full Inquire writes before QueryStockStatus runs, so an
		/// override reads the filters, flags, UOM option and command timeout from here.
		/// </summary>
		protected DBSetting myDBSetting;
		protected DataSet myResultDataSet;
		protected Filter myLocationFilter;
		protected Filter myItemFilter;
		protected Filter myGroupFilter;
		protected Filter myItemTypeFilter;
		protected bool IsPrintActive;
		protected bool IsPrintInactive;
		protected bool IsByLocation;
		protected bool IsShowBatch;
		protected bool IsIncludeZeroBalance;
		protected bool IsIncludeNonTransactionItem;
		protected UOMOptions myUOMOption;
		protected bool WithSubDetail;
		protected bool myPrintStockControl;
		protected bool myPrintNonStockControl;
		protected int myCommandTimeOut;

		/// <summary>
		/// Only Detail and SubDetail are renamed after the query, so QueryStockStatus must itself
		/// name its first table Master, or CreateRelationship finds no table under that name.
		/// </summary>
		public const string MASTERTABLE = "Master";
		public const string DETAILTABLE = "Detail";
		public const string SUBDETAILTABLE = "SubDetail";

		/// <summary>
		/// Null until Inquire runs; each Inquire replaces it with a new DataSet.
		/// </summary>
		public DataSet ResultDataSet { get { return this.myResultDataSet; } }

		/// <summary>
		/// Protected, so outside code obtains instances through Create or a subclass.
		/// </summary>
		protected StockStatus() { }
		/// <summary>
		/// Only DBServerType.SQL is handled; any other type goes to
		/// ThrowServerTypeNotSupportedException. The stored DB setting is used later for the
		/// GeneralSetting and ModuleControl lookups.
		/// </summary>
		public static StockStatus Create(DBSetting dbSetting)
		{
			StockStatus stockStatus = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				stockStatus = new StockStatusSql();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			stockStatus.myDBSetting = dbSetting;
			return stockStatus;
		}

		/// <summary>
		/// Shortest form: zero-balance and non-transaction items excluded, SubDetail requested, and
		/// both stock-control flags false.
		/// </summary>
		public void Inquire(Filter locationFilter, Filter itemFilter, Filter groupFilter, Filter itemTypeFilter, bool isPrintActive, bool isPrintInactive, bool isByLocation, bool isShowBatch, UOMOptions uomOption)
		{
			Inquire(locationFilter, itemFilter, groupFilter, itemTypeFilter, isPrintActive, isPrintInactive, isByLocation, isShowBatch, false, false, uomOption, true,false,false);
		}

		/// <summary>
		/// Passes withSubDetail as true, so this form always expects the query to return a third
		/// table.
		/// </summary>
		public void Inquire(Filter locationFilter, Filter itemFilter, Filter groupFilter, Filter itemTypeFilter, bool isPrintActive, bool isPrintInactive, bool isByLocation, bool isShowBatch, bool isIncludeZeroBalance, bool isIncludeNonTransactionItem, UOMOptions uomOption, bool StockControl, bool NonStockControl)
		{
			Inquire(locationFilter, itemFilter, groupFilter, itemTypeFilter, isPrintActive, isPrintInactive, isByLocation, isShowBatch, isIncludeZeroBalance, isIncludeNonTransactionItem, uomOption, true, StockControl, NonStockControl);
		}

		/// <summary>
		/// Like the shortest form, but lets the caller turn SubDetail off; zero-balance,
		/// non-transaction and both stock-control flags are false.
		/// </summary>
		public void Inquire(Filter locationFilter, Filter itemFilter, Filter groupFilter, Filter itemTypeFilter, bool isPrintActive, bool isPrintInactive, bool isByLocation, bool isShowBatch, UOMOptions uomOption, bool withSubDetail)
		{
			Inquire(locationFilter, itemFilter, groupFilter, itemTypeFilter, isPrintActive, isPrintInactive, isByLocation, isShowBatch, false, false, uomOption, withSubDetail,false,false);
		}

        public void Inquire(Filter locationFilter, Filter itemFilter, Filter groupFilter, Filter itemTypeFilter, bool isPrintActive, bool isPrintInactive, bool isByLocation, bool isShowBatch, bool isIncludeZeroBalance, bool isIncludeNonTransactionItem, UOMOptions uomOption, bool withSubDetail, bool StockControl, bool NonStockControl)
        {
            this.myLocationFilter = locationFilter;
            this.myItemFilter = itemFilter;
            this.myGroupFilter = groupFilter;
            this.myItemTypeFilter = itemTypeFilter;
            this.IsPrintActive = isPrintActive;
            this.IsPrintInactive = isPrintInactive;
            this.IsByLocation = isByLocation;
            this.IsShowBatch = isShowBatch;
            this.IsIncludeZeroBalance = isIncludeZeroBalance;
            this.IsIncludeNonTransactionItem = isIncludeNonTransactionItem;
            this.myUOMOption = uomOption;
            this.WithSubDetail = withSubDetail;
            this.myPrintStockControl = StockControl;
            this.myPrintNonStockControl = NonStockControl;
            // The search command timeout from the general settings is copied into myCommandTimeOut
            // for the query override to use.
            GeneralSetting gs = GeneralSetting.GetOrCreate(this.myDBSetting);
            this.myCommandTimeOut = gs.SearchCommandTimeout;

            // A fresh DataSet per call keeps an earlier inquiry's tables from clashing with the
            // new ones; adding the StockStatus column or a relation name a second time would
            // throw.
            this.myResultDataSet = new DataSet();
			this.GetStockStatus();
		}

		/// <summary>
		/// Order matters: the tables must exist and carry their Detail and SubDetail names before
		/// GenerateStockLevelStatusString and CreateRelationship look them up by name. With
		/// WithSubDetail false, only two tables are expected.
		/// </summary>
		private void GetStockStatus()
		{
			this.QueryStockStatus();
			this.myResultDataSet.Tables[1].TableName = StockStatus.DETAILTABLE;
			if(WithSubDetail)
				this.myResultDataSet.Tables[2].TableName = StockStatus.SUBDETAILTABLE;
			this.GenerateStockLevelStatusString();
			this.CreateRelationship();
		}

		private void CreateRelationship()
		{
			DataColumn[] master = new DataColumn[] { this.myResultDataSet.Tables[StockStatus.MASTERTABLE].Columns["ItemCode"]};
			DataColumn[] detail = new DataColumn[] { this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["ItemCode"]};
			// Adding a relation from column arrays also creates constraints by default, so Master
			// ItemCode values must be unique and every Detail ItemCode must appear in Master, or
			// Add throws.
			this.myResultDataSet.Relations.Add("MasterDetailRelation", master, detail);

			if (!WithSubDetail)
				return;

			// The four branches cover every combination of IsByLocation and IsShowBatch. For
			// example, by location without batch links Detail to SubDetail on ItemCode, UOM and
			// Location, so that triple must be unique per Detail row.
			if (!this.IsByLocation && !this.IsShowBatch)
			{
				DataColumn[] detail2 = new DataColumn[] { this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["ItemCode"], this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["UOM"] };
                DataColumn[] subDetail = new DataColumn[] { this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["ItemCode"], this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["UOM"] };
				this.myResultDataSet.Relations.Add("DetailSubdetailRelation", detail2, subDetail);
			}
			else if(this.IsByLocation && this.IsShowBatch)
			{
				DataColumn[] detail4 = new DataColumn[] { this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["ItemCode"], this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["UOM"], this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["Location"], this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["BatchNo"] };
                DataColumn[] subDetail = new DataColumn[] { this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["ItemCode"], this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["UOM"], this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["Location"], this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["BatchNo"] };
				this.myResultDataSet.Relations.Add("DetailSubdetailRelation", detail4, subDetail);
			}
			else if(this.IsByLocation && !this.IsShowBatch)
			{
				DataColumn[] detail5 = new DataColumn[] { this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["ItemCode"], this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["UOM"], this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["Location"] };
                DataColumn[] subDetail = new DataColumn[] { this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["ItemCode"], this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["UOM"], this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["Location"] };
				this.myResultDataSet.Relations.Add("DetailSubdetailRelation", detail5, subDetail);
			}
			else if(!this.IsByLocation && this.IsShowBatch)
			{
				DataColumn[] detail6 = new DataColumn[] { this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["ItemCode"], this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["UOM"], this.myResultDataSet.Tables[StockStatus.DETAILTABLE].Columns["BatchNo"] };
                DataColumn[] subDetail = new DataColumn[] { this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["ItemCode"], this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["UOM"], this.myResultDataSet.Tables[StockStatus.SUBDETAILTABLE].Columns["BatchNo"] };
				this.myResultDataSet.Relations.Add("DetailSubdetailRelation", detail6, subDetail); 
			}
		}

		private void GenerateStockLevelStatusString()
		{
			this.myResultDataSet.Tables["Detail"].Columns.Add("StockStatus", typeof(string));
			int count = this.myResultDataSet.Tables["Detail"].Rows.Count;
			for(int i = 0; i < count; i++)
			{
				this.myResultDataSet.Tables["Detail"].Rows[i].BeginEdit();
                // With consignment enabled the quantity is AvailableQtyAfterCSGN, otherwise
                // AvailableQty. StockHelper judges it against MinQty, ReOLevel, NormalLevel and
                // MaxQty and stores the result as text. ModuleControl is looked up again for each
                // row.
                this.myResultDataSet.Tables["Detail"].Rows[i]["StockStatus"] = StockHelper.StockLevelStatusToString(StockHelper.GetStockLevelStatus(ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.Consignment.Enable ? CYDETOR.Data.Convert.ToDecimal(this.myResultDataSet.Tables["Detail"].Rows[i]["AvailableQtyAfterCSGN"]) : CYDETOR.Data.Convert.ToDecimal(this.myResultDataSet.Tables["Detail"].Rows[i]["AvailableQty"])
					, CYDETOR.Data.Convert.ToDecimal(this.myResultDataSet.Tables["Detail"].Rows[i]["MinQty"])
					, CYDETOR.Data.Convert.ToDecimal(this.myResultDataSet.Tables["Detail"].Rows[i]["ReOLevel"])
					, CYDETOR.Data.Convert.ToDecimal(this.myResultDataSet.Tables["Detail"].Rows[i]["NormalLevel"])
					, CYDETOR.Data.Convert.ToDecimal(this.myResultDataSet.Tables["Detail"].Rows[i]["MaxQty"]))
					);
				// With the smallest-UOM option, an AOQty of exactly 0 becomes DBNull, so the row
				// carries no value instead of zero.
				if(this.myUOMOption == UOMOptions.ShowSmallestUOM && CYDETOR.Data.Convert.ToDecimal(this.myResultDataSet.Tables["Detail"].Rows[i]["AOQty"]) == 0M)
				{
					this.myResultDataSet.Tables["Detail"].Rows[i]["AOQty"] = DBNull.Value;
				}
				this.myResultDataSet.Tables["Detail"].Rows[i].EndEdit();
			}
			// Resets every Detail row to Unchanged, so these computed edits do not appear as
			// pending changes.
			this.myResultDataSet.Tables["Detail"].AcceptChanges();
		}

		/// <summary>
		/// Empty here; a subclass must fill myResultDataSet with Master first, Detail second and,
		/// when WithSubDetail is set, SubDetail third, since GetStockStatus indexes tables 1 and 2.
		/// </summary>
		protected virtual void QueryStockStatus()
		{
		}

	}
}
