/*
 * Passed to the OnColumnChanged script each time a column of an entity's table changes, naming the
 * column that changed.
 */
namespace CYDETOR.TelroNex.GeneralMaint.DNType
{
	public class DebitNoteTypeColumnChangedEventArgs : DebitNoteTypeEventArgs
	{
		private string myColumnName;
		public string ChangedColumnName
		{
			get
			{
				return this.myColumnName;
			}
		}
		internal DebitNoteTypeColumnChangedEventArgs(string columnName, DebitNoteTypeEntity entity) : base(entity)
		{
			this.myColumnName = columnName;
		}
	}
}
