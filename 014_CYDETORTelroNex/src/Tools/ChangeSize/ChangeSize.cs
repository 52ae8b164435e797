/*
 * Picks a database-specific resizer for a user-defined data type and supplies the size limits the
 * window enforces. Create returns the SQL subclass when the server type is SQL and stores the
 * setting on it. The two-argument ChangeUDDTSize reads the current size through the virtual query.
 * It then passes both old and new sizes to the virtual four-argument overload, which the subclass
 * overrides. The minimum and maximum tables are fixed per type name and do not depend on the
 * database.
 */
using System;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Tools.ChangeSize {
	public class ChangeSize  {
		/// <summary>
		/// Assigned by Create once the subclass is chosen; the SQL subclass uses it for every query
		/// and transaction.
		/// </summary>
		protected DBSetting myDBSetting;

		public static ChangeSize Create(DBSetting aDBSetting) {
			ChangeSize changeSize = null;
	
			if (aDBSetting.ServerType == DBServerType.SQL) {
				changeSize = new ChangeSizeSql();
			} else {
				aDBSetting.ThrowServerTypeNotSupportedException();
			}

			changeSize.myDBSetting = aDBSetting;
			return changeSize;
		}

		protected static void PostToAuditTrail(DBSetting dbSetting, String docType, long docKey, String description, string message)
		{
            AuditTrail.Log(dbSetting, docType, docKey, AuditTrail.EventType.UpdateMaster, description, message);
		}

		/// <summary>
		/// Base fallback of 1; the SQL subclass replaces it with a catalogue lookup.
		/// </summary>
		public virtual Int64 QueryCurrUDDTSize(ChangeSizeUserDefinedDataTypeName name) {
			return 1;
		}

		public bool ChangeUDDTSize(ChangeSizeUserDefinedDataTypeName name, ChangeSizeDataType dataType, Int64 newSize) {
			// The size before the change is captured first so the override can record both old and
			// new sizes in the audit trail.
			Int64 oldSize = QueryCurrUDDTSize(name);

			return ChangeUDDTSize(name, dataType, oldSize, newSize);
		}

		public virtual bool ChangeUDDTSize(ChangeSizeUserDefinedDataTypeName name, ChangeSizeDataType dataType, Int64 oldSize, Int64 newSize) {
			return false;
		}

		public Int32 GetUDDTMinSize(ChangeSizeUserDefinedDataTypeName name) {
			// Lowest new length allowed per type, used as the spin editor's lower bound; e.g.
			// d_Dept gives 10, and any unlisted name falls to 30.
			Int32 nMin = 30;
			switch (name) {
				case ChangeSizeUserDefinedDataTypeName.d_AccNo:
					nMin = 12;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_AreaCode:
					nMin = 12;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_Dept:
					nMin = 10;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_ItemCode:
					nMin = 30;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_ItemGroup:
					nMin = 8;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_ItemType:
					nMin = 12;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_Location:
					nMin = 8;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_Project:
					nMin = 10;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_UOM:
					nMin = 8;
					break;
				default:
					nMin = 30;
					break;
			};
			return nMin;
		}

		public Int32 GetUDDTMaxSize(ChangeSizeUserDefinedDataTypeName name) {
			// Upper bound per type: d_AccNo stops at 30 and the other listed names allow 50; an
			// unlisted name gets 30 for both min and max, leaving no other length to choose.
			Int32 nMax = 30;
			switch (name) {
				case ChangeSizeUserDefinedDataTypeName.d_AccNo:
					nMax = 30;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_AreaCode:
					nMax = 50;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_Dept:
					nMax = 50;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_ItemCode:
					nMax = 50;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_ItemGroup:
					nMax = 50;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_ItemType:
					nMax = 50;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_Location:
					nMax = 50;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_Project:
					nMax = 50;
					break;
				case ChangeSizeUserDefinedDataTypeName.d_UOM:
					nMax = 50;
					break;
				default:
					nMax = 30;
					break;
			};
			return nMax;
		}
	}
}
