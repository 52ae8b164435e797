namespace CYDETOR.Application
{
	/// <summary>
	/// Summary description for ResumeUndo2Delegate.
	/// </summary>
    public delegate void ResumeUndo2Delegate(bool captureChanges, bool keepCurrentChanges);
}
