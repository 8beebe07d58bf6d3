/*
 * Base class that gives every entity an outcome flag and a message, starting as Fail and empty.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Central.Business.Entity
{
    /// <summary>
    /// Summary description for BaseEntity.
    /// </summary>
    [ Serializable() ]
    public abstract class BaseEntity
    {
        #region Data Members
        /// <summary>
        /// XmlIgnore keeps both outcome fields out of XML written by XmlSerializer.
        /// </summary>
        [ XmlIgnore ]
        public Acknowledgement Acknowledgement = Acknowledgement.Fail;
        [ XmlIgnore ]
        public string	Message			= string.Empty;
         #endregion
    }
}
