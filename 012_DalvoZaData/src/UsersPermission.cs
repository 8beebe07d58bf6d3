/*
 * Maps user login rows and user permission rows from a data reader and attaches a permission list
 * to each user. UserDeviceLogin reads users through FillDynamically. When a list of
 * UserDevicePermission is passed as the first extra parameter, it assigns that same list to every
 * user it fills. UserDevicePermission reads its own rows the same way, so the caller loads the
 * permission list first and then passes it in when filling users.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Data;
using DalvoZa.DataAccess.Core;
using System.Security.Permissions;
using Cyvaro.FrameWork.LogManagement;
using System.Runtime.Serialization;

namespace DalvoZa.Data
{
    public class UserDeviceLogin : DataFillerBase, IDataFillerExtn<UserDeviceLogin>
    {
        #region Properties

        [DataMemberAttribute]
        [DatabaseColumn(DBColName = "UserID")]
        public string UserID { get; set; }

        [DatabaseColumn(DBColName = "UserName")]
        [DataMemberAttribute]
        public string UserName { get; set; }

        [DatabaseColumn(DBColName = "FirstName")]
        [DataMemberAttribute]
        public string FirstName { get; set; }

        [DatabaseColumn(DBColName = "LastName")]
        [DataMemberAttribute]
        public string LastName { get; set; }

        [DatabaseColumn(DBColName = "Email")]
        [DataMemberAttribute]
        public string Email { get; set; }

        [DataMemberAttribute]
        [DatabaseColumn(DBColName = "DomainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// This property has no column tag; in this code it is set only from the extra parameter
        /// passed to Fill or FillMany.
        /// </summary>
        public IList<UserDevicePermission> UsersPermission { get; set; }

        #endregion

        #region IDataFillerExtn<UserDeviceLogin> Members

        /// <summary>
        /// Fills this instance.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="Parameters">Parameters[0] - list of UserDevicePermission</param>
        public void Fill(IDataReader reader, params object[] Parameters)
        {
            // Base Fill populates the mapped columns. The permission list is optional, but if
            // given it must be an IList<UserDevicePermission>, or the cast throws.
            base.Fill(reader);

            if (Parameters != null && Parameters.Length > 0)
            {
                IList<UserDevicePermission> lstUserPermissions = (IList<UserDevicePermission>)Parameters[0];
                this.UsersPermission = lstUserPermissions;
            }
        }

        public IList<UserDeviceLogin> FillMany(IDataReader reader)
        {
            List<UserDeviceLogin> result = new List<UserDeviceLogin>();
            // Each row gets a fresh object passed by reference to FillDynamically, and rows it
            // reports as not filled are skipped.
            while (reader.Read())
            {
                object data = new UserDeviceLogin();
                if (this.FillDynamically(ref data, reader))
                {
                    result.Add(data as UserDeviceLogin);
                }
            }
            // An empty result is turned into null, so callers must check for null rather than for
            // zero items.
            if (result != null && result.Count == 0)
            {
                result = null;
            }
            return result;
        }


        /// <summary>
        /// Fills the many.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="Parameters">Parameters[0] - list of UserDevicePermission</param>
        /// <returns></returns>
        public IList<UserDeviceLogin> FillMany(IDataReader reader, params object[] Parameters)
        {
            // A null reader is rejected up front, and a call with no extra parameters falls back
            // to the single-argument FillMany above.
            if( reader == null)
            {
                throw new ArgumentException("Argument Exception");
            }
            if (Parameters == null || Parameters.Length == 0)
            {
                return this.FillMany(reader);
            }
            IList<UserDeviceLogin> lstUsers = null;
            IList<UserDevicePermission> lstPermissions = null;
            try
            {
                lstPermissions = (IList<UserDevicePermission>)Parameters[0];

                // The first Read decides the result: if there are no rows, the method returns null
                // instead of an empty list.
                if (reader.Read())
                {
                    lstUsers = new List<UserDeviceLogin>();
                    do
                    {
                        object data = new UserDeviceLogin();
                        if (this.FillDynamically(ref data, reader))
                        {
                            lstUsers.Add(data as UserDeviceLogin);
                        }
                        // Every user receives the same list reference rather than a copy, so a
                        // change made through one user shows for all of them.
                        if (lstPermissions != null)
                        {
                            (data as UserDeviceLogin).UsersPermission = lstPermissions;
                        }
                    } while (reader.Read());
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a wrong type in Parameters[0], is logged and swallowed.
                // The caller then gets whatever users were added before the failure, or null.
                LogManager.Trace("UserWebLogin - FillMany", ex);
            }
            return lstUsers;
        }
        #endregion
    }

    public class UserDevicePermission : DataFillerBase, IDataFillerExtn<UserDevicePermission>
    {
        #region Properties

        [DataMemberAttribute]
        [DatabaseColumn(DBColName = "GroupID")]
        public string GroupID { get; set; }

        [DatabaseColumn(DBColName = "WebPermissions")]
        [DataMemberAttribute]
        public long WebPermissions { get; set; }

        [DatabaseColumn(DBColName = "DepartmentID")]
        [DataMemberAttribute]
        public string DepartmentID { get; set; }

        [DataMemberAttribute]
        [DatabaseColumn(DBColName = "GroupName")]
        public string GroupName { get; set; }

        [DatabaseColumn(DBColName = "LocationID")]
        [DataMemberAttribute]
        public string LocationID { get; set; }

        [DataMemberAttribute]
        [DatabaseColumn(DBColName = "AccountID")]
        public string AccountID { get; set; }

        [DataMemberAttribute]
        [DatabaseColumn(DBColName = "Name")]
        public string Name { get; set; }

        [DataMemberAttribute]
        [DatabaseColumn(DBColName = "DeviceCapPermissions")]
        public long DeviceCapPermissions { get; set; }

        [DataMemberAttribute]
        [DatabaseColumn(DBColName = "PrintRetrievalPermissions")]
        public long PrintRetrievalPermissions { get; set; }

        #endregion

        #region IDataFillerExtn<UserDevicePermission> Members

        /// <summary>
        /// Ignores Parameters and delegates to the single-argument Fill reached through the
        /// IDataFiller&lt;UserDevicePermission&gt; interface.
        /// </summary>
        public void Fill(IDataReader reader, params object[] Parameters)
        {
            ((IDataFiller<UserDevicePermission>)this).Fill(reader);
        }

        /// <summary>
        /// Extra parameters are not used, so permission rows are read the same way with or without
        /// them.
        /// </summary>
        public IList<UserDevicePermission> FillMany(IDataReader reader, params object[] Parameters)
        {
            return FillMany(reader);
        }
        public IList<UserDevicePermission> FillMany(IDataReader reader)
        {
            IList<UserDevicePermission> lstUsers = null;
            try
            {
                // Returns null when the reader has no rows; otherwise it adds every row that
                // FillDynamically fills.
                if (reader.Read())
                {
                    lstUsers = new List<UserDevicePermission>();
                    UserDevicePermission PreUser = null;
                    do
                    {
                        object data = new UserDevicePermission();
                        if (this.FillDynamically(ref data, reader))
                        {
                            PreUser = (data as UserDevicePermission);                            
                            lstUsers.Add(PreUser);
                        }
                    } while (reader.Read());
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a read that fails partway through
                // returns the rows collected so far.
                LogManager.Trace("UserPermission - FillMany", ex);
            }
            return lstUsers;
        }

        #endregion

    }
}
