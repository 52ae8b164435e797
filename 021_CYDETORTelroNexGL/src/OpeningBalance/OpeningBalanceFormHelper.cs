/*
 * Turns opening-balance tables for projects, departments or accounts into flat, ordered and
 * indented tables that a report layout can print, plus a one-row option table holding the start
 * date and totals. The constructor reads whether projects and departments exist, the saved
 * criteria and report options, and the fiscal year. Callers then supply tables through the
 * setters, or let GetReportDesignerDataSource reload them. GetReportDataSource picks tables from
 * TypeOfReport and PrintReport and runs each one through SummarizeTable or SummarizeOBTable. Those
 * two give every row a dotted, zero-padded OrderIndex and sort by it. Only after that does it
 * build ReportOptions, because the summaries are what fill the projAmt, deptAmt and OBAmt totals
 * that it reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL.OpeningBalance;
using CYDETOR.TelroNex.GL;
using CYDETOR.Data;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.OpeningBalance
{
    public class OpeningBalanceFormHelper
    {
        /// <summary>
        /// GetReportDesignerDataSource matches ReportTypeName against these same strings, but its
        /// case labels spell them out literally, so a change here must also be made there.
        /// </summary>
        public const string ProjectReportType = "Project Opening Balance";

        public const string DepartmentReportType = "Department Opening Balance";

        public const string ProjectDepartmentReportType = "Project & Department Opening Balance";

        public const string OpeningBalanceReportType = "Detail Opening Balance";

        private DBSetting myDBSetting;

        private BasicReportOption myReportOption;

        /// <summary>
        /// Chooses both what GetReportDataSource prints and which totals ReportOptions adds: 0 is
        /// the project table, 1 the department table, 2 both, and 3 the account detail.
        /// </summary>
        private int myPrintReport;

        private int myPreviewOrPrint;

        private DataTable mydtblProject;

        private DataTable mydtblDepartment;

        private DataTable mydtblOpeningBalance;

        /// <summary>
        /// Account types, walked in row order; that order decides GroupID numbering and the order
        /// of top-level accounts in SummarizeOBTable.
        /// </summary>
        private DataTable mydtblAccType;

        /// <summary>
        /// Separate copy of mydtblOpeningBalance, refreshed whenever that table is set or reloaded.
        /// Account detail reports are built only from this copy, and DtblFinalOpeningBalance can
        /// also replace it on its own.
        /// </summary>
        private DataTable mydtblFinalOpeningBalance;

        private string myReportTypeName;

        /// <summary>
        /// At 1 or below, the tables printed depend on HasProject and HasDepartment; above 1, they
        /// depend on PrintReport alone.
        /// </summary>
        private int myTypeOfReport;

        /// <summary>
        /// These totals end up in the option table. Only SummarizeTable (from the all-code row) and
        /// SummarizeOBTable set them; AmountDtl is a struct, so an unset one holds zeros.
        /// </summary>
        private AmountDtl projAmt;

        private AmountDtl deptAmt;

        private AmountDtl OBAmt;

        private string myOBDetailTitle;

        private DateTime myStartDate;

        private bool myHasMultiCurrency;

        protected OPCriteria myCriteria;

        private bool myHasProject;

        private bool myHasDepartment;

        private FiscalYear myFiscalYear;

        public OPCriteria Criteria
        {
            get
            {
                return this.myCriteria;
            }
            set
            {
                this.myCriteria = value;
            }
        }

        public bool HasProject
        {
            get
            {
                return this.myHasProject;
            }
        }

        public bool HasDepartment
        {
            get
            {
                return this.myHasDepartment;
            }
        }

        public bool HasMultiCurrency
        {
            set
            {
                this.myHasMultiCurrency = value;
            }
        }

        public string OBDetailTitle
        {
            set
            {
                this.myOBDetailTitle = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return this.myStartDate;
            }
            set
            {
                // The time part is dropped so the report start date is a whole day.
                this.myStartDate = value.Date;
            }
        }

        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }

        public int TypeOfReport
        {
            get
            {
                return this.myTypeOfReport;
            }
            set
            {
                this.myTypeOfReport = value;
            }
        }

        public int PrintReport
        {
            get
            {
                return this.myPrintReport;
            }
            set
            {
                this.myPrintReport = value;
            }
        }

        public int PreviewOrPrint
        {
            get
            {
                return this.myPreviewOrPrint;
            }
            set
            {
                this.myPreviewOrPrint = value;
            }
        }

        public DataTable DtblProject
        {
            set
            {
                this.mydtblProject = value;
            }
        }

        public DataTable DtblDepartment
        {
            set
            {
                this.mydtblDepartment = value;
            }
        }

        public DataTable DtblOpeningBalance
        {
            get
            {
                return this.mydtblOpeningBalance;
            }
            set
            {
                this.mydtblOpeningBalance = value;
                // Copying here keeps later edits to the final table from changing the loaded one.
                // Setting a null table throws at this Copy call.
                this.mydtblFinalOpeningBalance = this.mydtblOpeningBalance.Copy();
            }
        }

        public DataTable DtblFinalOpeningBalance
        {
            set
            {
                this.mydtblFinalOpeningBalance = value;
            }
        }

        public DataTable DtblAccType
        {
            set
            {
                this.mydtblAccType = value;
            }
        }

        public string ReportTypeName
        {
            get
            {
                return this.myReportTypeName;
            }
            set
            {
                this.myReportTypeName = value;
            }
        }

        public OpeningBalanceFormHelper(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            // Whether projects and departments exist is read only once, here; GetReportDataSource
            // relies on these flags when TypeOfReport is 1 or below.
            GL gL = GL.Create(this.myDBSetting);
            this.myHasProject = !gL.IsEmptyProject();
            this.myHasDepartment = !gL.IsEmptyDept();
            // Criteria are stored per database setting, while the report options below are stored
            // per user. In both cases a null load falls back to a new object with default values.
            this.myCriteria = (OPCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, "OpeningBalanceCriteria.setting");
            if (this.myCriteria == null)
            {
                this.myCriteria = new OPCriteria();
            }
            this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OpeningBalanceOption.setting");
            if (this.myReportOption == null)
            {
                this.myReportOption = new BasicReportOption();
            }
            // The start date begins as the fiscal year's start date until a caller sets StartDate.
            this.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            this.myStartDate = this.myFiscalYear.FiscalYearStartDate;
        }

        public void SaveSetting()
        {
            // Writes to the same per-database setting that the constructor reads back.
            PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myCriteria, "OpeningBalanceCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, "OpeningBalanceOption.setting");
        }

        public object GetReportDesignerDataSource(bool ReportBuilder)
        {
            // With ReportBuilder false nothing is reloaded, and the tables already held are used
            // as they are.
            if (ReportBuilder)
            {
                OpeningBalanceCommand openingBalanceCommand = OpeningBalanceCommand.Create(this.myDBSetting);
                string text = this.myReportTypeName;
                // A name that matches none of the cases loads nothing, and the null check below
                // then decides the result.
                switch (text)
                {
                    case "Project Opening Balance":
                        {
                            openingBalanceCommand.LoadProjectOpeningBalance(this.myFiscalYear.FiscalYearStartPeriod);
                            this.mydtblProject = openingBalanceCommand.ProjectOpeningBalanceTable;
                            break;
                        }
                    case "Department Opening Balance":
                        {
                            openingBalanceCommand.LoadDeptOpeningBalance(this.myFiscalYear.FiscalYearStartPeriod);
                            this.mydtblDepartment = openingBalanceCommand.DeptOpeningBalanceTable;
                            break;
                        }
                    case "Project & Department Opening Balance":
                        {
                            // The combined report loads both tables from the same fiscal start
                            // period.
                            openingBalanceCommand.LoadProjectOpeningBalance(this.myFiscalYear.FiscalYearStartPeriod);
                            openingBalanceCommand.LoadDeptOpeningBalance(this.myFiscalYear.FiscalYearStartPeriod);
                            this.mydtblProject = openingBalanceCommand.ProjectOpeningBalanceTable;
                            this.mydtblDepartment = openingBalanceCommand.DeptOpeningBalanceTable;
                            break;
                        }
                    case "Detail Opening Balance":
                        {
                            // The first project and department rows decide the filters for the
                            // detail load. A row that has a parent narrows the load to that
                            // sub-item by its number; a row without a parent uses the top-level
                            // filter. If either table is empty, both filters fall back to top
                            // level.
                            DataTable topProjectTable = openingBalanceCommand.GetTop1ProjectNo();
                            DataTable topDeptTable = openingBalanceCommand.GetTop1DeptNo();
                            ProjectFilter projectFilter = new ProjectFilter();
                            DeptFilter deptFilter = new DeptFilter();
                            if (topProjectTable.Rows.Count != 0 && topDeptTable.Rows.Count != 0)
                            {
                                if (topProjectTable.Rows[0]["ParentProjNo"].ToString() != "")
                                {
                                    projectFilter.Option = ProjectFilterOption.SubProject;
                                    projectFilter.ProjNo = topProjectTable.Rows[0]["ProjNo"].ToString();
                                }
                                else
                                {
                                    projectFilter.Option = ProjectFilterOption.TopProject;
                                }
                                if (topDeptTable.Rows[0]["ParentDeptNo"].ToString() != "")
                                {
                                    deptFilter.Option = DeptFilterOption.SubDept;
                                    deptFilter.DeptNo = topDeptTable.Rows[0]["DeptNo"].ToString();
                                }
                                else
                                {
                                    deptFilter.Option = DeptFilterOption.TopDept;
                                }
                            }
                            else
                            {
                                projectFilter.Option = ProjectFilterOption.TopProject;
                                deptFilter.Option = DeptFilterOption.TopDept;
                            }
                            // After loading from the fiscal year's start period, the final table
                            // is copied again so that it matches the new data.
                            OpeningBalance openingBalance = openingBalanceCommand.Edit(this.myFiscalYear.FiscalYearStartPeriod, projectFilter, deptFilter);
                            this.mydtblOpeningBalance = openingBalance.OpeningBalanceTable;
                            this.mydtblFinalOpeningBalance = this.mydtblOpeningBalance.Copy();
                            this.mydtblAccType = openingBalance.AccTypeTable;
                            break;
                        }
                }
            }
            // Returns null only when no project, department or account table is held at all, for
            // example when nothing was loaded and no setter was called.
            if (this.mydtblProject == null && this.mydtblDepartment == null && this.mydtblFinalOpeningBalance == null)
            {
                return null;
            }
            // Returns the same data set that DesignReport passes to the designer.
            return this.GetReportDataSource();
        }

        private object GetReportDataSource()
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet documentReportDataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(this.myDBSetting, this.myReportTypeName, "Master");
            DataTable dataTable = new DataTable();
            // At TypeOfReport 1 or below, PrintReport 3 prints the account detail. Any other value
            // prints the project table if projects exist, otherwise the department table if
            // departments exist, otherwise only the option and default tables.
            if (this.myTypeOfReport <= 1)
            {
                if (this.myPrintReport != 3)
                {
                    if (this.myHasProject)
                    {
                        // Copies are summarized, so the held tables keep their columns; the
                        // removed columns never reach the report, and Remove throws if a column is
                        // absent.
                        dataTable = this.mydtblProject.Copy();
                        dataTable.Columns.Remove("CanEdit");
                        dataTable.Columns.Remove("DisplayProjNo");
                        documentReportDataSet.Tables.Add(this.SummarizeTable(dataTable, "Master", "ProjNo", "__#ALL#__", "__#Def#__", "ParentProjNo"));
                    }
                    else if (this.myHasDepartment)
                    {
                        dataTable = this.mydtblDepartment.Copy();
                        dataTable.Columns.Remove("CanEdit");
                        dataTable.Columns.Remove("DisplayDeptNo");
                        documentReportDataSet.Tables.Add(this.SummarizeTable(dataTable, "Master", "DeptNo", "__#ALL#__", "__#Def#__", "ParentDeptNo"));
                    }
                }
                else
                {
                    dataTable = this.mydtblFinalOpeningBalance.Copy();
                    documentReportDataSet.Tables.Add(this.SummarizeOBTable(dataTable, "Master"));
                }
            }
            else
            {
                // A PrintReport value outside 0–3 adds no data table, only the option and default
                // tables.
                switch (this.myPrintReport)
                {
                    case 0:
                        {
                            dataTable = this.mydtblProject.Copy();
                            dataTable.Columns.Remove("CanEdit");
                            dataTable.Columns.Remove("DisplayProjNo");
                            documentReportDataSet.Tables.Add(this.SummarizeTable(dataTable, "Master", "ProjNo", "__#ALL#__", "__#Def#__", "ParentProjNo"));
                            break;
                        }
                    case 1:
                        {
                            dataTable = this.mydtblDepartment.Copy();
                            dataTable.Columns.Remove("CanEdit");
                            dataTable.Columns.Remove("DisplayDeptNo");
                            documentReportDataSet.Tables.Add(this.SummarizeTable(dataTable, "Master", "DeptNo", "__#ALL#__", "__#Def#__", "ParentDeptNo"));
                            break;
                        }
                    // For the combined report, the project table is named Master and the
                    // department table is named Department.
                    case 2:
                        {
                            dataTable = this.mydtblProject.Copy();
                            dataTable.Columns.Remove("CanEdit");
                            dataTable.Columns.Remove("DisplayProjNo");
                            documentReportDataSet.Tables.Add(this.SummarizeTable(dataTable, "Master", "ProjNo", "__#ALL#__", "__#Def#__", "ParentProjNo"));
                            dataTable = this.mydtblDepartment.Copy();
                            dataTable.Columns.Remove("CanEdit");
                            dataTable.Columns.Remove("DisplayDeptNo");
                            documentReportDataSet.Tables.Add(this.SummarizeTable(dataTable, "Department", "DeptNo", "__#ALL#__", "__#Def#__", "ParentDeptNo"));
                            break;
                        }
                    case 3:
                        {
                            dataTable = this.mydtblFinalOpeningBalance.Copy();
                            documentReportDataSet.Tables.Add(this.SummarizeOBTable(dataTable, "Master"));
                            break;
                        }
                }
            }
            // Must come after the summaries, because ReportOptions reads the totals they store in
            // projAmt, deptAmt and OBAmt.
            documentReportDataSet.Tables.Add(this.ReportOptions());
            documentReportDataSet.AddDefaultTables();
            return documentReportDataSet;
        }

        /// <summary>
        /// Builds a single row whose columns depend on PrintReport: the start date, the matching
        /// group of four totals, the detail title when PrintReport is 3, and multi-currency as the
        /// text Yes or No.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dataTable = new DataTable();
            dataTable.TableName = "Report Option";
            dataTable.Columns.Add("StartDate", Type.GetType("System.DateTime"));
            DataRow dataRow = dataTable.NewRow();
            dataRow.BeginEdit();
            if (this.myStartDate.ToString().Length == 0)
            {
                dataRow["StartDate"] = this.myFiscalYear.FiscalYearStartDate;
            }
            else
            {
                dataRow["StartDate"] = this.myStartDate;
            }
            // Any other PrintReport value adds no total columns.
            switch (this.myPrintReport)
            {
                case 0:
                    {
                        this.CreateProjTotalAmtCol(dataTable, dataRow);
                        break;
                    }
                case 1:
                    {
                        this.CreateDeptTotalAmtCol(dataTable, dataRow);
                        break;
                    }
                case 2:
                    {
                        this.CreateProjTotalAmtCol(dataTable, dataRow);
                        this.CreateDeptTotalAmtCol(dataTable, dataRow);
                        break;
                    }
                case 3:
                    {
                        this.CreateOBTotalAmtCol(dataTable, dataRow);
                        dataTable.Columns.Add("OBDetailTitle", Type.GetType("System.String"));
                        dataRow["OBDetailTitle"] = this.myOBDetailTitle;
                        break;
                    }
            }
            dataTable.Columns.Add("HasMultiCurrency", Type.GetType("System.String"));
            // Stored as text rather than as a boolean.
            dataRow["HasMultiCurrency"] = (this.myHasMultiCurrency ? "Yes" : "No");
            dataRow.EndEdit();
            dataTable.Rows.Add(dataRow);
            return dataTable;
        }

        /// <summary>
        /// Adds four decimal columns and copies OBAmt into them; if SummarizeOBTable has not set
        /// OBAmt, they hold zero or an earlier report's totals.
        /// </summary>
        public void CreateOBTotalAmtCol(DataTable dtblReportOption, DataRow myRow)
        {
            dtblReportOption.Columns.Add("TotalDROB", Type.GetType("System.Decimal"));
            dtblReportOption.Columns.Add("TotalCROB", Type.GetType("System.Decimal"));
            dtblReportOption.Columns.Add("TotalHomeDROB", Type.GetType("System.Decimal"));
            dtblReportOption.Columns.Add("TotalHomeCROB", Type.GetType("System.Decimal"));
            myRow["TotalDROB"] = this.OBAmt.myTotalDR;
            myRow["TotalCROB"] = this.OBAmt.myTotalCR;
            myRow["TotalHomeDROB"] = this.OBAmt.myTotalHomeDR;
            myRow["TotalHomeCROB"] = this.OBAmt.myTotalHomeCR;
        }

        /// <summary>
        /// Same as above for projAmt, which SummarizeTable sets from the project all-code row.
        /// </summary>
        public void CreateProjTotalAmtCol(DataTable dtblReportOption, DataRow myRow)
        {
            dtblReportOption.Columns.Add("TotalDRProject", Type.GetType("System.Decimal"));
            dtblReportOption.Columns.Add("TotalCRProject", Type.GetType("System.Decimal"));
            dtblReportOption.Columns.Add("TotalHomeDRProject", Type.GetType("System.Decimal"));
            dtblReportOption.Columns.Add("TotalHomeCRProject", Type.GetType("System.Decimal"));
            myRow["TotalDRProject"] = this.projAmt.myTotalDR;
            myRow["TotalCRProject"] = this.projAmt.myTotalCR;
            myRow["TotalHomeDRProject"] = this.projAmt.myTotalHomeDR;
            myRow["TotalHomeCRProject"] = this.projAmt.myTotalHomeCR;
        }

        /// <summary>
        /// Same as above for deptAmt, which SummarizeTable sets for any key other than ProjNo.
        /// </summary>
        public void CreateDeptTotalAmtCol(DataTable dtblReportOption, DataRow myRow)
        {
            dtblReportOption.Columns.Add("TotalDRDept", Type.GetType("System.Decimal"));
            dtblReportOption.Columns.Add("TotalCRDept", Type.GetType("System.Decimal"));
            dtblReportOption.Columns.Add("TotalHomeDRDept", Type.GetType("System.Decimal"));
            dtblReportOption.Columns.Add("TotalHomeCRDept", Type.GetType("System.Decimal"));
            myRow["TotalDRDept"] = this.deptAmt.myTotalDR;
            myRow["TotalCRDept"] = this.deptAmt.myTotalCR;
            myRow["TotalHomeDRDept"] = this.deptAmt.myTotalHomeDR;
            myRow["TotalHomeCRDept"] = this.deptAmt.myTotalHomeCR;
        }

        /// <summary>
        /// Two spaces per level, so Space(3) gives six spaces; zero or a negative count gives an
        /// empty string.
        /// </summary>
        private string Space(int SpaceNo)
        {
            string str = "";
            for (int i = 1; i <= SpaceNo; i++)
            {
                str = string.Concat(str, "  ");
            }
            return str;
        }

        /// <summary>
        /// Works on a copy and nets each pair onto one side. For example, DR 500 and CR 200 become
        /// DR 300 with CR empty, and DR 200 and CR 500 become CR 300 with DR empty. Equal amounts
        /// take the credit branch and leave both sides empty.
        /// </summary>
        private DataTable SummarizeOneSide(DataTable aOBTable)
        {
            DataTable dataTable = aOBTable.Copy();
            foreach (DataRow row in dataTable.Rows)
            {
                if (Convert.ToDecimal(row["DR"]) > Convert.ToDecimal(row["CR"]))
                {
                    row["DR"] = Convert.ToDecimal(row["DR"]) - Convert.ToDecimal(row["CR"]);
                    if (Convert.ToDecimal(row["DR"]) == 0)
                    {
                        row["DR"] = DBNull.Value;
                    }
                    row["CR"] = DBNull.Value;
                }
                else
                {
                    row["CR"] = Convert.ToDecimal(row["CR"]) - Convert.ToDecimal(row["DR"]);
                    if (Convert.ToDecimal(row["CR"]) == 0)
                    {
                        row["CR"] = DBNull.Value;
                    }
                    row["DR"] = DBNull.Value;
                }
                // The home pair is netted on its own, so it can end on the opposite side from DR
                // and CR.
                if (Convert.ToDecimal(row["HomeDR"]) > Convert.ToDecimal(row["HomeCR"]))
                {
                    row["HomeDR"] = Convert.ToDecimal(row["HomeDR"]) - Convert.ToDecimal(row["HomeCR"]);
                    if (Convert.ToDecimal(row["HomeDR"]) == 0)
                    {
                        row["HomeDR"] = DBNull.Value;
                    }
                    row["HomeCR"] = DBNull.Value;
                }
                else
                {
                    row["HomeCR"] = Convert.ToDecimal(row["HomeCR"]) - Convert.ToDecimal(row["HomeDR"]);
                    if (Convert.ToDecimal(row["HomeCR"]) == 0)
                    {
                        row["HomeCR"] = DBNull.Value;
                    }
                    row["HomeDR"] = DBNull.Value;
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Orders accounts into a tree. Top-level accounts are numbered by account type, then by
        /// account number. Each child gets its parent's index plus its sibling position, and
        /// descriptions are indented by depth. With IncludeZeroBalance off, only rows marked IsShow
        /// are kept. The method also stores the report totals in OBAmt.
        /// </summary>
        private DataTable SummarizeOBTable(DataTable OBTable, string DataTableName)
        {
            DataRow dataRow;
            DataRow childRow;
            bool isShow;
            if (this.Criteria.DisplayOneSide)
            {
                OBTable = this.SummarizeOneSide(OBTable);
            }
            int topLevelIndex = 0;
            // The input must contain CanEdit and DisplayAccNo, because Remove throws when a column
            // is missing.
            OBTable.Columns.Remove("CanEdit");
            OBTable.Columns.Remove("DisplayAccNo");
            OBTable.Columns.Add("OrderIndex", Type.GetType("System.String"));
            OBTable.Columns.Add("GroupID", Type.GetType("System.String"));
            // The output schema is taken here, before the working columns are added, so ImportRow
            // leaves TempIndex, ChildNode, ChildCount and IsShow out of the result.
            DataTable dataTable = OBTable.Clone();
            OBTable.Columns.Add("TempIndex", Type.GetType("System.String"));
            OBTable.Columns.Add("ChildNode", Type.GetType("System.String"));
            OBTable.Columns.Add("ChildCount", Type.GetType("System.Int16"));
            OBTable.Columns.Add("IsShow", Type.GetType("System.Boolean"));
            decimal totalDR = new decimal();
            decimal totalCR = new decimal();
            decimal totalHomeDR = new decimal();
            decimal totalHomeCR = new decimal();
            if (OBTable.Rows.Count != 0)
            {
                int groupIndex = 0;
                // GroupID goes up once for each type that has at least one top-level account,
                // while topLevelIndex keeps counting across types. For example, type A with two
                // top accounts and type B with one give 0001 and 0002 under GroupID 0001, then
                // 0003 under GroupID 0002.
                foreach (DataRow row in this.mydtblAccType.Rows)
                {
                    Console.WriteLine(row["AccType"].ToString());
                    // Top level means a null or empty ParentAccNo. The type passes through
                    // StringHelper before it goes into the filter expression, and results come
                    // back ordered by AccNo.
                    DataRow[] dataRowArray = OBTable.Select(string.Concat("ISNULL(ParentAccNo,'') = '' AND AccType = '", StringHelper.ToSingleQuoteString(row["AccType"].ToString()), "'"), "AccNo");
                    if (dataRowArray.Length != 0)
                    {
                        groupIndex++;
                    }
                    DataRow[] dataRowArray1 = dataRowArray;
                    for (int i = 0; i < dataRowArray1.Length; i++)
                    {
                        DataRow topAccountRow = dataRowArray1[i];
                        topLevelIndex++;
                        string str = topLevelIndex.ToString();
                        topAccountRow.BeginEdit();
                        topAccountRow["OrderIndex"] = str.PadLeft(4, '0');
                        topAccountRow["GroupID"] = groupIndex.ToString().PadLeft(4, '0');
                        // With zero balances excluded, a top account is shown if any of its four
                        // amounts is non-zero; its children can still switch it on later.
                        if (!this.Criteria.IncludeZeroBalance)
                        {
                            if (Convert.ToDecimal(topAccountRow["DR"]) != 0 || Convert.ToDecimal(topAccountRow["CR"]) != 0 || Convert.ToDecimal(topAccountRow["HomeDR"]) != 0 || Convert.ToDecimal(topAccountRow["HomeCR"]) != 0)
                            {
                                topAccountRow["IsShow"] = true;
                            }
                            else
                            {
                                topAccountRow["IsShow"] = false;
                            }
                        }
                        topAccountRow["ChildCount"] = Convert.ToInt16(topAccountRow["ChildCount"]);
                        topAccountRow.EndEdit();
                        // These default totals cover top-level accounts only;
                        // CalculateTotalOnLeafAccount replaces them further down.
                        totalDR = totalDR + Convert.ToDecimal(topAccountRow["DR"]);
                        totalCR = totalCR + Convert.ToDecimal(topAccountRow["CR"]);
                        totalHomeDR = totalHomeDR + Convert.ToDecimal(topAccountRow["HomeDR"]);
                        totalHomeCR = totalHomeCR + Convert.ToDecimal(topAccountRow["HomeCR"]);
                    }
                }
                // Rows are copied in account-number order so that the sibling positions handed out
                // in the next loop follow account numbers.
                OBTable.DefaultView.Sort = "AccNo";
                DataTable sortedTable = OBTable.Clone();
                for (int j = 0; j < OBTable.DefaultView.Count; j++)
                {
                    sortedTable.ImportRow(OBTable.DefaultView[j].Row);
                }
                OBTable = sortedTable.Copy();
                foreach (DataRow accountRow in OBTable.Rows)
                {
                    if (!accountRow["ParentAccNo"].Equals(DBNull.Value))
                    {
                        // Find needs a primary key, which Clone and Copy carry over from the
                        // input, and this lookup assumes the key holds account numbers. A row
                        // whose parent is not found stays out of the tree.
                        DataRow parentRow = OBTable.Rows.Find(accountRow["ParentAccNo"]);
                        if (parentRow == null)
                        {
                            continue;
                        }
                        parentRow.BeginEdit();
                        // ChildNode collects child numbers behind a leading comma, for example
                        // ",1100,1200". The incremented ChildCount becomes the child's 1-based
                        // sibling position, kept in TempIndex.
                        parentRow["ChildNode"] = string.Concat(parentRow["ChildNode"].ToString(), ",", accountRow["AccNo"].ToString());
                        parentRow["ChildCount"] = Convert.ToInt16(parentRow["ChildCount"]) + 1;
                        accountRow["TempIndex"] = parentRow["ChildCount"].ToString();
                        // Visibility moves up one level at the moment a row is visited: a shown
                        // row also shows its direct parent, and a parent that is already shown
                        // stays shown.
                        if (!this.Criteria.IncludeZeroBalance)
                        {
                            if (!Convert.ToBoolean(accountRow["IsShow"]))
                            {
                                if (Convert.ToDecimal(accountRow["DR"]) != 0 || Convert.ToDecimal(accountRow["CR"]) != 0 || Convert.ToDecimal(accountRow["HomeDR"]) != 0 || Convert.ToDecimal(accountRow["HomeCR"]) != 0)
                                {
                                    isShow = true;
                                }
                                else
                                {
                                    isShow = false;
                                }
                            }
                            else
                            {
                                isShow = true;
                            }
                            accountRow["IsShow"] = isShow;
                            if (!Convert.ToBoolean(parentRow["IsShow"]))
                            {
                                parentRow["IsShow"] = isShow;
                            }
                        }
                        parentRow.EndEdit();
                    }
                    accountRow.EndEdit();
                }
                // Each parent passes its index on to its children. A parent not yet indexed first
                // gets one from GetParentOrderIndex, which walks up through its ancestors.
                DataRow[] dataRowArray2 = OBTable.Select("ChildNode IS NOT NULL");
                for (int k = 0; k < dataRowArray2.Length; k++)
                {
                    DataRow parentRow = dataRowArray2[k];
                    if (parentRow["OrderIndex"].ToString() == "")
                    {
                        this.GetParentOrderIndex(OBTable, parentRow, "ParentAccNo");
                    }
                    string str1 = parentRow["ChildNode"].ToString();
                    // Drops the leading comma before splitting the list.
                    str1 = str1.Substring(1, str1.Length - 1);
                    string[] strArrays = str1.Split(new char[] { ',' });
                    string[] strArrays1 = parentRow["OrderIndex"].ToString().Split(new char[] { '.' });
                    string[] strArrays2 = strArrays;
                    for (int l = 0; l < strArrays2.Length; l++)
                    {
                        childRow = OBTable.Rows.Find(strArrays2[l]);
                        // Rows that already have an index are skipped, so a row indexed by
                        // GetParentOrderIndex is not indexed or indented a second time.
                        if (childRow["OrderIndex"].ToString() == "")
                        {
                            str1 = childRow["TempIndex"].ToString();
                            childRow.BeginEdit();
                            // For example, parent 0003 and a child with TempIndex 2 give
                            // 0003.0002, indented by Space(1); that child's first child gives
                            // 0003.0002.0001 with Space(2).
                            childRow["OrderIndex"] = string.Concat(parentRow["OrderIndex"], ".", str1.PadLeft(4, '0'));
                            childRow["GroupID"] = parentRow["GroupID"];
                            childRow["Description"] = string.Concat(this.Space(strArrays1.Length), childRow["Description"].ToString());
                            childRow.EndEdit();
                        }
                    }
                }
                // Totals are then taken from every row without children, at any depth and whether
                // shown or not, instead of from top-level rows.
                if (this.myCriteria.CalculateTotalOnLeafAccount)
                {
                    totalDR = new decimal();
                    totalCR = new decimal();
                    totalHomeDR = new decimal();
                    totalHomeCR = new decimal();
                    DataRow[] dataRowArray3 = OBTable.Select("ChildNode IS NULL");
                    for (int m = 0; m < dataRowArray3.Length; m++)
                    {
                        dataRow = dataRowArray3[m];
                        totalDR = totalDR + Convert.ToDecimal(dataRow["DR"]);
                        totalCR = totalCR + Convert.ToDecimal(dataRow["CR"]);
                        totalHomeDR = totalHomeDR + Convert.ToDecimal(dataRow["HomeDR"]);
                        totalHomeCR = totalHomeCR + Convert.ToDecimal(dataRow["HomeCR"]);
                    }
                }
                // With an empty input table this line is not reached, and OBAmt keeps its earlier
                // value.
                this.OBAmt = new AmountDtl(totalDR, totalCR, totalHomeDR, totalHomeCR);
            }
            // Four-digit padding makes string order match numeric order up to 9999 per level, and
            // a parent such as 0003 sorts before 0003.0001, which sorts before 0004.
            OBTable.DefaultView.Sort = "OrderIndex";
            if (!this.Criteria.IncludeZeroBalance)
            {
                for (int n = 0; n < OBTable.DefaultView.Count; n++)
                {
                    if (Convert.ToBoolean(OBTable.DefaultView[n].Row["IsShow"]))
                    {
                        dataTable.ImportRow(OBTable.DefaultView[n].Row);
                    }
                }
            }
            else
            {
                for (int o = 0; o < OBTable.DefaultView.Count; o++)
                {
                    dataTable.ImportRow(OBTable.DefaultView[o].Row);
                }
            }
            dataTable.TableName = DataTableName;
            return dataTable;
        }

        /// <summary>
        /// Applies the same tree ordering to project or department tables, keyed by PrimaryKey and
        /// ParentNo. The InternalAllCode row takes 0000 and supplies the totals, the
        /// InternalDefaultCode row takes 0001, and other rows directly under the all-code row take
        /// 0002 upward in current row order. Deeper rows get dotted indexes. No rows are filtered
        /// out.
        /// </summary>
        private DataTable SummarizeTable(DataTable OBTable, string DataTableName, string PrimaryKey, string InternalAllCode, string InternalDefaultCode, string ParentNo)
        {
            DataRow dataRow1;
            if (this.Criteria.DisplayOneSide)
            {
                OBTable = this.SummarizeOneSide(OBTable);
            }
            int orderNumber = 1;
            OBTable.Columns.Add("OrderIndex", Type.GetType("System.String"));
            DataTable dataTable = OBTable.Clone();
            OBTable.Columns.Add("TempIndex", Type.GetType("System.String"));
            OBTable.Columns.Add("ChildNode", Type.GetType("System.String"));
            OBTable.Columns.Add("ChildCount", Type.GetType("System.Int16"));
            // Setting the key makes Rows.Find by number possible; duplicate numbers make this
            // assignment throw.
            DataColumn[] item = new DataColumn[] { OBTable.Columns[PrimaryKey] };
            OBTable.PrimaryKey = item;
            if (OBTable.Rows.Count != 0)
            {
                // The all-code row is optional; without it, no totals are stored and the indexes
                // start from the default row.
                DataRow allItemsRow = OBTable.Rows.Find(InternalAllCode);
                if (allItemsRow != null)
                {
                    allItemsRow["OrderIndex"] = "0000";
                    // Totals go to projAmt when the key is ProjNo and to deptAmt for any other
                    // key.
                    if (!PrimaryKey.Equals("ProjNo"))
                    {
                        this.deptAmt = new AmountDtl(Convert.ToDecimal(allItemsRow["DR"]), Convert.ToDecimal(allItemsRow["CR"]), Convert.ToDecimal(allItemsRow["HomeDR"]), Convert.ToDecimal(allItemsRow["HomeCR"]));
                    }
                    else
                    {
                        this.projAmt = new AmountDtl(Convert.ToDecimal(allItemsRow["DR"]), Convert.ToDecimal(allItemsRow["CR"]), Convert.ToDecimal(allItemsRow["HomeDR"]), Convert.ToDecimal(allItemsRow["HomeCR"]));
                    }
                }
                foreach (DataRow row in OBTable.Rows)
                {
                    row.BeginEdit();
                    if (row[PrimaryKey].ToString() == InternalDefaultCode)
                    {
                        row["OrderIndex"] = "0001";
                        row["Description"] = string.Concat(this.Space(1), row["Description"].ToString());
                        row["ChildCount"] = Convert.ToInt16(row["ChildCount"]);
                    }
                    else if (row[ParentNo].ToString() == InternalAllCode)
                    {
                        // Rows directly under the all-code row are numbered here rather than
                        // through ChildNode, so the all-code row never becomes a parent in the
                        // loop below. These rows are indented one level.
                        orderNumber++;
                        string str = orderNumber.ToString();
                        row["OrderIndex"] = str.PadLeft(4, '0');
                        row["Description"] = string.Concat(this.Space(1), row["Description"].ToString());
                        row["ChildCount"] = Convert.ToInt16(row["ChildCount"]);
                    }
                    else if (row[ParentNo].ToString() != "")
                    {
                        // Deeper rows register with their parent as in SummarizeOBTable; when the
                        // parent is missing, the row is neither registered nor indexed.
                        dataRow1 = OBTable.Rows.Find(row[ParentNo]);
                        if (dataRow1 != null)
                        {
                            dataRow1.BeginEdit();
                            dataRow1["ChildNode"] = string.Concat(dataRow1["ChildNode"].ToString(), ",", row[PrimaryKey].ToString());
                            dataRow1["ChildCount"] = Convert.ToInt16(dataRow1["ChildCount"]) + 1;
                            dataRow1.EndEdit();
                            row["TempIndex"] = dataRow1["ChildCount"].ToString();
                        }
                    }
                    row.EndEdit();
                }
                DataRow[] dataRowArray = OBTable.Select("ChildNode IS NOT NULL");
                for (int i = 0; i < dataRowArray.Length; i++)
                {
                    DataRow parentRow = dataRowArray[i];
                    if (parentRow["OrderIndex"].ToString() == "")
                    {
                        this.GetParentOrderIndex(OBTable, parentRow, ParentNo);
                    }
                    string str1 = parentRow["ChildNode"].ToString();
                    str1 = str1.Substring(1, str1.Length - 1);
                    string[] strArrays = str1.Split(new char[] { ',' });
                    string[] strArrays1 = parentRow["OrderIndex"].ToString().Split(new char[] { '.' });
                    string[] strArrays2 = strArrays;
                    for (int j = 0; j < strArrays2.Length; j++)
                    {
                        dataRow1 = OBTable.Rows.Find(strArrays2[j]);
                        if (dataRow1["OrderIndex"].ToString() == "")
                        {
                            str1 = dataRow1["TempIndex"].ToString();
                            dataRow1.BeginEdit();
                            dataRow1["OrderIndex"] = string.Concat(parentRow["OrderIndex"], ".", str1.PadLeft(4, '0'));
                            // The indent is one level deeper than the dotted depth, because rows
                            // under the all-code row already carry one level; for example, a child
                            // of 0002 becomes 0002.0001 with Space(2).
                            dataRow1["Description"] = string.Concat(this.Space(strArrays1.Length + 1), dataRow1["Description"].ToString());
                            dataRow1.EndEdit();
                        }
                    }
                }
            }
            // Every row is kept, in OrderIndex order, so the all-code row comes first at 0000.
            OBTable.DefaultView.Sort = "OrderIndex";
            for (int k = 0; k < OBTable.DefaultView.Count; k++)
            {
                dataTable.ImportRow(OBTable.DefaultView[k].Row);
            }
            dataTable.TableName = DataTableName;
            return dataTable;
        }

        /// <summary>
        /// Recurses up the ParentNo links until it reaches an ancestor that has an index, then
        /// assigns indexes on the way back down. The row gets its parent's index plus a dot and its
        /// padded TempIndex, and its indent is one level per segment, so parent 0002 and TempIndex
        /// 3 give 0002.0003 with four spaces. The chain must end at an indexed row, because a
        /// parent that Find cannot locate makes the OrderIndex read throw.
        /// </summary>
        public void GetParentOrderIndex(DataTable OBTable, DataRow myParentRow1, string ParentNo)
        {
            DataRow dataRow = OBTable.Rows.Find(myParentRow1[ParentNo]);
            if (dataRow["OrderIndex"].ToString() == "")
            {
                this.GetParentOrderIndex(OBTable, dataRow, ParentNo);
            }
            myParentRow1.BeginEdit();
            string tempIndex = myParentRow1["TempIndex"].ToString();
            myParentRow1["OrderIndex"] = string.Concat(dataRow["OrderIndex"], ".", tempIndex.PadLeft(4, '0'));
            string orderIndex = myParentRow1["OrderIndex"].ToString();
            // GroupID is copied only where the table has that column, as the account table built
            // by SummarizeOBTable does.
            if (myParentRow1.Table.Columns.Contains("GroupID"))
            {
                myParentRow1["GroupID"] = dataRow["GroupID"];
            }
            string[] strArrays = orderIndex.Split(new char[] { '.' });
            myParentRow1["Description"] = string.Concat(this.Space(strArrays.Length), myParentRow1["Description"].ToString());
            myParentRow1.EndEdit();
        }

        /// <summary>
        /// Builds the data source from the tables already held, without reloading, and opens the
        /// designer for ReportTypeName.
        /// </summary>
        public void DesignReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(this.myReportTypeName, this.GetReportDataSource(), this.myDBSetting);
        }

        /// <summary>
        /// Four totals carried from the summaries to the option table, which holds zeros until
        /// assigned.
        /// </summary>
        public struct AmountDtl
        {
            public decimal myTotalDR;

            public decimal myTotalCR;

            public decimal myTotalHomeDR;

            public decimal myTotalHomeCR;

            public AmountDtl(decimal TotalDR, decimal TotalCR, decimal TotalHomeDR, decimal TotalHomeCR)
            {
                this.myTotalDR = TotalDR;
                this.myTotalCR = TotalCR;
                this.myTotalHomeDR = TotalHomeDR;
                this.myTotalHomeCR = TotalHomeCR;
            }
        }
    }
}
