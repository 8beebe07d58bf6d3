/*
 * Keeps relay processor settings as XML text and exposes them as an object, with the text serving
 * as the stored form.
 */
using System;
using System.Xml.Serialization;

namespace AbacusSync.Entities
{
    public class RelayProcessorSettingsEntity
    {
        public Guid RelayProcessorSettingId { get; set; }
        public Guid AccountId { get; set; }
        public string CustomerName { get; set; }
        public string RelayProcessorSettingsText { get; set; }

        RelayProcessorSettingsXMLEntity relayProcessorSettingsXML;
        [XmlIgnore]
        public RelayProcessorSettingsXMLEntity RelayProcessorSettingsXML
        {
            // When text is present, every read parses it again, so the result reflects the latest
            // text and in-place edits to an object returned earlier are lost on the next read.
            // With empty text, the last cached object is returned, which may be null.
            get
            {
                if (!string.IsNullOrEmpty(RelayProcessorSettingsText))
                    relayProcessorSettingsXML = Common.Helpers.FromXMLToObject<RelayProcessorSettingsXMLEntity>(RelayProcessorSettingsText);
                return relayProcessorSettingsXML;
            }
            // Assigning serializes the object back into RelayProcessorSettingsText, which is how
            // edits are kept.
            set
            {
                relayProcessorSettingsXML = value;
                RelayProcessorSettingsText = Common.Helpers.ToXml(relayProcessorSettingsXML);
            }
        }   
    }


    /// <summary>
    /// A plain settings bag, converted to and from text by the Helpers calls above.
    /// </summary>
    [Serializable]
    public class RelayProcessorSettingsXMLEntity
    {
        public string ProcessingPath { get; set; }
        public string LogPath { get; set; }
        public string Notifyemail { get; set; }
        public string FromEmail { get; set; }
        public string RelayUpdateEmail { get; set; }
        public string CustomerName { get; set; }
        public Guid AccountId { get; set; }
        public Boolean ProcessExternalFileforPickExport { get; set; }
        public string PickExternalFilePath { get; set; }
        public string PickImportPath { get; set; }
        public string PickProjectFileName { get; set; }
        public string PICKPPHASEFILENAME { get; set; }
        public string PICKPUSERFILENAME { get; set; }
        public string PICKPCUSTOMFIELDFILENAME { get; set; }
        public Boolean ProcessProjectExternalFile { get; set; }
        public Boolean ProjectExternalFilePath { get; set; }
        public string PostProcessSQL { get; set; }
    }
}
