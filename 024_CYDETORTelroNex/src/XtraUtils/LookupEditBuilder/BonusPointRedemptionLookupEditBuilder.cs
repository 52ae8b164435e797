/*
 * Builds a DevExpress lookup editor over bonus point redemption documents, showing each one's
 * member number and debtor code beside its date and description. The constructor fixes the cached
 * query, and Create instantiates the type held in the static property so that a derived builder
 * can be swapped in. SetupLookupEdit runs the base setup first, then replaces the columns.
 * GetChangeCount asks for the counter of the BonusPointRedemption table, the same table the query
 * reads.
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
  public class BonusPointRedemptionLookupEditBuilder : LookupEditBuilderEx {
    public static Type BonusPointRedemptionLookupEditBuilderType { get { return myBonusPointRedemptionLookupEditBuilderType; } set { myBonusPointRedemptionLookupEditBuilderType = value; } }
    static Type myBonusPointRedemptionLookupEditBuilderType = typeof(BonusPointRedemptionLookupEditBuilder);
    public static BonusPointRedemptionLookupEditBuilder Create() {
      // The as cast returns null when the configured type is not a
      // BonusPointRedemptionLookupEditBuilder.
      return myBonusPointRedemptionLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new Type[] { }, null).Invoke(new object[] { }) as BonusPointRedemptionLookupEditBuilder;
    }

    protected BonusPointRedemptionLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "BonusPointRedemption.Data";
      myCmdString = "SELECT DocNo, DocDate, MemberNo, DebtorCode, Description FROM BonusPointRedemption ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      // Dates are shown in the short date format taken from the general settings for this
      // builder's database setting.
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("MemberNo", Localizer.GetString(GridColumnStringId.MemberNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
      // Five columns: 100 + 80 + 100 + 100 + 200 = 580.
      lookupEdit.PopupWidth = 580;
    }

    protected override int GetChangeCount() {
      return myChangeCount.GetChangeCount("BonusPointRedemption");
    }
  }
}
