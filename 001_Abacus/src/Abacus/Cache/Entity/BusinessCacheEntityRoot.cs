using System;
using System.Xml.Serialization;

using DalvoZa.Common;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// all cache entities will be inherited from this abstract class
    /// </summary>
    [Serializable]
    public abstract class BusinessCacheEntityRoot
    {
        /// <summary>
        /// Acknowledgement Object
        /// </summary>
        [XmlIgnore]
        public Acknowledgement Acknowledgement;

        /// <summary>
        /// Message - passing message if required
        /// </summary>
        [XmlIgnore]
        public string Message = String.Empty;
    }
}
