using CYDETOR.Data;
namespace CYDETOR.TelroNex.GeneralMaint.DNType
{
	/// <summary>
	/// Passed to customer scripts; exposes the record and its database setting.
	/// </summary>
	public class DebitNoteTypeEventArgs
	{
		protected DebitNoteTypeEntity myEntity;
		public DebitNoteTypeRecord MasterRecord
		{
			get
			{
				return this.myEntity;
			}
		}
		public DBSetting DBSetting
		{
			get
			{
				return this.myEntity.Command.DBSetting;
			}
		}
		/// <summary>
		/// Internal so only this library can create event arguments.
		/// </summary>
		internal DebitNoteTypeEventArgs(DebitNoteTypeEntity entity)
		{
			this.myEntity = entity;
		}
	}
}
