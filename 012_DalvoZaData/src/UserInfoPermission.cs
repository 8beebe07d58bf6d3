/*
 * Holds one user's permission bitmasks and print limits, filled from a data reader. Fill ignores
 * its parameters and fills this instance through the IDataFiller<UserInfoPermission> Fill(reader)
 * member. Both FillMany overloads end in the one-argument version. That version reads every row
 * into a new UserInfoPermission through FillDynamically and keeps the ones it reports as filled.
 * It returns null when the reader has no rows, and it logs and swallows any exception, returning
 * whatever it has collected so far.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DalvoZa.DataAccess.Core;
using Cyvaro.FrameWork.LogManagement;
using System.Data;

namespace DalvoZa.Data
{
    public class UserInfoPermission : DataFillerBase, IDataFillerExtn<UserInfoPermission>
    {
        [DataMember]
        [DatabaseColumn(DBColName = "UserID")]
        public string UserID { get; set; }

        /// <summary>
        /// Read as a long bitmask. UsersSetting exposes the same columns as nullable types, and
        /// there MaxSnoozeTime is int? rather than a string.
        /// </summary>
        [DataMember]
        [DatabaseColumn(DBColName = "WebPermissions")]
        public long WebPermissions { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "DeviceCapPermissions")]
        public long DeviceCapPermissions { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "PrintRetrievalPermissions")]
        public long PrintRetrievalPermissions { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "MaxJobPopupQuota")]
        public int MaxJobPopupQuota { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "MaxSnoozeTime")]
        public string MaxSnoozeTime { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "MaxSnoozesAllowed")]
        public int MaxSnoozesAllowed { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "TotalPrintsLimit")]
        public int TotalPrintsLimit { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "TotalColorPrintsLimit")]
        public int TotalColorPrintsLimit { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "CostLimit")]
        public double CostLimit { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "Flags")]
        public long Flags { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "AccountID")]
        public string AccountID { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "LocationID")]
        public string LocationID { get; set; }
       
        /// <summary>
        /// Parameters are ignored. The cast routes the call to the
        /// IDataFiller&lt;UserInfoPermission&gt; Fill(reader) member instead of this method.
        /// </summary>
        public void Fill(IDataReader reader, params object[] Parameters)
        {
            ((IDataFiller<UserInfoPermission>)this).Fill(reader);
        }

        /// <summary>
        /// Parameters are ignored; the call resolves to the one-argument overload below.
        /// </summary>
        public IList<UserInfoPermission> FillMany(IDataReader reader, params object[] Parameters)
        {
            return FillMany(reader);
        }

        public IList<UserInfoPermission> FillMany(IDataReader reader)
        {
            IList<UserInfoPermission> lstUserInfoPermossion = null;

            try
            {
                // A null reader throws inside the try and is logged, so the method returns null
                // instead of raising. A reader with no rows also gives null.
                if (reader.Read())
                {
                    lstUserInfoPermossion = new List<UserInfoPermission>();

                    UserInfoPermission userInfoPermossion = null;
                    do
                    {
                        object NewrecObj = new UserInfoPermission();
                        // Rows that FillDynamically rejects are skipped, so a reader with rows can
                        // still yield an empty list.
                        if (FillDynamically(ref NewrecObj, reader))
                        {
                            userInfoPermossion = NewrecObj as UserInfoPermission;
                            lstUserInfoPermossion.Add(userInfoPermossion);
                        }
                    } while (reader.Read());
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the loop, and rows added before it stay in the returned
                // list.
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("UserInfoPermission - FillMany", ex, null);
            }

            return lstUserInfoPermossion;
        }
    }
}
