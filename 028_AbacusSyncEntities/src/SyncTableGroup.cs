/*
 * Identifies a table group by an integer ID, with a name and a display flag.
 */
namespace AbacusSync.Entities
{
    public class SyncTableGroup
    {
        public SyncTableGroup()
        {            
        }

        /// <summary>
        /// Sets only the ID; the name stays null and DisplayFlag false.
        /// </summary>
        public SyncTableGroup(int gid)
        {
            TableGroupID = gid;
        }


        public int TableGroupID { get; set; }
        public string TableGroupName { get; set; }
        public bool DisplayFlag { get; set; }
    }
}
