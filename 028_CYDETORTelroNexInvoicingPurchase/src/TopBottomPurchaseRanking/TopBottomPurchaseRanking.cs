/*
 * Runs a top or bottom purchase ranking query and packages the result as a master table of ranked
 * names linked to a detail table. Create picks the database-specific subclass and attaches the
 * connection settings. Inquire then stores every parameter in protected fields and runs one master
 * query chosen by the ranking type. It follows that with the CP, PI and PR detail hooks enabled by
 * the flags, and finally relates master Name to the detail column that holds the ranked key. The
 * base query hooks are empty, so an overriding subclass does the querying and reads the stored
 * fields.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.TopBottomPurchaseRanking
{
    public class TopBottomPurchaseRanking
    {
        /// <summary>
        /// Set by Create after construction and not changed afterwards by this class.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Replaced with a new DataSet on every Inquire call, so tables and the relation name from
        /// an earlier run never clash with the new ones.
        /// </summary>
        protected DataSet myDSTopBottomPurchaseRanking;

        /// <summary>
        /// Held as the editor controls the caller passed in, not as copied date values, so later
        /// changes to those editors are visible here.
        /// </summary>
        protected DateEdit myFromDate;
        protected DateEdit myToDate;
        /// <summary>
        /// These flags decide which of the CP, PI and PR detail hooks Inquire calls.
        /// </summary>
        protected bool myIncludeCP;
        protected bool myIncludePI;
        protected bool myIncludePR;
        /// <summary>
        /// The base class only dispatches on the ranking type and flags. The ranking count,
        /// sequence and item option are stored for overriding query code to read.
        /// </summary>
        protected int myNoOfRanking;
        protected ListingSequenceOption mySequence;
        protected RankingTypeOption myRankingType;
        protected ItemOption myItem;

        /// <summary>
        /// The query hooks must add tables with these names. Inquire and the form helper look them
        /// up by these names.
        /// </summary>
        public const string TOPBOTTOMPURCHASERANKINGMASTERTABLENAME = "TopBottomPurchaseRankingMaster";
        public const string TOPBOTTOMPURCHASERANKINGDETAILTABLENAME = "TopBottomPurchaseRankingDetail";

        /// <summary>
        /// Null until Inquire has run at least once.
        /// </summary>
        public DataSet DSTopBottomPurchaseRanking { get { return myDSTopBottomPurchaseRanking; } }

        /// <summary>
        /// Protected so that instances come only from Create or from a subclass.
        /// </summary>
        protected TopBottomPurchaseRanking()
        {
        }

        /// <summary>
        /// Only SQL servers are accepted. Any other server type throws ArgumentException before an
        /// instance exists.
        /// </summary>
        public static TopBottomPurchaseRanking Create(DBSetting dbSetting)
        {
            TopBottomPurchaseRanking instance;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                instance = new TopBottomPurchaseRankingSQL();
            }
            else
            {
                throw new ArgumentException(String.Format("Server type: {0} not supported.", dbSetting.ServerType));
            }
            // Assigned after construction, so a constructor cannot rely on these settings.
            instance.myDBSetting = dbSetting;
            return instance;
        }

        /// <summary>
        /// Each call discards the previous result. For example, with RankingType Creditor and only
        /// IncludePI true, it runs the creditor master hook, then the PI detail hook, then links
        /// master Name to detail CreditorCode.
        /// </summary>
        public void Inquire(DateEdit fromDate, DateEdit toDate, 
                             bool IncludeCP, bool IncludePI, bool IncludePR,
                            int noOfRanking, ListingSequenceOption sequence, RankingTypeOption rankingType, ItemOption item)
        {
            myDSTopBottomPurchaseRanking = new DataSet("TopBottomPurchaseRanking");
            myFromDate = fromDate;
            myToDate = toDate;
            myIncludeCP = IncludeCP;
            myIncludePI = IncludePI;
            myIncludePR = IncludePR;
            myNoOfRanking = noOfRanking;
            mySequence = sequence;
            myRankingType = rankingType;
            myItem = item;

            // The creditor, purchase agent, area and creditor type branches use the plain CP, PI
            // and PR detail hooks. The three item branches further down use the ItemDetail
            // variants instead.
            if (myRankingType == RankingTypeOption.Creditor)
            {
                QueryTopBottomPurchaseRankingByCreditor();

                if (myIncludeCP)
                {
                    QueryTopBottomPurchaseRankingCPDetail();
                }

                if (myIncludePI)
                {
                    QueryTopBottomPurchaseRankingPIDetail();
                }

                if (myIncludePR)
                {
                    QueryTopBottomPurchaseRankingPRDetail();
                }

                // Both named tables must exist by this point, because they are fetched by name.
                // The relation is added without constraints, so master Name need not be unique and
                // detail rows with no matching master are kept.
                DataColumn masterKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn detailKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGDETAILTABLENAME].Columns["CreditorCode"];
                myDSTopBottomPurchaseRanking.Relations.Add("MasterDetailRelation", masterKey, detailKey, false);
            }
            else if (myRankingType == RankingTypeOption.PurchaseAgent)
            {
                QueryTopBottomPurchaseRankingByPurchaseAgent();

                if (myIncludeCP)
                {
                    QueryTopBottomPurchaseRankingCPDetail();
                }

                if (myIncludePI)
                {
                    QueryTopBottomPurchaseRankingPIDetail();
                }

                if (myIncludePR)
                {
                    QueryTopBottomPurchaseRankingPRDetail();
                }

                DataColumn masterKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn detailKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGDETAILTABLENAME].Columns["PurchaseAgent"];
                myDSTopBottomPurchaseRanking.Relations.Add("MasterDetailRelation", masterKey, detailKey, false);
            }
            else if (myRankingType == RankingTypeOption.Area)
            {
                QueryTopBottomPurchaseRankingByArea();

                if (myIncludeCP)
                {
                    QueryTopBottomPurchaseRankingCPDetail();
                }

                if (myIncludePI)
                {
                    QueryTopBottomPurchaseRankingPIDetail();
                }

                if (myIncludePR)
                {
                    QueryTopBottomPurchaseRankingPRDetail();
                }

                DataColumn masterKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGMASTERTABLENAME].Columns["Name"];
                // Area rankings link master Name to the detail CreditorAreaCode column.
                DataColumn detailKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGDETAILTABLENAME].Columns["CreditorAreaCode"];
                myDSTopBottomPurchaseRanking.Relations.Add("MasterDetailRelation", masterKey, detailKey, false);
            }
            else if (myRankingType == RankingTypeOption.CreditorType)
            {
                QueryTopBottomPurchaseRankingByCreditorType();

                if (myIncludeCP)
                {
                    QueryTopBottomPurchaseRankingCPDetail();
                }

                if (myIncludePI)
                {
                    QueryTopBottomPurchaseRankingPIDetail();
                }

                if (myIncludePR)
                {
                    QueryTopBottomPurchaseRankingPRDetail();
                }

                DataColumn masterKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn detailKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGDETAILTABLENAME].Columns["CreditorType"];
                myDSTopBottomPurchaseRanking.Relations.Add("MasterDetailRelation", masterKey, detailKey, false);
            }
            else if (myRankingType == RankingTypeOption.ItemGroup)
            {
                // Item rankings call the item-level detail hooks, because the relation below needs
                // an ItemGroup, ItemType or ItemCode column in the detail table.
                QueryTopBottomPurchaseRankingByItemGroup();

                if (myIncludeCP)
                {
                    QueryTopBottomPurchaseRankingCPItemDetail();
                }

                if (myIncludePI)
                {
                    QueryTopBottomPurchaseRankingPIItemDetail();

                }

                if (myIncludePR)
                {
                    QueryTopBottomPurchaseRankingPRItemDetail();

                }

                DataColumn masterKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn detailKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGDETAILTABLENAME].Columns["ItemGroup"];
                myDSTopBottomPurchaseRanking.Relations.Add("MasterDetailRelation", masterKey, detailKey, false);
            }
            else if (myRankingType == RankingTypeOption.ItemType)
            {
                QueryTopBottomPurchaseRankingByItemType();

                if (myIncludeCP)
                {
                    QueryTopBottomPurchaseRankingCPItemDetail();
                }

                if (myIncludePI)
                {
                    QueryTopBottomPurchaseRankingPIItemDetail();

                }

                if (myIncludePR)
                {
                    QueryTopBottomPurchaseRankingPRItemDetail();

                }

                DataColumn masterKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn detailKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGDETAILTABLENAME].Columns["ItemType"];
                myDSTopBottomPurchaseRanking.Relations.Add("MasterDetailRelation", masterKey, detailKey, false);
            }
            else if (myRankingType == RankingTypeOption.ItemCode)
            {
                // ItemCode is the last recognised type. Any other ranking type runs no hook and
                // leaves the new DataSet empty, with no relation.
                QueryTopBottomPurchaseRankingByItemCode();

                if (myIncludeCP)
                {
                    QueryTopBottomPurchaseRankingCPItemDetail();
                }

                if (myIncludePI)
                {
                    QueryTopBottomPurchaseRankingPIItemDetail();

                }

                if (myIncludePR)
                {
                    QueryTopBottomPurchaseRankingPRItemDetail();

                }

                DataColumn masterKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGMASTERTABLENAME].Columns["Name"];
                DataColumn detailKey = myDSTopBottomPurchaseRanking.Tables[TOPBOTTOMPURCHASERANKINGDETAILTABLENAME].Columns["ItemCode"];
                myDSTopBottomPurchaseRanking.Relations.Add("MasterDetailRelation", masterKey, detailKey, false);
            }
        }

        /// <summary>
        /// Each query hook does nothing here. A subclass overrides it to add the named master or
        /// detail table to the DataSet.
        /// </summary>
        protected virtual void QueryTopBottomPurchaseRankingByCreditor()
        {
        }

        /// <summary>
        /// The detail hooks run after the master hook, in CP, PI, PR order, and each runs only when
        /// its flag is set.
        /// </summary>
        protected virtual void QueryTopBottomPurchaseRankingCPDetail()
        {
        }

        protected virtual void QueryTopBottomPurchaseRankingPIDetail()
        {
        }

        protected virtual void QueryTopBottomPurchaseRankingPRDetail()
        {
        }

        protected virtual void QueryTopBottomPurchaseRankingByPurchaseAgent()
        {
        }

        protected virtual void QueryTopBottomPurchaseRankingByArea()
        {
        }

        protected virtual void QueryTopBottomPurchaseRankingByCreditorType()
        {
        }

        protected virtual void QueryTopBottomPurchaseRankingByItemGroup()
        {
        }

        protected virtual void QueryTopBottomPurchaseRankingByItemType()
        {
        }

        protected virtual void QueryTopBottomPurchaseRankingByItemCode()
        {
        }

        /// <summary>
        /// These are the item-level counterparts of the CP, PI and PR detail hooks, called in the
        /// same order for the three item ranking types.
        /// </summary>
        protected virtual void QueryTopBottomPurchaseRankingCPItemDetail()
        {
        }

        protected virtual void QueryTopBottomPurchaseRankingPIItemDetail()
        {
        }

        protected virtual void QueryTopBottomPurchaseRankingPRItemDetail()
        {
        }
    }
}
