/*
 * Builds goods received note detail listings on SQL Server: a search step fills a grid table with
 * one row per detail line, and a report step loads header-plus-detail rows for chosen detail keys
 * and hands them to the report tool. Create returns the nested SQL subclass, which overrides the
 * virtual loaders and searches of the outer class. The searches reset oldDtlKeyList, which with
 * the other old* fields decides whether print and preview reuse the cached data source or rebuild
 * it. Report and designer data both pass through PreparingDetailListingReportDataSet, which adds a
 * one-row option table.
 */
#region Using
using CYDETOR.Data;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.Utils;
#endregion
namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// Holds the cached report state and the print, preview and data-preparation steps. The loading
    /// and searching members here are empty virtuals that only the nested SQL subclass fills in.
    /// </summary>
    public class GoodsReceivedNoteDetailListingReport : GoodsReceivedNoteCommand
    {
        #region GR Detail Listing Report

        /// <summary>
        /// Nested inside the class it derives from, so it can reach the protected fields such as
        /// myDBSetting, oldDtlKeyList and the virtual loaders. Instances come from Create when the
        /// server type is SQL.
        /// </summary>
        public class GoodsReceivedNoteDetailListingReportSQL : GoodsReceivedNoteDetailListingReport
        {
            /// <summary>
            /// Internal, so callers outside the assembly go through Create rather than constructing
            /// this directly.
            /// </summary>
            internal GoodsReceivedNoteDetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {

            }

            #region Report generate

            /// <summary>
            /// Returns a DataSet whose "Master" table joins each header row of vGoodsReceivedNote
            /// to its detail rows for the given key list. Computed SortID and Group* columns are
            /// appended so the report layout can sort and group. The query text has two
            /// placeholders: {0} for the sort column and {1} for the group columns, filled near the
            /// end.
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, GoodsReceivedNoteDetailReportingCriteria criteria)
            {
                string cmdText = "";

                // With package detail included, the detail side is an inline subquery from
                // CreateViewGoodsReceiveNoteDetailSqlString rather than the
                // vGoodsReceivedNoteDetail view.
                if (criteria.IncludeItemPackageDetail)
                {
                    string viewGoodsReceivedNoteDetail = CreateViewGoodsReceiveNoteDetailSqlString();
                    // The appended WHERE sits inside the parentheses, where A is the GRDTL alias
                    // of the subquery, so it drops detail lines that carry a PackageDocKey before
                    // the join.
                    if (criteria.ExcludeItemPackageMaster)
                    {
                        cmdText = "Select A.*, B.* {0} {1} From vGoodsReceivedNote A " +
                            "Inner Join (" + viewGoodsReceivedNoteDetail + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        // Keeps all subquery detail lines, package rows included, and orders the
                        // result by detail key.
                        cmdText = "Select A.*, B.* {0} {1} From vGoodsReceivedNote A " +
                            "Inner Join (" + viewGoodsReceivedNoteDetail + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    // Without package detail the plain detail view is joined. Rows are kept only
                    // when their DtlKey appears among the rows LIST returns for the @DtlKeyList
                    // string.
                    cmdText = "Select A.*, B.* {0} {1} From vGoodsReceivedNote A " +
                        "Inner Join vGoodsReceivedNoteDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                // Both fragments start with a comma so they can be dropped straight after B.* in
                // the select list. If SortBy matches none of the options below, sortID stays empty
                // and no SortID column is produced.
                string sortID = "";
                string group = "";

                if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                {
                    sortID = ",A.DocNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                {
                    // Style 112 gives yyyymmdd text, so a plain string sort of SortID matches date
                    // order.
                    sortID = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                }
                else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                {
                    sortID = ",A.CreditorCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                {
                    sortID = ",A.CreditorName AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                {
                    sortID = ",A.CreditorType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                {
                    sortID = ",A.PurchaseAgent AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                {
                    sortID = ",A.CreditorAreaCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                {
                    sortID = ",B.ItemCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                {
                    sortID = ",B.ItemGroup AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                {
                    sortID = ",B.ItemType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                {
                    sortID = ",B.Location AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                {
                    sortID = ",B.ProjNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                {
                    sortID = ",B.DeptNo AS SortID";
                }
                // Every branch, the fallback included, yields the same four columns GroupID,
                // GroupIDName, GroupIDDisplay and GroupIDDescription, so the report layout can
                // always bind to them.
                if (criteria.GroupBy == DetailListingGroupByOption.CreditorCode)
                {
                    group = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.CreditorType)
                {
                    group = ",A.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, A.CreditorType AS GroupIDDisplay, A.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                {
                    group = ",A.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, A.PurchaseAgent AS GroupIDDisplay, A.PurchaseAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                {
                    group = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                {
                    group = ",A.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.CreditorAreaCode AS GroupIDDisplay, A.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                {
                    // GroupID is yyyy/mm/dd (style 23 with dashes replaced), which sorts in date
                    // order. GroupIDDisplay is style 103 dd/mm/yyyy with the slashes removed,
                    // giving ddmmyyyy. The description prefixes "Group By " to the dd/mm/yyyy
                    // form.
                    group = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                {
                    // Truncating style 112 to six characters leaves yyyymm as a sortable month
                    // key. The display text is the month name, a space and the four-digit year.
                    group = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                {
                    // Four characters of style 112 give yyyy, used as key, display and in the
                    // description.
                    group = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                {
                    group = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                {
                    group = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                {
                    group = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                {
                    group = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                {
                    group = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                {
                    group = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                {
                    group = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                }
                else
                {
                    // No grouping: empty-string columns keep the shape of the result the same as
                    // the grouped cases.
                    group = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                
                // Fills {0} with the sort fragment and {1} with the group fragment. Braces
                // anywhere else in cmdText would break this format call.
                cmdText = string.Format(cmdText, sortID, group);

                DataSet myReportingDataSet = new DataSet();

                // The key list goes in as a parameter. The result table is named "Master", and
                // PreparingDetailListingReportDataSet later takes it as Tables[0].
                myDBSetting.LoadDataSet(myReportingDataSet, "Master", cmdText, false,
                    new SqlParameter("@DtlKeyList", dtlKeys));

                return myReportingDataSet;
            }

            #endregion

            #region Report designer

            /// <summary>
            /// Sample data for the report designer. It has the same shape as the report query but
            /// takes rows from the first ten DocNo values of vGoodsReceivedNote instead of a key
            /// list. The package options come from static fields of
            /// FormGoodsReceivedNotePrintDetailListing rather than from a criteria object.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string cmdText = "";

                if (FormGoodsReceivedNotePrintDetailListing.myIncItemPackageDetail)
                {
                    string viewGoodsReceivedNoteDetail = CreateViewGoodsReceiveNoteDetailSqlString();
                    if (FormGoodsReceivedNotePrintDetailListing.myExcItemPackageMaster)
                    {
                        // The Top 10 restriction is part of the join condition instead of a WHERE
                        // clause, and it limits the sample to those documents.
                        cmdText = "Select A.*, B.* {0} {1} from vGoodsReceivedNote A " +
                            "inner join (" + viewGoodsReceivedNoteDetail + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vGoodsReceivedNote)";
                    }
                    else
                    {
                        cmdText = "Select A.*, B.* {0} {1} from vGoodsReceivedNote A " +
                            "inner join (" + viewGoodsReceivedNoteDetail + ") B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vGoodsReceivedNote) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    cmdText = "Select A.*, B.* {0} {1} from vGoodsReceivedNote A " +
                        "inner join vGoodsReceivedNoteDetail B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vGoodsReceivedNote)";
                }

                // Fixed date sort and creditor-code grouping, so the designer always sees
                // populated SortID and Group* columns.
                string sortID = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string group = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";

                cmdText = string.Format(cmdText, sortID, group);

                DataSet myReportingDataSet = new DataSet();

                // No parameters are passed, because this query uses none.
                myDBSetting.LoadDataSet(myReportingDataSet, "Master", cmdText, false);

                return myReportingDataSet;
            }

            #endregion

            /// <summary>
            /// Fills newDS "Master" with one row per detail line, including every GR and GRDTL
            /// column plus UDF columns, for the advanced criteria and the user's agent filter. When
            /// KeepSearchResult is set, rows ticked in checkEditColumnName are ticked again after
            /// the refill, matched by DtlKey.
            /// </summary>
            public override void DetailListingAdvanceSearch(GoodsReceivedNoteAdvanceCriteria criteria, DataSet newDS, GoodsReceivedNoteReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Clearing the cached key list makes the next print or preview rebuild its data
                // source instead of reusing the old one.
                oldDtlKeyList = "";

                // All relations are cleared, but only when the master-detail relation exists and
                // can be removed. Both tables are then filled independently.
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable headerTable = newDS.Tables["Master"];
                string udfColumn = "";

                // UDF fields are aliased with a GR or GRDTL prefix, so a header field and a detail
                // field with the same name do not collide in the result. For example, field X on
                // both tables becomes GRX and GRDTLX.
                CYDETOR.TelroNex.UDF.UDFUtil myUDFUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                foreach (CYDETOR.TelroNex.UDF.UDFColumn formUDLTable in myUDFUtil.GetUDF("GR"))
                {
                    udfColumn = udfColumn + " , GR." + formUDLTable.FieldName + " AS GR" + formUDLTable.FieldName + " ";
                }
                foreach (CYDETOR.TelroNex.UDF.UDFColumn formDetailUDLTable in myUDFUtil.GetUDF("GRDTL"))
                {
                    udfColumn = udfColumn + " , B." + formDetailUDLTable.FieldName + " AS GRDTL" + formDetailUDLTable.FieldName + " ";
                }

                SqlConnection myConnection = new SqlConnection(this.myDBSetting.ConnectionString);
                // The {0} placeholder takes the criteria clause. The agent filter is appended
                // after it with "and", so the WHERE text has to stay last in the statement.
                string qryString = " Select GR.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.AreaCode, D.CreditorType, " +
                                   " Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, " +
                                   " B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + udfColumn + " " +
                                   " From GR " +
                                   " Inner Join GRDTL B on GR.DocKey = B.DocKey " +
                                   " Left Outer Join Creditor D On (GR.CreditorCode = D.AccNo) " +
                                   " Left Outer Join Item I On (B.ItemCode = I.ItemCode) " +
                                   " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) " +
                                   " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) " +
                                   " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) " +
                                   " Where {0} ";
                try
                {
                    SqlDataAdapter myAdapter = null;
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = myConnection;
                    // BuildSQL returns the condition text for the criteria and may add parameters
                    // to cmd. An empty result is replaced with (1=1) so that "Where" is never left
                    // bare and the agent filter can still be joined with "and".
                    string whereClause = criteria.BuildSQL(cmd);
                    if (whereClause == string.Empty)
                    {
                    
                        whereClause = "(1=1)";
                    }
                    
                    qryString = string.Format(qryString, whereClause);
                    // Restricts rows to the purchase agents the current user is allowed, through
                    // the user's FilterAgent. An empty string means no restriction.
                    string purchaseAgentFilter = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GR.PurchaseAgent");
                    if (purchaseAgentFilter != "")
                    {
                        qryString = qryString + " and " + purchaseAgentFilter;
                    }
                    
                    cmd.CommandText = qryString;
                    cmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                    myAdapter = new SqlDataAdapter(cmd);
                    
                    // Holds the DtlKey of each ticked row before the fill. It stays null when
                    // results are cleared, so no restore happens.
                    Nullable<long>[] docKeyArray = null;
                    if (!criteria.KeepSearchResult)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else
                    {
                        // Ticked rows are only collected when a check column is named and the
                        // table already has rows. Select uses DataTable expression syntax, so the
                        // column name must be a valid column of headerTable.
                        if (checkEditColumnName.Length > 0 && headerTable.Rows.Count > 0)
                        {
                            DataRow[] rowArray = headerTable.Select(string.Format("{0} = true", checkEditColumnName));
                            docKeyArray = new Nullable<long>[rowArray.Length];
                            for (int count = 0; count <= rowArray.Length - 1; count++)
                            {
                                docKeyArray[count] = CYDETOR.Data.Convert.ToInt64(rowArray[count]["DtlKey"]);
                            }
                        }
                    }
                    
                    // The connection is never opened explicitly here. SqlDataAdapter.Fill opens a
                    // closed connection itself and closes it again afterwards.
                    myAdapter.Fill(headerTable);

                    // The primary key is set only once, after the first fill. Later fills into a
                    // kept table then match rows by DtlKey instead of appending duplicates, and
                    // Rows.Find below can look rows up by key.
                    if (headerTable.PrimaryKey.Length == 0)
                        headerTable.PrimaryKey = new DataColumn[] { headerTable.Columns["DtlKey"] };
                    
                    //Restore the checked rows
                    if ((docKeyArray != null))
                    {
                        // Any ticked key that no longer comes back from the query gives a null
                        // Find result and is skipped.
                        foreach ( Nullable<long> docKey in docKeyArray)
                        {
                            DataRow row = headerTable.Rows.Find(docKey.Value);
                            if ((row != null))
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A SqlException goes to DataError.HandleSqlException first and is rethrown if
                    // that returns. Only a ConstraintException, for example from merging into a
                    // keyed table, is swallowed.
                    if (ex is SqlException)
                        DataError.HandleSqlException((SqlException) ex);
                    
                    if (!(ex is ConstraintException))
                        throw;
                }
                finally
                {
                    // Runs on success and on every exception path, so the connection is released
                    // either way.
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }

            /// <summary>
            /// Fills newDS "Master" for the basic search, selecting only the grid columns named in
            /// the comma-separated columnName. Each name is mapped to a GR, GRDTL, joined-table or
            /// UDF expression. Package-line filtering, the sort view and ticked-row restoring
            /// follow the criteria.
            /// </summary>
            public override void DetailListingBasicSearch(GoodsReceivedNoteDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                oldDtlKeyList = "";

                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable headerTable = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];

                // {0} receives the built column list and {1} the WHERE clause. CreditorType,
                // AreaCode, DtlKey, ItemGroup and ItemType are always selected, which is why the
                // loop below skips those names.
                string qryString = " SELECT {0}, D.CreditorType, D.AreaCode, GRDTL.DtlKey, I.ItemGroup, I.ItemType " +
                    " FROM GR " +
                    " Inner Join GRDTL on GR.DocKey = GRDTL.DocKey " +
                    " LEFT OUTER JOIN Creditor D ON (GR.CreditorCode = D.AccNo) " +
                    " Left Outer Join Item I On (GRDTL.ItemCode = I.ItemCode) " +
                    " LEFT OUTER JOIN Project On (GRDTL.ProjNo = Project.ProjNo) " +
                    " LEFT OUTER JOIN Dept On (GRDTL.DeptNo = Dept.DeptNo) " +
                    " LEFT OUTER JOIN TaxType On (GRDTL.TaxType = TaxType.TaxType) " +
                    " WHERE {1}";

                // columnName is reused as the output list after its input has been split.
                string[] columnHeader = columnName.Split(',');
                columnName = string.Empty;
                // Grid names that belong to the detail side. The loop below maps most of them to
                // the GRDTL column of the same name, and renames a few that come from other tables
                // or are calculated.
                string[] columnDetail = new string[] { "ItemCode", "Location", "DtlDescription", "FurtherDescription", "OurPONo", "OurPODate", "DeliveryDate", "EstimatedDeliveryDate", "ProjNo", "DeptNo", "UOM", "Qty", "Rate", "SmallestQty", "TransferedQty", "FOCQty", "BatchNo", "SerialNoList", "FOCTransferedQty", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "TaxRate", "DtlTax", "SubTotal", "LocalSubTotal", "DtlTransferable", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc" };
                bool detailColCheck = false;

                foreach (string col in columnHeader)
                {
                    string titleCol = col.Trim();
                    detailColCheck = false;

                    // CreditorType is already selected from the creditor join, so listing it again
                    // would give a duplicate column.
                    if (titleCol == "CreditorType")
                        continue;
                    foreach (string detailCol in columnDetail)
                    {
                        if (detailCol == titleCol)
                        {
                            detailColCheck = true;

                            if (detailCol == "DtlDescription")
                            {
                                // Replacing the whole name with the expression just yields the
                                // expression, for example "GRDTL.Description as DtlDescription,".
                                // Every branch ends with a comma; the trailing one is removed
                                // after the loop.
                                columnName += titleCol.Replace(titleCol, "GRDTL.Description as " + titleCol + ",");
                                break;
                            }
                            else if (detailCol == "DtlTax")
                            {
                                columnName += titleCol.Replace(titleCol, "GRDTL.Tax as " + titleCol + ",");
                                break;
                            }
                            else if (detailCol == "DtlTransferable")
                            {
                                columnName += titleCol.Replace(titleCol, "GRDTL.Transferable as " + titleCol + ",");
                                break;
                            }
                            else if (detailCol == "ProjDesc")
                            {
                                columnName += titleCol.Replace(titleCol, "Project.Description as " + titleCol + ",");
                                break;
                            }
                            else if (detailCol == "DeptDesc")
                            {
                                columnName += titleCol.Replace(titleCol, "Dept.Description as " + titleCol + ",");
                                break;
                            }
                            else if (detailCol == "DtlTotalInTax")
                            {
                                // A detail line total is its pre-tax subtotal plus tax: for
                                // example 100 + 6 gives DtlTotalInTax 106.
                                columnName += titleCol.Replace(titleCol, "GRDTL.SubTotalExTax + GRDTL.Tax as " + titleCol + ",");
                                break;
                            }
                            else if (detailCol == "DtlTaxTypeDesc")
                            {
                                columnName += titleCol.Replace(titleCol, "TaxType.Description as " + titleCol + ",");
                                break;
                            }
                            else
                            {
                                // Detail names that need no renaming are qualified with GRDTL, for
                                // example ItemCode becomes "GRDTL.ItemCode,".
                                columnName += titleCol.Replace(titleCol, "GRDTL." + titleCol + ",");
                                break;
                            }
                        }
                    }
                    // A name matches a header UDF when it equals "GR" plus the field name, and a
                    // detail UDF when it equals "GRDTL" plus the field name. This mirrors the
                    // aliases used by the advanced search.
                    CYDETOR.TelroNex.UDF.UDFUtil myUDFUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                    foreach (CYDETOR.TelroNex.UDF.UDFColumn dc in myUDFUtil.GetUDF("GR"))
                    {
                        if ("GR" + dc.FieldName == col.Trim())
                        {
                            columnName = columnName + "GR." + dc.FieldName + " AS GR" + dc.FieldName + ",";
                            detailColCheck = true;
                            break;
                        }
                    }
                    foreach (CYDETOR.TelroNex.UDF.UDFColumn dc in myUDFUtil.GetUDF("GRDTL"))
                    {

                        if ("GRDTL" + dc.FieldName == col.Trim())
                        {
                            columnName = columnName + "GRDTL." + dc.FieldName + " AS GRDTL" + dc.FieldName + ",";
                            detailColCheck = true;
                            break;
                        }
                    }

                    // Names matched nowhere else are taken as GR header columns. AreaCode,
                    // ItemGroup and ItemType are skipped because the fixed part of the select
                    // already supplies them. For example, "DocNo, ItemCode, DtlTax" ends as
                    // "GR.DocNo,GRDTL.ItemCode,GRDTL.Tax as DtlTax,".
                    if (!detailColCheck)
                        if (titleCol == "AreaCode" || titleCol == "ItemGroup" || titleCol == "ItemType")
                            ;
                        else
                            columnName += titleCol.Replace(titleCol, "GR." + titleCol + ",");
                }
                // Removes the single trailing comma so the list fits before ", D.CreditorType". An
                // empty input would leave {0} empty and the select would start with a comma.
                if (columnName.EndsWith(","))
                    columnName = columnName.Remove(columnName.Length - 1, 1);

                columnName = columnName.Trim();

                string cmdText = string.Empty;

                SqlConnection myConn = new SqlConnection(this.myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = myConn;

                    // GetWhereSQL may add parameters to cmd. An empty clause becomes (1=1), so
                    // every AND appended below stays valid.
                    string whereClause = GetWhereSQL(criteria, cmd);
                    if (whereClause == string.Empty)
                    {
                        cmdText = string.Format(qryString, columnName, "(1=1)");
                    }
                    else
                    {
                        cmdText = string.Format(qryString, columnName, whereClause);
                    }

                    string purchaseAgentFilter = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GR.PurchaseAgent");
                    if (purchaseAgentFilter != string.Empty)
                    {
                        cmdText = cmdText + " AND " + purchaseAgentFilter;
                    }

                    // Without package detail, lines that have a PackageDocKey or a ParentDtlKey
                    // are both dropped. With package detail and ExcludeItemPackageMaster, only
                    // lines with a PackageDocKey are dropped.
                    if (!criteria.IncludeItemPackageDetail)
                    {
                        cmdText += " AND GRDTL.PackageDocKey IS NULL AND GRDTL.ParentDtlKey IS NULL";
                    }
                    else
                    {
                        if (criteria.ExcludeItemPackageMaster)
                        {
                            cmdText += " AND GRDTL.PackageDocKey IS NULL";
                        }
                    }
                    
                    cmd.CommandText = cmdText;
                    cmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter myAdapter = new SqlDataAdapter(cmd);

                    Nullable<long>[] docKeyArray = null;
                    // Same keep-or-clear handling as the advanced search: the DtlKey values of
                    // ticked rows are stored before the fill and restored after it.
                    if (!criteria.KeepSearchResult)
                    {
                        detailTable.Clear();
                        headerTable.Clear();
                    }
                    else
                    {
                        if (chkEditColumnName.Length > 0 && headerTable.Rows.Count > 0)
                        {
                            DataRow[] rowArray = headerTable.Select(string.Format("{0} = true", chkEditColumnName));
                            docKeyArray = new Nullable<long>[rowArray.Length];
                            for (int count = 0; count <= rowArray.Length - 1; count++)
                            {
                                docKeyArray[count] = CYDETOR.Data.Convert.ToInt64(rowArray[count]["DtlKey"]);
                            }
                        }
                    }

                    // The connection is opened explicitly here, and Fill leaves an already open
                    // connection open; the finally block closes it.
                    myConn.Open();
                    myAdapter.Fill(headerTable);

                    // The key is set after the first fill, for the same merge-by-DtlKey and
                    // Rows.Find reasons as in the advanced search.
                    if (headerTable.PrimaryKey.Length == 0)
                        headerTable.PrimaryKey = new DataColumn[] { headerTable.Columns["DtlKey"] };

                    // Sorting is applied to the default view, not to the rows themselves. The Area
                    // option sorts on AreaCode from the creditor join. An unmatched SortBy leaves
                    // the view's current sort unchanged.
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                        headerTable.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        headerTable.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                        headerTable.DefaultView.Sort = "CreditorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                        headerTable.DefaultView.Sort = "CreditorName";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                        headerTable.DefaultView.Sort = "CreditorType";
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                        headerTable.DefaultView.Sort = "PurchaseAgent";
                    else if (criteria.SortBy == DetailListingSortByOption.Area)
                        headerTable.DefaultView.Sort = "AreaCode";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                        headerTable.DefaultView.Sort = "ItemCode";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                        headerTable.DefaultView.Sort = "ItemGroup";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                        headerTable.DefaultView.Sort = "ItemType";
                    else if (criteria.SortBy == DetailListingSortByOption.Location)
                        headerTable.DefaultView.Sort = "Location";
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                        headerTable.DefaultView.Sort = "ProjNo";
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                        headerTable.DefaultView.Sort = "DeptNo";

                    //Restore the checked rows
                    if ((docKeyArray != null))
                    {
                        foreach ( Nullable<long> docKey in docKeyArray)
                        {
                            DataRow row = headerTable.Rows.Find(docKey.Value);
                            if ((row != null))
                            {
                                row[chkEditColumnName] = true;
                            }
                        }
                    }

                }
                catch (SqlException ex)
                {
                    // Only SqlException is caught, and it goes to the shared handler. Any other
                    // exception propagates after the finally block closes the connection.
                    CYDETOR.Data.DataError.HandleSqlException(ex);
                }
                finally
                {
                    myConn.Close();
                    myConn.Dispose();
                }
            }

            /// <summary>
            /// Combines the criteria filters into one WHERE fragment on cmd and adds the
            /// cancelled-status condition. It returns an empty string when nothing applies, for
            /// example with no filters and the All option.
            /// </summary>
            protected string GetWhereSQL(GoodsReceivedNoteDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string wText = "";
                string tmp;
                // Fourteen filters are added. MatchAll is set before BuildSQL so the setting takes
                // effect in the generated text.
                SearchCriteria sc = new SearchCriteria();
                sc.AddFilter(reportingCriteria.DateFilter);
                sc.AddFilter(reportingCriteria.AgentFilter);
                sc.AddFilter(reportingCriteria.CurrencyFilter);
                sc.AddFilter(reportingCriteria.CreditorFilter);
                sc.AddFilter(reportingCriteria.DocumentFilter);
                sc.AddFilter(reportingCriteria.AreaFilter);
                sc.AddFilter(reportingCriteria.CreditorTypeFilter);
                sc.AddFilter(reportingCriteria.ItemCodeFilter);
                sc.AddFilter(reportingCriteria.ItemGroupFilter);
                sc.AddFilter(reportingCriteria.ItemTypeFilter);
                sc.AddFilter(reportingCriteria.LocationFilter);
                sc.AddFilter(reportingCriteria.ProjecNoFilter);
                sc.AddFilter(reportingCriteria.DeptNoFilter);
                sc.AddFilter(reportingCriteria.DeliveryDateFilter);
                sc.MatchAll = true;
                tmp = sc.BuildSQL(cmd);
                if (tmp.Length > 0)
                {
                    wText = tmp;
                }
                // UnCancelled adds GR.Cancelled = 'F' and Cancelled adds 'T'; any other option
                // adds nothing. With no other filters and UnCancelled, the result is just "
                // GR.Cancelled = 'F' ".
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (wText.Length > 0)
                    {
                        wText = wText + " And GR.Cancelled = 'F' ";
                    }
                    else
                    {
                        wText = " GR.Cancelled = 'F' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (wText.Length > 0)
                    {
                        wText = wText + " And GR.Cancelled = 'T' ";
                    }
                    else
                    {
                        wText = " GR.Cancelled = 'T' ";
                    }
                }
                return wText;
            }

            /// <summary>
            /// Returns a SELECT over GRDTL aliased A that the report query wraps in parentheses, so
            /// callers can add a WHERE on A. Item, location, project, department, UOM, batch and
            /// tax-type data come from left joins, so detail lines without those references are
            /// still kept.
            /// </summary>
            protected string CreateViewGoodsReceiveNoteDetailSqlString()
            {
                CYDETOR.TelroNex.UDF.UDFUtil myUDFColumns = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                // The returned text is placed directly between "I.* " and "FROM", so any columns
                // it contains must carry their own leading comma and trailing space.
                string udfSQLColumns = myUDFColumns.GetUDFSQLColumns("A", "GRDTL");
                // UnitPriceAfterDiscount divides SubTotal by Qty, and falls back to SubTotal when
                // Qty is 0 to avoid division by zero: SubTotal 90 and Qty 3 give 30.
                // SubTotalWithTax treats a null tax or subtotal as 0. G and H supply stock
                // balances for the item, UOM and location (plus batch for H) as LocationBalQty and
                // BatchBalQty.
                return "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, " +
                    "A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.FullTransferOption, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, J.*, " +
                    "A.Tax, A.LocalTax, A.SubTotalExTax, A.SubTotal, A.LocalSubTotal, A.Transferable, A.CalcByPercent, A.AddToSubTotal, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, " +
                    "A.FOCTransferedQty, A.OurPONo, A.OurPODate, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.Duty, A.LocalCharges, A.ForeignCharges, A.Indent, A.DtlType, A.Rate, A.FontStyle, " +
                    "A.PackageDocKey, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, A.SerialNoList, B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* " + udfSQLColumns + "FROM GRDTL A " +
                    "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) " +
                    "LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) " +
                    "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) " +
                    "LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo) LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
            }

        }
   
        #endregion

        #region Constants

        /// <summary>
        /// Used as the report style name passed to ReportTool and as the data name of the prepared
        /// DocumentReportDataSet.
        /// </summary>
        public const string DetailListingReportStyle = "Goods Received Note Detail Listing";

        #endregion

        internal GoodsReceivedNoteDetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {

        }

        #region Create

        /// <summary>
        /// Factory for the data-access implementation. Only DBServerType.SQL yields an instance.
        /// Any other type calls the setting's unsupported-server method, and null is returned if
        /// that call does not throw.
        /// </summary>
        public static GoodsReceivedNoteDetailListingReport Create(DBSetting dbSetting)
        {
            GoodsReceivedNoteDetailListingReport temp = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                temp = new GoodsReceivedNoteDetailListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            return temp;
        }

        #endregion

        #region Report Methods

        /// <summary>
        /// Load Data for Report Generate
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, GoodsReceivedNoteDetailReportingCriteria criteria)
        {
            // The base returns null. Real data comes from the SQL subclass override.
            return null;
        }

        /// <summary>
        /// Load Data for Report Designer
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            // The base returns null. Designer data comes from the SQL subclass override.
            return null;
        }

        /// <summary>
        /// The base does nothing. The SQL subclass fills newDS.
        /// </summary>
        public virtual void DetailListingBasicSearch(GoodsReceivedNoteDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {

        }

        /// <summary>
        /// The base does nothing. The SQL subclass fills newDS.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(GoodsReceivedNoteAdvanceCriteria criteria, DataSet newDS, GoodsReceivedNoteReportTypeOption reportTypeOption, string checkEditColumnName)
        {

        }
        //Save the old data to not regenerate the reporting dataset when preview.
        protected object oldDataSource = new object();
        /// <summary>
        /// Together with the five fields below, these record the inputs of the last built data
        /// source. Print and preview rebuild only when one of them differs, and the searches reset
        /// this key list to force a rebuild.
        /// </summary>
        protected string oldDtlKeyList = "";
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;

        /// <summary>
        /// Reuses oldDataSource when the key list, group, sort, show-criteria and both package
        /// options are unchanged. Otherwise it rebuilds the data source and records the new inputs
        /// before printing.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, GoodsReceivedNoteDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // Key lists are compared case-sensitively. Recording the inputs only after the rebuild
            // succeeds means a failed load leaves the old state in place.
            if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0 ||
                oldGroupBy != criteria.GroupBy || 
                oldSortBy != criteria.SortBy || 
                oldShowCriteria != criteria.IsShowCriteria ||
                oldIncItemPackageDetail != criteria.IncludeItemPackageDetail ||
                oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);

                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }
            // Carries the localized report title, two fixed codes and the readable criteria text
            // to the report tool.
            CYDETOR.TelroNex.Report.ReportInfo docKeyToReportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNoteDetailListing), "INV_PURCHASE_GR_DTLLIST_REPORT_PRINT", "INV_PURCHASE_GR_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, this.oldDataSource, myDBSetting, isDefaultReport, ReportOption, docKeyToReportInfo);
        }

        /// <summary>
        /// Same caching rule as PrintDetailListingReport, followed by a preview instead of a print.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, GoodsReceivedNoteDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDtlKeyList, dtlKeys) != 0 ||
                oldGroupBy != criteria.GroupBy || 
                oldSortBy != criteria.SortBy || 
                oldShowCriteria != criteria.IsShowCriteria ||
                oldIncItemPackageDetail != criteria.IncludeItemPackageDetail ||
                oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);

                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }
            CYDETOR.TelroNex.Report.ReportInfo docKeyToReportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNoteDetailListing), "INV_PURCHASE_GR_DTLLIST_REPORT_PRINT", "INV_PURCHASE_GR_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, this.oldDataSource, myDBSetting, isDefaultReport, false, ReportOption, docKeyToReportInfo);
        }

        /// <summary>
        /// Moves the first loaded table into a new DocumentReportDataSet and adds a one-row "Report
        /// Option" table describing the criteria for the report layout. The default tables are
        /// added last.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, GoodsReceivedNoteDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet myReportData = new DocumentReportDataSet(this.myDBSetting, dataName, "Goods Received Note Master");

            // A DataTable can belong to only one DataSet, so it is removed from the loaded set
            // before being added to the report set.
            DataTable dtMain = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtMain);
            myReportData.Tables.Add(dtMain);

            System.Data.DataTable dtReportOption = new System.Data.DataTable("Report Option");

            dtReportOption.Columns.Add("Criteria", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("ShowCriteria", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("GroupBy", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("SortBy", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("FromDate", System.Type.GetType("System.DateTime"));
            dtReportOption.Columns.Add("ToDate", System.Type.GetType("System.DateTime"));
            dtReportOption.Columns.Add("DocumentFilterTypeString", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("CreditorFilterTypeString", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("CreditorTypeFilterTypeString", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("PurchaseAgentFilterTypeString", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("CurrencyFilterTypeString", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("AreaFilterTypeString", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("PurchaseLocationFilterTypeString", System.Type.GetType("System.String"));
            dtReportOption.Columns.Add("CancelledStatus", System.Type.GetType("System.String"));

            // The designer path passes null, so a default criteria object supplies the option
            // values.
            if (criteria == null)
            {
                criteria = new GoodsReceivedNoteDetailReportingCriteria();
            }

            System.Data.DataRow dr = dtReportOption.NewRow();
            dr["Criteria"] = criteria.ReadableText;
            dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            dr["GroupBy"] = criteria.GroupBy;
            dr["SortBy"] = criteria.SortBy;

            // For a range filter, a missing or empty From becomes DateTime.MinValue and a missing
            // or empty To becomes DateTime.MaxValue. For example, a range with only From set
            // yields From and MaxValue. Any non-range filter yields the full MinValue to MaxValue
            // span.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (criteria.DateFilter.From == null || ((object)criteria.DateFilter.From).ToString().Length == 0)
                {
                    dr["FromDate"] = System.DateTime.MinValue;
                }
                else
                {
                    dr["FromDate"] = (DateTime)(object)criteria.DateFilter.From;
                }
                if (criteria.DateFilter.To == null || ((object)criteria.DateFilter.To).ToString().Length == 0)
                {
                    dr["ToDate"] = System.DateTime.MaxValue;
                }
                else
                {
                    dr["ToDate"] = (DateTime)(object)criteria.DateFilter.To;
                }
            }
            else
            {
                dr["FromDate"] = System.DateTime.MinValue;
                dr["ToDate"] = System.DateTime.MaxValue;
            }

            // Each filter contributes its own type description for the report header.
            dr["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            dr["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            dr["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            dr["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            dr["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            dr["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            dr["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // All shows "Show All", Cancelled shows "Show Cancelled", and every other value falls
            // through to "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                dr["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                dr["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                dr["CancelledStatus"] = "Show Uncancelled";
            }

            dtReportOption.Rows.Add(dr);

            // The option table is added after the main table, so the main table stays Tables[0] of
            // the report set.
            myReportData.Tables.Add(dtReportOption);
            myReportData.AddDefaultTables();
            return myReportData;
        }

        /// <summary>
        /// Loads the rows for the given detail keys and criteria, then wraps them for the report
        /// tool.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, GoodsReceivedNoteDetailReportingCriteria criteria)
        {
            DataSet dsRptdata = this.LoadDetailListingReportData(dtlKeys,criteria);
            return this.PreparingDetailListingReportDataSet(dsRptdata, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Builds designer sample data in the same shape, with no criteria, so the option table
        /// uses defaults.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsRptdata = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsRptdata, null, DetailListingReportStyle);
        }

        #endregion

    }
}
