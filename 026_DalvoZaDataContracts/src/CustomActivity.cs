/*
 * Flattens activity records into SQL Server rows for export. CustomActivity extends AbacusActivity
 * with project, phase and billing-type names, and it exposes base and billing members through
 * underscore-prefixed pass-through properties. ActivityDataCollection holds these activities. When
 * it is enumerated as SqlDataRecord, it streams one eight-column row per activity, turning string
 * identifiers into GUIDs and empty strings into SQL NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace DalvoZa.Data.Contracts
{
    /// <summary>
    /// Adds project, phase and billing-type display strings to the base activity; the export below
    /// never writes these extra values.
    /// </summary>
    public class CustomActivity : AbacusActivity
    {
        public string ProjectName { get; set; }
        public string ProjectNumber { get; set; }
        public string PhaseName { get; set; }
        public string PhaseNumber { get; set; }
        public string BillingTypeName { get; set; }

        #region Wrappers for Base class properties

        /// <summary>
        /// Each underscore property in this region reads and writes the base member of the same
        /// name, so a value set through either name is visible through the other.
        /// </summary>
        public string _ActivityID { get { return this.ActivityID; } set { this.ActivityID = value; } }
        public string _JobUUID { get { return this.JobUUID; } set { this.JobUUID = value; } }
        public string _JobName { get { return this.JobName; } set { this.JobName = value; } }
        public int? _ServiceType { get { return this.ServiceType; } set { this.ServiceType = value; } }  
        public DateTime? _ActivityDate { get { return this.ActivityDate; } set { this.ActivityDate = value; } }
        public DateTime? _CreateDateUtc { get { return this.CreateDateUtc; } set { this.CreateDateUtc = value; } }
        public DateTime? _LastModifiedUtc { get { return this.LastModifiedUtc; } set { this.LastModifiedUtc = value; } }
        public string _DeviceID { get { return this.DeviceID; } set { this.DeviceID = value; } }
        public string _DeviceName { get { return this.DeviceName; } set { this.DeviceName = value; } }
        public string _MediaID{ get { return this.MediaID; } set { this.MediaID = value; } }
        public string _MediaName { get { return this.MediaName; } set { this.MediaName = value; } }
        public string _MachineName { get { return this.MachineName; } set { this.MachineName = value; } }
        public int? _TrackingMode { get { return this.TrackingMode; } set { this.TrackingMode = value; } }
        public string _Comments { get { return this.Comments; } set { this.Comments = value; } }
        public string _Application { get { return this.Application; } set { this.Application = value; } }
        public int? _BillingStatus { get { return this.BillingStatus; } set { this.BillingStatus = value; } }
        public string _TaskName { get { return this.TaskName; } set { this.TaskName = value; } }
        public string _TaskID { get { return this.TaskID; } set { this.TaskID = value; } }
        public int? _BWInkUsage { get { return this.BWInkUsage; } set { this.BWInkUsage = value; } }
        public int? _Copies { get { return this.Copies; } set { this.Copies = value; } }
        public int? _Originals { get { return this.Originals; } set { this.Originals = value; } }
        public int? _TotalColorPages { get { return this.TotalColorPages; } set { this.TotalColorPages = value; } }
        public int? _TotalDuplexPages { get { return this.TotalDuplexPages; } set { this.TotalDuplexPages = value; } }
        public int? _Width { get { return this.Width; } set { this.Width = value; } }
        public int? _Length { get { return this.Length; } set { this.Length = value; } }
        public int? _ColorInkUsage { get { return this.ColorInkUsage; } set { this.ColorInkUsage = value; } }

        #endregion
        #region Wrappers for child class properties
      
        /// <summary>
        /// If objActivityBilling is null, the getter returns an empty string instead of
        /// dereferencing it; the setter writes straight into objActivityBilling.
        /// </summary>
        public string _BillingID_1 { get { return objActivityBilling != null ? objActivityBilling.BillingID_1 : string.Empty; } set { objActivityBilling.BillingID_1 = value; } }
        public string _BillingID_2 { get { return objActivityBilling != null ? objActivityBilling.BillingID_2 : string.Empty; } set { objActivityBilling.BillingID_2 = value; } }
        public string _BillingTypeID { get { return objActivityBilling != null ? objActivityBilling.BillingTypeID : string.Empty; } set { objActivityBilling.BillingTypeID = value; } }
     
        #endregion


        #region IDisposable Implementation

        public void Dispose()
        {
 
        }

        #endregion
   
      
    }
    /// <summary>
    /// Collection of custom activities to support record export
    /// </summary>
    public class ActivityDataCollection : List<CustomActivity>, IEnumerable<SqlDataRecord>
    {
        /// <summary>
        /// Implemented explicitly, so ordinary enumeration of the list still yields CustomActivity,
        /// while code asking for IEnumerable&lt;SqlDataRecord&gt; receives rows.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // A single record is built once and refilled for every activity, so a consumer must
            // read each row before advancing rather than keep references to it. The order of this
            // metadata fixes the ordinals 0 to 7 used by the setters below.
            SqlDataRecord record =
          new SqlDataRecord(new SqlMetaData[] {
            new SqlMetaData("ActivityID", SqlDbType.UniqueIdentifier),
            new SqlMetaData("DeviceID", SqlDbType.UniqueIdentifier),
            new SqlMetaData("MediaID", SqlDbType.UniqueIdentifier),
            new SqlMetaData("MachineName", SqlDbType.NVarChar, 100),
            new SqlMetaData("Comments", SqlDbType.NVarChar, 255),
            new SqlMetaData("BillingTypeID", SqlDbType.UniqueIdentifier),
            new SqlMetaData("BillingID_1", SqlDbType.UniqueIdentifier),
            new SqlMetaData("BillingID_2", SqlDbType.UniqueIdentifier)

          });

            // Because this is an iterator, nothing runs until enumeration starts, and an empty
            // collection yields no records.
            foreach (CustomActivity act in this)
            {
                // ActivityID gets no empty check, so it must hold GUID text; the Guid constructor
                // throws on null or malformed input, e.g. "abc" raises FormatException.
                record.SetSqlGuid(0, new SqlGuid(new Guid(act.ActivityID))); 

                // Optional GUID columns map null or empty strings to SqlGuid.Null, so an activity
                // without a device sends NULL at ordinal 1.
                record.SetSqlGuid(1, !String.IsNullOrEmpty(act.DeviceID) ? new SqlGuid(new Guid(act.DeviceID)) : SqlGuid.Null);
                
                record.SetSqlGuid(2,
                    String.IsNullOrEmpty(act.MediaID) ? SqlGuid.Null : new SqlGuid(new Guid(act.MediaID)));
                // Unlike the GUID columns, this tests only for the exact empty string, so
                // whitespace-only text is still sent as a value.
                record.SetSqlString(3,
                    (act.MachineName == string.Empty) ? SqlString.Null : (SqlString)(act.MachineName));
                record.SetSqlString(4,
                    (act.Comments == string.Empty) ? SqlString.Null : (SqlString)(act.Comments));
                // The three billing columns read directly from objActivityBilling, each turning a
                // missing identifier into NULL and otherwise parsing it as a GUID.
                record.SetSqlGuid(5, String.IsNullOrEmpty(act.objActivityBilling.BillingTypeID)
                    ? SqlGuid.Null
                    : new SqlGuid(new Guid(act.objActivityBilling.BillingTypeID)));
                record.SetSqlGuid(6, String.IsNullOrEmpty(act.objActivityBilling.BillingID_1)
                    ? SqlGuid.Null
                    : new SqlGuid(new Guid(act.objActivityBilling.BillingID_1)));
                record.SetSqlGuid(7, String.IsNullOrEmpty(act.objActivityBilling.BillingID_2)
                    ? SqlGuid.Null
                    : new SqlGuid(new Guid(act.objActivityBilling.BillingID_2)));
                yield return record;
            }
        }

    }

}
