/*
 * ListReader reads a row-data stream held by a native handle and exposes its table name, field
 * names and rows through P/Invoke. Each native call goes to one of two libraries, picked by
 * pointer size: 4 bytes selects the 32-bit one, anything else the 64-bit one. The constructor
 * reads the row count and field names once and caches them. GetNextRow then advances a managed
 * counter, and HasRows checks that counter against the cached count. Dispose, or the finalizer,
 * frees the handle once and zeroes the counts.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace CYDETOR.TelroNex.DBSyncFile
{
    /// <summary>
    /// Represents a .file (Row data) stream.
    /// </summary>
    public sealed class ListReader : IDisposable
    {
        /// <summary>
        /// Native handle owned by this instance, passed to every native call and set back to zero
        /// once freed.
        /// </summary>
        private IntPtr myHandle = IntPtr.Zero;
        /// <summary>
        /// Gets whether there are rows left to read.
        /// </summary>
        public bool HasRows
        {
            // No native query happens here, only the two cached counters are compared; with a row
            // count of 3, HasRows turns false after the third GetNextRow call, and after disposal
            // both counters are 0.
            get { return myCurrentRow < myRowCount; }
        }
        /// <summary>
        /// Closes the ListReader.
        /// </summary>
        public void Dispose()
        {
            DisposeObject();
            // The handle is already freed, so the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Takes ownership of the handle and queries it at once, so it must be valid when passed
        /// in.
        /// </summary>
        internal ListReader(IntPtr handle)
        {
            myHandle = handle;
            myRowCount = System.IntPtr.Size == 4 ? NativeMethods.ListReader_GetRowCount(handle) : NativeMethods64.ListReader_GetRowCount(handle);

            ArrayList fields = new ArrayList();
            int fieldCount = System.IntPtr.Size == 4 ? NativeMethods.ListReader_GetFieldCount(myHandle) : NativeMethods64.ListReader_GetFieldCount(myHandle);
            for (int i = 0; i < fieldCount; i++)
            {
                // The capacity and the nSize argument are both 255, so the native side is told the
                // same limit the buffer has.
                StringBuilder field = new StringBuilder(255);
                if (System.IntPtr.Size == 4)
                    NativeMethods.ListReader_GetFieldName(myHandle, field, 255, i);
                else
                    NativeMethods64.ListReader_GetFieldName(myHandle, field, 255, i);
                fields.Add(field.ToString());
            }
            // Field names are cached here and handed to every Row this reader creates.
            myFields = (string[]) fields.ToArray(typeof(string));
        }
        /// <summary>
        /// Fallback for readers that were never disposed, so the native handle is still released.
        /// </summary>
        ~ListReader()
        {
            DisposeObject();
        }
        private void DisposeObject()
        {
            // The flag makes a second Dispose call a no-op, preventing FreeListReader from running
            // twice on the same handle.
            if (!myDisposed)
            {
                if (System.IntPtr.Size == 4)
                    NativeMethods.FreeListReader(myHandle);
                else
                    NativeMethods64.FreeListReader(myHandle);
                // Zeroing both counters makes HasRows return false after disposal.
                myCurrentRow = myRowCount = 0;
                myHandle = IntPtr.Zero;
            }
            myDisposed = true;
        }

        private bool myDisposed = false;
        private int myCurrentRow;
        private int myRowCount;
        private string[] myFields;
        /// <summary>
        /// Gets Row class, a class which represents a data record in ListReader.
        /// </summary>
        public Row GetNextRow()
        {
            // The counter advances before the native fetch, so it has moved even when the fetch
            // fails below; HasRows is not checked here, so callers should check it first.
            myCurrentRow++;
            IntPtr rhandle = ((System.IntPtr.Size == 4) ? NativeMethods.ListReader_GetNextRow(myHandle) : NativeMethods64.ListReader_GetNextRow(myHandle));
            // A zero row handle is reported as InvalidOperationException instead of being wrapped
            // in a Row.
            if (rhandle == IntPtr.Zero)
                throw new InvalidOperationException("Failed to get row.");
            return new Row(rhandle, myFields);
        }
        /// <summary>
        /// Gets the table name that data were read from.
        /// </summary>
        public string GetTableName()
        {
            // Same fixed 255-character buffer pattern as for field names; the native return value
            // is ignored.
            StringBuilder tableName = new StringBuilder(255);
            if (System.IntPtr.Size == 4)
                NativeMethods.ListReader_GetTableName(myHandle, tableName, 255);
            else
                NativeMethods64.ListReader_GetTableName(myHandle, tableName, 255);
            return tableName.ToString();
        }
        /// <summary>
        /// Gets the array of field names on this list.
        /// </summary>
        public string[] GetFieldNames()
        {
            // Returns a copy so callers cannot alter the cached array that Row instances also
            // receive.
            string[] result = new string[myFields.Length];
            for (int i = 0; i < myFields.Length; i++)
                result[i] = myFields[i];
            return result;
        }
        /// <summary>
        /// Entry points in the 32-bit library, using Cdecl with Unicode strings so each
        /// StringBuilder is marshalled as UTF-16.
        /// </summary>
        private sealed class NativeMethods
        {
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern void FreeListReader(IntPtr handle);
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern IntPtr ListReader_GetNextRow(IntPtr handle);
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern int ListReader_GetRowCount(IntPtr handle);
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern uint ListReader_GetTableName(IntPtr handle, StringBuilder output, uint nSize);
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern int ListReader_GetFieldCount(IntPtr handle);
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern uint ListReader_GetFieldName(IntPtr handle, StringBuilder output, uint nSize, int index);
            private NativeMethods()
            {
            }
        }
        /// <summary>
        /// Mirrors NativeMethods against the 64-bit library; signatures must stay identical to the
        /// 32-bit set, because every caller switches between the two on pointer size.
        /// </summary>
        private sealed class NativeMethods64
        {
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern void FreeListReader(IntPtr handle);
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern IntPtr ListReader_GetNextRow(IntPtr handle);
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern int ListReader_GetRowCount(IntPtr handle);
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern uint ListReader_GetTableName(IntPtr handle, StringBuilder output, uint nSize);
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern int ListReader_GetFieldCount(IntPtr handle);
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern uint ListReader_GetFieldName(IntPtr handle, StringBuilder output, uint nSize, int index);
            private NativeMethods64()
            {
            }
        }
    }
}
