using System;
using DalvoZa.Common;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.AM
{
    /// <summary>
    /// Entity class for Departments and its properties
    /// </summary>
    [Serializable]
    public class DepartmentsEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DepartmentsEntity"/> class.
        /// </summary>
        public DepartmentsEntity()
            : base()
        {
        }

        /// <summary> 
        /// Initializes a new instance of the <see cref="DepartmentsEntity"/> class.
        /// </summary>
        /// <param name="departmentID">The department id of the department</param>
        /// <param name="name">The name of the department</param>        
        /// <param name="flags">The flags</param>        
        /// <param name="status">The status of the department</param>
        /// <param name="lastModifiedUtc">The last modified UTC - Date and time when the department information was last modified</param>
        /// <param name="departmentNumber">The department number</param>
        /// <param name="createDateUtc">The date and time.</param>
        public DepartmentsEntity(Guid departmentID, string name, int flags, byte status, DateTime lastModifiedUtc, string departmentNumber, DateTime createDateUtc)
            : this()
        {
            // Only the listed values are assigned; UserList is left null by every constructor, so
            // readers must check it before enumerating.
            this.DepartmentID = departmentID;
            this.Name = name;
            this.Flags = flags;
            this.Status = status;
            // The DateTime argument is stored into a nullable property, so this constructor always
            // yields a non-null LastModifiedUtc even though the property permits null.
            this.LastModifiedUtc = lastModifiedUtc;
            this.DepartmentNumber = departmentNumber;
            this.CreateDateUtc = createDateUtc;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the department id of the department
        /// </summary>
        /// <value>The department id of the department</value>
        public Guid DepartmentID { get; set; }

        /// <summary>
        /// Gets or sets the name of the department
        /// </summary>
        /// <value>The name of the department</value>
        [Trim]
        public string Name { get; set; }


        /// <summary>
        /// A public field, not a property, and never initialised here, so it is null until
        /// assigned; serializers that handle only properties treat it differently from the members
        /// around it.
        /// </summary>
        public List<UsersEntity> UserList;

        /// <summary>
        /// Gets or sets the value for the flags
        /// </summary>
        /// <value>Value for the flags</value>
        public int Flags { get; set; }

        /// <summary>
        /// Gets or sets the status of the department
        /// </summary>
        /// <value>The status of the department</value>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets the last modified UTC - Date and time when the department information was last modified 
        /// </summary>
        /// <value>The date and time when the department information was last modified .</value>
        public DateTime? LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or sets the department number
        /// </summary>
        /// <value>The department number</value>
        [Trim]
        public string DepartmentNumber { get; set; }

        /// <summary>
        /// Unlike LastModifiedUtc this is not nullable, so an unset instance reports
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CreateDateUtc { get; set; }
        #endregion
    }
}
