/*
 * Holds the column names of a billing field values table as string constants, so code indexes rows
 * by one shared spelling instead of repeating literals. Because these are const, each value is
 * copied into calling assemblies at compile time, and a change takes effect only after those
 * assemblies are rebuilt.
 */
namespace DalvoZa.Common
{
    public static class DSBillingFieldValuesColumns
    {
        public const string Number = "Number";
        public const string Name = "Name";
        public const string Parent1 = "Parent1";
        public const string Parent2 = "Parent2";
        public const string Parent3 = "Parent3";
        public const string Parent4 = "Parent4";
        public const string Parent5 = "Parent5";
        public const string Parent6 = "Parent6";
        public const string ClientName = "ClientName";
        public const string BillingCodeType = "BillingCodeType";
        /// <summary>
        /// Callers receive the string value, not the member name, so the column must be named
        /// PriceCatelog exactly as written here.
        /// </summary>
        public const string PriceCatalog = "PriceCatelog";
        public const string DepartmentNumber = "DepartmentNumber";
        public const string Active = "Active";
        public const string Locked = "Locked";
        public const string IsDefault = "IsDefault";
        public const string Flags = "Flags";
        public const string UserName = "UserName";
        public const string Location = "Location";
        public const string ProjectType = "ProjectType";
        public const string Description = "Description";
        public const string ManagerName = "ManagerName";
        public const string AccountManager = "AccountManager";
        public const string ChargeType = "ChargeType";
        public const string UnitTable = "UnitTable";
        public const string Organization = "Organization";
    }
}
