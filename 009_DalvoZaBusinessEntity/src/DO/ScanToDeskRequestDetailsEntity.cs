using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Represents the Scan to Desk Request Details entity object.
    /// </summary>
    [Serializable]
    public class ScanToDeskRequestDetailsEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the ScanToDeskRequestDetails Id.
        /// </summary>
        /// <value>
        /// The ScanToDeskRequestDetailsId.
        /// </value>
        public Guid STDRequestDetID { get; set; }

        /// <summary>
        /// Gets or sets the ScanToDeskRequest Id.
        /// </summary>
        /// <value>
        /// The ScanToDeskRequestId.
        /// </value>
        public Guid STDRequestID { get; set; }

        /// <summary>
        /// Gets or sets the ScanDestinationType.
        /// </summary>
        /// <value>
        /// The ScanDestinationType.
        /// </value>
        public ScanDestinationType ScanDestinationType { get; set; }

        /// <summary>
        /// Gets or sets the ScanToDesDetailsInputType.
        /// </summary>
        /// <value>
        /// The ScanToDesDetailsInputType.
        /// </value>
        public ScanToDesDetailsInputType InputType { get; set; }

        /// <summary>
        /// Gets or sets the ScanDestination Id.
        /// </summary>
        /// <value>
        /// The ScanDestinationId.
        /// </value>
        public Guid DestinationID { get; set; }

        /// <summary>
        /// Gets or sets the CustomDestination.
        /// </summary>
        /// <value>
        /// The CustomDestination.
        /// </value>
        public string CustomDestination { get; set; }

        /// <summary>
        /// Gets or sets the AdditionalInfo.
        /// </summary>
        /// <value>
        /// The AdditionalInfo.
        /// </value>
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Gets or sets the ScanDestination Entity.
        /// </summary>
        /// <value>
        /// The ScanDestination Entity.
        /// </value>
        public ScanDestinationEntity Destination { get; set; }

        /// <summary>
        /// Gets or sets the AdditionalInfoObject
        /// </summary>
        /// <value>
        /// The AdditionalInfoObject.
        /// </value>
        public ScanToDeskRequestDetailsInfoEntity AdditionalInfoObject
        {
            // Reads the typed form of AdditionalInfo. Each read decrypts and parses the stored
            // text again, so the returned object is a fresh copy. Changing it does not update
            // AdditionalInfo unless the object is assigned back.
            get
            {
                // A null or empty AdditionalInfo means there is no extra information. The getter
                // returns null in that case instead of trying to decrypt.
                if (!string.IsNullOrEmpty(AdditionalInfo))
                {
                    // Decryption comes before XML parsing because AdditionalInfo holds the
                    // encrypted XML text. Any error thrown by decryption or parsing is passed up
                    // to the caller.
                    return ExtensionClass.Decript(AdditionalInfo).FromXMLToObject<ScanToDeskRequestDetailsInfoEntity>();
                }
                // Callers get null, not an empty object, when nothing is stored.
                return null;
            }
            // Writing the property replaces AdditionalInfo with the object serialized to XML and
            // then encrypted, which is the reverse of the order the getter uses.
            set
            {
                // The value is used without a null check, so assigning null calls ToXml on null,
                // and the result then depends on that extension method.
                AdditionalInfo = (value.ToXml()).Encript();
            }
        }
    }
}
