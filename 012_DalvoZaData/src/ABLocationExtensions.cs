/*
 * Plain data holder pairing a location and a system ID with two integers, ExtnFrom and EntnTo.
 */
using System;

namespace DalvoZa.Data
{
   public class ABLocationExtensions
    {
        public Guid LocationID { get; set; }
        public int ExtnFrom { get; set; }
        public int EntnTo { get; set; }
        public Guid SystemID { get; set; }
    }
}
