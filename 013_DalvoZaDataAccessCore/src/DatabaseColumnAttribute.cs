using System;

namespace DalvoZa.DataAccess.Core
{
    /// <summary>
    /// A Custom attribute Class to be used as an Interface b/w table columns and Entity Class Property
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public sealed class DatabaseColumnAttribute : Attribute
    {
        /// <summary>
        /// Database Table Column Name
        /// </summary>
        public string DBColName { get; set; }
        /// <summary>
        /// .Net C# Data Type Name
        /// </summary>
        public Type NativeColumnType { get; set; }
    }
}
