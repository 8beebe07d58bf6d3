/*
 * Copies database values into objects by reflection: each public instance property whose first
 * DatabaseColumnAttribute names a column present in the source receives that column's value,
 * converted by the property's type name. Fill and FillFromDataRow fill the current instance from
 * the first reader row or from a DataRow, while FillMany creates one T per reader row and fills it
 * through FillDynamically. GetRows supplies the set of column names these reader paths check
 * before reading a value. Conversion errors are caught per property and logged, so a bad column
 * leaves that property unchanged and the rest still fill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.DataAccess.Core
{
    /// <summary>
    /// Fills an Entity with values from a DataReader 
    /// </summary>
    [DataContract]
    [Serializable]
    public class DataFillerBase
    {
        LineItemAction _ItemAction;
        /// <summary>
        /// IgnoreDataMember keeps ItemAction out of data contract serialization even though the
        /// class is a DataContract.
        /// </summary>
        [IgnoreDataMember]
        public LineItemAction ItemAction 
        {
            get { return _ItemAction; }
            set { _ItemAction = value; }
        }

        /// <summary>
        /// Raised only from FillExtraData, once per source column that is absent from the caller's
        /// list of filled columns.
        /// </summary>
        public event EventHandler<EntityFillArgs> OnDatabaseColumnMissing;

        /// <summary>
        /// Reads only the first row: it advances the reader once itself, so a caller must not call
        /// Read beforehand or the first row is skipped. Returns nothing, and every error after the
        /// null check is logged rather than thrown.
        /// </summary>
        public virtual void Fill(IDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentException("Argument Exception");
            }

            Hashtable RecordsetRows = null;
            try
            {
                
                if (reader != null)
                {
                    // The column-name set is built from the schema before Read, so presence checks
                    // below do not depend on row data.
                    RecordsetRows = GetRows(reader);
                }
                  
                // An empty result leaves every property at its prior value without any log entry.
                if(reader.Read())
                {
                   IList<string> FilledDBColumns = new List<string>();
                     
                    string DBColumnName = null;
                    // Public instance properties include inherited ones, so a derived entity's
                    // mapped properties and the base's are all considered.
                    PropertyInfo[] properties = this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                    DataTable Dt = null;;
                    //This DataTable is the metatable containing rows For the source DataRowReader;
                    Dt = reader.GetSchemaTable();

                    foreach (PropertyInfo pi in properties)
                    {
                        try
                        {
                            DBColumnName = null;

                            // AllowMultiple lets a property carry several DatabaseColumn
                            // attributes, but only the first returned is used.
                            object[] attrs = pi.GetCustomAttributes(typeof(DatabaseColumnAttribute), false);
                            if (attrs != null && attrs.Length > 0 && attrs[0] is DatabaseColumnAttribute)
                            {
                                DBColumnName = ((DatabaseColumnAttribute)attrs[0]).DBColName;
                            }

                            // Hashtable keys use the default case-sensitive comparison, so the
                            // attribute name must match the reader's column name exactly, e.g.
                            // "Name" does not match a column "NAME".
                            if (!String.IsNullOrEmpty(DBColumnName) && RecordsetRows.ContainsKey(DBColumnName))
                            {
                                // A DBNull value becomes an empty string here, so string
                                // properties are always overwritten when the column exists.
                                if (pi.PropertyType.FullName.Equals("System.String"))
                                {
                                    pi.SetValue(this, reader[DBColumnName].ToString(), null);
                                }
                                else if (pi.PropertyType.FullName.Equals("System.Double"))
                                {
                                    // DBNull converts to an empty string, so this test skips nulls
                                    // and the property keeps its current value instead of Convert
                                    // throwing.
                                    if (!String.IsNullOrEmpty(reader[DBColumnName].ToString()))
                                    {
                                        pi.SetValue(this, Convert.ToDouble(reader[DBColumnName]), null);
                                    }
                                }
                                else if (pi.PropertyType.FullName.Equals("System.Boolean"))
                                {
                                    if (!String.IsNullOrEmpty(reader[DBColumnName].ToString()))
                                    {
                                        pi.SetValue(this, Convert.ToBoolean(reader[DBColumnName]), null);
                                    }
                                }
                                else if (pi.PropertyType.FullName.Equals("System.Int32"))
                                {
                                    if (!String.IsNullOrEmpty(reader[DBColumnName].ToString()))
                                    {
                                        pi.SetValue(this, Convert.ToInt32(reader[DBColumnName]), null);
                                    }
                                }
                                else if (pi.PropertyType.FullName.Equals("System.Xml.Linq.XDocument"))
                                {
                                    if (!String.IsNullOrEmpty(reader[DBColumnName].ToString()))
                                    {
                                        XDocument xDoc = XDocument.Parse(reader[DBColumnName].ToString());
                                        pi.SetValue(this, xDoc, null);
                                    }
                                }
                                else if (pi.PropertyType.FullName.Equals("System.Object"))
                                {
                                    // Properties typed as object are treated as dates and receive
                                    // a formatted string such as day, abbreviated month name and
                                    // four-digit year; a non-date value makes Convert throw, which
                                    // the per-property catch logs.
                                    if (!String.IsNullOrEmpty(reader[DBColumnName].ToString()))
                                    {
                                        pi.SetValue(this, Convert.ToDateTime(reader[DBColumnName]).ToString("dd MMM, yyyy"), null);
                                    }
                                }
                                else if (pi.PropertyType.BaseType.FullName == "System.Enum")
                                {
                                    // No empty check here: a DBNull yields an empty string,
                                    // Enum.Parse throws, and the property is left unchanged with a
                                    // log entry; numeric text parses to the matching underlying
                                    // value.
                                    object enumVal = Enum.Parse(pi.PropertyType, reader[DBColumnName].ToString());
                                    pi.SetValue(this, enumVal, null);
                                }
                                else if (pi.PropertyType.FullName.Equals("System.Xml.XmlDocument"))
                                {
                                    if (!String.IsNullOrEmpty(reader[DBColumnName].ToString()))
                                    {
                                        XmlDocument xDoc = new XmlDocument();
                                        xDoc.LoadXml(reader[DBColumnName].ToString());
                                        pi.SetValue(this, xDoc, null);
                                    }
                                }
                                else
                                {
                                    // Any other type receives the raw reader object; if it is not
                                    // assignable, SetValue throws and the catch below logs it.
                                    if (!String.IsNullOrEmpty(reader[DBColumnName].ToString()))
                                    {
                                        pi.SetValue(this, reader[DBColumnName], null);
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Catching per property lets one failed conversion be logged with its
                            // column name while the loop goes on to the next property.
                            LogManager.Trace("Fill", e, "DBColName",DBColumnName);
                        }
                    }                   
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the property loop, such as from GetRows or Read; the
                // entity is left partially or wholly unfilled.
                LogManager.Trace("Fill", e, null);
            }
        }

        /// <summary>
        /// Raises OnDatabaseColumnMissing, with ServiceEntity as sender, for every key of DBColumns
        /// whose lowercase form is absent from FilledDBColumns, so FilledDBColumns must hold
        /// lowercased names. The reader must be open and positioned on a row because each event
        /// carries that row's value. Does nothing when either collection is null, DBColumns is
        /// empty or no handler is attached.
        /// </summary>
        protected void FillExtraData(IServiceEntity ServiceEntity, IDataReader reader, IList<string> FilledDBColumns, Hashtable DBColumns)
        { 
            if (!reader.IsClosed)
            {
                if (FilledDBColumns != null && DBColumns != null && DBColumns.Count > 0 )
                {
                    EntityFillArgs ARGS;
                    foreach (string DB_Column in DBColumns.Keys)
                    {
                        // Lowercasing only the DBColumns key means a FilledDBColumns entry in any
                        // other case never matches, and that column is reported as missing.
                        if (!String.IsNullOrEmpty(DB_Column) && (!FilledDBColumns.Contains(DB_Column.ToLower())))
                        {
                            if (OnDatabaseColumnMissing != null)
                            {
                                // reader[DB_Column] reads the current row, so the value matches
                                // whatever row the reader stands on when this runs.
                                ARGS = new EntityFillArgs() { DBColumnName = DB_Column, DBColumnValue = reader[DB_Column] };

                                OnDatabaseColumnMissing(ServiceEntity, ARGS);
                            }
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Returns one T per remaining row, or an empty list for a reader with no rows; the caller
        /// must not have consumed rows it wants included.
        /// </summary>
        public virtual IList<T> FillMany<T>(IDataReader reader) where T : new()
        {
            if (reader == null)
            {
                throw new ArgumentException("Argument Exception");
            }

            List<T> Entities = new List<T>();
            object o = null;
            while (reader.Read())
            {
                // Holding the new T in an object box lets FillDynamically set properties on the
                // boxed instance, so a struct T is filled too and the cast below unboxes the
                // filled copy.
                o = new T();
                // The bool result is not checked, so an entity whose fill failed is still added
                // with default values.
                FillDynamically(ref o, reader);
                Entities.Add((T)o);
            }

            return Entities;
        }

        //populate entity by matching the DatabaseColumn attribute of each property with the datacolumn names
        public virtual bool FillDynamically(ref object FillableObject, IDataReader reader)
        {
            // Fills FillableObject from the reader's current row without calling Read, so the
            // caller positions the reader. Handles more types than Fill (Int16, Int64, Single,
            // DateTime, Guid). Returns false only when something outside the property loop fails,
            // such as a null FillableObject or a schema read error; per-property failures are
            // logged and still yield true.
            IList<string> Data_Columns = new List<string>();
            string ColName = null;
            PropertyInfo[] Obj_Properties = null;
            bool Success = true;
            Hashtable RecordsetRows = null;
            try
            {
                if (reader != null)
                {
                    // Rebuilt on every call, so FillMany reads the schema table once per row.
                    RecordsetRows = GetRows(reader);
                }
            
                Obj_Properties = FillableObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                 
                foreach (PropertyInfo pi in Obj_Properties)
                {
                    try
                    {
                        ColName = null;

                        object[] attrs = pi.GetCustomAttributes(typeof(DatabaseColumnAttribute), false);
                        if (attrs != null && attrs.Length > 0 && attrs[0] is DatabaseColumnAttribute)
                        {
                            ColName = ((DatabaseColumnAttribute)attrs[0]).DBColName;
                        }

                        // Collects each mapped column once in lowercase, the form FillExtraData
                        // compares against.
                        if (!string.IsNullOrEmpty(ColName) && !Data_Columns.Contains(ColName.ToLower()))
                        {
                            Data_Columns.Add(ColName.ToLower());
                        }

                        // Same case-sensitive Hashtable lookup as in Fill.
                        if (!String.IsNullOrEmpty(ColName) && RecordsetRows.ContainsKey(ColName))
                        {
                            if (pi.PropertyType.FullName.Equals("System.String"))
                            {
                                pi.SetValue(FillableObject, reader[ColName].ToString(), null);
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Double"))
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    pi.SetValue(FillableObject, Convert.ToDouble(reader[ColName]), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Boolean"))
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    pi.SetValue(FillableObject, Convert.ToBoolean(reader[ColName]), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Int32"))
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    pi.SetValue(FillableObject, Convert.ToInt32(reader[ColName]), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Int16"))
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    pi.SetValue(FillableObject, Convert.ToInt16(reader[ColName]), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.DateTime"))
                            {
                                // Unlike the object branch below, a DateTime property receives the
                                // converted value itself, not a formatted string.
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    pi.SetValue(FillableObject, Convert.ToDateTime(reader[ColName]), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Int64"))
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    pi.SetValue(FillableObject, Convert.ToInt64(reader[ColName]), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Single"))
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    pi.SetValue(FillableObject, Convert.ToSingle(reader[ColName]), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Xml.XmlDocument"))
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    XmlDocument xDoc = new XmlDocument();
                                    xDoc.LoadXml(reader[ColName].ToString());
                                    pi.SetValue(FillableObject, xDoc, null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Object"))
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    pi.SetValue(FillableObject, Convert.ToDateTime(reader[ColName]).ToString("dd MMM, yyyy"), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Guid"))
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    // The value is parsed from its text form, so both a Guid
                                    // column and a string column holding Guid text are accepted.
                                    pi.SetValue(FillableObject, Guid.Parse(reader[ColName].ToString()), null);
                                }
                            }
                            else if(pi.PropertyType.BaseType.FullName == "System.Enum")
                            {
                                object enumVal = Enum.Parse(pi.PropertyType, reader[ColName].ToString());
                                pi.SetValue(FillableObject, enumVal, null);
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Xml.Linq.XDocument"))
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    XDocument xDoc = XDocument.Parse(reader[ColName].ToString());
                                    pi.SetValue(FillableObject, xDoc, null);
                                }
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(reader[ColName].ToString()))
                                {
                                    pi.SetValue(FillableObject, reader[ColName], null);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Logged without the column name, and Success is not changed here.
                        LogManager.Trace("Fill", e, null);
                    }
                } 
            }
            catch (Exception e)
            {
                LogManager.Trace("Fill", e, null);
                // Only this outer catch reports failure to the caller.
                Success = false;
            }    

            return Success;
        }

        /// <summary>
        /// Builds a case-sensitive set of the reader's column names from the first field of each
        /// schema row. Values are empty strings; only the keys are used. Needs a reader with a
        /// schema, not necessarily positioned on a row.
        /// </summary>
        public Hashtable GetRows(IDataReader reader)
        {
            Hashtable RecordsetRows = new Hashtable();
            //This DataTable is the metatable containing rows For the source DataRowReader;
            DataTable Dt = reader.GetSchemaTable();

            foreach (DataRow row in Dt.Rows)
            {
                // Duplicate names, e.g. two result columns both called Id, are stored once instead
                // of making Add throw.
                if (!RecordsetRows.ContainsKey(row[0]))
                {
                    RecordsetRows.Add(row[0], "");
                }
            }

            return RecordsetRows;
        }

        /// <summary>
        /// Same mapping and conversions as Fill, but reads from a DataRow and needs no reader
        /// positioning. Errors after the null check are logged per property or for the whole call
        /// and never thrown.
        /// </summary>
        public virtual void FillFromDataRow(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentException("Argument Exception");
            }

            try
            { 
                string DBColumnName = null;
                PropertyInfo[] properties = this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

                foreach (PropertyInfo pi in properties)
                {
                    try
                    {
                        DBColumnName = null;

                        object[] attrs = pi.GetCustomAttributes(typeof(DatabaseColumnAttribute), false);
                        if (attrs != null && attrs.Length > 0 && attrs[0] is DatabaseColumnAttribute)
                        {
                            DBColumnName = ((DatabaseColumnAttribute)attrs[0]).DBColName;
                        }

                        // DataColumnCollection.Contains matches names case-insensitively, unlike
                        // the Hashtable used by the reader paths, so "Name" finds a column "NAME"
                        // here.
                        if (!String.IsNullOrEmpty(DBColumnName) && row.Table.Columns.Contains(DBColumnName))
                        {
                            if (pi.PropertyType.FullName.Equals("System.String"))
                            {
                                pi.SetValue(this, row[DBColumnName].ToString(), null);
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Double"))
                            {
                                if (!String.IsNullOrEmpty(row[DBColumnName].ToString()))
                                {
                                    pi.SetValue(this, Convert.ToDouble(row[DBColumnName]), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Boolean"))
                            {
                                if (!String.IsNullOrEmpty(row[DBColumnName].ToString()))
                                {
                                    pi.SetValue(this, Convert.ToBoolean(row[DBColumnName]), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Int32"))
                            {
                                if (!String.IsNullOrEmpty(row[DBColumnName].ToString()))
                                {
                                    pi.SetValue(this, Convert.ToInt32(row[DBColumnName]), null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Xml.Linq.XDocument"))
                            {
                                if (!String.IsNullOrEmpty(row[DBColumnName].ToString()))
                                {
                                    XDocument xDoc = XDocument.Parse(row[DBColumnName].ToString());
                                    pi.SetValue(this, xDoc, null);
                                }
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Object"))
                            {
                                if (!String.IsNullOrEmpty(row[DBColumnName].ToString()))
                                {
                                    pi.SetValue(this, Convert.ToDateTime(row[DBColumnName]).ToString("dd MMM, yyyy"), null);
                                }
                            }
                            else if (pi.PropertyType.BaseType.FullName == "System.Enum")
                            {
                                object enumVal = Enum.Parse(pi.PropertyType, row[DBColumnName].ToString());
                                pi.SetValue(this, enumVal, null);
                            }
                            else if (pi.PropertyType.FullName.Equals("System.Xml.XmlDocument"))
                            {
                                if (!String.IsNullOrEmpty(row[DBColumnName].ToString()))
                                {
                                    XmlDocument xDoc = new XmlDocument();
                                    xDoc.LoadXml(row[DBColumnName].ToString());
                                    pi.SetValue(this, xDoc, null);
                                }
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(row[DBColumnName].ToString()))
                                {
                                    pi.SetValue(this, row[DBColumnName], null);
                                }
                            }

                          
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.Trace("Fill", e, "DBColName", DBColumnName);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("Fill", e, null);
            }
        }
    }

    /// <summary>
    /// Event data for OnDatabaseColumnMissing; FillExtraData sets the column name and the value
    /// from the reader's current row.
    /// </summary>
    public class EntityFillArgs : EventArgs
    {
        public string DBColumnName { get; set; }
        public object DBColumnValue { get; set; }
        public MissingAction MissingActionTaken { get; set; }
    }
    
    /// <summary>
    /// MissingAction.Exception has an internal setter, so only code in this assembly can assign it.
    /// </summary>
    public class MissingAction
    {
        /// <summary>
        /// How should fill behave when it cannot find the destination column
        /// </summary>
        public ActionTaken ActionTaken { get; set; }

        /// <summary>
        /// Exception Thrown if Encountered
        /// </summary>
        public Exception Exception { get; internal set; }
    }

    /// <summary>
    /// No explicit values, so members number from None at 0 up to NoAction at 8, and a default
    /// LineItemAction is None.
    /// </summary>
    public enum LineItemAction
    {
        None,
        Add,
        Update,
        Remove,
        Added,
        Updated,
        Removed,
        ActionFail,
        NoAction
    }
}
