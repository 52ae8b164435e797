/*
 * Runs the debtor collection inquiry and turns its result into a report data set for printing,
 * previewing and designing. The constructor restores saved criteria and report options, and uses
 * new instances when loading fails or returns null; SaveSetting and SaveReportOption write them
 * back. Inquire or InquireReportBuilder must run before any report call, because they store the
 * date range and the result data set. GetReportDataSource copies that result into Master, Detail
 * and, optionally, SubDetail tables. GenerateReportOptions, GenerateGrouping and AddDataDictionary
 * then add a one-row option table, grouping and sort columns, and captions before ReportTool
 * receives the set.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.DebtorCollection
{
  public class DebtorCollectionHelper
  {
    /// <summary>
    /// Passed to DocumentReportDataSet and to each ReportTool call, so all three report paths use
    /// the same report type name.
    /// </summary>
    public const string ReportType = "Debtor Collection";
    protected DBSetting myDBSetting;
    /// <summary>
    /// Current inquiry criteria. The constructor makes it non-null, but the Criteria setter accepts
    /// null, which is why GenerateReportOptions and GenerateGrouping check for it.
    /// </summary>
    protected DebtorCollectionCriteria myCriteria;

    public DebtorCollectionCriteria Criteria
    {
      get { return myCriteria; }
      set { myCriteria = value; }
    }

    /// <summary>
    /// Date range of the last inquiry, written by Inquire or InquireReportBuilder and read only by
    /// GenerateReportOptions; before any inquiry both hold default(DateTime).
    /// </summary>
    private DateTime myReportStartDate;
    private DateTime myReportEndDate;
    private BasicReportOption myReportOption;

    public BasicReportOption ReportOption
    {
      get { return myReportOption; }
    }
		
    private DataTable myResultDataTable;
    public DataTable ResultDataTable
    {
      get { return myResultDataTable; }
    }

    /// <summary>
    /// Whole result of the last inquiry. GetReportDataSource reads its MasterDebtor, NormalPayment
    /// and NormalInvoice tables, so it must be set before any report method runs.
    /// </summary>
    private DataSet myResultDataSet;
    public DataSet ResultDataSet
    {
      get { return myResultDataSet; }
    }

    internal DebtorCollectionHelper(DBSetting dbSetting)
    {
      this.myDBSetting = dbSetting;
      // Any exception while loading is swallowed, so a missing or unreadable settings file leads
      // to fresh criteria below instead of stopping construction.
      try
      {
        myCriteria = (DebtorCollectionCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "DebtorCollectionCriteria.setting");

      }
      catch (Exception)
      {
      }
      if (myCriteria == null)
      {
        myCriteria = new DebtorCollectionCriteria(myDBSetting);
      }
      else
      {
        // Reattaches the loaded criteria to this helper's dbSetting, so they use the same setting
        // as the inquiry and the reports.
        this.myCriteria.DBSetting = this.myDBSetting;
      }

      // Report options are loaded as a user setting rather than with the database setting. On
      // failure or null they likewise fall back to a new BasicReportOption.
      try
      {
        myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("DebtorCollectionReportOption.setting");
      }
      catch (Exception)
      {
      }
      if (myReportOption == null)
      {
        myReportOption = new BasicReportOption();
      }
    }

    public static DebtorCollectionHelper Create(DBSetting dbSetting)
    {
      return new DebtorCollectionHelper(dbSetting);
    }

    /// <summary>
    /// Saved under the same file name the constructor loads from, so the next helper created picks
    /// these criteria up.
    /// </summary>
    public void SaveSetting()
    {
      PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "DebtorCollectionCriteria.setting");
    }

    public void SaveReportOption()
    {
      PersistenceUtil.SaveUserSetting(myReportOption, "DebtorCollectionReportOption.setting");
    }


    /// <summary>
    /// Stores the range for the report option table and maps the criteria's cancelled option onto
    /// the inquiry's CancelledType. It then runs the inquiry with the criteria's flags and filters
    /// and keeps both the whole result and its MasterDebtor table.
    /// </summary>
    public void Inquire(DateTime fromDate, DateTime toDate)
    {
      myReportStartDate =fromDate;
      myReportEndDate =toDate;

      DebtorCollection aDebtorCollection = DebtorCollection.Create(myDBSetting);
      CancelledType aValue;
      // Only AllDocument and CancelledOnly are tested; every other option value falls to the last
      // branch and asks for uncancelled documents only.
      if (Criteria.CancelledType == CancelledDocumentOption.AllDocument)
        aValue = CancelledType.ShowAllDocument;
      else if (Criteria.CancelledType == CancelledDocumentOption.CancelledOnly)
        aValue = CancelledType.ShowCancelledOnly;
      else
        aValue = CancelledType.ShowUncancelledOnly;
      
      aDebtorCollection.Inquire(fromDate, toDate, aValue, Criteria.IsNormalPayment, Criteria.IsRCHQPayment,
                                Criteria.ShowGroupCompany, Criteria.ShowSubCompany, Criteria.ShowInLocalCurrency, false,
                                Criteria.DebtorFilter, Criteria.SalesAgentFilter, Criteria.AreaFilter, Criteria.CurrencyFilter, Criteria.DebtorTypeFilter);
      
     
      // ResultDataSet keeps every table for GetReportDataSource; ResultDataTable is the
      // MasterDebtor table of that same set, not a copy.
      myResultDataSet = aDebtorCollection.ResultDataSet;      
      myResultDataTable = aDebtorCollection.ResultDataSet.Tables["MasterDebtor"];
    }

    /// <summary>
    /// Fills the result without using the user's criteria. The range runs from 1 January of the
    /// current year to now, and the flags are fixed, including true where Inquire passes false.
    /// </summary>
    public void InquireReportBuilder()
    {
      myReportStartDate = new DateTime(DateTime.Now.Year, 1, 1);
      myReportEndDate = DateTime.Now;

      Filter debtorFilter = new Filter("Debtor", "AccNo",  Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
      Filter salesAgentFilter =new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
      Filter areaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
      Filter currencyFilter=new Filter("Debtor", "CurrencyCode",  Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
      Filter debtorTypeFilter=new Filter("Debtor", "DebtorType",Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);

      // Every filter is given FilterType.None here, unlike Inquire, which passes the criteria's
      // own filters.
      debtorFilter.Type = FilterType.None;
      salesAgentFilter.Type = FilterType.None;
      areaFilter.Type = FilterType.None;
      currencyFilter.Type = FilterType.None;
      debtorTypeFilter.Type = FilterType.None;

      DebtorCollection aDebtorCollection = DebtorCollection.Create(myDBSetting);
      aDebtorCollection.Inquire(myReportStartDate, myReportEndDate, CancelledType.ShowAllDocument, true, true, false, false, false, true,
                                 debtorFilter, salesAgentFilter, areaFilter, currencyFilter, debtorTypeFilter);

      myResultDataSet = aDebtorCollection.ResultDataSet;
      myResultDataTable = myResultDataSet.Tables["MasterDebtor"];
    }

    /// <summary>
    /// Public entry for the report designer; returns the same freshly built data set that printing
    /// and previewing use.
    /// </summary>
    public object GetReportDesignerDataSource()
    {
      return GetReportDataSource();
    }

    /// <summary>
    /// Builds a new DocumentReportDataSet on every call from copies of the result tables, so report
    /// processing does not alter myResultDataSet. Requires a prior inquiry: with myResultDataSet
    /// null, the first Tables access throws NullReferenceException.
    /// </summary>
    private object GetReportDataSource()
    {
      DocumentReportDataSet myDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail", "SubDetail");

      myDataSet.Tables.Add(myResultDataSet.Tables["MasterDebtor"].Copy());
      myDataSet.Tables.Add(myResultDataSet.Tables["NormalPayment"].Copy());

      // Copied tables keep their source names, so they are renamed only after being added; the
      // relations and later steps look them up by the new names.
      myDataSet.Tables["NormalPayment"].TableName = "Detail";
      myDataSet.Tables["MasterDebtor"].TableName = "Master";

      DataRelation aMasterDetailRelation = new DataRelation("MasterDetailRelation",
                                                                       myDataSet.Tables["Master"].Columns["AccNo"],
                                                                       myDataSet.Tables["Detail"].Columns[
                                                                           "GroupDebtorCode"]);

      // By default, adding the relation also creates a unique constraint on Master.AccNo and a
      // foreign key on Detail.GroupDebtorCode. A duplicate debtor code, or a payment whose group
      // debtor code has no master row, therefore makes Add throw.
      myDataSet.Relations.Add(aMasterDetailRelation);

      // The two alternatives together reduce to IsNormalPayment being true. For example, RCHQ true
      // with normal false adds no SubDetail table, while normal true adds it whatever the RCHQ
      // flag is.
      if (Criteria.IsRCHQPayment == false && Criteria.IsNormalPayment == true ||
          Criteria.IsRCHQPayment == true && Criteria.IsNormalPayment == true)
      {
        myDataSet.Tables.Add(myResultDataSet.Tables["NormalInvoice"].Copy());
        myDataSet.Tables["NormalInvoice"].TableName = "SubDetail";
        DataRelation aDetailSubdetailRelation = new DataRelation("DetailSubdetailRelation",
                                                                 myDataSet.Tables["Detail"].Columns["DocKey"],
                                                                 myDataSet.Tables["SubDetail"].Columns[
                                                                     "KnockOffDocKey"]);
        // Links each payment to the invoices it knocks off: a SubDetail row joins the Detail row
        // whose DocKey equals its KnockOffDocKey. It carries the same default constraints as the
        // master relation.
        myDataSet.Relations.Add(aDetailSubdetailRelation);
      }


      // Order matters: GenerateGrouping needs the renamed Master and Detail tables, and it adds
      // the DetailSortID column that AddDataDictionary captions.
      myDataSet.Tables.Add(GenerateReportOptions());
      GenerateGrouping(myDataSet);
      AddDataDictionary(myDataSet);
      myDataSet.AddDefaultTables();

      return myDataSet;
    }

    /// <summary>
    /// Registers localized captions for result columns. DetailSortID is the column GenerateGrouping
    /// adds, so this runs after it.
    /// </summary>
    private void AddDataDictionary(DocumentReportDataSet myDataSet)
    {
      myDataSet.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId.CreditLimit));
      myDataSet.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId.OverdueLimit));
      myDataSet.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId.IsGroupCompany));
      myDataSet.AddDataDictionary("AccNo",Localizer.GetString(ARAPStringId.DebtorAccountNo));
      myDataSet.AddDataDictionary("Prepayment", Localizer.GetString(ARAPStringId.PrePayment));
      myDataSet.AddDataDictionary("LocalPrepayment", Localizer.GetString(ARAPStringId.LocalPrePayment));
      myDataSet.AddDataDictionary("LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount));
      myDataSet.AddDataDictionary("LocalOutstanding", Localizer.GetString(ARAPStringId.LocalOutstanding));
      myDataSet.AddDataDictionary("DetailSortID", Localizer.GetString(ARAPStringId.DetailSortID));
    }
    
    /// <summary>
    /// Builds a one-row table describing the inquiry: the date range, the criteria text and each
    /// option rendered as localized text.
    /// </summary>
    private System.Data.DataTable GenerateReportOptions()
    {
      System.Data.DataTable myReportOption = new System.Data.DataTable("Report Option");
      myReportOption.Columns.Add("FromDate", typeof(DateTime));
      myReportOption.Columns.Add("ToDate", typeof(DateTime));
      myReportOption.Columns.Add("Criteria", typeof(string));
      myReportOption.Columns.Add("ShowGroupCompany", typeof(string));
      myReportOption.Columns.Add("ShowSubCompany", typeof(string));
      myReportOption.Columns.Add("ShowInLocalCurrency", typeof(string));
      myReportOption.Columns.Add("CancelledType", typeof(string));
      myReportOption.Columns.Add("NormalPayment", typeof(string));
      myReportOption.Columns.Add("ReturnChequePayment", typeof(string));
      myReportOption.Columns.Add("GroupBy", typeof(string));
      myReportOption.Columns.Add("SortBy", typeof(string));
      myReportOption.Columns.Add("DetailSorting", typeof(string));
      myReportOption.Columns.Add("ShowCriteria", typeof(string));

      if (myCriteria != null)
      {
        string myCriteriaText = "";

        // Each readable criteria line is followed by a newline, including the last. For lines A
        // and B, the text is A, newline, B, newline.
        foreach (string strCriteria in myCriteria.ReadableTextArray)
          myCriteriaText += strCriteria + System.Environment.NewLine;

        DataRow row = myReportOption.NewRow();
        row.BeginEdit();

        row["FromDate"] = myReportStartDate;
        row["ToDate"] = myReportEndDate;
        row["Criteria"] = myCriteriaText;
        row["ShowGroupCompany"] = myCriteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
        row["ShowSubCompany"] = myCriteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
        row["ShowInLocalCurrency"] = myCriteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
        row["NormalPayment"] = myCriteria.IsNormalPayment ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
        row["ReturnChequePayment"] = myCriteria.IsRCHQPayment ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
        
        // A GroupBy value outside the four listed leaves GroupBy empty in this row, whereas SortBy
        // falls back to Name.
        if (myCriteria.GroupBy == DebtorGroupByOption2.NoGrouping)
          row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.NoGrouping);
        else if (myCriteria.GroupBy == DebtorGroupByOption2.ByGroupSalesAgent)
          row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.ByGroupSalesAgent);
        else if (myCriteria.GroupBy == DebtorGroupByOption2.ByGroupArea)
          row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.ByGroupArea);
        else if (myCriteria.GroupBy == DebtorGroupByOption2.ByGroupType)
          row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.ByGroupType);


        if (myCriteria.CancelledType == CancelledDocumentOption.AllDocument)
          row["CancelledType"] = Localizer.GetString(ARAPStringId.ShowAllDocument);
        else if (myCriteria.CancelledType == CancelledDocumentOption.CancelledOnly)
          row["CancelledType"] = Localizer.GetString(ARAPStringId.ShowCancelledOnly);
        else
          row["CancelledType"] = Localizer.GetString(ARAPStringId.ShowUncancelledOnly);

        if (myCriteria.SortBy == DebtorSortByOption2.Code)
          row["SortBy"] = Localizer.GetString(DebtorSortByOption2.Code);
        else if (myCriteria.SortBy == DebtorSortByOption2.Type)
          row["SortBy"] = Localizer.GetString(DebtorSortByOption2.Type);
        else if (myCriteria.SortBy == DebtorSortByOption2.Area)
          row["SortBy"] = Localizer.GetString(DebtorSortByOption2.Area);
        else if (myCriteria.SortBy == DebtorSortByOption2.SalesAgent)
          row["SortBy"] = Localizer.GetString(DebtorSortByOption2.SalesAgent);
        else
          row["SortBy"] = Localizer.GetString(DebtorSortByOption2.Name);

        // Any DetailSorting other than DocNo is shown as DocDate, matching the DateTime column
        // that GenerateGrouping then creates.
        if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
          row["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocNo);
        else 
          row["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocDate);

        row["ShowCriteria"] = myCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
        row.EndEdit();
        myReportOption.Rows.Add(row);
      }
      else
      {
        // With no criteria, the row shows defaults: every yes/no option is No, all documents are
        // shown, there is no grouping, debtors sort by code, detail sorts by number, and the
        // criteria text is fixed to Default Criteria.
        DataRow row = myReportOption.NewRow();
        row.BeginEdit();

        row["FromDate"] = myReportStartDate;
        row["ToDate"] = myReportEndDate;
        row["Criteria"] = "Default Criteria";
        row["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.No);
        row["ShowSubCompany"] = Localizer.GetString(ARAPStringId.No);
        row["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
        row["NormalPayment"] = Localizer.GetString(ARAPStringId.No);
        row["ReturnChequePayment"] = Localizer.GetString(ARAPStringId.No);
        row["CancelledType"] = Localizer.GetString(ARAPStringId.ShowAllDocument);
        row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.NoGrouping);
        row["SortBy"] = Localizer.GetString(DebtorSortByOption2.Code);
        row["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocNo);
        row["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
        row.EndEdit();
        myReportOption.Rows.Add(row);
      }

      return myReportOption;
    }
    
    /// <summary>
    /// Adds grouping and sorting columns to the copied tables and fills them row by row. GroupID,
    /// GroupIDName and GroupIDDescription group the masters, SortID orders them, and DetailSortID
    /// orders payments within each debtor.
    /// </summary>
    private void GenerateGrouping(DocumentReportDataSet dsReport)
    {
      dsReport.Tables["Master"].Columns.Add("GroupID", System.Type.GetType("System.String"));
      dsReport.Tables["Master"].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
      dsReport.Tables["Master"].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
      dsReport.Tables["Master"].Columns.Add("SortID", System.Type.GetType("System.String"));

      // DetailSortID is typed DateTime when sorting by document date, so dates compare
      // chronologically rather than as text. In every other case, including when there are no
      // criteria, it is a string.
      if (myCriteria == null)
        dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
      else if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
        dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
      else 
        dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.DateTime"));

      // Stays an empty table unless grouping is by sales agent, area or type, since only those
      // groupings look up descriptions.
      DataTable tbGroupDesc = new DataTable();

      if (myCriteria != null)
      {
        if (myCriteria.GroupBy == DebtorGroupByOption2.ByGroupSalesAgent)
        {
          string[] keyColumns = { "SalesAgent" };
          // Loads code and description for sales agents, with SalesAgent as the key column, so
          // each master row below can find its description with Rows.Find.
          tbGroupDesc = Helper.GetAllGroupIDDescription(myDBSetting, "SalesAgent", "SalesAgent, Description ", keyColumns).Tables["SalesAgent"];
        }
        else if (myCriteria.GroupBy == DebtorGroupByOption2.ByGroupArea)
        {
          string[] keyColumns = { "AreaCode" };
          tbGroupDesc = Helper.GetAllGroupIDDescription(myDBSetting, "Area", "AreaCode, Description ", keyColumns).Tables["Area"];
        }
        else if (myCriteria.GroupBy == DebtorGroupByOption2.ByGroupType)
        {
          string[] keyColumns = { "DebtorType" };
          tbGroupDesc = Helper.GetAllGroupIDDescription(myDBSetting, "DebtorType", "DebtorType, Description ", keyColumns).Tables["DebtorType"];
        }
      }

      foreach (DataRow row in dsReport.Tables["Master"].Rows)
      {
        row.BeginEdit();

        if (myCriteria != null)
        {
          // NoGrouping puts all debtors into one group with an empty ID and the localized
          // no-grouping caption.
          if (myCriteria.GroupBy == DebtorGroupByOption2.NoGrouping)
          {
            row["GroupID"] = string.Empty;
            row["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.NoGrouping);
            row["GroupIDDescription"] = string.Empty;
          }
          else if (myCriteria.GroupBy == DebtorGroupByOption2.ByGroupSalesAgent)
          {
            row["GroupID"] = row["SalesAgent"];
            row["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.ByGroupSalesAgent) + ":";

            // When no description row matches the agent code, GroupIDDescription keeps its default
            // DBNull value.
            DataRow groupRow = tbGroupDesc.Rows.Find(row["SalesAgent"]);
            if (groupRow != null) 
             row["GroupIDDescription"] = groupRow["Description"];  
          }
          else if (myCriteria.GroupBy == DebtorGroupByOption2.ByGroupArea)
          {
            row["GroupID"] = row["AreaCode"];
            row["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.ByGroupArea) + ":";

            DataRow groupRow = tbGroupDesc.Rows.Find(row["AreaCode"]);
            if (groupRow != null) 
              row["GroupIDDescription"] = groupRow["Description"];
          }
          else
          {
            // Every GroupBy value other than the three handled above, including ByGroupType,
            // groups by DebtorType.
            row["GroupID"] = row["DebtorType"];
            row["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.ByGroupType) + ":";

            DataRow groupRow = tbGroupDesc.Rows.Find(row["DebtorType"]);
            if (groupRow != null)
              row["GroupIDDescription"] = groupRow["Description"]; 
          }

          // Unlisted SortBy values, including Type, sort by DebtorType. For example, SortBy Area
          // copies AreaCode into SortID, so masters order by area.
          if (myCriteria.SortBy == DebtorSortByOption2.Code)
            row["SortID"] = row["AccNo"];
          else if (myCriteria.SortBy == DebtorSortByOption2.Name)
            row["SortID"] = row["CompanyName"];
          else if (myCriteria.SortBy == DebtorSortByOption2.SalesAgent)
            row["SortID"] = row["SalesAgent"];
          else if (myCriteria.SortBy == DebtorSortByOption2.Area)
            row["SortID"] = row["AreaCode"];
          else
            row["SortID"] = row["DebtorType"];
        }
        else
        {
          // Without criteria, every master is ungrouped and sorted by account number, matching the
          // defaults written by GenerateReportOptions.
          row["GroupID"] = string.Empty;
          row["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.NoGrouping);
          row["GroupIDDescription"] = string.Empty;
          row["SortID"] = row["AccNo"];
        }
      
        row.EndEdit();
      }

      // Copies DocNo or DocDate into DetailSortID for each payment; with no criteria, the column
      // keeps DBNull.
      for (int i = 0; i < dsReport.Tables["Detail"].Rows.Count; i++)
      {
        dsReport.Tables["Detail"].Rows[i].BeginEdit();

        if (myCriteria != null)
        {
          if (myCriteria.DetailSorting == ListingSortByOption.DocNo)           
            dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DocNo"];
          else
            dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DocDate"];
        }
        
        dsReport.Tables["Detail"].Rows[i].EndEdit();
      }

    }

    /// <summary>
    /// Builds a new report data set from the last inquiry and prints it with the current report
    /// options and e.DefaultReport. Unlike GenerateReportOptions, this reads
    /// myCriteria.ReadableText directly, so criteria must not be null here.
    /// </summary>
    public void PrintReport(PrintEventArgs e)
    {
      ReportInfo aReportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.DebtorCollectionReport), "AR_REPORT_COLLECTION_PRINT", "AR_REPORT_COLLECTION_EXPORT", myCriteria.ReadableText);

      ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, aReportInfo);
    }

    /// <summary>
    /// Takes the same inputs as PrintReport, with one extra false argument passed to
    /// ReportTool.PreviewReport.
    /// </summary>
    public void PreviewReport(PrintEventArgs e)
    {
      ReportInfo aReportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.DebtorCollectionReport), "AR_REPORT_COLLECTION_PRINT", "AR_REPORT_COLLECTION_EXPORT", myCriteria.ReadableText);

      ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, aReportInfo);
    }

    /// <summary>
    /// Passes only the report type, data source and setting, without report options or ReportInfo.
    /// A prior inquiry is still needed, and InquireReportBuilder can provide one.
    /// </summary>
    public void DesignReport()
    {
      ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
    }
  }
}
