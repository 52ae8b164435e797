/*
 * Builds a DevExpress lookup editor over documents in the XP table, listing each document number
 * with its date and creditor. The constructor turns caching on and names the cache file and query.
 * Create instantiates the type in the static property through reflection, so a subclass can stand
 * in. GetChangeCount uses the dedicated XP counter rather than a lookup by table name.
 */
using System;
using System.Text;
using CYDETOR.Data;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
  public class CancelPOLookupEditBuilder : LookupEditBuilderEx {
    public static Type CancelPOLookupEditBuilderType { get { return myCancelPOLookupEditBuilderType; } set { myCancelPOLookupEditBuilderType = value; } }
    static Type myCancelPOLookupEditBuilderType = typeof(CancelPOLookupEditBuilder);
    public static CancelPOLookupEditBuilder Create() {
      // Searches public and non-public instance constructors with an empty parameter list; if none
      // exists GetConstructor returns null and the Invoke call throws.
      return myCancelPOLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance |System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as CancelPOLookupEditBuilder;
    }

    protected CancelPOLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "CancelPO.Data";
      myCmdString = "SELECT DocNo, DocDate, CreditorCode, CreditorName FROM XP ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      // Clearing first leaves only the four columns below, whatever the base setup put there.
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorCode", Localizer.GetString(GridColumnStringId.CreditorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorName", Localizer.GetString(GridColumnStringId.CreditorName), 200));
      // 100 + 80 + 100 + 200 = 480, the total column width.
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      return myChangeCount.GetXPChangeCount();
    }
  }
}
