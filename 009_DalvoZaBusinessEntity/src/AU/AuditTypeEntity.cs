using System;

namespace DalvoZa.Business.Entity.AU
{
    /// <summary>
    /// Serializable so instances can cross process or cache boundaries with BaseEntity state; keep
    /// new fields serializable or mark them non-serialized.
    /// </summary>
    [Serializable]
    public class AuditTypeEntity : BaseEntity
    {       
        /// <summary>
        /// Gets or sets the id of the audit type.
        /// </summary>
        /// <value>The audit type id.</value>
        public int AuditTypeId { get; set; }

        /// <summary>
        /// Gets or sets the name of the audit type.
        /// </summary>
        /// <value>The name of the audit type.</value>
        public string AuditType { get; set; }

        /// <summary>
        ///  Gets or sets the description of the audit type.
        /// </summary>
        /// <value>Description of the audit type.</value>
        public string AuditDescription { get; set; }
       

    }
}
