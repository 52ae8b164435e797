// Stand-in for Schematrix Unrar: the wrapper of unrar.dll (list and extract the files of a RAR
// archive). No unrar.dll is on this host, so Open refuses every archive with the IOException the
// callers report; nothing is listed or extracted.
using System;
using System.IO;

namespace Schematrix
{
    public class Unrar : IDisposable
    {
        public enum OpenMode { List, Extract }

        private string myArchivePathName = "";

        public Unrar() { }

        public Unrar(string archivePathName)
        {
            myArchivePathName = archivePathName;
        }

        public string Password { get; set; }

        public string DestinationPath { get; set; }

        public RARFileInfo CurrentFile { get; private set; }

        public void Open(OpenMode openMode)
        {
            Open(myArchivePathName, openMode);
        }

        public void Open(string archivePathName, OpenMode openMode)
        {
            myArchivePathName = archivePathName;
            if (!File.Exists(archivePathName))
                throw new FileNotFoundException("Archive not found.", archivePathName);
            throw new IOException("RAR archives cannot be opened on this host (no unrar.dll): " + archivePathName);
        }

        public bool ReadHeader()
        {
            return false;
        }

        public string[] ListFiles()
        {
            return new string[0];
        }

        public void Extract() { }

        public void Close() { }

        public void Dispose() { }
    }
}
