using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DalvoZa.PluginManagement.Events
{
    /// <summary>
    /// A command line for the popup or a plug-in, read as key and value pairs: "/t dalsarix /i
    /// list.txt /v send", or "i path" as the popup builds it for an archived file. A leading '/'
    /// or '-' is dropped from a key, keys ignore case, and a later pair of the same key wins.
    /// </summary>
    public class FileSystemInfoEventArg : EventArgs
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public FileSystemInfoEventArg(ReadOnlyCollection<string> commandLine)
        {
            this.CommandLine = commandLine;
            for (int i = 0; commandLine != null && i + 1 < commandLine.Count; i += 2)
            {
                this.values[commandLine[i].TrimStart('/', '-')] = commandLine[i + 1];
            }
        }

        /// <summary>
        /// The command line as it came.
        /// </summary>
        public ReadOnlyCollection<string> CommandLine { get; private set; }

        /// <summary>
        /// The value given for key, or null when the command line has none.
        /// </summary>
        public string GetValue(string key)
        {
            string value;
            return this.values.TryGetValue(key, out value) ? value : null;
        }
    }
}
