/*
 * Holds two custom values for an activity under the contract name "activitycustomfields";
 * ActivityID and LastModifiedUtc are not serialized.
 */
using System;
using System.Runtime.Serialization;
using DalvoZa;
using DalvoZa.DataAccess.Core;
namespace DalvoZa.Data.Contracts
{
    [DataContract(Name = "activitycustomfields")]
    public class ActivityCustomFields 
    {
        public System.String ActivityID { set; get; }

        [DataMember(Name = "customvalue_1")]
        public string CustomValue_1 = System.String.Empty;

        /// <summary>
        /// CustomValue_1 above is always emitted, while CustomValue_2 is emitted only when
        /// non-null.
        /// </summary>
        [DataMember(Name = "customvalue_2", EmitDefaultValue = false)]
        public string CustomValue_2 = null;

        public System.DateTime? LastModifiedUtc = null;
    }
}
