/*
 * Declares two callback shapes: one receiving the database setting and a table name, one receiving
 * a DevExpress lookup repository item and its Field.
 */
namespace CYDETOR.TelroNex.UDF {
	#region Delegate AfterSaveUDFEventHandler
	using System;
	using CYDETOR.Data;

	public delegate void AfterSaveUDFEventHandler(DBSetting dbSetting, string tableName);
	#endregion

	#region Delegate BuildLookupEditEventHandler
	public delegate void BuildLookupEditEventHandler(DBSetting dbSetting, DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit item, Field field);
	#endregion
}
