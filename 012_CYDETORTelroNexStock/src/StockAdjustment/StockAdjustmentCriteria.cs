/*
 * Builds the search criteria used to find stock adjustment documents, in a simple form and an
 * advanced form. StockAdjustmentUICriteria holds one boolean per simple-search field.
 * StockAdjustmentCriteria registers four SimpleSearch entries on the master alias "A" in its
 * constructor, and its setter-only properties push text into those same objects, while the two UDF
 * strings are kept as plain fields. AdvancedStockAdjustmentCriteria adds, in order, a master
 * heading, master fields on alias "A" and master UDFs, then a detail heading, detail fields on
 * alias "B" and detail UDFs.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockAdjustment {
    [Serializable]
    public class StockAdjustmentUICriteria {
        /// <summary>
        /// Every flag starts false and stays that way until a caller sets it.
        /// </summary>
        public bool Description = false;
        public bool DocNo = false;
        public bool DocDate = false;
        public bool RefDocNo = false;
        public bool UDF = false;
		public bool DetailUDF = false;

        public StockAdjustmentUICriteria()
        {
        }
    }

    [Serializable]
    public class StockAdjustmentCriteria : SearchCriteria {
        /// <summary>
        /// These four are assigned only inside the constructor's AddSearch calls, so each private
        /// reference is the same object the base criteria holds, and the setters below change what
        /// the base searches on.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myDocDate;
        private SimpleSearch myDescription;
        private SimpleSearch myRefDocNo;
        /// <summary>
        /// The UDF strings are never passed to AddSearch, so they are not among the entries the
        /// base criteria holds.
        /// </summary>
        private String myUDF;
        private String myDetailUDF;
        /// <summary>
        /// Setter only: with no getter, the value survives only in the SimpleSearch's SearchData.
        /// </summary>
        public String DocNo {
            set {
                myDocNo.SearchData = value;
            }
        }
        public String DocDate {
            set {
                myDocDate.SearchData = value;
            }
        }
        public String Description {
            set {
                myDescription.SearchData = value;
            }
        }
        public String RefDocNo {
            set {
                myRefDocNo.SearchData = value;
            }
        }
        /// <summary>
        /// Unlike the four SimpleSearch properties, this stores and returns the raw string, which
        /// starts empty and can be replaced by any value, null included.
        /// </summary>
        public String UDF {
            get {
                return myUDF;
            }
            set {
                myUDF = value;
            }
        }
		public String DetailUDF {
            get {
                return myDetailUDF;
            }
            set {
                myDetailUDF = value;
            }
        }
        /// <summary>
        /// Each SimpleSearch is built, kept in its field and registered in one expression, so none
        /// can be registered without being stored.
        /// </summary>
        public StockAdjustmentCriteria() {
            AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
            AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
            AddSearch(myRefDocNo = new SimpleSearch("A", "RefDocNo"));
            // Both UDF strings start empty rather than null, so a getter read before any set
            // returns an empty string.
            myUDF = "";
			myDetailUDF = "";
        }
        
    }

    [Serializable]
    public class AdvancedStockAdjustmentCriteria : SearchCriteria {
        /// <summary>
        /// dbSetting is used only to construct the two UDFUtil instances that add UDF fields.
        /// </summary>
        public AdvancedStockAdjustmentCriteria(DBSetting dbSetting)
            : base() {
            // A SearchDecorator with empty alias and column names heads the master group with a
            // localized title.
            base.Add(new SearchDecorator("", "", Localization.Localizer.GetString(StockAdjustmentColumnStringId.MasterSearchFields)));
            base.Add(new Filter("A", "DocNo", Localization.Localizer.GetString(StockAdjustmentColumnStringId.StockAdjustmentNo), FilterControlType.Text));
            base.Add(new Filter("A", "DocDate", Localization.Localizer.GetString(StockAdjustmentColumnStringId.StockAdjustmentDate), FilterControlType.Date));
            base.Add(new TextSearch("A", "Description", Localization.Localizer.GetString(StockAdjustmentColumnStringId.Description)));
            base.Add(new NumberSearch("A", "Total", Localization.Localizer.GetString(StockAdjustmentColumnStringId.Total)));
            base.Add(new MemoSearch("A", "Note", Localization.Localizer.GetString(StockAdjustmentColumnStringId.Note)));
            base.Add(new TextSearch("A", "Remark1", Localization.Localizer.GetString(StockAdjustmentColumnStringId.Remark1)));
            base.Add(new TextSearch("A", "Remark2", Localization.Localizer.GetString(StockAdjustmentColumnStringId.Remark2)));
            base.Add(new TextSearch("A", "Remark3", Localization.Localizer.GetString(StockAdjustmentColumnStringId.Remark3)));
            base.Add(new TextSearch("A", "Remark4", Localization.Localizer.GetString(StockAdjustmentColumnStringId.Remark4)));
            base.Add(new TextSearch("A", "RefDocNo", Localization.Localizer.GetString(StockAdjustmentColumnStringId.RefDocNo)));
            base.Add(new Filter("A", "CreatedUserID", Localization.Localizer.GetString(StockAdjustmentColumnStringId.CreatedUserID), FilterControlType.UserID));
            base.Add(new Filter("A", "LastModifiedUserID", Localization.Localizer.GetString(StockAdjustmentColumnStringId.LastModifiedUserID), FilterControlType.UserID));
            base.Add(new Filter("A", "CreatedTimeStamp", Localization.Localizer.GetString(StockAdjustmentColumnStringId.CreatedTimestamp), FilterControlType.DateTime));
            base.Add(new Filter("A", "LastModified", Localization.Localizer.GetString(StockAdjustmentColumnStringId.LastModified), FilterControlType.DateTime));
            base.Add(new BooleanSearch("A", "Cancelled", Localization.Localizer.GetString(StockAdjustmentColumnStringId.CancelledDocument)));
            // Master UDFs for "ADJ" are added under alias "A" after the fixed master fields and
            // before the detail heading, so they come within the master section.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ADJ", "A");
            
            // The second decorator starts the detail group; every field after it uses alias "B",
            // which separates this "Description" column from the master one on "A".
            base.Add(new SearchDecorator("", "", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.DetailSearchFields)));
            base.Add(new Filter("B", "ItemCode", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.ItemCode), FilterControlType.Item));
            base.Add(new TextSearch("B", "Description", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.ItemDescription)));
            base.Add(new MemoSearch("B", "FurtherDescription", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.ItemFurtherDescription)));
            base.Add(new Filter("B", "Location", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.Location), FilterControlType.Location));
            base.Add(new Filter("B", "ProjNo", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.Project), FilterControlType.Project));
            base.Add(new Filter("B", "DeptNo", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.Department), FilterControlType.Department));
            base.Add(new TextSearch("B", "BatchNo", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.BatchNo)));
            base.Add(new TextSearch("B", "UOM", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.UOM)));
            base.Add(new NumberSearch("B", "Qty", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.Quantity)));
            base.Add(new NumberSearch("B", "UnitCost", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.UnitCost)));
            base.Add(new NumberSearch("B", "SubTotal", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.SubTotal)));
            base.Add(new TextSearch("B", "Numbering", Localization.Localizer.GetString(StockAdjustmentDetailColumnStringId.Numbering)));
			// Detail UDFs for "ADJDTL" are added last under alias "B", after all fixed detail
			// fields.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ADJDTL", "B");
        }
    }
    

}
