using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CYDETOR.TelroNex.DBSyncFile
{
    /// <summary>
    /// A data record read from a .file list by ListReader.GetNextRow. Values come by field
    /// position, in the order of the list's field names, as the text the file holds.
    /// </summary>
    public sealed class Row : IDisposable
    {
        private IntPtr myHandle = IntPtr.Zero;
        private string[] myFields;
        private bool myDisposed = false;

        /// <summary>
        /// The row takes ownership of the handle and frees it on Dispose or finalization; fields are
        /// the field names its ListReader shares with every row.
        /// </summary>
        internal Row(IntPtr handle, string[] fields)
        {
            myHandle = handle;
            myFields = fields;
        }

        ~Row()
        {
            DisposeObject();
        }

        public void Dispose()
        {
            DisposeObject();
            GC.SuppressFinalize(this);
        }

        private void DisposeObject()
        {
            if (!myDisposed)
            {
                if (System.IntPtr.Size == 4)
                    NativeMethods.FreeRow(myHandle);
                else
                    NativeMethods64.FreeRow(myHandle);
                myHandle = IntPtr.Zero;
            }
            myDisposed = true;
        }

        /// <summary>
        /// Gets the value of the field at index.
        /// </summary>
        public object this[int index]
        {
            get
            {
                if (myDisposed)
                    throw new ObjectDisposedException("Row");
                if (index < 0 || index >= myFields.Length)
                    throw new IndexOutOfRangeException();
                // The native call returns the value's full length, so a longer value is read again
                // into a buffer that fits it, as ListReader reads names into 255 characters.
                uint size = 255;
                while (true)
                {
                    StringBuilder value = new StringBuilder((int) size);
                    uint length = System.IntPtr.Size == 4 ? NativeMethods.Row_GetValue(myHandle, value, size, index) : NativeMethods64.Row_GetValue(myHandle, value, size, index);
                    if (length < size)
                        return value.ToString();
                    size = length + 1;
                }
            }
        }

        private sealed class NativeMethods
        {
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern void FreeRow(IntPtr handle);
            [DllImport("DBSyncFile.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern uint Row_GetValue(IntPtr handle, StringBuilder output, uint nSize, int index);
            private NativeMethods()
            {
            }
        }
        private sealed class NativeMethods64
        {
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern void FreeRow(IntPtr handle);
            [DllImport("DBSyncFile64.wdl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern uint Row_GetValue(IntPtr handle, StringBuilder output, uint nSize, int index);
            private NativeMethods64()
            {
            }
        }
    }
}
