/*
 * Links a stored job to a user it is delegated to. It holds the delegation record id, the job
 * store id and the delegated user id, along with printed and status counters and creation and
 * modification times.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.TR
{
    public class JobStoreDelegatesEntity:BaseEntity
    {
        public Guid JobstoreDelegatesId { get; set; }
        public Guid JobStoreId { get; set; }
        public Guid DelegatedUserId { get; set; }
        public int Printed { get; set; }
        public int Status { get; set; }
        public DateTime CreateDateUtc { get; set; }
        public DateTime LastModifiedUtc { get; set; }
    }
}
