namespace DalvoZa.Popup.Application
{
	/// <summary>
	/// Ways the favourites list can be displayed
	/// </summary>
	public enum FavListDisplay
	{
		/// <summary>
		/// Shows all favourites
		/// </summary>
		AllFavourites = 0,
		/// <summary>
		/// Shows projects limited to the department
		/// </summary>
		ProjectsLimitToDept = 3,
		/// <summary>
		/// Shows all projects
		/// </summary>
		AllProjects = 4
	}
}
