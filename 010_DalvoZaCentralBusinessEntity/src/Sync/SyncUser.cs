/*
 * Builds the user list for sync: a relay header plus a UserDataSet whose user table has eleven
 * string columns. These run from pin and username through department, card, contact details and
 * domain name to password.
 */
using System.Data;

namespace DalvoZa.Central.Business.Entity.Sync
{
    public class SyncUser
    {
        #region Relay

        public SyncAbacusRelay RelayData { get; set; }

        public DataSet dsUser { get; set; }

        public SyncUser()
        {
            // Each SyncUser gets its own SyncAbacusRelay, so relay attributes are set per
            // instance.
            RelayData = new SyncAbacusRelay();
            dsUser = new DataSet("UserDataSet");
            DataTable _dtUsers = new DataTable("user");
            _dtUsers.Columns.Add("pin", typeof(string));
            _dtUsers.Columns.Add("username", typeof(string));
            _dtUsers.Columns.Add("firstname", typeof(string));
            _dtUsers.Columns.Add("lastname", typeof(string));
            _dtUsers.Columns.Add("status", typeof(string));
            _dtUsers.Columns.Add("deptnumber", typeof(string));
            _dtUsers.Columns.Add("cardid", typeof(string));
            _dtUsers.Columns.Add("email", typeof(string));
            _dtUsers.Columns.Add("phonenumber", typeof(string));
            _dtUsers.Columns.Add("domainname", typeof(string));
            _dtUsers.Columns.Add("password", typeof(string));

            // All eleven columns are mapped as attributes, so WriteXml writes each user as one
            // user element carrying these values. Indexes 0 to 10 follow the Add order, so a new
            // column needs its own mapping line or it is written as a child element.
            _dtUsers.Columns[0].ColumnMapping = MappingType.Attribute;
            _dtUsers.Columns[1].ColumnMapping = MappingType.Attribute;
            _dtUsers.Columns[2].ColumnMapping = MappingType.Attribute;
            _dtUsers.Columns[3].ColumnMapping = MappingType.Attribute;
            _dtUsers.Columns[4].ColumnMapping = MappingType.Attribute;
            _dtUsers.Columns[5].ColumnMapping = MappingType.Attribute;
            _dtUsers.Columns[6].ColumnMapping = MappingType.Attribute;
            _dtUsers.Columns[7].ColumnMapping = MappingType.Attribute;
            _dtUsers.Columns[8].ColumnMapping = MappingType.Attribute;
            _dtUsers.Columns[9].ColumnMapping = MappingType.Attribute;
            _dtUsers.Columns[10].ColumnMapping = MappingType.Attribute;
            dsUser.Tables.Add(_dtUsers);
        }
        #endregion
    }
}
