/*
 * Carries a user's account details, permission bitmasks, limits and related lists. The scalar
 * properties carry DatabaseColumn attributes, and FillMany hands the reader to the generic
 * DataFillerBase.FillMany<T>. The collections, dictionaries, checkbox arrays and the DepartmentID
 * table carry no column attribute.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess;
using DalvoZa.DataAccess.Core;
using System.Data;
using System.ComponentModel.DataAnnotations;

namespace DalvoZa.Data.UserSettings
{
    [Serializable]
    public class UsersSetting : DataFillerBase, IDataFiller<UsersSetting>
    {
        [DatabaseColumn(DBColName = "UserID")]
        public Guid UserID { get; set; }

        [DatabaseColumn(DBColName = "GroupID")]
        public Guid GroupID { get; set; }

        [DatabaseColumn(DBColName = "UserName")]
        public string UserName { get; set; }

        [DatabaseColumn(DBColName = "Name")]
        public string Name { get; set; }

        [DatabaseColumn(DBColName = "FirstName")]
        public string FirstName { get; set; }

        [DatabaseColumn(DBColName = "LastName")]
        public string LastName { get; set; }

        [DatabaseColumn(DBColName = "Email")]
        public string Email { get; set; }

        [DatabaseColumn(DBColName = "PhoneExtn")]
        public string PhoneExtn { get; set; }

        [DatabaseColumn(DBColName = "LoginID")]
        public string LoginID { get; set; }

        [DatabaseColumn(DBColName = "DomainName")]
        public string DomainName { get; set; }

        [DatabaseColumn(DBColName = "Password")]
        public string Password { get; set; }

        /// <summary>
        /// Tagged with the same Password column as Password, so both properties pair with one
        /// column.
        /// </summary>
        [DatabaseColumn(DBColName = "Password")]
        public string Password2 { get; set; }

        /// <summary>
        /// A DataTable rather than a string, and untagged, unlike the string DepartmentID in
        /// UserWebLogin and UserDepartment.
        /// </summary>
        public DataTable DepartmentID { get; set; }

        [DatabaseColumn(DBColName = "IsWebLoginEnabled")]
        public int IsWebLoginEnabled { get; set; }

        [DatabaseColumn(DBColName = "PinNumber")]
        public string PinNumber { get; set; }

        [DatabaseColumn(DBColName = "CardID")]
        public string CardID { get; set; }

        /// <summary>
        /// Here the WebPermissions column pairs with a property of a different name. These
        /// permission and limit properties are nullable, so a missing value can be held as null
        /// instead of zero.
        /// </summary>
        [DatabaseColumn(DBColName = "WebPermissions")]
        public long? UserWebPermissions { get; set; }

        [DatabaseColumn(DBColName = "DeviceCapPermissions")]
        public long? DeviceCapPermissions { get; set; }

        [DatabaseColumn(DBColName = "PrintRetrievalPermissions")]
        public long? PrintRetrievalPermissions { get; set; }

        [DatabaseColumn(DBColName = "MaxJobPopupQuota")]
        public int? MaxJobPopupQuota { get; set; }

        /// <summary>
        /// Typed int? here, while UserInfoPermission keeps MaxSnoozeTime as a string.
        /// </summary>
        [DatabaseColumn(DBColName = "MaxSnoozeTime")]
        public int? MaxSnoozeTime { get; set; }

        [DatabaseColumn(DBColName = "MaxSnoozesAllowed")]
        public int? MaxSnoozesAllowed { get; set; }

        [DatabaseColumn(DBColName = "TotalPrintsLimit")]
        public int? TotalPrintsLimit { get; set; }

        [DatabaseColumn(DBColName = "TotalColorPrintsLimit")]
        public int? TotalColorPrintsLimit { get; set; }

        [DatabaseColumn(DBColName = "CostLimit")]
        public double? CostLimit { get; set; }

        /// <summary>
        /// Nullable Guid, so a missing policy is null rather than Guid.Empty.
        /// </summary>
        [DatabaseColumn(DBColName = "AccessPolicyID")]
        public Guid? AccessPolicyID { get; set; }

        [DatabaseColumn(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc { get; set; }

        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc { get; set; }

        [DatabaseColumn(DBColName = "Flags")]
        public long? Flags { get; set; }

        /// <summary>
        /// None of these lists or dictionaries has an initializer, so each starts as null on a new
        /// instance.
        /// </summary>
        public List<Department> UserDepartment { get; set; }

        public List<GlobalGroup> Group { get; set; }

        public List<AccessPolicy> AccessPolicy { get; set; }

        public Dictionary<string, int> DvOpPermission { get; set; }

        public List<Guid> Groupguid { get; set; }

        public Dictionary<string, int> PrntRelPermission { get; set; }

        public Dictionary<string, long> WebPermission { get; set; }

        // web check box values         
        public bool[] WebCheckedValues { get; set; }
        // device check box values
        public bool[] DvcCheckedValues { get; set; }
        // print check box values
        public bool[] PrntCheckedValues { get; set; }


        /// <summary>
        /// Returns the base FillMany&lt;UsersSetting&gt; result unchanged.
        /// </summary>
        public IList<UsersSetting> FillMany(IDataReader reader)
        {
            return base.FillMany<UsersSetting>(reader);
        }
    }
}
