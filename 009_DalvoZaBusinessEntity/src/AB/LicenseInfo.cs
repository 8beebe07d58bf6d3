/*
 * Defines two data holders. The first is a license record with a key, locking code, serial number,
 * license and package types, an optional account, and optional start and end dates. The second is
 * a request carrying a machine code, a serial number, an optional account and a version string.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class LicenseInfoEntity : BusinessEntityRoot
    {
        public Guid LicenseID { get; set; }
        public string LockingCode { get; set; }
        public string LicenseKey { get; set; }
        public LicenseType LicenseType { get; set; }
        public string SerialNumber { get; set; }
        public DateTime CreateDate { get; set; } 
        public Guid? AccountID { get; set; }
        public DateTime? LicenseStartDate { get; set; }
        public DateTime? LicenseEndDate { get; set; }
        public PackageTypeEnum PackageType { get; set; }
    }

    [Serializable]
    public class CompanyUpdateRequest
    {
        public string MachineCode { get; set; }
        public string SerialNumber { get; set; }
        public Guid? AccountID { get; set; }
        public string AbacusVersion { get; set; }
    }
}
