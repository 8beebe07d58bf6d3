/*
 * Wraps the Win32 private profile functions to write and read single key values in an INI file
 * given by path.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace DalvoZa.Popup.Application
{
    public static class IniHelper
    {
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static bool WriteValue(string section, string key, string value, string filePath)
        {
            // WritePrivateProfileString returns nonzero on success, so this method returns true
            // only when the call returned nonzero.
            if (WritePrivateProfileString(section, key, value, filePath) != 0)
                return true;
            return false;
        }

        public static string ReadValue(string Section, string Key, string filepath)
        {
            // The buffer holds 255 characters, so longer values come back truncated; the empty
            // default means a missing section or key reads as an empty string.
            var value = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", value, 255, filepath);
            return value.ToString();
        }
    }
}
