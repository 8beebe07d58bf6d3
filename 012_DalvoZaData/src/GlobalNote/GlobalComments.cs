/*
 * Describes one stored comment row, including whether it is the default, with each property's
 * DatabaseColumn attribute naming its column. FillMany forwards a reader to the generic FillMany
 * from DataFillerBase and returns the list that method builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DalvoZa.DataAccess.Core;

namespace DalvoZa.Data.GlobalNote
{
    [Serializable]
    public class GlobalComments : DataFillerBase, IDataFiller<GlobalComments>
    {
        [DatabaseColumn(DBColName = "ID")]
        public String ID{get;set;}
        [DatabaseColumn(DBColName = "Comment")]
        public String Comment{get;set;}
        [DatabaseColumn(DBColName = "IsDefault")]
        public Boolean IsDefault{get;set;}
        [DatabaseColumn(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc{get;set;}
        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc{get;set;}

        public IList<GlobalComments> FillMany(IDataReader reader)
        {
            return base.FillMany<GlobalComments>(reader);
        }

    }
}
