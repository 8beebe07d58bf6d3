/*
 * Pairs a location's Guid with an area code string, with no logic.
 */
using System;

namespace DalvoZa.Data
{
    public class ABLocationLocalAreaCodes
    {
        public Guid LocationID { get; set; }
        public string AreaCode { get; set; }
    }
}
