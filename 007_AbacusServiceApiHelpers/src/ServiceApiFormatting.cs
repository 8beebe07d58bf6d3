using System;
using System.Runtime.CompilerServices;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service Api Formatting class which host the tracking server connection details </summary>
    [Serializable]
    public sealed class ServiceApiFormatting
    {
        /// <summary> Tracking server token detail header </summary>
        public const string HttpAccTokenHeaderName = "X-AccountVerificationToken";
        /// <summary> Tracking server token detail header </summary>
        public const string HttpStaticTokenHeaderName = "x-StaticVerificationToken";
        /// <summary> Abacus tracking registry key </summary>
        public const string RegistryKeyForTracking = @"SOFTWARE\Abacus\Abacus Tracking";
        /// <summary> Abacus tracking registry server name key </summary>
        public const string RegistryValueNameForTrackingServer = "ServerAddress";
        /// <summary> Abacus tracking temp directory path </summary>
        public const string RegistryValueForTrackingLog = "TempDirectory";
        /// <summary> Default server name for Abcus tracking </summary>
        public const string defaultServerAddress = "localhost";
    }
}
