/*
 * Serializable filter that pairs a printer IP address string with a server entity for a printer
 * mapping call.
 */
using DalvoZa.Business.Entity.AB;
using DalvoZa.Common;
using System;

namespace Abacus.ServiceApi.Helpers
{
   [Serializable()]
   public class MapPrinterFilter: BaseFilter
    {
        public MapPrinterFilter()
        {

        }
        public String PrinterIP { get; set; }

        public ServersEntity ServerInfo { get; set; }
    }
}
