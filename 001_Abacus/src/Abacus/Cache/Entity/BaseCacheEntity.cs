/*
 * Abstract cache entity that carries an optional account id, an optional location id and an
 * integer item state. The nullable Guid properties are kept out of XML serialization and are
 * written and read through string wrappers instead, so a missing id becomes an empty element and
 * reads back as null.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// This abstract class has the properties that must be defined for all the entities
    /// that have details for a others
    /// For example, the Billiing Details are defined for a Request/Task/Media/
    /// device
    /// </summary>
    [Serializable]
    public abstract class BaseCacheEntity : BusinessCacheEntityRoot
    {
        #region Public Properties

        [XmlIgnore]
        public Guid? AccountID { get; set; }

        /// <summary>
        /// Round trip: a null AccountID is written as an empty string, and an empty or null string
        /// read back restores null. Any other text must parse as a Guid, or Guid.Parse throws a
        /// FormatException.
        /// </summary>
        [XmlElement("AccountID")]
        public string AccountIDStr
        {
            get
            {
                if(!this.AccountID.HasValue)
                {
                    return string.Empty;
                }

                return this.AccountID.ToString();
            }
            set
            {
                if(string.IsNullOrEmpty(value))
                {
                    this.AccountID = null;
                    return;
                }

                this.AccountID = Guid.Parse(value);
            }
        }

        [XmlIgnore]
        public Guid? LocationID { get; set; }

        [XmlElement("LocationID")]
        public string LocationIDStr
        {
            get
            {
                if(!this.LocationID.HasValue)
                {
                    return string.Empty;
                }

                return this.LocationID.ToString();
            }
            set
            {
                if(string.IsNullOrEmpty(value))
                {
                    this.LocationID = null;
                    return;
                }

                this.LocationID = Guid.Parse(value);
            }
        }

        [XmlIgnore]
        public Int32 ItemStateValue { get; set; }

        [XmlIgnore]
        public TaskItemStates ItemState
        {
            get
            {
                // This view is read-only and is converted from ItemStateValue on every get.
                // ItemStateValue is the only stored state.
                return this.ItemStateValue.ConvertToEnum<TaskItemStates>();
            }
        }

        #endregion
    }
}
