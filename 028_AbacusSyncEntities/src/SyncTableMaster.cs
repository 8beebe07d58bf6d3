/*
 * Describes one table's sync settings: its group, a flag for each sync direction, an ordinal, a
 * sync mode code and whether account or location filters apply. All flags default to false.
 */
namespace AbacusSync.Entities
{
    public class SyncTableMaster
    {
        public int TableID { get; set; }
        public string TableName { get; set; }
        public int TableGroupID { get; set; }
        public bool ApplicableForCS2Local { get; set; }
        public bool ApplicableForLocal2CS { get; set; }
        public int Ordinal { get; set; }
        public int SyncMode { get; set; }
        public bool AddAccountFilter { get; set; }
        public bool AddLocationFilter { get; set; }
    }
}
