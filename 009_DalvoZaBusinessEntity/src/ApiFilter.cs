/*
 * Holds the filter values for an API call: a base URL, an account name, and account and location
 * entities tied to the AccountID and LocationID inherited from BaseEntity. Reading AccountInfo or
 * LocationInfo builds the entity from the stored ID on first access and caches it. Setting either
 * property copies the entity's ID back, which keeps the ID and the cached entity in step.
 */
using System;
using DalvoZa.Business.Entity.AM;

namespace DalvoZa.Business.Entity
{
    [Serializable]
    public class ApiFilter : BaseEntity
    {
        /// <summary>
        /// Cached account, filled by the AccountInfo setter or built on the first get; location
        /// works the same way.
        /// </summary>
        AccountsEntity account;
        LocationsEntity location;

        public ApiFilter()
        {
        }

        public string BaseUrl
        {
            get;
            set;
        }

        public string AccountName
        {
            get;
            set;
        }

        public AccountsEntity AccountInfo
        {
            get 
            {
                // AccountIDStr is empty while AccountID is Guid.Empty, so no entity is built and
                // null is returned. Once an entity is cached, a later change to AccountID alone
                // does not rebuild it.
                if (account == null && !string.IsNullOrEmpty(AccountIDStr))
                {
                    account = new AccountsEntity(this.AccountID);
                }

                return account;
            }
            set 
            {
                // Assigning null clears the cache but leaves AccountID as it was.
                account = value;
                if (account != null)
                {
                    AccountID = account.AccountID;
                }
            }
        }

        public LocationsEntity LocationInfo
        {
            get 
            {
                // An entity is built only when LocationID has a value; otherwise null is returned.
                if (location == null && !string.IsNullOrEmpty(LocationIDStr))
                {
                    location = new LocationsEntity(this.LocationID);
                }

                return location;
            }
            set 
            {
                // Assigning null clears the cache and keeps the current LocationID.
                location = value;
                if (location != null)
                {
                    LocationID = location.LocationID;
                }
            }
        }
    }
}
