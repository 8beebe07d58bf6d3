using System.Collections.Generic;
using DalvoZa.DataCache;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// One row of the favourites list: a user favourite (or recent choice) with the text the
    /// search box matches. A favourite whose project the data cache does not hold is unlisted;
    /// choosing it opens the unlisted project window.
    /// </summary>
    public class FavouriteDisplay
    {
        public FavouriteDisplay(UserFavouritesItem item, bool isUnListed)
        {
            FavItem = item;
            IsUnListed = isUnListed;
            SearchData = item.Project + " " + item.Phase + " " + item.BillingCode + " " + item.Notes;
        }

        public UserFavouritesItem FavItem { get; private set; }

        public bool IsUnListed { get; private set; }

        public string SearchData { get; private set; }

        /// <summary>All favourites in their stored order; null when there are none.</summary>
        public static IList<FavouriteDisplay> GetList(UserFavourites favourites, DalvoZa.DataCache.DataCache dc)
        {
            return GetListByDept(favourites, dc, null);
        }

        /// <summary>
        /// The favourites whose project belongs to one of the departments (names compared without
        /// case); a null or empty filter keeps them all.
        /// </summary>
        public static IList<FavouriteDisplay> GetListByDept(UserFavourites favourites, DalvoZa.DataCache.DataCache dc, IList<string> deptFilter)
        {
            IList<UserFavouritesItem> items = favourites != null ? favourites.GetFavourites() : null;
            if (items == null)
            {
                return null;
            }
            IList<FavouriteDisplay> list = new List<FavouriteDisplay>();
            foreach (UserFavouritesItem item in items)
            {
                PopupBillingFieldValue project = null;
                if (dc != null && dc.Enumerator != null && !string.IsNullOrEmpty(item.Project))
                {
                    project = dc.Enumerator.GetFieldValue(DalvoZa.DataCache.DataCache._DefaultProjectFieldID, item.Project);
                }
                if (deptFilter != null && deptFilter.Count > 0 && !IsInDepartments(project, deptFilter))
                {
                    continue;
                }
                list.Add(new FavouriteDisplay(item, dc != null && project == null));
            }
            return list;
        }

        private static bool IsInDepartments(PopupBillingFieldValue project, IList<string> deptFilter)
        {
            if (project == null || project.ExtendedProperties == null || string.IsNullOrEmpty(project.ExtendedProperties.DepartmenyName))
            {
                return false;
            }
            foreach (string dept in deptFilter)
            {
                if (string.Compare(dept, project.ExtendedProperties.DepartmenyName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
