/*
 * Builds user records from a data reader and can attach a permission list to them. Fill fills this
 * instance through the base class and takes UsersPermission from its first parameter when one is
 * given. Both FillMany overloads create a fresh UserInfo for each row, fill it through
 * FillDynamically and keep it only when that returns true. The parameterized overload also gives
 * every record the same permission list. A reader with no rows yields null from both overloads,
 * never an empty list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DalvoZa.DataAccess;
using DalvoZa.DataAccess.Core;
using Cyvaro.FrameWork.LogManagement;
using System.Data;


namespace DalvoZa.Data
{
    public class UserInfo : DataFillerBase, IDataFillerExtn<UserInfo>
    {
        [DataMember]
        [DatabaseColumn(DBColName = "UserID")]
        public String UserID { get; set; }

        [DatabaseColumn(DBColName = "UserName")]
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "FirstName")]
        public string FirstName { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "LastName")]
        public string LastName { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "Email")]
        public String Email { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "DomainName")]
        public string DomainName { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "PhoneExtn")]
        public string PhoneExtn { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc { get; set; }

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
        /// Carries no column attribute; in this class it is set only from the parameters of Fill or
        /// of the parameterized FillMany.
        /// </summary>
        public IList<UserInfoPermission> UsersPermission { get; set; }


        public void Fill(IDataReader reader, params object[] Parameters)
        {
            base.Fill(reader);

            // With no parameters, UsersPermission keeps its current value. A first element of
            // another type makes the cast throw InvalidCastException, and a null element sets the
            // property to null.
            if (Parameters != null && Parameters.Length > 0)
            {
                IList<UserInfoPermission> usersPermissions = (IList<UserInfoPermission>)Parameters[0];
                this.UsersPermission = usersPermissions;

            }

        }

        public IList<UserInfo> FillMany(IDataReader reader)
        {

            List<UserInfo> lst = new List<UserInfo>();

            // Exceptions from Read or FillDynamically propagate out of this overload; the
            // parameterized overload catches and logs them instead.
            while (reader.Read())
            {
                object NewrecObj = new UserInfo();
                if (FillDynamically(ref NewrecObj, reader))
                {
                    lst.Add(NewrecObj as UserInfo);
                }
            }

            // Zero rows and rows that were all rejected both end here as null.
            if (lst != null && lst.Count == 0)
            {
                lst = null;
            }
            return lst;
        }

        public IList<UserInfo> FillMany(IDataReader reader, params object[] Parameters)
        {
            if (reader == null)
            {
                throw new ArgumentException("Argument Exception");
            }

            if (Parameters == null || Parameters.Length == 0)
            {
                return FillMany(reader);
            }

            IList<UserInfo> lst = null;
            IList<UserInfoPermission> usersPermissions = null;

            try
            {
                usersPermissions = (IList<UserInfoPermission>)Parameters[0];

                // The list is created only once a first row exists. Rows that all fail
                // FillDynamically therefore give an empty list rather than null.
                if (reader.Read())
                {
                    lst = new List<UserInfo>();

                    do
                    {
                        object obj = new UserInfo();

                        if (FillDynamically(ref obj, reader))
                        {
                            lst.Add(obj as UserInfo);
                        }

                        UserInfo recObj = obj as UserInfo;

                        // The same list reference goes to every record, so a change made to the
                        // collection through one record shows in all of them.
                        if (usersPermissions != null)
                        {
                            recObj.UsersPermission = usersPermissions;
                        }

                    } while (reader.Read());
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The caller gets the rows added before the
                // failure, or null if the list was not yet created.
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("UserInfo - FillMany", ex, null);
            }

            return lst;
        }
    }
}
