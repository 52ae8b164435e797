/*
 * Serializable pair holding a directory path and a file name as public fields; being a struct, it
 * is copied on assignment.
 */
using System;

namespace CYDETOR.TelroNex.Report
{
    [Serializable]
    public struct PathAndFileNameEntity
    {
        public string Path;
        public string FileName;
    }
}
