/*
 * Resizes a user-defined type on SQL Server by calling a stored procedure inside a transaction. It
 * writes an audit trail entry before committing. The current size comes from the system type
 * catalogue, and each type name is paired with a master table that the procedure receives.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.ChangeSize {
	public class ChangeSizeSql : ChangeSize {

		public override Int64 QueryCurrUDDTSize(ChangeSizeUserDefinedDataTypeName name) {
			Int64 oldSize = 1;

			// max_length in sys.types is in bytes and nvarchar uses two bytes per character, so
			// halving gives characters: 60 bytes reads as 30. With no matching row the result
			// stays at 1.
			Object scalar = myDBSetting.ExecuteScalar("Select max_length/2 from sys.types where name=?", name.ToString());
			if (scalar != null) {
				oldSize = CYDETOR.Data.Convert.ToInt64(scalar);
			}

			return oldSize;
		}

		public override bool ChangeUDDTSize(ChangeSizeUserDefinedDataTypeName name, ChangeSizeDataType dataType, Int64 oldSize, Int64 newSize) {
			// Names without a mapped table send an empty string as @MasterTable.
			string MasterTable = string.Empty;
			switch (name) {
				case ChangeSizeUserDefinedDataTypeName.d_AccNo:
					MasterTable = "GLMast";
					break;
				case ChangeSizeUserDefinedDataTypeName.d_AreaCode:
					MasterTable = "Area";
					break;
				case ChangeSizeUserDefinedDataTypeName.d_Dept:
					MasterTable = "Dept";
					break;
				case ChangeSizeUserDefinedDataTypeName.d_ItemCode:
					MasterTable = "Item";
					break;
				case ChangeSizeUserDefinedDataTypeName.d_ItemGroup:
					MasterTable = "ItemGroup";
					break;
				case ChangeSizeUserDefinedDataTypeName.d_ItemType:
					MasterTable = "ItemType";
					break;
				case ChangeSizeUserDefinedDataTypeName.d_Location:
					MasterTable = "Location";
					break;
				case ChangeSizeUserDefinedDataTypeName.d_Project:
					MasterTable = "Project";
					break;
				case ChangeSizeUserDefinedDataTypeName.d_UOM:
					MasterTable = "ItemUOM";
					break;
				default:
					MasterTable = string.Empty;
					break;
			};
			// The procedure call and the audit entry run on the same transactional setting, so
			// Commit is reached only if both succeed; an exception skips it and propagates to the
			// form.
			using (DBSetting DBConfigConfig = this.myDBSetting.StartTransaction(1800)) {
                SqlCommand spCmd = DBConfigConfig.CreateCommand("bsp_ChangeUDDTSize");
                spCmd.CommandType = CommandType.StoredProcedure;
                spCmd.Parameters.AddWithValue("@UDDTName", name.ToString());
                spCmd.Parameters.AddWithValue("@UDDTType", dataType.ToString());
                spCmd.Parameters.AddWithValue("@NewLength", newSize);
                spCmd.Parameters.AddWithValue("@MasterTable", MasterTable);
                spCmd.ExecuteNonQuery();
				// Post to Audit Trail
                string description = Localizer.GetString(ChangeSizeStringId.ChangeUDDTSize,
					name.ToString(),
                    oldSize,
                    newSize);
				// Like the description, the message carries the old and new sizes; oldSize is used
				// only for these texts and is never sent to the procedure.
				string message = Localizer.GetString(ChangeSizeStringId.ChangeUDDTSizeAuditTrailMsg,
					name.ToString(),
                    oldSize,
					newSize);
                // Logged with an empty document type and key 0, as the change belongs to no single
                // document.
                ChangeSize.PostToAuditTrail(DBConfigConfig, "", 0, description, message);

				DBConfigConfig.Commit();
			};
			// True whenever no exception was thrown; failures reach the caller as exceptions,
			// never as false.
			return true;
		}
	}
}
