/*
 * Localizable titles for the users maintenance form, one each for users, groups and access rights,
 * internal to its assembly.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance {
	[LocalizableString]
    enum FormUsersMaintenanceTitleOptions {
		[DefaultString("User Maintenance")]
		UserMaintenance, 
		[DefaultString("Group Maintenance")]
		GroupMaintenance, 
		[DefaultString("Access Rights Maintenance")]
		AccessRightsMaintenance,
	}
}
