namespace DalvoZa.DataCache
{
	/// <summary>
	/// Summary description for DepartmentInfo.
	/// </summary>
	public class DepartmentInfo
	{
		/// <summary>
		/// Holds only a name, an ID and a selection flag; there is no cloning or release logic
		/// here.
		/// </summary>
		public DepartmentInfo()
		{
		}
		public string Name{get;set;}
		public string ID{get;set;}
		public bool IsSelected{get;set;}
    }
}
