/*
 * Builds an empty DataSet named RelayDataset with one table, abacus_relay, whose four string
 * columns hold account, location, version and field type.
 */
using System.Data;

namespace DalvoZa.Central.Business.Entity.Sync
{
    public class SyncAbacusRelay
    {
        #region Relay

        public DataSet dsRelay { get; set; }
        
        public SyncAbacusRelay()
        {
            dsRelay = new DataSet("RelayDataset");

            DataTable _dtRelay = new DataTable("abacus_relay");
            _dtRelay.Columns.Add("accountid", typeof(string));
            _dtRelay.Columns.Add("locationid", typeof(string));
            _dtRelay.Columns.Add("version", typeof(string));
            _dtRelay.Columns.Add("fieldtype", typeof(string));

            // Attribute mapping makes DataSet.WriteXml write each row as a single abacus_relay
            // element with these values as attributes rather than child elements. The indexes
            // follow the order in which the columns were added.
            _dtRelay.Columns[0].ColumnMapping = MappingType.Attribute;
            _dtRelay.Columns[1].ColumnMapping = MappingType.Attribute;
            _dtRelay.Columns[2].ColumnMapping = MappingType.Attribute;
            _dtRelay.Columns[3].ColumnMapping = MappingType.Attribute;

            dsRelay.Tables.Add(_dtRelay);
        }

        #endregion
    }
}
