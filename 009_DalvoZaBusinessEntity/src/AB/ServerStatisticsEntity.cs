/*
 * Stores one statistics snapshot for a company, with its creation time, details text, status and
 * optional account.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class ServerStatisticsEntity : BusinessEntityRoot
    {
        public Guid ServerStatisticsID { get; set; }

        public string CompanyName { get; set; }

        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// The details are a single string; this class imposes no structure on them.
        /// </summary>
        public string ServerStatisticsDetails { get; set; }

        public Byte Status { get; set; }

        public Guid? AccountID { get; set; }
    }
}
