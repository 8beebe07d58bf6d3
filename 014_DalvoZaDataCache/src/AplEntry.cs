/*
 * Holds access-policy data: an AccessPolicy names a server and user and carries a list of AplEntry
 * field/value rows. Both types offer a typed and an untyped deep clone, and the untyped
 * IDeepCloneable.Clone forwards to the typed one, so callers get the same copy either way.
 */
using System.Collections.Generic;

namespace DalvoZa.DataCache
{
	public class AplEntry : IDeepCloneable<AplEntry>, IDeepCloneable
	{
        public string FieldID = string.Empty;	
		public string Value = string.Empty;
        public int AccessType;

        /// <summary>
        /// Deep Clone
        /// </summary>
        /// <returns></returns>
        public AplEntry Clone()
        {
            AplEntry obj = new AplEntry();
            obj.FieldID = this.FieldID;
            obj.Value = this.Value;
            obj.AccessType = this.AccessType;

            return obj;
        }
        
        #region IDeepCloneable Members

        object IDeepCloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
    }

    public class AccessPolicy : IDeepCloneable<AccessPolicy>, IDeepCloneable
	{
		public string ServerName = string.Empty;
		public string ServerID = string.Empty;
		public string APLKey = string.Empty;
		public IList<AplEntry> AplList = new List<AplEntry>();
        public string UserName = string.Empty;

        /// <summary>
        /// Deep Clone
        /// </summary>
        /// <returns></returns>
        public AccessPolicy Clone()
        {
            AccessPolicy obj = new AccessPolicy();
            obj.ServerName = this.ServerName;
            obj.ServerID = this.ServerID;
            obj.APLKey = this.APLKey;
            obj.UserName = this.UserName;

            // A null or empty source list is not copied, and the clone keeps the fresh empty list
            // from its field initializer. The clone therefore never shares the source's list, and
            // it never holds a null list even when the source does.
            if (this.AplList != null && this.AplList.Count > 0)
            {
                obj.AplList = new List<AplEntry>();

                foreach (AplEntry oSource in this.AplList)
                {
                    obj.AplList.Add(oSource.Clone());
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
