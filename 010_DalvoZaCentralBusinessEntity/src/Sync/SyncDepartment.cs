/*
 * Builds the department list for sync: a relay header plus a DepartmentDataSet whose Department
 * table has a single deptnumber column.
 */
using System.Data;

namespace DalvoZa.Central.Business.Entity.Sync
{
    public class SyncDepartment
    {
        #region Relay

        public SyncAbacusRelay RelayData { get; set; }

        public DataSet dsDept { get; set; }

        public SyncDepartment()
        {
            RelayData = new SyncAbacusRelay();
            dsDept = new DataSet("DepartmentDataSet");
            DataTable _dtDept = new DataTable("Department");
            DataColumn[] PKey = new DataColumn[1];
            DataColumn column;
            
            column = _dtDept.Columns.Add("deptnumber", typeof(string));


            // Making deptnumber the primary key rejects rows with a duplicate or null department
            // number. Unlike the other sync tables, this column keeps the default element mapping.
            PKey[0] = column;
            _dtDept.PrimaryKey = PKey;

            dsDept.Tables.Add(_dtDept);
        }
        #endregion
    }
}
