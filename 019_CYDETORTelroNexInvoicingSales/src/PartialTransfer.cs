/*
 * Fills a new sales detail line, and optionally its document header, from a line of an earlier
 * document that is being transferred in part, and exposes the line's columns as typed properties.
 * The caller passes a detail row that already holds FromDocType and FromDocDtlKey. The base
 * constructor uses those two values to look up the source line and rejects it if it is missing, or
 * if it is cancelled while the target header is not. It then copies the header fields when asked,
 * and after that copies the item, price, tax, account and optional columns into the row. Remaining
 * quantities are worked out once, at construction, as source quantity minus quantity already
 * transferred. Setters round decimals through the database's decimal setting, and the subclasses
 * for SO, DO, IV, CS, CN, DR and XS fix the target type, add that type's columns and are built
 * through a static Create.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.Application;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    #region class GeneralSalesPartialTransferDetail
    /// <summary>
    /// Wraps one target detail row that is being filled from a source line. Every value lives in
    /// the DataRows passed in; the class keeps only references to them plus the two remaining
    /// quantities worked out in Init.
    /// </summary>
    public class GeneralSalesPartialTransferDetail
    {
        #region members
        /// <summary>
        /// Carries the database connection and settings; used for the source lookup, the header
        /// query, registry reads and the UDF transfers.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Target detail row. Every property reads and writes this row directly, with no separate
        /// cache.
        /// </summary>
        protected DataRow myRow;
        /// <summary>
        /// Source line returned by the transfer helper. A null here makes CheckIntegrity throw, so
        /// the rest of the class can assume it is set.
        /// </summary>
        protected DataRow myFromRow;
        /// <summary>
        /// Target header table. Only Rows[0] is ever used, both for the cancelled check and in
        /// InitMaster, so it must hold at least one row.
        /// </summary>
        protected DataTable myMasterTable;
        /// <summary>
        /// Target document type. It chooses which source column fills AccNo and whether
        /// Transferable is read or written at all.
        /// </summary>
        protected string myCurrentDocType;
        /// <summary>
        /// Source Qty minus TransferedQty, taken once in Init. Later changes to QtyWantToTransfer
        /// do not update it.
        /// </summary>
        protected decimal myRemainingQty;
        /// <summary>
        /// Source FOCQty minus FOCTransferedQty. It stays at its default of zero for a QT source,
        /// because Init skips the FOC step for that type.
        /// </summary>
        protected decimal myRemainingFOCQty;
        /// <summary>
        /// Holds the rounding rules that the setters apply to price, percent, quantity and currency
        /// values.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        #endregion // members

        #region constructor

        /// <summary>
        /// The order of steps matters here. FromDocType and FromDocDtlKey are read from detailRow,
        /// so the caller must set them before construction. Validation runs before anything is
        /// written, the header is copied before the detail, and Init closes the row edit last.
        /// </summary>
        internal GeneralSalesPartialTransferDetail(DataTable masterTable, DataRow detailRow, string currentDocType, DBSetting dbSetting, bool transferMaster)
        {
            myMasterTable = masterTable;
            myRow = detailRow;
            myDBSetting = dbSetting;
            myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
            myCurrentDocType = currentDocType;

            // Reads FromDocType and FromDocDtlKey from the target row before Init writes any
            // columns, so the lookup sees the values the caller supplied.
            myFromRow = TransferHelper.CheckAndGetValidPartialTransferItem(this.FromDocType, this.FromDocDtlKey, myDBSetting);

            //check if the data integrity not valid
            this.CheckIntegrity();

            // When transferMaster is true, the target header's customer, address, remark and
            // currency fields are overwritten with the source header's values.
            if (transferMaster)
            {
                this.InitMaster();
            }
                
            this.Init();
        }

        /// <summary>
        /// Throws InvalidTransferItemException when the lookup found nothing. A cancelled source
        /// line may only go into a target whose header is also cancelled: a source with Cancelled
        /// true and a target with Cancelled false throws, while both true passes.
        /// </summary>
        private void CheckIntegrity()
        {
            // check for validity
            if (myFromRow == null)
                throw new InvalidTransferItemException();

            // check cancelled
            if (Convert.TextToBoolean(myFromRow["Cancelled"]) && !Convert.TextToBoolean(myMasterTable.Rows[0]["Cancelled"]))
                throw new DocumentIsCancelledWhenPartialTransferException(myFromRow["DocNo"].ToString());
        }
        #endregion // constructor

        #region method
        /// <summary>
        /// Copies the source line into the target row and records the remaining quantities. AccNo
        /// is chosen by target type; the optional columns are copied only where both tables have
        /// them; UDFs and PackageDocKey come last; the row edit is then ended.
        /// </summary>
        private void Init()
        {
            DBDecimal qtyWantToTransfer = Convert.ToDecimal(myFromRow["TransferedQty"]);
            DBDecimal quantity = Convert.ToDecimal( myFromRow["Qty"] );
            // Example: source Qty 10 with TransferedQty 4 gives myRemainingQty 6, and that 6
            // becomes the new line's Qty.
            myRemainingQty = (decimal)quantity - (decimal)qtyWantToTransfer;

            // A QT source is not read for FOCQty or FOCTransferedQty, so its FOC remainder stays
            // zero.
            if (this.FromDocType != DocType.QT)
            {
                DBDecimal transferedFocQty = Convert.ToDecimal(myFromRow["FOCTransferedQty"]);
                DBDecimal focQty = Convert.ToDecimal(myFromRow["FOCQty"]);
                myRemainingFOCQty = (decimal)focQty - (decimal)transferedFocQty;
            }
            myRow["ItemCode"] = myFromRow["ItemCode"];
            myRow["FromDocNo"] = myFromRow["DocNo"];
            myRow["UOM"] = myFromRow["UOM"];
            // The new line starts with the remaining quantity of the source. The
            // caller lowers it through QtyWantToTransfer.
            myRow["Qty"] = myRemainingQty;
            // Picks AccNo by target type. IV and DN use SalesCode, CS uses CashSalesCode and CN
            // uses SalesReturnCode. Each falls back to the registry's default sales account when
            // the source column is DBNull. For SO, DO, DR and XS targets, AccNo is left as it was.
            if (myCurrentDocType == DocType.IV || myCurrentDocType == DocType.DN)
            {
                if (myFromRow["SalesCode"] != System.DBNull.Value)
                {
                    myRow["AccNo"] = myFromRow["SalesCode"];
                }
                else
                {
                    // The default account is read from the registry each time a line falls back,
                    // with no caching in this class.
                    string defaultAccNo = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.SaleAccountID());
                    myRow["AccNo"] = defaultAccNo;
                }

            }
            else if (myCurrentDocType == DocType.CS)
            {
                if (myFromRow["CashSalesCode"] != System.DBNull.Value)
                {
                    myRow["AccNo"] = myFromRow["CashSalesCode"];
                }
                else
                {
                    string defaultAccNo = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.SaleAccountID());
                    myRow["AccNo"] = defaultAccNo;
                }   
            }
            else if (myCurrentDocType == DocType.CN)
            {
                if (myFromRow["SalesReturnCode"] != System.DBNull.Value)
                {
                    myRow["AccNo"] = myFromRow["SalesReturnCode"];
                }
                else
                {
                    string defaultAccNo = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.SaleAccountID());
                    myRow["AccNo"] = defaultAccNo;
                } 
            }             

         
            myRow["UnitPrice"] = myFromRow["UnitPrice"];
            myRow["Discount"] = myFromRow["Discount"];
            myRow["TaxType"] = myFromRow["TaxType"];
            myRow["TaxRate"] = myFromRow["TaxRate"];
            myRow["UserUOM"] = myFromRow["UserUOM"];
            myRow["FontStyle"] = myFromRow["FontStyle"];
            myRow["Numbering"] = myFromRow["Numbering"];
            myRow["Location"] = myFromRow["Location"];
            myRow["Description"] = myFromRow["Description"];
            
            //transfer furtherDescription "Arial" only
            if (myFromRow["FurtherDescription"] != System.DBNull.Value)
            {
                // The text is rewritten as Arial rich text. When the source value is DBNull, the
                // target keeps whatever it held, unlike the header Note, which InitMaster clears.
                myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText(myFromRow["FurtherDescription"].ToString());
            }
            
            myRow["ProjNo"] = myFromRow["ProjNo"];
            myRow["DeptNo"] = myFromRow["DeptNo"];
            myRow["PrintOut"] = myFromRow["PrintOut"];

            //If Detail have batch number only Transfer
            if (myRow.Table.Columns.Contains("BatchNo") && myFromRow.Table.Columns.Contains("BatchNo"))
            {
                myRow["BatchNo"] = myFromRow["BatchNo"];
            }

            //If Detail have YourPONo only Transfer
            if (myRow.Table.Columns.Contains("YourPONo") && myFromRow.Table.Columns.Contains("YourPONo"))
            {
                myRow["YourPONo"] = myFromRow["YourPONo"];
            }


            //If Detail have YourPODate only Transfer
            if (myRow.Table.Columns.Contains("YourPODate") && myFromRow.Table.Columns.Contains("YourPODate"))
            {
                myRow["YourPODate"] = myFromRow["YourPODate"];
            }
            

            // Copies user-defined detail fields. The table names are the doc types with "DTL"
            // added, so a source of SO into a target of IV passes SODTL and IVDTL.
            CommonFunction.PerformUDFTransfer(this.FromDocType + "DTL", myCurrentDocType + "DTL", myFromRow, myRow, myDBSetting, true);

            myRow["PackageDocKey"] = myFromRow["PackageDocKey"];

            // Ends the pending edit on the target row once every column has been set.
            myRow.EndEdit();
        }

        /// <summary>
        /// Copies the source document's header fields into the target header row. It leaves the
        /// header untouched when the doc type fails the name check or the query finds no header.
        /// </summary>
        private void InitMaster()
        {
            string fromDocType = this.FromDocType;
            // The doc type is formatted into the SQL as a table name, so it must consist only of
            // letters, digits and underscores. A null type or any other text makes the method
            // return without changes.
            if (fromDocType == null || !System.Text.RegularExpressions.Regex.IsMatch(fromDocType, "^[A-Za-z0-9_]+$")) return;

            // Joins the source header table (A) with its detail table (B) on DocKey, then picks
            // the single header that owns the line with the given DtlKey. The key is passed as a
            // SQL parameter.
            string strSQL = @"SELECT * From {0} A INNER JOIN {1} B ON A.DocKey = B.DocKey where B.DtlKey = @DtlKey";
            strSQL =string.Format( strSQL , this.FromDocType , this.FromDocType+"DTL" );

            DataTable dt = myDBSetting.GetDataTable(strSQL , false , new System.Data.SqlClient.SqlParameter("@DtlKey" , this.FromDocDtlKey));
            
            // When no header matches, the method returns quietly. The detail copy in Init still
            // runs afterwards.
            if( dt.Rows.Count == 0 ) return ; 
            
            DataRow fromRow = dt.Rows[0];
            // The target header is taken to be the first row of the master table.
            DataRow row = myMasterTable.Rows[0];

            // BeginEdit and the matching EndEdit group all of the header writes into one edit.
            row.BeginEdit();
            

            row["DebtorCode"] = fromRow["DebtorCode"];
            row["DebtorName"] = fromRow["DebtorName"];
            row["Phone1"] = fromRow["Phone1"];
            row["Fax1"] = fromRow["Fax1"];
            row["Attention"] = fromRow["Attention"];
            row["Ref"] = fromRow["Ref"];
            row["DisplayTerm"] = fromRow["DisplayTerm"];
            row["SalesAgent"] = fromRow["SalesAgent"];
            row["BranchCode"] = fromRow["BranchCode"];
            
            row["InvAddr1"] = fromRow["InvAddr1"];
            row["InvAddr2"] = fromRow["InvAddr2"];
            row["InvAddr3"] = fromRow["InvAddr3"];
            row["InvAddr4"] = fromRow["InvAddr4"];
            row["DeliverAddr1"] = fromRow["DeliverAddr1"];
            row["DeliverAddr2"] = fromRow["DeliverAddr2"];
            row["DeliverAddr3"] = fromRow["DeliverAddr3"];
            row["DeliverAddr4"] = fromRow["DeliverAddr4"];
            
            row["DeliverPhone1"] = fromRow["DeliverPhone1"];
            row["DeliverFax1"] = fromRow["DeliverFax1"];
            row["DeliverContact"] = fromRow["DeliverContact"];
            row["SalesExemptionNo"] = fromRow["SalesExemptionNo"];
            row["SalesExemptionExpiryDate"] = fromRow["SalesExemptionExpiryDate"];
            
            
            //transfer note as 'Arial' only
            if (fromRow["Note"] != System.DBNull.Value)
            {
                row["Note"] = Misc.Rtf.ToArialRichText(fromRow["Note"].ToString());
            }
            else
            {
                row["Note"] = System.DBNull.Value;
            }


            
            row["Remark1"] = fromRow["Remark1"];
            row["Remark2"] = fromRow["Remark2"];
            row["Remark3"] = fromRow["Remark3"];
            row["Remark4"] = fromRow["Remark4"];
            
            row["ExternalLink"] = fromRow["ExternalLink"];
            row["RefDocNo"] = fromRow["RefDocNo"];

            
            // The currency code and its rate are copied as a pair from the same source header.
            row["CurrencyCode"] = fromRow["CurrencyCode"];
            row["CurrencyRate"] = fromRow["CurrencyRate"];


            // ShipVia and ShipInfo are copied only when both header tables have the column.
            if (row.Table.Columns.Contains("ShipVia") && fromRow.Table.Columns.Contains("ShipVia"))
            {
                row["ShipVia"] = fromRow["ShipVia"];
            }

            if (row.Table.Columns.Contains("ShipInfo") && fromRow.Table.Columns.Contains("ShipInfo"))
            {
                row["ShipInfo"] = fromRow["ShipInfo"];
            }

            // Copies user-defined header fields. Here the table names are the bare doc types, and
            // the last flag is false, where the detail copy in Init passes true.
            CommonFunction.PerformUDFTransfer(this.FromDocType, myCurrentDocType, fromRow, row, myDBSetting, false);

            row.EndEdit();
        }
        #endregion

        #region property

        /// <summary>
        /// This is the snapshot from construction, and it does not move when QtyWantToTransfer is
        /// changed.
        /// </summary>
        public decimal RemainingQty { get { return myRemainingQty; } }

        /// <summary>
        /// Returns zero for a QT source; for every other source it returns the stored FOC
        /// remainder.
        /// </summary>
        public decimal RemainingFOCQty
        {
            get
            {
                if (this.FromDocType != DocType.QT)
                {
                    return myRemainingFOCQty;
                }
                else
                {
                    return 0;
                }
            }
        }


        public DBString ItemCode { get { return Convert.ToDBString(myRow["ItemCode"]); } }
        public DBString UserUOM { get { return Convert.ToDBString(myRow["UserUOM"]); } set { myRow["UserUOM"] = Convert.ToDBObject( value); } }
        public DBString UOM { get { return Convert.ToDBString(myRow["UOM"]); } set { myRow["UOM"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Prices go through RoundToPriceDBObject and tax rates through RoundToPercentDBObject
        /// before they are stored.
        /// </summary>
        public DBDecimal UnitPrice { get { return Convert.ToDBDecimal(myRow["UnitPrice"]); } set { myRow["UnitPrice"] = this.myDecimalSetting.RoundToPriceDBObject(value); } }
        public DBString Discount { get { return Convert.ToDBString(myRow["Discount"]); } set { myRow["Discount"] = Convert.ToDBObject(value); } }
        public DBString TaxType { get { return Convert.ToDBString(myRow["TaxType"]); } set { myRow["TaxType"] = Convert.ToDBObject(value); } }
        public DBDecimal TaxRate { get { return Convert.ToDBDecimal(myRow["TaxRate"]); } set { myRow["TaxRate"] = this.myDecimalSetting.RoundToPercentDBObject(value); } }
        /// <summary>
        /// Maps to the Qty column, which Init sets to the remaining quantity. The setter casts the
        /// value to decimal and rounds it with RoundQuantity before storing it.
        /// </summary>
        public DBDecimal QtyWantToTransfer { get { return Convert.ToDBDecimal(myRow["Qty"]); } set { myRow["Qty"] = this.myDecimalSetting.RoundQuantity((decimal)value); } }
        public DBString FontStyle { get { return Convert.ToDBString(myRow["FontStyle"]); } set { myRow["FontStyle"] = Convert.ToDBObject(value); } }
        public DBString Numbering { get { return Convert.ToDBString(myRow["Numbering"]); } set { myRow["Numbering"] = Convert.ToDBObject(value); } }
        public DBString Location { get { return Convert.ToDBString(myRow["Location"]); } set { myRow["Location"] = Convert.ToDBObject(value); } }
        public DBString Description { get { return Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Setting a value stores it as Arial rich text. Setting an empty value stores whatever
        /// Convert.ToDBObject returns for it.
        /// </summary>
        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
            set
            {
                if (value.HasValue)
                {
                    myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText((string)value);
                }
                else
                {
                    myRow["FurtherDescription"] = Convert.ToDBObject(value);
                }
            }
        }

        public DBString ProjNo { get { return Convert.ToDBString(myRow["ProjNo"]); } set { myRow["ProjNo"] = Convert.ToDBObject(value); } }
        public DBString DeptNo { get { return Convert.ToDBString(myRow["DeptNo"]); } set { myRow["DeptNo"] = Convert.ToDBObject(value); } }

        /// <summary>
        /// For a QT source, the getter always returns zero and the setter does nothing. For other
        /// sources, the setter checks the value against the FOC remainder.
        /// </summary>
        public DBDecimal FOCQtyWantToTransfer
        {
            get
            {
                if (this.FromDocType != DocType.QT)
                {
                    return Convert.ToDBDecimal(myRow["FOCQty"]);
                }
                else
                {
                    return (DBDecimal)decimal.Zero;
                }
                
            }
            set
            {
                if (this.FromDocType != DocType.QT)
                {
                    // The check uses the unrounded value against myRemainingFOCQty. With a
                    // remainder of 2, setting 3 throws the localized FOC error, while setting 1.5
                    // is rounded and then stored.
                    if ((decimal)value > myRemainingFOCQty)
                    {
                        throw new Exception(CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.ErrorMessage_FOCqty));
                    }
                    else
                    {
                        myRow["FOCQty"] = this.myDecimalSetting.RoundToQuantityDBObject(value);
                    }

                }  
            }
        }

        /// <summary>
        /// Boolean columns are stored as text through BooleanToText and read back with
        /// TextToBoolean.
        /// </summary>
        public bool AddToSubTotal { get { return Convert.TextToBoolean(myRow["AddToSubTotal"]); } set { myRow["AddToSubTotal"] = Convert.BooleanToText(value); } }
        public bool PrintOut { get { return Convert.TextToBoolean(myRow["PrintOut"]); } set { myRow["PrintOut"] = Convert.BooleanToText(value); } }
        public bool MainItem { get { return Convert.TextToBoolean(myRow["MainItem"]); } set { myRow["MainItem"] = Convert.BooleanToText(value); } }
        /// <summary>
        /// Only SO, DO and IV targets use this column. For any other target the getter returns
        /// false and the setter writes nothing.
        /// </summary>
        public bool Transferable { get { return (myCurrentDocType == DocType.SO || 
            myCurrentDocType == DocType.DO || 
            myCurrentDocType == DocType.IV) && Convert.TextToBoolean(myRow["Transferable"]); }
            set {  
                if (myCurrentDocType == DocType.SO || 
                    myCurrentDocType == DocType.DO || 
                    myCurrentDocType == DocType.IV) 
                {  
                    myRow["Transferable"] = Convert.BooleanToText(value); 
            } 
                } 
        }

        //Additional Methods
        /// <summary>
        /// return reference of DataRow.
        /// </summary>
        public DataRow DetailRow { get { return myRow; } }

        /// <summary>
        /// return reference of DataRow.
        /// </summary>
        public DataRow FromRow { get { return myFromRow; } }

        /// <summary>
        /// return reference of sub table DTLKey
        /// </summary>
        public Int64 DtlKey { get { return Convert.ToInt64(myRow["DtlKey"]); } }

        /// <summary>
        /// return reference of sub table DocKey
        /// </summary>
        public Int64 DocKey { get { return Convert.ToInt64(myRow["DocKey"]); } }

        //copy from original table
        public Int32 Seq { get { return Convert.ToInt32(myRow["Seq"]); }  }
        /// <summary>
        /// Rate, SmallestQty, DiscountAmt, SmallestUnitPrice and LocalSubTotal have no setters
        /// here; they are only read from the row.
        /// </summary>
        public DBDecimal Rate { get { return Convert.ToDBDecimal(myRow["Rate"]); } }
        public DBDecimal SmallestQty { get { return Convert.ToDBDecimal(myRow["SmallestQty"]); } }
        public DBDecimal DiscountAmt { get { return Convert.ToDBDecimal(myRow["DiscountAmt"]); }  }

        /// <summary>
        /// Tax and SubTotal are rounded to currency precision before they are stored.
        /// </summary>
        public DBDecimal Tax { get { return Convert.ToDBDecimal(myRow["Tax"]); } set { this.myRow["Tax"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBDecimal SubTotal { get { return Convert.ToDBDecimal(myRow["SubTotal"]); } set { this.myRow["SubTotal"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); } }

        public DBDecimal SmallestUnitPrice { get { return Convert.ToDBDecimal(myRow["SmallestUnitPrice"]); }  }
        public DBDecimal LocalSubTotal { get { return Convert.ToDBDecimal(myRow["LocalSubTotal"]); } }

        //public member
        /// <summary>
        /// FromDocType in sub table
        /// </summary>
        public DBString FromDocType { get { return Convert.ToDBString(myRow["FromDocType"]); }  }
        /// <summary>
        /// FromDocNo in sub table
        /// </summary>
        public DBString FromDocNo { get { return Convert.ToDBString(myRow["FromDocNo"]); } }
        /// <summary>
        /// FromDocDtlkey in sub table
        /// </summary>
        public Int64 FromDocDtlKey { get { return Convert.ToInt64(myRow["FromDocDtlKey"]); }  }

        #region UDF
        /// <summary>
        /// Indexer named UDF that gives raw read and write access to any column by name, with no
        /// conversion or rounding.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("UDF")]
        public object this[string fieldName]
        {
            get { return myRow[fieldName]; }
            set { myRow[fieldName] = value; }
        }
        #endregion

        #endregion
    }
    #endregion //class GeneralSalesPartialTransferDetail

    #region PartialTransferDetailWithYourPOInfo
    /// <summary>
    /// Adds the customer PO and delivery columns for targets that carry them: SO, DO, IV, CS and
    /// XS.
    /// </summary>
    public class PartialTransferDetailWithYourPOInfo : GeneralSalesPartialTransferDetail
    {
        #region constructor
        internal PartialTransferDetailWithYourPOInfo(DataTable masterTable, DataRow detailRow, string docType, DBSetting dbSetting, bool transferMaster)
   : base(masterTable, detailRow, docType, dbSetting, transferMaster)
        {
        }
        #endregion

        #region property

        public DBString YourPONo { get { return Convert.ToDBString(myRow["YourPONo"]); } set { myRow["YourPONo"] = Convert.ToDBObject(value); } }

        /// <summary>
        /// Keeps only the date part of the value, so any time of day is dropped. An empty value
        /// stores DBNull.
        /// </summary>
        public DBDateTime YourPODate
        {
            get { return Convert.ToDBDateTime(myRow["YourPODate"]); }
            set
            {
                if (((DBDateTime)value).HasValue)
                {
                    myRow["YourPODate"] = Convert.ToDBObject(((DateTime)value).Date);
                }
                else
                {
                    myRow["YourPODate"] = DBNull.Value;
                }
            }
        }
        /// <summary>
        /// Same date handling as YourPODate: the time is dropped and an empty value becomes DBNull.
        /// </summary>
        public DBDateTime DeliveryDate
        {
            get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
                if (((DBDateTime)value).HasValue)
                {
                    myRow["DeliveryDate"] = Convert.ToDBObject(((DateTime)value).Date);
                }
                else
                {
                    myRow["DeliveryDate"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// The estimated delivery date is held as a string and stored without any date handling.
        /// </summary>
        public DBString EstimatedDeliveryDate { get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); } set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); } }

        #endregion
    }
    #endregion //PartialTransferDetailWithYourPOInfo

    #region SalesOrderPartialTransferDetail

    /// <summary>
    /// Target type SO. Transferable can be read and written for this type.
    /// </summary>
    public class SalesOrderPartialTransferDetail : PartialTransferDetailWithYourPOInfo
    {
        #region constructor
        internal SalesOrderPartialTransferDetail(DataTable masterTable,
            DataRow detailRow,
            DBSetting dbSetting,
            bool transferMaster)
            : base(masterTable, detailRow, DocType.SO, dbSetting, transferMaster)
        { }
        #endregion //constructor

        #region static method
        /// <summary>
        /// Public factory for the internal constructor. It throws the same exceptions the base
        /// constructor does.
        /// </summary>
        public static SalesOrderPartialTransferDetail Create(DataTable masterTable,
            DataRow detailRow,
            DBSetting dbSetting,
            bool transferMaster)
        {
            return new SalesOrderPartialTransferDetail(masterTable, detailRow, dbSetting, transferMaster); 
        }
        #endregion //static method
    }
    #endregion //class SalesOrderPartialTransferDetail

    #region DeliveryOrderPartialTransferDetail
    /// <summary>
    /// Target type DO. BatchNo is filled by Init when both detail tables have that column.
    /// </summary>
    public class DeliveryOrderPartialTransferDetail : PartialTransferDetailWithYourPOInfo
    {
        #region constructor
        internal DeliveryOrderPartialTransferDetail(DataTable masterTable, DataRow detailRow, DBSetting dbSetting, bool transferMaster)
   : base(masterTable, detailRow, DocType.DO, dbSetting, transferMaster)
        {
        }

        #endregion //constructor

        #region static method
        public static DeliveryOrderPartialTransferDetail Create(DataTable masterTable,
            DataRow detailRow,
            DBSetting dbSetting,
            bool transferMaster)
        {
            return new DeliveryOrderPartialTransferDetail(masterTable, detailRow, dbSetting, transferMaster);
        }
        #endregion //static method

        #region property
        public DBString BatchNo { get { return Convert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = Convert.ToDBObject(value); } }

        #endregion //property

        
    }
    #endregion //class DeliveryOrderPartialTransferDetail

    #region class PartialTransferDetailForIVNCS
    /// <summary>
    /// Shared by IV and CS targets. The doc type comes from the subclass, and it decides which
    /// source column Init uses for AccNo.
    /// </summary>
    public class PartialTransferDetailForIVNCS : PartialTransferDetailWithYourPOInfo
    {
        #region constructor
        internal PartialTransferDetailForIVNCS(DataTable masterTable, DataRow detailRow, string docType, DBSetting dbSetting, bool transferMaster)
            : base(masterTable, detailRow, docType, dbSetting, transferMaster)
        {
        }

        #endregion //constructor

        #region property
        public DBString BatchNo { get { return Convert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// AccNo is filled by Init from the source account column for this target type, or from the
        /// registry default.
        /// </summary>
        public DBString AccNo { get { return Convert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = Convert.ToDBObject(value); } }
        public DBString OurDoNo { get { return Convert.ToDBString(myRow["OurDoNo"]); } set { myRow["OurDoNo"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Keeps only the date part of the value; an empty value stores DBNull.
        /// </summary>
        public DBDateTime OurDoDate
        {
            get { return Convert.ToDBDateTime(myRow["OurDoDate"]); }
            set
            {
                if (((DBDateTime)value).HasValue)
                {
                    myRow["OurDoDate"] = Convert.ToDBObject(((DateTime)value).Date);
                }
                else
                {
                    myRow["OurDoDate"] = DBNull.Value;
                }
            }
        }
        #endregion //property

       
    }
    #endregion // class PartialTransferDetailForIVNCS

    #region class InvoicePartialTransferDetail
    /// <summary>
    /// Target type IV. Init fills AccNo from SalesCode, and Transferable is active for this type.
    /// </summary>
    public class InvoicePartialTransferDetail : PartialTransferDetailForIVNCS
    {
        #region constructor
        internal InvoicePartialTransferDetail(DataTable masterTable, DataRow detailRow, DBSetting dbSetting, bool transferMaster)
            : base(masterTable, detailRow, DocType.IV, dbSetting, transferMaster)
        {
        }
        #endregion //constructor

        #region static method
        public static InvoicePartialTransferDetail Create(DataTable masterTable,
            DataRow detailRow,
            DBSetting dbSetting,
            bool transferMaster)
        {
            return new InvoicePartialTransferDetail(masterTable, detailRow, dbSetting, transferMaster);
        }
        #endregion //static method
    }
    #endregion // class InvoicePartialTransferDetail

    #region class CashSalePartialTransferDetail
    /// <summary>
    /// Target type CS. Init fills AccNo from CashSalesCode; Transferable always reads false and is
    /// never written.
    /// </summary>
    public class CashSalePartialTransferDetail : PartialTransferDetailForIVNCS
    {
        #region constructor
        internal CashSalePartialTransferDetail(DataTable masterTable, DataRow detailRow, DBSetting dbSetting, bool transferMaster)
   : base(masterTable, detailRow, DocType.CS, dbSetting, transferMaster)
        {
        }
        #endregion //constructor

        #region static method
        public static CashSalePartialTransferDetail Create(DataTable masterTable,
            DataRow detailRow,
            DBSetting dbSetting,
            bool transferMaster)
        {
            return new CashSalePartialTransferDetail(masterTable, detailRow, dbSetting, transferMaster);
        }
        #endregion //static method
    }
    #endregion // class CashSalePartialTransferDetail

    #region class CreditNotePartialTransferDetail
    /// <summary>
    /// Target type CN. It derives straight from the base, so it has no PO or delivery properties;
    /// Init fills AccNo from SalesReturnCode.
    /// </summary>
    public class CreditNotePartialTransferDetail : GeneralSalesPartialTransferDetail
    {
        #region constructor
        internal CreditNotePartialTransferDetail(DataTable masterTable, DataRow detailRow, DBSetting dbSetting, bool transferMaster)
            : base(masterTable, detailRow, DocType.CN, dbSetting, transferMaster)
        {
        }
        #endregion //constructor

        #region static method
        public static CreditNotePartialTransferDetail Create(DataTable masterTable,
            DataRow detailRow,
            DBSetting dbSetting,
            bool transferMaster)
        {
            return new CreditNotePartialTransferDetail(masterTable, detailRow, dbSetting, transferMaster);
        }
        #endregion //static method

        #region property
        public DBString BatchNo { get { return Convert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = Convert.ToDBObject(value); } }
        public DBString AccNo { get { return Convert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = Convert.ToDBObject(value); } }

        #endregion //property
    }
    #endregion // class CreditNotePartialTransferDetail

    #region class DeliveryReturnPartialTransferDetail
    /// <summary>
    /// Target type DR. Init sets no AccNo for this type, and the class exposes none.
    /// </summary>
    public class DeliveryReturnPartialTransferDetail : GeneralSalesPartialTransferDetail
    {
        #region constructor
        internal DeliveryReturnPartialTransferDetail(DataTable masterTable, DataRow detailRow, DBSetting dbSetting, bool transferMaster)
  : base(masterTable, detailRow, DocType.DR, dbSetting, transferMaster)
        {
        }
        #endregion //constructor

        #region static method
        public static DeliveryReturnPartialTransferDetail Create(DataTable masterTable,
            DataRow detailRow,
            DBSetting dbSetting,
            bool transferMaster)
        {
            return new DeliveryReturnPartialTransferDetail(masterTable, detailRow, dbSetting, transferMaster);
        }
        #endregion //static method

        #region property
        public DBString BatchNo { get { return Convert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = Convert.ToDBObject(value); } }

        public DBDateTime DeliveryDate
        {
            get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
                if (((DBDateTime)value).HasValue)
                {
                    myRow["DeliveryDate"] = Convert.ToDBObject(((DateTime)value).Date);
                }
                else
                {
                    myRow["DeliveryDate"] = DBNull.Value;
                }
            }
        }

        public DBString EstimatedDeliveryDate { get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); } set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); } }

        #endregion //property
    }
    #endregion // class DeliveryReturnPartialTransferDetail

    #region class CancelSOPartialTransferDetail
    /// <summary>
    /// Target type XS. It carries the PO and delivery columns, but Transferable always reads false
    /// for it.
    /// </summary>
    public class CancelSOPartialTransferDetail : PartialTransferDetailWithYourPOInfo
    {
        #region constructor
        internal CancelSOPartialTransferDetail(DataTable masterTable, DataRow detailRow, DBSetting dbSetting, bool transferMaster)
   : base(masterTable, detailRow, DocType.XS, dbSetting, transferMaster)
        {
        }
        #endregion //constructor


        #region static method
        public static CancelSOPartialTransferDetail Create(DataTable masterTable,
            DataRow detailRow,
            DBSetting dbSetting,
            bool transferMaster)
        {
            return new CancelSOPartialTransferDetail(masterTable, detailRow, dbSetting, transferMaster);
        }
        #endregion //static method

    }
    #endregion // class CancelSOPartialTransferDetail
}
