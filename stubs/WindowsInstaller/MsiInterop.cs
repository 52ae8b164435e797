// Stand-in for WindowsInstaller MsiInterop: the msi.dll functions the plug-in manager calls, as
// P/Invoke into the msi stand-in library (msi.c, loaded by Mono as libmsi.so). Strings go in as
// UTF-8, as the stand-in's other functions take them.
using System;
using System.Runtime.InteropServices;

namespace WindowsInstaller
{
    public static class MsiInterop
    {
        /// <summary>
        /// Opens a package to read its properties; 0 on success, with the package's handle in hProduct.
        /// </summary>
        [DllImport("msi", EntryPoint = "MsiOpenPackageEx")]
        public static extern uint MsiOpenPackageEx(string szPackagePath, MsiOpenPackageFlags dwOptions, out IntPtr hProduct);

        /// <summary>
        /// Default when the product is installed, Unknown when it is not.
        /// </summary>
        [DllImport("msi", EntryPoint = "MsiQueryProductState")]
        public static extern MsiInstallState MsiQueryProductState(string szProduct);

        [DllImport("msi", EntryPoint = "MsiGetProductProperty")]
        private static extern uint GetProductProperty(IntPtr hProduct, string szProperty, IntPtr lpValueBuf, ref uint pcchValueBuf);

        /// <summary>
        /// Reads a property of an opened package into lpValueBuf, a string the caller made as long as
        /// the buffer (pcchValueBuf characters), ending the value with '\0'; 0 on success, 234 (more
        /// data) when the value does not fit, with its length in pcchValueBuf. As Windows passes a
        /// Unicode string to msi.dll, the library writes into the caller's string itself.
        /// </summary>
        public static uint MsiGetProductProperty(IntPtr hProduct, string szProperty, string lpValueBuf, ref uint pcchValueBuf)
        {
            if (lpValueBuf == null || pcchValueBuf > (uint)lpValueBuf.Length + 1)
                throw new ArgumentException("The value buffer is shorter than pcchValueBuf.", "lpValueBuf");
            GCHandle pin = GCHandle.Alloc(lpValueBuf, GCHandleType.Pinned);
            try
            {
                return GetProductProperty(hProduct, szProperty, pin.AddrOfPinnedObject(), ref pcchValueBuf);
            }
            finally
            {
                pin.Free();
            }
        }
    }
}
