/*
 * Pairs a Guid with its GuidType and a one-byte status.
 */
using System;
using AbacusSync.Common;

namespace AbacusSync.Entities
{
    public class SyncGuids
    {
        public SyncGuids(Guid uniqueID, GuidType uniqueIDType, int status = 0)
        {
            UniqueID = uniqueID;
            UniqueIDType = uniqueIDType;
            // The int is cast to byte, so in an unchecked context 300 becomes 44.
            Status = (byte)status;
        }

        public Guid UniqueID { get; set; }
        public GuidType UniqueIDType { get; set; }
        public byte Status { get; set; }
    }
}
