/*
 * Builds text diagnostic reports and writes them to the error log for UI-thread exceptions,
 * unhandled exceptions and explicit logging calls. The two event handlers build a full report
 * through CreateApplicationErrorMessage, which chains the Append helpers for system info, the
 * exception, loaded assemblies and open forms, then show a report dialog with a screen capture.
 * WriteExceptionToErrorLog uses the lighter CreateGeneralExceptionErrorMessage. On
 * OutOfMemoryException each of the three reporting methods calls GC.Collect and writes a short
 * fixed message instead, and other failures inside the handlers are reported or swallowed by
 * nested try/catch blocks. The static server-info string from SetServerInfo is appended to every
 * system-info block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Management;
using System.Windows.Forms;

using System.Drawing;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.Win32;

namespace CYDETOR.Application
{
    public class StandardExceptionHandler 
    {

        /// <summary>
        /// The DefaultString text belongs to the id that OnThreadException passes to
        /// Localizer.GetString.
        /// </summary>
        [LocalizableString]
        private enum StandardExceptionHandlerStringId
        {
            [DefaultString("Out of memory error.\r\nNow, what you can do is to close those unuse windows or restart the application!\r\n\r\nTo prevent this error from happenning so frequent, you should open fewer windows at the same time or upgrade to TelroNex Accounting 64-bit.")]
            OutOfMemorySolution,
        }


        /// <summary>
        /// Set by SetServerInfo and appended at the end of every system-info block; while it is
        /// unset, AppendLine(null) writes only a line break.
        /// </summary>
        private static string myServerInfo;
        public static void SetServerInfo(string serverInfo)
        {
            myServerInfo = serverInfo;
        }

        /// <summary>
        /// Passing the empty string makes the report leave out the "occurred in" clause.
        /// </summary>
        public static void WriteExceptionToErrorLog(Exception ex)
        {
            WriteExceptionToErrorLog(ex, "");
        }
        
        /// <summary>
        /// Writes the full general report to the error log; occurIn is expected to be non-null,
        /// because its Length is read on every path. If building or writing the report fails, a
        /// reduced message is attempted so that the failure still leaves a trace.
        /// </summary>
        public static void WriteExceptionToErrorLog(Exception ex, string occurIn)
        {
            try
            {
                ErrorLog.WriteStrings(CreateGeneralExceptionErrorMessage(occurIn, ex));
            }
            catch (OutOfMemoryException)
            {
                try
                {
                    // Frees what memory it can before the small fallback builder is allocated;
                    // this path skips the system-info block to stay cheap.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    StringBuilder sb = new StringBuilder(256);
                    if (occurIn.Length > 0)
                    {
                        sb.AppendFormat("The exception occurred in {0}.", occurIn);
                        sb.AppendLine();
                    }
                    sb.AppendFormat("Out of memory exception caught in WriteException method at {0}.", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.FFFFFFF"));
                    sb.AppendLine();
                    sb.AppendFormat("The original exception message is {0}.", ex.Message);
                    sb.AppendLine();

                    ErrorLog.WriteStrings(sb);
                }
                catch (Exception ex1)
                {
                    // Last resort: a single line that carries the text of the secondary exception.
                    ErrorLog.WriteMessage(string.Format("Exception caught in OutOfMemoryException handler of WriteException method. The message of the exception is {0}.", ex1.Message));
                }
            }
            catch (Exception ex1)
            {
                // A failure other than running out of memory logs the secondary error, then the
                // original exception without the system-info block. Any failure here is ignored.
                try
                {
                    StringBuilder sb = new StringBuilder(512);
                    if (occurIn.Length > 0)
                    {
                        sb.AppendFormat("The exception occurred in {0}.", occurIn);
                        sb.AppendLine();
                    }
                    sb.AppendLine(string.Format("Catch exception in WriteException method. The message of the exception is {0}.", ex1.Message));
                    sb.AppendFormat("Exception caught in WriteException method at {0}. The message of the exception is {1}.", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.FFFFFFF"), ex1.Message);
                    sb.AppendLine();
                    sb.AppendLine("The below is the original exception.");
                    sb.AppendLine();

                    AppendGeneralExceptionErrorMessage(sb, ex);

                    ErrorLog.WriteStrings(sb);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Signature matches ThreadExceptionEventHandler. Cases are checked in order: an
        /// AppException shows only its message; OutOfMemoryException in a 32-bit process shows
        /// localized advice and logs; the two sorting comparer messages coming from the bar manager
        /// message filter are only logged; everything else gets the full report and the dialog.
        /// </summary>
        public static void OnThreadException(object sender, ThreadExceptionEventArgs t)
        {
            if (t.Exception is AppException)
            {
                try
                {
                    AppMessage.ShowErrorMessage(t.Exception.Message);
                }
                catch
                {
                }
                return;
            }
            // A 64-bit process (IntPtr.Size 8) falls through to the full report instead.
            if ((t.Exception is OutOfMemoryException) && (IntPtr.Size == 4))
            {
                try
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StandardExceptionHandlerStringId.OutOfMemorySolution));
                    WriteExceptionToErrorLog(t.Exception, "OnThreadException.OutOfMemoryException");
                }
                catch
                {
                }
                return;
            }


            // if this is a DevExpress bug when sorting, ignore it
            if ((string.Compare(t.Exception.Message, "Specified IComparer threw an exception.", true) == 0)
                || (string.Compare(t.Exception.Message, "Failed to compare two elements in the array.", true) == 0))
            {
                // The same messages raised from anywhere else still get the full report.
                if (t.Exception.StackTrace.IndexOf("DevExpress.XtraBars.MessageFilter.BarManagerMessageFilter") >= 0)
                {
                    WriteExceptionToErrorLog(t.Exception, "OnThreadException.BarManagerMessageFilter");
                    return;
                }
            }


            // Declared outside the try so the catch blocks can reuse the timestamp; null means it
            // was never produced.
            string currentTime = null;
            Exception ex = t.Exception;
            try
            {
                currentTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.FFFFFFF");
                // false selects the recoverable wording, "An application error has occurred".
                StringBuilder sb = CreateApplicationErrorMessage(ex, false, currentTime);
                ErrorLog.WriteStrings(sb);

                // The log is written before the screen capture and the dialog, so the entry exists
                // even if either of them fails; the bitmap and the form are disposed once the
                // dialog closes.
                using (Bitmap bmp = CYDETOR.Win32.Helper.CaptureScreen())
                {
                    using (FormErrorReport2 f = new FormErrorReport2(ex.Message, sb.ToString(), bmp, false))
                    {
                        f.ShowDialog();
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                try
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    // Reuses the timestamp taken before memory ran out, so both log entries carry
                    // the same time.
                    if (currentTime == null)
                    {
                        currentTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.FFFFFFF");
                    }

                    StringBuilder sb = new StringBuilder(256);
                    sb.AppendFormat("Out of memory exception caught in OnThreadException method at {0}.", currentTime);
                    sb.AppendLine();
                    sb.AppendFormat("The original exception message is {0}.", ex.Message);
                    sb.AppendLine();

                    ErrorLog.WriteStrings(sb);
                }
                catch (Exception ex1)
                {
                    // The message reads "at null" when no timestamp was ever produced.
                    if (currentTime == null)
                    {
                        ErrorLog.WriteMessage(string.Format("Exception caught in OutOfMemoryException handler of OnThreadException method at null. The message of the exception is {0}.", ex1.Message));
                    }
                    else
                    {
                        ErrorLog.WriteMessage(string.Format("Exception caught in OutOfMemoryException handler of OnThreadException method at {1}. The message of the exception is {0}.", ex1.Message, currentTime));
                    }
                }
            }
            catch (Exception ex1)
            {
                try
                {
                    // "Previous message" refers to the full report written before the failure,
                    // when that write got through.
                    StringBuilder sb = new StringBuilder(256);
                    if (currentTime == null)
                    {
                        sb.AppendFormat("Exception caught in OnThreadException method at null. The message of the exception is {0}.", ex1.Message);
                    }
                    else
                    {
                        sb.AppendFormat("Exception caught in OnThreadException method at {1}. The message of the exception is {0}.", ex1.Message, currentTime);
                    }
                    sb.AppendLine();
                    sb.AppendLine("The previous message is the original exception.");

                    ErrorLog.WriteStrings(sb);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Signature matches UnhandledExceptionEventHandler. Unlike OnThreadException, it marks the
        /// report unrecoverable, launches the external sender right after logging and before the
        /// dialog, and passes true to the report form. Each fallback branch launches the sender if
        /// no launch has returned yet.
        /// </summary>
        public static void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception) e.ExceptionObject;

            // Set only after the sender launch returns, so the catch blocks launch it when the
            // failure came earlier (for example, while the report was being built) and skip it
            // when the failure came from the capture or the dialog.
            bool bErrorLogIsSent = false;
            string currentTime = null;
            try
            {
                currentTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.FFFFFFF");
                StringBuilder sb = CreateApplicationErrorMessage(ex, true, currentTime);
                ErrorLog.WriteStrings(sb);

                // Sending before the dialog means the log goes out whether or not the dialog can
                // be shown.
                SendErrorLogByErrorLogSender();
                bErrorLogIsSent = true;

                using (Bitmap bmp = CYDETOR.Win32.Helper.CaptureScreen())
                {
                    using (FormErrorReport2 f = new FormErrorReport2(ex.Message, sb.ToString(), bmp, true))
                    {
                        f.ShowDialog();
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                try
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    StringBuilder sb = new StringBuilder(256);
                    if (currentTime == null)
                    {
                        currentTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.FFFFFFF");
                    }
                    sb.AppendFormat("Out of memory exception caught in UnhandledExceptionEventHandler method at {0}.", currentTime);
                    sb.AppendLine();
                    sb.AppendFormat("The original exception message is {0}.", ex.Message);
                    sb.AppendLine();

                    ErrorLog.WriteStrings(sb);
                    if (!bErrorLogIsSent)
                    {
                        SendErrorLogByErrorLogSender();
                    }

                }
                catch (Exception ex1)
                {
                    if (currentTime == null)
                    {
                        ErrorLog.WriteMessage(string.Format("Exception caught in OutOfMemoryException handler of UnhandledExceptionEventHandler method at null. The message of the exception is {0}.", ex1.Message));
                    }
                    else
                    {
                        ErrorLog.WriteMessage(string.Format("Exception caught in OutOfMemoryException handler of UnhandledExceptionEventHandler method at {1}. The message of the exception is {0}.", ex1.Message, currentTime));
                    }
                    if (!bErrorLogIsSent)
                    {
                        SendErrorLogByErrorLogSender();
                    }
                }
            }
            catch (Exception ex1)
            {
                try
                {
                    StringBuilder sb = new StringBuilder(256);
                    if (currentTime == null)
                    {
                        sb.AppendFormat("Exception caught in UnhandledExceptionEventHandler method at null. The message of the exception is {0}.", ex1.Message);
                    }
                    else
                    {
                        sb.AppendFormat("Exception caught in UnhandledExceptionEventHandler method at {1}. The message of the exception is {0}.", ex1.Message, currentTime);
                    }
                    sb.AppendLine();
                    sb.AppendLine("The previous message is the original exception.");

                    ErrorLog.WriteStrings(sb);

                    if (!bErrorLogIsSent)
                    {
                        SendErrorLogByErrorLogSender();
                    }
                }
                catch
                {

                    // Even when the fallback write fails, the sender is still launched for
                    // whatever was logged earlier.
                    if (!bErrorLogIsSent)
                    {
                        SendErrorLogByErrorLogSender();
                    }
                }
            }
        }

        /// <summary>
        /// Starts ErrorLogSender.exe from the startup location with /q, hidden and without a
        /// window, and does not wait for it to finish. UseShellExecute must be false for
        /// CreateNoWindow to take effect.
        /// </summary>
        private static void SendErrorLogByErrorLogSender()
        {
            Process p = new Process();
            
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = PathHelper.GetStartupFile("ErrorLogSender.exe");
            p.StartInfo.Arguments = "/q";
            
            p.Start();
        }

        /// <summary>
        /// Lighter report with a header (optional location plus timestamp), system info and the
        /// exception, but no assemblies or forms. For example, occurIn "Save" gives "An exception
        /// has occurred in Save at &lt;time&gt;." The 20480 capacity only presizes the builder,
        /// which still grows past it.
        /// </summary>
        internal static StringBuilder CreateGeneralExceptionErrorMessage(string occurIn, Exception ex)
        {
            string currentTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.FFFFFFF");
            StringBuilder sb = new StringBuilder(20480);

            if (occurIn.Length > 0)
            {
                sb.AppendFormat("An exception has occurred in {0} at {1}.", occurIn, currentTime);
            }
            else
            {
                sb.AppendFormat("An exception has occurred at {0}.", currentTime);
            }
            sb.AppendLine();

            AppendApplicationCompleteInfo(sb);
            sb.AppendLine();

            AppendGeneralExceptionErrorMessage(sb, ex);

            return sb;
        }

        /// <summary>
        /// Writes the message, the short type name and the stack trace. StackTrace is null for an
        /// exception that was never thrown, and then AppendLine adds only a line break.
        /// </summary>
        internal static void AppendGeneralExceptionErrorMessage(StringBuilder sb, Exception ex)
        {
            if (ex != null)
            {
                sb.AppendLine(ex.Message);
                sb.AppendLine();

                sb.Append("Exception class type: ");
                sb.AppendLine(ex.GetType().Name);
                
                sb.AppendLine("Stack Trace:");
                sb.AppendLine(ex.StackTrace);
                sb.AppendLine();
            }
            else
            {
                sb.AppendLine("Exception object is null.");
                sb.AppendLine();
            }
        }

        /// <summary>
        /// Full report used by both event handlers. occuredAt is passed in so the report and any
        /// fallback message share one timestamp.
        /// </summary>
        private static StringBuilder CreateApplicationErrorMessage(Exception ex, bool isUnhandledException, string occuredAt)
        {
            StringBuilder sb = new StringBuilder(20480);

            string t = isUnhandledException ? "An unrecoverable application error has occurred at {0}." : "An application error has occurred at {0}.";
            sb.AppendFormat(t, occuredAt);
            sb.AppendLine();

            AppendApplicationCompleteInfo(sb);
            sb.AppendLine();

            AppendGeneralExceptionErrorMessage(sb, ex);
            AppendLoadedAssembliesInfo(sb);
            sb.AppendLine();
            AppendAllOpenForms(sb);
            return sb;
        }

        /// <summary>
        /// Also used by SubmitErrorMessageFilter. Memory figures are taken from the current Process
        /// object at the moment of the call.
        /// </summary>
        internal static void AppendApplicationCompleteInfo(StringBuilder sb)
        {
            sb.AppendLine("The following are the system information:");

            // OS bitness can differ from process bitness: a 32-bit process on a 64-bit OS shows 64
            // here and 32 on the "Running as" line.
            bool is64BitOperatingSystem = CYDETOR.Win32.Helper.Is64BitOperatingSystem();
            string operatingSystemString = string.Format("  Operating System: {0} ({1}-bit)", Environment.OSVersion.VersionString, is64BitOperatingSystem ? "64" : "32");
            sb.AppendLine(operatingSystemString);

            sb.AppendLine("  .Net Framework Version: " + Environment.Version);

            sb.AppendLine("  Product Name: " + OEM.GetCurrentOEM().ProductName);
            sb.AppendLine("  Product Version: " + System.Windows.Forms.Application.ProductVersion);
            sb.AppendLine("  Current Thread UI Culture: " + System.Globalization.CultureInfo.CurrentUICulture.EnglishName);
            sb.AppendLine("  Current Thread Culture: " + System.Globalization.CultureInfo.CurrentCulture.EnglishName);

            sb.AppendLine(string.Format("  Running as {0}-bit application", IntPtr.Size == 8 ? "64" : "32"));

            sb.AppendLine("  Current Process Memory:");
            Process process = Process.GetCurrentProcess();
            // Each byte count is shifted down to KB and formatted with "n0" using the current
            // culture's group separator; for example, 3221225472 bytes becomes 3,145,728 KB.
            sb.AppendLine(string.Format("    Private Memory Size: {0} KB", ConvertSizeToKB(process.PrivateMemorySize64).ToString("n0")));
            sb.AppendLine(string.Format("    Working Set Memory Size: {0} KB", ConvertSizeToKB(process.WorkingSet64).ToString("n0")));
            sb.AppendLine(string.Format("    Virtual Memory Size: {0} KB", ConvertSizeToKB(process.VirtualMemorySize64).ToString("n0")));
            sb.AppendLine(string.Format("    Peak Working Set Memory Size: {0} KB", ConvertSizeToKB(process.PeakWorkingSet64).ToString("n0")));
            sb.AppendLine(string.Format("    Peak Virtual Memory Size: {0} KB", ConvertSizeToKB(process.PeakVirtualMemorySize64).ToString("n0")));
            // GetPhysicalMemorySize returns whatever was summed before any WMI failure, so a total
            // failure shows 0 MB.
            sb.AppendLine(string.Format("  Total System Memory: {0} MB", ConvertSizeToMB(GetPhysicalMemorySize()).ToString("n0")));

            sb.AppendLine();
            sb.AppendLine(myServerInfo);
        }

        private static ulong GetPhysicalMemorySize()
        {
            // We use the Win32_PhysicalMemory and add up capacities rather than use Win32_ComputerSystem.TotalPhysicalMemory
            // because the latter does NOT have information reported about video card memory
            // hence it is off by a couple of hundreds megabytes.

            ulong totalSize = 0;
            
            // Any failure is swallowed and the partial sum is returned.
            try
            {
                System.Management.ManagementClass mgmt = new ManagementClass("Win32_PhysicalMemory");
                foreach (ManagementObject mgmtObject in mgmt.GetInstances())
                {
                    // Capacity is given in bytes per module; for example, two 8 GiB modules sum to
                    // 17179869184, which ConvertSizeToMB turns into 16384.
                    totalSize += CYDETOR.Data.Convert.ToUInt64(mgmtObject.Properties["Capacity"].Value);
                }
            }
            catch
            {
            }

            return totalSize;
        }

        /// <summary>
        /// Shifting right by 10 divides by 1024 and drops the remainder, so 1023 bytes gives 0.
        /// </summary>
        private static long  ConvertSizeToKB(long size)
        {
            size >>= 10;
            return size;
        }
        /// <summary>
        /// Shifting right by 20 divides by 1048576, truncating.
        /// </summary>
        private static ulong ConvertSizeToMB(ulong size)
        {
            size >>= 20;
            return size;
        }
        /// <summary>
        /// Lists the full name of every assembly loaded in the current AppDomain, one per line.
        /// </summary>
        internal static void AppendLoadedAssembliesInfo(StringBuilder sb)
        {
            sb.AppendLine("The following are the loaded assemblies:");
            sb.AppendLine();

            Assembly[] assems = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly asm in assems)
            {
                sb.AppendLine(asm.FullName);
            }
        }

        /// <summary>
        /// Lists each open form with its name, full type name and visibility, for example
        /// "Name=FormMain, Type=App.FormMain: Visible".
        /// </summary>
        internal static void AppendAllOpenForms(StringBuilder sb)
        {
            sb.AppendLine("The following are all open forms:");
            sb.AppendLine();
            foreach (Form form in System.Windows.Forms.Application.OpenForms)
            {
                sb.AppendLine(string.Format("Name={0}, Type={1}: {2}", form.Name, form.GetType().FullName, form.Visible ? "Visible" : "Hidden"));
            }
        }

    }
}
