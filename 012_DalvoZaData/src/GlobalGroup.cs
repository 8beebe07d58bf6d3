/*
 * Maps global group rows from an IDataReader into GlobalGroup objects through the base generic
 * FillMany. Each row carries permission values, print and cost limits, and the linked access
 * policy. DatabaseColumn attributes tie each property to a column by name.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System.Data;

namespace DalvoZa.Data
{
    public class GlobalGroup : DataFillerBase, IDataFiller<GlobalGroup>
    {

        [DatabaseColumn(DBColName = "Name")]
        public string Name { get; set; }

        [DatabaseColumn(DBColName = "GroupID")]
        public string GroupID { get; set; }

        [DatabaseColumn(DBColName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// The three permission fields and Flags are 64-bit longs; the class stores them as read
        /// and interprets no bits.
        /// </summary>
        [DatabaseColumn(DBColName = "WebPermissions")]
        public long WebPermissions { get; set; }

        [DatabaseColumn(DBColName = "DeviceCapPermissions")]
        public long DeviceCapPermissions { get; set; }

        [DatabaseColumn(DBColName = "PrintRetrievalPermissions")]
        public long PrintRetrievalPermissions { get; set; }

        [DatabaseColumn(DBColName = "TotalPrintsLimit")]
        public Int32 TotalPrintsLimit { get; set; }

        [DatabaseColumn(DBColName = "TotalColorPrintsLimit")]
        public Int32 TotalColorPrintsLimit { get; set; }

        /// <summary>
        /// CostLimit is a single-precision float, unlike the integer count limits around it.
        /// </summary>
        [DatabaseColumn(DBColName = "CostLimit")]
        public float CostLimit { get; set; }

        [DatabaseColumn(DBColName = "MaxJobPopupQuota")]
        public Int32 MaxJobPopupQuota { get; set; }

        [DatabaseColumn(DBColName = "AccessPolicyID")]
        public string AccessPolicyID { get; set; }

        [DatabaseColumn(DBColName = "AccessPolicyName")]
        public string AccessPolicyName { get; set; }

        [DatabaseColumn(DBColName = "Flags")]
        public long Flags { get; set; }

        /// <summary>
        /// TotalRecordCOUNT is mapped like any other column, so it is held on each row object
        /// rather than on the list.
        /// </summary>
        [DatabaseColumn(DBColName = "TotalRecordCOUNT")]
        public int TotalRecordCOUNT { get; set; }

        /// <summary>
        /// Forwards the reader to the base generic FillMany, typed to GlobalGroup.
        /// </summary>
        public IList<GlobalGroup> FillMany(IDataReader reader)
        {
            return base.FillMany<GlobalGroup>(reader);
        }
    }
}
