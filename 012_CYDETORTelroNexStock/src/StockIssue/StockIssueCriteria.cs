/*
 * Builds the search criteria for stock issue documents in two forms. StockIssueCriteria registers
 * four SimpleSearch entries on alias "A" columns when it is constructed, and its write-only string
 * properties then feed text into those entries. AdvancedStockIssueCriteria lists master fields
 * under alias "A" and detail fields under alias "B". Each group starts with a SearchDecorator
 * heading and ends with user-defined fields appended by UDFUtil. All labels are resolved through
 * Localizer while the constructor runs.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Data;


namespace CYDETOR.TelroNex.Stock.StockIssue
{
    #region StockIssueCriteria
    public class StockIssueCriteria : SearchCriteria
    {
        #region SimpleSearch
        private SimpleSearch myDocNo;
        public string DocNo
        {
            // The setter writes into the SimpleSearch that the constructor created and registered,
            // so the new text changes what the registered criteria searches for; there is no
            // getter.
            set { myDocNo.SearchData = value; }
        }

        private SimpleSearch myDocDate;
        public string DocDate
        {
            set { myDocDate.SearchData = value; }
        }

        private SimpleSearch myDescription;
        public string Description
        {
            set { myDescription.SearchData = value; }
        }

        private SimpleSearch myRefDocNo;
        public string RefDocNo
        {
            set { myRefDocNo.SearchData = value; }
        }
        #endregion

        /// <summary>
        /// Starts as an empty string, so reading UDF before any assignment gives "" rather than
        /// null.
        /// </summary>
        private string myUDF = "";
        public string UDF
        {
            get { return myUDF; }
            set { myUDF = value; }
        }

        /// <summary>
        /// Kept separately from UDF and also defaults to an empty string.
        /// </summary>
        private string myDetailUDF = "";
        public string DetailUDF
        {
            get { return myDetailUDF; }
            set { myDetailUDF = value; }
        }

        /// <summary>
        /// Criteria for Stock Issue Search Panel Grid
        /// </summary>
        public StockIssueCriteria()
        {
            // Assigning the field inside the AddSearch argument makes the stored field and the
            // registered entry the same object, which the DocNo, DocDate, RefDocNo and Description
            // setters rely on.
            AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
            AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
            AddSearch(myRefDocNo = new SimpleSearch("A", "RefDocNo"));
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
        }
    }
    #endregion

    #region AdvancedStockIssueCriteria
    /// <summary>
    /// Advanced Stock Issue Criteria
    /// </summary>
    [Serializable]
    public class AdvancedStockIssueCriteria : SearchCriteria
    {
        /// <summary>
        /// dbSetting is used here only to build the UDFUtil instances that add user-defined fields.
        /// </summary>
        public AdvancedStockIssueCriteria(DBSetting dbSetting)
        {
            // A decorator with an empty alias and column acts as a labelled heading for the master
            // fields that follow.
            Add(new SearchDecorator("", "", Localizer.GetString(StockIssueColumnStringId.MasterSearchFields)));
            // Each Filter's FilterControlType selects the kind of input it uses, for example a
            // stock issue, date or user picker; the other entries choose text, number, memo or
            // boolean searching through their class.
            Add(new Filter("A", "DocNo", Localizer.GetString(StockIssueColumnStringId.StockIssueNo), FilterControlType.StockIssue));
            Add(new Filter("A", "DocDate", Localizer.GetString(StockIssueColumnStringId.StockIssueDate), FilterControlType.Date));
            Add(new TextSearch("A", "Description", Localizer.GetString(StockIssueColumnStringId.Description)));
            Add(new NumberSearch("A", "Total", Localizer.GetString(StockIssueColumnStringId.Total)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(StockIssueColumnStringId.Note)));
            Add(new TextSearch("A", "Remark1", Localizer.GetString(StockIssueColumnStringId.Remark1)));
            Add(new TextSearch("A", "Remark2", Localizer.GetString(StockIssueColumnStringId.Remark2)));
            Add(new TextSearch("A", "Remark3", Localizer.GetString(StockIssueColumnStringId.Remark3)));
            Add(new TextSearch("A", "Remark4", Localizer.GetString(StockIssueColumnStringId.Remark4)));
            Add(new TextSearch("A", "RefDocNo", Localizer.GetString(StockIssueColumnStringId.RefDocNo)));
            Add(new Filter("A", "CreatedUserID", Localizer.GetString(StockIssueColumnStringId.CreatedUserID), FilterControlType.User));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(StockIssueColumnStringId.LastModifiedUserID), FilterControlType.User));
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(StockIssueColumnStringId.CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("A", "LastModified", Localizer.GetString(StockIssueColumnStringId.LastModified), FilterControlType.DateTime));
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(StockIssueColumnStringId.CancelledDocument)));

            // Runs after the master fields and before the detail heading, so the "ISS"
            // user-defined fields on alias "A" appear in the master group.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ISS", "A");

            // Starts the detail group; from here on, entries use alias "B" for the detail columns.
            Add(new SearchDecorator("", "", Localizer.GetString(StockIssueDetailColumnStringId.DetailSearchFields)));
            Add(new Filter("B", "ItemCode", Localizer.GetString(StockIssueDetailColumnStringId.ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(StockIssueDetailColumnStringId.ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(StockIssueDetailColumnStringId.ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(StockIssueDetailColumnStringId.Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(StockIssueDetailColumnStringId.Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(StockIssueDetailColumnStringId.Department), FilterControlType.Department));
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(StockIssueDetailColumnStringId.BatchNo)));
            Add(new TextSearch("B", "UOM", Localizer.GetString(StockIssueDetailColumnStringId.UOM)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(StockIssueDetailColumnStringId.Quantity)));
            Add(new NumberSearch("B", "UnitCost", Localizer.GetString(StockIssueDetailColumnStringId.UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(StockIssueDetailColumnStringId.SubTotal)));
            Add(new TextSearch("B", "Numbering", Localizer.GetString(StockIssueDetailColumnStringId.Numbering)));
            // Appended last, so the "ISSDTL" user-defined fields on alias "B" follow every
            // built-in detail field.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ISSDTL", "B");
        }
    }
    #endregion
}
