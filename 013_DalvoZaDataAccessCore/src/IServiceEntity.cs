namespace DalvoZa.DataAccess.Core
{
    /// <summary>
    /// Marks an entity that the data fillers hand to OnDatabaseColumnMissing as the sender.
    /// </summary>
    public interface IServiceEntity
    {
    }
}
