/*
 * Builds a month-by-month purchase or payment analysis per creditor into a DataSet, with creditors
 * optionally rolled up under group companies. Inquire drives each run: it resolves the creditor
 * hierarchy, builds SQL fragments for the virtual Query methods, which are expected to add the raw
 * tables (CreditorTemp, Invoice, CN, DN, PaymentTemp), and then tags each detail row with a
 * GroupCreditorCode. It then drops zero-balance creditors if asked and pivots the details into one
 * decimal column per month. Tables are found by name, and several steps rename them (CreditorTemp
 * to Creditor, the raw detail table to DetailsSub, PaymentTemp to Payment1), so the call order
 * inside Inquire must hold. Results are exposed through relations from Creditor.AccNo to the
 * GroupCreditorCode of PurchasePayment and, when both views are on, Payment.
 */
#region System
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
#endregion

#region DevExpress
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
#endregion

#region TelroNex

using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.XtraUtils;
#endregion

#region CYDETOR

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Misc;

#endregion


namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis {
	/// <summary>
	/// Base of the analysis; the constructor is protected, so instances come from Create, and the
	/// virtual query methods at the end do nothing here, leaving the data loading to the derived
	/// class Create returns.
	/// </summary>
	public class PurchasePaymentAnalysis {
			
		protected DBSetting myDBSetting;
		protected DataSet myPurchasePaymentAnalysisDataSet;
        /// <summary>
        /// Set on each Inquire call; ReportBuilderString reads it to decide whether to add a TOP
        /// limit.
        /// </summary>
        private bool IsReportBuilder;
        
		/// <summary>
		/// Every creditor code found by FindCreditorStructure, including all sub accounts of group
		/// companies when grouping is on.
		/// </summary>
		protected ArrayList myCreditorCode;
        protected ArrayList mySubCreditorCode;
		protected DateTime myStartDate;
		protected DateTime myEndDate;

        /// <summary>
        /// Name of the raw detail table the tagging steps work on: Invoice for purchase analysis,
        /// otherwise PaymentTemp.
        /// </summary>
        protected string subTableName;
		protected string myWhereSQL;
		protected string myWhereSQLDoc;
        protected string mySortIDSQL;
		protected string myGroupBySQL;
		/// <summary>
		/// These amount fragments are shared between the purchase and payment queries, so
		/// getCreditorPurchasePayment overwrites the purchase values with payment ones after
		/// QueryInvoice has used them.
		/// </summary>
		protected string myTotalAmtFieldSQL;
        protected string myLocalTotalAmtFieldSQL;
		protected string myCurrencyFieldSQL;
        protected string myFilterCreditorAgent;
        protected string myKnockOffAmt;
        protected string myLocalKnockOffAmt;

        protected CancelledDocumentOption myCancelledOption;
        protected ArrayList myDateRange;
        protected SqlCommand myCmd;
        protected SqlCommand myCmdDoc;
        protected bool myIsShowGroupCompany;
        protected bool myIsShowTotalWithTax;
        
        /// <summary>
        /// Names used to look tables up in the data set; because tables are renamed partway through
        /// a run, a name only finds its table after the step that assigns that name.
        /// </summary>
        public const string CREDITORTEMPTABLENAME = "CreditorTemp";
        public const string CREDITORTABLENAME = "Creditor";
        public const string INVOICETABLENAME = "Invoice";
        public const string CNTABLENAME = "CN";
        public const string DNTABLENAME = "DN";
        public const string PAYMENTTABLENAME = "Payment";
        public const string PAYMENTTABLENAME1 = "Payment1";
        public const string PAYMENTTEMPTABLENAME = "PaymentTemp";
        public const string SUBDETAILSTABLENAME = "DetailsSub";
        public const string PURCHASEPAYMENTTABLENAME = "PurchasePayment";
        public const string MONTHCOLUMNNAME = "Month";

		public DataSet PurchasePaymentAnalysisDataSet { get { return myPurchasePaymentAnalysisDataSet; } }

		/// <summary>
		/// Protected so callers go through Create, which also sets myDBSetting.
		/// </summary>
		protected PurchasePaymentAnalysis() {
				
		}

        /// <summary>
        /// Holds the "MMM-yyyy" labels of the months built by the last FormatSubTable call; it is
        /// null until Inquire has run.
        /// </summary>
        public System.Collections.ArrayList DateRange
        {
            get { return myDateRange; }
        }

		/// <summary>
		/// Only the SQL server type is supported; any other throws ArgumentException. myDBSetting
		/// is assigned after construction, so the constructor cannot use it.
		/// </summary>
		public static PurchasePaymentAnalysis Create(DBSetting aDBSetting) {
			PurchasePaymentAnalysis result;

			if (aDBSetting.ServerType ==  DBServerType.SQL) {
					result = new PurchasePaymentAnalysisSQL();
			} else {
				throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
			}
			result.myDBSetting = aDBSetting;
			return result;
		}

        /// <summary>
        /// Returns "TOP 50 " for the ReportBuilder action and "TOP 20 " for any other action, but
        /// only when IsReportBuilder is set; otherwise an empty string. The trailing space lets the
        /// result be joined straight to the next SQL word.
        /// </summary>
        protected string ReportBuilderString(ActionType action)
        {
            if (action == ActionType.ReportBuilder)
            {
                if (IsReportBuilder)
                {
                    return "TOP 50 ";
                }
                else
                {
                    return "";
                }
            }
            else
            {
                if (IsReportBuilder)
                {
                    return "TOP 20 ";
                }
                else
                {
                    return "";
                }
            }

        }

        /// <summary>
        /// Runs the whole analysis and replaces the data set on every call. It resolves creditors,
        /// queries and nets the amounts, tags detail rows with a group code, filters zero balances,
        /// pivots the details by month and finally links the tables with relations.
        /// </summary>
        public void Inquire(string whereSQL, string whereSQLDoc, SqlCommand cmd, SqlCommand cmdDoc, DateTime startDate, DateTime endDate, bool IsIncludeZeroBalance, 
            bool IsShowGroupCompany, bool IsShowSubCompany, bool IsInLocalCurrency, bool IsShowPurchaseAnalysis, bool IsIncludeCNDN, bool IsShowPayment, 
            CancelledDocumentOption cancelledOption, bool IsReportBuilder, CreditorSortByOption2 SortBy2 ,bool CurrencyVisible,
            CreditorGroupByOption2 GroupBy2, string FilterCreditorAgent, bool IsShowTotalWithTax)
		{
            // The parameters are stored in fields first because the helper methods and the derived
            // queries read them from there.
            this.IsReportBuilder = IsReportBuilder;
			myPurchasePaymentAnalysisDataSet = new DataSet();
            myStartDate = startDate;
            myEndDate = endDate;
            myCancelledOption = cancelledOption;
			myWhereSQL = whereSQL;
			myWhereSQLDoc = whereSQLDoc;
            myCmd = cmd;
            myCmdDoc = cmdDoc;
            mySubCreditorCode = new ArrayList();
            myFilterCreditorAgent = FilterCreditorAgent;
            myIsShowGroupCompany = IsShowGroupCompany;
            myIsShowTotalWithTax = IsShowTotalWithTax;

			// Reset on each call; it must exist before FindCreditorStructure, which appends to it.
			myCreditorCode = new ArrayList();

            // Filled with one ArrayList per top-level creditor: a group company's list of
            // accounts, or a single code for any other creditor.
            ArrayList listParentCreditor = new ArrayList();
            FindCreditorStructure(listParentCreditor, IsShowGroupCompany);

            // The parameter is added only when some group company had sub accounts, and the same
            // list goes to both commands.
            if (mySubCreditorCode.Count != 0)
            {
                myCmd.Parameters.AddWithValue("@CreditorList", StringHelper.ToList2String((string[])mySubCreditorCode.ToArray(typeof(string))));
                myCmdDoc.Parameters.AddWithValue("@CreditorList", StringHelper.ToList2String((string[])mySubCreditorCode.ToArray(typeof(string))));
            }

            // True means CreditorTemp has rows; only then are the group tagging and zero-balance
            // steps run.
            if (getCreditorPurchasePayment(IsShowPurchaseAnalysis, IsIncludeCNDN, IsShowPayment, SortBy2, GroupBy2, IsInLocalCurrency))
            {
                if (IsShowGroupCompany)
                {
                    ShowGroupCompany(listParentCreditor, IsShowSubCompany, IsShowPurchaseAnalysis, IsShowPayment);
                }
                else
                {
                    ShowSubCompanyOnly(IsShowPurchaseAnalysis, IsShowPayment);
                }
                // Relies on the Creditor and DetailsSub tables that the previous step produced by
                // renaming.
                ZeroBalance(IsIncludeZeroBalance, IsShowGroupCompany, IsShowSubCompany, IsShowPurchaseAnalysis, IsShowPayment);
            }
            else
            {
                if (IsShowPurchaseAnalysis)
                {
                    this.subTableName = INVOICETABLENAME;
                }
                else
                {
                    this.subTableName = PAYMENTTEMPTABLENAME;
                }

                // Covers the case with no creditor rows; FormatSubTable below still reads a
                // DetailsSub table.
                QueryZeroCreditorCodeProvided(IsShowPurchaseAnalysis, IsShowPayment);
            }

            
            // Must run before the relations are added, because it creates the PurchasePayment and
            // Payment tables they point to.
            FormatSubTable(startDate, endDate, IsShowPurchaseAnalysis, IsShowPayment);

            //create a relationship between the two tables.
            DataColumn parentRelation = myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME].Columns["AccNo"];
            DataColumn childRelation = myPurchasePaymentAnalysisDataSet.Tables[PURCHASEPAYMENTTABLENAME].Columns["GroupCreditorCode"];
            // Purchase analysis takes precedence for the relation name; with neither view flag set
            // the name stays empty.
            string relation = "";
            if (IsShowPurchaseAnalysis)
            {
                relation = "Purchase Details";
            }
            else if (IsShowPayment)
            {
                relation = "Payment Details";
            }
            myPurchasePaymentAnalysisDataSet.Relations.Add(relation, parentRelation, childRelation);

            //lower pane
            if (IsShowPurchaseAnalysis & IsShowPayment)
            {
                // With both views on, the payment pivot gets its own relation from the same
                // Creditor key.
                childRelation = myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTABLENAME].Columns["GroupCreditorCode"]; 
                myPurchasePaymentAnalysisDataSet.Relations.Add("Payment Details", parentRelation, childRelation);
            }
		}
        /// <summary>
        /// Drops the CurrencyCode column from Creditor when currency is hidden; the other two table
        /// lookups play no part in the result.
        /// </summary>
        private void FilterByModuleController(bool CurrencyVisible)
        {
            DataTable dtblCreditor = myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME];
            DataTable dtblMySubPurchaseAnalysis = myPurchasePaymentAnalysisDataSet.Tables[PURCHASEPAYMENTTABLENAME];
            DataTable dtblMySubPaymentAnalysis = myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTABLENAME];

            if (!CurrencyVisible)
            {
                dtblCreditor.Columns.Remove("CurrencyCode");
                dtblCreditor.AcceptChanges();
            }
        }
		/// <summary>
		/// Builds the month list, then pivots DetailsSub into PurchasePayment and, with both views
		/// on, Payment1 into Payment.
		/// </summary>
		private void FormatSubTable(DateTime startDate, DateTime endDate, bool IsShowPurchaseAnalysis, bool IsShowPayment) {
            myDateRange = new ArrayList();

            DataTable dtblDetail = new DataTable();
            dtblDetail.TableName = PURCHASEPAYMENTTABLENAME;
            myPurchasePaymentAnalysisDataSet.Tables.Add(dtblDetail);

            // AcceptChanges commits rows deleted by CheckBalance or ZeroBalance so they leave
            // Rows; reading a deleted row's fields in FormatDetailTable would throw
            // DeletedRowInaccessibleException.
            DataTable dtblMySubDetail = myPurchasePaymentAnalysisDataSet.Tables[SUBDETAILSTABLENAME];
            dtblMySubDetail.AcceptChanges();

            DataTable dtblMySubDetail1 = new DataTable();

            //Set MyDateRange as Monthly
            int i = 0;
            // Months are compared as yyyyMM integers so year boundaries order correctly, and the i
            // < 12 clause forces at least twelve entries. Example: a January to March range still
            // yields twelve labels, January to December; a fifteen-month range yields fifteen.
            // startDate is a value-type copy, so the caller's date is unchanged.
            while (CYDETOR.Data.Convert.ToInt32(startDate.ToString("yyyyMM")) <= CYDETOR.Data.Convert.ToInt32(endDate.ToString("yyyyMM")) || i < 12)
            {
                myDateRange.Add(startDate.ToString("MMM-yyyy"));
                startDate = startDate.AddMonths(1);
                i++;
            }

            //New Data Set
            FormatDetailTable(dtblMySubDetail, dtblDetail);
            if (IsShowPurchaseAnalysis & IsShowPayment)
            {
                // The second pivot target is added under the name Payment, and its source Payment1
                // is committed for the same reason as above.
                dtblMySubDetail1.TableName = PAYMENTTABLENAME;
                myPurchasePaymentAnalysisDataSet.Tables.Add(dtblMySubDetail1);
                dtblMySubDetail = myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTABLENAME1];
                dtblMySubDetail.AcceptChanges();
                FormatDetailTable(dtblMySubDetail, dtblMySubDetail1);
            }
		}
        /// <summary>
        /// Gives the output table a fixed schema, then folds each source row into one output row
        /// per CreditorCode and GroupCreditorCode pair.
        /// </summary>
        private void FormatDetailTable(DataTable dtblMySubDetail, DataTable dtblDetail)
        {
            string tempCreditorCode = "";
            string tempDate = "";
            string tempGroupCreditorCode = "";
            DateTime tempDateTime;

            DataColumn detailColumn = new DataColumn();
            detailColumn.DataType = typeof(System.String);
            detailColumn.ColumnName = "CreditorCode";
            detailColumn.Caption = "Creditor Code";
            dtblDetail.Columns.Add(detailColumn);

            detailColumn = new DataColumn();
            detailColumn.DataType = typeof(System.String);
            detailColumn.ColumnName = "CompanyName";
            detailColumn.Caption = "Company Name";
            dtblDetail.Columns.Add(detailColumn);

            // Two columns per month, foreign and local, default to zero, so months with no
            // activity read 0 rather than DBNull.
            for (int i = 0; i < myDateRange.Count; i++)
            {
                DataColumn monthColumn = new DataColumn();
                monthColumn.DataType = typeof(System.Decimal);
                monthColumn.ColumnName = myDateRange[i].ToString();
                monthColumn.Caption = myDateRange[i].ToString();
                monthColumn.DefaultValue = CYDETOR.Data.Convert.ToDecimal("0");
                dtblDetail.Columns.Add(monthColumn);
                
                monthColumn = new DataColumn();
                monthColumn.DataType = typeof(System.Decimal);
                monthColumn.ColumnName = "Local" + myDateRange[i].ToString();
                monthColumn.Caption = "(local)" + myDateRange[i].ToString();
                monthColumn.DefaultValue = CYDETOR.Data.Convert.ToDecimal("0");
                dtblDetail.Columns.Add(monthColumn);
            }

            detailColumn = new DataColumn();
            detailColumn.DataType = typeof(System.String);
            detailColumn.ColumnName = "GroupCreditorCode";
            detailColumn.Caption = "GroupCreditorCode";
            dtblDetail.Columns.Add(detailColumn);

            detailColumn = new DataColumn();
            detailColumn.DataType = typeof(System.Decimal);
            detailColumn.ColumnName = "TotalAmount";
            detailColumn.Caption = "TotalAmount";
            detailColumn.DefaultValue = 0;
            dtblDetail.Columns.Add(detailColumn);

            detailColumn = new DataColumn();
            detailColumn.DataType = typeof(System.Decimal);
            detailColumn.ColumnName = "LocalTotalAmount";
            detailColumn.Caption = "LocalTotalAmount";
            detailColumn.DefaultValue = 0;
            dtblDetail.Columns.Add(detailColumn);

            foreach (DataRow row in dtblMySubDetail.Rows)
            {
                // Date is expected as year-month text; appending "-01" makes it a parseable
                // first-of-month date, reformatted as "MMM-yyyy" to match the column names above.
                // The month must lie inside myDateRange, or no column of that name exists and the
                // assignment throws.
                tempDate = row["Date"] + "-01";
                tempDateTime = DateTime.Parse(tempDate);
                tempDate = tempDateTime.ToString("MMM-yyyy");

                // Finds the output row already built for this creditor under this group, if any.
                DataRow[] myRowSelected = dtblDetail.Select("CreditorCode='" + StringHelper.ToSingleQuoteString(row["CreditorCode"].ToString()) + "' " + "AND GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(row["GroupCreditorCode"].ToString()) + "'");

                // A new output row is made for the first source row or when no matching row
                // exists; the temp codes only record whether a row has been seen yet.
                if ((tempCreditorCode == "" && tempGroupCreditorCode == "") || (tempCreditorCode != "" && tempGroupCreditorCode != "" && myRowSelected.Length == 0))
                {
                    tempCreditorCode = row["creditorCode"].ToString();
                    tempGroupCreditorCode = row["GroupCreditorCode"].ToString();

                    DataRow myNewRow = dtblDetail.NewRow();
                    myNewRow.BeginEdit();
                    myNewRow["CreditorCode"] = row["CreditorCode"];
                    myNewRow["CompanyName"] = row["CompanyName"];
                    myNewRow[tempDate] = CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
                    myNewRow["Local" + tempDate] = CYDETOR.Data.Convert.ToDecimal(row["LocalTotalAmount"]);
                    myNewRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
                    myNewRow["LocalTotalAmount"] = CYDETOR.Data.Convert.ToDecimal(row["LocalTotalAmount"]);
                    myNewRow["GroupCreditorCode"] = row["GroupCreditorCode"];
                    myNewRow.EndEdit();
                    dtblDetail.Rows.Add(myNewRow);
                }
                else
                {
                    // For an existing row, the month cell takes this row's amount while the totals
                    // accumulate, so one source row per creditor, group and month is assumed.
                    // Example: 100 in January and 40 in February for the same pair give January
                    // 100, February 40 and TotalAmount 140.
                    myRowSelected[0].BeginEdit();
                    myRowSelected[0][tempDate] = row["totalAmount"];
                    myRowSelected[0]["Local" + tempDate] = row["LocaltotalAmount"];
                    myRowSelected[0]["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(myRowSelected[0]["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(row["totalAmount"]);
                    myRowSelected[0]["LocalTotalAmount"] = CYDETOR.Data.Convert.ToDecimal(myRowSelected[0]["LocalTotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(row["LocalTotalAmount"]);
                    myRowSelected[0].EndEdit();
                }
                dtblDetail.AcceptChanges();
            }
            //Change Column Name as Month
            for (int i = 0; i < myDateRange.Count; i++)
            {
                // Month columns are renamed to Month1..MonthN and LocalMonth1..LocalMonthN so
                // consumers can bind by position, while DateRange keeps the labels. Example: the
                // third label's columns become Month3 and LocalMonth3.
                tempDate = myDateRange[i].ToString();
                dtblDetail.Columns[tempDate].ColumnName = MONTHCOLUMNNAME + (i + 1);
                dtblDetail.Columns["Local" + tempDate].ColumnName = "LocalMonth" + (i + 1);
            }
        }
        /// <summary>
        /// Decides which creditors stay in Creditor and which detail rows stay in DetailsSub (and
        /// Payment1), according to the zero-balance and group-company options.
        /// </summary>
        public void ZeroBalance(bool IsIncludeZero, bool IsShowGroupCompany, bool IsShowSubCompany, bool IsShowPurchaseAnalysis, bool IsShowPayment)
        {
            // The copy is taken before Creditor is cleared; it is the source creditors are
            // re-imported from.
            DataTable dtblTempCreditor = myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME].Copy();

            // The AccNo key is required by Rows.Contains in CheckBalance.
            DataColumn[] cols1 = new DataColumn[] { myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME].Columns["AccNo"] };
            myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME].PrimaryKey = cols1;

            DataTable dtblCreditor = myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME];
            DataTable dtblMySubDetail = myPurchasePaymentAnalysisDataSet.Tables[SUBDETAILSTABLENAME];
            DataTable dtblMySubDetail1 = new DataTable();

            // Zero balances excluded: Creditor is rebuilt only from creditors that have at least
            // one detail row with a non-zero total.
            if (!IsIncludeZero)
            {
                myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME].Clear();
                CheckBalance(dtblMySubDetail, dtblTempCreditor);

                if (IsShowPurchaseAnalysis & IsShowPayment)
                {
                    dtblMySubDetail1 = myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTABLENAME1];
                    CheckBalance(dtblMySubDetail1, dtblTempCreditor);
                }
            }
            else
            {
                // Zero balances included but sub companies hidden: only IsGroupCompany = 'T'
                // creditors are kept, and detail rows under any other group code are deleted. With
                // no group company at all, Creditor stays empty and the details are left as they
                // are.
                if (IsShowGroupCompany && !IsShowSubCompany)
                {
                    myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME].Clear();

                    DataRow[] groupCompanyRows = dtblTempCreditor.Select("IsGroupCompany = 'T'");
                    if (groupCompanyRows.Length != 0)
                    {
                        string groupCodeList = "";
                        string myWhere = "";

                        foreach (DataRow groupCompanyRow in groupCompanyRows)
                        {
                            dtblCreditor.ImportRow(groupCompanyRow);
                            groupCodeList = groupCodeList + ",'" + StringHelper.ToSingleQuoteString(groupCompanyRow["AccNo"].ToString()) + "'";
                        }

                        // Drops the leading comma. Example: ",'A','B'" becomes "'A','B'".
                        groupCodeList = groupCodeList.Substring(1, groupCodeList.Length - 1);
                        myWhere = "GroupCreditorCode NOT IN(" + groupCodeList + ")";
                        DataRow[] otherGroupDetailRows = dtblMySubDetail.Select(myWhere);

                        foreach (DataRow detailRow in otherGroupDetailRows)
                        {
                            // Delete only marks the rows; FormatSubTable's AcceptChanges removes
                            // them.
                            detailRow.Delete();
                        }

                        if (IsShowPurchaseAnalysis & IsShowPayment)
                        {
                            dtblMySubDetail1 = myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTABLENAME1];
                            DataRow[] otherGroupPaymentRows = dtblMySubDetail1.Select(myWhere);
                            foreach (DataRow paymentRow in otherGroupPaymentRows)
                            {
                                paymentRow.Delete();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps detail rows whose foreign TotalAmount is non-zero and imports their group creditor
        /// from the copy into Creditor once; rows with a zero foreign total are deleted even if
        /// their local total is non-zero. The group creditor must exist in the copy for str[0] to
        /// be found.
        /// </summary>
        public void CheckBalance(DataTable tblSub, DataTable dtblTempCreditor)
        {
            foreach (DataRow dRow in tblSub.Rows)
            {
                if (CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"]) != 0) 
                {
                    DataRow[] str = dtblTempCreditor.Select("AccNo = '" + StringHelper.ToSingleQuoteString(dRow["GroupCreditorCode"].ToString()) + "'");
                    if (!myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME].Rows.Contains(dRow["GroupCreditorCode"]))
                    {
                        myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME].ImportRow(str[0]);
                    }
                }
                else
                {
                    dRow.Delete();
                }
            }
        }
        public void ShowGroupCompany(ArrayList listParentCreditor, bool IsShowSubCompany, bool IsShowPurchaseAnalysis, bool IsShowPayment)
        {
            DataColumn myColumn = new DataColumn();
            myColumn.DataType = typeof(System.String);
            myColumn.ColumnName = "GroupCreditorCode";
            myColumn.Caption = "GroupCreditorCode";
            // The tag column is added to the raw table before copying, so DetailsSub gets the same
            // schema plus GroupCreditorCode and starts empty.
            myPurchasePaymentAnalysisDataSet.Tables[this.subTableName].Columns.Add(myColumn);
            DataTable dtblMySubDetail = myPurchasePaymentAnalysisDataSet.Tables[this.subTableName].Copy();
            dtblMySubDetail.Clear();
            dtblMySubDetail.TableName = SUBDETAILSTABLENAME;
            myPurchasePaymentAnalysisDataSet.Tables.Add(dtblMySubDetail);
            DataTable dtblTempCreditor = myPurchasePaymentAnalysisDataSet.Tables[CREDITORTEMPTABLENAME];
            DataTable dtblSubTable = myPurchasePaymentAnalysisDataSet.Tables[this.subTableName];
            DataTable dtblTemp = myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTEMPTABLENAME];
            DataTable dtblMySubDetail1 = new DataTable();
            // With both views on, Payment1 is built from PaymentTemp the same way.
            if (IsShowPurchaseAnalysis & IsShowPayment)
            {
                myColumn = new DataColumn();
                myColumn.DataType = typeof(System.String);
                myColumn.ColumnName = "GroupCreditorCode";
                myColumn.Caption = "GroupCreditorCode";
                myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTEMPTABLENAME].Columns.Add(myColumn);
                dtblMySubDetail1 = myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTEMPTABLENAME].Copy();
                dtblMySubDetail1.Clear();
                dtblMySubDetail1.TableName = PAYMENTTABLENAME1;
                myPurchasePaymentAnalysisDataSet.Tables.Add(dtblMySubDetail1);
            }

            CYDETOR.TelroNex.GL.GL qryGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
            foreach (ArrayList subList in listParentCreditor)
            {
                // A list with more than one account is a group company and its sub accounts.
                if (subList.Count > 1)
                {
                    //Query Based On Group
                    string number = "";
                    string myWhere = "";

                    for (int i = 0; i < subList.Count; i++)
                    {
                        number = number + ",'" + StringHelper.ToSingleQuoteString(subList[i].ToString()) + "'";
                    }
                    number = number.Substring(1, number.Length - 1);
                    myWhere = "AccNo IN(" + number + ")";
                    // A keyed copy of this group's creditor rows lets Rows.Find read
                    // IsGroupCompany; every account in the list must be present in CreditorTemp,
                    // or Find returns null.
                    DataTable dtblCreditor = myPurchasePaymentAnalysisDataSet.Tables[CREDITORTEMPTABLENAME].Copy();
                    dtblCreditor.Clear();
                    DataColumn[] PK = new DataColumn[] { dtblCreditor.Columns["AccNo"] };
                    dtblCreditor.PrimaryKey = PK;
                    DataRow[] rowX = dtblTempCreditor.Select(myWhere);

                    if (rowX.Length != 0)
                    {
                        foreach (DataRow row in rowX)
                        {
                            dtblCreditor.ImportRow(row);
                        }
                    }
                    foreach (Object subList1 in subList)
                    {
                        if (dtblCreditor.Rows.Find(subList1)["IsGroupCompany"].ToString() == "T")
                        {
                            // For a group-company account, the detail rows of all its sub accounts
                            // are gathered under its own code.
                            ArrayList listTemp = qryGL.GetAllSubAccounts(subList1.ToString());

                            number = "";
                            myWhere = "";

                            for (int i = 0; i < listTemp.Count; i++)
                            {
                                number = number + ",'" + StringHelper.ToSingleQuoteString(listTemp[i].ToString()) + "'";
                            }

                            number = number.Substring(1, number.Length - 1);
                            myWhere = "CreditorCode IN(" + number + ")";
                            DataRow[] rowInSalesSub = dtblSubTable.Select(myWhere);

                            // Rows already tagged with this group are not imported again.
                            DataRow[] DataRowTemp = dtblMySubDetail.Select(myWhere + " AND GroupCreditorCode = '" + subList1.ToString() + "'");

                            if (rowInSalesSub.Length != 0 && DataRowTemp.Length == 0)
                            {
                                InsertNewRowToSubTable(dtblMySubDetail, subList1.ToString(), rowInSalesSub);
                            }

                            if (IsShowPurchaseAnalysis & IsShowPayment)
                            {
                                DataRow[] DataRowPayment = dtblTemp.Select(myWhere);
                                DataRow[] DataRowTemp1 = dtblMySubDetail1.Select(myWhere + " AND GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(subList1.ToString()) + "'");

                                if (DataRowPayment.Length != 0 && DataRowTemp1.Length == 0)
                                {
                                    InsertNewRowToSubTable(dtblMySubDetail1, subList1.ToString(), DataRowPayment);
                                }
                            }
                        }
                        else if (IsShowSubCompany)
                        {
                            // A non-group member is listed under its own code, and only when sub
                            // companies are shown.
                            searchRecord(subList1.ToString(), subList1.ToString(), dtblMySubDetail, dtblSubTable);

                            if (IsShowPurchaseAnalysis & IsShowPayment)
                            {
                                searchRecord(subList1.ToString(), subList1.ToString(), dtblMySubDetail1, dtblTemp);
                            }
                        }
                    }
                }
                else if (subList.Count == 1) 
                { 
                    // A standalone creditor gets detail rows only when sub companies are shown;
                    // otherwise it has none in DetailsSub.
                    if (IsShowSubCompany)
                    {
                        searchRecord(subList[0].ToString(), subList[0].ToString(), dtblMySubDetail, dtblSubTable);
                        if (IsShowPurchaseAnalysis & IsShowPayment)
                        {
                            searchRecord(subList[0].ToString(), subList[0].ToString(), dtblMySubDetail1, dtblTemp);
                        }
                    }
                }
            }

            myPurchasePaymentAnalysisDataSet.Tables[SUBDETAILSTABLENAME].AcceptChanges();
            // Renamed so ZeroBalance and the relations find the creditors under the name Creditor.
            myPurchasePaymentAnalysisDataSet.Tables[CREDITORTEMPTABLENAME].TableName = CREDITORTABLENAME;
        }
        /// <summary>
        /// Copies the rows of one creditor from the source (dtblMySubTable) into the target
        /// (dtblSubTable), tagged with the group code, unless the target already holds rows for
        /// that creditor and group.
        /// </summary>
        public void searchRecord(string creditorCode, string GroupCreditorCode, DataTable dtblSubTable, DataTable dtblMySubTable)
        {
            DataRow[] dRowSelected = dtblMySubTable.Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorCode) + "'");
            DataRow[] DataRowTemp = dtblSubTable.Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorCode) + "' AND GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(GroupCreditorCode) + "'");

            if (dRowSelected.Length != 0 && DataRowTemp.Length == 0)
            {
                InsertNewRowToSubTable(dtblSubTable, GroupCreditorCode, dRowSelected);
            }
        }
        /// <summary>
        /// Writes the group code onto the source row itself and then imports a copy; the source
        /// keeps the last code written, while each copy keeps the code it was imported with, so one
        /// row can appear under several groups. The target must already have a GroupCreditorCode
        /// column.
        /// </summary>
        public void InsertNewRowToSubTable(DataTable dtblSubTable, string GroupCreditorCode, DataRow[] dRowSelected)
        {
            foreach (DataRow dRow in dRowSelected)
            {
                dRow.BeginEdit();
                dRow["GroupCreditorCode"] = GroupCreditorCode;
                dRow.EndEdit();
                dtblSubTable.ImportRow(dRow);
            }
        }
        /// <summary>
        /// Without grouping, each detail row is its own group: the code is copied into
        /// GroupCreditorCode, and rows whose creditor is not in CreditorTemp are deleted.
        /// </summary>
        public void ShowSubCompanyOnly(bool IsShowPurchaseAnalysis, bool IsShowPayment)
        {
            DataTable myTable;
            DataRow[] myRow;

            DataColumn myColumn = new DataColumn();
            myColumn.DataType = typeof(System.String);
            myColumn.ColumnName = "GroupCreditorCode";
            myColumn.Caption = "GroupCreditorCode";
            myPurchasePaymentAnalysisDataSet.Tables[this.subTableName].Columns.Add(myColumn);


            myTable = myPurchasePaymentAnalysisDataSet.Tables[this.subTableName];
            // Select returns an array snapshot, so deleting rows inside the loop does not disturb
            // the enumeration.
            myRow = myTable.Select("", "", DataViewRowState.CurrentRows);
            foreach (DataRow dRow in myRow)
            {
                if (myPurchasePaymentAnalysisDataSet.Tables[CREDITORTEMPTABLENAME].Select("AccNo='" + StringHelper.ToSingleQuoteString(dRow["CreditorCode"].ToString()) + "'").Length != 0)
                {
                    dRow.BeginEdit();
                    dRow["GroupCreditorCode"] = dRow["CreditorCode"];
                    dRow.EndEdit();
                }
                else
                {
                    dRow.Delete();
                }
            }

            // Deletions are committed before the rename to DetailsSub, so later steps only see
            // kept rows.
            myPurchasePaymentAnalysisDataSet.Tables[this.subTableName].AcceptChanges();
            myPurchasePaymentAnalysisDataSet.Tables[this.subTableName].TableName = SUBDETAILSTABLENAME;
            // The rename must happen before the payment block, which looks creditors up under the
            // name Creditor.
            myPurchasePaymentAnalysisDataSet.Tables[CREDITORTEMPTABLENAME].TableName = CREDITORTABLENAME;

            if (IsShowPurchaseAnalysis & IsShowPayment)
            {
                DataColumn myColumn1 = new DataColumn();
                myColumn1.DataType = typeof(System.String);
                myColumn1.ColumnName = "GroupCreditorCode";
                myColumn1.Caption = "GroupCreditorCode";
                myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTEMPTABLENAME].Columns.Add(myColumn1);
                myTable = myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTEMPTABLENAME];
                myRow = myTable.Select("", "", DataViewRowState.CurrentRows);
                foreach (DataRow dRow in myRow)
                {
                    if (myPurchasePaymentAnalysisDataSet.Tables[CREDITORTABLENAME].Select("AccNo='" + StringHelper.ToSingleQuoteString(dRow["CreditorCode"].ToString()) + "'").Length != 0)
                    {
                        dRow.BeginEdit();
                        dRow["GroupCreditorCode"] = dRow["CreditorCode"];
                        dRow.EndEdit();
                    }
                    else
                    {
                        dRow.Delete();
                    }
                }
                myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTEMPTABLENAME].AcceptChanges();
                // Renamed to the name ZeroBalance and FormatSubTable read for the payment details.
                myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTEMPTABLENAME].TableName = PAYMENTTABLENAME1;
            }

        }
        /// <summary>
        /// Builds the SQL fragments, runs the virtual queries in order and returns true when
        /// CreditorTemp has any rows.
        /// </summary>
        public bool getCreditorPurchasePayment(bool IsShowPurchaseAnalysis, bool IsIncludeCNDN, bool IsShowPayment, CreditorSortByOption2 SortBy2, CreditorGroupByOption2 GroupBy2, bool IsInLocalCurrency)
        {
            // An option not listed here leaves the fragment from the previous call in place.
            switch (SortBy2)
            {
                case CreditorSortByOption2.CreditorCode: mySortIDSQL = "A.AccNo AS SortID"; break;
                case CreditorSortByOption2.CreditorName: mySortIDSQL = "A.CompanyName AS SortID"; break;
                case CreditorSortByOption2.PurchaseAgent: mySortIDSQL = "A.PurchaseAgent AS SortID"; break;
                case CreditorSortByOption2.AreaCode: mySortIDSQL = "A.AreaCode AS SortID"; break;
                case CreditorSortByOption2.CreditorType: mySortIDSQL = "A.CreditorType AS SortID"; break;
            }

            switch (GroupBy2)
            {
                // NoGroup still emits GroupID, GroupIDName and GroupIDDescription as constants, so
                // the result has the same columns in every case; the S, R and D aliases refer to
                // joins in the query these fragments are placed into.
                case CreditorGroupByOption2.NoGroup: this.myGroupBySQL = ", '' AS GroupID, 'None' AS GroupIDName, '' AS GroupIDDescription"; break;
                case CreditorGroupByOption2.PurchaseAgent: this.myGroupBySQL = ", A.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, S.Description AS GroupIDDescription"; break;
                case CreditorGroupByOption2.AreaCode: this.myGroupBySQL = ", A.AreaCode AS GroupID, 'Area Code' AS GroupIDName, R.Description AS GroupIDDescription"; break;
                case CreditorGroupByOption2.CreditorType: this.myGroupBySQL = ", A.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, D.Description AS GroupIDDescription"; break;
            }

            myCurrencyFieldSQL = "A.CurrencyCode";
            QueryCreditor();
            
            if (IsShowPurchaseAnalysis)
            {
                // Amounts come from NetTotal when totals include tax and from Total2 otherwise.
                if (myIsShowTotalWithTax)
                {
                    myLocalTotalAmtFieldSQL = "COALESCE(SUM(i.LocalNetTotal),0)";
                    // Each knock-off is converted to local currency with its own row's
                    // local-to-foreign ratio. Example: NetTotal 100, LocalNetTotal 400 and
                    // KnockOffAmt 25 give a local knock-off of 100 and a local outstanding amount
                    // of 300, against a foreign outstanding amount of 75.
                    myLocalKnockOffAmt = "COALESCE(SUM(p.LocalNetTotal),0) - COALESCE(SUM(p.KnockOffAmt*(p.LocalNetTotal/p.NetTotal)),0)";
                    myTotalAmtFieldSQL = "COALESCE(SUM(i.NetTotal),0)";
                    myKnockOffAmt = "COALESCE(SUM(p.NetTotal),0) - COALESCE(SUM(p.KnockOffAmt),0)";

                }
                else 
                {
                    myLocalTotalAmtFieldSQL = "COALESCE(SUM(i.LocalTotal2),0)";
                    myLocalKnockOffAmt = "COALESCE(SUM(p.LocalTotal2),0) - COALESCE(SUM(p.KnockOffAmt*(p.LocalTotal2/p.Total2)),0)";
                    myTotalAmtFieldSQL = "COALESCE(SUM(i.Total2),0)";
                    myKnockOffAmt = "COALESCE(SUM(p.Total2),0) - COALESCE(SUM(p.KnockOffAmt),0)";
                }
                
                // QueryInvoice must run after the fragments are set; InvoiceNetTotal needs
                // Invoice, CN and DN to be loaded.
                QueryInvoice();
                if (IsIncludeCNDN)
                {
                    QueryCN();
                    QueryDN();
                    InvoiceNetTotal();
                }
            }

            if (IsShowPayment)
            {
                // These assignments overwrite the shared fragments, so the purchase queries above
                // must already have run.
                myLocalTotalAmtFieldSQL = "COALESCE(SUM(i.LocalPaymentAmt),0)";
                myLocalKnockOffAmt = "COALESCE(SUM(p.LocalPaymentAmt),0) - COALESCE(SUM(p.KnockOffAmt*(p.LocalPaymentAmt/p.PaymentAmt)),0)";
                myTotalAmtFieldSQL = "COALESCE(SUM(i.PaymentAmt),0)";
                myKnockOffAmt = "COALESCE(SUM(p.PaymentAmt),0) - COALESCE(SUM(p.KnockOffAmt),0)";
                QueryPayment();
            }

            if (IsShowPurchaseAnalysis)
            {
                // The name is read back from the table itself, so the table must exist once the
                // queries have run.
                this.subTableName = myPurchasePaymentAnalysisDataSet.Tables[INVOICETABLENAME].TableName;
            }
            else
            {
                this.subTableName = myPurchasePaymentAnalysisDataSet.Tables[PAYMENTTEMPTABLENAME].TableName;
            }

            if (myPurchasePaymentAnalysisDataSet.Tables[CREDITORTEMPTABLENAME].Rows.Count != 0) {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Resolves the type from its full name and defaults the column to false, which suits the
        /// Boolean flags it is used for here.
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnType)
        {
            DataColumn myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType(ColumnType);
            myColumn.ColumnName = ColumnName;
            myColumn.DefaultValue = false;
            dtblSelected.Columns.Add(myColumn);
        }
        /// <summary>
        /// Folds credit and debit notes into the Invoice table by CreditorCode and Date, then adds
        /// the notes that matched no invoice as rows of their own.
        /// </summary>
        public void InvoiceNetTotal()
        {
            DataTable dtblInvoice = myPurchasePaymentAnalysisDataSet.Tables[INVOICETABLENAME];
            DataTable dtblCN = myPurchasePaymentAnalysisDataSet.Tables[CNTABLENAME];
            DataTable dtblDN = myPurchasePaymentAnalysisDataSet.Tables[DNTABLENAME];

            // The Included flag is added only to non-empty tables; the later passes check the row
            // count again before using it.
            if (dtblCN.Rows.Count != 0)
            {
                CreateNewColumn(dtblCN, "Included", "System.Boolean");
            }

            if (dtblDN.Rows.Count != 0)
            {
                CreateNewColumn(dtblDN, "Included", "System.Boolean");
            }

            foreach (DataRow dRow in dtblInvoice.Rows)
            {
                // Notes match on CreditorCode and on Date compared as text, and only the first
                // match is applied to each invoice row.
                DataRow[] dRowFilterCN = dtblCN.Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(dRow["CreditorCode"].ToString()) + "' AND Date = '" + StringHelper.ToSingleQuoteString(dRow["Date"].ToString()) + "'");
                DataRow[] dRowFilterDN = dtblDN.Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(dRow["CreditorCode"].ToString()) + "' AND Date = '" + StringHelper.ToSingleQuoteString(dRow["Date"].ToString()) + "'");
                dRow.BeginEdit();
                // ReadOnly is cleared so the amount columns can be overwritten.
                dRow.Table.Columns["TotalAmount"].ReadOnly = false;
                dRow.Table.Columns["LocalTotalAmount"].ReadOnly = false;

                // A credit note is subtracted and a debit note added. Example: invoice 1000, CN
                // 150 and DN 50 for the same creditor and month give 900.
                if (dRowFilterCN.Length != 0)
                {
                    dRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"]) - CYDETOR.Data.Convert.ToDecimal(dRowFilterCN[0]["TotalAmount"]);
                    dRow["LocalTotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"]) - CYDETOR.Data.Convert.ToDecimal(dRowFilterCN[0]["LocalTotalAmount"]);
                    dRowFilterCN[0]["Included"] = true;
                }

                if (dRowFilterDN.Length != 0)
                {
                    dRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(dRowFilterDN[0]["TotalAmount"]);
                    dRow["LocalTotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(dRowFilterDN[0]["LocalTotalAmount"]);
                    dRowFilterDN[0]["Included"] = true;
                }

                dRow.EndEdit();
            }

            // Debit notes with no invoice are netted against a credit note of the same creditor
            // and date, which is then marked Included, and are imported as invoice rows. Select
            // runs before the flag column is removed so it can still use it.
            if (dtblDN.Rows.Count != 0)
            {
                DataRow[] dRowNotIncluded = dtblDN.Select("Included=false");
                dtblDN.Columns.Remove("Included");

                foreach (DataRow dRow in dRowNotIncluded)
                {
                    DataRow[] dRowFilter = dtblCN.Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(dRow["CreditorCode"].ToString()) + "' AND Date = '" + StringHelper.ToSingleQuoteString(dRow["Date"].ToString()) + "'");
                    if (dRowFilter.Length != 0)
                    {
                        dRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"].ToString()) - CYDETOR.Data.Convert.ToDecimal(dRowFilter[0]["TotalAmount"].ToString());
                        dRow["LocalTotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"].ToString()) - CYDETOR.Data.Convert.ToDecimal(dRowFilter[0]["LocalTotalAmount"].ToString());
                        dRowFilter[0]["Included"] = true;
                    }
                    dtblInvoice.ImportRow(dRow);
                }
            }

            // This pass runs after the debit-note pass, so credit notes consumed there are
            // skipped; the rest are negated and imported. Example: a lone CN of 200 becomes a -200
            // row.
            if (dtblCN.Rows.Count != 0)
            {
                DataRow[] dRowNotIncluded = dtblCN.Select("Included=false");
                dtblCN.Columns.Remove("Included");

                foreach (DataRow dRow in dRowNotIncluded)
                { 
                    dRow["TotalAmount"] = -CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"].ToString());
                    dRow["LocalTotalAmount"] = -CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"].ToString());
                    dtblInvoice.ImportRow(dRow);
                }
            }
        }
        /// <summary>
        /// Fills myCreditorCode, mySubCreditorCode and the caller's list from the rows of
        /// QueryIsParentCreditor.
        /// </summary>
        private void FindCreditorStructure(ArrayList listParentCreditor, bool IsShowGroupCompany)
        {
            DataTable myTable = QueryIsParentCreditor();
            CYDETOR.TelroNex.GL.GL qryGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);

            foreach (DataRow row in myTable.Rows)
            {
                // With grouping, a group company contributes its GetAllSubAccounts list as one
                // entry, and any other creditor a one-item list.
                if (IsShowGroupCompany)
                {
                    if (row["IsGroupCompany"].ToString() == "T")
                    {
                        ArrayList myList = qryGL.GetAllSubAccounts(row["AccNo"].ToString());
                        listParentCreditor.Add(myList);
                        for (int i = 0; i < myList.Count; i++)
                        {
                            myCreditorCode.Add(myList[i].ToString());
                            // The first entry of each list is added to myCreditorCode but not to
                            // mySubCreditorCode.
                            if (i != 0) 
                            {
                                mySubCreditorCode.Add(myList[i].ToString());
                            }
                        }
                    }
                    else
                    {
                        ArrayList myList = new ArrayList();
                        myList.Add(row["AccNo"]);
                        listParentCreditor.Add(myList);
                        myCreditorCode.Add(row["AccNo"]);
                    }
                }
                else 
                {
                    // Without grouping only myCreditorCode is filled, and listParentCreditor stays
                    // empty.
                    myCreditorCode.Add(row["AccNo"]);
                }
            }
        }
		#region data support
		/// <summary>
		/// The base query methods do nothing; they are expected to add the tables later steps read
		/// by name.
		/// </summary>
		protected virtual void QueryCreditor() {
			return;
		}

		protected virtual void QueryInvoice() {
			return;
		}
		
		protected virtual void QueryCN() {
			return;
		}
		
		protected virtual void QueryDN() {
			return;
		}

        protected virtual void QueryPayment()
        {
            return;
        }

        protected virtual void QueryZeroCreditorCodeProvided(bool IsShowPurchaseAnalysis, bool IsShowPayment)
        {
            return;
        }

        /// <summary>
        /// The base version returns null; FindCreditorStructure reads Rows from the result, so a
        /// derived class must return a table.
        /// </summary>
        protected virtual System.Data.DataTable QueryIsParentCreditor()
        {
            return null;
        }

		#endregion
	}
}
