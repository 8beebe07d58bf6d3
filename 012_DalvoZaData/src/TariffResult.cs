/*
 * Lets lists of price items be sent to SQL Server as table-valued parameters. Each class is a List
 * that also enumerates SqlDataRecord rows, one per item in list order. An empty Guid or a zero
 * number in an item is sent as SQL NULL. One record object is refilled for every row, so each row
 * must be consumed before moving to the next.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Server;
using System.Data;

namespace DalvoZa.Data
{
    public class PriceItemTableType : List<PriceDetails>, IEnumerable<SqlDataRecord>
    {
        /// <summary>
        /// Implemented explicitly so that a plain foreach over the list still yields the items.
        /// Only code that sees the list as IEnumerable&lt;SqlDataRecord&gt; receives records.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // Column names, types and order here must match the table type that receives the rows.
            var record = new SqlDataRecord(
                new SqlMetaData("ItemID", SqlDbType.UniqueIdentifier)
            );

            foreach (var p in this)
            {
                // An item whose ItemID is Guid.Empty is sent as NULL; any other ID is sent as it
                // is.
                record.SetSqlGuid(0, (p.ItemID != Guid.Empty ? p.ItemID : System.Data.SqlTypes.SqlGuid.Null));

                yield return record;
            }
        }
    }

    public class PhonePriceItemTableType : List<PhonePrice>, IEnumerable<SqlDataRecord>
    {
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // Nine columns in this order. The index given to each setter below is the column's
            // position, so reordering or adding a column means changing both places.
            var record = new SqlDataRecord(
                new SqlMetaData("ItemID", SqlDbType.UniqueIdentifier),
                new SqlMetaData("CatalogID", SqlDbType.UniqueIdentifier),
                new SqlMetaData("MediaID", SqlDbType.UniqueIdentifier),
                new SqlMetaData("FromCountryID", SqlDbType.Int),
                new SqlMetaData("ToCountryID", SqlDbType.Int),
                new SqlMetaData("Type", SqlDbType.TinyInt),
                new SqlMetaData("Provider_Price", SqlDbType.Money),
                new SqlMetaData("Account_Price", SqlDbType.Money),
                new SqlMetaData("Client_Price", SqlDbType.Money)
            );

            foreach (var p in this)
            {
                record.SetSqlGuid(0, (p.ItemID != Guid.Empty ? p.ItemID : System.Data.SqlTypes.SqlGuid.Null));
                record.SetSqlGuid(1, (p.CatalogID != Guid.Empty ? p.CatalogID : System.Data.SqlTypes.SqlGuid.Null));
                record.SetSqlGuid(2, (p.MediaID != Guid.Empty ? p.MediaID : System.Data.SqlTypes.SqlGuid.Null));
                // Zero is sent as NULL, so a FromCountryID of 44 arrives as 44 and one of 0
                // arrives as NULL.
                record.SetSqlInt32(3, (p.FromCountryID != 0 ? p.FromCountryID : System.Data.SqlTypes.SqlInt32.Null));
                record.SetSqlInt32(4, (p.ToCountryID != 0 ? p.ToCountryID : System.Data.SqlTypes.SqlInt32.Null));
                record.SetSqlByte(5, (p.Type != 0 ? p.Type : System.Data.SqlTypes.SqlByte.Null));
                // A price of exactly zero is also sent as NULL. A Client_Price of 0.00 therefore
                // reaches SQL as NULL, not 0.
                record.SetSqlMoney(6, (p.Provider_Price != 0 ? p.Provider_Price : System.Data.SqlTypes.SqlMoney.Null));
                record.SetSqlMoney(7, (p.Account_Price != 0 ? p.Account_Price : System.Data.SqlTypes.SqlMoney.Null));
                record.SetSqlMoney(8, (p.Client_Price != 0 ? p.Client_Price : System.Data.SqlTypes.SqlMoney.Null));

                yield return record;
            }
        }
    }
}
