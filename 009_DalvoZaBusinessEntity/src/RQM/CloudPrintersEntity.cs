/*
 * Describes a registered cloud printer, with its internal GUID, cloud reference ID, display and
 * model details, registration and audit timestamps, status, and free-form extended info.
 */
using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    public class CloudPrintersEntity : BaseEntity
    {
        public Guid CloudPrinterID { get; set; }

        public string CloudRefrenceID { get; set; }

        public string DisplayName { get; set; }

        public string Manufacturer { get; set; }

        public string Model { get; set; }

        public DateTime RegisterDateUtc { get; set; }

        public string ExtendedInfo { get; set; }

        public Status Status { get; set; }

        public DateTime CreateDateUtc { get; set; }

        public DateTime LastModifiedUtc { get; set; }
    }
}
