/*
 * Builds the search criteria for purchase invoices in two forms. PurchaseInvoiceCriteria creates a
 * fixed set of SimpleSearch entries in its constructor and registers each one with AddSearch. Its
 * properties then write caller text into those same entries' SearchData.
 * PurchaseInvoiceAdvanceCriteria builds a longer sequence of typed fields: filters, text, number,
 * memo and boolean searches. They are split into a master group and a detail group, each opened by
 * a SearchDecorator heading. User-defined fields come from UDFUtil, and three landing-cost fields
 * are added only when that module is enabled for the given DBSetting.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    /// <summary>
    /// Purchase Invoice Search Criteria
    /// </summary>
    public class PurchaseInvoiceCriteria : SearchCriteria
    {
        #region Private Members
        /// <summary>
        /// Each SimpleSearch field is null until the constructor assigns it inside its AddSearch
        /// call. The setters below write straight into these objects, so a value set through a
        /// property changes the very entry the base criteria holds.
        /// </summary>
        private SimpleSearch myDocNo = null;
        private SimpleSearch myCreditorCode = null;
        private SimpleSearch myCreditorName = null;
        private SimpleSearch myPhone1 = null;
        private SimpleSearch myFax1 = null;
        private SimpleSearch myAttention = null;
        private SimpleSearch myAgent = null;
        private SimpleSearch myDescription = null;
        private SimpleSearch myInvAddr1 = null;
        private SimpleSearch myInvAddr2 = null;
        private SimpleSearch myInvAddr3 = null;
        private SimpleSearch myInvAddr4 = null;
        private SimpleSearch myRemark1 = null;
        private SimpleSearch myRemark2 = null;
        private SimpleSearch myRemark3 = null;
        private SimpleSearch myRemark4 = null;
        private SimpleSearch myNote = null;
        /// <summary>
        /// DocDate is the only entry built with true as the third constructor argument; every other
        /// SimpleSearch here passes false.
        /// </summary>
        private SimpleSearch myDocDate = null;
        /// <summary>
        /// BatchNo is the only simple entry bound to the "PIDTL" alias; all other simple entries
        /// search "PI".
        /// </summary>
        private SimpleSearch myBatchNo = null;
        /// <summary>
        /// UDF and DetailUDF are plain strings kept beside the searches. No SimpleSearch is
        /// registered for them, so setting them does not touch any registered entry.
        /// </summary>
        private String myUDF = "";
        private String myDetailUDF = "";
        #endregion

        #region Properties
        /// <summary>
        /// Every search property except BatchNo is write-only. A caller can set a search value but
        /// cannot read it back through this class.
        /// </summary>
        public string DocNo
        {
            set
            {
                myDocNo.SearchData = value;
            }
        }
        public string CreditorCode
        {
            set
            {
                myCreditorCode.SearchData = value;
            }
        }
        public string CreditorName
        {
            set
            {
                myCreditorName.SearchData = value;
            }
        }
        public string Phone1
        {
            set
            {
                myPhone1.SearchData = value;
            }
        }
        public string Fax1
        {
            set
            {
                myFax1.SearchData = value;
            }
        }
        public string Attention
        {
            set
            {
                myAttention.SearchData = value;
            }
        }
        public string Agent
        {
            set
            {
                myAgent.SearchData = value;
            }
        }
        public string Description
        {
            set
            {
                myDescription.SearchData = value;
            }
        }
        public string InvAddr1
        {
            set
            {
                myInvAddr1.SearchData = value;
            }
        }
        public string InvAddr2
        {
            set
            {
                myInvAddr2.SearchData = value;
            }
        }
        public string InvAddr3
        {
            set
            {
                myInvAddr3.SearchData = value;
            }
        }
        public string InvAddr4
        {
            set
            {
                myInvAddr4.SearchData = value;
            }
        }
        public string Remark1
        {
            set
            {
                myRemark1.SearchData = value;
            }
        }
        public string Remark2
        {
            set
            {
                myRemark2.SearchData = value;
            }
        }
        public string Remark3
        {
            set
            {
                myRemark3.SearchData = value;
            }
        }
        public string Remark4
        {
            set
            {
                myRemark4.SearchData = value;
            }
        }
        public string Note
        {
            set
            {
                myNote.SearchData = value;
            }
        }
        /// <summary>
        /// Takes the date criterion as a string. It is handed unchanged to the entry built with the
        /// true flag.
        /// </summary>
        public string DocDate
        {
            set
            {
                myDocDate.SearchData = value;
            }
        }
        /// <summary>
        /// The only search property with a getter. It returns whatever SearchData the "PIDTL"
        /// BatchNo entry currently holds.
        /// </summary>
        public string BatchNo
        {
            get
            {
                return myBatchNo.SearchData;
            }
            set
            {
                myBatchNo.SearchData = value;
            }
        }
        /// <summary>
        /// Simple pass-through to myUDF with no validation; null is stored as given.
        /// </summary>
        public string UDF
        {
            get { return myUDF; }
            set { myUDF = value; }
        }

        public string DetailUDF
        {
            get { return myDetailUDF; }
            set { myDetailUDF = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Each line assigns the field and registers the same object in one expression. The
        /// property setters therefore always reach a registered entry, and the AddSearch calls run
        /// in the order listed.
        /// </summary>
        public PurchaseInvoiceCriteria()
            : base()
        {
            AddSearch(myDocNo = new SimpleSearch("PI", "DocNo", false));
            AddSearch(myCreditorCode = new SimpleSearch("PI", "CreditorCode", false));
            AddSearch(myCreditorName = new SimpleSearch("PI", "CreditorName", false));
            AddSearch(myPhone1 = new SimpleSearch("PI", "Phone1", false));
            AddSearch(myFax1 = new SimpleSearch("PI", "Fax1", false));
            AddSearch(myAttention = new SimpleSearch("PI", "Attention", false));
            // The Agent property feeds the "PurchaseAgent" column, not a column named Agent.
            AddSearch(myAgent = new SimpleSearch("PI", "PurchaseAgent", false));
            AddSearch(myDescription = new SimpleSearch("PI", "Description", false));
            AddSearch(myInvAddr1 = new SimpleSearch("PI", "InvAddr1", false));
            AddSearch(myInvAddr2 = new SimpleSearch("PI", "InvAddr2", false));
            AddSearch(myInvAddr3 = new SimpleSearch("PI", "InvAddr3", false));
            AddSearch(myInvAddr4 = new SimpleSearch("PI", "InvAddr4", false));
            AddSearch(myRemark1 = new SimpleSearch("PI", "Remark1", false));
            AddSearch(myRemark2 = new SimpleSearch("PI", "Remark2", false));
            AddSearch(myRemark3 = new SimpleSearch("PI", "Remark3", false));
            AddSearch(myRemark4 = new SimpleSearch("PI", "Remark4", false));
            AddSearch(myNote = new SimpleSearch("PI", "Note", false));
            AddSearch(myDocDate = new SimpleSearch("PI", "DocDate", true));
            // Registered last and against "PIDTL". A BatchNo value searches the detail alias while
            // every other property searches the master alias "PI".
            AddSearch(myBatchNo = new SimpleSearch("PIDTL", "BatchNo", false));
            // Both UDF strings start empty for every new instance, the same value their field
            // initializers give.
            myUDF = "";
            myDetailUDF = "";
        }
        #endregion
    }

    /// <summary>
    /// Only the advanced criteria carries the Serializable attribute; PurchaseInvoiceCriteria does
    /// not.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceAdvanceCriteria : SearchCriteria
    {
        #region Constructors

        /// <summary>
        /// dbSetting is used twice: by UDFUtil to add user-defined fields, and by ModuleControl to
        /// decide whether landing-cost fields appear. All captions come from Localizer while the
        /// constructor runs, so they are fixed in the language active when the object is built.
        /// </summary>
        public PurchaseInvoiceAdvanceCriteria(DBSetting dbSetting)
            : base()
        {
            #region Master Search Fields
            // A heading entry with empty alias and column. It opens the master group, and every
            // master field below is added after it.
            this.Add(new SearchDecorator("", "", Localizer.GetString(PurchaseInvoiceStringId.Code_MasterSearchFields)));

            // Filter entries pair a column with a FilterControlType. Here DocNo gets the
            // PurchaseInvoice type, while date and lookup columns further down get Date, Creditor,
            // User and similar types.
            this.Add(new Filter("PI", "DocNo", Localizer.GetString(PurchaseInvoiceStringId.Code_PurchaseInvoiceNo), FilterControlType.PurchaseInvoice));

            this.Add(new Filter("PI", "DocDate", Localizer.GetString(PurchaseInvoiceStringId.Code_PurchaseInvoiceDate), FilterControlType.Date));

            this.Add(new Filter("PI", "CreditorCode", Localizer.GetString(PurchaseInvoiceStringId.Code_CreditorCode), FilterControlType.Creditor));

            this.Add(new Filter("PI", "DisplayTerm", Localizer.GetString(PurchaseInvoiceStringId.Code_CreditTerm), FilterControlType.DisplayTerm));

            this.Add(new Filter("PI", "PurchaseAgent", Localizer.GetString(PurchaseInvoiceStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent));

            this.Add(new Filter("PI", "ShipVia", Localizer.GetString(PurchaseInvoiceStringId.Code_ShipVia), FilterControlType.ShippingMethod));

            // Free-text columns such as ShipInfo, SupplierInvoiceNo and the address lines use
            // TextSearch rather than a Filter.
            this.Add(new TextSearch("PI", "ShipInfo", Localizer.GetString(PurchaseInvoiceStringId.Code_ShippingInfo)));

            this.Add(new TextSearch("PI", "SupplierInvoiceNo", Localizer.GetString(PurchaseInvoiceStringId.Code_SupplierInvoiceNo)));

            this.Add(new TextSearch("PI", "SupplierDONo", Localizer.GetString(PurchaseInvoiceStringId.Code_SupplierDONo)));

            this.Add(new TextSearch("PI", "CreditorName", Localizer.GetString(PurchaseInvoiceStringId.Code_CreditorName)));

            this.Add(new TextSearch("PI", "Phone1", Localizer.GetString(PurchaseInvoiceStringId.Code_Phone)));

            this.Add(new TextSearch("PI", "Fax1", Localizer.GetString(PurchaseInvoiceStringId.Code_Fax)));

            this.Add(new TextSearch("PI", "Attention", Localizer.GetString(PurchaseInvoiceStringId.Code_Attention)));

            this.Add(new TextSearch("PI", "Ref", Localizer.GetString(PurchaseInvoiceStringId.Code_Ref)));

            this.Add(new TextSearch("PI", "Description", Localizer.GetString(PurchaseInvoiceStringId.Code_Description)));

            this.Add(new TextSearch("PI", "InvAddr1", Localizer.GetString(PurchaseInvoiceStringId.Code_InvAddr1)));

            this.Add(new TextSearch("PI", "InvAddr2", Localizer.GetString(PurchaseInvoiceStringId.Code_InvAddr2)));

            this.Add(new TextSearch("PI", "InvAddr3", Localizer.GetString(PurchaseInvoiceStringId.Code_InvAddr3)));

            this.Add(new TextSearch("PI", "InvAddr4", Localizer.GetString(PurchaseInvoiceStringId.Code_InvAddr4)));

            // Amounts, rates and totals use NumberSearch. This covers Total, the three footer
            // amounts, the currency rates, NetTotal, LocalNetTotal and Tax.
            this.Add(new NumberSearch("PI", "Total", Localizer.GetString(PurchaseInvoiceStringId.Code_Total)));

            this.Add(new NumberSearch("PI", "Footer1Amt", Localizer.GetString(PurchaseInvoiceStringId.Code_Footer1Amount)));

            this.Add(new NumberSearch("PI", "Footer2Amt", Localizer.GetString(PurchaseInvoiceStringId.Code_Footer2Amount)));

            this.Add(new NumberSearch("PI", "Footer3Amt", Localizer.GetString(PurchaseInvoiceStringId.Code_Footer3Amount)));

            this.Add(new TextSearch("PI", "CurrencyCode", Localizer.GetString(PurchaseInvoiceStringId.Code_CurrencyCode)));

            this.Add(new NumberSearch("PI", "CurrencyRate", Localizer.GetString(PurchaseInvoiceStringId.Code_CurrencyRate)));

            this.Add(new NumberSearch("PI", "ToTaxCurrencyRate", Localizer.GetString(PurchaseInvoiceStringId.ToTaxCurrencyRate)));

            this.Add(new NumberSearch("PI", "NetTotal", Localizer.GetString(PurchaseInvoiceStringId.Code_NetTotal)));

            this.Add(new NumberSearch("PI", "LocalNetTotal", Localizer.GetString(PurchaseInvoiceStringId.Code_LocalNetTotal)));

            this.Add(new NumberSearch("PI", "Tax", Localizer.GetString(PurchaseInvoiceStringId.Code_Tax)));

            // Note is the only master column added as a MemoSearch.
            this.Add(new MemoSearch("PI", "Note", Localizer.GetString(PurchaseInvoiceStringId.Code_Note)));

            this.Add(new TextSearch("PI", "Remark1", Localizer.GetString(PurchaseInvoiceStringId.Code_Remark1)));

            this.Add(new TextSearch("PI", "Remark2", Localizer.GetString(PurchaseInvoiceStringId.Code_Remark2)));

            this.Add(new TextSearch("PI", "Remark3", Localizer.GetString(PurchaseInvoiceStringId.Code_Remark3)));

            this.Add(new TextSearch("PI", "Remark4", Localizer.GetString(PurchaseInvoiceStringId.Code_Remark4)));

            this.Add(new TextSearch("PI", "RefDocNo", Localizer.GetString(PurchaseInvoiceStringId.Code_RefDocNo)));

            this.Add(new TextSearch("PI", "PurchaseLocation", Localizer.GetString(PurchaseInvoiceStringId.Code_PurchaseLocation)));

            // Both user columns use the User control type. Both timestamp columns that follow use
            // DateTime rather than Date.
            this.Add(new Filter("PI", "CreatedUserID", Localizer.GetString(PurchaseInvoiceStringId.Code_CreatedUser), FilterControlType.User));

            this.Add(new Filter("PI", "LastModifiedUserID", Localizer.GetString(PurchaseInvoiceStringId.Code_LastModifiedUser), FilterControlType.User));

            this.Add(new Filter("PI", "CreatedTimeStamp", Localizer.GetString(PurchaseInvoiceStringId.Code_CreatedTimestamp), FilterControlType.DateTime));

            this.Add(new Filter("PI", "LastModified", Localizer.GetString(PurchaseInvoiceStringId.Code_LastModifiedTime), FilterControlType.DateTime));

            // Cancelled, Transferable and CalcDiscountOnUnitPrice are the master group's boolean
            // searches.
            this.Add(new BooleanSearch("PI", "Cancelled", Localizer.GetString(PurchaseInvoiceStringId.Code_CancelledDocument)));  
                      
            this.Add(new BooleanSearch("PI", "Transferable", Localizer.GetString(PurchaseInvoiceStringId.Code_TransferableDocument)));

            // This caption comes from PurchaseInvoiceColumnStringId, unlike the other captions,
            // which use PurchaseInvoiceStringId.
            this.Add(new BooleanSearch("PI", "CalcDiscountOnUnitPrice", Localizer.GetString(PurchaseInvoiceColumnStringId.CalcDiscountOnUnitPrice)));

            //UDF
            UDFUtil myUDFUtil = new UDFUtil(dbSetting);
            // Master user-defined fields are added after the fixed master fields and before the
            // detail heading, so they fall inside the master group. Both arguments are "PI". The
            // matching detail call at the end passes "PIDTL" with alias "B".
            myUDFUtil.AddUDFIntoAdvancedSearch(this, "PI", "PI");


            #endregion

            #region Detail Search Fields
            // Opens the detail group. From here on, fields use alias "B", whereas the simple
            // criteria class uses "PIDTL" for its detail BatchNo.
            this.Add(new SearchDecorator("", "", Localizer.GetString(PurchaseInvoiceStringId.Code_DetailSearchFields)));

            // ItemCode, Location, ProjNo and DeptNo are lookup Filters, each with its own control
            // type.
            this.Add(new Filter("B", "ItemCode", Localizer.GetString(PurchaseInvoiceStringId.Code_ItemCode), FilterControlType.Item));

            this.Add(new TextSearch("B", "Description", Localizer.GetString(PurchaseInvoiceStringId.Code_ItemDescription)));

            // FurtherDescription is the only detail column searched as a MemoSearch.
            this.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(PurchaseInvoiceStringId.Code_ItemFurtherDescription)));
            
            this.Add(new Filter("B", "Location", Localizer.GetString(PurchaseInvoiceStringId.Code_Location), FilterControlType.Location));

            this.Add(new Filter("B", "ProjNo", Localizer.GetString(PurchaseInvoiceStringId.Code_Project), FilterControlType.Project));

            this.Add(new Filter("B", "DeptNo", Localizer.GetString(PurchaseInvoiceStringId.Code_Department), FilterControlType.Department));

            this.Add(new TextSearch("B", "UOM", Localizer.GetString(PurchaseInvoiceStringId.Code_UOM)));

            // Qty, UnitPrice, SubTotal, TaxRate and Tax are numeric detail searches; TaxType is
            // text.
            this.Add(new NumberSearch("B", "Qty", Localizer.GetString(PurchaseInvoiceStringId.Code_Quantity)));

            this.Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(PurchaseInvoiceStringId.Code_UnitCost)));

            this.Add(new NumberSearch("B", "SubTotal", Localizer.GetString(PurchaseInvoiceStringId.Code_SubTotal)));

            this.Add(new TextSearch("B", "TaxType", Localizer.GetString(PurchaseInvoiceStringId.Code_TaxType)));

            this.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(PurchaseInvoiceStringId.Code_TaxRate)));

            this.Add(new NumberSearch("B", "Tax", Localizer.GetString(PurchaseInvoiceStringId.Code_Tax)));

            this.Add(new TextSearch("B", "OurPONo", Localizer.GetString(PurchaseInvoiceStringId.Code_OurPONo)));

            // OurPODate and DeliveryDate use Date filters. EstimatedDeliveryDate, added two
            // entries later, is a TextSearch instead.
            this.Add(new Filter("B", "OurPODate", Localizer.GetString(PurchaseInvoiceStringId.Code_OurPODate), FilterControlType.Date));

            this.Add(new Filter("B", "DeliveryDate", Localizer.GetString(PurchaseInvoiceStringId.Code_DeliveryDate), FilterControlType.Date));

            this.Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(PurchaseInvoiceStringId.Code_EstimatedDeliveryDate)));

            // This BatchNo is a text search on alias "B". It is separate from the SimpleSearch
            // BatchNo in PurchaseInvoiceCriteria.
            this.Add(new TextSearch("B", "BatchNo", Localizer.GetString(PurchaseInvoiceStringId.Code_BatchNo)));

            // ForConsignment is the only boolean search in the detail group.
            this.Add(new BooleanSearch("B", "ForConsignment", Localizer.GetString(PurchaseInvoiceStringId.Code_ForConsignment)));

            //Landing Cost
            if (ModuleControl.GetOrCreate(dbSetting).ModuleController.LandingCost.Enable)
            {
                // Reached only when ModuleControl reports the LandingCost module enabled for this
                // dbSetting. When it is disabled, ForeignCharges, LocalCharges and Duty are left
                // out entirely, and Numbering and the detail user-defined fields follow straight
                // after ForConsignment.
                this.Add(new NumberSearch("B", "ForeignCharges", Localizer.GetString(PurchaseInvoiceStringId.Code_ForeignCharges)));

                this.Add(new NumberSearch("B", "LocalCharges", Localizer.GetString(PurchaseInvoiceStringId.Code_LocalCharges)));

                this.Add(new NumberSearch("B", "Duty", Localizer.GetString(PurchaseInvoiceStringId.Code_Duty)));
            }
            //Landing Cost

            this.Add(new TextSearch("B", "Numbering", Localizer.GetString(PurchaseInvoiceStringId.Code_Numbering)));

            //UDF                
            myUDFUtil.AddUDFIntoAdvancedSearch(this, "PIDTL", "B");
            #endregion
        }
        #endregion
    }
}
