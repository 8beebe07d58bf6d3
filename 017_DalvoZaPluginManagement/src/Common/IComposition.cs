/*
 * Generic contract to compose and decompose items and expose the composed collection.
 */
namespace DalvoZa.PluginManagement.Common
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;

    public interface IComposition<T>
    {
        void Compose();

        void Decompose();

        IEnumerable<T> ComposedItems { get; set;}
    }
}
