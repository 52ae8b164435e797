/*
 * Builds a master-detail DataSet for a top or bottom sales ranking. Create is the only public way
 * to get an instance: it builds the SQL subclass for SQL servers, throws for any other server
 * type, and then records the DBSetting and whether the point-of-sales tables are installed.
 * Inquire copies the date editors and criteria into protected fields and runs one master query
 * chosen by ranking type. It then runs one detail query for each included document type and
 * relates the master Name column to a detail column that depends on the ranking type. The query
 * hooks here are empty, so every table comes from overrides, which can read the stored criteria
 * through the protected fields.
 */
using System;
using System.Data;

using CYDETOR.Data;

using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking
{
    public class TopBottomSalesRanking
    {
        #region Attributes

        /// <summary>
        /// Set by Create only after the object is built, so it is still unset inside a subclass
        /// constructor.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Replaced by a new DataSet on every Inquire call. The property returns the most recent
        /// one, or null before the first call.
        /// </summary>
        protected DataSet myDSTopBottomSalesRanking;

        /// <summary>
        /// Holds references to the editor controls, not copied dates, so a later read sees whatever
        /// the editors hold at that time.
        /// </summary>
        protected DateEdit myFromDate;
        protected DateEdit myToDate;

        /// <summary>
        /// Per-document switches copied from the criteria. Each one decides whether its detail
        /// query runs during Inquire.
        /// </summary>
        protected bool myIncludeIV;
        protected bool myIncludeCS;
        protected bool myIncludeCN;
        protected bool myIncludeDN;
        protected bool myIncludeOS;

        protected ListingSequenceOption mySequence;
        /// <summary>
        /// A criteria value of 0 is stored here as 1. Any other value is copied unchanged.
        /// </summary>
        protected int myNoOfRanking;
        protected RankingTypeOption myRankingType;
        protected ItemOption myItem;

        /// <summary>
        /// Read once in Create. It gates the point-of-sales detail queries, so IncludeOS has no
        /// effect while this is false.
        /// </summary>
        protected bool myIsPOSTableInstalled;

        #region Constants

        /// <summary>
        /// The relation step in Inquire looks up the tables by these names, so a query override
        /// must create its tables with these exact names.
        /// </summary>
        public const string TOPBOTTOMSALESRANKINGMASTERTABLENAME = "TopBottomSalesRankingMaster";
        public const string TOPBOTTOMSALESRANKINGDETAILTABLENAME = "TopBottomSalesRankingDetail";

        public const string POSDESC = "Point Of Sales";

        #endregion

        #endregion

        #region Properties

        public DataSet DsTopBottomSalesRanking { get { return this.myDSTopBottomSalesRanking; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Being protected, it can be called only from subclasses. Outside callers use Create,
        /// which also fills the DBSetting and POS fields.
        /// </summary>
        protected TopBottomSalesRanking()
        {
        }

        public static TopBottomSalesRanking Create(DBSetting aDBSetting)
        {
            TopBottomSalesRanking result;

            // Only SQL servers are handled. Any other server type throws ArgumentException before
            // any field is set.
            if (aDBSetting.ServerType == DBServerType.SQL)
            {
                result = new TopBottomSalesRankingSQL();
            }
            else
            {
                throw new ArgumentException(string.Format("Server type: {0} not supported.", aDBSetting.ServerType));
            }

            result.myDBSetting = aDBSetting;
            // This is computed once per instance, so a later change to the POS setup is not seen
            // by an existing instance.
            result.myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(aDBSetting);
            return result;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The ranking type picks the master query, the detail family and the relation's child
        /// column. Customer-side rankings use the document detail queries and item rankings use the
        /// item detail queries. For example, SalesAgent with only IV and CN included runs the sales
        /// agent master query, then the IV and CN detail queries, then relates master Name to
        /// detail SalesAgent. A value that matches none of the seven branches leaves the new
        /// DataSet empty.
        /// </summary>
        public void Inquire(DateEdit fromDate, DateEdit toDate, TopBottomSalesRankingFormCriteria criteria)
        {                 
            // A fresh DataSet on each call drops the tables and relation from any earlier inquiry,
            // so the relation is not added a second time to the same set.
            this.myDSTopBottomSalesRanking = new DataSet("TopBottomSalesRanking");

            this.myFromDate = fromDate;
            this.myToDate = toDate;

            this.myIncludeIV = criteria.IncludeIV;
            this.myIncludeCS = criteria.IncludeCS;
            this.myIncludeCN = criteria.IncludeCN;
            this.myIncludeDN = criteria.IncludeDN;
            this.myIncludeOS = criteria.IncludeOS;

            this.mySequence = criteria.Sequence;
            // A ranking count of 0 is treated as 1, so at least one entry is requested. Negative
            // values pass through unchanged.
            if (criteria.NoOfRanking == 0)
                this.myNoOfRanking = 1;
            else
                this.myNoOfRanking = criteria.NoOfRanking;
            // RankingType drives the branch chain below. Item is only stored here, where overrides
            // can read it.
            this.myRankingType = criteria.RankingType;
            this.myItem = criteria.Item;

            // Order matters in every branch: the master query runs first, then detail queries in
            // IV, CS, DN, CN, OS order, and the relation is added last, once both tables exist.
            if (this.myRankingType == RankingTypeOption.Debtor)
            {
                this.QueryTopBottomSalesRankingByDebtor();
                if (this.myIncludeIV)
                    this.QueryTopBottomSalesRankingIVDetail();
                if (this.myIncludeCS)
                    this.QueryTopBottomSalesRankingCSDetail();
                if (this.myIncludeDN)
                    this.QueryTopBottomSalesRankingDNDetail();
                if (this.myIncludeCN)
                    this.QueryTopBottomSalesRankingCNDetail();                
                // The OS detail runs only when the POS tables are installed and OS is included.
                // IncludeOS alone is not enough.
                if (this.myIsPOSTableInstalled)
                {
                    if (this.myIncludeOS)
                        this.QueryTopBottomSalesRankingOSDetail();
                }

                // Detail rows nest under a master row only when their DebtorCode value equals that
                // row's Name value.
                DataColumn parentColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn childColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGDETAILTABLENAME].Columns["DebtorCode"];                

                // Passing false creates the relation without unique or foreign key constraints.
                // Repeated master names, or detail rows with no matching master, therefore raise
                // no constraint error.
                this.myDSTopBottomSalesRanking.Relations.Add("MasterDetailRelation", parentColumn, childColumn, false);
            }
            else if (this.myRankingType == RankingTypeOption.SalesAgent)
            {
                this.QueryTopBottomSalesRankingBySalesAgent();
                if (this.myIncludeIV) 
                    this.QueryTopBottomSalesRankingIVDetail();
                if (this.myIncludeCS)
                    this.QueryTopBottomSalesRankingCSDetail();
                if (this.myIncludeDN)
                    this.QueryTopBottomSalesRankingDNDetail();
                if (this.myIncludeCN)
                    this.QueryTopBottomSalesRankingCNDetail();                
                if (this.myIsPOSTableInstalled)
                {
                    if (this.myIncludeOS)
                        this.QueryTopBottomSalesRankingOSDetail();
                }

                DataColumn parentColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn childColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGDETAILTABLENAME].Columns["SalesAgent"];

                this.myDSTopBottomSalesRanking.Relations.Add("MasterDetailRelation", parentColumn, childColumn, false);
            }
            else if (this.myRankingType == RankingTypeOption.Area)
            {
                this.QueryTopBottomSalesRankingByArea();
                if (this.myIncludeIV)
                    this.QueryTopBottomSalesRankingIVDetail();
                if (this.myIncludeCS)
                    this.QueryTopBottomSalesRankingCSDetail();
                if (this.myIncludeDN)
                    this.QueryTopBottomSalesRankingDNDetail();
                if (this.myIncludeCN)
                    this.QueryTopBottomSalesRankingCNDetail();                
                if (this.myIsPOSTableInstalled)
                {
                    if (this.myIncludeOS)
                        this.QueryTopBottomSalesRankingOSDetail();
                }

                DataColumn parentColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn childColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGDETAILTABLENAME].Columns["DebtorAreaCode"];

                this.myDSTopBottomSalesRanking.Relations.Add("MasterDetailRelation", parentColumn, childColumn, false);
            }
            else if (this.myRankingType == RankingTypeOption.DebtorType)
            {
                this.QueryTopBottomSalesRankingByDebtorType();
                if (this.myIncludeIV) 
                    this.QueryTopBottomSalesRankingIVDetail();
                if (this.myIncludeCS)
                    this.QueryTopBottomSalesRankingCSDetail();
                if (this.myIncludeDN)
                    this.QueryTopBottomSalesRankingDNDetail();
                if (this.myIncludeCN)
                    this.QueryTopBottomSalesRankingCNDetail();                
                if (this.myIsPOSTableInstalled)
                {
                    if (this.myIncludeOS)
                        this.QueryTopBottomSalesRankingOSDetail();
                }

                DataColumn parentColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn childColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGDETAILTABLENAME].Columns["DebtorType"];

                this.myDSTopBottomSalesRanking.Relations.Add("MasterDetailRelation", parentColumn, childColumn, false);
            }
            else if (this.myRankingType == RankingTypeOption.ItemGroup)
            {
                // Item rankings switch to the item-level detail queries but keep the same document
                // order and the same POS gate.
                this.QueryTopBottomSalesRankingByItemGroup();
                if (this.myIncludeIV)
                    this.QueryTopBottomSalesRankingIVItemDetail();
                if (this.myIncludeCS)
                    this.QueryTopBottomSalesRankingCSItemDetail();
                if (this.myIncludeDN)
                    this.QueryTopBottomSalesRankingDNItemDetail();
                if (this.myIncludeCN)
                    this.QueryTopBottomSalesRankingCNItemDetail();                
                if (this.myIsPOSTableInstalled)
                {
                    if (this.myIncludeOS)
                        this.QueryTopBottomSalesRankingOSItemDetail();
                }

                DataColumn parentColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGMASTERTABLENAME].Columns["Name"];
                // In this branch the child column is ItemGroup, so the item detail tables must
                // carry an ItemGroup column whose values match the master Name values.
                DataColumn childColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGDETAILTABLENAME].Columns["ItemGroup"];

                this.myDSTopBottomSalesRanking.Relations.Add("MasterDetailRelation", parentColumn, childColumn, false);
            }
            else if (this.myRankingType == RankingTypeOption.ItemType)
            {
                this.QueryTopBottomSalesRankingByItemType();
                if (this.myIncludeIV) 
                    this.QueryTopBottomSalesRankingIVItemDetail();
                if (this.myIncludeCS)
                    this.QueryTopBottomSalesRankingCSItemDetail();
                if (this.myIncludeDN)
                    this.QueryTopBottomSalesRankingDNItemDetail();
                if (this.myIncludeCN)
                    this.QueryTopBottomSalesRankingCNItemDetail();                
                if (this.myIsPOSTableInstalled)
                {
                    if (this.myIncludeOS)
                        this.QueryTopBottomSalesRankingOSItemDetail();
                }

                DataColumn parentColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn childColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGDETAILTABLENAME].Columns["ItemType"];

                this.myDSTopBottomSalesRanking.Relations.Add("MasterDetailRelation", parentColumn, childColumn, false);
            }
            else if (this.myRankingType == RankingTypeOption.ItemCode)
            {
                this.QueryTopBottomSalesRankingByItemCode();
                if (this.myIncludeIV)
                    this.QueryTopBottomSalesRankingIVItemDetail();
                if (this.myIncludeCS)
                    this.QueryTopBottomSalesRankingCSItemDetail();
                if (this.myIncludeDN)
                    this.QueryTopBottomSalesRankingDNItemDetail();
                if (this.myIncludeCN)
                    this.QueryTopBottomSalesRankingCNItemDetail();
                if (this.myIsPOSTableInstalled)
                {
                    if (this.myIncludeOS)
                        this.QueryTopBottomSalesRankingOSItemDetail();
                }

                DataColumn parentColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn childColumn = this.myDSTopBottomSalesRanking.Tables[TOPBOTTOMSALESRANKINGDETAILTABLENAME].Columns["ItemCode"];

                this.myDSTopBottomSalesRanking.Relations.Add("MasterDetailRelation", parentColumn, childColumn, false);
            }
        }

        #region Overridables
        /// <summary>
        /// The base body does nothing. Each hook runs only after Inquire has stored all the
        /// criteria fields, so overrides can rely on them being set.
        /// </summary>
        protected virtual void QueryTopBottomSalesRankingByDebtor()
        {
        }

        protected virtual void QueryTopBottomSalesRankingIVDetail()
        {
        }

        protected virtual void QueryTopBottomSalesRankingCSDetail()
        {
        }

        protected virtual void QueryTopBottomSalesRankingDNDetail()
        {
        }

        protected virtual void QueryTopBottomSalesRankingCNDetail()
        {
        }

        protected virtual void QueryTopBottomSalesRankingOSDetail()
        {
        }

        protected virtual void QueryTopBottomSalesRankingBySalesAgent()
        {
        }

        protected virtual void QueryTopBottomSalesRankingByArea()
        {
        }

        protected virtual void QueryTopBottomSalesRankingByDebtorType()
        {
        }

        protected virtual void QueryTopBottomSalesRankingByItemGroup()
        {
        }

        protected virtual void QueryTopBottomSalesRankingByItemType()
        {
        }

        protected virtual void QueryTopBottomSalesRankingByItemCode()
        { 
        
        }

        /// <summary>
        /// The item detail hooks serve the three item ranking branches of Inquire. The plain detail
        /// hooks serve the four customer-side branches.
        /// </summary>
        protected virtual void QueryTopBottomSalesRankingOSItemDetail()
        { 
        
        }

        protected virtual void QueryTopBottomSalesRankingIVItemDetail()
        {

        }

        protected virtual void QueryTopBottomSalesRankingCSItemDetail()
        {

        }

        protected virtual void QueryTopBottomSalesRankingDNItemDetail()
        {

        }

        protected virtual void QueryTopBottomSalesRankingCNItemDetail()
        {

        }

        #endregion

        #endregion
    }
}
