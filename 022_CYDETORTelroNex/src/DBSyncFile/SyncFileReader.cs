/*
 * Opens a sync file through a native library and hands out its lists. Each call picks the 32-bit
 * or 64-bit library by IntPtr.Size, so the process's bitness decides which DLL is loaded. The
 * native handle from CreateSyncFileReader lives in myHandle. ListCount and GetList read through
 * that handle. Dispose frees it and then zeroes it, so only the first Dispose reaches the library.
 * GetList passes the handle of each list it fetches to a new ListReader.
 */
using System;
using System.Runtime.InteropServices;

namespace CYDETOR.TelroNex.DBSyncFile
{
    /// <summary>
    /// A sync file copied back from the Pocket PC, read through the same native DBSyncFile library
    /// as its ListReader lists. IsOpen is false when the file could not be opened.
    /// </summary>
    public sealed class SyncFileReader : IDisposable
    {
        /// <summary>
        /// Native reader handle; IntPtr.Zero when the file did not open or after Dispose.
        /// </summary>
        private IntPtr myHandle;

        public SyncFileReader(string fileName)
        {
            // IntPtr.Size is 4 in a 32-bit process, which selects DBSyncFile.wdl; any other size
            // selects DBSyncFile64.wdl. CharSet.Unicode passes the file name as UTF-16.
            myHandle = System.IntPtr.Size == 4 ? NativeMethods.CreateSyncFileReader(fileName) : NativeMethods64.CreateSyncFileReader(fileName);
        }

        public bool IsOpen
        {
            get { return myHandle != IntPtr.Zero; }
        }

        public int ListCount
        {
            get
            {
                // A reader that is not open reports 0 lists without calling into the library.
                if (!IsOpen)
                    return 0;
                return System.IntPtr.Size == 4 ? NativeMethods.SyncFileReader_GetListCount(myHandle) : NativeMethods64.SyncFileReader_GetListCount(myHandle);
            }
        }

        /// <summary>
        /// The list at index, read by a ListReader that owns its own handle.
        /// </summary>
        public ListReader GetList(int index)
        {
            IntPtr handle = System.IntPtr.Size == 4 ? NativeMethods.SyncFileReader_GetList(myHandle, index) : NativeMethods64.SyncFileReader_GetList(myHandle, index);
            // A zero handle means the library gave no list for that index, so this throws instead
            // of wrapping it.
            if (handle == IntPtr.Zero)
                throw new InvalidOperationException("Failed to get list.");
            return new ListReader(handle);
        }

        public void Dispose()
        {
            if (IsOpen)
            {
                if (System.IntPtr.Size == 4)
                    NativeMethods.FreeSyncFileReader(myHandle);
                else
                    NativeMethods64.FreeSyncFileReader(myHandle);
            }
            // Zeroing makes IsOpen false, so a later Dispose skips FreeSyncFileReader.
            myHandle = IntPtr.Zero;
        }

        private sealed class NativeMethods
        {
            /// <summary>
            /// Each import binds to the exported function of the same name, using the cdecl calling
            /// convention.
            /// </summary>
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern IntPtr CreateSyncFileReader(string fileName);
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern void FreeSyncFileReader(IntPtr handle);
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern int SyncFileReader_GetListCount(IntPtr handle);
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern IntPtr SyncFileReader_GetList(IntPtr handle, int index);
            /// <summary>
            /// The private constructor keeps this holder of static imports from being instantiated.
            /// </summary>
            private NativeMethods()
            {
            }
        }

        /// <summary>
        /// The same four entry points, bound to the 64-bit library.
        /// </summary>
        private sealed class NativeMethods64
        {
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern IntPtr CreateSyncFileReader(string fileName);
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern void FreeSyncFileReader(IntPtr handle);
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern int SyncFileReader_GetListCount(IntPtr handle);
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern IntPtr SyncFileReader_GetList(IntPtr handle, int index);
            private NativeMethods64()
            {
            }
        }
    }
}
