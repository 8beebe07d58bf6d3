namespace DalvoZa.PluginManagement
{
	/// <summary>
	/// Values start at 1, so 0 matches no format.
	/// </summary>
	public enum ePluginDownloadFormat
	{
		/// <summary>
		/// Providing zip file bytes in stream form
		/// </summary>
		Binary = 1, 

		/// <summary>
		/// Providing zip file bytes in Base64Encoded string form
		/// </summary>
		Base64Encoded
	}
}
