/*
 * Holds relative resource paths and four mutable connection settings, shared by code that builds
 * requests to a web API.
 */
namespace DalvoZa.Popup.Application.dalsarix
{
    public static class ishipAuthenticator
    {
        /// <summary>
        /// Each path starts with a slash and ServiceUri has none at its end, so ServiceUri +
        /// OrderResource gives ".../api/Order".
        /// </summary>
        public const string Authentication = "/Authentication";
        public const string OrderResource = "/Order";
        public const string CabinetResource = "/Cabinet";
        public const string FilesResource = "/Files";
        public const string DownloadResource = "/Download";
        public const string PrintOrderResource = "/ishipPrintOrders";
        public const string PrintShopsResource = "/PrintShops";
        public const string ReprographersResource = "/Reprographers";
        public const string ishipOrderResource = "/ishipOrders";
        /// <summary>
        /// Unlike the constants above, these static fields can be reassigned at run time.
        /// </summary>
        public static string PartnerTokenKey = "PARTNER_TOKEN_PLACEHOLDER";
        public static string Host = "orderserver.example";
        public static string Language = "en-US";
        public static string ServiceUri = "https://orderserver.example/dalsarix.web/api";
    }
}
