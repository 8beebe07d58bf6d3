using System;
using System.Collections.Generic;
using System.IO;

namespace DalvoZa.Common
{
    /// <summary>
    /// Treats two files as equal when their names (ignoring case) and lengths match; the folder
    /// and the content are not compared.
    /// </summary>
    public class FileCompare : IEqualityComparer<FileInfo>
    {
        public bool Equals(FileInfo f1, FileInfo f2)
        {
            if (ReferenceEquals(f1, f2))
                return true;
            if (f1 == null || f2 == null)
                return false;
            return string.Equals(f1.Name, f2.Name, StringComparison.OrdinalIgnoreCase) && f1.Length == f2.Length;
        }

        public int GetHashCode(FileInfo fi)
        {
            if (fi == null)
                return 0;
            return StringComparer.OrdinalIgnoreCase.GetHashCode(fi.Name) ^ fi.Length.GetHashCode();
        }
    }
}
