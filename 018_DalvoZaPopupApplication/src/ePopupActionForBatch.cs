namespace DalvoZa.Popup.Application
{
	/// <summary>
	/// Popup action to take for a batch
	/// </summary>
	public enum ePopupActionForBatch
	{
		/// <summary>
		/// Display the popup
		/// </summary>
		DisplayPopup = 0,
		/// <summary>
		/// No display is required
		/// </summary>
		NoDisplayRequired = 1
	}
}
