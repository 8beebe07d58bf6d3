namespace DalvoZa.Popup.Application
{
	/// <summary>
	/// The tray menu's own items, numbered in the order of MainWindow.contextMenuItemHeaders
	/// (the AbacusPopupMenuItem ids)
	/// </summary>
	public enum eContextMenuItem
	{
		Refresh = AbacusPopupMenuItem.MenuID_RefershCache,
		DownloadPrefs = AbacusPopupMenuItem.MenuID_DownloadFav,
		Settings = AbacusPopupMenuItem.MenuID_ShowSettings,
		RefreshJobList = AbacusPopupMenuItem.MenuID_ShowPendingJobs,
		EndSleep = AbacusPopupMenuItem.MenuID_ShowPopup,
		ResetBatch = AbacusPopupMenuItem.MenuID_EndBatchPrinting,
		ShowMyActivity = AbacusPopupMenuItem.menuID_showMyActivities
	}
}
