/*
 * Holds a user's favourite billing entries. Each UserFavouritesItem keeps billing values keyed by
 * field ID and exposes the default project, phase, billing code, notes and custom fields through
 * lookup properties. It marks itself changed when its favourite flag or action is set through the
 * properties. UserFavourites keys items by integer in a SortedDictionary ordered from high to low,
 * and it offers lookup and removal by favourite ID and deep cloning of the whole set.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;

namespace DalvoZa.DataCache
{
    /// <summary>
    /// Serves as a data holding object for storing user favourites
    /// </summary>
    public class UserFavouritesItem : IDeepCloneable<UserFavouritesItem>, IDeepCloneable
    {
        /// <summary>
        /// Maps field ID to value. The read-only properties below look up DataCache's default field
        /// IDs here and return an empty string when the key is missing or the dictionary is null.
        /// </summary>
        public Dictionary<string, string> BillingFields = new Dictionary<string, string>();
        public bool IsFavourite = false;
        public int OrdinalNumber = 0;

        public string FavID = string.Empty;
        public int FavType = 0;
        public string action = string.Empty;
        /// <summary>
        /// Set only by the IsFavouriteItem and Action setters; writing the IsFavourite or action
        /// fields directly leaves it as it was.
        /// </summary>
        public bool IsChanged = false;
        public DateTime? LastCerateUTC = null;
        
        #region Public Properties

        public string Project
        {
            get
            {
                if (BillingFields != null && BillingFields.ContainsKey(DataCache._DefaultProjectFieldID))
                {
                    return BillingFields[DataCache._DefaultProjectFieldID];
                }

                return string.Empty;

            }
        }

        public string Phase
        {

            get
            {
                if (BillingFields != null && BillingFields.ContainsKey(DataCache._DefaultPhaseFieldID))
                {
                    return BillingFields[DataCache._DefaultPhaseFieldID];
                }

                return string.Empty;
            }
        }

        public string BillingCode
        {
            get
            {
                if (BillingFields != null && BillingFields.ContainsKey(DataCache._DefaultBillingCodeFieldID))
                {
                    return BillingFields[DataCache._DefaultBillingCodeFieldID];
                }

                return string.Empty;
            }
        }

        public string Notes
        {
            get
            {
                if (BillingFields != null && BillingFields.ContainsKey(DataCache._DefaultNotesFieldID))
                {
                    return BillingFields[DataCache._DefaultNotesFieldID];
                }

                return string.Empty;
            }
        }

        public string CustomField
        {
            get
            {
                if (BillingFields != null && BillingFields.ContainsKey(DataCache._DefaultCustomFieldFiledID))
                {
                    return BillingFields[DataCache._DefaultCustomFieldFiledID];
                }

                return string.Empty;
            }
        }
        #endregion

        public bool IsFavouriteItem 
        {
            get
            {
                return this.IsFavourite;
            }
            set
            {
                // Any assignment marks the item changed, even one that stores the same value.
                this.IsFavourite = value;
                this.IsChanged = true;
            }
        }

        public string Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
                this.IsChanged = true;
            }
        }

        /// <summary>
        /// Deep Clone
        /// </summary>
        /// <returns></returns>
        public UserFavouritesItem Clone()
        {
            UserFavouritesItem obj = new UserFavouritesItem();
            obj.IsFavourite = this.IsFavourite;
            obj.OrdinalNumber = this.OrdinalNumber;
            obj.OrdinalNumber = this.OrdinalNumber;
            obj.FavID = this.FavID;
            obj.FavType = this.FavType;
            obj.action = this.action;
            obj.IsChanged = this.IsChanged;
            obj.LastCerateUTC = this.LastCerateUTC;

            // A null source dictionary leaves the clone with the fresh empty one from the field
            // initializer. Otherwise the pairs go into a new dictionary, so editing one item's
            // fields never affects the other.
            if (this.BillingFields != null)
            {
                obj.BillingFields = new Dictionary<string, string>();
                foreach (string key in this.BillingFields.Keys)
                {
                    obj.BillingFields.Add(key, this.BillingFields[key]);
                }
            }
            return obj;
        }

        #region IDeepCloneable Members

        object IDeepCloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
    }

    /// <summary>
    /// Serves as a data holding object for storing user favourites
    /// </summary>
    public class UserFavourites : IDeepCloneable<UserFavourites>, IDeepCloneable
    {
        /// <summary>
        /// Keyed by ordinal. IntSorter with ZtoA makes enumeration run from the largest key down,
        /// e.g. keys 1, 5, 3 enumerate as 5, 3, 1.
        /// </summary>
        public SortedDictionary<int, UserFavouritesItem> FavouritesList = null;

        public UserFavourites()
        {
            FavouritesList = new SortedDictionary<int, UserFavouritesItem>(new IntSorter(EnumSortType.ZtoA));
        }

        /// <summary>
        /// Deep Clone
        /// </summary>
        /// <returns></returns>
        public UserFavourites Clone()
        {
            UserFavourites obj = new UserFavourites();

            if (this.FavouritesList != null)
            {
                // The copy gets the same descending comparer, so its order matches the source;
                // null items are skipped rather than copied.
                obj.FavouritesList = new SortedDictionary<int, UserFavouritesItem>(new IntSorter(EnumSortType.ZtoA));

                foreach(int key in  this.FavouritesList.Keys)
                {
                    UserFavouritesItem sourceObj = this.FavouritesList[key];
                    if (sourceObj != null)
                    {
                        obj.FavouritesList.Add(key, sourceObj.Clone());
                    }
                }
            }

            return obj;
        }

        #region IDeepCloneable Members

        object IDeepCloneable.Clone()
        {
            return this.Clone();
        }

        #endregion

        public IList<UserFavouritesItem> GetList()
        {
            // Returns null, not an empty list, when FavouritesList is null; items come in the
            // dictionary's descending key order.
            IList<UserFavouritesItem> lstRet = null;
            if (this.FavouritesList != null)
            {
                lstRet = new List<UserFavouritesItem>();
                foreach (int n in FavouritesList.Keys)
                {
                    lstRet.Add(this.FavouritesList[n]);
                }
            }

            return lstRet;
        }

        public IList<UserFavouritesItem> GetFavourites()
        {
            return this.GetList();
        }

        /// <summary>
        /// Scans in descending key order and returns the first item whose FavID matches, or null
        /// when none does.
        /// </summary>
        public UserFavouritesItem GetItem(string favid)
        {
            if (FavouritesList != null)
            {
                foreach (int key in FavouritesList.Keys)
                {
                    UserFavouritesItem item = FavouritesList[key];

                    if (item.FavID == favid)
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        public void Remove(string id)
        {
            if (FavouritesList != null)
            {
                foreach (int key in FavouritesList.Keys)
                {
                    UserFavouritesItem item = FavouritesList[key];

                    if (item.FavID == id)
                    {
                        // Removing during enumeration of Keys works here only because the loop
                        // breaks straight away; continuing would invalidate the enumerator. Only
                        // the first match is removed.
                        FavouritesList.Remove(key);
                        break;
                    }
                }
            }
        }
    }
}
