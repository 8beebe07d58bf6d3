namespace DalvoZa.Popup.Application
{
	/*
	 * When adding new menu item, One should take care of 
	 * 1. Set the ID to corresponding const value
	 * 2. Set the label for C# application to PopupTexts.cs
	 * 3. Set the label for registry
	 */

	/// <summary>
	/// Contains each menu item Id
	/// </summary>
	public static class AbacusPopupMenuItem
	{
		/// <ID>MenuID_None</ID>	
		/// <Description>NA</Description>
		/// <LaunchType>NA</LaunchType>
		public const int MenuID_None = 0;

		/// <ID>MenuID_RefershCache</ID>	
		/// <Description>Refreshes the cache</Description>
		/// <LaunchType>2</LaunchType>
        public const int MenuID_RefershCache = 1;

		/// <ID>MenuID_DownloadFav</ID>	
		/// <Description>Shows the licensed user's favourite Projects and Activities</Description>
		/// <LaunchType>2</LaunchType>
		public const int MenuID_DownloadFav = 2;

		/// <ID>MenuID_ShowSettings</ID>	
		/// <Description>Show the Settings form</Description>
		/// <LaunchType>2</LaunchType>
		public const int MenuID_ShowSettings = 3;

		/// <ID>MenuID_ShowPendingJobs</ID>	
		/// <Description>Show Pending jobs report window</Description>
		/// <LaunchType>2</LaunchType>
		public const int MenuID_ShowPendingJobs = 4;

		/// <ID>MenuID_ShowPopup</ID>	
		/// <Description>Show Abacus popup window</Description>
		/// <LaunchType>2</LaunchType>
		public const int MenuID_ShowPopup = 5;

		/// <ID>MenuID_EndBatchPrinting</ID>	
		/// <Description>Triggers EndBatch</Description>
		/// <LaunchType>2</LaunchType>
		public const int MenuID_EndBatchPrinting = 6;

		/// <ID>menuID_showMyActivities</ID>	
		/// <Description>Shows my activities</Description>
		/// <LaunchType>2</LaunchType>
        public const int menuID_showMyActivities = 7;
	}
}
