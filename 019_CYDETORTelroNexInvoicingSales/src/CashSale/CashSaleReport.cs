/*
 * Report designer hooks and search criteria for cash sales. Three handler classes extend
 * SalesReportTypeHandlerHelper. Each one gives the report designer a data source, built from a
 * listing report object that is created from the supplied DBSetting. CashSaleCriteria registers a
 * fixed set of SimpleSearch entries in its constructor, each tied to a table alias and a column
 * name. Its properties only forward text into those entries, so they rely on the constructor
 * having created every entry. UDF and DetailUDF are two plain strings kept on the criteria next to
 * the registered searches.
 */
using System;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Windows.Forms;
using System.IO;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    /// <summary>
    /// Supplies the designer data source for the main cash sale report by creating a
    /// CashSaleListingReport for the given DBSetting and asking it for its report designer data
    /// source.
    /// </summary>
    public class CashSaleReportTypeHandler : SalesReportTypeHandlerHelper {
        public override object GetDesignerDataSource(DBSetting dbSetting) {
            return CashSaleListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }

        /// <summary>
        /// The AddInsertGSTControlsIntoReportDesigner instance is not stored. Any effect therefore
        /// comes from its constructor working on the bar manager, edit menu and design panel passed
        /// in, together with the relation name "CashSaleTaxSummaryRelation".
        /// </summary>
        public override void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel) {
            new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "CashSaleTaxSummaryRelation");
        }
    }

    /// <summary>
    /// Uses the same CashSaleListingReport factory as the handler above, but requests the document
    /// listing designer data source instead of the report designer one.
    /// </summary>
    public class CashSaleListingReportTypeHandler : SalesReportTypeHandlerHelper {
        public override object GetDesignerDataSource(DBSetting dbSetting) {
            // Passes null as the only argument to GetDocumentListingReportDesignerDataSource.
            return CashSaleListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }

    /// <summary>
    /// Builds its designer data source from CashSaleDetailListingReport rather than
    /// CashSaleListingReport.
    /// </summary>
    public class CashSaleDetailListingReportTypeHandler : SalesReportTypeHandlerHelper {
        public override object GetDesignerDataSource(DBSetting dbSetting) {
            return CashSaleDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }

    /// <summary>
    /// Marked serializable so a criteria object, with its SimpleSearch fields and UDF strings, can
    /// be serialized as one unit.
    /// </summary>
    [Serializable()]
    public class CashSaleCriteria : SearchCriteria {
        /// <summary>
        /// Every search property except BatchNo is write-only. A caller can set the search text but
        /// cannot read it back through the criteria.
        /// </summary>
        public string DocNo {
            set {
                myDocNo.SearchData = value;
            }
        }

        public string DebtorCode {
            set {
                myDebtorCode.SearchData = value;
            }
        }

        public string DebtorName {
            set {
                myDebtorName.SearchData = value;
            }
        }

        public string Phone1 {
            set {
                myPhone1.SearchData = value;
            }
        }

        public string Fax1 {
            set {
                myFax1.SearchData = value;
            }
        }

        public string DeliverPhone1 {
            set {
                myDeliverPhone1.SearchData = value;
            }
        }

        public string DeliverFax1 {
            set {
                myDeliverFax1.SearchData = value;
            }
        }

        public string Attention {
            set {
                myAttention.SearchData = value;
            }
        }

        /// <summary>
        /// Agent writes to the SimpleSearch built on the "SalesAgent" column, so the property name
        /// and the searched column differ.
        /// </summary>
        public string Agent {
            set {
                myAgent.SearchData = value;
            }
        }

        public string Description {
            set {
                myDescription.SearchData = value;
            }
        }

        public string InvAddr1 {
            set {
                myInvAddr1.SearchData = value;
            }
        }

        public string InvAddr2 {
            set {
                myInvAddr2.SearchData = value;
            }
        }

        public string InvAddr3 {
            set {
                myInvAddr3.SearchData = value;
            }
        }

        public string InvAddr4 {
            set {
                myInvAddr4.SearchData = value;
            }
        }

        public string DeliverAddr1 {
            set {
                myDeliverAddr1.SearchData = value;
            }
        }

        public string DeliverAddr2 {
            set {
                myDeliverAddr2.SearchData = value;
            }
        }

        public string DeliverAddr3 {
            set {
                myDeliverAddr3.SearchData = value;
            }
        }

        public string DeliverAddr4 {
            set {
                myDeliverAddr4.SearchData = value;
            }
        }

        public string Remark1 {
            set {
                myRemark1.SearchData = value;
            }
        }

        public string Remark2 {
            set {
                myRemark2.SearchData = value;
            }
        }

        public string Remark3 {
            set {
                myRemark3.SearchData = value;
            }
        }

        public string Remark4 {
            set {
                myRemark4.SearchData = value;
            }
        }

        public string Note {
            set {
                myNote.SearchData = value;
            }
        }

        public string DocDate {
            set {
                myDocDate.SearchData = value;
            }
        }

        public string SalesExemptionExpiryDate {
            set {
                mySalesExemptionExpiryDate.SearchData = value;
            }
        }

        /// <summary>
        /// BatchNo is the only property with a getter, and it reads the SearchData of the search on
        /// the "CSDTL" alias rather than "CS".
        /// </summary>
        public string BatchNo {
            get {
                return myBatchNo.SearchData;
            }
            set {
                myBatchNo.SearchData = value;
            }
        }

        private SimpleSearch myDocNo;
        private SimpleSearch myDebtorCode;
        private SimpleSearch myDebtorName;
        private SimpleSearch myPhone1;
        private SimpleSearch myFax1;
        private SimpleSearch myDeliverPhone1;
        private SimpleSearch myDeliverFax1;
        private SimpleSearch myAttention;
        private SimpleSearch myAgent;
        private SimpleSearch myDescription;
        private SimpleSearch myInvAddr1;
        private SimpleSearch myInvAddr2;
        private SimpleSearch myInvAddr3;
        private SimpleSearch myInvAddr4;
        private SimpleSearch myDeliverAddr1;
        private SimpleSearch myDeliverAddr2;
        private SimpleSearch myDeliverAddr3;
        private SimpleSearch myDeliverAddr4;
        private SimpleSearch myRemark1;
        private SimpleSearch myRemark2;
        private SimpleSearch myRemark3;
        private SimpleSearch myRemark4;
        private SimpleSearch myNote;
        private SimpleSearch myDocDate;
        private SimpleSearch mySalesExemptionExpiryDate;
        private SimpleSearch myBatchNo;
        /// <summary>
        /// UDF starts as an empty string, not null, and is never passed to AddSearch, so setting it
        /// does not add a search entry.
        /// </summary>
        private String myUDF = "";
        public String UDF {
            get {
                return myUDF;
            }
            set {
                myUDF = value;
            }
        }
        /// <summary>
        /// DetailUDF also defaults to an empty string and, like UDF, is kept apart from the
        /// registered searches.
        /// </summary>
        private String myDetailUDF = "";
        public String DetailUDF {
            get {
                return myDetailUDF;
            }
            set {
                myDetailUDF = value;
            }
        }
        /// <summary>
        /// Each field is assigned inside its AddSearch call. The same object is therefore both held
        /// by the criteria and registered with the base class, so text set through a property
        /// reaches the registered search. Because every field is set here, no setter can find a
        /// null field once the constructor has finished.
        /// </summary>
        public CashSaleCriteria() {
            // All searches up to and including SalesExemptionExpiryDate use the "CS" alias with
            // false as the third argument, except the two date columns.
            AddSearch(myDocNo = new SimpleSearch("CS", "DocNo", false));
            AddSearch(myDebtorCode = new SimpleSearch("CS", "DebtorCode", false));
            AddSearch(myDebtorName = new SimpleSearch("CS", "DebtorName", false));
            AddSearch(myPhone1 = new SimpleSearch("CS", "Phone1", false));
            AddSearch(myFax1 = new SimpleSearch("CS", "Fax1", false));
            AddSearch(myDeliverPhone1 = new SimpleSearch("CS", "DeliverPhone1", false));
            AddSearch(myDeliverFax1 = new SimpleSearch("CS", "DeliverFax1", false));
            AddSearch(myAttention = new SimpleSearch("CS", "Attention", false));
            AddSearch(myAgent = new SimpleSearch("CS", "SalesAgent", false));
            AddSearch(myDescription = new SimpleSearch("CS", "Description", false));
            AddSearch(myInvAddr1 = new SimpleSearch("CS", "InvAddr1", false));
            AddSearch(myInvAddr2 = new SimpleSearch("CS", "InvAddr2", false));
            AddSearch(myInvAddr3 = new SimpleSearch("CS", "InvAddr3", false));
            AddSearch(myInvAddr4 = new SimpleSearch("CS", "InvAddr4", false));
            AddSearch(myDeliverAddr1 = new SimpleSearch("CS", "DeliverAddr1", false));
            AddSearch(myDeliverAddr2 = new SimpleSearch("CS", "DeliverAddr2", false));
            AddSearch(myDeliverAddr3 = new SimpleSearch("CS", "DeliverAddr3", false));
            AddSearch(myDeliverAddr4 = new SimpleSearch("CS", "DeliverAddr4", false));
            AddSearch(myRemark1 = new SimpleSearch("CS", "Remark1", false));
            AddSearch(myRemark2 = new SimpleSearch("CS", "Remark2", false));
            AddSearch(myRemark3 = new SimpleSearch("CS", "Remark3", false));
            AddSearch(myRemark4 = new SimpleSearch("CS", "Remark4", false));
            AddSearch(myNote = new SimpleSearch("CS", "Note", false));
            // DocDate and SalesExemptionExpiryDate are the only searches built with true as the
            // third argument.
            AddSearch(myDocDate = new SimpleSearch("CS", "DocDate", true));
            AddSearch(mySalesExemptionExpiryDate = new SimpleSearch("CS", "SalesExemptionExpiryDate", true));
            // BatchNo is the only search registered on the "CSDTL" alias. All the other entries
            // use "CS".
            AddSearch(myBatchNo = new SimpleSearch("CSDTL", "BatchNo", false));
        }
    }
}
