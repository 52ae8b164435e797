/*
 * Provides a base class whose virtual query methods are the hooks for filling a header DataTable
 * and a detail DataTable from stored documents, items, packages or serial numbers. Create picks
 * the concrete subclass from the database server type and then stores the DBSetting on it. Callers
 * then invoke one of the Query methods, passing an ImportFromFormCriteria or, for the WithDate
 * variants, that criteria plus two DevExpress DateEdit controls. Every Query body here is empty,
 * so any loading of ImportFromTable and ImportFromDetailTable can happen only in a subclass
 * override.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Grid;


namespace CYDETOR.TelroNex.Stock.PrintBarCode
{
    public class ImportFrom
    {
        /// <summary>
        /// Assigned only by Create, after the object is built, so an instance made with the public
        /// constructor keeps it null.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Header and detail result tables; the properties hand out and accept the references
        /// directly, so assigning through them replaces the table this object holds rather than
        /// copying rows.
        /// </summary>
        protected DataTable myImportFromTable;
        protected DataTable myImportFromDetailTable;
        
        public DataTable ImportFromTable
        {
            get { return myImportFromTable; }
            set { myImportFromTable = value; }
        }

        public DataTable ImportFromDetailTable
        {
            get { return myImportFromDetailTable; }
            set { myImportFromDetailTable = value; }
        }
        public ImportFrom()
        {

        }

        /// <summary>
        /// Only DBServerType.SQL produces an object, an ImportFromSQL; any other server type goes
        /// to dbSetting.ThrowServerTypeNotSupportedException. The setting is stored after
        /// construction, so a subclass constructor cannot read myDBSetting.
        /// </summary>
        public static ImportFrom Create(DBSetting dbSetting)
        {
            ImportFrom retval = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                retval = new ImportFromSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            retval.myDBSetting = dbSetting;
            return retval;
        }

        /// <summary>
        /// 根据指定日期从交易单据<p/>
        /// 注：请重新定义此方法
        /// </summary>
        public virtual void QueryDeliveryOrder(ImportFromFormCriteria myCriteria)
        {
        }

        /// <summary>
        /// The WithDate variants take the DateEdit controls themselves rather than DateTime values;
        /// like the criteria-only versions, the base body does nothing.
        /// </summary>
        public virtual void QueryDeliveryOrderWithDate(ImportFromFormCriteria myCriteria, DateEdit fromDate, DateEdit endDate)
        {

        }

        /// <summary>
        /// 根据指定日期从交易单据<p/>
        /// 注：请重新定义此方法
        /// </summary>
        public virtual void QueryInvoice(ImportFromFormCriteria myCriteria)
        {
        }

        public virtual void QueryInvoiceWithDate(ImportFromFormCriteria myCriteria, DateEdit fromDate, DateEdit endDate)
        {

        }

        /// <summary>
        /// 根据指定日期从交易单据<p/>
        /// 注：请重新定义此方法
        /// </summary>
        public virtual void QueryCashSale(ImportFromFormCriteria myCriteria)
        {
        }

        public virtual void QueryCashSaleWithDate(ImportFromFormCriteria myCriteria, DateEdit fromDate, DateEdit endDate)
        {

        }

        /// <summary>
        /// 根据指定日期从交易单据<p/>
        /// 注：请重新定义此方法
        /// </summary>
        public virtual void QueryItem(ImportFromFormCriteria myCriteria)
        {
        }

        /// <summary>
        /// 根据指定日期从交易单据<p/>
        /// 注：请重新定义此方法
        /// </summary>
        public virtual void QueryItemPackage(ImportFromFormCriteria myCriteria)
        {
        }

        /// <summary>
        /// 根据指定日期从交易单据<p/>
        /// 注：请重新定义此方法
        /// </summary>
        public virtual void QueryGoodsReceiveNote(ImportFromFormCriteria myCriteria)
        {
        }
        /// <summary>
        /// Each WithDate method pairs with the criteria-only method of the same name. Calling
        /// either on an object whose class does not override it leaves both tables unchanged.
        /// </summary>
        public virtual void QueryGoodsReceiveNoteWithDate(ImportFromFormCriteria myCriteria, DateEdit fromDate, DateEdit endDate)
        {

        }

        /// <summary>
        /// 根据指定日期从交易单据<p/>
        /// 注：请重新定义此方法
        /// </summary>
        public virtual void QueryPurchaseInvoice(ImportFromFormCriteria myCriteria)
        {
        }

        public virtual void QueryPurchaseInvoiceWithDate(ImportFromFormCriteria myCriteria,DateEdit fromDate, DateEdit endDate)
        {

        }


        /// <summary>
        /// 根据指定日期从交易单据<p/>
        /// 注：请重新定义此方法
        /// </summary>
        public virtual void QueryCashPurchase(ImportFromFormCriteria myCriteria)
        {
        }

        public virtual void QueryCashPurchaseWithDate(ImportFromFormCriteria myCriteria, DateEdit fromDate, DateEdit endDate)
        {

        }

        /// <summary>
        /// 根据指定日期从交易单据<p/>
        /// 注：请重新定义此方法
        /// </summary>
        public virtual void QueryPurchaseOrder(ImportFromFormCriteria myCriteria)
        {
        }

        public virtual void QueryPurchaseOrderWithDate(ImportFromFormCriteria myCriteria, DateEdit fromDate, DateEdit endDate)
        {

        }

        /// <summary>
        /// Has no summary like its neighbours but follows the same pattern: an empty virtual body
        /// for a subclass to fill.
        /// </summary>
        public virtual void QueryStockReceive(ImportFromFormCriteria myCriteria)
        {
        }

        public virtual void QueryStockReceiveWithDate(ImportFromFormCriteria myCriteria, DateEdit fromDate, DateEdit endDate)
        {

        }

        /// <summary>
        /// 根据指定日期从异动单据<p/>
        /// 注：请重新定义此方法
        /// </summary>
        public virtual void QueryStockTransfer(ImportFromFormCriteria myCriteria)
        {
        }

        public virtual void QueryStockTransferWithDate(ImportFromFormCriteria myCriteria, DateEdit fromDate, DateEdit endDate)
        {

        }

        /// <summary>
        /// 查询Serial No to all item code in print table
        /// </summary>
        public virtual void QuerySerialNo(Int64[] myCriteria, String myImportDoc)
        {
            
        }     
        
        /// <summary>
        /// Takes an array of rows instead of an ImportFromFormCriteria; the base body is empty, so
        /// without an override the call changes neither table.
        /// </summary>
        public virtual void QueryGlobalPriceChange(DataRow[] aRow)
        {
        }



    }
}
