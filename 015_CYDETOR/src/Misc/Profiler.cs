using System;
using System.IO ;

namespace CYDETOR.Misc
{
	/// <summary>
	/// Simple profiler to measure time spent.
	/// </summary>
	public class Profiler
	{
		private DateTime myStartTime ;
		private string myCategory ;
		private string myLogFilename ;

		/// <summary>
		/// Constructor that specify category, and log filename of the profiler.
		/// </summary>
		/// <param name="category">Category for summary at end of day.</param>
		/// <param name="logFilename">Log filename if log file is available.</param>
		public Profiler (string category, string logFilename)
		{
			myCategory = category ;
			myLogFilename = logFilename ;
		}

		/// <summary>
		/// Start profiler.
		/// </summary>
		public void Start ()
		{
			// Stop measures from the most recent Start. Without a call to Start, the start time
			// stays DateTime.MinValue.
			myStartTime = DateTime.Now;
		}

		/// <summary>
		/// Stop profiler and add a job description row to a file.
		/// </summary>
		/// <param name="description">The job description.</param>
		public void Stop (string description)
		{
			// An empty log filename turns logging off.
			if (myLogFilename.Length==0)
				return ;

			DateTime stopTime = DateTime.Now ;
			TimeSpan timespan = stopTime.Subtract (myStartTime) ;

			// The duration is built from the TimeSpan components only. For example 1h 2m 3.5s is
			// written as 0:2:3:500.
			string profileRow = String.Format ("{0},{1},{2},0:{3}:{4}:{5}", 
				stopTime.ToString ("dd/MM/yyyy hh:mm:ss"),
				myCategory ,
				description ,
				timespan.Minutes ,
				timespan.Seconds ,
				timespan.Milliseconds );

			// Write failures are swallowed, so profiling never throws into the caller.
			try
			{
				// Append to log file.
				using (StreamWriter log = File.AppendText (myLogFilename))
				{
					log.WriteLine (profileRow) ;
					log.Flush() ;
					log.Close() ;
				}
			}
			catch
			{
			}
		}
	}
}
