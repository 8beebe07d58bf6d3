using System.Collections.Generic;
using System.Data;

namespace DalvoZa.DataAccess.Core
{
    /// <summary>
    /// Fills an Entity with values from a DataReader 
    /// </summary>
    public interface IDataFiller<T>
    {
        /// <summary>
        /// Fills the implementing entity from the reader.
        /// </summary>
        void Fill(IDataReader reader);
        IList<T> FillMany(IDataReader reader);
    }

    /// <summary>
    /// Adds overloads that pass extra values through to the fill; how they are used depends on the
    /// implementation.
    /// </summary>
    public interface IDataFillerExtn<T>: IDataFiller<T>    
    {
        void Fill(IDataReader reader, params object[] Parameters);
        IList<T> FillMany(IDataReader reader, params object[] Parameters);
    }
}
