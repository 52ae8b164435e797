/*
 * Carries the entity into the BeforeSave script; a non-empty ErrorMessage or a call to AbortSave
 * makes SaveDebitNoteType throw before any data is written.
 */
namespace CYDETOR.TelroNex.GeneralMaint.DNType
{
	public class DebitNoteTypeBeforeSaveEventArgs : DebitNoteTypeEventArgs
	{
		internal bool myAbort;
		private string myErrorMessage = "";
		public string ErrorMessage
		{
			get
			{
				return this.myErrorMessage;
			}
			set
			{
				this.myErrorMessage = value;
			}
		}
		internal DebitNoteTypeBeforeSaveEventArgs(DebitNoteTypeEntity entity) : base(entity)
		{
		}
		public void AbortSave()
		{
			this.myAbort = true;
		}
	}
}
