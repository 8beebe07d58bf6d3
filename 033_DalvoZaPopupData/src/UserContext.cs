using System;
using System.Collections.Generic;

namespace DalvoZa.Popup.Data
{
    /// <summary>
    /// The authenticated Abacus user the host and its plugins work for, with values each plugin
    /// keeps for the user under its own ids.
    /// </summary>
    [Serializable]
    public class UserContext
    {
        private Dictionary<string, string> _pluginValues = new Dictionary<string, string>();

        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string LoginID { get; set; }
        public string AbacusDBID { get; set; }
        public string PIN { get; set; }
        public string EmailAddress { get; set; }
        public string Department { get; set; }
        public string ExternalID { get; set; }

        /// <summary>
        /// The value stored under id, or null.
        /// </summary>
        public string GetPlugininSpecifValue(string id)
        {
            string value;
            return id != null && _pluginValues.TryGetValue(id, out value) ? value : null;
        }

        public void SetPluginSpecificValue(string id, string value)
        {
            _pluginValues[id] = value;
        }

        /// <summary>
        /// Takes over the user details and plugin values of another context.
        /// </summary>
        public void Copy(UserContext other)
        {
            FirstName = other.FirstName;
            MiddleName = other.MiddleName;
            LastName = other.LastName;
            LoginID = other.LoginID;
            AbacusDBID = other.AbacusDBID;
            PIN = other.PIN;
            EmailAddress = other.EmailAddress;
            Department = other.Department;
            ExternalID = other.ExternalID;
            _pluginValues = new Dictionary<string, string>(other._pluginValues);
        }
    }
}
