using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.DO;
using Abacus.License.Lib;
using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.AM;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// CacheCommonGroup
    /// </summary>
    [Serializable]
    public class CacheCommonGroup : CacheBaseGroup
    {
        /// <summary>
        /// GlobalSettingsCache
        /// </summary>
        public List<GlobalSettingsEntity> GlobalSettingsCache { get; set; }

        /// <summary>
        /// ScanDestinationsCache
        /// </summary>
        public List<ScanDestinationEntity> ScanDestinationsCache { get; set; }

        /// <summary>
        /// ScanDestinationAccessCache
        /// </summary>
        public List<ScanDestinationAccessEntity> ScanDestinationAccessCache { get; set; }

        /// <summary>
        /// ScanSettingsCache
        /// </summary>
        public List<ScanSettingEntity> ScanSettingsCache { get; set; }

        /// <summary>
        /// CopySettingsCache
        /// </summary>
        public List<CopySettingsEntity> CopySettingsCache { get; set; }

        /// <summary>
        /// EmailTemplates
        /// </summary>
        public List<EmailTemplatesEntity> EmailTemplates { get; set; }

        /// <summary>
        /// LicenseCache
        /// </summary>
        public LicenseEntity LicenseCache { get; set; }

        /// <summary>
        /// LicenseInfoCache
        /// </summary>
        public LicenseInfoEntity LicenseInfoCache { get; set; }

        /// <summary>
        /// CurrentAccountCache
        /// </summary>
        public AccountsEntity CurrentAccountCache { get; set; }

        /// <summary>
        /// ServerSettingsCache
        /// </summary>
        public List<ServersEntity> ServerSettingsCache { get; set; }

        /// <summary>
        /// PopupEUNCache
        /// </summary>
        public List<ServersEntity> PopupEUNCache { get; set; }
    }
}
