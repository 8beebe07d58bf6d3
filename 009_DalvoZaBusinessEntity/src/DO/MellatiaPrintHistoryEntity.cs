using DalvoZa.Common;
using System;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// One row of the cloud print history. The print details are kept as the encrypted string
    /// PrintInfo and exposed as an object through PrintInfoObject.
    /// </summary>
    public class MellatiaPrintHistoryEntity : BaseEntity
    {
        /// <summary>
        /// HistoryID
        /// </summary>
        public Guid HistoryID { get; set; }

        /// <summary>
        /// UserID
        /// </summary>
        public Guid UserID { get; set; }

        /// <summary>
        /// CreateDateUTC
        /// </summary>
        public DateTime CreateDateUTC { get; set; }

        /// <summary>
        /// EquipmentID
        /// </summary>
        public Guid EquipmentID { get; set; }

        /// <summary>
        /// DocumentName
        /// </summary>
        public string DocumentName { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// SessionRefID
        /// </summary>
        public Guid SessionRefID { get; set; }

        /// <summary>
        /// Workflow Status
        /// </summary>
        public MellatiaPrintWorkflowStatus WorkflowStatus { get; set; }

        /// <summary>
        /// Whether Favourite Or Not
        /// </summary>
        public bool IsFavourite { get; set; }

        /// <summary>
        /// PrintInfo
        /// </summary>
        public string PrintInfo { get; set; }

        /// <summary>
        /// PrintInfoObject
        /// </summary>
        public MellatiaPrintInfoEntity PrintInfoObject
        {
            // Decrypts and parses PrintInfo on every read and returns a new object each time.
            // Edits to the returned object are kept only if it is assigned back.
            get
            {
                if (!String.IsNullOrEmpty(PrintInfo))
                    return ExtensionClass.Decript(PrintInfo).FromXMLToObject<MellatiaPrintInfoEntity>();
                // A null or empty PrintInfo gives null, not an empty object.
                return null;
            }
            // Serialises to XML first and then encrypts. The getter reverses these two steps in
            // the opposite order, so the two must stay in step.
            set
            {
                PrintInfo = ExtensionClass.Encript(value.ToXml());
            }
        }
    }

    /// <summary>
    /// Payload stored in PrintInfo. Quantity, Duplex and Color are strings, so nothing checks their
    /// values here.
    /// </summary>
    [Serializable]
    public class MellatiaPrintInfoEntity
    {
        /// <summary>
        /// File Name
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        public string Quantity { get; set; }

        /// <summary>
        /// Duplex
        /// </summary>
        public string Duplex { get; set; }

        /// <summary>
        /// Color
        /// </summary>
        public string Color { get; set; }
        
        /// <summary>
        /// Mellatia Info
        /// </summary>
        public MellaTiaInfoEntity MellatiaInfo { get; set; }
    }
}
