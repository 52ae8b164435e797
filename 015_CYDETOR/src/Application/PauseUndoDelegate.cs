namespace CYDETOR.Application
{
	/// <summary>
	/// Summary description for PauseUndoDelegate.
	/// </summary>
	public delegate void PauseUndoDelegate();
}
