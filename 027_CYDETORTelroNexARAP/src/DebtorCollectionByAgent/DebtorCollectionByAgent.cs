/*
 * Builds a debtor collection report broken down by sales agent as an ADO.NET DataSet. It holds a
 * MasterDebtor table of debtor and agent pairs with payment and prepayment totals, a NormalPayment
 * table of payments, and, when normal payments are included, a NormalInvoice table of the invoices
 * each payment knocked off. Create picks the server-specific subclass and attaches settings.
 * Inquire stores its options on the instance and then runs a fixed sequence: virtual Query methods
 * fill raw tables, and private steps merge them into the NormalPaymentTemp working table, move
 * amounts to the invoices' sales agents and total them per master row. Later steps optionally roll
 * sub-accounts up under their group company, link the tables with relations, drop zero rows and
 * average invoice ages. Every step reads and writes the shared myResultDataSet and the flags set
 * by Inquire, so the steps only work in the order Inquire calls them.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL.AccountInquiry;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent
{
    /// <summary>
    /// Holds the whole report algorithm and its per-inquiry state in instance fields. Instances
    /// come only from Create because the constructor is protected. Two overlapping Inquire calls on
    /// one instance would overwrite each other's fields and result tables.
    /// </summary>
    public class DebtorCollectionByAgent
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// FindDebtorStructure appends sub-accounts to this list as strings, and only when they are
        /// not already present.
        /// </summary>
        protected ArrayList myDebtorCode; //inquirying debtor account no
        /// <summary>
        /// Filled by FindDebtorStructure only when the debtor filter is not FilterType.All. It
        /// takes every entry after the first of each GetAllSubAccounts list and skips duplicates.
        /// Reset to an empty list at the start of every Inquire.
        /// </summary>
        protected ArrayList mySubDebtorCode;

        protected DateTime myStartDate;
        protected DateTime myEndDate;

        /// <summary>
        /// Replaced by a new DataSet on every Inquire. Each step adds or renames tables in it, and
        /// callers read the finished tables through ResultDataSet.
        /// </summary>
        protected DataSet myResultDataSet;

        protected Filter myDebtorFilter;
        protected Filter mySalesAgentFilter;
        protected Filter myAreaFilter;
        protected Filter myCurrencyFilter;
        protected Filter myDebtorTypeFilter;

        protected bool IsReportBuilder;

        protected CancelledDocumentOption myCancelledType;
        /// <summary>
        /// Copied from GeneralSetting.SearchCommandTimeout at the start of every Inquire, so a
        /// changed setting takes effect on the next inquiry.
        /// </summary>
        protected Int32 myCommandTimeOut;

        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;

        protected ArrayList myFilterDebtorCode;

        /// <summary>
        /// IsNormalPayment and IsRChqPayment decide which payment queries run, whether a
        /// NormalInvoice table exists and whether the payment-to-invoice relation is created. The
        /// other flags switch the group-company roll-up, sub-company rows and local-currency cheque
        /// text.
        /// </summary>
        protected bool IsShowGroupCompany;
        private bool IsNormalPayment;
        private bool IsRChqPayment;
        private bool IsShowSubCompany;
        private bool IsInLocalCurrency;

        protected const string INVOICETYPE = "IN";
        protected const string PAYMENTTYPE = "OR";
        protected const string PAYMENTRCHQTYPE = "RCHQ";
        protected const string CNTYPE = "CN";
        protected const string DNTYPE = "DN";
        protected const string CONTRATYPE = "CON";
        protected const string REFUNDTYPE = "RF";
        protected const string REFUNDRCHQTYPE = "RFRQ";

        /// <summary>
        /// Names of tables in myResultDataSet. NormalPaymentDB and RChqPayment hold raw query rows
        /// and NormalPaymentTemp is the working table built from them. After Inquire,
        /// NormalPaymentTemp has been either renamed to NormalPayment or copied into a new
        /// NormalPayment table. MasterAgent supplies agent descriptions for master rows created
        /// here.
        /// </summary>
        public const string MASTERDEBTORTABLENAME = "MasterDebtor";
        public const string MASTERAGENTTABLENAME = "MasterAgent";
        public const string NORMALPAYMENTTABLENAME = "NormalPayment";
        public const string NORMALPAYMENTTEMPTABLENAME = "NormalPaymentTemp";
        public const string NORMALPAYMENTDBTABLENAME = "NormalPaymentDB";
        public const string NORMALINVOICETABLENAME = "NormalInvoice";
        public const string RCHQPAYMENTTABLENAME = "RChqPayment";

        /// <summary>
        /// Null until the first Inquire completes its setup, and replaced by each later Inquire.
        /// </summary>
        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
        }

        /// <summary>
        /// All flags start false, so an instance that has not yet run Inquire describes an inquiry
        /// with no payment types and no group roll-up.
        /// </summary>
        protected DebtorCollectionByAgent()
        {
            IsNormalPayment = false;
            IsRChqPayment = false;
            IsShowGroupCompany = false;
            IsShowSubCompany = false;
            IsInLocalCurrency = false;
            IsReportBuilder = false;
        }

        /// <summary>
        /// Factory that returns the server-specific subclass with its database, general and decimal
        /// settings attached. Inquire reads myGeneralSetting, so these assignments must happen
        /// before any inquiry runs.
        /// </summary>
        public static DebtorCollectionByAgent Create(DBSetting dbSetting)
        {
            DebtorCollectionByAgent debtorCollectionByAgent;

            // Only DBServerType.SQL is accepted; any other server type raises ArgumentException
            // before an instance is returned.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                debtorCollectionByAgent = new DebtorCollectionByAgentSql();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            debtorCollectionByAgent.myDBSetting = dbSetting;
            debtorCollectionByAgent.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            debtorCollectionByAgent.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            return debtorCollectionByAgent;
        }

        /// <summary>
        /// Runs one complete inquiry and leaves the finished tables in ResultDataSet. The filters
        /// and date range are only stored on the instance here, for the virtual Query methods to
        /// read. The three payment tables have primary keys on (AccNo, Agent), (DocKey, Agent) and
        /// (KnockOffDocKey, SalesAgent) linkage by the end of the call.
        /// </summary>
        public void Inquire(DateTime startDate, DateTime endDate, CancelledDocumentOption cancelledType,
            bool isNormalPayment, bool isRChqPayment, bool isShowGroupCompany, bool isShowSubCompany, bool isInLocalCurrency,
            bool isReportBuilder, Filter debtorFilter, Filter salesAgentFilter, Filter areaFilter, Filter currencyFilter, Filter debtorTypeFilter)
        {
            IsNormalPayment = isNormalPayment;
            IsRChqPayment = isRChqPayment;
            IsReportBuilder = isReportBuilder;
            IsShowGroupCompany = isShowGroupCompany;
            IsShowSubCompany = isShowSubCompany;
            IsInLocalCurrency = isInLocalCurrency;
            myCancelledType = cancelledType;
            myStartDate = startDate;
            myEndDate = endDate;

            myDebtorFilter = debtorFilter;
            mySalesAgentFilter = salesAgentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myDebtorTypeFilter = debtorTypeFilter;
            myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;

            // Both code lists and the result DataSet are rebuilt on each call, so nothing from a
            // previous inquiry leaks into this one.
            mySubDebtorCode = new ArrayList();
            myResultDataSet = new DataSet("DebtorCollectionByAgent");

            myDebtorCode = new ArrayList();
            // The subclass fills myDebtorCode first, because FindDebtorStructure below reads and
            // extends that list.
            GetDebtorCode(myDebtorCode);

            // Each entry of listParentDebtor is itself an ArrayList. A group company contributes
            // its sub-account list, and any other debtor contributes a one-item list.
            // ShowGroupCompany later walks these lists.
            ArrayList listParentDebtor = new ArrayList();
            if (IsShowGroupCompany)
            {
                // Runs before the queries so that the sub-accounts it adds to myDebtorCode are
                // part of the debtor set when GetDebtorCollectionByAgent queries the database.
                FindDebtorStructure(listParentDebtor);
            }

            GetDebtorCollectionByAgent();

            // Either way, a table named NormalPayment exists after this step. With the roll-up it
            // is a new copy filled by ShowGroupCompany. Without it, the working table is simply
            // renamed and keeps its (DocKey, Agent) primary key.
            if (IsShowGroupCompany)
            {
                ShowGroupCompany(listParentDebtor);
            }
            else
            {
                myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].TableName = NORMALPAYMENTTABLENAME;
            }

            // The condition is true exactly when IsNormalPayment is true, which is the only case
            // in which a NormalInvoice table exists. Orphan invoice rows must be removed before
            // CreateRelation adds a foreign key over them.
            if ((!IsRChqPayment && IsNormalPayment) || (IsRChqPayment && IsNormalPayment))
            {
                ParentChildConstraint();
            }
            // The order matters. DeleteZeroTransaction walks the relations created here. The
            // AcceptChanges calls then commit its deletions, so that CalculateAge never calls
            // GetChildRows on a row that is still marked Deleted.
            CreateRelation();
            DeleteZeroTransaction();
            myResultDataSet.Tables[MASTERDEBTORTABLENAME].AcceptChanges();
            myResultDataSet.Tables[NORMALPAYMENTTABLENAME].AcceptChanges();
            if (IsNormalPayment)
            {
                myResultDataSet.Tables[NORMALINVOICETABLENAME].AcceptChanges();
            }
            CalculateAge();
        }

        /// <summary>
        /// Runs the queries and builds NormalPaymentTemp. When both payment types are chosen,
        /// normal invoices and received payments are processed first, and the RCHQ rows are then
        /// merged into the same working table. The master totals come last so that they see the
        /// amounts already split by agent.
        /// </summary>
        private void GetDebtorCollectionByAgent()
        {
            QueryDebtor();

            if (IsNormalPayment)
            {
                ProcessNormalInvoice();

                if (IsRChqPayment)
                {
                    ProcessReceivedPayment();
                }
                else
                {
                    ProcessNormalPayment();
                }
            }

            if (IsRChqPayment)
            {
                ProcessRCHQPayment();
            }

            // Until this point NormalPaymentTemp is keyed on DocKey alone, so that each Process
            // method can merge rows of the same document. From here on one document may have a row
            // per agent, so the key widens to (DocKey, Agent).
            myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].PrimaryKey = new DataColumn[2] { myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Columns["DocKey"],
                                                                                                myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Columns["Agent"] };
            // Skipped only when RCHQ payments are chosen without normal payments, in which case
            // there are no invoice rows to split by.
            if (!IsRChqPayment || IsNormalPayment)
            {
                SplitByAgent();
            }

            CalculateAmount();
        }

        /// <summary>
        /// Adds MasterDetailRelation from MasterDebtor (AccNo, Agent) to NormalPayment
        /// (GroupDebtorCode, Agent). With normal payments it also adds DetailSubdetailRelation from
        /// NormalPayment (DocKey, Agent) to NormalInvoice (KnockOffDocKey, SalesAgent).
        /// Relations.Add with default arguments also creates unique and foreign key constraints, so
        /// each parent pair must be unique and each child pair must match a parent.
        /// </summary>
        private void CreateRelation()
        {
            DataColumn[] masterCol = { myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns["AccNo"], myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns["Agent"] };
            DataColumn[] detailCol = { myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Columns["GroupDebtorCode"], myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Columns["Agent"] };
            myResultDataSet.Relations.Add("MasterDetailRelation", masterCol, detailCol);

            if (IsNormalPayment)
            {
                DataColumn[] parentCol = { myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Columns["DocKey"], myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Columns["Agent"] };
                DataColumn[] childCol = { myResultDataSet.Tables[NORMALINVOICETABLENAME].Columns["KnockOffDocKey"], myResultDataSet.Tables[NORMALINVOICETABLENAME].Columns["SalesAgent"] };
                myResultDataSet.Relations.Add("DetailSubdetailRelation", parentCol, childCol);
            }
        }

        /// <summary>
        /// Removes master rows that end up with no payment rows, and payment rows whose Prepayment
        /// and PaymentAmt are both zero. A master row is also removed when all of its payment rows
        /// were zero. The loops run backwards because Delete on a row still in the Added state,
        /// such as a master row created in this class, removes it from the collection at once and
        /// shifts later indexes.
        /// </summary>
        private void DeleteZeroTransaction()
        {
            for (int i = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Count - 1; i >= 0; i--)
            {
                DataRow[] drChild = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i].GetChildRows("MasterDetailRelation");
                if (drChild.Length == 0)
                {
                    myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i].Delete();
                }
                else
                {
                    int totalZeroTrans = 0;
                    for (int j = drChild.Length - 1; j >= 0; j--)
                    {
                        if (CYDETOR.Data.Convert.ToDecimal(drChild[j]["Prepayment"]) == decimal.Zero && CYDETOR.Data.Convert.ToDecimal(drChild[j]["PaymentAmt"]) == decimal.Zero)
                        {
                            // Under the default cascade rule of the relation's foreign key,
                            // deleting a payment row also deletes the invoice rows linked to it
                            // through DetailSubdetailRelation.
                            drChild[j].Delete();
                            totalZeroTrans++;
                        }
                    }
                    // Compared with the count taken before any deletions. For example, three
                    // payment rows with two zero rows leaves the master row in place, while three
                    // zero rows out of three removes it.
                    if (totalZeroTrans == drChild.Length)
                    {
                        myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i].Delete();
                    }
                }

            }
        }

        /// <summary>
        /// Sets the NormalPayment primary key to (DocKey, Agent) and deletes every invoice row
        /// whose (KnockOffDocKey, SalesAgent) has no matching payment row. This lets the foreign
        /// key in CreateRelation be added without a constraint error. Setting the key throws if two
        /// payment rows share a pair.
        /// </summary>
        private void ParentChildConstraint()
        {
            DataColumn[] parentCol = { myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Columns["DocKey"], myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Columns["Agent"] };
            myResultDataSet.Tables[NORMALPAYMENTTABLENAME].PrimaryKey = parentCol;
            foreach (DataRow drInvoice in myResultDataSet.Tables[NORMALINVOICETABLENAME].Rows)
            {
                if (myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Rows.Find(new object[2] { drInvoice["KnockOffDocKey"], drInvoice["SalesAgent"] }) == null)
                {
                    drInvoice.Delete();
                }
            }
        }

        /// <summary>
        /// Creates a column whose DataType is resolved from a type name such as "System.Decimal",
        /// with the caption equal to the column name, and adds it to the named result table.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
        {
            DataColumn newCol = new DataColumn();
            newCol.DataType = System.Type.GetType(columnType);
            newCol.AllowDBNull = allowDBNull;
            newCol.Caption = columnName;
            newCol.ColumnName = columnName;
            myResultDataSet.Tables[tableName].Columns.Add(newCol);
        }

        /// <summary>
        /// Expands myDebtorCode with the sub-accounts of every group company and records one debtor
        /// list per row of GetIsParentDebtor in listParentDebtor, preserving row order. A row
        /// counts as a group company only when IsGroupCompany reads exactly "T".
        /// </summary>
        private void FindDebtorStructure(ArrayList listParentDebtor)
        {
            DataTable dt = GetIsParentDebtor();
            CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
            foreach (DataRow row in dt.Rows)
            {
                if (row["IsGroupCompany"].ToString() == "T")
                {
                    ArrayList listSubDebtor = gl.GetAllSubAccounts(row["AccNo"].ToString());
                    listParentDebtor.Add(listSubDebtor);
                    for (int i = 0; i < listSubDebtor.Count; i++)
                    {
                        if (!myDebtorCode.Contains(listSubDebtor[i].ToString()))
                        {
                            myDebtorCode.Add(listSubDebtor[i].ToString());
                        }
                        // Only with a narrowed debtor filter are sub-accounts tracked separately.
                        // The first entry of each list is never added to mySubDebtorCode.
                        if (myDebtorFilter.Type != FilterType.All)
                        {
                            if (i != 0 && !mySubDebtorCode.Contains(listSubDebtor[i].ToString()))
                            {
                                mySubDebtorCode.Add(listSubDebtor[i].ToString());
                            }
                        }
                    }
                }
                else
                {
                    ArrayList listNonSubDebtor = new ArrayList();
                    listNonSubDebtor.Add(row["AccNo"]);
                    listParentDebtor.Add(listNonSubDebtor);
                    if (!myDebtorCode.Contains(row["AccNo"].ToString()))
                    {
                        myDebtorCode.Add(row["AccNo"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Must return a table for the given account numbers with IsGroupCompany and SalesAgent
        /// columns and a primary key that Rows.Find can match against one account number, as
        /// ShowGroupCompany requires. This base version returns null.
        /// </summary>
        protected virtual DataTable QueryIsParentDebtor(ArrayList debtorCode)
        {
            return null;
        }

        /// <summary>
        /// Must add the MasterDebtor and MasterAgent tables. Later steps call Rows.Find on
        /// MasterDebtor with (AccNo, Agent) and on MasterAgent with one agent code, so both need
        /// matching primary keys. This base version adds nothing.
        /// </summary>
        protected virtual void QueryDebtor()
        {
        }

        protected virtual void QueryDebtor(bool isGroupDebtorOnly)
        {
        }

        /// <summary>
        /// Must return rows with AccNo and IsGroupCompany for FindDebtorStructure. This base
        /// version returns null.
        /// </summary>
        protected virtual DataTable GetIsParentDebtor()
        {
            return null;
        }

        /// <summary>
        /// Must add the debtor account numbers to inquire into the list passed in. This base
        /// version leaves it empty.
        /// </summary>
        protected virtual void GetDebtorCode(ArrayList listDebtorCode)
        {
        }

        /// <summary>
        /// Builds NormalPayment from NormalPaymentTemp for the group-company view. For each group
        /// company in a multi-entry list, payment rows of all its sub-accounts are re-tagged with
        /// the group's code and imported per agent, and the group's master row per agent gets their
        /// summed amounts. With IsShowSubCompany, each sub-account's own rows are imported as well
        /// under its own code. A document may then appear under both codes, so second copies get
        /// substitute negative DocKeys to keep (DocKey, Agent) unique.
        /// </summary>
        private void ShowGroupCompany(ArrayList listParentDebtor)
        {
            // Clone copies the schema of the working table, including its (DocKey, Agent) primary
            // key, but none of its rows.
            DataTable dtNormalPayment = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Clone();
            dtNormalPayment.TableName = NORMALPAYMENTTABLENAME;

            myResultDataSet.Tables.Add(dtNormalPayment);
            myResultDataSet.Tables[NORMALPAYMENTTABLENAME].AcceptChanges();
            myResultDataSet.Tables[NORMALPAYMENTTABLENAME].DefaultView.Sort = "GroupDebtorCode, Agent";
            if (IsNormalPayment)
            {
                myResultDataSet.Tables[NORMALINVOICETABLENAME].AcceptChanges();
                myResultDataSet.Tables[NORMALINVOICETABLENAME].DefaultView.Sort = "KnockOffDocKey";
            }

            CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);


            foreach (ArrayList listRelatedDebtor in listParentDebtor)
            {
                // Lists with one entry come from debtors that are not group companies, and they
                // are handled in the branch further below only when sub-companies are shown.
                if (listRelatedDebtor.Count > 1)
                {
                    // incomeDebtor tells which members of this list are themselves group companies
                    // and gives each member's own SalesAgent.
                    DataTable incomeDebtor = QueryIsParentDebtor(listRelatedDebtor);
                    foreach (object debtor in listRelatedDebtor)
                    {
                        DataRow foundRow = incomeDebtor.Rows.Find(debtor);
                        if (foundRow["IsGroupCompany"].ToString() == "T")
                        {
                            // A group code that already labels rows in NormalPayment was rolled up
                            // from an earlier list, so it is not rolled up again.
                            if (myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Select("GroupDebtorCode = '" +
                                                                    StringHelper.ToSingleQuoteString(debtor.ToString()) + "'").Length == 0)
                            {
                                ArrayList listSubDebtor = gl.GetAllSubAccounts(debtor.ToString());
                                // Builds a filter over all sub-account codes. For example, the
                                // codes D1 and D2 give DebtorCode IN ('D1','D2').
                                string strWhere = "DebtorCode IN (";
                                for (int i = 0; i < listSubDebtor.Count; i++)
                                {
                                    strWhere += "'" + StringHelper.ToSingleQuoteString(listSubDebtor[i].ToString()) + "'";
                                    if (i != listSubDebtor.Count - 1)
                                    {
                                        strWhere += ",";
                                    }
                                }
                                strWhere += ")";
                                decimal prepayment = 0, paymentAmt = 0, localprepayment = 0, localpaymentAmt = 0;
                                // The rows come sorted by Agent, so rows of the same agent are
                                // consecutive. The loop below totals each run of one agent and
                                // writes the total to that agent's group master row.
                                DataRow[] tableRow = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Select(strWhere, "Agent");
                                DataRow dr = null;
                                // Starts as a 20-character value so that, unless an agent code
                                // equals it, the first row opens a new agent run.
                                string debtorAgent = "12345678901234567890";

                                for (int i = 0; i < tableRow.Length; i ++)
                                {
                                    DataRow mainRow = tableRow[i];
                                    // When the agent changes, the totals of the previous run are
                                    // written to its master row before the totals are reset. For
                                    // example, rows A 100, A 50 and B 30 give A 150 and B 30; the
                                    // last run is written by the check at the end of the loop.
                                    if (debtorAgent != mainRow["Agent"].ToString())
                                    {
                                        if (i != 0)
                                        {
                                            dr.BeginEdit();
                                            dr["Prepayment"] = prepayment;
                                            dr["PaymentAmt"] = paymentAmt;
                                            dr["LocalPrepayment"] = localprepayment;
                                            dr["LocalPaymentAmt"] = localpaymentAmt;
                                            dr.EndEdit();
                                        }
                                        debtorAgent = mainRow["Agent"].ToString();
                                        prepayment = 0;
                                        paymentAmt = 0;
                                        localprepayment = 0;
                                        localpaymentAmt = 0;
                                        // The group master row for this agent is created from the
                                        // group's master row under its own sales agent when the
                                        // query did not return one.
                                        dr = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Find(new object[2] { debtor.ToString(), debtorAgent });
                                        if (dr == null)
                                        {
                                            dr = AddNewMasterRow(debtor.ToString(), debtorAgent, foundRow["SalesAgent"].ToString());
                                        }
                                    }
                                    prepayment += CYDETOR.Data.Convert.ToDecimal(mainRow["PrePayment"]);
                                    paymentAmt += CYDETOR.Data.Convert.ToDecimal(mainRow["PaymentAmt"]);
                                    localprepayment += CYDETOR.Data.Convert.ToDecimal(mainRow["LocalPrePayment"]);
                                    localpaymentAmt += CYDETOR.Data.Convert.ToDecimal(mainRow["LocalPaymentAmt"]);
                                    // The same document may already be in NormalPayment for this
                                    // agent, for example from an earlier group list. In that case
                                    // the copy goes in under a substitute key in the branch below.
                                    if (!myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Rows.Contains(new object[2] { mainRow["DocKey"], debtorAgent }))
                                    {
                                        mainRow.BeginEdit();
                                        mainRow["GroupDebtorCode"] = debtor.ToString();
                                        mainRow["Agent"] = debtorAgent;
                                        mainRow.EndEdit();
                                        // The re-tagging is done on the working row itself before
                                        // ImportRow, so the new GroupDebtorCode and Agent also
                                        // remain on the NormalPaymentTemp row.
                                        myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(mainRow);

                                        // True exactly when IsNormalPayment is true. Invoice rows
                                        // of this document are re-tagged with the group code so
                                        // that they follow it.
                                        if ((!IsRChqPayment && IsNormalPayment) || (IsRChqPayment && IsNormalPayment))
                                        {
                                            foreach (DataRow row in myResultDataSet.Tables[NORMALINVOICETABLENAME].Select("KnockOffDocKey = '" + mainRow["DocKey"] + "'"))
                                            {
                                                row.BeginEdit();
                                                row["GroupDebtorCode"] = debtor.ToString();
                                                row.EndEdit();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The imported copy carries the substitute key, while the
                                        // working row gets its original DocKey back afterwards.
                                        // That keeps later Select calls by the original key
                                        // working on NormalPaymentTemp.
                                        long availableDocKey = FindNormalPaymentTableAvailableDocKey(debtorAgent);
                                        object oldDocKey = mainRow["DocKey"];
                                        mainRow.BeginEdit();
                                        mainRow["GroupDebtorCode"] = debtor.ToString();
                                        mainRow["DocKey"] = availableDocKey;
                                        mainRow["Agent"] = debtorAgent;
                                        mainRow.EndEdit();
                                        myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(mainRow);
                                        mainRow.BeginEdit();
                                        mainRow["DocKey"] = oldDocKey;
                                        mainRow.EndEdit();

                                        if ((!IsRChqPayment && IsNormalPayment) || (IsRChqPayment && IsNormalPayment))
                                        {
                                            // Each invoice row knocked off by this document is
                                            // imported again with the substitute KnockOffDocKey
                                            // and group code, so that DetailSubdetailRelation
                                            // links it to the new payment copy. The original
                                            // invoice row is restored to its old values.
                                            foreach (DataRow row in myResultDataSet.Tables[NORMALINVOICETABLENAME].Select("KnockOffDocKey = " + oldDocKey))
                                            {
                                                object oldKnockOff = row["KnockOffDocKey"];
                                                object oldGroupDb = row["GroupDebtorCode"];
                                                row.BeginEdit();
                                                row["GroupDebtorCode"] = debtor.ToString();
                                                row["KnockOffDocKey"] = availableDocKey;
                                                row.EndEdit();
                                                myResultDataSet.Tables[NORMALINVOICETABLENAME].ImportRow(row);
                                                row.BeginEdit();
                                                row["KnockOffDocKey"] = oldKnockOff;
                                                row["GroupDebtorCode"] = oldGroupDb;
                                                row.EndEdit();
                                            }
                                        }
                                    }
                                    // Writes the totals of the final agent run, which has no
                                    // following agent change to trigger the write.
                                    if (i == tableRow.Length - 1)
                                    {
                                        dr.BeginEdit();
                                        dr["Prepayment"] = prepayment;
                                        dr["PaymentAmt"] = paymentAmt;
                                        dr["LocalPrepayment"] = localprepayment;
                                        dr["LocalPaymentAmt"] = localpaymentAmt;
                                        dr.EndEdit();
                                    }
                                }

                            }
                        }
                        else
                        {
                            // A sub-account that is not itself a group company gets rows under its
                            // own code only when sub-companies are shown.
                            if (IsShowSubCompany)
                            {
                                DataRow[] tableRow = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Select("DebtorCode = '" +
                                                                    StringHelper.ToSingleQuoteString(debtor.ToString()) + "'", "Agent");
                                string debtorAgent = "12345678901234567890";
                                for (int i = 0; i < tableRow.Length; i++)
                                {
                                    DataRow mainRow = tableRow[i];
                                    if (debtorAgent != mainRow["Agent"].ToString())
                                    {
                                        // Skips every row of an agent whose rows already appear in
                                        // NormalPayment under this debtor's own code. debtorAgent
                                        // is not advanced when skipping, so later rows of the same
                                        // agent are tested again and skipped too.
                                        if (myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Select("GroupDebtorCode = '" +
                                                                    StringHelper.ToSingleQuoteString(debtor.ToString()) + "' AND Agent = '" + 
                                                                    StringHelper.ToSingleQuoteString(mainRow["Agent"].ToString()) + "'").Length != 0)
                                        {
                                            continue;
                                        }
                                        debtorAgent = mainRow["Agent"].ToString();
                                        if (myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Find(new object[2] { debtor.ToString(), debtorAgent }) == null)
                                        {
                                            AddNewMasterRow(debtor.ToString(), debtorAgent, foundRow["SalesAgent"].ToString());
                                        }
                                    }

                                    if (!myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Rows.Contains(new object[2] { mainRow["DocKey"], debtorAgent }))
                                    {
                                        mainRow.BeginEdit();
                                        mainRow["GroupDebtorCode"] = debtor.ToString();
                                        mainRow["Agent"] = debtorAgent;
                                        mainRow.EndEdit();
                                        myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(mainRow);
                                    }
                                    else
                                    {
                                        // The document is already in NormalPayment for this agent,
                                        // typically as part of the group roll-up. This copy
                                        // therefore goes in under a substitute DocKey, and its
                                        // invoice rows are duplicated to point at that key.
                                        long availableDocKey = FindNormalPaymentTableAvailableDocKey(debtorAgent);
                                        if ((!IsRChqPayment && IsNormalPayment) || (IsRChqPayment && IsNormalPayment))
                                        {
                                            foreach (DataRow row in myResultDataSet.Tables[NORMALINVOICETABLENAME].Select("KnockOffDocKey = '" + mainRow["DocKey"] + "'"))
                                            {
                                                object oldKnockOff = row["KnockOffDocKey"];
                                                object oldGroupDb = row["GroupDebtorCode"];
                                                row.BeginEdit();
                                                row["GroupDebtorCode"] = debtor.ToString();
                                                row["KnockOffDocKey"] = availableDocKey;
                                                row.EndEdit();
                                                myResultDataSet.Tables[NORMALINVOICETABLENAME].ImportRow(row);
                                                row.BeginEdit();
                                                row["KnockOffDocKey"] = oldKnockOff;
                                                row["GroupDebtorCode"] = oldGroupDb;
                                                row.EndEdit();
                                            }
                                        }

                                        mainRow.BeginEdit();
                                        mainRow["GroupDebtorCode"] = debtor.ToString();
                                        mainRow["Dockey"] = availableDocKey;
                                        mainRow["Agent"] = debtorAgent;
                                        mainRow.EndEdit();
                                        myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(mainRow);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (listRelatedDebtor.Count == 1 && IsShowSubCompany)
                {
                    DataRow[] tableRow = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Select("DebtorCode = '" +
                                                                StringHelper.ToSingleQuoteString(listRelatedDebtor[0].ToString()) + "'", "Agent");
                    string debtorAgent = "12345678901234567890";
                    for (int i = 0; i < tableRow.Length; i++)
                    {
                        DataRow mainRow = tableRow[i];
                        if (debtorAgent != mainRow["Agent"].ToString())
                        {
                            debtorAgent = mainRow["Agent"].ToString();

                            // Agents already present under this debtor's code are skipped. Here
                            // debtorAgent is advanced before the check, so only the first row of
                            // such an agent run is tested.
                            if (myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Select("GroupDebtorCode = '" +
                                                                    StringHelper.ToSingleQuoteString(listRelatedDebtor[0].ToString()) + "' AND Agent = '" +
                                                                    StringHelper.ToSingleQuoteString(debtorAgent) + "'").Length != 0)
                            {
                                continue;
                            }
                            if (myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Find(new object[2] { listRelatedDebtor[0].ToString(), debtorAgent }) == null)
                            {
                                AddNewMasterRow(listRelatedDebtor[0].ToString(), debtorAgent, mainRow["SalesAgent"].ToString());
                            }
                        }

                        if (!myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Rows.Contains(new object[2] { mainRow["DocKey"], debtorAgent }))
                        {
                            mainRow.BeginEdit();
                            mainRow["GroupDebtorCode"] = listRelatedDebtor[0].ToString();
                            mainRow["Agent"] = debtorAgent;
                            mainRow.EndEdit();
                            myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(mainRow);
                        }
                        else
                        {
                            long availableDocKey = FindNormalPaymentTableAvailableDocKey(debtorAgent);
                            if ((!IsRChqPayment && IsNormalPayment) || (IsRChqPayment && IsNormalPayment))
                            {
                                foreach (DataRow row in myResultDataSet.Tables[NORMALINVOICETABLENAME].Select("KnockOffDocKey = '" + mainRow["DocKey"] + "'"))
                                {
                                    object oldKnockOff = row["KnockOffDocKey"];
                                    object oldGroupDb = row["GroupDebtorCode"];
                                    row.BeginEdit();
                                    row["GroupDebtorCode"] = listRelatedDebtor[0].ToString();
                                    row["KnockOffDocKey"] = availableDocKey;
                                    row.EndEdit();
                                    myResultDataSet.Tables[NORMALINVOICETABLENAME].ImportRow(row);
                                    row.BeginEdit();
                                    row["KnockOffDocKey"] = oldKnockOff;
                                    row["GroupDebtorCode"] = oldGroupDb;
                                    row.EndEdit();
                                }
                            }
                            
                            mainRow.BeginEdit();
                            mainRow["GroupDebtorCode"] = listRelatedDebtor[0].ToString();
                            mainRow["DocKey"] = availableDocKey;
                            mainRow["Agent"] = debtorAgent;
                            mainRow.EndEdit();
                            myResultDataSet.Tables[NORMALPAYMENTTABLENAME].ImportRow(mainRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MasterDebtor row for a debtor under another agent by copying every column of the
        /// row found by (debtor, third argument). Agent is then set to the second argument, and the
        /// agent descriptions are looked up in MasterAgent by that second argument, falling back to
        /// empty strings when no agent row is found. Returns the new row, which is in the Added
        /// state.
        /// </summary>
        private DataRow AddNewMasterRow(string debtor, string salesAgent, string debtorAgent)
        {
            DataRow originalMasterRow = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Find(new object[] { debtor, debtorAgent });
            DataRow salesAgentMasterRow = myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows.Find(salesAgent);
            DataRow newMasterRow = myResultDataSet.Tables[MASTERDEBTORTABLENAME].NewRow();

            newMasterRow.BeginEdit();
            foreach (DataColumn colMaster in myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns)
            {
                newMasterRow[colMaster.ColumnName] = originalMasterRow[colMaster.ColumnName];
            }
            newMasterRow["Agent"] = salesAgent;
            if (salesAgentMasterRow != null)
            {
                newMasterRow["AgentDesc"] = salesAgentMasterRow["Description"];
                newMasterRow["AgentDesc2"] = salesAgentMasterRow["Desc2"];
            }
            else
            {
                newMasterRow["AgentDesc"] = "";
                newMasterRow["AgentDesc2"] = "";
            }
            newMasterRow.EndEdit();

            myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Add(newMasterRow);

            return newMasterRow;
        }

        /// <summary>
        /// Returns a negative DocKey that no NormalPayment row uses for this agent. It starts from
        /// a random value in the range from int.MinValue up to -2 and steps down by one until the
        /// (key, agent) pair is free.
        /// </summary>
        private long FindNormalPaymentTableAvailableDocKey(string agent)
        {
            Random rd = new Random();
            long randVal = rd.Next(int.MinValue, -1);
            while (myResultDataSet.Tables[NORMALPAYMENTTABLENAME].Rows.Contains(new object[2] { randVal, agent }))
            {
                if (randVal > long.MinValue)
                {
                    randVal--;
                }
                else
                {
                    randVal = -1;
                }
            }
            return randVal;
        }

        /// <summary>
        /// Builds NormalPaymentTemp from the received-payment rows in NormalPaymentDB, which may
        /// hold several rows per DocKey, one per cheque. The view is sorted by DocKey, so all rows
        /// of one document are processed together. The first row of each document carries the
        /// amounts and later rows only add cheque text.
        /// </summary>
        private void ProcessReceivedPayment()
        {
            QueryReceivedPayment();

            DataTable dtPayment = myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].Clone();
            dtPayment.PrimaryKey = new DataColumn[1] { dtPayment.Columns["DocKey"] };
            dtPayment.TableName = NORMALPAYMENTTEMPTABLENAME;
            myResultDataSet.Tables.Add(dtPayment);

            myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].DefaultView.Sort = "DocKey";

            DataView dvNormalPayment = myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].DefaultView;

            object paymentAmt = 0;
            decimal localPaymentAmt = 0;
            for (int j = 0; j < dvNormalPayment.Count; j++)
            {
                DataRowView drv = dvNormalPayment[j];
                DataRow dr = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Rows.Find(drv["DocKey"]);
                string tempChequeNo = string.Empty;
                if (dr == null)
                {
                    // The payment amount is the sum of ChequeAmt over all rows of the document,
                    // not the amount on the current row.
                    paymentAmt = myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].Compute("SUM(ChequeAmt)", "DocKey=" + drv["DocKey"].ToString());
                    if (paymentAmt == null)
                    {
                        paymentAmt = 0;
                    }
                    // Converts to local currency by dividing by ToDebtorRate and multiplying by
                    // ToHomeRate. For example, 100 with rates 1 and 4.2 gives 420.
                    localPaymentAmt = CYDETOR.Data.Convert.ToDecimal(paymentAmt) / CYDETOR.Data.Convert.ToDecimal(drv["ToDebtorRate"]) * CYDETOR.Data.Convert.ToDecimal(drv["ToHomeRate"]);
                    drv.BeginEdit();
                    if (drv["ChequeNo"] != DBNull.Value)
                    {
                        tempChequeNo = drv["ChequeNo"].ToString() + " (";
                        if (IsInLocalCurrency)
                        {
                            tempChequeNo += myGeneralSetting.LocalCurrencySymbol + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drv["LocalChequeAmt"])) + ")";
                        }
                        else
                        {
                            tempChequeNo += drv["ChequeCurrencySymbol"].ToString() + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drv["ChequeAmt"])) + ")";
                        }
                    }
                    // The first row of a document always overwrites ChequeNo, giving "number
                    // (symbol amount)", or an empty string when there is no cheque number.
                    drv["ChequeNo"] = tempChequeNo;
                    drv["PaymentAmt"] = paymentAmt;
                    drv["OriginalPaymentAmt"] = paymentAmt;
                    drv["LocalPaymentAmt"] = localPaymentAmt;
                    drv["OriginalLocalPaymentAmt"] = localPaymentAmt;
                    // Prepayment is the part not knocked off or refunded. For example, 500 paid,
                    // 300 knocked off and 50 refunded leaves 150. The local prepayment converts
                    // each part with the same rate formula.
                    drv["PrePayment"] = CYDETOR.Data.Convert.ToDecimal(drv["PaymentAmt"]) - CYDETOR.Data.Convert.ToDecimal(drv["KnockOffAmt"]) - CYDETOR.Data.Convert.ToDecimal(drv["RefundAmt"]);
                    drv["LocalPrepayment"] = localPaymentAmt
                                                - (CYDETOR.Data.Convert.ToDecimal(drv["KnockOffAmt"]) / CYDETOR.Data.Convert.ToDecimal(drv["ToDebtorRate"]) * CYDETOR.Data.Convert.ToDecimal(drv["ToHomeRate"]))
                                                - (CYDETOR.Data.Convert.ToDecimal(drv["RefundAmt"]) / CYDETOR.Data.Convert.ToDecimal(drv["ToDebtorRate"]) * CYDETOR.Data.Convert.ToDecimal(drv["ToHomeRate"]));
                    drv.EndEdit();
                    myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].ImportRow(drv.Row);
                }
                else
                {
                    // Further cheques of the same document are appended to the imported row.
                    // Dropping the first character removes the leading comma, so entries are
                    // joined by a space.
                    if (drv["ChequeNo"] != DBNull.Value)
                    {
                        tempChequeNo = ", " + drv["ChequeNo"].ToString() + " (";
                        if (IsInLocalCurrency)
                        {
                            tempChequeNo += myGeneralSetting.LocalCurrencySymbol + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drv["LocalChequeAmt"])) + ")";
                        }
                        else
                        {
                            tempChequeNo += drv["ChequeCurrencySymbol"].ToString() + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drv["ChequeAmt"])) + ")";
                        }
                        if (tempChequeNo.Length > 0)
                        {
                            tempChequeNo = tempChequeNo.Substring(1);
                        }
                        dr.BeginEdit();
                        dr["ChequeNo"] += tempChequeNo;
                        dr.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Builds NormalPaymentTemp from NormalPaymentDB in table order. The first row seen for
        /// each DocKey is imported with its own amounts, and later rows of the same document only
        /// extend the ChequeNo text; their amounts are not added.
        /// </summary>
        private void ProcessNormalPayment()
        {
            QueryNormalPayment();

            DataTable dtPayment = myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].Clone();
            DataColumn[] paymentKey = { dtPayment.Columns["DocKey"] };
            dtPayment.PrimaryKey = paymentKey;
            dtPayment.TableName = NORMALPAYMENTTEMPTABLENAME;
            myResultDataSet.Tables.Add(dtPayment);
            // Holds the last cheque number written, so that a cheque repeated on consecutive rows
            // is listed only once. A cheque that reappears after a different one is listed again.
            string tempDoc = "";
            for (int i = 0; i < myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].Rows.Count; i++)
            {
                DataRow drPayment = myResultDataSet.Tables[NORMALPAYMENTDBTABLENAME].Rows[i];
                DataRow dr = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Rows.Find(drPayment["DocKey"]);
                if (dr != null)
                {
                    if (drPayment["ChequeNo"] != DBNull.Value)
                    {
                        if (dr["ChequeNo"] != DBNull.Value)
                        {
                            if (tempDoc != drPayment["ChequeNo"].ToString())
                            {
                                string tempChequeNo = ", " + drPayment["ChequeNo"].ToString() + " (";
                                if (IsInLocalCurrency)
                                {
                                    tempChequeNo += myGeneralSetting.LocalCurrencySymbol + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drPayment["LocalChequeAmt"])) + ")";
                                }
                                else
                                {
                                    tempChequeNo += drPayment["ChequeCurrencySymbol"].ToString() + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drPayment["ChequeAmt"])) + ")";
                                }
                                dr.BeginEdit();
                                tempDoc = drPayment["ChequeNo"].ToString();
                                dr["ChequeNo"] += tempChequeNo;
                                dr.EndEdit();
                            }
                        }
                        else
                        {
                            string tempChequeNo = drPayment["ChequeNo"].ToString() + " (";
                            if (IsInLocalCurrency)
                            {
                                tempChequeNo += myGeneralSetting.LocalCurrencySymbol + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drPayment["LocalChequeAmt"])) + ")";
                            }
                            else
                            {
                                tempChequeNo += drPayment["ChequeCurrencySymbol"].ToString() + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drPayment["ChequeAmt"])) + ")";
                            }
                            dr.BeginEdit();
                            dr["ChequeNo"] = tempChequeNo;
                            dr.EndEdit();
                        }
                    }
                }
                else
                {
                    // The first row of a document gets its formatted cheque text in place on the
                    // NormalPaymentDB row before it is imported.
                    if (drPayment["ChequeNo"] != DBNull.Value)
                    {
                        string tempChequeNo = drPayment["ChequeNo"].ToString() + " (";
                        if (IsInLocalCurrency)
                        {
                            tempChequeNo += myGeneralSetting.LocalCurrencySymbol + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drPayment["LocalChequeAmt"])) + ")";
                        }
                        else
                        {
                            tempChequeNo += drPayment["ChequeCurrencySymbol"].ToString() + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drPayment["ChequeAmt"])) + ")";
                        }
                        drPayment.BeginEdit();
                        tempDoc = drPayment["ChequeNo"].ToString();
                        drPayment["ChequeNo"] = tempChequeNo;
                        drPayment.EndEdit();
                    }
                    myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].ImportRow(drPayment);
                }
            }
        }

        private void ProcessNormalInvoice()
        {
            QueryNormalInvoice();
        }

        /// <summary>
        /// Merges returned-cheque rows from RChqPayment into NormalPaymentTemp, creating that table
        /// from the RChqPayment schema when no normal payments were processed. Each RCHQ document
        /// is stored under a negated key, and rows sharing a key are added together.
        /// </summary>
        private void ProcessRCHQPayment()
        {
            QueryRCHQPayment();

            if (!myResultDataSet.Tables.Contains(NORMALPAYMENTTEMPTABLENAME))
            {
                DataTable dtPayment = myResultDataSet.Tables[RCHQPAYMENTTABLENAME].Clone();
                DataColumn[] paymentKey = { dtPayment.Columns["DocKey"] };
                dtPayment.PrimaryKey = paymentKey;
                dtPayment.TableName = NORMALPAYMENTTEMPTABLENAME;
                myResultDataSet.Tables.Add(dtPayment);
            }
            for (int i = 0; i < myResultDataSet.Tables[RCHQPAYMENTTABLENAME].Rows.Count; i++)
            {
                DataRow drNormalPayment = myResultDataSet.Tables[RCHQPAYMENTTABLENAME].Rows[i];
                // Maps key k to -k-1, so 0 becomes -1 and 5 becomes -6. Any non-negative key
                // therefore maps to a negative one, distinct from the non-negative keys of normal
                // payments.
                DataRow dr = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Rows.Find(CYDETOR.Data.Convert.ToDecimal(drNormalPayment["DocKey"]) * -1 - 1);
                if (dr != null)
                {
                    dr.BeginEdit();
                    // The whole accumulated payment counts as prepayment, because nothing is
                    // knocked off here. The local prepayment is summed separately from the local
                    // payment amount.
                    dr["PaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(dr["PaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(drNormalPayment["PaymentAmt"]);
                    dr["PrePayment"] = dr["PaymentAmt"];
                    dr["LocalPaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(dr["LocalPaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(drNormalPayment["LocalPaymentAmt"]);
                    dr["LocalPrePayment"] = CYDETOR.Data.Convert.ToDecimal(dr["LocalPrePayment"]) + CYDETOR.Data.Convert.ToDecimal(drNormalPayment["LocalPrePayment"]);
                    if (drNormalPayment["ChequeNo"] != DBNull.Value)
                    {
                        string tempChequeNo;
                        if (dr["ChequeNo"] != DBNull.Value)
                        {
                            tempChequeNo = ", " + drNormalPayment["ChequeNo"].ToString() + " (";
                            if (IsInLocalCurrency)
                            {
                                // In local-currency mode the amount shown beside the cheque number
                                // is the row's LocalPrePayment, not a cheque amount.
                                tempChequeNo += myGeneralSetting.LocalCurrencySymbol + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drNormalPayment["LocalPrePayment"])) + ")";
                            }
                            else
                            {
                                tempChequeNo += drNormalPayment["CurrencySymbol"].ToString() + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drNormalPayment["ChequeAmt"])) + ")";
                            }
                            dr["ChequeNo"] += tempChequeNo;
                        }
                        else
                        {
                            tempChequeNo = drNormalPayment["ChequeNo"].ToString() + " (";
                            if (IsInLocalCurrency)
                            {
                                tempChequeNo += myGeneralSetting.LocalCurrencySymbol + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drNormalPayment["LocalPrePayment"])) + ")";
                            }
                            else
                            {
                                tempChequeNo += drNormalPayment["CurrencySymbol"].ToString() + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drNormalPayment["ChequeAmt"])) + ")";
                            }
                            dr["ChequeNo"] = tempChequeNo;
                        }
                    }
                    dr.EndEdit();
                }
                else
                {
                    drNormalPayment.BeginEdit();
                    // The RChqPayment row itself is re-keyed before it is imported, so the raw
                    // table also ends up holding the negative keys.
                    drNormalPayment["DocKey"] = CYDETOR.Data.Convert.ToDecimal(drNormalPayment["DocKey"]) * -1 - 1;
                    if (drNormalPayment["ChequeNo"] != DBNull.Value)
                    {
                        string tempChequeNo = drNormalPayment["ChequeNo"].ToString() + " (";
                        if (IsInLocalCurrency)
                        {
                            tempChequeNo += myGeneralSetting.LocalCurrencySymbol + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drNormalPayment["LocalPrePayment"])) + ")";
                        }
                        else
                        {
                            tempChequeNo += drNormalPayment["CurrencySymbol"].ToString() + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drNormalPayment["ChequeAmt"])) + ")";
                        }
                        drNormalPayment["ChequeNo"] = tempChequeNo;
                    }
                    drNormalPayment.EndEdit();
                    myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].ImportRow(drNormalPayment);
                }
            }
        }

        /// <summary>
        /// Each must add the raw table that its Process method reads: NormalPaymentDB for normal
        /// and received payments, NormalInvoice for invoices and RChqPayment for returned cheques.
        /// These base versions add nothing.
        /// </summary>
        protected virtual void QueryNormalPayment()
        {
        }

        protected virtual void QueryReceivedPayment()
        {
        }

        protected virtual void QueryNormalInvoice()
        {
        }

        protected virtual void QueryRCHQPayment()
        {
        }

        /// <summary>
        /// Moves payment amounts to the agent of each invoice they knocked off when that agent
        /// differs from the debtor's agent. For example, a payment of 1000 under debtor agent A
        /// that knocks off an invoice of 300 sold by agent B becomes an A row of 700 and a B row of
        /// 300, with all prepayment kept on the A row.
        /// </summary>
        private void SplitByAgent()
        {
            for (int i = 0; i < myResultDataSet.Tables[NORMALINVOICETABLENAME].Rows.Count; i++)
            {
                DataRow drNormalInvoice = myResultDataSet.Tables[NORMALINVOICETABLENAME].Rows[i];
                DataRow drNormalPayment = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Rows.Find(new object[2] { drNormalInvoice["KnockOffDocKey"], drNormalInvoice["SalesAgent"] });
                // No row exists yet for the invoice's sales agent. A copy of the debtor agent's
                // row is created for it, holding only this invoice's amount.
                if (drNormalPayment == null)
                {
                    drNormalPayment = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Rows.Find(new object[2] { drNormalInvoice["KnockOffDocKey"], drNormalInvoice["DebtorAgent"] });
                    DataRow dr;

                    if (drNormalPayment != null)
                    {
                        dr = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].NewRow();
                        dr.BeginEdit();
                        dr.ItemArray = drNormalPayment.ItemArray;
                        dr["Agent"] = drNormalInvoice["SalesAgent"];
                        dr["PaymentAmt"] = drNormalInvoice["PaymentAmt"];
                        dr["LocalPaymentAmt"] = drNormalInvoice["LocalPaymentAmt"];
                        dr["PrePayment"] = 0;
                        dr["LocalPrePayment"] = 0;
                        dr.EndEdit();
                        myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Rows.Add(dr);

                        drNormalPayment.BeginEdit();
                        drNormalPayment["PaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(drNormalPayment["PaymentAmt"]) - CYDETOR.Data.Convert.ToDecimal(drNormalInvoice["PaymentAmt"]);
                        drNormalPayment["LocalPaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(drNormalPayment["LocalPaymentAmt"]) - CYDETOR.Data.Convert.ToDecimal(drNormalInvoice["LocalPaymentAmt"]);
                        drNormalPayment.EndEdit();
                    }

                    // The new agent also needs a master row. It is copied from the debtor's master
                    // row under the debtor agent, with the sales agent's descriptions taken from
                    // MasterAgent or left empty.
                    dr = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Find(new object[2] { drNormalInvoice["DebtorCode"], drNormalInvoice["SalesAgent"] });
                    if (dr == null)
                    {
                        drNormalPayment = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Find(new object[2] { drNormalInvoice["DebtorCode"], drNormalInvoice["DebtorAgent"] });
                        DataRow salesAgentMasterRow = myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows.Find(new object[] { drNormalInvoice["SalesAgent"] });
                        DataRow newMasterRow = myResultDataSet.Tables[MASTERDEBTORTABLENAME].NewRow();
                        newMasterRow.BeginEdit();
                        newMasterRow.ItemArray = drNormalPayment.ItemArray;
                        newMasterRow["Agent"] = drNormalInvoice["SalesAgent"];
                        if (salesAgentMasterRow != null)
                        {
                            newMasterRow["AgentDesc"] = salesAgentMasterRow["Description"];
                            newMasterRow["AgentDesc2"] = salesAgentMasterRow["Desc2"];
                        }
                        else
                        {
                            newMasterRow["AgentDesc"] = "";
                            newMasterRow["AgentDesc2"] = "";
                        }
                        newMasterRow.EndEdit();
                        myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Add(newMasterRow);
                    }
                }
                else
                {
                    // The sales agent already has a row. The amount moves from the debtor agent's
                    // row unless the two agent codes match when compared case-insensitively with
                    // trailing spaces ignored. Continuing the example, a second 200 invoice for B
                    // gives B 500 and A 500.
                    if (String.Compare(drNormalInvoice["SalesAgent"].ToString().TrimEnd(), drNormalInvoice["DebtorAgent"].ToString().TrimEnd(), true) != 0)
                    {
                        drNormalPayment.BeginEdit();
                        drNormalPayment["PaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(drNormalPayment["PaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(drNormalInvoice["PaymentAmt"]);
                        drNormalPayment["LocalPaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(drNormalPayment["LocalPaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(drNormalInvoice["LocalPaymentAmt"]);
                        drNormalPayment.EndEdit();

                        drNormalPayment = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Rows.Find(new object[2] { drNormalInvoice["KnockOffDocKey"], drNormalInvoice["DebtorAgent"] });
                        drNormalPayment.BeginEdit();
                        drNormalPayment["PaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(drNormalPayment["PaymentAmt"]) - CYDETOR.Data.Convert.ToDecimal(drNormalInvoice["PaymentAmt"]);
                        drNormalPayment["LocalPaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(drNormalPayment["LocalPaymentAmt"]) - CYDETOR.Data.Convert.ToDecimal(drNormalInvoice["LocalPaymentAmt"]);
                        drNormalPayment.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Adds the four total columns to MasterDebtor and fills each master row with sums over the
        /// NormalPaymentTemp rows whose DebtorCode and Agent equal its AccNo and Agent. A master
        /// row without matching rows gets zeros. ShowGroupCompany later overwrites the totals of
        /// group master rows with sums over their sub-accounts.
        /// </summary>
        private void CalculateAmount()
        {
            AddColumn("Prepayment", "System.Decimal", true, MASTERDEBTORTABLENAME);
            AddColumn("PaymentAmt", "System.Decimal", true, MASTERDEBTORTABLENAME);
            AddColumn("LocalPrepayment", "System.Decimal", true, MASTERDEBTORTABLENAME);
            AddColumn("LocalPaymentAmt", "System.Decimal", true, MASTERDEBTORTABLENAME);

            // Committing the working table here means that later changes made by ShowGroupCompany
            // mark its rows Modified, and ImportRow carries that state into NormalPayment.
            myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].AcceptChanges();
            myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].DefaultView.Sort = "DebtorCode, Agent";

            for (int i = 0; i < myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Count; i++)
            {
                DataRow drMaster = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i];
                DataRow[] filteredTable = myResultDataSet.Tables[NORMALPAYMENTTEMPTABLENAME].Select("DebtorCode = '" +
                    StringHelper.ToSingleQuoteString(drMaster["AccNo"].ToString()) + "' AND Agent = '" +
                    StringHelper.ToSingleQuoteString(drMaster["Agent"].ToString()) + "'");
                decimal prepayment = 0, paymentAmt = 0, localprepayment = 0, localpaymentAmt = 0;
                for (int j = 0; j < filteredTable.Length; j++)
                {
                    prepayment += CYDETOR.Data.Convert.ToDecimal(filteredTable[j]["PrePayment"]);
                    paymentAmt += CYDETOR.Data.Convert.ToDecimal(filteredTable[j]["PaymentAmt"]);
                    localprepayment += CYDETOR.Data.Convert.ToDecimal(filteredTable[j]["LocalPrePayment"]);
                    localpaymentAmt += CYDETOR.Data.Convert.ToDecimal(filteredTable[j]["LocalPaymentAmt"]);
                }
                drMaster.BeginEdit();
                drMaster["Prepayment"] = prepayment;
                drMaster["PaymentAmt"] = paymentAmt;
                drMaster["LocalPrepayment"] = localprepayment;
                drMaster["LocalPaymentAmt"] = localpaymentAmt;
                drMaster.EndEdit();
            }
        }

        /// <summary>
        /// Adds AverageAge and AveragePaymentDays to MasterDebtor and fills each with the mean over
        /// all invoice rows reached through both relations. For example, invoices aged 10, 20 and
        /// 60 give 30. A master row with no invoices keeps DBNull in both columns.
        /// </summary>
        private void CalculateAge()
        {
            myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns.Add("AverageAge", typeof(decimal));
            myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns.Add("AveragePaymentDays", typeof(decimal));
            for (int i = 0; i < myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Count; i++)
            {
                DataRow drMaster = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i];
                decimal totalAge = 0, totalPaymentDays = 0;
                int totalCount = 0;
                DataRow[] drDetail = drMaster.GetChildRows("MasterDetailRelation");
                foreach (DataRow dr in drDetail)
                {
                    DataRow[] drSubDetail = dr.GetChildRows("DetailSubdetailRelation");
                    // The count is over invoice rows, not payment rows, so a payment that knocked
                    // off three invoices weighs three times as much as one that knocked off one.
                    totalCount += drSubDetail.Length;
                    for (int j = 0; j < drSubDetail.Length; j++)
                    {
                        totalAge += CYDETOR.Data.Convert.ToDecimal(drSubDetail[j]["Age"]);
                        totalPaymentDays += CYDETOR.Data.Convert.ToDecimal(drSubDetail[j]["PaymentDays"]);
                    }
                }
                if (totalCount == 0)
                {
                    continue;
                }
                drMaster.BeginEdit();
                drMaster["AverageAge"] = totalAge / totalCount;
                drMaster["AveragePaymentDays"] = totalPaymentDays / totalCount;
                drMaster.EndEdit();
            }
            // Commits the new average values, so the returned MasterDebtor table has no pending
            // changes.
            myResultDataSet.Tables[MASTERDEBTORTABLENAME].AcceptChanges();
        }
    }
}
