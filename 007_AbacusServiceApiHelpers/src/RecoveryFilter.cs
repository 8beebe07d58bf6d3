/*
 * Serializable filter for data recovery calls that carries a recovery entity, start and end dates
 * as strings, and equipment, session and task ids.
 */
using DalvoZa.Business.Entity.DM;
using DalvoZa.Common;
using System;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class RecoveryFilter : BaseFilter
    {
        public RecoveryFilter()
        {

        }

        public DataRecoveryEntity dataRecoveryEntity { get; set; }
        public string StartDateStr { get; set; }
        public string EndDateStr { get; set; }
        public Guid EquipmentID { get; set; }
        public Guid SessionID { get; set; }
        public Guid TaskID { get; set; }
    }
}
