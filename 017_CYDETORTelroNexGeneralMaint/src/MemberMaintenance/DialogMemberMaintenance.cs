/*
 * Builds the member editor on the MaintenanceDialog frame. The constructor adds one bound editor
 * per member column, top to bottom, and fills four lookups with builders that read from the same
 * DBSetting. FinishLayout adds the user-defined tabs for the Member table. On OK, CheckEntry
 * requires a member number and a member type, and it refuses a change of an existing member's
 * number at an outlet. Saving and the unsaved-changes prompt are handled by the frame, through
 * IsModified and SaveEntity.
 */
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance
{
    /// <summary>
    /// Edits one MemberEntity: number and type, personal and company details, contact, points and
    /// membership dates. A member's number may be changed only at HQ: an outlet of a POS sync setup
    /// gets DialogMemberMaintenanceStringId.NotAllowEditMember instead.
    /// </summary>
    public class DialogMemberMaintenance : MaintenanceDialog
    {
        private MemberEntity myMember;
        private DevExpress.XtraEditors.TextEdit txtMemberNo;
        private DevExpress.XtraEditors.LookUpEdit luMemberType;

        /// <summary>
        /// The member number editor is added first, so the frame gives it focus when the dialog is
        /// activated.
        /// </summary>
        public DialogMemberMaintenance(MemberEntity member)
        {
            myMember = member;
            Initialize(member.Command.DBSetting, member.MemberTable, member.Command.DisplayName);
            txtMemberNo = AddTextEdit(Localizer.GetString(GeneralMaintStringId.MemberNo), "MemberNo");
            luMemberType = AddLookUpEdit(Localizer.GetString(GeneralMaintStringId.MemberType), "MemberType");
            // The builder only fills the lookup's properties; the binding to MemberType was
            // already made by AddLookUpEdit.
            new MemberTypeLookupEditBuilder().BuildLookupEdit(luMemberType.Properties, myDBSetting);
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Name), "Name");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.ID), "ID");
            AddCheckEdit(Localizer.GetString(GeneralMaintStringId.Individual), "Individual");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.CompanyName), "CompanyName");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Department), "Department");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Title), "Title");
            new RaceLookupEditBuilder().BuildLookupEdit(AddLookUpEdit(Localizer.GetString(GeneralMaintStringId.Race), "Race").Properties, myDBSetting);
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Gender), "Gender");
            AddDateEdit(Localizer.GetString(GeneralMaintStringId.DOB), "DOB");
            new DebtorLookupEditBuilder().BuildLookupEdit(AddLookUpEdit(Localizer.GetString(GeneralMaintStringId.DebtorCode), "DebtorCode").Properties, myDBSetting);
            // This loop adds the columns Address1 to Address4, with captions ending in " 1" to "
            // 4".
            for (int i = 1; i <= 4; i++)
                AddTextEdit(Localizer.GetString(GeneralMaintStringId.Address) + " " + i, "Address" + i);
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.PostCode), "PostCode");
            new AreaLookupEditBuilder().BuildLookupEdit(AddLookUpEdit(Localizer.GetString(GeneralMaintStringId.AreaCode), "AreaCode").Properties, myDBSetting);
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.MobilePhone), "MobilePhone");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Phone), "DirectPhone");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Fax), "DirectFax");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.EmailAddress), "EmailAddress");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.IMAddress), "IMAddress");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.OpeningPoints), "OpeningPoints");
            AddDateEdit(Localizer.GetString(GeneralMaintStringId.RegisterDate), "RegisterDate");
            AddDateEdit(Localizer.GetString(GeneralMaintStringId.ExpiryDate), "ExpiryDate");
            AddCheckEdit(Localizer.GetString(GeneralMaintStringId.IsActive), "IsActive");
            AddMemoEdit(Localizer.GetString(GeneralMaintStringId.Note), "Note");
            FinishLayout("Member");
        }

        protected override bool IsModified { get { return myMember.IsModified; } }

        /// <summary>
        /// focus is set before each check, so a returned message always comes with the editor it
        /// concerns. It becomes null only when every check passes.
        /// </summary>
        protected override string CheckEntry(out Control focus)
        {
            focus = txtMemberNo;
            if (myMember.MemberNo.ToString().Trim().Length == 0)
                return Localizer.GetString(GeneralMaintStringId.EnterMemberNo);
            // The checks run in this order for a reason. Only a Modified row has an Original
            // version, so new rows skip the check without reading it, which would throw. For
            // example, an existing member renamed from M001 to M002 is refused at an outlet but
            // allowed at HQ.
            if (myMember.Row.RowState == DataRowState.Modified
                && myMember.Row["MemberNo", DataRowVersion.Original].ToString() != myMember.MemberNo.ToString()
                && POSHelper.GetOutletIdentification(myDBSetting) == OutletIdentification.Outlet)
                return Localizer.GetString(DialogMemberMaintenanceStringId.NotAllowEditMember);
            focus = luMemberType;
            // The member type is checked only after the number checks pass, and a blank or
            // space-only value is refused.
            if (myMember.MemberType.ToString().Trim().Length == 0)
                return Localizer.GetString(GeneralMaintStringId.EnterMemberType);
            focus = null;
            return null;
        }

        protected override void SaveEntity()
        {
            myMember.Save();
        }
    }
}
