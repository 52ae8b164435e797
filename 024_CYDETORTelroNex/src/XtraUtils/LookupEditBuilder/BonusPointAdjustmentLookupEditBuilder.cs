/*
 * Builds a DevExpress lookup editor that lists bonus point adjustment documents from the
 * BonusPointADJ table. The protected constructor sets the query and the cache file name. Create
 * builds an instance of whatever type the static property holds, and SetupLookupEdit lays out the
 * popup columns over the query's rows. GetChangeCount reads the change counter under the same
 * table name the query selects from.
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
  public class BonusPointAdjustmentLookupEditBuilder : LookupEditBuilderEx {
    public static Type BonusPointAdjustmentLookupEditBuilderType { get { return myBonusPointAdjustmentLookupEditBuilderType; } set { myBonusPointAdjustmentLookupEditBuilderType = value; } }
    static Type myBonusPointAdjustmentLookupEditBuilderType = typeof(BonusPointAdjustmentLookupEditBuilder);
    public static BonusPointAdjustmentLookupEditBuilder Create() {
      // Finds a parameterless constructor, public or non-public, on the configured type and
      // invokes it; the as cast yields null if that type does not derive from this class.
      return myBonusPointAdjustmentLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new Type[] { }, null).Invoke(new object[] { }) as BonusPointAdjustmentLookupEditBuilder;
    }

    protected BonusPointAdjustmentLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "BonusPointAdjustment.Data";
      myCmdString = "SELECT DocNo, DocDate, Description FROM BonusPointADJ ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      // Shown text and stored value are both the document number.
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
      // Equals the sum of the column widths: 100 + 80 + 200 = 380.
      lookupEdit.PopupWidth = 380;
    }

    protected override int GetChangeCount() {
      return myChangeCount.GetChangeCount("BonusPointADJ");
    }
  }
}
