/*
 * Holds a UserEmail and a UserSecret as plain strings.
 */
namespace AbacusSync.Entities
{
    public class SyncSupportUserFilter
    {
        public string UserEmail { get; set; }
        public string UserSecret { get; set; }
    }
}
