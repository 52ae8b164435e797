using System;

namespace CYDETOR.Application
{
	/// <summary>
	/// Summary description for ResumeUndoDelegate.
	/// </summary>
	[Obsolete("Use ResumeUndo2Delegate.")]
	public delegate void ResumeUndoDelegate(bool captureChanges);
}
