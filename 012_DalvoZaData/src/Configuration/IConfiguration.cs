/*
 * Reads global setting configuration and reports whether saving it succeeded.
 */
using System.Collections.Generic;
namespace DalvoZa.Data.Configuration
{
    public interface IConfiguration
    {
        IList<Configuration> GetGlobalSettingConfiguration { get; }

        bool SaveGlobalSettingConfiguration { get; }

    }
}
