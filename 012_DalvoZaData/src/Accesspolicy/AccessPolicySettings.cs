/*
 * Holds an account's access-policy settings: identifying names, a list of AccessPolicy entries, a
 * DataTable of GUID values, and three properties tagged with DatabaseColumn names for the
 * DataFillerBase reader mapping.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System.Data;
using System.ComponentModel.DataAnnotations;
using DalvoZa.Data;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.Data.Accesspolicy
{
    [Serializable]
    public class AccesspolicySettings : DataFillerBase, IDataFiller<AccesspolicySettings>
    {
        public string ID { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// AccName is the only property marked Required for data-annotation validation.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public string AccName { get; set; }

        public List<AccessPolicy> Accesspolicy { get; set; }

        public DataTable GUIDval { get; set; }

        public bool IsDefaultPolicy { get; set; }

        [DatabaseColumn(DBColName = "AccessPolicyType")]
        public int AccessPolicyType { get; set; }

        [DatabaseColumn(DBColName = "GUIDValue")]
        public Guid GUIDValue { get; set; }

        [DatabaseColumn(DBColName = "Access")]
        public int Access { get; set; }

        /// <summary>
        /// Delegates the whole read to the generic base FillMany, passing this type as the row
        /// type.
        /// </summary>
        public IList<AccesspolicySettings> FillMany(IDataReader reader)
        {
            return base.FillMany<AccesspolicySettings>(reader);
        }
        
    }

}
