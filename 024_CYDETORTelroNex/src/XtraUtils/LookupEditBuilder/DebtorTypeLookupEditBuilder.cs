/*
 * Configures cached lookup editors for debtor types. The base builder shows only active types and
 * accepts null. The selector subclass reuses its columns and change counter but loads every type
 * into a separate cache file.
 */
using System.Text;
using CYDETOR.Localization;

using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
	public class DebtorTypeLookupEditBuilder : LookupEditBuilderEx
	{
		public DebtorTypeLookupEditBuilder()
		{
			myUseCaching = true;
			myCacheFileName = "DebtorType.Data";
			// Only rows with IsActive = 'T' are loaded.
			myCmdString = @"SELECT DebtorType, Description FROM DebtorType WHERE IsActive='T' ORDER BY DebtorType";
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "DebtorType";
			lookupEdit.ValueMember = "DebtorType";

			lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorType", Localizer.GetString(GridColumnStringId.DebtorType), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
			lookupEdit.PopupWidth = 300;
			// Null input lets the debtor type be left blank.
			lookupEdit.AllowNullInput = DefaultBoolean.True;
		}

		protected override int GetChangeCount()
		{
			return myChangeCount.GetDebtorTypeChangeCount();
		}
	}

	/// <summary>
	/// It differs from the parent only in the unfiltered query and the cache file name. That keeps
	/// the active-only list and the full list cached apart.
	/// </summary>
	public class DebtorTypeSelectorLookupEditBuilder : DebtorTypeLookupEditBuilder
	{
		public DebtorTypeSelectorLookupEditBuilder()
		{
			myUseCaching = true;
			myCacheFileName = "DebtorTypeSelector.Data";
			myCmdString = @"SELECT DebtorType, Description FROM DebtorType ORDER BY DebtorType";
		}
	}
}
