/*
 * Pairs a user with a target user. The two IDs carry DatabaseColumn mappings used by the inherited
 * FillMany, while the two names are unmapped and must be set separately.
 */
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
namespace DalvoZa.Data
{
    public class UserDelegations : DataFillerBase, IDataFiller<UserDelegations>
    {

        [DatabaseColumn(DBColName = "UserID")]
        public string  UserID{get;set;}

        [DatabaseColumn(DBColName = "TargetUserID")]
        public string TargetUserID {get;set;}

        public string UserName { get; set;}
        public string TargetUserName { get; set; }

        public IList<UserDelegations> FillMany(System.Data.IDataReader reader)
        {
            return (base.FillMany<UserDelegations>(reader));

        }

        
    } 
}
