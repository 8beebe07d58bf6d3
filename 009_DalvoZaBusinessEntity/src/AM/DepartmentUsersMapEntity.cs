using System;

namespace DalvoZa.Business.Entity.AM
{
    /// <summary>
    /// Entity class for Department User Map
    /// </summary>
    [Serializable]
    public class DepartmentUsersMapEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DepartmentUsersMapEntity"/> class.
        /// </summary>
        public DepartmentUsersMapEntity()
            : base()
        {
        }

        /// <summary> 
        /// Initializes a new instance of the <see cref="DepartmentUsersMapEntity"/> class.
        /// </summary>
        /// <param name="departmentID">User id of the Department</param>
        /// <param name="userID">User id of the User</param>
        /// <param name="departmentUsersMapID">The department users map id</param>
        /// <param name="status">The status</param>
        public DepartmentUsersMapEntity(Guid departmentID, Guid userID, Guid departmentUsersMapID, byte status)
            : this()
        {
            // Argument order is department, user, then map id; all three are Guids, so swapping
            // them compiles silently and stores wrong keys.
            this.DepartmentID = departmentID;
            this.UserID = userID;
            this.DepartmentUsersMapID = departmentUsersMapID;
            // Status is stored as given; no default is applied when the parameterless constructor
            // is used, so it stays 0.
            this.Status = status;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the department id of the Department
        /// </summary>
        /// <value>The department ID of the department</value>
        public Guid DepartmentID { get; set; }

        /// <summary>
        /// Gets or sets the user id of the User
        /// </summary>
        /// <value>The user id of the user</value>
        public Guid UserID { get; set; }

        /// <summary>
        /// Gets or sets the department users map id of the Department
        /// </summary>
        /// <value>The department users map id</value>
        public Guid DepartmentUsersMapID { get; set; }

        /// <summary>
        /// Gets or sets the status
        /// </summary>
        /// <value>The status</value>
        public byte Status { get; set; }

        #endregion
    }
}
