/*
 * Carries the entity into the BeforeDelete script; a non-empty ErrorMessage or a call to
 * AbortDelete makes DeleteDebitNoteType throw before anything is deleted.
 */
namespace CYDETOR.TelroNex.GeneralMaint.DNType
{
	public class DebitNoteTypeBeforeDeleteEventArgs : DebitNoteTypeEventArgs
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
		internal DebitNoteTypeBeforeDeleteEventArgs(DebitNoteTypeEntity entity) : base(entity)
		{
		}
		public void AbortDelete()
		{
			this.myAbort = true;
		}
	}
}
