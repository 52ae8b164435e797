/*
 * Defines lookups for users, members, member types and races. Each caches its query result in its
 * own file and uses its key column as both display and value member. The user builder reads a
 * dedicated user change counter, while the other three pass their table name to the generic
 * GetChangeCount. The member, member type and race editors accept null input, and the race builder
 * also appends a placeholder row after filling.
 */
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class UserLookupEditBuilder : LookupEditBuilderEx
    {
        public UserLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"Users.Data";
            // All users are listed; there is no active filter here.
            myCmdString = @"SELECT UserID, UserName, Department FROM Users ORDER BY UserID";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "UserID";
            lookupEdit.ValueMember = "UserID";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("UserID", Localizer.GetString(GridColumnStringId.UserID), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("UserName", Localizer.GetString(GridColumnStringId.UserName), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Department", Localizer.GetString(GridColumnStringId.Department), 150));
            lookupEdit.PopupWidth = 450;
        }

        protected override int GetChangeCount()
        {
            // Users use a dedicated counter method rather than the table-name overload used by the
            // builders below.
            return myChangeCount.GetUsersChangeCount();
        }
    }

    public class MemberLookupEditBuilder : LookupEditBuilderEx
    {
        public MemberLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"Member.Data";
            // DATEADD(day, DATEDIFF(day, 0, GETDATE()), 0) gives midnight of the current day, so a
            // member whose ExpiryDate is earlier today still passes, while one that expired
            // yesterday is dropped.
            myCmdString = @"SELECT MemberNo, Name, MemberType FROM Member WHERE IsActive='T' AND (ExpiryDate IS NULL OR ExpiryDate >= DATEADD(day, DATEDIFF(day, 0, GETDATE()), 0)) ORDER BY MemberNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "MemberNo";
            lookupEdit.ValueMember = "MemberNo";

            lookupEdit.Columns.Clear();
            // Captions here come from LookupEditBuilderStringId rather than GridColumnStringId.
            lookupEdit.Columns.Add(new LookUpColumnInfo("MemberNo", Localizer.GetString(LookupEditBuilderStringId.MemberNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Name", Localizer.GetString(LookupEditBuilderStringId.Name), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("MemberType", Localizer.GetString(LookupEditBuilderStringId.MemberType), 100));
            lookupEdit.PopupWidth = 400;

            // Null input lets the user clear the member.
            lookupEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        }

        protected override int GetChangeCount()
        {
            // Refreshes are keyed by the table name "Member".
            return myChangeCount.GetChangeCount("Member");
        }
    }

    public class MemberTypeLookupEditBuilder : LookupEditBuilderEx
    {
        public MemberTypeLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"MemberType.Data";
            // Level is selected so it can be shown as a third column in the popup.
            myCmdString = @"SELECT MemberType, Description, Level FROM MemberType ORDER BY MemberType";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "MemberType";
            lookupEdit.ValueMember = "MemberType";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("MemberType", Localizer.GetString(LookupEditBuilderStringId.MemberType), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(LookupEditBuilderStringId.Description), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Level", Localizer.GetString(LookupEditBuilderStringId.Level), 50));
            lookupEdit.PopupWidth = 350;

            lookupEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        }

        protected override int GetChangeCount()
        {
            // Refreshes are keyed by the table name "MemberType".
            return myChangeCount.GetChangeCount("MemberType");
        }
    }

    public class RaceLookupEditBuilder : LookupEditBuilderEx
    {
        public RaceLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = @"Race.Data";
            myCmdString = @"SELECT Race, Description FROM Race ORDER BY Race";
        }

        protected override void AfterFillDataTable()
        {
            // The added row sets only Description to "(null)" and leaves Race unset, so the list
            // ends with one row that has no race code.
            DataRow row = myDataTable.NewRow();
            row["Description"] = "(null)";
            myDataTable.Rows.Add(row);
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "Race";
            lookupEdit.ValueMember = "Race";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("Race", Localizer.GetString(LookupEditBuilderStringId.Race), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(LookupEditBuilderStringId.Description), 200));
            lookupEdit.PopupWidth = 300;

            lookupEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        }

        protected override int GetChangeCount()
        {
            // Refreshes are keyed by the table name "Race".
            return myChangeCount.GetChangeCount("Race");
        }
    }
}
