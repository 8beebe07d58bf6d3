/*
 * Describes one user registered on a workstation, serialized under the contract name "userinfo"
 * and read from database rows through DataFillerBase. WorkStation.FillMany groups these users onto
 * workstations by comparing MachineID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;
using DalvoZa.DataAccess.Core;
namespace DalvoZa.Data.Contracts
{
    [DataContract(Name = "userinfo")]
    public class WorkStationUser : DataFillerBase, IDataFiller<WorkStationUser>
    {
        [DataMember()]
        [DatabaseColumn(DBColName = "UserName")]
        public string UserName
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "Status")]
        public int Status
        {
            get;
            set;
        }
        /// <summary>
        /// Both timestamps are non-nullable DateTime, so an unset value is DateTime.MinValue rather
        /// than null.
        /// </summary>
        [DataMember()]
        [DatabaseColumn(DBColName = "RegisterDateUtc")]
        public DateTime RegisterDateUtc
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "MachineID")]
        public string MachineID
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc
        {
            get;
            set;
        }
        /// <summary>
        /// Returns whatever DataFillerBase.FillMany produces for this type.
        /// </summary>
        public IList<WorkStationUser> FillMany(IDataReader reader)
        {
            return base.FillMany<WorkStationUser>(reader);
        }
    }
}
