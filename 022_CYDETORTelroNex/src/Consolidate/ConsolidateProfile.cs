/*
 * Loads one consolidation profile row, found by its account book key, and keeps its columns as
 * read-only values. The constructor reads the row once and throws an AppException if the key has
 * no row. Two values are built on first use and then cached. LiveDBSetting builds an SQL
 * connection setting from the stored live-database columns, but only when UseLiveDB is set.
 * AccountBalance reads from that live database when UseLiveDB is set, and otherwise from offline
 * data in the original database for this key.
 */
#region Imports

using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.Application;

#endregion

namespace CYDETOR.TelroNex.Consolidate {
  /// <summary>
  /// 併數資料夾設定
  /// </summary>
  public class ConsolidateProfile {
    private DBSetting myDBSetting;

    private long myAccountBookKey;
    private String myCompanyName;
    private String myRemark;
    private String myDisplayName;
    private Boolean myUseLiveDB;
    private String myLiveDBServerName;
    private String myLiveDBUserName;
    private String myLiveDBPassword;
    private String myLiveDBDatabaseName;
    private Int32 myFiscalYearStartPeriod;
    private Int32 myActualDataStartPeriod;
    private DateTime myLastUpdatedData;
    private DBSetting myLiveDBSetting;
    private IAccountBalance myAccountBalance;

    public ConsolidateProfile(DBSetting dbSetting, Int64 accountBookKey) {
      // The "?" placeholder is filled with accountBookKey, and only the first matching row is
      // read.
      DataRow dRow= dbSetting.GetFirstDataRow(@"SELECT * FROM ConsolidateProfile WHERE AccountBookKey=?", accountBookKey);
      // The exception is thrown before any field is assigned, so a profile with a missing key is
      // never partly filled.
      if (dRow == null) {
        throw new AppException(String.Format("AccountBookKey {0} not found.", accountBookKey));
      }

      myDBSetting = dbSetting;
      myAccountBookKey = accountBookKey;
      // A NULL column comes back as DBNull, whose ToString gives an empty string, so these text
      // fields are never null.
      myCompanyName = dRow["CompanyName"].ToString();
      myRemark = dRow["Remark"].ToString();
      myDisplayName = dRow["DisplayName"].ToString();
      // The Convert class is named in full because both System and CYDETOR.Data are imported, so a
      // bare Convert would be ambiguous.
      myUseLiveDB = CYDETOR.Data.Convert.TextToBoolean(dRow["UseLiveDB"]);
      myLiveDBServerName = dRow["LiveDBServerName"].ToString();
      myLiveDBUserName = dRow["LiveDBUserName"].ToString();
      myLiveDBPassword = dRow["LiveDBPassword"].ToString();
      myLiveDBDatabaseName = dRow["LiveDBDatabaseName"].ToString();
      myFiscalYearStartPeriod = CYDETOR.Data.Convert.ToInt32(dRow["FiscalYearStartPeriod"]);
      myActualDataStartPeriod = CYDETOR.Data.Convert.ToInt32(dRow["ActualDataStartPeriod"]);
      myLastUpdatedData = CYDETOR.Data.Convert.ToDateTime(dRow["LastUpdatedData"]);
    }

    public DBSetting LiveDBSetting {
      get {
        // Callers get null here when UseLiveDB is false and must check for it.
        if (!myUseLiveDB) return null;

        // The setting is created on the first read and the same instance is returned after that.
        if (myLiveDBSetting == null) {
          myLiveDBSetting= new DBSetting(DBServerType.SQL, myLiveDBServerName, myLiveDBUserName, myLiveDBPassword, myLiveDBDatabaseName);
        }
        return myLiveDBSetting;
      }
    }

    public Int64 AccountBookKey {
      get { return myAccountBookKey; }
    }

    public String CompanyName {
      get { return myCompanyName; }
    }

    public String Remark {
      get { return myRemark; }
    }

    public String DisplayName {
      get { return myDisplayName; }
    }

    public Boolean UseLiveDB {
      get { return myUseLiveDB; }
    }

    public Int32 FiscalYearStartPeriod {
      get { return myFiscalYearStartPeriod; }
    }

    public Int32 ActualDataStartPeriod {
      get { return myActualDataStartPeriod; }
    }

    public DateTime LastUpdatedData {
      get { return myLastUpdatedData; }
    }

    public IAccountBalance AccountBalance {
      get {
        // The chosen source is fixed at the first read, because myUseLiveDB is only set in the
        // constructor.
        if (myAccountBalance == null) {
          if (myUseLiveDB) {
            // The property is used instead of the field so that the live setting gets created if
            // it does not exist yet.
            myAccountBalance = CYDETOR.TelroNex.GL.AccountBalance.Create(this.LiveDBSetting);
          } else {
            myAccountBalance = OfflineAccountBalance.Create(myDBSetting, this.AccountBookKey);
          }
        }
        return myAccountBalance;
      }
    }
  }
}
