/*
 * Holds a plugin's name, id, version, assembly name, settings text and file list as plain settable
 * properties with no checks, and produces an independent copy through Clone.
 */
using System;
using System.Collections.Generic;

namespace DalvoZa.PluginManagement
{
	public class BPPlugin
	{
		private string _mName;

		public string Name
		{
			get { return _mName; }
			set { _mName = value; }
		}

		private string _mId;

		public string Id
		{
			get { return _mId; }
			set { _mId = value; }
		}

		private string _mVersion;

		public string Version
		{
			get { return _mVersion; }
			set { _mVersion = value; }
		}


		private string _mAssemblyName;

		public string AssemblyName
		{
			get { return _mAssemblyName; }
			set { _mAssemblyName = value; }
		}

		private IList<string> _mPluginFiles;

		public IList<string> PluginFiles
		{
			get { return _mPluginFiles; }
			set { _mPluginFiles = value; }
		}

		private string _mSettings;

		public string Settings
		{
			get { return _mSettings; }
			set { _mSettings= value; }
		}

        /// <summary>
        /// Copies strings by reference, since strings are immutable, but rebuilds the file list so
        /// that adding to or removing from the clone's list leaves the original unchanged.
        /// </summary>
        public BPPlugin Clone()
        {
            BPPlugin clone = new BPPlugin();
            clone.Name = this.Name;
            clone.Version = this.Version;
            clone.Id = this.Id;
            clone.AssemblyName = this.AssemblyName;
            clone.Settings = this.Settings;

            // A null or empty source list leaves the clone's PluginFiles null, so an empty list
            // does not survive the copy as an empty list.
            if(this.PluginFiles != null && this.PluginFiles.Count > 0)
            {
                clone.PluginFiles = new List<string>();
                foreach (var rec in this.PluginFiles)
                    clone.PluginFiles.Add(rec);   
            }
            return clone;
        }
	}
}
