using System;

namespace CYDETOR.Data
{
	/// <summary>
	/// Passed to the handlers added by DataError.AddExceptionHandler. A handler may replace
	/// Exception with one that reads better for the user and set Handled so that later handlers
	/// are skipped. The Exception left here is the one DataError throws.
	/// </summary>
	public class ExceptionHandlerEventArgs : EventArgs
	{
		Exception myException;
		bool myHandled;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="exception">The exception to be thrown unless a handler replaces it</param>
		public ExceptionHandlerEventArgs(Exception exception)
		{
			myException = exception;
		}

		/// <summary>
		/// The exception that will be thrown; a handler may replace it.
		/// </summary>
		public Exception Exception
		{
			get { return myException; }
			set { myException = value; }
		}

		/// <summary>
		/// Set by a handler that has dealt with the exception; no further handler is called.
		/// </summary>
		public bool Handled
		{
			get { return myHandled; }
			set { myHandled = value; }
		}
	}
}
