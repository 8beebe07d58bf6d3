using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// Interface used for each activity
    /// </summary>
    public interface IAbacusActivity : IDisposable
    {
        /// <summary>Executes activity.</summary>
        void Execute();

        /// <summary>
        /// Identifier of the activity instance.
        /// </summary>
        string ID { get; }
    }
}
