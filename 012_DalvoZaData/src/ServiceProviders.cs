/*
 * Row entity for a service provider, filled from a data reader through the inherited FillMany
 * using the DatabaseColumn names. The media property has no mapping and stays null unless other
 * code sets it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DalvoZa.DataAccess.Core;

namespace DalvoZa.Data
{
    public class ServiceProviders : DataFillerBase, IDataFiller<ServiceProviders>
    {

        [DatabaseColumn(DBColName = "ProviderID")]
        public string ProviderID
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
        [DatabaseColumn(DBColName = "ProviderKey")]
        public string ProviderKey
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
        public Media media
        {
            get;
            set;
        }

        /// <summary>
        /// Passes the reader to the inherited generic FillMany with ServiceProviders as the type
        /// argument.
        /// </summary>
        public IList<ServiceProviders> FillMany(System.Data.IDataReader reader)
        {
            return (base.FillMany<ServiceProviders>(reader));
        }

    }
}
