/*
 * Stores how the popup is shown: its position, several behaviour flags, and a short display
 * setting per string key, with a deep Clone that copies each of them into a new instance.
 */
using System.Collections.Generic;

namespace DalvoZa.DataCache
{
	public class PopupDisplayPreferences : IDeepCloneable<PopupDisplayPreferences>, IDeepCloneable
	{
		public EnumPopupPosition Position;
		public bool AutoSelectLastBillingInfo;
		public bool DonotShowBallonTips;

		public Dictionary<string, short> BillingItemsDisplayPreference = new Dictionary<string, short>();

		public bool ShowOnlyFavourites;
		public bool LimitListToDepartments;
		public bool ShowSearchBox;

        /// <summary>
        /// Deep Clone
        /// </summary>
        /// <returns></returns>
        public PopupDisplayPreferences Clone()
        {
            // Value fields are assigned directly; only the dictionary needs a new instance to
            // avoid sharing.
            PopupDisplayPreferences obj = new PopupDisplayPreferences();
            obj.Position = this.Position;
            obj.AutoSelectLastBillingInfo = this.AutoSelectLastBillingInfo;
            obj.DonotShowBallonTips = this.DonotShowBallonTips;
            obj.ShowOnlyFavourites = this.ShowOnlyFavourites;
            obj.LimitListToDepartments = this.LimitListToDepartments;
            obj.ShowSearchBox = this.ShowSearchBox;

            // A null or empty source dictionary is not copied, and the clone keeps its own fresh
            // empty dictionary. The clone never shares the source's instance and never holds null.
            if (this.BillingItemsDisplayPreference != null && this.BillingItemsDisplayPreference.Count > 0)
            {
                obj.BillingItemsDisplayPreference = new Dictionary<string, short>();
                foreach (string key in this.BillingItemsDisplayPreference.Keys)
                {
                    obj.BillingItemsDisplayPreference.Add(key, this.BillingItemsDisplayPreference[key]);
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
}
