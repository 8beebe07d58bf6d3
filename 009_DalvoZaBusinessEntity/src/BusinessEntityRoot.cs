using System;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity
{
    /// <summary>
    /// <para>
    /// This is an abstract class and also the top most entity.
    /// Any applicable business entity classes in the business entity layer 
    /// should derive from this class.
    /// </para>
    /// </summary>
    [Serializable]
    public abstract class BusinessEntityRoot
    {
        /// <summary>
        /// Neither field is written to XML, so acknowledgement and message never survive a round
        /// trip.
        /// </summary>
        [XmlIgnore]
        public Acknowledgement Acknowledgement;

        /// <summary>
        /// Starts empty rather than null, so callers can read it without a null check.
        /// </summary>
        [XmlIgnore]
        public string Message = string.Empty;

        #region Constructors

        protected BusinessEntityRoot()
        {
        }

        #endregion
    }
}
