/*
 * Builds a lookup editor over cash book documents. The constructor turns on caching and sets the
 * query over CB sorted by DocNo. SetupLookupEdit lays out four columns with DocNo as both shown
 * and stored value, and GetChangeCount hands the cash book change counter to the base class.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	public class CashBookLookupEditBuilder : LookupEditBuilderEx {
		public CashBookLookupEditBuilder()
			: base() {
			myUseCaching = true;
			myCacheFileName = "CashBook.Data";
			myCmdString = "SELECT DocNo, DocDate, DocType, DealWith FROM CB ORDER BY DocNo";
		}

		protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "DocNo";
			lookupEdit.ValueMember = "DocNo";
			// Clearing first drops any columns the base setup added, so the popup shows exactly
			// the four below.
			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
			lookupEdit.Columns.Add(
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
			lookupEdit.Columns.Add(
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DocType", Localizer.GetString(GridColumnStringId.DocType), 40));
			lookupEdit.Columns.Add(
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DealWith", Localizer.GetString(GridColumnStringId.DealWith), 200));
			// 420 is the sum of the column widths: 100 + 80 + 40 + 200.
			lookupEdit.PopupWidth = 420;
		}

		protected override int GetChangeCount() {
			return myChangeCount.GetCBChangeCount();
		}
	}
}
