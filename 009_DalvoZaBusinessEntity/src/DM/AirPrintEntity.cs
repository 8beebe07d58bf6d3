using DalvoZa.Common;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    ///  AirPrint Entity
    /// </summary>
    public class AirPrintEntity : BaseEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AirPrintEntity"/> class.
        /// </summary>
        public AirPrintEntity()
        {
            // Defaults are AirPrint off, direct print off and auto registration. The list starts
            // empty rather than null, so callers can add to it straight away.
            IsEnableAirPrint = false;
            IsAllowAirPrintDirectPrint = false;
            MobilePrintBroatcastType = MobilePrintBroatcastType.AutoRegistration;
            AirPrintServersWithEquipmentsMapList = new List<AirPrintServersWithEquipmentsMapEntity>();
        }

        /// <summary>
        /// Is EnableAirPrint
        /// </summary>
        public bool IsEnableAirPrint { get; set; }

        /// <summary>
        /// Is Allow AirPrint Direct Print
        /// </summary>
        public bool IsAllowAirPrintDirectPrint { get; set; }

        /// <summary>
        /// MobilePrintBroatcastType
        /// </summary>
        public MobilePrintBroatcastType MobilePrintBroatcastType { get; set; }

        /// <summary>
        /// AirPrint ServersWith Equipments Map List
        /// </summary>
        public List<AirPrintServersWithEquipmentsMapEntity> AirPrintServersWithEquipmentsMapList { get; set; }
    }
}
