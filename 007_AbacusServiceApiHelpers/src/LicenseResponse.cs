/*
 * Serializable object that holds license details: company, machine code, email, user name, serial
 * number, optional account and license ids, a new-license flag, a license type and a package type.
 */
using System;
using DalvoZa.Common;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class LicenseResponse : BaseFilter
    {
        #region ValidateAddLicense

        public string CompanyName { get; set; }

        public string MachineCode { get; set; }

        public string Email { get; set; }

        public string UserName { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Nullable, so a missing account id stays distinct from Guid.Empty.
        /// </summary>
        public Guid? AccountID { get; set; }

        public Guid? LicenseID { get; set; }

        public bool HasNewLicense { get; set; }

        #endregion
        public LicenseResponse()
        {

        }
        public LicenseType LicenseTye { get; set; }
        public PackageTypeEnum PackageType { get; set; }

    }
}
