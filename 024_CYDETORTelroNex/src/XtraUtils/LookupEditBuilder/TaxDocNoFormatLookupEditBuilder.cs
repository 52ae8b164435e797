/*
 * Configures an uncached lookup editor listing the tax document numbers of the default series that
 * are not voided and not yet used, showing and storing the Number column.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using CYDETOR.Localization;

using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
	public class TaxDocNoFormatLookupEditBuilder : LookupEditBuilderEx
	{
		public TaxDocNoFormatLookupEditBuilder()
		{
			// A row is offered only if its series is marked default, Void is 'F' and UseInDocKey
			// is still NULL.
			myCmdString = "SELECT * FROM TaxDocNoDtl WHERE TaxDocNoKey IN (SELECT TaxDocNoKey FROM TaxDocNo WHERE IsDefault = 'T') AND Void = 'F' AND UseInDocKey is NULL";
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "Number";
			lookupEdit.ValueMember = "Number";

			lookupEdit.Columns.Clear();

			// The Number column is headed with the Format caption string.
			lookupEdit.Columns.Add(new LookUpColumnInfo("Number", Localizer.GetString(GridColumnStringId.Format), 200));

			lookupEdit.PopupWidth = 280;
		}
	}
}
