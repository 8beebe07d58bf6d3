/*
 * User table column names as string constants. They cover identity, contact details, login
 * credentials, card or PIN fields, and department, location, group and role assignment.
 */
namespace DalvoZa.Common
{
    public static class DSUsersColumns
    {
        public const string UserName = "UserName";
        public const string FirstName = "FirstName";
        public const string LastName = "LastName";
        public const string Email = "Email";
        public const string PhoneExtn = "PhoneExtn";
        public const string DomainName = "DomainName";
        /// <summary>
        /// Only column names are held here, and no credential value appears in this type.
        /// </summary>
        public const string Password = "Password";
        public const string PinNumber = "PinNumber";
        public const string CardID = "CardID";
        public const string PhoneNumber = "PhoneNumber";
        public const string DepartmentNumber = "DepartmentNumber";
        public const string LocationName = "LocationName";
        public const string GroupName = "GroupName";
        public const string Role = "Role";
    }
}
