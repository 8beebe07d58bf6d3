/*
 * Row entity for a price catalog. Each property names its result column through DatabaseColumn,
 * and FillMany passes a data reader to the inherited generic filler to produce a list of catalogs.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;

namespace DalvoZa.Data
{
    public class PriceCatalogs : DataFillerBase, IDataFiller<PriceCatalogs>
    {
        [DatabaseColumn(DBColName = "CatalogID")]
        public string CatalogID
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "Name")]
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Raw int; this class attaches no meaning to particular Status values.
        /// </summary>
        [DatabaseColumn(DBColName = "Status")]
        public int Status
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc
        {
            get;
            set;
        }

        public IList<PriceCatalogs> FillMany(System.Data.IDataReader reader)
        {
            return (base.FillMany<PriceCatalogs>(reader));
        }
    }
}
