/*
 * Represents a workstation and the users registered on it, loaded from database readers and
 * exposed as a data contract. Fill populates one instance from the reader and can attach a
 * caller-supplied user list. FillMany walks every row and, when given a user list, gives each
 * workstation only the users whose MachineID matches its own; without a list it defers to
 * DataFillerBase. MachineID, Status and the dates are mapped to columns but not serialized, while
 * typeApplication and IPv6Address are serialized but have no column mapping.
 */
using System;
using System.Data;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Linq;
using DalvoZa;
using DalvoZa.DataAccess.Core;
namespace DalvoZa.Data.Contracts
{
    [DataContract]
    public class WorkStation : DataFillerBase, IDataFillerExtn<WorkStation>, IDataFiller<WorkStation>
    {
        [DataMember()]
        [DatabaseColumn(DBColName = "MachineName")]
        public string MachineName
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
        public int typeApplication
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "OSInfo")]
        public string OSInfo
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "Flags")]
        public int Flags
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "PopupStatus")]
        public int PopupStatus
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "PopupPort")]
        public int PopupPort
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "PopupVersion")]
        public string PopupVersion
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "TrackingStatus")]
        public int TrackingStatus
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "TrackingPort")]
        public int TrackingPort
        {
            get;
            set;
        }
        [DataMember()]
        [DatabaseColumn(DBColName = "TrackingVersion")]
        public string TrackingVersion
        {
            get;
            set;
        }
        [DataMember()]
        public string IPv6Address
        {
            get;
            set;
        }
        /// <summary>
        /// MachineID is the key FillMany matches users on; it has no DataMember attribute, so it is
        /// not sent with the contract.
        /// </summary>
        [DatabaseColumn(DBColName = "MachineID")]
        public string MachineID
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "Status")]
        public int Status
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "RegisterDateUtc")]
        public DateTime RegisterDateUtc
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

        public WorkStationUser WSUser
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
        /// XmlArrayItem only affects XmlSerializer output, naming each entry "userinfo". Under
        /// DataContractSerializer the entries take the WorkStationUser contract name, which is also
        /// "userinfo".
        /// </summary>
        [DataMember()]
        [XmlArrayItem("userinfo")]
        public List<WorkStationUser> Users
        {
            get;
            set;
        }
        /// <summary>
        /// The constructor starts Users as an empty list, but DataContractSerializer does not call
        /// it, so a deserialized workstation with no users element has Users null.
        /// </summary>
        public WorkStation()
        {
            Users = new List<WorkStationUser>();
        }



        public void Fill(IDataReader _reader, params object[] Parameters)
        {
            // A null reader leaves the instance unchanged.
            if (_reader != null)
            {
                base.Fill(_reader);
                // When a first parameter is given, Users is replaced by it. The as cast yields
                // null for anything that is not a List<WorkStationUser>, so Users can become null
                // here. With no parameters the list from the constructor is kept.
                if (Parameters != null && Parameters.Length > 0)
                {
                    try
                    {
                        Users = Parameters[0] as List<WorkStationUser>;
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
            }
        }

        public IList<WorkStation> FillMany(IDataReader reader, params object[] Parameters)
        {
            IList<WorkStation> collection = null;

            if (Parameters != null && Parameters.Length > 0 && Parameters[0] != null)
            {
                // This is a direct cast, so a first parameter of another type throws
                // InvalidCastException before any row is read.
                IList<WorkStationUser> WSUsrs = (List<WorkStationUser>)Parameters[0];

                WorkStation tempWS = null;

                object tempObj = null;

                // The collection is created on the first row, so a reader with no rows makes this
                // branch return null instead of an empty list.
                if (reader.Read())
                {
                    do
                    {
                        tempObj = (object)new WorkStation();
                        FillDynamically(ref tempObj, reader);
                        tempWS = (WorkStation)tempObj;
                        // Users are matched by case-sensitive string equality on MachineID. For
                        // example, a workstation with MachineID "W1" gets only users whose
                        // MachineID is exactly "W1", and one with no match gets an empty list.
                        var result0 = WSUsrs.Where(csi => csi.MachineID.Equals(tempWS.MachineID)).ToList();
                        tempWS.Users = result0;


                        if (collection == null)
                        {
                            collection = new List<WorkStation>();
                            collection.Add(tempWS);
                        } 
                        else
                        {
                            collection.Add(tempWS);
                        }

                    } while (reader.Read());
                }
            }else
            {
                // Without a user list, each item is filled by the base class and no users are
                // attached here.
                collection = base.FillMany<WorkStation>(reader);
            }


                return collection;
        }

         /// <summary>
         /// This is the parameterless overload required by IDataFiller&lt;WorkStation&gt;, and it
         /// never attaches users.
         /// </summary>
         public IList<WorkStation> FillMany(IDataReader reader)
         {
             return base.FillMany<WorkStation>(reader);
         }
    }
}
