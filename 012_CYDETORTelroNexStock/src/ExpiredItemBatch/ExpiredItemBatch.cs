/*
 * Runs an expired-item-batch inquiry and keeps its result in a DataSet. Create is the only public
 * way to get an instance: it builds ExpiredItemBatchSQL for SQL servers and passes any other
 * server type to ThrowServerTypeNotSupportedException. Inquire stores its arguments in protected
 * fields and makes an empty DataSet. GetExpiredItemBatch then calls one of two virtual query
 * methods, depending on whether locations are shown. Both base query methods are empty, so the
 * rows come from a subclass override that reads those fields.
 */
using System;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;


namespace CYDETOR.TelroNex.Stock.ExpiredItemBatch
{
    public class ExpiredItemBatch
    {
        protected DBSetting myDBSetting;
        protected DataSet myDsExpiredItemBatch;
        protected Filter myItemFilter;
        protected Filter myItemGroupFilter;
        protected Filter myItemTypeFilter;
        protected DateTime myFromDate;
        protected DateTime myToDate;
        protected ShowUOMOption myUOMOption;
        protected bool myShowLocation;
        protected ExpiryItemBy myExpiryItemBy;

        public const string EXPIREDITEMBATCH    = "ExpiredItemBatch";

        public DataSet DsExpiredItemBatch
        {
            get { return myDsExpiredItemBatch; }
        }

        /// <summary>
        /// Protected so that callers go through Create, which also sets the DB setting that a plain
        /// constructor would leave null.
        /// </summary>
        protected ExpiredItemBatch()
        {

        }

        public static ExpiredItemBatch Create(DBSetting dbSetting)
        {
            ExpiredItemBatch obj = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                obj = new ExpiredItemBatchSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // Set after construction because the subclass constructor takes no arguments; the
            // query overrides depend on this field.
            obj.myDBSetting = dbSetting;
            return obj;
        }

        public void Inquire(DateTime fromDate, DateTime toDate, ShowUOMOption uomOption, Filter itemFilter, Filter itemgroupFilter, Filter itemtypeFilter, bool ShowLocation, ExpiryItemBy expiredByItem)
        {
            // A new DataSet is made on each call, so tables from an earlier inquiry are not
            // carried into the next one.
            myDsExpiredItemBatch    = new DataSet(EXPIREDITEMBATCH);
            myItemFilter            = itemFilter;
            myItemGroupFilter       = itemgroupFilter;
            myItemTypeFilter        = itemtypeFilter;
            myUOMOption             = uomOption;
            myShowLocation          = ShowLocation;
            myFromDate              = fromDate;
            myToDate                = toDate;
            myExpiryItemBy          = expiredByItem;
            GetExpiredItemBatch();
        }

        /// <summary>
        /// Reads only the stored fields, so calling it before Inquire runs the query with default
        /// dates and null filters.
        /// </summary>
        public void GetExpiredItemBatch()
        {
            if (myShowLocation)
                QueryExpiredItemBatchWithLocation();
            else
                QueryExpiredItemBatchWithoutLocation();
        }

        /// <summary>
        /// Empty in the base class; without an override, an inquiry leaves the DataSet with no
        /// tables.
        /// </summary>
        protected virtual void QueryExpiredItemBatchWithLocation()
        {
        }

        protected virtual void QueryExpiredItemBatchWithoutLocation()
        {
        }
    }
}
