/*
 * Maps equipment rows and capability rows from an IDataReader onto objects through DataFillerBase.
 * Equipment.FillMany with parameters reads each row into a new Equipment and attaches the
 * EquipmentCaps passed first in Parameters, so all rows share that one capabilities object.
 * Without parameters it defers to the base FillMany. EquipmentCaps fills its rows the same way and
 * ignores extra parameters. Both hand-written loops trace a failure through LogManager and return
 * what they have read so far instead of throwing. They return null rather than an empty list when
 * the reader has no rows.
 */
#region Namespace...
using System;
using System.Data;
using System.Collections.Generic;

using Cyvaro.FrameWork.LogManagement;

using DalvoZa.DataAccess.Core;
#endregion
 
namespace DalvoZa.Data
{
    public class Equipment : DataFillerBase, IDataFillerExtn<Equipment>
    {
        [DatabaseColumnAttribute(DBColName = "EquipmentID")]
        public string EquipmentID { get; set; }

        [DatabaseColumnAttribute(DBColName = "ModelID")]
        public string ModelID { get; set; }

        [DatabaseColumnAttribute(DBColName = "Name")]
        public string Name { get; set; }

        [DatabaseColumnAttribute(DBColName = "SerialNumber")]
        public string SerialNumber { get; set; }

        [DatabaseColumnAttribute(DBColName = "EquipmentType")]
        public int EquipmentType { get; set; }

        [DatabaseColumnAttribute(DBColName = "Status")]
        public int Status { get; set; }

        [DatabaseColumnAttribute(DBColName = "IsManagedDevice")]
        public int IsManagedDevice { get; set; }

        [DatabaseColumnAttribute(DBColName = "LocationID")]
        public string LocationID { get; set; }

        [DatabaseColumnAttribute(DBColName = "ProviderID")]
        public string ProviderID { get; set; }
        
        [DatabaseColumnAttribute(DBColName = "PRDirectQueueName")] 
        public string PRDirectQueueName { get; set; }
       
        [DatabaseColumnAttribute(DBColName = "PrintSearchCode")] 
        public string PrintSearchCode { get; set; }

        [DatabaseColumnAttribute(DBColName = "Latitude")]
        public double Latitude { get; set; }
        
        [DatabaseColumnAttribute(DBColName = "Longitude")]
        public double Longitude { get; set; }
       
        [DatabaseColumnAttribute(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc { get; set; }

        [DatabaseColumnAttribute(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc { get; set; }

        [DatabaseColumnAttribute(DBColName = "IPAddress")]
        public string IPAddress { get; set; }

        [DatabaseColumnAttribute(DBColName = "EnablePrintingRules")]
        public int EnablePrintingRules { get; set; }

        [DatabaseColumnAttribute(DBColName = "EnablePrintRetrieval")]
        public int EnablePrintRetrieval { get; set; }

        [DatabaseColumnAttribute(DBColName = "EnablePrintValidation")]
        public int EnablePrintValidation { get; set; }

        /// <summary>
        /// Has no column attribute; the parameterised Fill and FillMany set it from Parameters[0].
        /// </summary>
        public EquipmentCaps EquipmentCapObj { get; set; }

        public Manufacturers manufacturers { get; set; }

        [DatabaseColumnAttribute(DBColName = "DeviceID")]
        public string DeviceID { get; set; }

        [DatabaseColumnAttribute(DBColName = "TotalRecordCOUNT")]
        public int TotalRecordCOUNT { get; set; }

        [DatabaseColumnAttribute(DBColName = "TrackSilently")]
        public int TrackSilently { get; set; }

        [DatabaseColumnAttribute(DBColName = "SameForDevice")]
        public int SameForDevice { get; set; }

        /// <summary>
        /// Fills this instance from the reader's current row, then takes the first element of
        /// Parameters, if there is one, as EquipmentCaps. A first element of another type makes the
        /// cast throw InvalidCastException, and a null first element leaves EquipmentCapObj null.
        /// </summary>
        public void Fill(IDataReader reader, params object[] Parameters)
        {
            base.Fill(reader);
            if (Parameters != null && Parameters.Length > 0)
                {
                    EquipmentCaps objentr = (EquipmentCaps)Parameters[0];
                    EquipmentCapObj = objentr;
                }
        }

        /// <summary>
        /// Fills the table data with the specified reader
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <returns>List of records</returns>
        public System.Collections.Generic.IList<Equipment> FillMany(System.Data.IDataReader reader)
        {
            return base.FillMany<Equipment>(reader);
        }

        /// <summary>
        /// Fills the table data with the specified reader and extra values
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <param name="Parameters">Extra values; the first one is the equipment capabilities</param>
        /// <returns>List of records</returns>
        public IList<Equipment> FillMany(IDataReader reader, params object[] Parameters)
        {
            // A null reader is rejected before the parameter check chooses which fill path to use.
            if (reader == null)
            {
                throw new ArgumentException("Argument Exception");
            }

            if (Parameters == null || Parameters.Length == 0)
            {
                // With no extra values the plain FillMany reads the reader, so EquipmentCapObj
                // stays unset on every result.
                return this.FillMany(reader);
            }
            else
            {
                IList<Equipment> list = null;
                EquipmentCaps EquipmentCap = null;

                try
                {
                    EquipmentCap = (EquipmentCaps)Parameters[0];
                    
                // Read is called once before the loop, so an empty result leaves list null. The
                // do-while then handles that first row before advancing.
                if (reader.Read())
                {
                    list = new List<Equipment>();

                    do
                    {
                        // A new object per row keeps rows independent. FillDynamically gets it by
                        // ref, and its return value decides whether the row is kept.
                        object obj = new Equipment(); //Re-declare and reset 
                        if (this.FillDynamically(ref obj, reader))
                        {
                            list.Add((Equipment)obj);
                        }
                        
                        // The capabilities are attached whether or not the row was added, and the
                        // same instance goes to every Equipment.
                        if (EquipmentCap != null)
                            ((Equipment)obj).EquipmentCapObj = EquipmentCap;

                    } while (reader.Read());
                }
                }
                catch (Exception ex)
                {
                    // Any failure, including a bad cast of Parameters[0], is only traced. The rows
                    // added before it are returned, or null when it came before the first row.
                    LogManager.Trace("Equipment - FillMany", ex);
                }

                return list;
            }
        }
    }

    public class EquipmentCaps : DataFillerBase, IDataFillerExtn<EquipmentCaps>
    {
        [DatabaseColumnAttribute(DBColName = "EquipmentID")]
        public string EquipmentID { get; set; }

        [DatabaseColumnAttribute(DBColName = "UnitCostBW")]
        public double UnitCostBW { get; set; }

        [DatabaseColumnAttribute(DBColName = "UnitCostColor")]
        public double UnitCostColor { get; set; }

        [DatabaseColumnAttribute(DBColName = "PPM")]
        public int PPM { get; set; }

        [DatabaseColumnAttribute(DBColName = "Colors")]
        public int Colors { get; set; }

        [DatabaseColumnAttribute(DBColName = "Flags")]
        public int Flags { get; set; }

        [DatabaseColumnAttribute(DBColName = "Duplex")]
        public int Duplex { get; set; }

        [DatabaseColumnAttribute(DBColName = "FeedType")]
        public int FeedType { get; set; }

        [DatabaseColumnAttribute(DBColName = "LanguageCaps")]
        public int LanguageCaps { get; set; }

        [DatabaseColumnAttribute(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc { get; set; }

        [DatabaseColumnAttribute(DBColName = "AccountID")]
        public string AccountID { get; set; }

        [DatabaseColumnAttribute(DBColName = "LocationID")]
        public string LocationID { get; set; }

        [DatabaseColumnAttribute(DBColName = "FormatType")]
        public int FormatType { get; set; }

        [DatabaseColumnAttribute(DBColName = "CanPrint")]
        public int CanPrint { get; set; }

        [DatabaseColumnAttribute(DBColName = "CanCopy")]
        public int CanCopy { get; set; }

        [DatabaseColumnAttribute(DBColName = "CanScan")]
        public int CanScan { get; set; }

        [DatabaseColumnAttribute(DBColName = "CanFax")]
        public int CanFax { get; set; }

        /// <summary>
        /// Ignores Parameters and fills this instance through its
        /// IDataFiller&lt;EquipmentCaps&gt;.Fill implementation.
        /// </summary>
        public void Fill(IDataReader reader, params object[] Parameters)
        {
            ((IDataFiller<EquipmentCaps>)this).Fill(reader);
        }

        /// <summary>
        /// Extra values are ignored; the result is the same as FillMany(reader).
        /// </summary>
        public IList<EquipmentCaps> FillMany(IDataReader reader, params object[] Parameters)
        {
            return this.FillMany(reader);
        }

        /// <summary>
        /// Reads all rows into new EquipmentCaps objects and keeps those FillDynamically accepts.
        /// It returns null when there are no rows or when a null reader throws inside the try;
        /// other failures return the rows read so far.
        /// </summary>
        public IList<EquipmentCaps> FillMany(IDataReader reader)
        {
            IList<EquipmentCaps> list = null;

            try
            { 
            if (reader.Read())
            {
                list = new List<EquipmentCaps>();

                do
                {
                    object obj = new EquipmentCaps();
                    if (this.FillDynamically(ref obj, reader))
                    {
                        EquipmentCaps temp = (EquipmentCaps)obj;
                        list.Add(temp);
                    }
                } while (reader.Read());
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("EquipmentCaps - FillMany", ex);
            }

            return list;
        }
    }
}
