/*
 * Describes one billing field to sync: its name, id and predefined type, a relay header in
 * RelayData, and a BillingDataSet with a field table and a fieldvalue table. The constructor
 * builds both tables empty, with every column mapped as an XML attribute. Nothing here links the
 * two tables, and rows are added by the caller.
 */
using System.Data;

namespace DalvoZa.Central.Business.Entity.Sync
{
    public class SyncBillingFieldReq
    {
        #region Relay

        public SyncAbacusRelay RelayData { get; set; }
        public string FieldName { get; set; }
        public System.Guid FieldID { get; set; }
        public int PredefineType { get; set; }
        public DataSet dsBilling { get; set; }    
        
        /// <summary>
        /// Defaults are an empty name, a Guid.Empty id and type 0. Each request creates its own
        /// SyncAbacusRelay rather than sharing one.
        /// </summary>
        public SyncBillingFieldReq()
        {
            FieldName = string.Empty;
            FieldID = System.Guid.Empty;
            PredefineType = 0;

            RelayData = new SyncAbacusRelay();

            dsBilling = new DataSet("BillingDataSet");
            DataTable _dtItem = new DataTable("field");
            _dtItem.Columns.Add("name", typeof(string));
            _dtItem.Columns.Add("id", typeof(string));
            // typeid is the only integer column; every other column in this DataSet is a string.
            _dtItem.Columns.Add("typeid", typeof(int));

            _dtItem.Columns[0].ColumnMapping = MappingType.Attribute;
            _dtItem.Columns[1].ColumnMapping = MappingType.Attribute;
            _dtItem.Columns[2].ColumnMapping = MappingType.Attribute;
            dsBilling.Tables.Add(_dtItem);

            // Each fieldvalue row holds a number, name, department number, status and five p
            // columns, all as strings, so status arrives as text here.
            DataTable _dtContracts = new DataTable("fieldvalue");
            _dtContracts.Columns.Add("number", typeof(string));
            _dtContracts.Columns.Add("name", typeof(string));
            _dtContracts.Columns.Add("deptnumber", typeof(string));
            _dtContracts.Columns.Add("status", typeof(string));
            _dtContracts.Columns.Add("p1", typeof(string));
            _dtContracts.Columns.Add("p2", typeof(string));
            _dtContracts.Columns.Add("p3", typeof(string));
            _dtContracts.Columns.Add("p4", typeof(string));
            _dtContracts.Columns.Add("p5", typeof(string));
            // Indexes 0 to 8 follow the Add order above, so inserting a column earlier would shift
            // which column each of these lines maps.
            _dtContracts.Columns[0].ColumnMapping = MappingType.Attribute;
            _dtContracts.Columns[1].ColumnMapping = MappingType.Attribute;
            _dtContracts.Columns[2].ColumnMapping = MappingType.Attribute;
            _dtContracts.Columns[3].ColumnMapping = MappingType.Attribute;
            _dtContracts.Columns[4].ColumnMapping = MappingType.Attribute;
            _dtContracts.Columns[5].ColumnMapping = MappingType.Attribute;
            _dtContracts.Columns[6].ColumnMapping = MappingType.Attribute;
            _dtContracts.Columns[7].ColumnMapping = MappingType.Attribute;
            _dtContracts.Columns[8].ColumnMapping = MappingType.Attribute;
            dsBilling.Tables.Add(_dtContracts);
        }
        #endregion
    }
}
