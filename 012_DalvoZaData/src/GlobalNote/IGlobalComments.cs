/*
 * Global comments contract that exposes reading, saving and deleting as get-only properties.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections;
namespace DalvoZa.Data.GlobalNote
{
    public interface IGlobalComments
    {
        IList<GlobalComments> GetComments { get; }

        bool SaveComments { get; }

        bool DeleteComments { get; }

    }
}
