namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// This is enumerator for filter action .
    /// There are few action like Nothing to do, Discard Row/Column and use given value, discard a row, restart whole process.
    /// </summary>
    [Serializable()]
    public enum FilterAction
    {
        /// <summary>
        /// Leave the row as it is.
        /// </summary>
        None = 0,
        /// <summary>
        /// Drop the column value and take a supplied value instead.
        /// </summary>
        DiscardColumnAndUseValue = 1,
        /// <summary>
        /// Skip the whole row.
        /// </summary>
        DiscardRow = 2,
        /// <summary>
        /// Start the whole filtering run again.
        /// </summary>
        Restart = 3
    }
}
