/*
 * Describes one server both as a data contract and as a row read from a database reader. Each
 * mapped property names its source column through DatabaseColumn. FillMany hands the reader to the
 * generic DataFillerBase.FillMany and returns the list it produces. RecordsPerPage and CurrentPage
 * carry neither attribute, so they are neither serialized nor mapped to a column.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DalvoZa.DataAccess.Core;
using System.Data;
namespace DalvoZa.Data.Contracts
{
     [DataContract]
    public class ServerInfo:DataFillerBase, IDataFiller<ServerInfo>
    {
         [DataMember()]
         [DatabaseColumn(DBColName = "ServerID")]
         public string ServerID
         {
             get;
             set;
         }
         [DataMember()]
         [DatabaseColumn(DBColName = "Name")]
         public string Name
         {
             get;
             set;
         }
         [DataMember()]
         [DatabaseColumn(DBColName = "ComputerName")]
         public string ComputerName
         {
             get;
             set;
         }
         [DataMember()]
         [DatabaseColumn(DBColName = "IPAddress")]
         public string IPAddress
         {
             get;
             set;
         }
         [DataMember()]
         [DatabaseColumn(DBColName = "Role")]
         public int Role
         {
             get;
             set;
         }
         /// <summary>
         /// CreateDateUtc and LastModifiedUtc are non-nullable DateTime, so an unset value is
         /// DateTime.MinValue rather than null.
         /// </summary>
         [DataMember()]
         [DatabaseColumn(DBColName = "CreateDateUtc")]
         public DateTime CreateDateUtc
         {
             get;
             set;
         }
         [DataMember()]
         [DatabaseColumn(DBColName = "Port")]
         public int Port
         {
             get;
             set;
         }

         [DataMember()]
         [DatabaseColumn(DBColName = "Version")]
         public string Version
         {
             get;
             set;
         }
         [DataMember()]
         [DatabaseColumn(DBColName = "LastModifiedUtc")]
         public DateTime LastModifiedUtc
         {
             get;
             set;
         }
         public int RecordsPerPage
         {
             get;
             set;
         }
         public int CurrentPage
         {
             get;
             set;
         }
         /// <summary>
         /// Implements IDataFiller&lt;ServerInfo&gt; by passing the reader straight to the base
         /// class, which decides how rows are read.
         /// </summary>
         public IList<ServerInfo> FillMany(IDataReader reader)
         {
             return base.FillMany<ServerInfo>(reader);
         }
    }
}
