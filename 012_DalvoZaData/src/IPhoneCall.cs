using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections;
using DalvoZa.DataAccess.Core;

namespace DalvoZa.Data
{
    /// <summary>
    /// 
    /// This interface represents all interfaces which applies to the following classes
    /// 
    /// Phone
    /// PhoneCall
    /// </summary>
    public interface IPhoneCall
    {
        /// <summary>
        /// Get all the phone call data
        /// </summary>
        IList<AMLocation> GetPhoneCall { get; }

        /// <summary>
        /// InsertPhoneCall Data
        /// </summary>
        string SavePhoneCall { get; }

        /// <summary>
        /// Delete the PhoneCall detail by its ID
        /// </summary>
        bool DeletePhoneCall { get; }

        /// <summary>
        /// Get the configure phone call system data
        /// </summary>
        ConfigurePhoneCallSystem GetData { get; }

        /// <summary>
        /// Get The details of a  configure phone call system by its ID
        /// </summary>
        ConfigurePhoneCallSystem GetDetails { get; }

        /// <summary>
        ///  Updated PhoneCall Data
        /// </summary>
        string UpdatePhoneCall { get; }
    }

}
