/*
 * Gives every derived entity an account ID and an optional location ID. Each ID has a read-only
 * string form marked with the XmlElement names AccountID and LocationID. The string forms are
 * empty when no ID is set.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using DalvoZa.Common;
using DalvoZa.Business.Entity.AM;

namespace DalvoZa.Business.Entity
{
    [Serializable]
    public abstract class BaseEntity : BusinessEntityRoot
    {
        #region Public Methods

        public Guid AccountID
        {
            get;
            set;
        }

        [XmlElement("AccountID")]
        public string AccountIDStr
        {
            // Guid.Empty gives an empty string; any other value gives the Guid's default text
            // form.
            get { return (AccountID == Guid.Empty) ? string.Empty : AccountID.ToString(); }
        }

        public Guid? LocationID
        {
            get;
            set;
        }

        [XmlElement("LocationID")]
        public string LocationIDStr
        {
            // A null LocationID gives an empty string; any value gives the Guid's text.
            get { return (!LocationID.HasValue) ? string.Empty : LocationID.ToString(); }
        }

        #endregion
    }
}
