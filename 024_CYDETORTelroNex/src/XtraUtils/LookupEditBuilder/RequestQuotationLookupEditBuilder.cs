/*
 * Builds a DevExpress lookup editor over request quotation documents in the RQ table, listing
 * number, date and creditor. The constructor turns caching on and names the cache file and the
 * query sorted by DocNo. Create invokes the parameterless constructor of the type in the static
 * property through reflection. SetupLookupEdit defines four popup columns, and GetChangeCount
 * returns the RQ counter that matches the queried table.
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
  public class RequestQuotationLookupEditBuilder : LookupEditBuilderEx {
    public static Type RequestQuotationLookupEditBuilderType { get { return myRequestQuotationLookupEditBuilderType; } set { myRequestQuotationLookupEditBuilderType = value; } }
    static Type myRequestQuotationLookupEditBuilderType = typeof(RequestQuotationLookupEditBuilder);
    public static RequestQuotationLookupEditBuilder Create() {
      // Looks up an empty-parameter constructor of any visibility; a missing one makes
      // GetConstructor return null and the Invoke call throw.
      return myRequestQuotationLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance |System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as RequestQuotationLookupEditBuilder;
    }

    protected RequestQuotationLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "RequestQuotation.Data";
      myCmdString = "SELECT DocNo, DocDate, CreditorCode, CreditorName FROM RQ ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      // Binds the value to the document number, the same field that is displayed.
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      // Dates use the short date format from the general settings for this builder's database
      // setting.
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorCode", Localizer.GetString(GridColumnStringId.CreditorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorName", Localizer.GetString(GridColumnStringId.CreditorName), 200));
      // 100 + 80 + 100 + 200 = 480, the combined column width.
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      return myChangeCount.GetRQChangeCount();
    }
  }
}
