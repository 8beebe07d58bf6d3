//===============================================================================
// Namespace import section
//===============================================================================
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DalvoZa.DataAccess.Core;

namespace DalvoZa.Data.Configuration
{
    /// <summary>
    /// Configuration Class that describes Configurations that this entity has
    /// </summary>
    [Serializable]
    public class Configuration : DataFillerBase, IDataFiller<Configuration>
    {
        /// <summary>
        /// Integer key from the ID column; it defaults to 0 until filled.
        /// </summary>
        [DatabaseColumn(DBColName = "ID")]
        public int ID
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
        /// Value and Type are both plain strings, so any typed reading of a setting is left to
        /// callers.
        /// </summary>
        [DatabaseColumn(DBColName = "Value")]
        public string Value
        {
            get;
            set;
        }

        [DatabaseColumn(DBColName = "Type")]
        public string Type
        {
            get;
            set;
        }
      
        /// <summary>
        /// Passes the reader to the inherited generic FillMany with Configuration as the type
        /// argument, satisfying IDataFiller&lt;Configuration&gt;.
        /// </summary>
        public IList<Configuration> FillMany(System.Data.IDataReader reader)
        {
            return (base.FillMany<Configuration>(reader));
        }
    }
} 
