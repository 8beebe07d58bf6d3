namespace DalvoZa.PluginManagement
{
	/// <summary>
	/// Values start at 1, so 0 matches no defined status.
	/// </summary>
	public enum EnumPluginDownloadStatus
	{
		NewVersionDownloaded = 1, 

		NoUpdateAvailable, 

		PluginRemoved, 

		ErrorDownloading, 

		InternalError,

		/// <summary>
		/// The last status that counts as success: the plugin on disk is current.
		/// </summary>
		Latest = NoUpdateAvailable
	}
}
