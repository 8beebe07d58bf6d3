/*
 * Carries the account, location, server, database, backup file, date and type, and module for a
 * MellaTia database archive request, all as plain settable properties.
 */
namespace DalvoZa.Business.Entity.MellaTia
{
    public class MellaTiaDBArchiveArguments
    {
        public string AccountID { get; set; }
        public string AccountName { get; set; }
        public string Location { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string BackupFilePath { get; set; }
        public string BackupDate { get; set; }
        public string BackupType { get; set; }
        public MellaTiaModuleType Module { get; set; }
    }
}
