using System;
using System.IO;

namespace CYDETOR.Win32
{
    /// <summary>
    /// The shell file operation the help file option page moves its download with (it exists
    /// nowhere in the tree). The Windows shell call is not available under Mono, so the operation
    /// is done with System.IO: Execute returns false when the source is missing or the operation
    /// fails. FO_MOVE and FO_COPY replace an existing target file.
    /// </summary>
    public class ShellFileOperation
    {
        public enum FO_Func : uint
        {
            FO_MOVE = 0x0001,
            FO_COPY = 0x0002,
            FO_DELETE = 0x0003,
            FO_RENAME = 0x0004
        }

        /// <summary>The window owning any dialogs of the operation (none are shown here).</summary>
        public IntPtr hwnd;
        public FO_Func wFunc;
        public string pFrom;
        public string pTo;

        public bool Execute()
        {
            try
            {
                if (string.IsNullOrEmpty(pFrom) || !File.Exists(pFrom))
                    return false;
                switch (wFunc)
                {
                    case FO_Func.FO_DELETE:
                        File.Delete(pFrom);
                        return true;
                    case FO_Func.FO_COPY:
                        PrepareTarget();
                        File.Copy(pFrom, pTo, true);
                        return true;
                    case FO_Func.FO_MOVE:
                    case FO_Func.FO_RENAME:
                        PrepareTarget();
                        if (File.Exists(pTo))
                            File.Delete(pTo);
                        File.Move(pFrom, pTo);
                        return true;
                }
                return false;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private void PrepareTarget()
        {
            if (string.IsNullOrEmpty(pTo))
                throw new IOException("No target path.");
            string dir = Path.GetDirectoryName(Path.GetFullPath(pTo));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }
    }
}
