/*
 * Carries the billing details of one activity, serialized as "activitybilling" and nested inside
 * AbacusActivity.
 */
using System;
using System.Runtime.Serialization;

namespace DalvoZa.Data.Contracts
{
    [DataContract(Name = "activitybilling")]
    public class ActivityBilling
    {
        /// <summary>
        /// ActivityID and LastModifiedDate are not contract members, so a deserialized billing
        /// object is tied to its activity only by being nested in it.
        /// </summary>
        public string ActivityID = String.Empty;

        public System.DateTime? LastModifiedDate = null;

        [DataMember(Name = "billingtypeid", EmitDefaultValue = false)]
        public string BillingTypeID = null;

        [DataMember(Name = "billingtypeName", EmitDefaultValue = false)]
        public string billingtypeName;

        /// <summary>
        /// BillingID_1 is an auto-property without EmitDefaultValue, so it is always written, as
        /// nil when unset; the other billing IDs are dropped when null.
        /// </summary>
        [DataMember(Name = "billingid_1")]
        public string BillingID_1 { set; get; }

        [DataMember(Name = "UnListedProjectNumber", EmitDefaultValue = false)]
        public string UnListedProjectNumber = null;

        [DataMember(Name = "billingid_2", EmitDefaultValue = false)]
        public string BillingID_2 = null;

        [DataMember(Name = "UnListedPhaseNumber", EmitDefaultValue = false)]
        public string UnListedPhaseNumber = null;

        [DataMember(Name = "billingid_3", EmitDefaultValue = false)]
        public string BillingID_3 = null;

        [DataMember(Name = "billingid_4", EmitDefaultValue = false)]
        public string BillingID_4 = null;
    }
}
