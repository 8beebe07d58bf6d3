/*
 * Describes per-user print totals and cost for an account and location, and builds lists of them
 * from a data reader. The IDataFillerExtn overloads ignore their extra parameters and forward to
 * the plain IDataFiller methods. FillMany walks the reader row by row and fills a fresh object for
 * each row through the base class's FillDynamically. It returns null rather than an empty list
 * when the reader has no rows, and it logs any exception and does not rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DalvoZa.DataAccess.Core;
using Cyvaro.FrameWork.LogManagement;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DalvoZa.Data
{
	public class UserLimitsRuns : DataFillerBase, IDataFillerExtn<UserLimitsRuns>, IDataFiller<UserLimitsRuns>
	{
        #region Properties
        [DataMember]
        [DatabaseColumn(DBColName="UserID")]
        public String UserID{get;set;}
        [DataMember]
        [DatabaseColumn(DBColName = "TotalPrints")]
        public int TotalPrints { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "TotalColorPrints")]
        public int TotalColorPrints { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "Cost")]
        public Double Cost { get; set; }

        [DatabaseColumn(DBColName="LastModifiedUtc")]
        [DataMember]
        public DateTime LastModifiedUtc{get;set;}

        [DatabaseColumn(DBColName = "AccountID")]
        [DataMember]
        public String AccountID { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "LocationID")]
        public string LocationID { get; set; }

        #endregion

        #region Interface data fillers
        /// <summary>
        /// The cast routes the call to the IDataFiller&lt;UserLimitsRuns&gt;.Fill implementation;
        /// Parameters is ignored.
        /// </summary>
        public void Fill(IDataReader reader, params Object[] Parameters)
        {
            ((IDataFiller<UserLimitsRuns>)this).Fill(reader);
        }

        /// <summary>
        /// Overload resolution picks the one-argument FillMany below, so Parameters is ignored.
        /// </summary>
        public IList<UserLimitsRuns> FillMany(IDataReader reader, params object[] Parameters)
        {
            return FillMany(reader);
        }

        public IList<UserLimitsRuns> FillMany(IDataReader reader)
        {
            IList<UserLimitsRuns> objsAdmin_Object = null;
            try
            {
                // The first Read decides between null and a list; the do-while then handles that
                // already-read row before advancing.
                if (reader.Read())
                {
                    objsAdmin_Object = new List<UserLimitsRuns>();
                    UserLimitsRuns objAdmin_Object = null;

                    do
                    {
                        Object fillObject = new UserLimitsRuns();
                        // Rows for which FillDynamically returns false are skipped, so the list
                        // can be shorter than the row count, or even empty.
                        if (FillDynamically(ref fillObject, reader))
                        {
                            objAdmin_Object = fillObject as UserLimitsRuns;
                            objsAdmin_Object.Add(objAdmin_Object);
                        }
                    } while (reader.Read());
                }
            }
            catch (Exception ex)
            {
                // After logging, the method returns the list built so far: a failure partway
                // through yields a partial list, and a failure before the first row yields null.
                LogManager.Trace("UserLimitsRuns - FillMany", ex);
            }
            return objsAdmin_Object;
        } 

        #endregion
    }

}
