/*
 * Builds the item-type lookup, cached in "ItemType.Data", with code and description columns.
 * Callers can replace the class that Create instantiates by assigning
 * ItemTypeLookupEditBuilderType. Create uses reflection, so a type whose parameterless constructor
 * is protected can still be built.
 */
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using System;
using System.Reflection;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	public class ItemTypeLookupEditBuilder : LookupEditBuilderEx {
		/// <summary>
		/// Defaults to this class. A replacement must derive from ItemTypeLookupEditBuilder, or the
		/// as cast in Create returns null; it must also have a parameterless constructor, or
		/// GetConstructor returns null and Invoke throws.
		/// </summary>
		private static Type myItemTypeLookupEditBuilderType = typeof(ItemTypeLookupEditBuilder);

		public static Type ItemTypeLookupEditBuilderType {
			get {
				return myItemTypeLookupEditBuilderType;
			}
			set {
				myItemTypeLookupEditBuilderType = value;
			}
		}

		public static ItemTypeLookupEditBuilder Create() {
			return myItemTypeLookupEditBuilderType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] {}, null).Invoke(new object[] { }) as ItemTypeLookupEditBuilder;
		}

		/// <summary>
		/// Protected, so outside code obtains instances through Create.
		/// </summary>
		protected ItemTypeLookupEditBuilder() {
			this.myUseCaching = true;
			this.myCacheFileName = "ItemType.Data";
			myCmdString = "SELECT ItemType, Description FROM ItemType ORDER BY ItemType";
		}

		protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);

			// The type code is both shown and stored.
			lookupEdit.DisplayMember = "ItemType";
			lookupEdit.ValueMember = "ItemType";

			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(new LookUpColumnInfo("ItemType", Localizer.GetString(GridColumnStringId.ItemType), 100));
			lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
			lookupEdit.PopupWidth = 300;
		}

		protected override int GetChangeCount() {
			// Reports the item-type counter from myChangeCount.
			return myChangeCount.GetItemTypeChangeCount();
		}
	}
}
