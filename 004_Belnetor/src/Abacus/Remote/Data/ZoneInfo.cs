/*
 * A zone with its id, name and type; a null ParentZoneId marks a zone without a parent.
 */
using System;
using DalvoZa.Common;

namespace Abacus.Remote.Data
{
    public class ZoneInfo
    {
        public Guid ZoneId { get; set; }
        public Guid? ParentZoneId { get; set; }
        public string Name { get; set; }
        public ZoneType ZoneType { get; set; }
    }
}
