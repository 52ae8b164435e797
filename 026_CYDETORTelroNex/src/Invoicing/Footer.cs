/*
 * Loads invoice footer settings from the Footer table. CreateFooter is the factory: it picks the
 * SQL subclass and hands it the database settings that every query here uses. LoadSalesFooter and
 * LoadPurchaseFooter turn a number into a stored name such as "Sales Footer 2" and pass it to the
 * virtual LoadFooter, which fills the single set of scalar fields behind Caption, Formula and the
 * rest. LoadAllFooter instead reads the whole table and keeps each of the six named footers as its
 * own FooterRecord in two three-slot arrays. Both load methods do nothing in the base class, so
 * only a FooterSQL instance ever fills any value.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    public class Footer
    {
        #region Protected Methods Variable Declaration

        /// <summary>
        /// Set by CreateFooter right after construction, and used by every query in FooterSQL.
        /// </summary>
        protected DBSetting myDBSetting;
        protected string myCaption;
        protected bool myAddToNetTotal;
        protected string myFormula;
        protected bool myPostToGL;
        protected string myTaxType;
        protected string myAccNo;
        protected bool myEnable;
        /// <summary>
        /// The Param fields describe a parameter attached to the footer: its caption, whether it is
        /// shown, its decimals, its default and whether it is taken as a percent.
        /// </summary>
        protected string myParamCaption;
        protected bool myParamVisible;
        protected int myParamDecimal;
        protected decimal myParamDefaultValue;
        protected bool myParamFromPercent;
        protected bool myAddToAnalysisNetTotal;
        protected bool myIsCalcBonusPoint;
        /// <summary>
        /// Slots 0 to 2 hold Sales Footer 1 to 3. A slot stays null until LoadAllFooter finds a row
        /// with the matching name.
        /// </summary>
        protected FooterRecord[] mySalesFooter;
        protected FooterRecord[] myPurchaseFooter;

        #endregion

        #region Constructor

        internal Footer()
        {
            // Both arrays always have exactly three slots, matching the three numbered footers,
            // and all start null.
            this.mySalesFooter = new FooterRecord[3];
            this.myPurchaseFooter = new FooterRecord[3];
        }

        #endregion

        #region Properties

        /// <summary>
        /// Caption and the scalar properties after it reflect the most recent LoadSalesFooter or
        /// LoadPurchaseFooter call. Before any call they hold field defaults: null strings, false
        /// and zero.
        /// </summary>
        public string Caption
        {
            get
            {
                return myCaption;
            }
        }

        public bool AddToNetTotal
        {
            get
            {
                return myAddToNetTotal;
            }
        }

        public bool AddToAnalysisNetTotal
        {
            get
            {
                return myAddToAnalysisNetTotal;
            }
        }

        public bool IsCalcBonusPoint
        {
            get
            {
                return myIsCalcBonusPoint;
            }
        }
        
        public string Formula
        {
            get
            {
                return myFormula;
            }
        }

        public string TaxType
        {
            get
            {
                return myTaxType;
            }
        }

        public bool PostToGL
        {
            get
            {
                return myPostToGL;
            }
        }

        public string AccNo
        {
            get
            {
                return myAccNo;
            }
        }

        public bool Enable
        {
            get
            {
                return myEnable;
            }
        }

        public string ParamCaption
        {
            get
            {
                return myParamCaption;
            }
        }

        public bool ParamVisible
        {
            get
            {
                return myParamVisible;
            }
        }

        public int ParamDecimal
        {
            get
            {
                return myParamDecimal;
            }
        }

        public decimal ParamDefaultValue
        {
            get
            {
                return myParamDefaultValue;
            }
        }

        public bool ParamFromPercent
        {
            get
            {
                return myParamFromPercent;
            }
        }

        /// <summary>
        /// SalesFooter1 to 3 and PurchaseFooter1 to 3 read fixed slots that only LoadAllFooter
        /// fills. They return null for a footer that was never loaded or has no row.
        /// </summary>
        public FooterRecord SalesFooter1
        {
            get
            {
                return mySalesFooter[0];
            }
        }

        public FooterRecord SalesFooter2
        {
            get
            {
                return mySalesFooter[1];
            }
        }

        public FooterRecord SalesFooter3
        {
            get
            {
                return mySalesFooter[2];
            }
        }

        public FooterRecord PurchaseFooter1
        {
            get
            {
                return myPurchaseFooter[0];
            }
        }

        public FooterRecord PurchaseFooter2
        {
            get
            {
                return myPurchaseFooter[1];
            }
        }

        public FooterRecord PurchaseFooter3
        {
            get
            {
                return myPurchaseFooter[2];
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The index is 1-based to match the stored names. For example, 2 returns slot 1 (Sales
        /// Footer 2), while 0 or 4 throws ArgumentException with a localized message. A valid index
        /// can still return null if LoadAllFooter has not filled that slot.
        /// </summary>
        public FooterRecord GetSalesFooter(int footerIndex)
        {
            if (footerIndex < 1 || footerIndex > 3)
                throw new ArgumentException(Localizer.GetString(InvoicingStringId.ErrorMessage_FooterIndex));

            return mySalesFooter[footerIndex - 1];
        }

        /// <summary>
        /// Same 1-based rule and range check as GetSalesFooter, applied to the purchase slots.
        /// </summary>
        public FooterRecord GetPurchaseFooter(int footerIndex)
        {
            if (footerIndex < 1 || footerIndex > 3)
                throw new ArgumentException(Localizer.GetString(InvoicingStringId.ErrorMessage_FooterIndex));

            return myPurchaseFooter[footerIndex - 1];
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only DBServerType.SQL produces an instance (FooterSQL). For any other server type, the
        /// settings object's ThrowServerTypeNotSupportedException is called.
        /// </summary>
        public static Footer CreateFooter(DBSetting dbSetting)
        {
            #region Local Methods Variable Declaration

            Footer aFooter = null;

            #endregion

            if (dbSetting.ServerType == DBServerType.SQL)
                aFooter = new FooterSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            // The constructor takes no arguments, so the settings are assigned here. Both load
            // methods of FooterSQL query through them.
            aFooter.myDBSetting = dbSetting;
            return aFooter;
        }

        /// <summary>
        /// Empty here. FooterSQL overrides it to fill the scalar fields from the row with the given
        /// name.
        /// </summary>
        protected virtual void LoadFooter(string footerName)
        {
        }

        /// <summary>
        /// Empty here. FooterSQL overrides it to fill the six FooterRecord slots.
        /// </summary>
        public virtual void LoadAllFooter()
        {
        }

        #region SalesFooter

        /// <summary>The three footers of a document, numbered as their stored names are.</summary>
        public enum FooterType
        {
            Footer1 = 1,
            Footer2 = 2,
            Footer3 = 3
        }

        /// <summary>The sales profit calculator's form: loads Sales Footer 1, 2 or 3.</summary>
        public void LoadSalesFooter(FooterType footer)
        {
            // The cast passes the enum's number on, so FooterType.Footer3 ends up asking for the
            // row named "Sales Footer 3".
            LoadSalesFooter((int)footer);
        }

        public void LoadSalesFooter(int index)
        {
            // The index is not range-checked. For example, 3 gives "Sales Footer 3", while 7 gives
            // a name that FooterSQL will not find, which resets every scalar field to its default.
            LoadFooter("Sales Footer " + index.ToString());
        }

        #endregion

        #region PurchaseFooter

        public void LoadPurchaseFooter(int index)
        {
            // Builds "Purchase Footer N" the same way, with no range check, and loads it into the
            // same scalar fields a sales load would use.
            LoadFooter("Purchase Footer " + index.ToString());
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Database implementation returned by CreateFooter for SQL server settings. It reads the
    /// Footer table through myDBSetting.
    /// </summary>
    public class FooterSQL : Footer
    {
        #region Public Methods

        public override void LoadAllFooter()
        {
            #region Local Methods Variable Declaration

            // Fetches every row of the Footer table in one query, rather than one query per footer
            // as LoadFooter does.
            DataTable dt = myDBSetting.GetDataTable("SELECT * FROM Footer", false);

            #endregion

            // A null table leaves all six slots as they were, including records from an earlier
            // call.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Names are compared case-insensitively, so a row named "sales footer 1" also
                    // fills slot 0. Rows that match none of the six names are skipped. If two rows
                    // share a name, the later row replaces the earlier record.
                    if (string.Compare(dr["FooterName"].ToString(), "Sales Footer 1", true) == 0)
                    {
                        mySalesFooter[0] = new FooterRecord(dr);
                    }
                    else if (string.Compare(dr["FooterName"].ToString(), "Sales Footer 2", true) == 0)
                    {
                        mySalesFooter[1] = new FooterRecord(dr);
                    }
                    else if (string.Compare(dr["FooterName"].ToString(), "Sales Footer 3", true) == 0)
                    {
                        mySalesFooter[2] = new FooterRecord(dr);
                    }
                    else if (string.Compare(dr["FooterName"].ToString(), "Purchase Footer 1", true) == 0)
                    {
                        myPurchaseFooter[0] = new FooterRecord(dr);
                    }
                    else if (string.Compare(dr["FooterName"].ToString(), "Purchase Footer 2", true) == 0)
                    {
                        myPurchaseFooter[1] = new FooterRecord(dr);
                    }
                    else if (string.Compare(dr["FooterName"].ToString(), "Purchase Footer 3", true) == 0)
                    {
                        myPurchaseFooter[2] = new FooterRecord(dr);
                    }
                }
            }
        }

        protected override void LoadFooter(string footerName)
        {
            #region Local Methods Variable Declaration

            // Takes the first row whose FooterName equals the given name, passed as the value of
            // the ? placeholder. If no row matches, the result is null and the reset branch below
            // runs.
            DataRow dr = myDBSetting.GetFirstDataRow("SELECT * FROM Footer WHERE FooterName=?", footerName);

            #endregion

            if (dr != null)
            {
                // Copies the row into the scalar fields. The set of columns matches
                // FooterRecord's, except AddToCalculateExtraDiscountAmount, which Footer does not
                // keep.
                myCaption = dr["Caption"].ToString();
                myAddToNetTotal = CYDETOR.Data.Convert.TextToBoolean(dr["AddToNetTotal"]);
                myFormula = dr["Formula"].ToString();
                myTaxType = dr["TaxType"].ToString();
                myPostToGL = CYDETOR.Data.Convert.TextToBoolean(dr["PostToGL"].ToString());
                myAccNo = dr["AccNo"].ToString();
                myEnable = CYDETOR.Data.Convert.TextToBoolean(dr["Enable"].ToString());
                myParamCaption = dr["ParamCaption"].ToString();
                myParamVisible = CYDETOR.Data.Convert.TextToBoolean(dr["ParamVisible"].ToString());
                // ParamDecimal and ParamDefaultValue go through the library's numeric converters,
                // while the flags use TextToBoolean.
                myParamDecimal = CYDETOR.Data.Convert.ToInt32(dr["ParamDecimal"]);
                myParamDefaultValue = CYDETOR.Data.Convert.ToDecimal(dr["ParamDefaultValue"]);
                myParamFromPercent = CYDETOR.Data.Convert.TextToBoolean(dr["ParamFromPercent"]);
                myAddToAnalysisNetTotal = CYDETOR.Data.Convert.TextToBoolean(dr["AddToAnalysisNetTotal"]);
                myIsCalcBonusPoint = CYDETOR.Data.Convert.TextToBoolean(dr["IsCalcBonusPoint"]);
            }
            else
            {
                // With no matching row every field is reset. This keeps values from a footer
                // loaded earlier from surviving a lookup that found nothing.
                myCaption = "";
                myAddToNetTotal = false;
                myFormula = "";
                myTaxType = "";
                myPostToGL = false;
                myAccNo = "";
                myEnable = false;
                myParamCaption = "";
                myParamVisible = false;
                myParamDecimal = 0;
                myParamDefaultValue = 0M;
                myParamFromPercent = false;
                myAddToAnalysisNetTotal = false;
                myIsCalcBonusPoint = false;
            }
        }

        #endregion
    }

    /// <summary>
    /// A snapshot of one Footer row with read-only properties, built by LoadAllFooter for each
    /// named footer. Unlike Footer, it also carries AddToCalculateExtraDiscountAmount.
    /// </summary>
    public class FooterRecord
    {
        #region Methods Variable Declaration

        private string myCaption;
        private bool myAddToNetTotal;
        private string myFormula;
        private bool myPostToGL;
        private string myTaxType;
        private string myAccNo;
        private bool myEnable;
        private string myParamCaption;
        private bool myParamVisible;
        private int myParamDecimal;
        private decimal myParamDefaultValue;
        private bool myParamFromPercent;
        private bool myAddToAnalysisNetTotal;
        private bool myAddToCalculateExtraDiscountAmount;
        private bool myIsCalcBonusPoint;

        #endregion

        #region Constructor
        
        /// <summary>
        /// Reads the same columns as FooterSQL.LoadFooter, plus AddToCalculateExtraDiscountAmount,
        /// so the row must contain that column too.
        /// </summary>
        public FooterRecord(DataRow r)
        {
            // A null row yields a record with all defaults (empty strings, false and zero) instead
            // of throwing.
            if (r != null)
            {
                myCaption = r["Caption"].ToString();
                myAddToNetTotal = CYDETOR.Data.Convert.TextToBoolean(r["AddToNetTotal"]);
                myFormula = r["Formula"].ToString();
                myTaxType = r["TaxType"].ToString();
                myPostToGL = CYDETOR.Data.Convert.TextToBoolean(r["PostToGL"].ToString());
                myAccNo = r["AccNo"].ToString();
                myEnable =  CYDETOR.Data.Convert.TextToBoolean(r["Enable"].ToString());
                myParamCaption = r["ParamCaption"].ToString();
                myParamVisible = CYDETOR.Data.Convert.TextToBoolean(r["ParamVisible"].ToString());
                myParamDecimal = CYDETOR.Data.Convert.ToInt32(r["ParamDecimal"]);
                myParamDefaultValue = CYDETOR.Data.Convert.ToDecimal(r["ParamDefaultValue"]);
                myParamFromPercent = CYDETOR.Data.Convert.TextToBoolean(r["ParamFromPercent"]);
                myAddToAnalysisNetTotal = CYDETOR.Data.Convert.TextToBoolean(r["AddToAnalysisNetTotal"]);
                myAddToCalculateExtraDiscountAmount = CYDETOR.Data.Convert.TextToBoolean(r["AddToCalculateExtraDiscountAmount"]);
                myIsCalcBonusPoint = CYDETOR.Data.Convert.TextToBoolean(r["IsCalcBonusPoint"]);
            }    
            else
            {
                // Strings become empty rather than null here, so callers can read Caption or
                // Formula without a null check.
                myCaption = "";
                myAddToNetTotal=false;
                myFormula = "";
                myTaxType = "";
                myPostToGL = false;
                myAccNo = "";
                myEnable = false;
                myParamCaption = "";
                myParamVisible = false;
                myParamDecimal = 0;
                myParamDefaultValue = 0M;
                myParamFromPercent = false;
                myAddToAnalysisNetTotal = false;
                myAddToCalculateExtraDiscountAmount = false;
                myIsCalcBonusPoint = false;
            }
        }

        #endregion

        #region Properties

        public string Caption
        {
            get
            {
                return myCaption;
            }
        }

        public bool AddToNetTotal
        {
            get
            {
                return myAddToNetTotal;
            }
        }

        public bool AddToAnalysisNetTotal
        {
            get
            {
                return myAddToAnalysisNetTotal;
            }
        }

        /// <summary>
        /// Only FooterRecord exposes this flag. Code that needs it has to go through the
        /// SalesFooter or PurchaseFooter slots, not the scalar properties of Footer.
        /// </summary>
        public bool AddToCalculateExtraDiscountAmount
        {
            get
            {
                return myAddToCalculateExtraDiscountAmount;
            }
        }

        public bool IsCalcBonusPoint
        {
            get
            {
                return myIsCalcBonusPoint;
            }
        }
        
        public string Formula
        {
            get
            {
                return myFormula;
            }
        }

        public string TaxType
        {
            get
            {
                return myTaxType;
            }
        }

        public bool PostToGL
        {
            get
            {
                return myPostToGL;
            }
        }

        public string AccNo
        {
            get
            {
                return myAccNo;
            }
        }

        public bool Enable
        {
            get
            {
                return myEnable;
            }
        }

        public string ParamCaption
        {
            get
            {
                return myParamCaption;
            }
        }

        public bool ParamVisible
        {
            get
            {
                return myParamVisible;
            }
        }

        /// <summary>
        /// ParamDecimal and ParamDefaultValue are 0 when the record was built from a null row.
        /// </summary>
        public int ParamDecimal
        {
            get
            {
                return myParamDecimal;
            }
        }

        public decimal ParamDefaultValue
        {
            get
            {
                return myParamDefaultValue;
            }
        }

        public bool ParamFromPercent
        {
            get
            {
                return myParamFromPercent;
            }
        }

        #endregion
    }
}
