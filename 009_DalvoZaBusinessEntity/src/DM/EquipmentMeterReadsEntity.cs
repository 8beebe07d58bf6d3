/*
 * Holds one meter reading for a piece of equipment. It records total, print, copy, large-format,
 * scan, fax, duplex and staple counters, with color and black-and-white splits, plus click counts,
 * HP category counts, duty values and where the reading came from. The only constructor takes no
 * arguments, so callers fill each value through its setter, and until then every counter is 0.
 */
using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DM
{
    [Serializable]
    public class EquipmentMeterReadsEntity : BaseEntity
    {
        public EquipmentMeterReadsEntity()
        {
            //Do nothing
        }

        public Guid EquipmentMeterReadID { get; set; }
        public Guid EquipmentID { get; set; }
        public DateTime MeterReadDate { get; set; }
        /// <summary>
        /// Every counter is a double, so fractional values can be stored. No total is computed from
        /// the colour and black-and-white parts here, so each one holds exactly what was set.
        /// </summary>
        public double TotalCount { get; set; }
        public double TotalPrintCount { get; set; }
        public double TotalCopyCount { get; set; }
        public double TotalLargeCount { get; set; }
        public double TotalScanCount { get; set; }

        public double TotalColorCount { get; set; }
        public double TotalPrintColorCount { get; set; }
        public double TotalCopyColorCount { get; set; }
        public double TotalLargeColorCount { get; set; }
        public double TotalScanColorCount { get; set; }
        public double TotalFaxCount { get; set; }
        public double TotalDuplexCount { get; set; }
        public double TotalStaplesCount { get; set; }
        public double BWClicks { get;set; }
        public double ColorClicks { get; set; }
        public double HPCatBlueprint { get; set; }
        public double HPCatBWLines { get; set; }
        public double HPCatCLRLines { get; set; }
        public double HPCatLowDensity { get; set; }
        public double HPCatHighDensity { get; set; }
        public double HPCatPremiumQuality { get; set; }
        public double HPCatSpecial { get; set; }
        public byte UOM { get; set; }
        public int Flags { get; set; }
        /// <summary>
        /// The XML is kept as a raw string and is not parsed by this class.
        /// </summary>
        public string MeterInfoXML { get; set; }
        public byte Status { get; set; }
        public byte RecordChange { get; set; }

        public double TotalBWCount { get; set; }
        public double TotalCopyBWCount { get; set; }
        public double TotalPrintBWCount { get; set; }
        public double TotalLargeBWCount { get; set; }
        public double TotalScanBWCount { get; set; }

        public double DutyA { get; set; }
        public double DutyB { get; set; }
        public double DutyC { get; set; }
        public double DutyD { get; set; }
        public double DutyE { get; set; }

        public string IPAddress { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Nullable, so a reading can be stored without a known manufacturer.
        /// </summary>
        public int? ManufacturerID { get; set; }
        /// <summary>
        /// Records the origin of the reading as a MeterReadSource value.
        /// </summary>
        public MeterReadSource Source { get; set; }
    }
}
