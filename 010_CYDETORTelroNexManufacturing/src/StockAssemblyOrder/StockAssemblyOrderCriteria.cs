/*
 * Builds the search definitions used to find stock assembly orders. The basic criteria class
 * creates one SimpleSearch each for document number, date, description and reference number on
 * alias "A", and registers each one with the base class. Its text properties write straight into
 * those registered objects, and it also holds UDF text and an outstanding-only flag as plain
 * values. The advanced criteria class adds, in order, a master heading, master fields on alias
 * "A", the master user-defined fields, a detail heading, detail fields on alias "B", and the
 * detail user-defined fields.
 */
using System;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    public class StockAssemblyOrderCriteria : SearchCriteria
    {
        /// <summary>
        /// The four SimpleSearch fields refer to the same objects registered in the constructor, so
        /// values written through the properties reach the base criteria's search list without
        /// adding them again.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myDocDate;
        private SimpleSearch myDescription;
        private SimpleSearch myRefDocNo;
        /// <summary>
        /// Starts as an empty string, so the getter returns null only if a caller assigns null.
        /// </summary>
        private String myUDF;
        private String myDetailUDF;
        /// <summary>
        /// Not set in the constructor, so it starts as false.
        /// </summary>
        private Boolean myShowOnlyOutstanding;
        #region Public Properties

        /// <summary>
        /// Write-only. The value goes into the SearchData of the registered DocNo search; the
        /// properties below work the same way for their own columns.
        /// </summary>
        public String DocNo
        {
            set { myDocNo.SearchData = value; }
        }

        public String DocDate
        {
            set { myDocDate.SearchData = value; }
        }

        public String Description
        {
            set { myDescription.SearchData = value; }
        }

        public String RefDocNo
        {
            set { myRefDocNo.SearchData = value; }
        }

        public String UDF
        {
            get { return myUDF; }
            set { myUDF = value; }
        }

        public String DetailUDF
        {
            get { return myDetailUDF; }
            set { myDetailUDF = value; }
        }

        public Boolean ShowOnlyOutstanding
        {
            get { return myShowOnlyOutstanding; }
            set { myShowOnlyOutstanding = value; }
        }

        #endregion

        /// <summary>
        /// Each assignment inside AddSearch both keeps the field reference and registers the same
        /// object. This must run before any property setter, because the setters dereference these
        /// fields.
        /// </summary>
        public StockAssemblyOrderCriteria()
        {
            AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
            AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
            AddSearch(myRefDocNo = new SimpleSearch("A", "RefDocNo"));

            myUDF = "";
            myDetailUDF = "";
        }
    }

    [Serializable()]
    public class AdvancedStockAssemblyOrderCriteria : SearchCriteria
    {
        /// <summary>
        /// The DBSetting is used only to look up the user-defined fields that UDFUtil appends.
        /// </summary>
        public AdvancedStockAssemblyOrderCriteria(DBSetting dbSetting)
        {
            // A decorator with no alias or column carries only a localized caption, which starts
            // the master-field section.
            Add(new SearchDecorator("", "", Localizer.GetString(StockAssemblyOrderStringId.MasterSearchFields)));
            Add(new Filter("A", "DocNo", Localizer.GetString(StockAssemblyOrderStringId.AssemblyOrderNo), FilterControlType.ASMORDER));
            Add(new Filter("A", "DocDate", Localizer.GetString(StockAssemblyOrderStringId.AssemblyOrderDate), FilterControlType.Date));
            Add(new TextSearch("A", "Description", Localizer.GetString(StockAssemblyOrderStringId.Description)));
            Add(new NumberSearch("A", "Total", Localizer.GetString(StockAssemblyOrderStringId.Total)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(StockAssemblyOrderStringId.Note)));
            Add(new TextSearch("A", "Remark1", Localizer.GetString(StockAssemblyOrderStringId.Remark1)));
            Add(new TextSearch("A", "Remark2", Localizer.GetString(StockAssemblyOrderStringId.Remark2)));
            Add(new TextSearch("A", "Remark3", Localizer.GetString(StockAssemblyOrderStringId.Remark3)));
            Add(new TextSearch("A", "Remark4", Localizer.GetString(StockAssemblyOrderStringId.Remark4)));
            Add(new TextSearch("A", "RefDocNo", Localizer.GetString(StockAssemblyOrderStringId.RefDocNo)));
            Add(new Filter("A", "ExpectedCompletedDate", Localizer.GetString(StockAssemblyOrderStringId.ExpectedCompletionDate), FilterControlType.Date));
            // UOM is placed among the master fields but reads alias "B", the detail alias.
            Add(new TextSearch("B", "UOM", Localizer.GetString(StockAssemblyOrderStringId.UOM)));
            Add(new Filter("A", "CreatedUserID", Localizer.GetString(StockAssemblyOrderStringId.CreatedUserID), FilterControlType.User));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(StockAssemblyOrderStringId.LastModifiedUserID), FilterControlType.User));
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(StockAssemblyOrderStringId.CreatedTimestamp), FilterControlType.Timestamp));
            Add(new Filter("A", "LastModified", Localizer.GetString(StockAssemblyOrderStringId.LastModified), FilterControlType.Timestamp));
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(StockAssemblyOrderStringId.CancelledDocument)));

            // The master UDFs are added after the master fields and before the detail heading, so
            // they fall inside the master section under alias "A".
            UDFUtil util = new UDFUtil(dbSetting);
            util.AddUDFIntoAdvancedSearch(this, "ASMORDER", "A");

            Add(new SearchDecorator("", "", Localizer.GetString(StockAssemblyOrderStringId.DetailSearchField)));
            Add(new Filter("B", "ItemCode", Localizer.GetString(StockAssemblyOrderStringId.ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(StockAssemblyOrderStringId.ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(StockAssemblyOrderStringId.ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(StockAssemblyOrderStringId.Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(StockAssemblyOrderStringId.Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(StockAssemblyOrderStringId.Department), FilterControlType.Department));
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(StockAssemblyOrderStringId.BatchNo)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(StockAssemblyOrderStringId.Quantity)));
            Add(new NumberSearch("B", "ItemCost", Localizer.GetString(StockAssemblyOrderStringId.ItemCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(StockAssemblyOrderStringId.SubTotal)));
            Add(new NumberSearch("B", "OverHeadCost", Localizer.GetString(StockAssemblyOrderStringId.OverHeadCost)));
            Add(new TextSearch("B", "Numbering", Localizer.GetString(StockAssemblyOrderStringId.Numbering)));
            
            // The detail UDFs for "ASMORDERDTL" are added last, under alias "B".
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ASMORDERDTL", "B");
        }
    }
}
