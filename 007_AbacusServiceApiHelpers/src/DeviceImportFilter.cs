using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.DM;
using System.Collections.Generic;
using System;
namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Added for device import parameters
    /// </summary>
    [Serializable()]
    public class DeviceImportFilter : BaseFilter
    {

        /// <summary>
        /// Both members start null unless set by the two-argument constructor.
        /// </summary>
        public List<EquipmentEntity> EquipmentImportData { get; set; }
        public DataImportCommonFields CommonFields { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceImportFilter"/> class.
        /// </summary>
        public DeviceImportFilter()
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceImportFilter"/> class.
        /// </summary>
        /// <param name="equipMentList">The equipment list.</param>
        /// <param name="commonFields">The common fields.</param>
        public DeviceImportFilter(List<EquipmentEntity> equipMentList, DataImportCommonFields commonFields)
        {
            // The list is kept by reference, so it reflects later changes made by the caller.
            EquipmentImportData = equipMentList;
            CommonFields = commonFields;
        }
    }
}
