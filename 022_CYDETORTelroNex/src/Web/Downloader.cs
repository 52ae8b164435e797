/*
 * Downloads a URL into a local file, resuming from a byte offset when the server honours the range
 * request and starting over when it does not. Download runs synchronously on the calling thread.
 * It reports progress through an optional delegate after each buffer it writes, and it calls the
 * finish callback when the download completes. Web and I/O failures go to the error delegate when
 * one is set; other failures and 404 responses go to StandardExceptionHandler. The response and
 * both streams are kept in fields so that the finally block can close whatever was opened.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Web
{
	public class Downloader
	{
		private Stream strResponse;
		private Stream strLocal;
		private HttpWebRequest webRequest;
		private HttpWebResponse webResponse;
		
		private long myStartPoint;
		private int myPercentProgress;
		
		private string myUrl;
		private string myPath;

		public delegate void UpdateProgressDelegate (long bytesRead, long totalBytes, int percentProgress);
		public delegate void ErrorMessageDelegate (string message);
		public delegate void FinishCallBackDelegate ();

		private UpdateProgressDelegate myUpdateProgressDelegate;
		private ErrorMessageDelegate myErrorMessageDelegate;
		private FinishCallBackDelegate myFinishCallBack;
		
		/// <summary>
		/// Holds a single delegate, so assigning a new one replaces any earlier handler; it is
		/// invoked on the thread that runs Download.
		/// </summary>
		public UpdateProgressDelegate UpdateProgressEventHandle
		{
			get { return myUpdateProgressDelegate; }
			set { myUpdateProgressDelegate = value; }
		}

		public ErrorMessageDelegate ErrorMessageEventHandle
		{
			get { return myErrorMessageDelegate; }
			set { myErrorMessageDelegate = value; }
		}

		public Downloader (string url, string path, long startPoint, FinishCallBackDelegate finishCallBack)
		{
			myUrl = url;
			myPath = path;
			myStartPoint = startPoint;
			myFinishCallBack = finishCallBack;
		}
		
		/// <summary>
		/// Download file, catch WebException, IOException.
		/// </summary>
		public void Download ()
		{
			try
			{
				// A start point above Int32.MaxValue makes Convert.ToInt32 throw
				// OverflowException, which lands in the general catch and goes to
				// StandardExceptionHandler.
				int startPoint = Convert.ToInt32 (myStartPoint);
				webRequest = (HttpWebRequest)WebRequest.Create(myUrl);
				webRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
				webRequest.AddRange(startPoint);
				webRequest.Credentials = CredentialCache.DefaultCredentials;
				webResponse = (HttpWebResponse)webRequest.GetResponse();
				// Any status other than 206 means the body is the whole resource, so the offset is
				// dropped and the file is rewritten from the beginning.
				if (webResponse.StatusCode != HttpStatusCode.PartialContent)
					startPoint = 0;
				// Expected total is the body length plus the bytes already on disk: resuming at
				// 1000 with a 500-byte body gives 1500. It is -1 when the server sends no length.
				long length = webResponse.ContentLength < 0 ? -1 : webResponse.ContentLength + startPoint;
				strResponse = webResponse.GetResponseStream();
				
				if (startPoint == 0)
				{
					strLocal = new FileStream(myPath, FileMode.Create, FileAccess.Write, FileShare.None);
				}
				else
				{
					strLocal = new FileStream(myPath, FileMode.Append, FileAccess.Write, FileShare.None);
				}

				Int32 bytesRead = 0;
				// Reads in 512 KiB chunks (0x80000 bytes).
				byte[] downBuffer = new byte[0x80000];
				while ((bytesRead = ((int)strResponse.Read(downBuffer, 0, downBuffer.Length))) > 0)
				{
					strLocal.Write(downBuffer, 0, bytesRead);
					// When appending, strLocal.Length includes the bytes kept from earlier, so
					// progress is measured against the whole file: 1250 of 1500 gives
					// 1250*100/1500 = 83.
					myPercentProgress = length > 0 ? Convert.ToInt32(strLocal.Length * 100 / length) : 0;
					
					if (myUpdateProgressDelegate != null)
					{
						myUpdateProgressDelegate(strLocal.Length, length, myPercentProgress);
					}
				}
				
				myPercentProgress = length > 0 ? Convert.ToInt32(strLocal.Length * 100 / length) : 0;
				// The finish callback fires when the file reaches the expected size, or when the
				// size is unknown. A short download of known size ends silently.
				if (length < 0 || strLocal.Length == length)
				{
					myFinishCallBack();
				}
			}
			catch (WebException webEx)
			{
				if ((webEx.Status == WebExceptionStatus.ProtocolError && webEx.Message.IndexOf("404") >= 0) || (myErrorMessageDelegate == null))
				{
					// catch webEx but not handled,
					// so pass it to StandardExceptionHandler
					StandardExceptionHandler.OnThreadException(this, new ThreadExceptionEventArgs(webEx));
				}
				else
				{
					myErrorMessageDelegate(webEx.Message);
				}
			}
			catch (IOException ioEx)
			{
				if (myErrorMessageDelegate == null)
					StandardExceptionHandler.OnThreadException(this, new ThreadExceptionEventArgs(ioEx));
				else
					myErrorMessageDelegate(ioEx.Message);
			}
			catch(Exception ex)
			{
				// interrupt by close system, do nothing
				if(ex.GetType() != typeof(ThreadAbortException))
				{
					StandardExceptionHandler.OnThreadException(this, new ThreadExceptionEventArgs(ex));
				}
			}
			finally
			{
				if (webResponse != null)
					webResponse.Close();
				
				if (strResponse != null)
				{
					strResponse.Close();
					strResponse.Dispose();
				}
				
				if (strLocal != null)
				{
					strLocal.Close();
					strLocal.Dispose();
				}
			}
		}
	}
}
